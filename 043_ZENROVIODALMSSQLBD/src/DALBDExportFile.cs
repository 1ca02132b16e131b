/*
 * Reads and writes rows of the dbo.BDExportFile table through parameterised SQL text run by
 * DBHelper. Insert, Update and Delete each build a TSDbParameterCollection, add one TSDbParameter
 * per SQL placeholder, and pass both to DBHelper.ExecuteNonQuery with the caller's DALExecuteArgs.
 * The Description lookup returns its query result as a DataTable. Insert is the only method that
 * passes a value back: after execution it copies the key SQL Server generated into its out
 * parameter.
 */
using System.Data;
using System.Data.SqlClient;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLBD
{
    /// <summary>
    /// 数据访问类:DALBDExportFile
    /// </summary>
    public class DALBDExportFile: IDALBDExportFile
    {
        #region  BasicMethod
        /// <summary>
        /// Inserts one row and returns its key. scope_identity() gives the identity created by this
        /// insert in the same scope, so an identity produced by a trigger on another table is not
        /// picked up.
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID BDExportID, t_nText BDExportData, t_nDesc Description)
        {
            #region 修正代码
            if (true)
            {
                // An out parameter must be assigned before it is read, so it gets a default here;
                // that default is what the output parameter carries into the call.
                BDExportID = default(t_BigID);
                TSDbParameterCollection dbParam = new TSDbParameterCollection();
                string sql;
                if (true)
                {
                    sql = @"
insert into dbo.BDExportFile(BDExportData,Description)
values(@BDExportData,@Description)

set	@BDExportID = scope_identity()
";
                    dbParam.Add(new TSDbParameter("BDExportData", BDExportData));
                    dbParam.Add(new TSDbParameter("Description", Description));
                }

                if (true)
                {
                    // The third argument flags this as the parameter read back below. It must be
                    // in the collection before execution so that the set statement has @BDExportID
                    // to assign.
                    dbParam.Add(new TSDbParameter("BDExportID", BDExportID, true));
                    DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParam, true);
                }
                if (true)
                {
                    // The generated key is available only after ExecuteNonQuery returns, which is
                    // why this read comes last.
                    BDExportID.SetValueWithObject(dbParam["BDExportID"].Value);
                }
            }
            return;
            #endregion
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(DALExecuteArgs args
            , t_BigID BDExportID
            , t_nText BDExportData
            , t_nDesc Description)
        {
            #region 修正代码
            if (true)
            {
                TSDbParameterCollection dbParam = new TSDbParameterCollection();
                string sql;
                if (true)
                {
                    // Only BDExportData and Description change. If no row has the given
                    // BDExportID, the statement updates nothing and no error is raised.
                    sql = @"
update dbo.BDExportFile
set BDExportData=@BDExportData,
    Description=@Description
where BDExportID=@BDExportID
";
                    dbParam.Add(new TSDbParameter("BDExportData", BDExportData));
                    dbParam.Add(new TSDbParameter("Description", Description));
                }
                if (true)
                {
                    dbParam.Add(new TSDbParameter("BDExportID", BDExportID));
                    DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParam, true);
                }
            }
            return;
            #endregion
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID BDExportID)
        {
            #region 修正代码
            if (true)
            {
                TSDbParameterCollection dbParam = new TSDbParameterCollection();
                string sql;
                if (true)
                {
                    sql = @"
delete dbo.BDExportFile
where BDExportID=@BDExportID
";
                    dbParam.Add(new TSDbParameter("BDExportID", BDExportID));
                    DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParam, true);
                }
            }
            return;
            #endregion
        }

        public DataTable GetBDExportFileByDescription(DALExecuteArgs args, t_nDesc Description)
        {
            #region 修正代码
            if (true)
            {
                TSDbParameterCollection dbParam = new TSDbParameterCollection();
                string sql;
                if (true)
                {
                    // Matching on Description can return several rows or none, each with every
                    // column of BDExportFile.
                    sql = @"
select * from dbo.BDExportFile
where Description=@Description
    ";
                    dbParam.Add(new TSDbParameter("Description", Description));
                }
                return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, dbParam);
            }
            #endregion
        }
        #endregion
    }
}
