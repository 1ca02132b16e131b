/*
 * Business logic for purchase orders: it creates, updates and deletes order headers and moves them
 * through submit/approve, complete, cancel and line-close states. Most state changes first read
 * the header row through the header DAL and throw if it is missing. They then copy its status
 * columns into wrapper values and let the shared bill service verify the transition before
 * anything is written. Multi-table writes run inside DBHelper.ExecInTrans through a delegate that
 * uses the delegate's own args for every call. Bill codes come from the coding-rule service, with
 * the bill-coding service as a fallback, and OnGetSPTypeMethod maps numeric SP type codes to these
 * method names.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALPM;
using ZENROVIO.BLLCommon;
using C = ZENROVIO.DALFactoryPM.DataOpeartion;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLBD;
namespace ZENROVIO.BLLPM
{
    /// <summary>
    /// Purchase order header business object. It holds two DAL objects for header and detail rows
    /// and three bill services. Every public method builds its work from these five fields, so they
    /// must be set before any call; the constructor does that.
    /// </summary>
    public class BLLPurchaseOrderHeader:BLLObjectBase
    {
        /// <summary>
        /// Header DAL. It reads the header row used by every status check, and it does the inserts,
        /// updates, status writes and line closing.
        /// </summary>
        public IDALPurchaseOrderHeader mPurchaseOrderHeader;
        /// <summary>
        /// Detail DAL. It is used only to check that an order has lines before approval and to
        /// delete the lines when the header is deleted.
        /// </summary>
        public IDALPurchaseOrderDetail mPurchaseOrderDetail;
        /// <summary>
        /// Shared bill service. It runs the status-transition checks (Bill_*Verify), records bill
        /// codes, and maintains or removes reference links for an order.
        /// </summary>
        public IBLLBDBill mBDBill;
        /// <summary>
        /// Bill-coding service. It supplies the bill class table for bill type 3 and verifies or
        /// assigns a code when the coding rule produces none.
        /// </summary>
        public IBLLBDBillCoding mBDBillCoding;
        /// <summary>
        /// Coding-rule service. Insert uses it to generate a new order's code from the bill class
        /// table and the header's values.
        /// </summary>
        public IBLLBDBillCodingRule mBDBillCodingRule;
        public BLLPurchaseOrderHeader()
        {
            // DAL objects come from the DataOpeartion factory, aliased as C. The BLL services
            // below are resolved by numeric IDs through BLLHelper, and each result is cast to the
            // interface this class calls.
            mPurchaseOrderHeader = (IDALPurchaseOrderHeader)C.CreatePurchaseOrderHeader();
            mPurchaseOrderDetail = (IDALPurchaseOrderDetail)C.CreatePurchaseOrderDetail();
            mBDBill = (IBLLBDBill)BLLHelper.RaiseGetBLLObjectEvent(1009900);
            mBDBillCoding = (IBLLBDBillCoding)BLLHelper.RaiseGetBLLObjectEvent(39401);
            mBDBillCodingRule = (IBLLBDBillCodingRule)BLLHelper.RaiseGetBLLObjectEvent(39500);
        }
        /// <summary>
        /// Maps a numeric SP type code to the name of the method in this class that handles it. For
        /// example, 1016803 returns "Approve" and 1016809 returns "LineUnClose". An unknown code
        /// falls to default and returns the empty initial value.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string Method="";
            switch(iSPType)
            {
                case 1016800:
                    Method="Insert";
                    break;
                case 1016801:
                    Method="Update";
                    break;
                case 1016803:
                    Method="Approve";
                    break;
                case 1016804:
                    Method="UnApprove";
                    break;
                case 1016802:
                    Method="Delete";
                    break;
                case 1016805:
                    Method="Complete";
                    break;
                case 1016806:
                    Method="UnComplete";
                    break;
                case 1016808:
                    Method="LineClose";
                    break;
                case 1016807:
                    Method="Cancel";
                    break;
                case 1016809:
                    Method="LineUnClose";
                    break;
                default:
                    break;
            }
            return Method;
        }
        /// <summary>
        /// Creates a new order header and returns its generated number through PurchaseOrderNo. The
        /// steps run in order: apply the default currency, build a one-row table of the header
        /// values, get a code from the coding rule or fall back to coding verification, then insert
        /// the header and record the code in one transaction.
        /// </summary>
        public void Insert(DALExecuteArgs args,
                            out t_BigID PurchaseOrderNo,
                            ref t_nDesc PurchaseOrderCoding,
                            t_BigID SupplierNCodeID, 
                            t_BigID DepartmentNCodeID,
                            t_ID CurrencyID,
                            t_Float ExchangeRate,
                            t_nUser MarkUser,
                            t_BigID MarkUserNCodeID, 
                            t_nDesc Description,
                            t_DTSmall BillDate,
                            t_nDesc PaymentCondition,
                            t_BigID PurchaseTypeNCodeID,
                            t_Status PurchaseBillType)
        {
            t_BigID OrderNo;
            t_nDesc OrderCoding;
            t_ID BillTypeID;
            t_ID BillClassID;
            t_Status BillStatus;
            t_Table BillClassTable;
            t_Table BillTable;
            t_Desc KeyField;
            t_nDesc TableName;
            DataTable dt;
            DataRow dr ;
            t_Bool AutoCode = new t_Bool();
            // When the DAL returns a default currency row, its CurrencyID and ExchangeRate
            // overwrite whatever the caller passed in those two wrappers. With no row, the
            // caller's values are kept.
            using (DataTable defaultCurrency = mPurchaseOrderHeader.GetDefaultCurrency(args))
            {
                if (defaultCurrency.Rows.Count > 0)
                {
                    CurrencyID.Value = Convert.ToInt32(defaultCurrency.Rows[0]["CurrencyID"]);
                    ExchangeRate.Value = Convert.ToDecimal(defaultCurrency.Rows[0]["ExchangeRate"]);
                }
            }
            // The out parameter must be assigned on every path. It gets its real value only after
            // the transaction succeeds, so callers see an empty number if an exception leaves the
            // method early.
            PurchaseOrderNo = new t_BigID();
            PurchaseOrderCoding.IsNullToEmpty();
            PurchaseBillType.IsNullToZero();
            OrderNo = new t_BigID();
            // Ref and out parameters cannot be captured by an anonymous method in C#. For that
            // reason the code and the new number are held in locals (OrderCoding, OrderNo), which
            // both the coding calls and the transaction delegate can use.
            OrderCoding = new t_nDesc(PurchaseOrderCoding.Value);
            // Bill type 3 is used as the bill type here. The same value reappears as the class ID
            // in Update and in the RefApprove calls.
            BillTypeID = new t_ID(3);
            BillStatus = new t_Status((byte)0);
            BillClassTable = new t_Table(mBDBillCoding.GetBDBillClass(args, BillTypeID));
            KeyField = new t_Desc("PurchaseOrderNo");
            TableName = new t_nDesc("PMPurchaseOrderHeader");
            // This single-row table gives CreateBillCoding_New the new header's field values. Any
            // wrapper whose Value is null leaves its column as DBNull, because the row is added
            // before the conditional assignments fill it.
            dt = new DataTable();
            dt.Columns.Add("SupplierNCodeID", typeof(Int64));
            dt.Columns.Add("DepartmentNCodeID", typeof(Int64));
            dt.Columns.Add("CurrencyID", typeof(int));
            dt.Columns.Add("ExchangeRate", typeof(decimal));
            dt.Columns.Add("MarkUser", typeof(string));
            dt.Columns.Add("MarkUserNCodeID", typeof(Int64));
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("BillDate", typeof(DateTime));
            dt.Columns.Add("PaymentCondition", typeof(string));
            dt.Columns.Add("PurchaseTypeNCodeID", typeof(Int64));
            dt.Columns.Add("PurchaseBillType", typeof(Int16));
            dr = dt.NewRow();
            dt.Rows.Add(dr);
            if (SupplierNCodeID.Value != null)
                dr["SupplierNCodeID"] = SupplierNCodeID.Value;
            if (DepartmentNCodeID.Value != null)
                dr["DepartmentNCodeID"] = DepartmentNCodeID.Value;
            if (CurrencyID.Value != null)
                dr["CurrencyID"] = CurrencyID.Value;
            if (ExchangeRate.Value != null)
                dr["ExchangeRate"] = ExchangeRate.Value;
            if (MarkUser.Value != null)
                dr["MarkUser"] = MarkUser.Value;
            if (MarkUserNCodeID.Value != null)
                dr["MarkUserNCodeID"] = MarkUserNCodeID.Value;
            if (Description.Value != null)
                dr["Description"] = Description.Value;
            if (BillDate.Value != null)
                dr["BillDate"] = BillDate.Value;
            if (PaymentCondition.Value != null)
                dr["PaymentCondition"] = PaymentCondition.Value;
            if (PurchaseTypeNCodeID.Value != null)
                dr["PurchaseTypeNCodeID"] = PurchaseTypeNCodeID.Value;
            if (PurchaseBillType.Value != null)
                dr["PurchaseBillType"] = PurchaseBillType.Value;
            // AcceptChanges marks the filled row as unchanged before the table is wrapped and
            // handed to the coding rule.
            dt.AcceptChanges();
            BillTable = new t_Table(dt);
            BillClassID = new t_ID();
            // The coding rule may change OrderCoding through its ref argument. The AutoCode result
            // is received but not read afterwards in this method.
            mBDBillCodingRule.CreateBillCoding_New(args, new t_BigID(BillTypeID.Value), OrderNo, BillClassTable, BillTable, KeyField, ref OrderCoding, new t_Bool((byte)0), out AutoCode);
            // If the coding rule left the code blank, Verify_New is asked to supply or validate
            // one for the bill date and class. It updates OrderCoding through its ref argument.
            if (OrderCoding.Value.ToString() == "")
                mBDBillCoding.Verify_New(args, BillTypeID, BillDate, BillClassTable, ref OrderCoding, out BillClassID);
            // Both calls use the delegate's o, so the header insert and the bill-code record share
            // one transaction. The insert assigns OrderNo through its out argument, and the
            // captured local then carries it to UpdateBillCoding_New.
            DBHelper.ExecInTransDelegate fn = delegate(DALExecuteArgs o)
            {
                mPurchaseOrderHeader.Insert(o, out OrderNo, SupplierNCodeID, DepartmentNCodeID, CurrencyID, ExchangeRate, MarkUser, MarkUserNCodeID, Description, BillDate, PaymentCondition, PurchaseTypeNCodeID, PurchaseBillType, BillStatus, BillTypeID, OrderCoding);
                mBDBill.UpdateBillCoding_New(o, OrderCoding, KeyField, OrderNo, TableName, new t_Desc());
            };
            DBHelper.ExecInTrans(args, fn);
            // The number is copied to the caller only after ExecInTrans returns normally. If it
            // throws, this line never runs.
            PurchaseOrderNo.Value = OrderNo.Value;
        }
        /// <summary>
        /// Updates an existing header's editable fields and its code. It loads the current status,
        /// lets the bill service check that an update is allowed, and rejects a code already used
        /// by another bill. It then writes the header and the code record in one transaction.
        /// </summary>
        public void Update(DALExecuteArgs args, 
                            t_BigID PurchaseOrderNo,
                            t_nDesc PurchaseOrderCoding,
                            t_BigID SupplierNCodeID, 
                            t_BigID DepartmentNCodeID,
                            t_nUser MarkUser,
                            t_BigID MarkUserNCodeID, 
                            t_nDesc Description,
                            t_DTSmall BillDate,
                            t_nDesc PaymentCondition,
                            t_BigID PurchaseTypeNCodeID,
                            t_Status PurchaseBillType)
        {
            // Normalises possibly-null inputs first: a null bill type becomes zero and a null code
            // becomes empty. This keeps the duplicate-code lookup and the DAL update from getting
            // null values.
            PurchaseBillType.IsNullToZero();
            PurchaseOrderCoding.IsNullToEmpty();
            t_ID BillClassID = new t_ID();
            t_Bool BillVersionDone=new t_Bool(),IsCompleted=new t_Bool(),IsCanceled=new t_Bool();
            t_Status ApproveStatus=new t_Status();
            t_nUser UpdateUser=new t_nUser((string)args.LoginName);
            DataRow drUser;
            // This read-and-copy pattern repeats in every state change. It throws if no header row
            // exists, and otherwise copies each non-null status column into its wrapper. A DBNull
            // column leaves that wrapper at its default, newly constructed value.
            using (DataTable dtUser = mPurchaseOrderHeader.GetPurchaseOrderHeader(args, PurchaseOrderNo))
            {
                if (dtUser.Rows.Count == 0)
                    throw new Exception("该单据不存在！");
                else
                {
                    drUser = dtUser.Rows[0];
                    if (drUser["BDBillClassID"] != DBNull.Value)
                        BillClassID.SetValueWithObject(drUser["BDBillClassID"]);
                    if (drUser["ApproveStatus"] != DBNull.Value)
                        ApproveStatus.SetValueWithObject(drUser["ApproveStatus"]);
                    if (drUser["BillVersionDone"] != DBNull.Value)
                        BillVersionDone.SetValueWithObject(drUser["BillVersionDone"]);
                    if (drUser["IsCompleted"] != DBNull.Value)
                        IsCompleted.SetValueWithObject(drUser["IsCompleted"]);
                    if (drUser["IsCanceled"] != DBNull.Value)
                        IsCanceled.SetValueWithObject(drUser["IsCanceled"]);
                }
            }
            // Bill_VerifyUpdateStatus receives the stored version, approval, completion and cancel
            // flags along with the login name. It is called before any write, so a rejected update
            // changes nothing.
            mBDBill.Bill_VerifyUpdateStatus(args, new t_BigID(0), UpdateUser, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
            t_Desc KeyField = new t_Desc("PurchaseOrderNo");
            t_nDesc TableName = new t_nDesc("PMPurchaseOrderHeader");
            // Looks up bills carrying this code for the order's class, key field, number and
            // table. Any row returned means the update is refused with an exception before the
            // transaction starts.
            DataTable dtho = mBDBill.GetBDBill_New(args, new t_Desc(PurchaseOrderCoding.Value), BillClassID, KeyField, PurchaseOrderNo, TableName);
            if (dtho.Rows.Count > 0)
                throw new Exception("自动编号已存在，修改失败");
            DBHelper.ExecInTransDelegate fn = delegate(DALExecuteArgs o)
            {
                BillClassID = new t_ID(3);
                mPurchaseOrderHeader.Update(o, PurchaseOrderNo, SupplierNCodeID, DepartmentNCodeID, MarkUser, MarkUserNCodeID, Description, BillDate, PaymentCondition, PurchaseTypeNCodeID, PurchaseBillType, BillClassID, PurchaseOrderCoding);
                mBDBill.UpdateBillCoding_New(o, PurchaseOrderCoding, KeyField, PurchaseOrderNo, TableName, new t_Desc());
            };
            DBHelper.ExecInTrans(args, fn);
        }
        /// <summary>
        /// Deletes an order and everything tied to it in one transaction, after the bill service
        /// confirms the current status allows it. The header's class ID from the loaded row is
        /// needed to remove the reference links.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID PurchaseOrderNo)
        {
            t_ID BillClassID = new t_ID();
            t_Bool BillVersionDone = new t_Bool(),IsCompleted=new t_Bool(),IsCanceled=new t_Bool();
            t_Status ApproveStatus=new t_Status();
            t_nUser DeleteUser=new t_nUser((string)args.LoginName);
            using (DataTable dtUser = mPurchaseOrderHeader.GetPurchaseOrderHeader(args, PurchaseOrderNo))
            {
                if (dtUser.Rows.Count == 0)
                    throw new Exception("该单据不存在！");
                else
                {
                    DataRow drUser = dtUser.Rows[0];
                    if (drUser["BDBillClassID"] != DBNull.Value)
                        BillClassID.SetValueWithObject(drUser["BDBillClassID"]);
                    if (drUser["BillVersionDone"] != DBNull.Value)
                        BillVersionDone.SetValueWithObject(drUser["BillVersionDone"]);
                    if (drUser["ApproveStatus"] != DBNull.Value)
                        ApproveStatus.SetValueWithObject(drUser["ApproveStatus"]);
                    if (drUser["IsCompleted"] != DBNull.Value)
                        IsCompleted.SetValueWithObject(drUser["IsCompleted"]);
                    if (drUser["IsCanceled"] != DBNull.Value)
                        IsCanceled.SetValueWithObject(drUser["IsCanceled"]);
                }
            }
            mBDBill.Bill_VerifyUpdateStatus(args, new t_BigID(0), DeleteUser, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
            DBHelper.ExecInTransDelegate fn = delegate(DALExecuteArgs o)
            {
                // Inside the transaction, reference links are removed first and the detail lines
                // go before their header row. DeleteToPTPutMeterialDetail then runs with the same
                // order number.
                mBDBill.RefCancelDel(o, BillClassID, PurchaseOrderNo);
                mPurchaseOrderDetail.DeleteByHeader(o, PurchaseOrderNo);
                mPurchaseOrderHeader.Delete(o, PurchaseOrderNo);
                mPurchaseOrderHeader.DeleteToPTPutMeterialDetail(o, PurchaseOrderNo);
            };
            DBHelper.ExecInTrans(args, fn);
        }
        /// <summary>
        /// Approves an order in two stages, submit then approve. Both stages are verified up front
        /// and then written together in one transaction. An order with no detail lines is rejected
        /// before its header is even read.
        /// </summary>
        public void Approve(DALExecuteArgs args, t_BigID SessionID, t_BigID PurchaseOrderNo)
        {
            t_ID BillClassID;
            t_Bool BillVersionDone = new t_Bool();
            t_Status ApproveStatus=new t_Status();
            t_nUser ApproveUser = new t_nUser((string)args.LoginName);
            t_Bool IsCompleted = new t_Bool(), IsCanceled = new t_Bool();
            t_DTSmall ApproveDate = new t_DTSmall();
            using (DataTable dtDetial = mPurchaseOrderDetail.GetPurchaseOrderDetail4HeaderNo(args, PurchaseOrderNo))
            {
                if (dtDetial.Rows.Count == 0)
                    throw new Exception("该采购单没有明细行，不能审核！");
            }
            BillClassID = new t_ID();
            IsCompleted = new t_Bool();
            using (DataTable dtUser = mPurchaseOrderHeader.GetPurchaseOrderHeader(args, PurchaseOrderNo))
            {
                if (dtUser.Rows.Count == 0)
                    throw new Exception("该单据不存在！");
                else 
                {
                    DataRow drUser = dtUser.Rows[0];
                    if (drUser["BDBillClassID"] != DBNull.Value)
                        BillClassID.SetValueWithObject(drUser["BDBillClassID"]);
                    if (drUser["ApproveStatus"] != DBNull.Value)
                        ApproveStatus.SetValueWithObject(drUser["ApproveStatus"]);
                    if (drUser["BillVersionDone"] != DBNull.Value)
                        BillVersionDone.SetValueWithObject(drUser["BillVersionDone"]);
                    if (drUser["IsCompleted"] != DBNull.Value)
                        IsCompleted.SetValueWithObject(drUser["IsCompleted"]);
                    if (drUser["IsCanceled"] != DBNull.Value)
                        IsCanceled.SetValueWithObject(drUser["IsCanceled"]);
                    // The header's BillDate is loaded into ApproveDate and passed to
                    // Bill_ApproveVerify. No separate approval date is read.
                    if (drUser["BillDate"] != DBNull.Value)
                        ApproveDate.SetValueWithObject(drUser["BillDate"]);
                }
            }
            mBDBill.Bill_SubmitVerify(args, SessionID, ApproveUser, BillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
            // After the submit check passes, the local BillVersionDone is set to 1. This lets the
            // approve check run as if the submit had already happened, since the real submit is
            // only written later inside the transaction.
            BillVersionDone.SetValueWithObject(1);
            mBDBill.Bill_ApproveVerify(args, SessionID, ApproveUser, BillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled, ApproveDate);
            // Submit, approve, reference approval (class 3, flag 1) and InTransit with 1 all use
            // o, so they run in the same transaction. UnApprove reverses them with flag 0 and
            // InTransit -1.
            DBHelper.ExecInTransDelegate fn = delegate(DALExecuteArgs o)
            {
                mPurchaseOrderHeader.PMPurchaseOrderHeader_Submit(o, PurchaseOrderNo);
                mPurchaseOrderHeader.PMPurchaseOrderHeader_Approve(o, PurchaseOrderNo);
                mBDBill.RefApprove(o, new t_ID(3), PurchaseOrderNo, new t_ID(1));
                mPurchaseOrderHeader.InTransit(o, PurchaseOrderNo, new t_ID(1));
            };
            DBHelper.ExecInTrans(args, fn);
        }
        /// <summary>
        /// Reverses Approve. It verifies un-approval, then un-submission, and writes both inside
        /// one transaction in the reverse order of Approve.
        /// </summary>
        public void UnApprove(DALExecuteArgs args, t_BigID SessionID, t_BigID PurchaseOrderNo)
        {
            t_ID BillClassID = new t_ID();
            t_Bool BillVersionDone = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_nUser UnApproveUser = new t_nUser((string)args.LoginName);
            t_Bool IsCompleted = new t_Bool(), IsCanceled = new t_Bool();
            t_DTSmall ApproveDate = new t_DTSmall();
            using (DataTable dtUser = mPurchaseOrderHeader.GetPurchaseOrderHeader(args, PurchaseOrderNo))
            {
                if (dtUser.Rows.Count == 0)
                    throw new Exception("该单据不存在！");
                else
                {
                    DataRow drUser = dtUser.Rows[0];
                    if (drUser["BDBillClassID"] != DBNull.Value)
                        BillClassID.SetValueWithObject(drUser["BDBillClassID"]);
                    if (drUser["ApproveStatus"] != DBNull.Value)
                        ApproveStatus.SetValueWithObject(drUser["ApproveStatus"]);
                    if (drUser["BillVersionDone"] != DBNull.Value)
                        BillVersionDone.SetValueWithObject(drUser["BillVersionDone"]);
                    if (drUser["IsCompleted"] != DBNull.Value)
                        IsCompleted.SetValueWithObject(drUser["IsCompleted"]);
                    if (drUser["IsCanceled"] != DBNull.Value)
                        IsCanceled.SetValueWithObject(drUser["IsCanceled"]);
                    if (drUser["BillDate"] != DBNull.Value)
                        ApproveDate.SetValueWithObject(drUser["BillDate"]);
                }
            }
            // The order number is passed to the un-approve check a second time, as text.
            mBDBill.Bill_UnApproveVerify(args, SessionID, UnApproveUser, BillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled, ApproveDate, new t_Desc(PurchaseOrderNo.Value.ToString()));
            // ApproveStatus is reset to 0 locally before the un-submit check. That check therefore
            // sees the bill as already un-approved, mirroring the BillVersionDone step in Approve.
            ApproveStatus.SetValueWithObject(0);
            mBDBill.Bill_UnSubmitVerify(args, SessionID, UnApproveUser, BillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
            // Un-approve, reference flag 0, un-submit, then InTransit with -1. This undoes the +1
            // applied by Approve.
            DBHelper.ExecInTransDelegate fn = delegate(DALExecuteArgs o)
            {
                mPurchaseOrderHeader.PMPurchaseOrderHeader_UnApprove(o, PurchaseOrderNo);
                mBDBill.RefApprove(o, new t_ID(3), PurchaseOrderNo, new t_ID(0));
                mPurchaseOrderHeader.PMPurchaseOrderHeader_UnSubmit(o, PurchaseOrderNo);
                mPurchaseOrderHeader.InTransit(o, PurchaseOrderNo, new t_ID(-1));
            };
            DBHelper.ExecInTrans(args, fn);
        
        }
        /// <summary>
        /// Marks an order complete once Bill_CompleteVerify accepts its stored status. ApproveDate
        /// is loaded from BillDate but is not passed on in this method.
        /// </summary>
        public void Complete(DALExecuteArgs args, t_BigID SessionID, t_BigID PurchaseOrderNo)
        {
            t_ID BillClassID =new t_ID();
            t_Bool BillVersionDone =new t_Bool();
            t_Status ApproveStatus=new t_Status();
            t_nUser CompleteUser = new t_nUser((string)args.LoginName);
            t_Bool IsCompleted = new t_Bool(), IsCanceled = new t_Bool();
            t_DTSmall ApproveDate = new t_DTSmall();
            using (DataTable dtUser = mPurchaseOrderHeader.GetPurchaseOrderHeader(args, PurchaseOrderNo))
            {
                if (dtUser.Rows.Count == 0)
                    throw new Exception("该单据不存在！");
                else
                {
                    DataRow drUser = dtUser.Rows[0];
                    if (drUser["BDBillClassID"] != DBNull.Value)
                        BillClassID.SetValueWithObject(drUser["BDBillClassID"]);
                    if (drUser["ApproveStatus"] != DBNull.Value)
                        ApproveStatus.SetValueWithObject(drUser["ApproveStatus"]);
                    if (drUser["BillVersionDone"] != DBNull.Value)
                        BillVersionDone.SetValueWithObject(drUser["BillVersionDone"]);
                    if (drUser["IsCompleted"] != DBNull.Value)
                        IsCompleted.SetValueWithObject(drUser["IsCompleted"]);
                    if (drUser["IsCanceled"] != DBNull.Value)
                        IsCanceled.SetValueWithObject(drUser["IsCanceled"]);
                    if (drUser["BillDate"] != DBNull.Value)
                        ApproveDate.SetValueWithObject(drUser["BillDate"]);
                }
            }
            mBDBill.Bill_CompleteVerify(args, SessionID, CompleteUser, BillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
            // The completion write is a single DAL call made with args directly, not through
            // ExecInTrans.
            mPurchaseOrderHeader.PMPurchaseOrderHeader_Complete(args, PurchaseOrderNo);
        }
        /// <summary>
        /// Reverses Complete with the same load-then-verify pattern. It then makes a single DAL
        /// call with args directly.
        /// </summary>
        public void UnComplete(DALExecuteArgs args, t_BigID SessionID, t_BigID PurchaseOrderNo)
        {
            t_ID BillClassID = new t_ID();
            t_Bool BillVersionDone = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_nUser UnCompleteUser = new t_nUser((string)args.LoginName);
            t_Bool IsCompleted = new t_Bool(), IsCanceled = new t_Bool();
            t_DTSmall ApproveDate = new t_DTSmall();
            using (DataTable dtUser = mPurchaseOrderHeader.GetPurchaseOrderHeader(args, PurchaseOrderNo))
            {
                if (dtUser.Rows.Count == 0)
                    throw new Exception("该单据不存在！");
                else
                {
                    DataRow drUser = dtUser.Rows[0];
                    if (drUser["BDBillClassID"] != DBNull.Value)
                        BillClassID.SetValueWithObject(drUser["BDBillClassID"]);
                    if (drUser["ApproveStatus"] != DBNull.Value)
                        ApproveStatus.SetValueWithObject(drUser["ApproveStatus"]);
                    if (drUser["BillVersionDone"] != DBNull.Value)
                        BillVersionDone.SetValueWithObject(drUser["BillVersionDone"]);
                    if (drUser["IsCompleted"] != DBNull.Value)
                        IsCompleted.SetValueWithObject(drUser["IsCompleted"]);
                    if (drUser["IsCanceled"] != DBNull.Value)
                        IsCanceled.SetValueWithObject(drUser["IsCanceled"]);
                    if (drUser["BillDate"] != DBNull.Value)
                        ApproveDate.SetValueWithObject(drUser["BillDate"]);
                }
            }
            mBDBill.Bill_UnCompleteVerify(args, SessionID, UnCompleteUser, BillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
            mPurchaseOrderHeader.PMPurchaseOrderHeader_UnComplete(args, PurchaseOrderNo);
        }
        /// <summary>
        /// Cancels an order after Bill_CancelVerify accepts its stored status, then removes the
        /// order's reference links using the stored class ID.
        /// </summary>
        public void Cancel(DALExecuteArgs args, t_BigID SessionID, t_BigID PurchaseOrderNo)
        {
            t_ID BillClassID = new t_ID();
            t_Bool BillVersionDone = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_nUser CancelUser = new t_nUser((string)args.LoginName);
            t_Bool IsCompleted = new t_Bool(), IsCanceled = new t_Bool();
            t_DTSmall ApproveDate = new t_DTSmall();
            using (DataTable dtUser = mPurchaseOrderHeader.GetPurchaseOrderHeader(args, PurchaseOrderNo))
            {
                if (dtUser.Rows.Count == 0)
                    throw new Exception("该单据不存在！");
                else
                {
                    DataRow drUser = dtUser.Rows[0];
                    if (drUser["BDBillClassID"] != DBNull.Value)
                        BillClassID.SetValueWithObject(drUser["BDBillClassID"]);
                    if (drUser["ApproveStatus"] != DBNull.Value)
                        ApproveStatus.SetValueWithObject(drUser["ApproveStatus"]);
                    if (drUser["BillVersionDone"] != DBNull.Value)
                        BillVersionDone.SetValueWithObject(drUser["BillVersionDone"]);
                    if (drUser["IsCompleted"] != DBNull.Value)
                        IsCompleted.SetValueWithObject(drUser["IsCompleted"]);
                    if (drUser["IsCanceled"] != DBNull.Value)
                        IsCanceled.SetValueWithObject(drUser["IsCanceled"]);
                    if (drUser["BillDate"] != DBNull.Value)
                        ApproveDate.SetValueWithObject(drUser["BillDate"]);
                }
            }
            mBDBill.Bill_CancelVerify(args, SessionID, CancelUser, BillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
            // The cancel write and the reference removal are two separate calls, each made with
            // args directly rather than inside ExecInTrans.
            mPurchaseOrderHeader.PMPurchaseOrderHeader_Cancel(args, PurchaseOrderNo);
            mBDBill.RefCancelDel(args, BillClassID, PurchaseOrderNo);
        }
        /// <summary>
        /// Closes selected detail lines, given as a string of detail IDs, with a reason. This goes
        /// straight to the header DAL, with no header read or status verification in this class.
        /// </summary>
        public void LineClose(DALExecuteArgs args, t_BigID SessionID, t_BigID PurchaseOrderNo, t_nDesc PurchaseOrderDetailIDStr, t_nDesc LineClosedReason)
        {
            mPurchaseOrderHeader.LineClose(args, SessionID, PurchaseOrderNo, PurchaseOrderDetailIDStr, LineClosedReason);
        }
        /// <summary>
        /// Reopens the detail lines listed in the ID string. Like LineClose, it passes straight
        /// through to the header DAL with no checks in this class.
        /// </summary>
        public void LineUnClose(DALExecuteArgs args,  t_BigID SessionID, t_BigID PurchaseOrderNo, t_nDesc PurchaseOrderDetailIDStr)
        {
            mPurchaseOrderHeader.LineUnClose(args, SessionID, PurchaseOrderNo, PurchaseOrderDetailIDStr);
        }
    }

}
