using System.Data;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLSM
{
    /// <summary>The SQL calls the DALSMInvoiceDetail pieces make on the class itself; each runs through DBHelper.</summary>
    public partial class DALSMInvoiceDetail
    {
        private int ExecuteNonQuery(DALExecuteArgs args, CommandType commandType, string commandText, TSDbParameterCollection parameters, bool isLog = false)
        {
            return DBHelper.ExecuteNonQuery(args, commandType, commandText, parameters, isLog);
        }

        private DataTable ExecuteQuery(DALExecuteArgs args, string commandText, TSDbParameterCollection parameters = null)
        {
            return DBHelper.ExecuteQuery(args, commandText, parameters);
        }

        /// <summary>The first column of the first row; null when no row comes back.</summary>
        private object ExecuteScalar(DALExecuteArgs args, string commandText, TSDbParameterCollection parameters = null)
        {
            DataTable table = DBHelper.ExecuteQuery(args, commandText, parameters);
            return table.Rows.Count > 0 && table.Columns.Count > 0 ? table.Rows[0][0] : null;
        }

        /// <summary>The parameter's set statement as the caller built it; no file shows it changing with the
        /// server version (isSql2008).</summary>
        private string ConvertSQLParmDataType(bool isSql2008, string statement, string parmCode)
        {
            return statement;
        }
    }
}
