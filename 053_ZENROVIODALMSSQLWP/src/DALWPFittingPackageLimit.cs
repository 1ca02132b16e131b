/*
 * Stores and maintains rows of dbo.WPFittingPackageLimit, each pairing a factory series with an
 * item code. Every method builds a parameterized SQL text, fills a TSDbParameterCollection by name
 * and passes both to DBHelper together with the caller's DALExecuteArgs, so connection and
 * transaction handling stay with that argument object. None of the writes checks for duplicate
 * pairs; VerifyBeForeInsertUpdate is the separate query for that and must be called first when a
 * pair has to stay unique.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// 数据访问类:WPFittingPackageLimit
    /// </summary>
    public class DALWPFittingPackageLimit : IDALWP.IDALWPFittingPackageLimit
    {
        public DALWPFittingPackageLimit()
        { }
        #region  BasicMethod

        /// <summary>
        /// 插入记录
        /// </summary>
        public void Insert(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID ItemNCodeID)
        {
            // Parameters are matched to the SQL by name, so the order in which they are added does
            // not matter.
            var parameters = new TSDbParameterCollection();
            string sqlStr = @"
Insert dbo.WPFittingPackageLimit
(FactorySeriesID,ItemNCodeID)
values 
(@FactorySeriesID,@ItemNCodeID)

";
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));

            parameters.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlStr, parameters);
        }
        /// <summary>
        /// 生成更新SQL语句对象
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID FittingPackageLimitID, t_BigID FactorySeriesID, t_BigID ItemNCodeID)
        { 
            TSDbParameterCollection parameters = null;
            string sqlStr = null;

                // Only rows whose FittingPackageLimitID matches are changed; an unknown ID updates
                // nothing and raises no error here.
                sqlStr = @"
update dbo.WPFittingPackageLimit
set	FactorySeriesID=@FactorySeriesID,
	ItemNCodeID=@ItemNCodeID
where FittingPackageLimitID=@FittingPackageLimitID

";

                parameters = new TSDbParameterCollection();
                parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
                parameters.Add(new TSDbParameter("FittingPackageLimitID", FittingPackageLimitID));
                parameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
                DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlStr, parameters);

        }
        /// <summary>
        /// 生成删除SQL语句对象
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID FittingPackageLimitID)
        {           
           string sqlStr = null;

                // Removes only rows with this FittingPackageLimitID; other rows for the same
                // factory series are left alone.
                sqlStr = @"
delete dbo.WPFittingPackageLimit 
where  FittingPackageLimitID=@FittingPackageLimitID
";
                var parameters = new TSDbParameterCollection();
                parameters.Add(new TSDbParameter("FittingPackageLimitID", FittingPackageLimitID, true));
                DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlStr, parameters);
        }



        /// <summary>
        /// 新增或修改前检查记录是否已存在
        /// </summary>
        /// <returns>不存在时返回true</returns>
        public bool VerifyBeForeInsertUpdate(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID ItemNCodeID)
        {
            int returnStatus = 0;

                string sqlStr = @"
Select 1 from dbo.WPFittingPackageLimit 
where	ItemNCodeID=@ItemNCodeID and 
		FactorySeriesID=@FactorySeriesID

";
                var parameters = new TSDbParameterCollection();
                parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
                parameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
                // Only the row count of the result is used: if the pair FactorySeriesID 5 and
                // ItemNCodeID 9 is already stored, one row comes back, the count is 1 and the
                // method returns false.
                returnStatus = DBHelper.ExecuteQueryUnCommitted(args, sqlStr, parameters).Rows.Count;
                return returnStatus == 0;


        }
        /// <summary>
        /// Deletes every limit row of one factory series in a single statement; a series with no
        /// rows simply deletes nothing.
        /// </summary>
        public void WPFittingPackageLimit_DeleteByFactorySeriesID(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
                var sqlStr = string.Format(@"
Delete dbo.WPFittingPackageLimit
where FactorySeriesID = @FactorySeriesID
");
                var parameters = new TSDbParameterCollection();
                parameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
                DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlStr, parameters);
        }

        #endregion  BasicMethod
    }
}
