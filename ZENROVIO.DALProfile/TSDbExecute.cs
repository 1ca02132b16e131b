using System.Data;

namespace ZENROVIO.DALProfile
{
    /// <summary>The SQL calls under the name some DAL files use; each runs through DBHelper.</summary>
    public static class TSDbExecute
    {
        public static int ExecuteSQL(DALExecuteArgs args, CommandType commandType, string commandText, TSDbParameterCollection parameters, bool isLog)
        {
            return DBHelper.ExecuteNonQuery(args, commandType, commandText, parameters, isLog);
        }

        public static DataTable ExecuteSQL(DALExecuteArgs args, string commandText, TSDbParameterCollection parameters)
        {
            return DBHelper.ExecuteQuery(args, commandText, parameters);
        }
    }
}
