/*
 * Adds a schema table to the data-request arguments; only this assembly can set it, while other
 * code can only read it.
 */
using System.Data;

namespace ZalveZa.UIControl
{
    public class TSGetOverviewDataEventArgs : TSGetDataEventArgs
    {
        private DataTable m_SchemaDataTable;
        public DataTable SchemaDataTable { get { return m_SchemaDataTable; } internal set { m_SchemaDataTable = value; } }

        public TSGetOverviewDataEventArgs(object tag)
            : base(tag)
        {
        }
    }
}
