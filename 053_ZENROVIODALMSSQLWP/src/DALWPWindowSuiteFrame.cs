/*
 * Data access for the dbo.WPWindowSuiteFrame table, covering insert, full update, delete, lookup
 * and a separate size-range update. Each method fills a TSDbParameterCollection whose names match
 * the @ placeholders in its SQL text. It then passes the caller's DALExecuteArgs, the SQL and the
 * parameters to DBHelper. The class keeps no state between calls, so the methods can be called in
 * any order.
 */
using System.Data;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.DBWork;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
  public class DALWPWindowSuiteFrame : IDALWPWindowSuiteFrame
  {
    #region  构造函数

    public DALWPWindowSuiteFrame()
    {
      // Init runs before LoadAfter is handed this instance, so keep these two calls in this order.
      DBWorkInit.Init();
      DBWorkLoader.LoadAfter(this);
    }

    #endregion

    #region  top模板界面

    /// <summary>
    ///  窗纱模块界面的添加
    /// </summary>
    public void WPWindowSuiteFrame_Insert(DALExecuteArgs args, t_BigID FactorySeriesID,
      t_nDesc WindowSuiteFrameName, t_Image WindowSerialize, t_Image WindowImage, t_nLongDesc SizeRange,
      t_DTSmall ChangeTime)
    {
      var parameters = new TSDbParameterCollection();
      #region  3-2.参数赋值
      parameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
      parameters.Add(new TSDbParameter("WindowSuiteFrameName", WindowSuiteFrameName));
      parameters.Add(new TSDbParameter("WindowSerialize", WindowSerialize));
      parameters.Add(new TSDbParameter("WindowImage", WindowImage));
      // IsNullToEmpty is called on SizeRange before it is wrapped in a parameter, the same step
      // the size-range update takes.
      SizeRange.IsNullToEmpty();
      parameters.Add(new TSDbParameter("SizeRange", SizeRange));
      parameters.Add(new TSDbParameter("ChangeTime", ChangeTime));
      #endregion

      #region  3-4.SQL语句
      // WindowSuiteFrameID is not in the column list, so this call never supplies it. Values line
      // up by position with the column list, so both lists must change together.
      const string sql = @"
insert dbo.WPWindowSuiteFrame (FactorySeriesID,WindowSuiteFrameName,WindowSerialize,WindowImage,SizeRange,ChangeTime)
values(  @FactorySeriesID, @WindowSuiteFrameName, @WindowSerialize, @WindowImage, @SizeRange, @ChangeTime)
";
      #endregion

      DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
    }


    /// <summary>
    ///  窗纱界面修改
    /// </summary>
    public void WPWindowSuiteFrame_Update(DALExecuteArgs args, t_BigID WindowSuiteFrameID, t_BigID FactorySeriesID,
      t_nDesc WindowSuiteFrameName,
      t_Image WindowSerialize, t_Image WindowImage)
    {
      TSDbParameterCollection parameters = new TSDbParameterCollection();
      #region  3-2.参数赋值
      parameters.Add(new TSDbParameter("WindowSuiteFrameID", WindowSuiteFrameID));
      parameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
      parameters.Add(new TSDbParameter("WindowSuiteFrameName", WindowSuiteFrameName));
      parameters.Add(new TSDbParameter("WindowSerialize", WindowSerialize));
      parameters.Add(new TSDbParameter("WindowImage", WindowImage));
      #endregion

      #region  3-3.SQL语句
      // SizeRange is left untouched here; only WPWindowSuiteFrameSizeRange_Update writes it.
      // ChangeTime comes from the server's getdate(), not from the caller as in the insert.
      const string sql = @"
update dbo.WPWindowSuiteFrame
set
FactorySeriesID=@FactorySeriesID,
WindowSuiteFrameName=@WindowSuiteFrameName,
WindowSerialize=@WindowSerialize,
WindowImage=@WindowImage,
ChangeTime= getdate()
where WindowSuiteFrameID=@WindowSuiteFrameID 
";
      #endregion

      // If no row has the given WindowSuiteFrameID, the statement changes nothing.
      DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
    }

    /// <summary>
    ///  删除窗纱界面
    /// </summary>
    public void WPWindowSuiteFrame_Delete(DALExecuteArgs args, t_BigID WindowSuiteFrameID)
    {
      TSDbParameterCollection parameters = new TSDbParameterCollection();

      #region  3-2.参数赋值
      parameters.Add(new TSDbParameter("WindowSuiteFrameID", WindowSuiteFrameID));
      #endregion

      #region  3-3.SQL语句
      // Rows are matched on WindowSuiteFrameID alone, with no check on FactorySeriesID.
      string sql = @"delete dbo.WPWindowSuiteFrame where WindowSuiteFrameID=@WindowSuiteFrameID";
      #endregion

      DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
    }

    /// <summary>
    ///  查询窗纱界面
    /// </summary>
    /// <returns>查询结果</returns>
    public DataTable WPWindowSuiteFrame_Get(DALExecuteArgs args,
      t_BigID WindowSuiteFrameID, t_BigID FactorySeriesID)
    {
      TSDbParameterCollection parameters = new TSDbParameterCollection();
      #region  3-2.参数赋值
      parameters.Add(new TSDbParameter("WindowSuiteFrameID", WindowSuiteFrameID));
      parameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
      #endregion

      #region 3-3.SQL语句
      // Both IDs must match one row. For example, WindowSuiteFrameID 5 stored with FactorySeriesID
      // 2 but queried with FactorySeriesID 3 gives an empty table. select * returns every column,
      // including the image columns.
      string sql = @"
select * 
from dbo.WPWindowSuiteFrame f
where f.WindowSuiteFrameID=@WindowSuiteFrameID and 
f.FactorySeriesID= @FactorySeriesID";
      #endregion

      #region  3-4.查询
      // The result of ExecuteQueryUnCommitted is cast to DataTable, so callers receive an empty
      // table when nothing matches.
      return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
      #endregion
    }

    /// <summary>
    ///  修改尺寸区间
    /// </summary>
    public void WPWindowSuiteFrameSizeRange_Update(DALExecuteArgs args,
      t_BigID WindowSuiteFrameID, t_nLongDesc SizeRange, t_DTSmall ChangeTime)
    {
      TSDbParameterCollection parameters = new TSDbParameterCollection();

      #region  3-2.参数赋值
      parameters.Add(new TSDbParameter("WindowSuiteFrameID", WindowSuiteFrameID));
      SizeRange.IsNullToEmpty();
      parameters.Add(new TSDbParameter("SizeRange", SizeRange));
      parameters.Add(new TSDbParameter("ChangeTime", ChangeTime));
      #endregion

      #region  3-3.SQL语句
      // Only SizeRange and ChangeTime change here, and both come from the caller. The name, series
      // and image columns keep their stored values.
      const string sql = @"
update dbo.WPWindowSuiteFrame
set
SizeRange=@SizeRange,
ChangeTime=@ChangeTime
where WindowSuiteFrameID=@WindowSuiteFrameID 
";
      #endregion

      DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
    }

    #endregion
  }
}
