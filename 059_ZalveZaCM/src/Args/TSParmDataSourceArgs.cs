/*
 * Wraps a DataTable in a public field; the table reference is shared with the caller, not copied.
 */
using System.Data;

namespace ZalveZa.CM.Args
{
    public class TSParmDataSourceArgs
    {
        public DataTable DTParmSource;
        public TSParmDataSourceArgs(DataTable dtParmSource){ this.DTParmSource = dtParmSource; }
    }
}
