using System.Data;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>The SQL calls the DALWPFactorySeries pieces make on the class itself; each runs through DBHelper.</summary>
    public partial class DALWPFactorySeries
    {
        private int ExecuteNonQuery(DALExecuteArgs args, CommandType commandType, string commandText, TSDbParameterCollection parameters, bool isLog = false)
        {
            return DBHelper.ExecuteNonQuery(args, commandType, commandText, parameters, isLog);
        }

        private DataTable ExecuteDataTable(DALExecuteArgs args, string commandText, TSDbParameterCollection parameters)
        {
            return DBHelper.ExecuteQuery(args, commandText, parameters);
        }

        private static void AddParameter(TSDbParameterCollection parameters, TSDbParameter parameter)
        {
            parameters.Add(parameter);
        }
    }
}
