// The DAL class DataOpeartion.CreateGeneral names, written from BLLERPConstConfig's call.
using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALCommon;

namespace ZENROVIO.DALMSSQLSBBase
{
    public class DALGeneral : IDALGeneral
    {
        /// <summary>Runs the SQL on the database; its rows come back in ds, a failure's text in message (ds then empty).</summary>
        public void GetDataSet(string dbName, string sql, out DataSet ds, out string message)
        {
            ds = new DataSet();
            message = "";
            try
            {
                ds.Tables.Add(DBHelper.ExecuteQuery(new DALExecuteArgs { DBName = dbName }, sql));
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
        }
    }
}
