/*
 * Bridges untyped call sites to the invoice, bill and detail data-access and business interfaces:
 * each static Call* adapter casts an object target to one interface and the args object to
 * DALExecuteArgs, then forwards its typed parameters unchanged. A few helpers parse and compare
 * decimals and walk an ADO.NET data collection through its enumerator. Two nested state classes
 * hold the header values for a save and run it against the owning instance's members. The insert
 * sequence writes the header first, reads back the new InvoiceNo, settles the bill coding by one
 * of three routes, stores it, and finally links any app order or header identifiers.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using IDALSM = ZENROVIO.IDALSM;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceHeader : BLLObjectBase, IBLLSMInvoiceHeader
    {
        /// <summary>
        /// Like every Call* adapter here, a target or args of the wrong runtime type throws
        /// InvalidCastException before the forwarded call runs, so nothing is written in that case.
        /// </summary>
        internal static void CallBillUnSubmitVerify(object target, object args, t_BigID HeaderID, t_nUser MakeBillEmpID, t_ID BillTypeCode, t_Bool EnableVerify, t_Status VerifyMode, t_Bool BalVerify, t_Bool ApproveUnSubmitLocked)
        {
            ((IBLLBDBill)target).Bill_UnSubmitVerify((DALExecuteArgs)args, HeaderID, MakeBillEmpID, BillTypeCode, EnableVerify, VerifyMode, BalVerify, ApproveUnSubmitLocked);
        }

        /// <summary>
        /// The value is unboxed as a string, so a boxed number throws InvalidCastException. A null
        /// string yields 0, and text that is not numeric throws FormatException. Parsing uses the
        /// current culture, so "12.50" gives 12.50m only where '.' is the decimal separator.
        /// </summary>
        internal static decimal ParseDecimal(object value)
        {
            return Convert.ToDecimal((string)value);
        }

        /// <summary>
        /// Decimal equality ignores scale: 1.0m and 1.00m compare equal here even though they print
        /// differently.
        /// </summary>
        internal static bool DecimalEquals(decimal left, decimal right)
        {
            return left == right;
        }

        internal static void CallUpdateGatheringStatus(object target, object args, t_BigID HeaderID)
        {
            ((IDALSMInvoiceHeader)target).UpdateGatheringStatus((DALExecuteArgs)args, HeaderID);
        }

        /// <summary>
        /// MakeBillEmpID is passed in a t_BigID slot, unlike the t_nUser used for the bill verify
        /// adapters.
        /// </summary>
        internal static void CallAllowProduce(object target, object args, t_BigID InvoiceID, t_BigID MakeBillEmpID, t_DTSmall MakeBillDate)
        {
            ((IDALSMInvoiceHeader)target).AllowProduce((DALExecuteArgs)args, InvoiceID, MakeBillEmpID, MakeBillDate);
        }

        internal static void CallSuperAllowProduce2(object target, object args, t_BigID HeaderID, t_DTSmall MakeBillDate)
        {
            ((IDALSMInvoiceHeader)target).SuperAllowProduce2((DALExecuteArgs)args, HeaderID, MakeBillDate);
        }

        internal static void CallMakeDetailCoding(object target, object args, t_BigID HeaderID)
        {
            ((IBLLSMInvoiceDetail)target).MakeDetailCoding((DALExecuteArgs)args, HeaderID);
        }

        /// <summary>
        /// The result comes back as object, so the caller must cast it to whatever
        /// GetSMInvoiceDetailByInvoiceNoFew actually returns.
        /// </summary>
        internal static object CallGetDetailByInvoiceNoFew(object target, object args, t_BigID HeaderID, t_BigID DetailID)
        {
            return ((IDALSMInvoiceDetail)target).GetSMInvoiceDetailByInvoiceNoFew((DALExecuteArgs)args, HeaderID, DetailID);
        }

        /// <summary>
        /// Accepts only collections deriving from InternalDataCollectionBase, such as a DataTable's
        /// Rows. The enumerator is meant to be driven by MoveEnumeratorNext and read with
        /// GetEnumeratorCurrent.
        /// </summary>
        internal static object GetCollectionEnumerator(object collection)
        {
            return ((InternalDataCollectionBase)collection).GetEnumerator();
        }

        /// <summary>
        /// Call this only after MoveEnumeratorNext has returned true. Before the first move or
        /// after the end, IEnumerator.Current is undefined and usually throws.
        /// </summary>
        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((IEnumerator)enumerator).Current;
        }

        internal static void CallAllowProduce2(object target, object args, t_BigID HeaderID, t_DTSmall MakeBillDate)
        {
            ((IDALSMInvoiceDetail)target).AllowProduce2((DALExecuteArgs)args, HeaderID, MakeBillDate);
        }

        internal static void CallPlanned(object target, object args, t_BigID HeaderID, t_nUser PlanEmp, t_BigID DetailID, t_BigID PlanEmpID, t_DTSmall PlanDate)
        {
            ((IDALSMInvoiceDetail)target).Planned((DALExecuteArgs)args, HeaderID, PlanEmp, DetailID, PlanEmpID, PlanDate);
        }

        /// <summary>
        /// Returns false once the collection is exhausted, including on the first call for an empty
        /// collection, so loops should test this before reading Current.
        /// </summary>
        internal static bool MoveEnumeratorNext(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// Pairs with CallUnAllowOutStock below, which takes the approver but no date.
        /// </summary>
        internal static void CallAllowOutStock(object target, object args, t_BigID HeaderID, t_BigID ApprId, t_DTSmall ApprDate)
        {
            ((IDALSMInvoiceHeader)target).AllowOutStock((DALExecuteArgs)args, HeaderID, ApprId, ApprDate);
        }

        internal static void CallUnAllowOutStock(object target, object args, t_BigID HeaderID, t_BigID ApprId)
        {
            ((IDALSMInvoiceHeader)target).UnAllowOutStock((DALExecuteArgs)args, HeaderID, ApprId);
        }

        internal static object CallGetHeaderFewCopy(object target, object args, t_BigID HeaderID)
        {
            return ((IDALSMInvoiceHeader)target).GetSMInvoiceHeaderFewCopy((DALExecuteArgs)args, HeaderID);
        }

        /// <summary>
        /// Same shape as CallGetDetailByInvoiceNoFew, but reaches the Copy variant of the detail
        /// query.
        /// </summary>
        internal static object CallGetDetailByInvoiceNoCopy(object target, object args, t_BigID HeaderID, t_BigID DetailID)
        {
            return ((IDALSMInvoiceDetail)target).GetSMInvoiceDetailByInvoiceNoCopy((DALExecuteArgs)args, HeaderID, DetailID);
        }

        internal static object CallGetHeaderFewInsert(object target, object args, t_BigID HeaderID)
        {
            return ((IDALSMInvoiceHeader)target).GetSMInvoiceHeaderFewInsert((DALExecuteArgs)args, HeaderID);
        }

        internal static void CallSaveReceiveDescription(object target, object args, t_BigID HeaderID, t_nDesc MTDHandUserDesc)
        {
            ((IDALSMInvoiceHeader)target).SaveReceiveDescription((DALExecuteArgs)args, HeaderID, MTDHandUserDesc);
        }

        internal static object CallGetReceiveDetail(object target, object args, t_BigID HeaderID)
        {
            return ((IDALSMInvoiceHeader)target).GetRPReceiveDetail((DALExecuteArgs)args, HeaderID);
        }

        internal static void CallCancel(object target, object args, t_BigID HeaderID)
        {
            ((IDALSMInvoiceHeader)target).Cancel((DALExecuteArgs)args, HeaderID);
        }

        internal static void CallUnCancel(object target, object args, t_BigID HeaderID)
        {
            ((IDALSMInvoiceHeader)target).UnCancel((DALExecuteArgs)args, HeaderID);
        }

        internal static void CallUnCompleted(object target, object args, t_BigID HeaderID)
        {
            ((IDALSMInvoiceHeader)target).UnCompleted((DALExecuteArgs)args, HeaderID);
        }

        /// <summary>
        /// Reads serial-number quantities through the detail SN interface rather than the header
        /// interface.
        /// </summary>
        internal static object CallGetSNQtyByHeader(object target, object args, t_BigID HeaderID)
        {
            return ((IDALSMInvoiceDetailSN)target).GetSNQtyByHeader((DALExecuteArgs)args, HeaderID);
        }

        internal static void CallSaveAllowOutStockDesc(object target, object args, t_BigID HeaderID, t_nDesc AllowOutStockDesc)
        {
            ((IDALSMInvoiceHeader)target).SaveAllowOutStockDesc((DALExecuteArgs)args, HeaderID, AllowOutStockDesc);
        }

        internal static void CallAutoComplete(object target, object args, t_BigID HeaderID, t_Bool AutoComplete)
        {
            ((IDALSMInvoiceHeader)target).AutoComplete((DALExecuteArgs)args, HeaderID, AutoComplete);
        }

        internal static void CallUpdateCustomerRequireDate(object target, object args, t_BigID HeaderID, t_BigID CustomerId, t_DTSmall RequireDate)
        {
            ((IDALSMInvoiceHeader)target).UpdateCustomerRequireDate((DALExecuteArgs)args, HeaderID, CustomerId, RequireDate);
        }

        internal static void CallReApproved(object target, object args, t_BigID HeaderID)
        {
            ((IDALSMInvoiceHeader)target).ReApproved((DALExecuteArgs)args, HeaderID);
        }

        internal static void CallUnReApproved(object target, object args, t_BigID HeaderID)
        {
            ((IDALSMInvoiceHeader)target).UnReApproved((DALExecuteArgs)args, HeaderID);
        }

        /// <summary>
        /// All 25 values are forwarded by position. Many neighbours share a type (several t_nDesc
        /// and t_BigID), so reordering parameters here would compile yet store values in the wrong
        /// columns.
        /// </summary>
        internal static void CallUpdate(object target, object args, t_BigID HeaderId, t_BigID InvoiceNo, t_nDesc BillCoding, t_Status HeaderStatus, t_BigID CustomerId, t_BigID OrderId, t_nUser OperatorUser, t_BigID WarehouseId, t_DTSmall InvoiceDate, t_BigDesc Remark, t_nDesc Reference, t_BigID ProjectId, t_nDesc ShipTo, t_nDesc Contact, t_nDesc Address, t_DTSmall DueDate, t_nText Notes, t_nDesc Terms, t_Status PaymentStatus, t_nDesc Currency, t_Status ShippingStatus, t_DTSmall ValidDate, t_ID SequenceNo, t_BigID AppOrderId, t_BigID AppHeaderId)
        {
            ((IDALSMInvoiceHeader)target).Update((DALExecuteArgs)args, HeaderId, InvoiceNo, BillCoding, HeaderStatus, CustomerId, OrderId, OperatorUser, WarehouseId, InvoiceDate, Remark, Reference, ProjectId, ShipTo, Contact, Address, DueDate, Notes, Terms, PaymentStatus, Currency, ShippingStatus, ValidDate, SequenceNo, AppOrderId, AppHeaderId);
        }

        /// <summary>
        /// Mirrors CallBillUnSubmitVerify, except that the last flag passed is LockStatus rather
        /// than ApproveUnSubmitLocked.
        /// </summary>
        internal static void CallBillDeleteVerify(object target, object args, t_BigID HeaderID, t_nUser MakeBillEmpID, t_ID BillTypeCode, t_Bool EnableVerify, t_Status VerifyMode, t_Bool BalVerify, t_Bool LockStatus)
        {
            ((IBLLBDBill)target).Bill_DeleteVerify((DALExecuteArgs)args, HeaderID, MakeBillEmpID, BillTypeCode, EnableVerify, VerifyMode, BalVerify, LockStatus);
        }

        internal static object CallGetHeaderDetailFew(object target, object args, t_BigID InvoiceNo, t_BigID DetailID)
        {
            return ((IDALSMInvoiceDetail)target).GetSMInvoiceHeaderDetailFew((DALExecuteArgs)args, InvoiceNo, DetailID);
        }

        internal static void CallChangePreferenceBill(object target, object args, t_BigID InVoiceHeaderID, t_Status PreferenceBillType)
        {
            ((IDALSMInvoiceHeader)target).DALSMInvoiceHeader_ChangePreferenceBill((DALExecuteArgs)args, InVoiceHeaderID, PreferenceBillType);
        }

        /// <summary>
        /// Carries every input of one header insert plus the coding settings. Owner must be set
        /// before RunInsertSequence, because each step calls members of Owner. InvoiceNo and
        /// BillCoding are outputs as well as inputs: the sequence overwrites both.
        /// </summary>
        private sealed class InsertHeaderContext
        {
            public t_BigID HeaderId;
            public t_BigID InvoiceNo;
            public t_nDesc BillCoding;
            public t_Status HeaderStatus;
            public t_BigID CustomerId;
            public t_BigID OrderId;
            public t_nUser OperatorUser;
            public t_BigID WarehouseId;
            public t_DTSmall InvoiceDate;
            public t_BigDesc Remark;
            public t_nDesc Reference;
            public t_BigID ProjectId;
            public t_nDesc ShipTo;
            public t_nDesc Contact;
            public t_nDesc Address;
            public t_DTSmall DueDate;
            public t_nText Notes;
            public t_nDesc Terms;
            public t_Status PaymentStatus;
            public t_nDesc Currency;
            /// <summary>
            /// ReceiptId, Carrier and ApprovalStatus go to Insert only. The update state has no
            /// such fields.
            /// </summary>
            public t_BigID ReceiptId;
            public t_nDesc Carrier;
            public t_Status ApprovalStatus;
            public t_Status ShippingStatus;
            public t_DTSmall ValidDate;
            public t_ID SequenceNo;
            /// <summary>
            /// When HasCoding is true, the spec-rule route is taken even if IsPosted is also true.
            /// </summary>
            public bool HasCoding;
            public bool IsPosted;
            /// <summary>
            /// SourceTable, TargetTable and CodingName feed the coding generators and the final
            /// UpdateBillCoding_New call.
            /// </summary>
            public t_Table SourceTable;
            public t_Table TargetTable;
            public t_Desc CodingName;
            public t_nDesc CodingRule;
            public t_BigID AppOrderId;
            public t_BigID AppHeaderId;
            public BLLSMInvoiceHeader Owner;

            internal void RunInsertSequence(DALExecuteArgs o)
            {
                t_ID SelectCount = default(t_ID);
                t_ID BillType = default(t_ID);
                t_Bool Conn = default(t_Bool);
                Dictionary<string, ITSDbType> billDataParams = null;
                t_Desc desc = default(t_Desc);

                // SelectCount has not yet been filled by Verify_New at this point, so BillType
                // receives SelectCount's initial value.
                BillType.Value = SelectCount.Value;
                // InvoiceNo is an out parameter: every later step, including the coding parameters
                // and the app-id link, depends on the number this insert produces. The last three
                // arguments are fixed (status 0 and two default ids), so app ids are never stored
                // by the insert itself.
                Owner.mSMInvoiceHeader.Insert(o,
                    HeaderId, out InvoiceNo, BillCoding, BillType, HeaderStatus, CustomerId, OrderId, OperatorUser, WarehouseId, InvoiceDate, Remark, Reference, ProjectId, ShipTo, Contact, Address, DueDate, Notes, Terms, PaymentStatus, Currency, ReceiptId, Carrier, ApprovalStatus, ShippingStatus, ValidDate, SequenceNo, new t_Status((byte?)0), default(t_BigID), default(t_BigID));

                // Three exclusive coding routes are chosen here. A spec rule is built when coding
                // is enabled; posted bills generate a coding; any other bill verifies one. The
                // last two run only when BillCoding is empty.
                if (HasCoding)
                {
                    // 构造单据参数
                    billDataParams = new Dictionary<string, ITSDbType>();
                    // The keys "InvoiceNo" and "BillCoding" are what the SBC_InvoiceHeader_Insert
                    // rule receives. InvoiceNo holds the freshly inserted number at this point.
                    billDataParams.Add("InvoiceNo", InvoiceNo);
                    billDataParams.Add("BillCoding", BillCoding);

                    Owner.mBDBillCodingRule.BuildSpecRule(o, new t_Desc("SBC_InvoiceHeader_Insert"), new t_Object((object)billDataParams), out desc);
                    // The rule's output replaces BillCoding only when it is non-blank. A null or
                    // all-space result such as "   " keeps the caller's coding.
                    if (desc.Value != null && desc.Value.TrimEnd() != "")
                    {
                        BillCoding.Value = desc.Value;
                    }
                }
                else if (IsPosted)
                {
                    // A coding already supplied by the caller is kept. Only an empty one is
                    // generated.
                    if (BillCoding.Value == null || BillCoding.Value.ToString() == "")
                    {
                        // SequenceNo is widened into a t_BigID for this call, and BillCoding is
                        // passed by ref so the generator can fill it in place.
                        Owner.mBDBillCodingRule.CreateBillCoding_New(o, new t_BigID((long?)SequenceNo.Value), InvoiceNo, SourceTable, TargetTable, CodingName, ref BillCoding, new t_Bool((byte?)0), out Conn);
                    }
                }
                else if (BillCoding.Value == null || BillCoding.Value.ToString() == "")
                {
                    //数据验证
                    Owner.mBDBillCoding.Verify_New(o, SequenceNo, ValidDate, SourceTable, ref BillCoding, out SelectCount);
                }

                // 更新单据号
                Owner.mBDBill.UpdateBillCoding_New(o, new t_nDesc(BillCoding.Value), CodingName, InvoiceNo, CodingRule, new t_Desc("InvoiceName"));

                // Runs when either app identifier has a value, so one present id is enough. The
                // link is keyed by the InvoiceNo returned from the insert, not by HeaderId.
                if (AppOrderId.Value.HasValue || AppHeaderId.Value.HasValue)
                {
                    // Done after the coding update, as a separate write, because Insert was given
                    // default app ids.
                    Owner.mSMInvoiceHeader.SMInvoiceHeader_UpdateAppOrderHeaderID(o, InvoiceNo, AppOrderId, AppHeaderId);
                }
            }
        }

        /// <summary>
        /// Holds the values of one header update and needs Owner set before RunUpdateSequence. It
        /// lacks the insert-only receipt, carrier, approval and coding fields.
        /// </summary>
        private sealed class InvoiceHeaderUpdateState
        {
            public t_BigID HeaderId;
            public t_BigID InvoiceNo;
            public t_nDesc BillCoding;
            public t_Status HeaderStatus;
            public t_BigID CustomerId;
            public t_BigID OrderId;
            public t_nUser OperatorUser;
            public t_BigID WarehouseId;
            public t_DTSmall InvoiceDate;
            public t_BigDesc Remark;
            public t_nDesc Reference;
            public t_BigID ProjectId;
            public t_nDesc ShipTo;
            public t_nDesc Contact;
            public t_nDesc Address;
            public t_DTSmall DueDate;
            public t_nText Notes;
            public t_nDesc Terms;
            public t_Status PaymentStatus;
            public t_nDesc Currency;
            public t_Status ShippingStatus;
            public t_DTSmall ValidDate;
            public t_ID SequenceNo;
            public BLLSMInvoiceHeader Owner;

            internal void RunUpdateSequence(DALExecuteArgs o)
            {
                // Unlike CallUpdate, this path passes default app order and header ids, so it
                // never supplies app identifiers to Update.
                Owner.mSMInvoiceHeader.Update(o, HeaderId, InvoiceNo, BillCoding, HeaderStatus, CustomerId, OrderId, OperatorUser, WarehouseId, InvoiceDate, Remark, Reference, ProjectId, ShipTo, Contact, Address, DueDate, Notes, Terms, PaymentStatus, Currency, ShippingStatus, ValidDate, SequenceNo, default(t_BigID), default(t_BigID));
            }
        }

        private sealed partial class HeaderContext
        {
            /// <summary>
            /// Pairs a header id and a detail id with the owning instance whose members act on
            /// them.
            /// </summary>
            public t_BigID HeaderId;
            public t_BigID DetailId;
            public BLLSMInvoiceHeader Owner;
        }
    }
}
