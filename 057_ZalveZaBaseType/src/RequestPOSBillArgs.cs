/*
 * Bundles what a POS bill print request needs: business object ID, master record row, data set,
 * print count, and header and footer text. The constructor fixes all of these, and only the
 * Handled flag can change afterwards.
 */
using System;
using System.Data;

namespace ZalveZa.BaseType
{
    public class RequestPOSBillArgs
    {
        /// <summary>
        /// Handled always starts false; every other value comes straight from the arguments.
        /// </summary>
        public RequestPOSBillArgs(int bizObjID, DataRow drRecord, DataSet dsDataSource, int iPrintCount, string strPOSBillHeader, string strPOSBillFooter)
        { m_BizObjID = bizObjID; m_MTRecordDR = drRecord; m_DataSource = dsDataSource; m_Handled = false; 
        m_PrintCount = 1;
        m_PrintCount = iPrintCount;
        m_POSBillHeader = strPOSBillHeader;
        m_POSBillFooter = strPOSBillFooter;
        }
        public DataSet DataSource { get { return m_DataSource; } }
        public DataRow MTRecordDR { get { return m_MTRecordDR; } }
        //BizObjID,指明表和明细表对象ID
        public Int32 BizObjID { get { return m_BizObjID; } }
        /// <summary>
        /// This is the only member writable after construction.
        /// </summary>
        public bool Handled { get { return m_Handled; } set { m_Handled = value; } }

        public Int32 PrintCount { get { return m_PrintCount; } }
        public String POSBillHeader { get { return m_POSBillHeader; } }
        public String POSBillFooter { get { return m_POSBillFooter; } }
        /// <summary>
        /// These initial values are always replaced, because the only constructor assigns every
        /// field.
        /// </summary>
        private int m_PrintCount = 0;
        private String m_POSBillHeader = "";
        private String m_POSBillFooter = "";
        private int m_BizObjID;
        private DataSet m_DataSource= null;
        private bool m_Handled;
        private DataRow m_MTRecordDR = null;
    }
}
