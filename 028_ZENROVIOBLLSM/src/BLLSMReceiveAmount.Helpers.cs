using System;
using System.Collections;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IDALBD;
using ZENROVIO.IDALSM;

namespace ZENROVIO.BLLSM
{
    /// <summary>The helpers of BLLSMReceiveAmount that its pieces call and no piece declares: its DAL objects,
    /// and pass-throughs to the DAL and BLL methods of those names.</summary>
    public partial class BLLSMReceiveAmount
    {
        private object CreateReceiveAmountDAL() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMReceiveAmount(); }
        private object CreateReceiveAmountDetailDAL() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMReceiveAmountDetail(); }
        private object CreateInvoiceHeaderDAL() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceHeader(); }
        private object CreateInvoiceDetailDAL() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetail(); }
        private object CreateReceiveAmountDetailSourceDetailDAL() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMReceiveAmountDetailSourceDetail(); }
        private object CreateCustomerDAL() { return ZENROVIO.DALFactoryBD.DataOpeartion.CreateBDCustomer(); }
        private object CreateInvoiceHeaderExDAL() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceHeaderEX(); }

        internal static object FetchDetail(object dal, object args, t_BigID sessionID, t_nUser loginName, t_BigID receiveNo)
        {
            return ((IDALSMReceiveAmount)dal).GetDetail((DALExecuteArgs)args, sessionID, loginName, receiveNo);
        }

        internal static object FetchHeader(object dal, object args, t_BigID sessionID, t_nUser loginName, t_BigID receiveNo)
        {
            return ((IDALSMReceiveAmount)dal).GetHeader((DALExecuteArgs)args, sessionID, loginName, receiveNo);
        }

        internal static object FetchInvoiceHeader(object dal, object args, t_BigID invoiceNo)
        {
            return ((IDALSMInvoiceHeader)dal).GetSMInvoiceHeader((DALExecuteArgs)args, invoiceNo);
        }

        internal static object FetchOtherReceiveHeader(object dal, object args, t_BigID otherReceiveNo)
        {
            return ((IDALSMReceiveAmount)dal).GetRPOtherReceiveHeaderByOtherReceiveNo((DALExecuteArgs)args, otherReceiveNo);
        }

        internal static bool VerifyMaterialHeader(object dal, object args, t_BigID receiveNo)
        {
            return ((IDALSMReceiveAmount)dal).DALSMReceiveAmount_VerifyIFMaterialHeader((DALExecuteArgs)args, receiveNo);
        }

        internal static object FetchCustomer(object dal, object args, t_BigID customerNCodeID)
        {
            return ((IDALSMReceiveAmount)dal).GetCustomer((DALExecuteArgs)args, customerNCodeID);
        }

        internal static void DeductAdvance(object dal, object args, t_BigID customerNCodeID, t_Amount amount)
        {
            ((IDALSMReceiveAmount)dal).DeductCustomerAdvanceAmount((DALExecuteArgs)args, customerNCodeID, amount);
        }

        internal static void UpdateCustomerAdvance(object dal, object args, t_BigID customerNCodeID, t_Amount amount)
        {
            ((IDALSMReceiveAmount)dal).UpateCustomerAdvance((DALExecuteArgs)args, customerNCodeID, amount);
        }

        internal static void DeleteFundBook(object dal, object args, t_BigID receiveNo)
        {
            ((IDALSMReceiveAmount)dal).DALSMReceiveAmount_DeleteFundBook((DALExecuteArgs)args, receiveNo);
        }

        internal static void DeleteDetail(object dal, object args, t_BigID sessionID, t_nUser loginName, t_BigID receiveDetailID)
        {
            ((IDALSMReceiveAmountDetail)dal).Delete((DALExecuteArgs)args, sessionID, loginName, receiveDetailID);
        }

        internal static object FetchReceiveDetailSourceDetail(object dal, object args, t_BigID receiveNo)
        {
            return ((IDALSMReceiveAmountDetailSourceDetail)dal).GetRPReceiveDetailSourceDetail((DALExecuteArgs)args, receiveNo);
        }

        internal static object GetInvoiceHeaderByReceiveNo(object dal, object args, t_BigID receiveNo)
        {
            return ((IDALSMInvoiceHeaderEX)dal).DALSMInvoiceHeaderEX_GetByReceiceNo((DALExecuteArgs)args, receiveNo);
        }

        internal static void UnAllowOutStock2(object dal, object args, t_BigID sessionID, t_BigID invoiceNo)
        {
            ((IDALSMInvoiceHeader)dal).UnAllowOutStock((DALExecuteArgs)args, sessionID, invoiceNo);
        }

        internal static object GetCustomerCreditInfo(object dal, object args, t_BigID customerNCodeID)
        {
            return ((IDALBDCustomer)dal).DALBDCustomer_GetCustomerOrderCreditInfo((DALExecuteArgs)args, customerNCodeID);
        }

        internal static void UpdateOrderCreditUsed(object dal, object args, t_BigID customerNCodeID, t_ID incomeType, t_Amount amount)
        {
            ((IDALBDCustomer)dal).DALBDCustomer_UpdateOrderCreditUsed((DALExecuteArgs)args, customerNCodeID, incomeType, amount);
        }

        internal static object GetBillClass(object billCoding, object args, t_ID billClassID)
        {
            return ((ZENROVIO.IBLLBD.IBLLBDBillCoding)billCoding).GetBDBillClass((DALExecuteArgs)args, billClassID);
        }

        // The bill checks BLLBDBill holds (IBLLBDBill does not name them).
        internal static void SubmitBillVerify(object bill, object args, t_BigID sessionID, t_nUser loginName, t_ID billClassID, t_Bool billVersionDone, t_Status approveStatus, t_Bool isCompleted, t_Bool isCanceled)
        {
            ((ZENROVIO.BLLBD.BLLBDBill)bill).Bill_SubmitVerify((DALExecuteArgs)args, sessionID, loginName, billClassID, billVersionDone, approveStatus, isCompleted, isCanceled);
        }

        internal static void UnSubmitBillVerify(object bill, object args, t_BigID sessionID, t_nUser loginName, t_ID billClassID, t_Bool billVersionDone, t_Status approveStatus, t_Bool isCompleted, t_Bool isCanceled)
        {
            ((ZENROVIO.BLLBD.BLLBDBill)bill).Bill_UnSubmitVerify((DALExecuteArgs)args, sessionID, loginName, billClassID, billVersionDone, approveStatus, isCompleted, isCanceled);
        }

        internal static void ApproveBillVerify(object bill, object args, t_BigID sessionID, t_nUser loginName, t_ID billClassID, t_Bool billVersionDone, t_Status approveStatus, t_Bool isCompleted, t_Bool isCanceled, t_DTSmall billDate)
        {
            ((ZENROVIO.BLLBD.BLLBDBill)bill).Bill_ApproveVerify((DALExecuteArgs)args, sessionID, loginName, billClassID, billVersionDone, approveStatus, isCompleted, isCanceled, billDate);
        }

        internal static void UnApproveBillVerify(object bill, object args, t_BigID sessionID, t_nUser loginName, t_ID billClassID, t_Bool billVersionDone, t_Status approveStatus, t_Bool isCompleted, t_Bool isCanceled, t_DTSmall billDate, t_Desc headerPKeyValue)
        {
            ((ZENROVIO.BLLBD.BLLBDBill)bill).Bill_UnApproveVerify((DALExecuteArgs)args, sessionID, loginName, billClassID, billVersionDone, approveStatus, isCompleted, isCanceled, billDate, headerPKeyValue);
        }

        internal static void VerifyCustomerPermission(object permission, object args, t_nUser user, t_BigID customerId, t_Status status)
        {
            ((IBLLSBPermissionCustomerData)permission).VerifyPermissionDirect((DALExecuteArgs)args, user, customerId, status);
        }

        internal static void StartAutoRefresh(object autoFlesh, object args, t_BigID invoiceNo, t_BigID invoiceDetailID, t_Status fleshType)
        {
            ((IBLLAutoFlesh)autoFlesh).StartReFlesh((DALExecuteArgs)args, invoiceNo, invoiceDetailID, fleshType);
        }

        internal static bool ToBool(object value)
        {
            return value != null && value != DBNull.Value && Convert.ToBoolean(value);
        }

        internal static bool MoveNextItem(IEnumerator enumerator) { return enumerator.MoveNext(); }
        internal static void DisposeItem(IDisposable item) { item.Dispose(); }
        internal static int GetCount(object rows) { return ((DataRowCollection)rows).Count; }
        internal static object GetRow(object rows, int index) { return ((DataRowCollection)rows)[index]; }
        internal static bool IsDifferentText(string first, string second) { return first != second; }
        internal static string TrimText(string text) { return text.Trim(); }
    }
}
