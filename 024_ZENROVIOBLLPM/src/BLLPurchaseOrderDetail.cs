/*
 * Business-layer handling of purchase order detail lines: adding, changing and removing them, plus
 * one pass-through call for material sale. Insert and Update follow the same pipeline. They
 * normalise the caller's values and check prices and quantity, then load the parent order header
 * for supplier, currency, exchange rate and status flags. Next they ask the bill service to verify
 * the order's status and check the promise date against the bill date. Finally they let the
 * unit-of-measure and item services adjust units and attributes, derive BillPrice from the
 * original-currency price, and hand everything to the data-access object. Delete removes the bill
 * reference and the row inside one ExecInTrans call. The data-access and service objects are
 * created once in the constructor and shared by every call on an instance.
 */
#region Imports
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryPM;   
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALPM;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLMM;



#endregion

namespace ZENROVIO.BLLPM
{
    /// <summary>
    /// Derives from BLLObjectBase and overrides OnGetSPTypeMethod, which turns a numeric code into
    /// the name of one of the four public operations below.
    /// </summary>
    public class BLLPurchaseOrderDetail : BLLObjectBase
    {
        /// <summary>
        /// Data-access objects for detail rows and for the parent header; Insert and Update read
        /// the header through mPurchaseOrderHeader and write through mPurchaseOrderDetail.
        /// </summary>
        public IDALPurchaseOrderDetail mPurchaseOrderDetail;
        public IDALPurchaseOrderHeader mPurchaseOrderHeader;
        /// <summary>
        /// Services from other modules, each assigned once in the constructor and reached only
        /// through its interface; mBDBill is used by Insert, Update and Delete for status
        /// verification, the bill date lookup and reference removal.
        /// </summary>
        public IBLLBDBill mBDBill;
        public IBLLBDBillCoding mBDBillCoding;
        public IBLLBDBillCodingRule mBDBillCodingRule;
        /// <summary>
        /// Unit-of-measure and item services; Insert and Update call Verify and VerifyItemAttrib on
        /// them with ref arguments, so what these calls leave in those variables is what gets
        /// stored.
        /// </summary>
        public IBLLMMUOM mIBLLMMUOM;
        public IBLLMMItemBase mIBLLMMItemBase;




        /// <summary>
        /// Builds both data-access objects through DataOpeartion and obtains the five service
        /// objects from BLLHelper.RaiseGetBLLObjectEvent by numeric key. Each result is cast to its
        /// field's interface, so an object of the wrong type fails here with an
        /// InvalidCastException instead of on first use.
        /// </summary>
        public BLLPurchaseOrderDetail()
            : base()
        {
            mPurchaseOrderDetail = (IDALPurchaseOrderDetail)DataOpeartion.CreatePurchaseOrderDetail();
            mPurchaseOrderHeader = (IDALPurchaseOrderHeader)DataOpeartion.CreatePurchaseOrderHeader();
            mBDBill = (IBLLBDBill)BLLHelper.RaiseGetBLLObjectEvent(1009900);
            mBDBillCoding = (IBLLBDBillCoding)BLLHelper.RaiseGetBLLObjectEvent(39401);
            mBDBillCodingRule = (IBLLBDBillCodingRule)BLLHelper.RaiseGetBLLObjectEvent(39500);

            mIBLLMMUOM = (IBLLMMUOM)BLLHelper.RaiseGetBLLObjectEvent(1017000);
            mIBLLMMItemBase = (IBLLMMItemBase)BLLHelper.RaiseGetBLLObjectEvent(1001900);

        }

        /// <summary>
        /// 业务类型对应的方法名
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Codes not listed in the switch fall through and return this empty string.
            string sSPMethodName = "";

            // Each listed code maps to the name of a public method of this class; for example
            // 1016901 yields "Update" and 1016903 yields
            // "BLLPurchaseOrderDetail_Update4MaterialSale".
            switch (iSPType)
            {
                case 1016900:
                    sSPMethodName = "Insert";
                    break;
                case 1016901:
                    sSPMethodName = "Update";
                    break;
                case 1016902:
                    sSPMethodName = "Delete";
                    break;
                case 1016903:
                    sSPMethodName = "BLLPurchaseOrderDetail_Update4MaterialSale";
                    break;
            }

            return sSPMethodName;
        }

