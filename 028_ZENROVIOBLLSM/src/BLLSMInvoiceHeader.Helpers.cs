using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALBD;
using ZENROVIO.IDALSM;

namespace ZENROVIO.BLLSM
{
    /// <summary>The SP codes the header asks the registry for its helper BLL objects by.</summary>
    internal enum BLLObjectEventType
    {
        /// <summary>BLLInvoiceSN (029 registers 1013300-1013320; the SM classes ask for it by 1013302).</summary>
        InvoiceSN = 1013302,
    }

    /// <summary>The customer actions the permission record names; no file gives their stored values.</summary>
    internal enum CustomerActionType : byte
    {
        UnProduce,
    }

    /// <summary>The kinds of change the approval log names.</summary>
    internal enum t_ModifyAction
    {
        Approved,
    }

    internal static class CustomerActionTypeExtensions
    {
        public static byte ToByte(this CustomerActionType value) { return (byte)value; }
    }

    /// <summary>The helpers of BLLSMInvoiceHeader that its pieces call and no piece declares: its contexts'
    /// fields from their use, and pass-throughs to the DAL and BLL methods of those names. The approve and
    /// un-approve transaction bodies are in no file, so they refuse.</summary>
    public partial class BLLSMInvoiceHeader
    {
        private sealed class ApprovalContext
        {
            public BLLSMInvoiceHeader Owner;
            public t_BigID InvoiceNo;
            public t_DTSmall ProcessFlag;
            public t_BigID DocumentId;
            public DALExecuteArgs ExecuteArgs;
            public t_Amount CreditAmount;
            public t_BigID CreditId;
        }

        private sealed class ApproveContext
        {
            public ApprovalContext Context;
            public t_Desc CodingRule;
            public t_nDesc BillCodeDefault;
            public DataTable Details;
            public t_nDesc BillCodeValue;
            public t_Status Status;

            internal void ApproveInvoice(DALExecuteArgs args)
            {
                throw new NotSupportedException("Approving a sales order is not available: its transaction is in no file.");
            }
        }

        private sealed class UnApproveContext
        {
            public UnApprovalContext Context;
            public DataTable Details;

            internal void UnApproveInvoice(DALExecuteArgs args)
            {
                throw new NotSupportedException("Reversing a sales order's lines on un-approve is not available: its transaction is in no file.");
            }
        }

        private sealed partial class UnApprovalContext
        {
            public BLLSMInvoiceHeader Owner;
            public t_BigID InvoiceNo;
            public t_BigID HeaderId;
            public t_Amount Amount;
            public t_BigID CreditId;
            public t_Status Status;
        }

        private static DateTime GetNowTime() { return DateTime.Now; }
        private static bool GetPMCManagerFlag() { return PermissionControl.App_PMCManager; }

        internal static void InvokePermissionVerify(object permission, object args, t_nUser user, t_BigID customerId, t_Status status)
        {
            ((IBLLSBPermissionCustomerData)permission).VerifyPermissionDirect((DALExecuteArgs)args, user, customerId, status);
        }

        internal static void CallStartReFlesh(object autoFlesh, object args, t_BigID invoiceNo, t_BigID invoiceDetailID, t_Status fleshType)
        {
            ((IBLLAutoFlesh)autoFlesh).StartReFlesh((DALExecuteArgs)args, invoiceNo, invoiceDetailID, fleshType);
        }

        internal static object CallGetSMInvoiceHeaderFew(object dal, object args, t_BigID invoiceNo)
        {
            return ((IDALSMInvoiceHeader)dal).GetSMInvoiceHeaderFew((DALExecuteArgs)args, invoiceNo);
        }

        internal static void CallVerifyDetailModifying(object modifyBill, object args, t_BigID invoiceNo)
        {
            ((IBLLSMModifyBillHeader)modifyBill).VerifyIfExistsDetailModifing((DALExecuteArgs)args, invoiceNo);
        }

        internal static void CallVerifyStatus(object dal, object args, t_BigID sessionID, t_BigID invoiceNo)
        {
            ((IDALSMInvoiceHeader)dal).VerifyStatus((DALExecuteArgs)args, sessionID, invoiceNo);
        }

        internal static void CallVerifyUpdateStatus(object bill, object args, t_BigID sessionID, t_nUser loginName, t_Bool billVersionDone, t_Status approveStatus, t_Bool isCompleted, t_Bool isCanceled)
        {
            ((ZENROVIO.BLLBD.BLLBDBill)bill).Bill_VerifyUpdateStatus((DALExecuteArgs)args, sessionID, loginName, billVersionDone, approveStatus, isCompleted, isCanceled);
        }

