/*
 * Carries what is needed to send one bill as a fax to one receiver: bill key and number, report
 * title and template, fax method, fax file bytes and receiver details. The constructor fixes the
 * bill identity and sets the method to NetFax. SetFaxInfo fills in the receiver, and the other
 * values are set through properties. FaxInfoCollection is a plain List of these objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;


namespace ZalveZa.BaseType
{
    public class FaxInfo
    {
        /// <summary>
        /// The values 0 and 1 are fixed explicitly, so code storing them as integers keeps working
        /// if members are reordered.
        /// </summary>
        public enum enFaxMethod
        {
            AOFax = 0,
            NetFax = 1
        }

        // 内部变量
        private string _ID;
        private Int64 _BDBillNo;
        private string _BillCoding;
        private string _PageTitle;
        private string _ReportTemplateName;

        /// <summary>
        /// Without the constructor's assignment, this field would default to AOFax, the enum's 0
        /// value.
        /// </summary>
        private enFaxMethod _enFaxMethod;
        private byte[] _FaxFileBits;

        private string _strFaxPhoneNo;
        private string _strReceiverName;
        private int _iReceiverType = 0;
        /// <summary>
        /// Starts false, and nothing in this class changes it; the code that sends the fax must set
        /// it.
        /// </summary>
        private Boolean _bHandled = false;

        private DataTable _dtDataSource;
        private DataRow _MTRecordDR;

        // 属性
        /// <summary>
        /// 主键值（多个主键，通过;进行分割）。
        /// 如果是新单据，赋值为-1，如果是已经存在的单据，赋值为具体的值。
        /// </summary>
        public string PKeyValue
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public Int64 BDBillNo
        {
            get { return _BDBillNo; }
            set { _BDBillNo = value; }
        }

        public string BillCoding
        {
            get { return _BillCoding; }
            set { _BillCoding = value; }
        }

        /// <summary>
        /// 报表标题。如果单据中没有定义报表标题，如果是使用standard/model打印，可以传入空的报表标题。
        /// </summary>
        public string PageTitle
        {
            get { return _PageTitle; }
            set { _PageTitle = value; }
        }

        /// <summary>
        /// 报表模板名称。如果单据没有定义报表模板名称，赋值为Standard/Model。
        /// </summary>
        public string ReportTemplateName
        {
            get { return _ReportTemplateName; }
            set { _ReportTemplateName = value; }
        }

        public enFaxMethod FaxMethod
        {
            get { return _enFaxMethod; }
            set { _enFaxMethod = value; }
        }

        /// <summary>
        /// Stored by reference with no copy or length check; null is accepted.
        /// </summary>
        public byte[] FaxFileBits
        {
            get { return _FaxFileBits; }
            set { _FaxFileBits = value; }
        }

        public string FaxPhoneNo
        {
            get { return _strFaxPhoneNo; }
            set { _strFaxPhoneNo = value; }
        }

        public string ReceiverName
        {
            get { return _strReceiverName; }
            set { _strReceiverName = value; }
        }

        public int ReceiverType
        {
            get { return _iReceiverType; }
            set { _iReceiverType = value; }
        }

        public bool Handled
        {
            get { return _bHandled; }
            set { _bHandled = value; }
        }

        public DataTable DTDataSource
        {
            get { return _dtDataSource; }
            set { _dtDataSource = value; }
        }
        public DataRow MTRecordDR
        {
            get { return _MTRecordDR; }
            set { _MTRecordDR = value; }
        }

        // 方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FaxInfo(string pKeyValue, Int64 bdBillNo, string pageTitle, string reportTemplateName)
        {
            this._ID = pKeyValue;
            this._BDBillNo = bdBillNo;
            this._PageTitle = pageTitle;
            this._ReportTemplateName = reportTemplateName;

            // Every new FaxInfo starts as NetFax; to use AOFax, set FaxMethod after construction.
            this._enFaxMethod = enFaxMethod.NetFax;
        }


        /// <summary>
        /// Replaces any earlier receiver values and leaves BillCoding unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFaxInfo(string faxPhoneNo, int receiverType, string receiverName)
        {
            this._strFaxPhoneNo = faxPhoneNo;
            this._iReceiverType = receiverType;
            this._strReceiverName = receiverName;
        }

        /// <summary>
        /// Also overwrites BillCoding, including with null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFaxInfo(string billCoding, string faxPhoneNo, int receiverType, string receiverName)
        {
            this._BillCoding = billCoding;
            this._strFaxPhoneNo = faxPhoneNo;
            this._iReceiverType = receiverType;
            this._strReceiverName = receiverName;
        }
    }

    /// <summary>
    /// Adds no members, so ordering, duplicates and null entries follow plain List behaviour.
    /// </summary>
    public class FaxInfoCollection : List<FaxInfo>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FaxInfoCollection()
        {
        }
    }
}
