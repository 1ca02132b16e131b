/*
 * Wraps one DataTable, SPInParmTable, that a handler may read, edit in place, or replace outright
 * through the setter; the constructor stores whatever it is given, null included.
 */
using System.Data;

namespace ZalveZa.Presentation
{
    public class MakeListPageBySPParmTableEventArgs
    {
        private DataTable _spInParmTable;

        public MakeListPageBySPParmTableEventArgs(DataTable dtSPInParmTable)
        {
            this._spInParmTable = dtSPInParmTable;
        }

        public DataTable SPInParmTable
        {
            get
            {
                return this._spInParmTable;
            }
            set
            {
                this._spInParmTable = value;
            }
        }
    }
}