        /// <summary>
        /// 采购明细
        /// </summary>
        public void Insert(                              
                            DALExecuteArgs args,
                            t_BigID SessionID,
                            t_BigID PurchaseOrderNo,                            
                   out      t_BigID PurchaseOrderDetailID,  
                            t_BigID ItemNCodeID,
                    /*9*/   t_Qty   ItemAttrib1,
                    /*10*/  t_Qty   ItemAttrib2,
                    /*11*/  t_Qty   ItemAttrib3,
                            t_nDesc ItemAttrib4,
                            t_nDesc ItemAttrib5,
                            t_nDesc ItemAttrib6,
                            t_ID    UOMID,
                            t_Qty   PurchaseQty,
                            t_ID    SndUOMID,
                            t_Float SndUOMRate,
                            t_Qty   SndPurchaseQty,
                            t_Price BillPrice,
                    ref      t_Price OriginalBillPrice,
                            t_Price BillPrice4Tax,
                            t_Price OriginalBillPrice4Tax,
                            t_Price RealBillPrice4Tax,
                            t_Price OriginalRealBillPrice4Tax,
                            t_Float TaxRate,
                            t_Amount TaxAmount,
                            t_Amount OriginalTaxAmount,
                            t_Amount TotalAmount,    
                            t_Amount OriginalTotalAmount,
                            t_Float  DiscountRate,
                            t_Amount DiscountAmount,
                            t_Amount OriginalDiscountAmount,
                            t_Amount TotalAmount4Tax,
                            t_Amount OriginalTotalAmount4Tax,
                            t_nDesc Description,
                            t_BigID SourceApplicationNo,
                            t_BigID SourceApplicationDetialID,
                            t_DTSmall PromiseDate,
                            t_Price PurchaseLatestPrice,
                            t_Price OriginalPurchaseLatestPrice,
                            t_Bool IsLockRate,
                            t_ID PurchaseUOMID,
                            t_Qty CommonQty,
                            t_BigID  LatestSupplierNCodeID, //最近供应商
                            t_BigID ProductionPutItemDetailID,//加工单领料ID
                            t_nDesc SupplierColor,
                            t_nDesc SupplierItemCode,
                            t_nDesc SupplierItemName,
                            t_nDesc SMDetailCustomBrand,
                            t_BigID BOMCustomerAutoID,
                            t_Qty MinComputePriceArea, //最小计价面积
                            t_BigID InvoiceNo,//纸质发票编号
                            t_BigID InvoiceDetailID,//纸质发票编号清单号
                            t_Qty CustomerTare)//客户换算皮重
        {

            // Locals filled from the header row and the bill row; BillQty and SndBillQty are
            // passed only to the unit service's Verify by ref.
            t_BigID SupplierNCodeID = new t_BigID();
            t_ID CurrencyID = new t_ID();
            t_Float ExchangeRate = new t_Float();
            t_Status ConvertMode = new t_Status();
            t_DTSmall ActionTime = new t_DTSmall();
            t_ID BDBillClassID = new t_ID();
            t_Bool CheckStatus = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();
            t_Qty BillQty = new t_Qty();
            t_Qty SndBillQty = new t_Qty();

            // Assigned up front to satisfy the out parameter; the data-access Insert at the end
            // fills it again through its own out argument, and that is the ID the caller receives.
            PurchaseOrderDetailID = new t_BigID();

            // Normalisation runs on the argument objects before any check, so the price and
            // quantity checks and the final data-access call see the values these calls leave.
            // OriginalBillPrice is a ref parameter, but this method never assigns the variable
            // itself, it only calls methods on it.
            SupplierItemCode.IsNullToEmpty();
            SupplierItemName.IsNullToEmpty();
            Description.IsNullToEmpty();
            BillPrice.IsNullToZero();
            OriginalBillPrice.IsNullToZero();
            BillPrice4Tax.IsNullToZero();
            OriginalBillPrice4Tax.IsNullToZero();
            RealBillPrice4Tax.IsNullToZero();
            OriginalRealBillPrice4Tax.IsNullToZero();
            TaxRate.IsNullToZero();
            TaxAmount.IsNullToZero();
            OriginalTaxAmount.IsNullToZero();
            TotalAmount.IsNullToZero();
            OriginalTotalAmount.IsNullToZero();
            DiscountAmount.IsNullToZero();
            DiscountRate.IsNullToZero();
            OriginalDiscountAmount.IsNullToZero();
            TotalAmount4Tax.IsNullToZero();
            OriginalTotalAmount4Tax.IsNullToZero();
            IsLockRate.IsNullToZero();
            SupplierColor.IsNullToEmpty();
            SMDetailCustomBrand.IsNullToEmpty();

            // PurchaseUOMID and CommonQty default to the unit and quantity as passed: UOMID 7 with
            // no PurchaseUOMID gives PurchaseUOMID 7. These defaults are filled before the unit
            // service's Verify runs on UOMID and PurchaseQty.
            if (PurchaseUOMID.Value == null)
            {
                PurchaseUOMID.Value = UOMID.Value;
            }

            if (CommonQty.Value == null)
            {
                CommonQty.Value = PurchaseQty.Value;
            }

            #region 数量与单价验证

            // Only the original-currency prices are checked for being negative, and a zero price
            // passes. BillPrice is not checked here because it is recomputed from
            // OriginalBillPrice further down.
            if (OriginalBillPrice.Value < 0 || OriginalBillPrice4Tax.Value < 0 || OriginalRealBillPrice4Tax.Value < 0)
                throw new Exception("单价必须大于0");
            if (PurchaseQty.Value < 0)
                throw new Exception("采购数量必须大于零");
            // Rejects a line with no quantity and no price that still carries a total. Quantity 0,
            // price 0, total 5 throws; quantity 0, price 3, total 5 passes this check.
            if (PurchaseQty.Value == 0 && OriginalBillPrice.Value == 0 && OriginalTotalAmount.Value != 0)
                throw new Exception("单据上的数量并且单价为零时，金额必须为零！");

            #endregion

            // The session user name comes from the execution arguments and is handed to the bill
            // status verification.
            t_nUser SessionNo = new t_nUser((string)args.LoginName);

            // Loads the parent header by PurchaseOrderNo. The finally block disposes the table
            // whether the row is read or the missing-order exception is thrown.
            DataTable mPMPOHTable = (DataTable)mPurchaseOrderHeader.GetPurchaseOrderHeader(args, PurchaseOrderNo);
            try
            {
                if (mPMPOHTable.Rows.Count == 0)
                {
                    throw new Exception("该单据不存在！");
                }

                // Only the first header row is read.
                DataRow r = (DataRow)mPMPOHTable.Rows[0];

                // These four columns are converted without a DBNull check, so Convert throws
                // InvalidCastException if any of them is null. The five columns below are copied
                // only when present and otherwise keep the fresh objects' initial values.
                SupplierNCodeID.Value = Convert.ToInt64(r["SupplierNCodeID"]);
                CurrencyID.Value = Convert.ToInt32(r["CurrencyID"]);
                ExchangeRate.Value = Convert.ToDecimal(r["ExchangeRate"]);
                ConvertMode.Value = Convert.ToByte(r["ConvertMode"]);
                if (r["BDBillClassID"] != DBNull.Value)
                    BDBillClassID.SetValueWithObject(r["BDBillClassID"]);
                if (r["BillVersionDone"] != DBNull.Value)
                    CheckStatus.SetValueWithObject(r["BillVersionDone"]);
                if (r["ApproveStatus"] != DBNull.Value)
                    ApproveStatus.SetValueWithObject(r["ApproveStatus"]);
                if (r["IsCompleted"] != DBNull.Value)
                    IsCompleted.SetValueWithObject(r["IsCompleted"]);
                if (r["IsCanceled"] != DBNull.Value)
                    IsCanceled.SetValueWithObject(r["IsCanceled"]);
            }
            finally
            {
                if (mPMPOHTable != null)
                    mPMPOHTable.Dispose();
            }

            // Runs once the header flags are known and before any write, so any exception raised
            // by this verification stops the insert before a detail row exists.
            mBDBill.Bill_VerifyUpdateStatus(args, SessionID, SessionNo, CheckStatus, ApproveStatus, IsCompleted, IsCanceled);

            t_Desc PurchaseOrderNoDesc = new t_Desc("PurchaseOrderNo");
            t_nDesc CodeCName = new t_nDesc("PMPurchaseOrderHeader");

            // The bill lookup is given the order number together with the literal names
            // "PMPurchaseOrderHeader" and "PurchaseOrderNo"; only BillDate from the first returned
            // row is used.
            DataTable mBDBillTable = (DataTable)mBDBill.GetBDBill_New(args, PurchaseOrderNo, CodeCName, PurchaseOrderNoDesc);
            try
            {
                // With no bill row, ActionTime is left as created, and the promise-date check then
                // compares against that value.
                if (mBDBillTable.Rows.Count > 0)
                {
                    DataRow r = (DataRow)mBDBillTable.Rows[0];
                    ActionTime.Value = Convert.ToDateTime(r["BillDate"]);
                }
            }
            finally
            {   
                if(mBDBillTable!=null)
                    mBDBillTable.Dispose();                             
            }

            // This check runs only when a promise date was given. For example, a bill date one day
            // after the promise date gives a gap of 86400 seconds and throws. Equal dates give 0
            // and pass, and so does any promise date after the bill date.
            if (PromiseDate.Value != null)
            {
                DateTime PromiseDate1 = Convert.ToDateTime(PromiseDate.Value);
                DateTime ActionTime1 = Convert.ToDateTime(ActionTime.Value);
                // TimeSpan.TotalSeconds is the whole length of the gap, so a bill date that is
                // later than the promise date by any amount fails.
                TimeSpan ts = ActionTime1.Subtract(PromiseDate1);
                if (ts.TotalSeconds > 0) throw new Exception("承诺日期不能在单据日期前。");
            }

            // UOMID, SndUOMID, SndUOMRate, PurchaseQty and SndPurchaseQty go by ref, so any
            // adjustment the unit service makes is what the data-access call stores;
            // VerifyItemAttrib runs afterwards and therefore receives SndUOMID as this call left
            // it.
            mIBLLMMUOM.Verify(args,
                            ItemNCodeID,
                            ref UOMID,
                            ref SndUOMID,
                            ref SndUOMRate,
                            ref PurchaseQty,
                            ref SndPurchaseQty,
                            ref BillQty,
                            ref SndBillQty);

            //----------------------- 取原币价
            if (ConvertMode.Value == 1)
                BillPrice.Value = OriginalBillPrice.Value * ExchangeRate.Value;                  
            else
                BillPrice.Value = OriginalBillPrice.Value / ExchangeRate.Value ;

            //----------------------- 基本校验

            mIBLLMMItemBase.VerifyItemAttrib(args, ItemNCodeID, ref ItemAttrib1, ref ItemAttrib2, ref ItemAttrib3,
                                             ItemAttrib4, ItemAttrib5, ItemAttrib6, 
                                             SndUOMID);

            // BillPrice has just been recomputed from OriginalBillPrice and the header's exchange
            // rate. ConvertMode 1 multiplies: price 13 at rate 6.5 gives 84.5. Any other mode
            // divides: 13 at 6.5 gives 2. The caller's BillPrice value is replaced, while the
            // tax-inclusive prices and totals pass through as normalised. SupplierNCodeID comes
            // from the header, not from the caller.
            mPurchaseOrderDetail.Insert(
                                    args,
                                    PurchaseOrderNo,
                                out PurchaseOrderDetailID,                                    
                                    SupplierNCodeID,
                                    ItemNCodeID,
                                    ItemAttrib1,
                                    ItemAttrib2,
                                    ItemAttrib3,
                                    ItemAttrib4,
                                    ItemAttrib5,
                                    ItemAttrib6,
                                    UOMID,
                                    PurchaseQty,
                                    SndUOMID,
                                    SndUOMRate,
                                    SndPurchaseQty,
                                    BillPrice,
                                    OriginalBillPrice,
                                    BillPrice4Tax,
                                    OriginalBillPrice4Tax,
                                    RealBillPrice4Tax,
                                    OriginalRealBillPrice4Tax,
                                    TaxRate,
                                    TaxAmount,
                                    OriginalTaxAmount,
                                    TotalAmount,
                                    OriginalTotalAmount,
                                    DiscountRate,
                                    DiscountAmount,
                                    OriginalDiscountAmount,
                                    TotalAmount4Tax,
                                    OriginalTotalAmount4Tax,
                                    Description,                                    
                                    SourceApplicationNo,
                                    SourceApplicationDetialID,
                                    PromiseDate,
                                    PurchaseLatestPrice,
                                    OriginalPurchaseLatestPrice,
                                    IsLockRate,
                                    PurchaseUOMID,
                                    CommonQty,
                                    LatestSupplierNCodeID, //最近供应商  
                                    ProductionPutItemDetailID,
                                    SupplierColor,
                                    SupplierItemCode,
                                    SupplierItemName,
                                    SMDetailCustomBrand,
                                    BOMCustomerAutoID,
                                    MinComputePriceArea,
                                    InvoiceNo,
                                    InvoiceDetailID,
                                    CustomerTare

                         );
        }

