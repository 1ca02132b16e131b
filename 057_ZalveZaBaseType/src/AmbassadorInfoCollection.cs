/*
 * Carries everything needed to send one bill-related message to one receiver. The constructor
 * fixes the bill identity, report title, template name and database name. SetInfo adds the
 * receiver's phone number, type and name, and optionally the bill coding. The image bytes, data
 * table, main record row and handled flag are set through properties. Nothing is validated or
 * copied: each setter stores the given reference or value as is. AmbassadorInfoCollection is a
 * plain List of these objects with no extra behaviour.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;

namespace ZalveZa.BaseType
{
    public class AmbassadorInfo
    {

        // 内部变量
        private string _ID;
        /// <summary>
        /// Set only by the constructor or the BDBillNo setter; no code here reads it to derive
        /// anything.
        /// </summary>
        private Int64 _BDBillNo;
        private string _BillCoding;
        private string _PageTitle;
        private string _ReportTemplateName;
        private byte[] _ImageBits;

        private string _strPhoneNo;
        private string _strReceiverName;
        /// <summary>
        /// Stays 0 until SetInfo or the ReceiverType setter runs, so an object never given a
        /// receiver reports type 0.
        /// </summary>
        private int _iReceiverType = 0;
        /// <summary>
        /// Starts false on every new object, and nothing in this class changes it; whoever
        /// processes the object must set it.
        /// </summary>
        private Boolean _bHandled = false;

        private DataTable _dtDataSource;
        private DataRow _MTRecordDR;

        private string _strDataBaseName;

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

        /// <summary>
        /// 二维码图像
        /// </summary>
        public byte[] ImageBits
        {
            get { return _ImageBits; }
            set { _ImageBits = value; }
        }

        public string PhoneNo
        {
            get { return _strPhoneNo; }
            set { _strPhoneNo = value; }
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

        /// <summary>
        /// 填入主表记录(MTRecordDR)
        /// </summary>
        public void FillMainTableData(DataRow drMainRecord)
        {
            // Does exactly what the MTRecordDR setter does: it keeps the given row by reference,
            // and passing null clears the stored row.
            _MTRecordDR = drMainRecord;
        }

        public string DataBaseName
        {
            get { return _strDataBaseName; }
            set { _strDataBaseName = value; }
        }

        // 方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AmbassadorInfo(string pKeyValue, Int64 bdBillNo, string pageTitle, string reportTemplateName, string strDataBaseName)
        {
            // BillCoding, ImageBits, the receiver fields and the data source are not touched here,
            // so they stay null (type stays 0) until set later.
            this._ID = pKeyValue;
            this._BDBillNo = bdBillNo;
            this._PageTitle = pageTitle;
            this._ReportTemplateName = reportTemplateName;
            this._strDataBaseName = strDataBaseName;
        }


        /// <summary>
        /// Overwrites any earlier receiver values but leaves BillCoding as it was, for example the
        /// value from a previous four-argument call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetInfo(string phoneNo, int receiverType, string receiverName)
        {
            this._strPhoneNo = phoneNo;
            this._iReceiverType = receiverType;
            this._strReceiverName = receiverName;
        }

        /// <summary>
        /// Same as the three-argument overload, but it also replaces BillCoding, even with null if
        /// null is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetInfo(string billCoding, string phoneNo, int receiverType, string receiverName)
        {
            this._BillCoding = billCoding;
            this._strPhoneNo = phoneNo;
            this._iReceiverType = receiverType;
            this._strReceiverName = receiverName;
        }
    }

    /// <summary>
    /// Inherits List behaviour unchanged: null entries and the same object added twice are both
    /// accepted.
    /// </summary>
    public class AmbassadorInfoCollection : List<AmbassadorInfo>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AmbassadorInfoCollection()
        {
        }
    }
}