        internal static bool CallExistsBillCoding(object dal, object args, t_nDesc billCoding, t_BigID invoiceNo)
        {
            return ((IDALSMInvoiceHeader)dal).ExistsBillCoding((DALExecuteArgs)args, billCoding, invoiceNo);
        }

        internal static bool CallExistsSpecRule(object dal, object args, t_Desc specRuleName)
        {
            return ((IDALBDBillCodingRule)dal).ExistsSpecRule((DALExecuteArgs)args, specRuleName);
        }

        internal static object CallGetBillCodingRuleHeader(object codingRule, object args, t_BigID billClassID)
        {
            return ((IBLLBDBillCodingRule)codingRule).GetBDBillCodingRuleHeader((DALExecuteArgs)args, billClassID);
        }

        internal static object CallGetBillClass(object billCoding, object args, t_ID billClassID)
        {
            return ((IBLLBDBillCoding)billCoding).GetBDBillClass((DALExecuteArgs)args, billClassID);
        }

        internal static bool CallExistsAppOrder(object dal, object args, t_BigID appOrderHeaderTempID)
        {
            return ((IDALSMInvoiceHeader)dal).SMInvoiceHeader_ExistsAppOrder((DALExecuteArgs)args, appOrderHeaderTempID);
        }
    }

    /// <summary>Members the header pieces call under names the interfaces do not hold (see SMOtherNames).</summary>
    internal static class SMHeaderOtherNames
    {
        public static DataTable GetBillClass(this IBLLBDBillCoding billCoding, DALExecuteArgs args, t_ID billClassID)
        {
            return billCoding.GetBDBillClass(args, billClassID);
        }

        public static DataTable GetBillCodingRuleHeader(this IBLLBDBillCodingRule codingRule, DALExecuteArgs args, t_BigID billClassID)
        {
            return codingRule.GetBDBillCodingRuleHeader(args, billClassID);
        }

        public static void GetCustomerNCodeIDShouldPermit(this IBLLSBPermissionCustomerData permission, DALExecuteArgs args, t_nUser loginName, t_BigID customerNCodeID, t_Status permissionType)
        {
            permission.VerifyPermissionDirect(args, loginName, customerNCodeID, permissionType);
        }

        public static void PermissionVerify(this IBLLSBPermissionCustomerData permission, DALExecuteArgs args, t_nUser loginName, t_BigID customerNCodeID, t_Status permissionType)
        {
            permission.VerifyPermissionDirect(args, loginName, customerNCodeID, permissionType);
        }

        public static void SavePermissionCustomerData_UnTran(this IBLLSBPermissionCustomerData permission, DALExecuteArgs args, t_nUser loginName, t_BigID customerNCodeID, t_Status actionType)
        {
            throw new NotSupportedException("Recording a customer action on the permission data is not available: no file holds it.");
        }

        // The bill checks BLLBDBill holds (IBLLBDBill does not name them).
        public static void ApproveVerify(this IBLLBDBill bill, DALExecuteArgs args, t_BigID sessionID, t_nUser loginName, t_ID billClassID, t_Bool billVersionDone, t_Status approveStatus, t_Bool isCompleted, t_Bool isCanceled, t_DTSmall billDate)
        {
            ((ZENROVIO.BLLBD.BLLBDBill)bill).Bill_ApproveVerify(args, sessionID, loginName, billClassID, billVersionDone, approveStatus, isCompleted, isCanceled, billDate);
        }

        public static void UnApproveVerify(this IBLLBDBill bill, DALExecuteArgs args, t_BigID sessionID, t_nUser loginName, t_ID billClassID, t_Bool billVersionDone, t_Status approveStatus, t_Bool isCompleted, t_Bool isCanceled, t_DTSmall billDate, t_Desc headerPKeyValue)
        {
            ((ZENROVIO.BLLBD.BLLBDBill)bill).Bill_UnApproveVerify(args, sessionID, loginName, billClassID, billVersionDone, approveStatus, isCompleted, isCanceled, billDate, headerPKeyValue);
        }

        public static void SubmitVerify(this IBLLBDBill bill, DALExecuteArgs args, t_BigID sessionID, t_nUser loginName, t_ID billClassID, t_Bool billVersionDone, t_Status approveStatus, t_Bool isCompleted, t_Bool isCanceled)
        {
            ((ZENROVIO.BLLBD.BLLBDBill)bill).Bill_SubmitVerify(args, sessionID, loginName, billClassID, billVersionDone, approveStatus, isCompleted, isCanceled);
        }

