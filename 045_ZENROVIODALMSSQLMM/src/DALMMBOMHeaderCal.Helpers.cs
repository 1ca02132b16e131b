using System.Data;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLMM
{
    /// <summary>The SQL calls the DALMMBOMHeaderCal pieces make on the class itself; each runs through DBHelper.</summary>
    public partial class DALMMBOMHeaderCal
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
        private object ExecuteScalar(DALExecuteArgs args, string commandText, TSDbParameterCollection parameters)
        {
            DataTable table = DBHelper.ExecuteQuery(args, commandText, parameters);
            return table.Rows.Count > 0 && table.Columns.Count > 0 ? table.Rows[0][0] : null;
        }
    }
}
