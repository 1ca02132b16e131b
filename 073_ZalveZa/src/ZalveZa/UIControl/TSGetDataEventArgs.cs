/*
 * Passes a caller's tag into a data request; the handler answers by setting ReturnTable, which
 * stays null otherwise.
 */
using System.Data;

namespace ZalveZa.UIControl
{
    public class TSGetDataEventArgs
    {
        private DataTable m_ReturnTable;
        private object m_Tag;
        public DataTable ReturnTable { get { return m_ReturnTable; } set { m_ReturnTable = value; } }
        public object Tag { get { return m_Tag; } }
        public TSGetDataEventArgs(object tag)
        {
            m_Tag = tag;
        }
    }
}