        public static void BillUnSubmitVerify(this IBLLBDBill bill, DALExecuteArgs args, t_BigID sessionID, t_nUser loginName, t_ID billClassID, t_Bool billVersionDone, t_Status approveStatus, t_Bool isCompleted, t_Bool isCanceled)
        {
            ((ZENROVIO.BLLBD.BLLBDBill)bill).Bill_UnSubmitVerify(args, sessionID, loginName, billClassID, billVersionDone, approveStatus, isCompleted, isCanceled);
        }

        public static void UpdateBDBill(this IBLLBDBill bill, DALExecuteArgs args, t_DTSmall allowProduceTime, t_BigID invoiceNo)
        {
            throw new NotSupportedException("Updating the bill's processing time is not available: no file holds it.");
        }

        public static DataTable GetInvoiceDetailId(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID sessionID, t_BigID invoiceNo)
        {
            return dal.GetSMInvoiceDetailByInvoiceNoFew(args, sessionID, invoiceNo);
        }

        // BLLSMInvoiceHeader.Update passes its values in another order than the DAL's Update takes them, and without the
        // two warehouses that one also sets: they go to it by name, the warehouses as the order holds them (its stored row).
        public static void Update(this IDALSMInvoiceHeader dal, DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo, t_nDesc InvoiceName, t_BigID DepartmentNCodeID, t_DTSmall BillDate, t_Status SalesMode, t_BigID CustomerNCodeID, t_nUser MarkUser, t_BigID MarkUserNCodeID, t_DTSmall CustomerRequireDate, t_DTSmall ReceiveDeadline, t_ID BDBillClassID, t_BigDesc Description, t_nDesc ContractNumber, t_BigID SalesTypeNCodeID, t_nDesc CustomConsigneeBy, t_nDesc DispatchAddress, t_nDesc OrderCustomerAddress, t_nText DescriptionLong, t_nDesc MakeBillEmpNCodeName, t_Status PreferenceBill, t_nDesc EngineeringAddress, t_Status ProduceMode)
        {
            t_BigID WarehouseNCodeID = default(t_BigID), FittingWarehouseNCodeID = default(t_BigID);
            using (DataTable stored = dal.GetSMInvoiceHeader(args, InvoiceNo))
            {
                if (stored.Rows.Count > 0)
                {
                    WarehouseNCodeID.SetValueWithObject(stored.Rows[0]["WarehouseNCodeID"]);
                    FittingWarehouseNCodeID.SetValueWithObject(stored.Rows[0]["FittingWarehouseNCodeID"]);
                }
            }
            dal.Update(args, SessionID, InvoiceNo, InvoiceName, SalesMode, CustomerNCodeID, DepartmentNCodeID, MarkUser, MarkUserNCodeID, ReceiveDeadline, Description, ContractNumber,
                SalesTypeNCodeID, CustomConsigneeBy, DispatchAddress, OrderCustomerAddress, CustomerRequireDate, DescriptionLong, MakeBillEmpNCodeName, PreferenceBill, EngineeringAddress,
                ProduceMode, BillDate, BDBillClassID, WarehouseNCodeID, FittingWarehouseNCodeID);
        }

        public static DataTable GetCodeRuleData(this IDALSMInvoiceHeader dal, DALExecuteArgs args, t_BigID invoiceNo)
        {
            return dal.GetData4CodeRule(args, invoiceNo);
        }

        public static DataTable GetReceiveDetail(this IDALSMInvoiceHeader dal, DALExecuteArgs args, t_BigID invoiceNo)
        {
            return dal.GetRPReceiveDetail(args, invoiceNo);
        }

        public static void CheckCreditLine(this IDALSMInvoiceHeader dal, DALExecuteArgs args, t_BigID invoiceNo, t_Amount totalAmount)
        {
            throw new NotSupportedException("The credit line check is not available: no query for it exists.");
        }

        public static void WriteLX(this IDALSMInvoiceHeader dal, DALExecuteArgs args, string user, t_ModifyAction action, string tableName, long? keyValue)
        {
            throw new NotSupportedException("The approval log is not available: no statement for it exists.");
        }

        public static void UnAllowProduce(this IBLLSMInvoiceDetail detail, DALExecuteArgs args, t_BigID invoiceNo, bool clearStartTime)
        {
            throw new NotSupportedException("Clearing the lines' start time on un-allow-produce is not available: no file holds it.");
        }

        public static void AddSOForIUForUnFleshForOM_UnTran(this IBLLAutoFlesh autoFlesh, DALExecuteArgs args, t_BigID invoiceNo, t_BigID invoiceDetailID, t_Status fleshType)
        {
            autoFlesh.StartReFlesh(args, invoiceNo, invoiceDetailID, fleshType);
        }
    }
}
