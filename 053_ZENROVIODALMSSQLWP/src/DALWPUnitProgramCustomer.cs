/*
 * Keeps one customer name and one report-visibility flag for each UnitProgramID in
 * dbo.WPUnitProgramCustomer. Save is an upsert: the SQL checks whether a row for the ID exists,
 * updates it if so and inserts it if not, so callers need not know which case applies. Delete
 * removes the rows for the ID. Both methods build named parameters and pass them, with the literal
 * SQL text and the caller's args, to DBHelper.ExecuteNonQuery.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// 组件单元尺寸所属客户关系操作类实现
    /// </summary>
    public class DALWPUnitProgramCustomer : IDALWPUnitProgramCustomer
    {
        /// <summary>
        /// 组件单元尺寸所属客户保存
        /// </summary>
        /// <param name="args">DAL处理参数</param>
        /// <param name="UnitProgramID">组件单元ID</param>
        /// <param name="UnitProgramCustomerName">客户名称</param>
        /// <param name="IsShowCustomerName">客户名称是否在报告显示</param>
        public void WPUnitProgramCustomer_Save(DALExecuteArgs args
                , t_BigID UnitProgramID
                , t_nDesc UnitProgramCustomerName
                , t_Bool IsShowCustomerName
            )
        {
            TSDbParameterCollection dbParameters = null;
            // Only the name and flag columns change on update. UnitProgramID serves both to find
            // an existing row and to fill a new one. If several rows share the ID, every one of
            // them is updated.
            string sSQL = @"
if exists( select 1 from dbo.WPUnitProgramCustomer
	where UnitProgramID = @UnitProgramID )
begin
    update	dbo.WPUnitProgramCustomer
    set	UnitProgramCustomerName = @UnitProgramCustomerName,
        IsShowCustomerName = @IsShowCustomerName
    where	UnitProgramID = @UnitProgramID
end
else
begin
    insert	dbo.WPUnitProgramCustomer( UnitProgramID, UnitProgramCustomerName, IsShowCustomerName )
    values(	@UnitProgramID, @UnitProgramCustomerName, @IsShowCustomerName )
end
";
            #region 初始化参数
            // The @ before each name is C#'s verbatim-string prefix and not part of the value, so
            // the names reach the collection without the SQL @ sign.
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter(@"UnitProgramID", UnitProgramID));
            dbParameters.Add(new TSDbParameter(@"UnitProgramCustomerName", UnitProgramCustomerName));
            dbParameters.Add(new TSDbParameter(@"IsShowCustomerName", IsShowCustomerName));
            #endregion
            #region 调用数据处理方法
            // The call's return value is not read, so this method reports neither inserted nor
            // updated rows.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSQL, dbParameters, false);
            #endregion
        }
        /// <summary>
        /// 组件单元尺寸所属客户删除
        /// </summary>
        /// <param name="args">DAL处理参数</param>
        /// <param name="UnitProgramID">组件单元ID</param>
        public void WPUnitProgramCustomer_Delete(DALExecuteArgs args
                , t_BigID UnitProgramID
            )
        {
            TSDbParameterCollection dbParameters = null;
            // Deletes every row with this UnitProgramID. If none exists, the statement simply
            // affects no rows and the method returns normally.
            string sSQL = @"
delete	dbo.WPUnitProgramCustomer
where	UnitProgramID = @UnitProgramID
";
            #region 初始化参数
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter(@"UnitProgramID", UnitProgramID));
            #endregion
            #region 调用数据处理方法
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSQL, dbParameters, false);
            #endregion
        }
    }
}
