/*
 * Carries the inputs and results of a query between a caller and the code that runs it. One
 * constructor fills a numeric SP type and an input DataTable, and the other fills a view type and
 * a filter string. Each constructor also stores a QueryType. Only DVOut and ErrorMsg have setters,
 * so they are the members a handler writes back into the same instance.
 */
using System.Data;
namespace ZalveZa.PageCommon.Presentation
{
    public class QueryThreadEventArgs
    {
        private int m_iSPType;
        private int m_iViewType;
        private DataTable m_dtSPIN;
        private DataView m_dvOut;
        private string m_strErrMsg;
        private QueryType m_QueryType;
        private string m_strFilter;

        /// <summary>
        /// Fields that only the other constructor assigns keep their defaults here: m_iViewType
        /// stays 0 and m_strFilter stays null, just as the second constructor leaves m_iSPType at 0
        /// and m_dtSPIN at null.
        /// </summary>
        public QueryThreadEventArgs(int iSPType, DataTable dtSPIN,QueryType eQueryType)
        {
            m_iSPType = iSPType;
            m_dtSPIN = dtSPIN;
            m_QueryType = eQueryType;
        }

        public QueryThreadEventArgs(int iViewType, string strFilter, QueryType eQueryType)
        {
            m_iViewType = iViewType;
            m_strFilter = strFilter;
            m_QueryType = eQueryType;
        }

        /// <summary>
        /// DVOut starts null and holds whatever result view is assigned after construction.
        /// </summary>
        public DataView DVOut
        {
            get { return m_dvOut; }
            set { m_dvOut = value; }
        }

        public DataTable DTSPIn
        {
            get { return m_dtSPIN; }
        }

        public int SPType
        {
            get
            {
                return m_iSPType;
            }
        }

        public int iViewType
        {
            get
            {
                return m_iViewType;
            }
        }

        public string strFilter
        {
            get
            {
                return m_strFilter;
            }
        }

        /// <summary>
        /// ErrorMsg starts null and is the channel for reporting a failure back through these args.
        /// </summary>
        public string ErrorMsg
        {
            get { return m_strErrMsg; }
            set { m_strErrMsg = value; }
        }

        public QueryType eQueryType
        {
            get
            {
                return m_QueryType;
            }
        }
    }
}
