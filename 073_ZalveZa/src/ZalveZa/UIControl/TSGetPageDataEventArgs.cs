/*
 * Carries a page request whose criteria, row count and tag are fixed at construction; the handler
 * fills PageTable with the result.
 */
using System.Data;

namespace ZalveZa.UIControl
{
    public class TSGetPageDataEventArgs
    {
        private DataTable m_PageTable;
        private string m_PageCriteria;
        private int m_PageRowCount;
        private object m_Tag;

        public DataTable PageTable { get { return m_PageTable; } set { m_PageTable = value; } }
        public string PageCriteria { get { return m_PageCriteria; } }
        public int PageRowCount { get { return m_PageRowCount; } }
        public object Tag { get { return m_Tag; } }
        // The page asked for (071 PresentationQuery's page callback).
        public int PageIndex { get; set; }

        /// <summary>
        /// No argument is checked, so a null criteria or a zero row count is stored as given.
        /// </summary>
        public TSGetPageDataEventArgs (string strPageCriteria, int iPageRowCount, object tag)
        {
            m_PageCriteria = strPageCriteria;
            m_PageRowCount = iPageRowCount;
            m_Tag = tag;
        }
    }
}