        /// <summary>
        /// Follows the same validation and derivation sequence as Insert, then writes through the
        /// data-access Update keyed by PurchaseOrderDetailID. PurchaseOrderNo is used only to load
        /// the header and the bill date and is not passed to the write. The signature has no
        /// ProductionPutItemDetailID, InvoiceNo or InvoiceDetailID, so those fields cannot be
        /// changed through it.
        /// </summary>
        public void Update(
                                   DALExecuteArgs args,
                                   t_BigID SessionID,
                                   t_BigID PurchaseOrderNo,
                                   t_BigID PurchaseOrderDetailID,
                                   t_BigID ItemNCodeID,
                            //9
                                   t_Qty ItemAttrib1,
                                   t_Qty ItemAttrib2,
                                   t_Qty ItemAttrib3,
                                   t_nDesc ItemAttrib4,
                                   t_nDesc ItemAttrib5,
                                   t_nDesc ItemAttrib6,
                                   t_ID UOMID,
                                   t_Qty PurchaseQty,
                                   t_ID SndUOMID,
                                   t_Float SndUOMRate,
                                   t_Qty SndPurchaseQty,
                                   t_Price BillPrice,
                           ref     t_Price OriginalBillPrice,
                                   t_Price BillPrice4Tax,
                                   t_Price OriginalBillPrice4Tax,
                                   t_Price RealBillPrice4Tax,
                                   t_Price OriginalRealBillPrice4Tax,
                                   t_Float TaxRate,
                                   t_Amount TaxAmount,
                                   t_Amount OriginalTaxAmount,
                                   t_Amount TotalAmount,
                                   t_Amount OriginalTotalAmount,
                                   t_Float DiscountRate,
                                   t_Amount DiscountAmount,
                                   t_Amount OriginalDiscountAmount,
                                   t_Amount TotalAmount4Tax,
                                   t_Amount OriginalTotalAmount4Tax,
                                   t_nDesc Description,                                   
                                   t_BigID SourceApplicationNo,
                                   t_BigID SourceApplicationDetialID,
                                   t_DTSmall PromiseDate,
                                   t_Price PurchaseLatestPrice,
                                   t_Price OriginalPurchaseLatestPrice,
                                   t_Bool IsLockRate,
                                   t_ID PurchaseUOMID,
                                   t_Qty CommonQty,
                                   t_BigID LatestSupplierNCodeID,                                   
                                   t_nDesc SupplierColor,

                                   t_nDesc SupplierItemCode,
                                   t_nDesc SupplierItemName,
                                   t_nDesc SMDetailCustomBrand,
                                   t_BigID BOMCustomerAutoID,
                                   t_Qty MinComputePriceArea,//最小计价面积
                                   t_Qty CustomerTare)
                                   
