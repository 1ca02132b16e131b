/*
 * Carries one item's identity and details as a plain data object. The item code ID, six attribute
 * strings and two purchase quantities are fixed by the constructor and exposed read-only, while
 * quantity, names, order, BOM and class fields can be set afterward. Nothing is validated: null
 * strings and any numeric values are stored as given.
 */
using ZalveZa.BaseType;

namespace ZalveZa.IM.IEventArgs
{
    public class ItemInfo
    {
        /// <summary>
        /// Has no setter, so the ID given to the constructor cannot change for the life of the
        /// object.
        /// </summary>
        private long _mItemNCodeID;

        public long ItemNCodeID
        {
            get { return _mItemNCodeID; }
        }
        /// <summary>
        /// Each of the six attribute strings is stored exactly as passed, null included, with no
        /// trimming or checks.
        /// </summary>
        private string _mItemAttrib1;

        public string ItemAttrib1
        {
            get { return _mItemAttrib1; }
        }
        private string _mItemAttrib2;

        public string ItemAttrib2
        {
            get { return _mItemAttrib2; }
        }
        private string _mItemAttrib3;

        public string ItemAttrib3
        {
            get { return _mItemAttrib3; }
        }
        private string _mItemAttrib4;

        public string ItemAttrib4
        {
            get { return _mItemAttrib4; }
        }
        private string _mItemAttrib5;

        public string ItemAttrib5
        {
            get { return _mItemAttrib5; }
        }
        private string _mItemAttrib6;

        public string ItemAttrib6
        {
            get { return _mItemAttrib6; }
        }
        /// <summary>
        /// Not set by the constructor, so it reads 0 until assigned, and it is separate from the
        /// two purchase quantities below.
        /// </summary>
        private decimal _mQty;

        public decimal Qty
        {
            get { return _mQty; }
            set { _mQty = value; }
        }
        /// <summary>
        /// String fields with setters, like this one, read null until a caller assigns them.
        /// </summary>
        private string _mInvoiceName;
        /// <summary>
        /// 品名
        /// </summary>
        public string InvoiceName
        {
            get { return _mInvoiceName; }
            set { _mInvoiceName = value; }
        }
        private string _mCustomBrand;
        /// <summary>
        /// 品牌英文名
        /// </summary>
        public string CustomBrand
        {
            get { return _mCustomBrand; }
            set { _mCustomBrand = value; }
        }
        private string _mDescription;
        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get { return _mDescription; }
            set { _mDescription = value; }
        }
        /// <summary>
        /// The explicit zero here and on the later numeric fields equals the language default, so
        /// unset order and BOM IDs read 0.
        /// </summary>
        private long _mInvoiceNo=0;

        /// <summary>
        /// 订单号
        /// </summary>
        public long InvoiceNo
        {
            get { return _mInvoiceNo; }
            set { _mInvoiceNo = value; }
        }
        private long _mInvoiceDetailID=0;

        public long InvoiceDetailID
        {
            get { return _mInvoiceDetailID; }
            set { _mInvoiceDetailID = value; }
        }
        private long _mBOMCustomerAutoID=0;
        /// <summary>
        /// 物料生产通知的编号
        /// </summary>
        public long BOMCustomerAutoID
        {
            get { return _mBOMCustomerAutoID; }
            set { _mBOMCustomerAutoID = value; }
        }
        private int _mMaterialClassType = 0;
        /// <summary>
        /// 物料类别
        /// </summary>
        public int MaterialClassType
        {
            get { return _mMaterialClassType; }
            set { _mMaterialClassType = value; }
        }
        private string _mBOMDoorStructNCodeName;
        /// <summary>
        /// 门型名称
        /// </summary>
        public string BOMDoorStructNCodeName
        {
            get { return _mBOMDoorStructNCodeName; }
            set { _mBOMDoorStructNCodeName = value; }
        }
        private string _mItemDescription;
        /// <summary>
        /// 物料描述(料号描述)
        /// </summary>
        public string ItemDescription
        {
            get { return _mItemDescription; }
            set { _mItemDescription = value; }
        }
        private string _mCustomerNCodeName;

        public string CustomerNCodeName
        {
            get { return _mCustomerNCodeName; }
            set { _mCustomerNCodeName = value; }
        }
        /// <summary>
        /// Has no setter and is filled only from the constructor's optional argument, so callers
        /// that omit it see 0.
        /// </summary>
        private decimal  _mPurchaseBillQty=0;
        public decimal PurchaseBillQty
        {
            get { return _mPurchaseBillQty; }
        }
        private decimal _mSndPurchaseBillQty=0;
        public decimal SndPurchaseBillQty
        {
            get { return _mSndPurchaseBillQty; }
        }
        /// <summary>
        /// The last two parameters are optional; for example new ItemInfo(5, a1, a2, a3, a4, a5,
        /// a6) yields 0 for both purchase quantities.
        /// </summary>
        public ItemInfo(long mItemNCodeID, string strItemAttrib1, string strItemAttrib2, string strItemAttrib3, string strItemAttrib4, string strItemAttrib5, string strItemAttrib6
            ,decimal PurchaseBillQty =0
            , decimal SndPurchaseBillQty =0
            )
        {
            this._mItemNCodeID = mItemNCodeID;
            this._mItemAttrib1 = strItemAttrib1;
            this._mItemAttrib2 = strItemAttrib2;
            this._mItemAttrib3 = strItemAttrib3;
            this._mItemAttrib4 = strItemAttrib4;
            this._mItemAttrib5 = strItemAttrib5;
            this._mItemAttrib6 = strItemAttrib6;
            // The right-hand names are the parameters, which shadow the read-only properties of
            // the same name, so the fields are assigned directly.
            this._mPurchaseBillQty = PurchaseBillQty;
            this._mSndPurchaseBillQty = SndPurchaseBillQty;

        }
    }
}