        {
            // No out ID here: the row to change is named by the PurchaseOrderDetailID argument.
            t_BigID SupplierNCodeID = new t_BigID();
            t_ID CurrencyID = new t_ID();
            t_Float ExchangeRate = new t_Float();
            t_Status ConvertMode = new t_Status();
            t_DTSmall ActionTime = new t_DTSmall();
            t_ID BDBillClassID = new t_ID();
            t_Bool CheckStatus = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();
            t_Qty BillQty = new t_Qty();
            t_Qty SndBillQty = new t_Qty();

            // Same normalisation as Insert, except that SupplierColor is not normalised here and
            // reaches the data-access call as passed.
            SupplierItemCode.IsNullToEmpty();
            SupplierItemName.IsNullToEmpty();
            Description.IsNullToEmpty();
            BillPrice.IsNullToZero();
            OriginalBillPrice.IsNullToZero();
            BillPrice4Tax.IsNullToZero();
            OriginalBillPrice4Tax.IsNullToZero();
            RealBillPrice4Tax.IsNullToZero();
            OriginalRealBillPrice4Tax.IsNullToZero();
            TaxRate.IsNullToZero();
            TaxAmount.IsNullToZero();
            OriginalTaxAmount.IsNullToZero();
            TotalAmount.IsNullToZero();
            OriginalTotalAmount.IsNullToZero();
            DiscountAmount.IsNullToZero();
            DiscountRate.IsNullToZero();
            OriginalDiscountAmount.IsNullToZero();
            TotalAmount4Tax.IsNullToZero();
            OriginalTotalAmount4Tax.IsNullToZero();
            IsLockRate.IsNullToZero();
            SMDetailCustomBrand.IsNullToEmpty();

            // Defaults are taken from the unit and quantity as passed, before the unit service
            // runs, just as in Insert.
            if (PurchaseUOMID.Value == null)
            {
                PurchaseUOMID.Value = UOMID.Value;
            }

            if (CommonQty.Value == null)
            {
                CommonQty.Value = PurchaseQty.Value;
            }

            #region 数量与单价验证

            // Same price and quantity rules as Insert; a negative OriginalBillPrice4Tax throws
            // even when the other two prices are valid.
            if (OriginalBillPrice.Value < 0 || OriginalBillPrice4Tax.Value < 0 || OriginalRealBillPrice4Tax.Value < 0)
                throw new Exception("单价必须大于0");
            if (PurchaseQty.Value < 0)
                throw new Exception("采购数量必须大于零");
            if (PurchaseQty.Value == 0 && OriginalBillPrice.Value == 0 && OriginalTotalAmount.Value != 0)
                throw new Exception("单据上的数量并且单价为零时，金额必须为零！");

            #endregion            

            t_nUser SessionNo = new t_nUser((string)args.LoginName);

            // Header load with the same rules: a missing row throws, the four unguarded columns
            // must be non-null, and the table is disposed in every case.
            DataTable mPMPOHTable = (DataTable)mPurchaseOrderHeader.GetPurchaseOrderHeader(args, PurchaseOrderNo);
            try
            {
                if (mPMPOHTable.Rows.Count == 0)
                {
                    throw new Exception("该单据不存在！");
                }

                DataRow r = (DataRow)mPMPOHTable.Rows[0];

                SupplierNCodeID.Value = Convert.ToInt64(r["SupplierNCodeID"]);
                CurrencyID.Value = Convert.ToInt32(r["CurrencyID"]);
                ExchangeRate.Value = Convert.ToDecimal(r["ExchangeRate"]);
                ConvertMode.Value = Convert.ToByte(r["ConvertMode"]);
                if (r["BDBillClassID"] != DBNull.Value)
                    BDBillClassID.SetValueWithObject(r["BDBillClassID"]);
                if (r["BillVersionDone"] != DBNull.Value)
                    CheckStatus.SetValueWithObject(r["BillVersionDone"]);
                if (r["ApproveStatus"] != DBNull.Value)
                    ApproveStatus.SetValueWithObject(r["ApproveStatus"]);
                if (r["IsCompleted"] != DBNull.Value)
                    IsCompleted.SetValueWithObject(r["IsCompleted"]);
                if (r["IsCanceled"] != DBNull.Value)
                    IsCanceled.SetValueWithObject(r["IsCanceled"]);
            }
            finally
            {
                if (mPMPOHTable != null)
                    mPMPOHTable.Dispose();
            }

            // Runs before the write, so an exception from this verification leaves the existing
            // detail row as it was.
            mBDBill.Bill_VerifyUpdateStatus(args, SessionID, SessionNo, CheckStatus, ApproveStatus, IsCompleted, IsCanceled);

            t_Desc PurchaseOrderNoDesc = new t_Desc("PurchaseOrderNo");
            t_nDesc CodeCName = new t_nDesc("PMPurchaseOrderHeader");

            // Bill date lookup as in Insert; without a returned row ActionTime stays as created.
            DataTable mBDBillTable = (DataTable)mBDBill.GetBDBill_New(args, PurchaseOrderNo, CodeCName, PurchaseOrderNoDesc);
            try
            {
                if (mBDBillTable.Rows.Count > 0)
                {
                    DataRow r = (DataRow)mBDBillTable.Rows[0];
                    ActionTime.Value = Convert.ToDateTime(r["BillDate"]);
                }
            }
            finally
            {
                if (mBDBillTable != null)
                    mBDBillTable.Dispose();
            }

            // A promise date equal to the bill date passes, while one an hour earlier than the
            // bill date gives 3600 seconds and throws.
            if (PromiseDate.Value != null)
            {
                DateTime PromiseDate1 = Convert.ToDateTime(PromiseDate.Value);
                DateTime ActionTime1 = Convert.ToDateTime(ActionTime.Value);
                // Same check as in Insert. It reads TimeSpan.TotalSeconds, the whole gap, so a
                // bill date later by any amount is rejected.
                TimeSpan ts = ActionTime1.Subtract(PromiseDate1);
                if (ts.TotalSeconds > 0) throw new Exception("承诺日期不能在单据日期前。");
            }

            // Again by ref, so the stored units and quantities are those left by the unit service,
            // and the attribute check below sees the adjusted SndUOMID.
            mIBLLMMUOM.Verify(args,
                        ItemNCodeID,
                        ref UOMID,
                        ref SndUOMID,
                        ref SndUOMRate,
                        ref PurchaseQty,
                        ref SndPurchaseQty,
                        ref BillQty,
                        ref SndBillQty);

            //----------------------- 取原币价

            if (ConvertMode.Value == 1)
                BillPrice.Value = OriginalBillPrice.Value * ExchangeRate.Value;
            else
                BillPrice.Value = OriginalBillPrice.Value / ExchangeRate.Value;             

            //-----------------------

            mIBLLMMItemBase.VerifyItemAttrib(args, ItemNCodeID, ref ItemAttrib1, ref ItemAttrib2, ref ItemAttrib3,
                                                ItemAttrib4, ItemAttrib5, ItemAttrib6, 
                                                SndUOMID);

            // BillPrice was just derived with the header's mode and rate: mode 1 with price 10 and
            // rate 2 gives 20, any other mode gives 5. SupplierNCodeID is also taken from the
            // header, so this method always writes the header's supplier onto the line.
            mPurchaseOrderDetail.Update(
                                        args,
                                        PurchaseOrderDetailID,
                                        SupplierNCodeID,
                                        ItemNCodeID,
                                        ItemAttrib1,
                                        ItemAttrib2,
                                        ItemAttrib3,
                                        ItemAttrib4,
                                        ItemAttrib5,
                                        ItemAttrib6,
                                        UOMID,
                                        PurchaseQty,
                                        SndUOMID,
                                        SndUOMRate,
                                        SndPurchaseQty, 
                                        BillPrice,
                                        OriginalBillPrice,
                                        BillPrice4Tax,
                                        OriginalBillPrice4Tax,
                                        RealBillPrice4Tax,
                                        OriginalRealBillPrice4Tax,
                                        TaxRate,
                                        TaxAmount,
                                        OriginalTaxAmount,
                                        TotalAmount,
                                        OriginalTotalAmount,
                                        DiscountRate,
                                        DiscountAmount,
                                        OriginalDiscountAmount,
                                        TotalAmount4Tax,
                                        OriginalTotalAmount4Tax,
                                        Description,
                                        SourceApplicationNo,
                                        SourceApplicationDetialID,
                                        PromiseDate,
                                        PurchaseLatestPrice,
                                        OriginalPurchaseLatestPrice,
                                        IsLockRate,
                                        PurchaseUOMID,
                                        CommonQty,
                                        LatestSupplierNCodeID,
                                        SupplierColor,
                                        SupplierItemCode,
                                        SupplierItemName,
                                        SMDetailCustomBrand,
                                        BOMCustomerAutoID,
                                        MinComputePriceArea,                                        
                                        CustomerTare
                           );

        }

        /// <summary>
        /// Unlike Insert and Update, this reads no header and runs no status verification before
        /// deleting.
        /// </summary>
        public void Delete(
                                DALExecuteArgs args,
                                t_BigID PurchaseOrderDetailID)
        {
            // Both calls run inside the delegate given to DBHelper.ExecInTrans and use its dalArgs
            // rather than args, which places them in the same execution.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs dalArgs)
            {
                // The bill reference is removed first, while the detail row it refers to still
                // exists; t_ID(3) is passed as a fixed value.
                mBDBill.RefDetailDel(dalArgs, new t_ID(3), PurchaseOrderDetailID);
                mPurchaseOrderDetail.Delete(dalArgs, PurchaseOrderDetailID);
            });

        }

        /// <summary>
        /// Passes the order number and check flag straight to the data-access method of the same
        /// name, with no checks in this layer; OnGetSPTypeMethod maps one code to this method's
        /// name.
        /// </summary>
        public void BLLPurchaseOrderDetail_Update4MaterialSale(DALExecuteArgs args, t_BigID PurchaseOrderNo, t_Bool CheckStatus)
        {
            mPurchaseOrderDetail.DALPurchaseOrderDetail_Update4MaterialSale(args, PurchaseOrderNo, CheckStatus);
        }



    }
}
