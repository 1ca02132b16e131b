using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IDALSM;

namespace ZENROVIO.BLLSM
{
    /// <summary>A sales line's in-stock state as the out-stock bill sets it (0 none, 1 part, 2 all).</summary>
    internal enum InStockStatus_SM : byte
    {
        UnAll = 0,
        Part = 1,
        All = 2,
    }

    /// <summary>A sales line's out-stock state as the out-stock bill sets it (0 none, 1 part, 2 all; the DAL sets 2
    /// for a fully shipped line).</summary>
    internal enum OutStockStatus : byte
    {
        UnAll = 0,
        Part = 1,
        All = 2,
    }

    /// <summary>The helpers of BLLSMInvoiceOutStockHeader that its pieces call and no piece declares: its DAL
    /// objects, and pass-throughs to the DAL methods of those names.</summary>
    public partial class BLLSMInvoiceOutStockHeader
    {
        private sealed partial class OutStockContext
        {
            public BLLSMInvoiceOutStockHeader Owner;
            public DALExecuteArgs ExecuteArgs;
            public t_BigID BillId;
            public t_nUser Operator;
            public t_BigID HeaderId;
            public DataTable DetailTable;
            public string ExcludedBillCode;
        }

        internal static object CreateOutStockHeaderDal() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceOutStockHeader(); }
        internal static object CreateOutStockDetailDal() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceOutStockDetail(); }
        internal static object CreateOutStockDetailSnDal() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceOutStockDetailSN(); }
        internal static object CreateInvoiceDetailDal() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetail(); }
        internal static object CreateInvoiceHeaderDal() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceHeader(); }
        internal static object CreateOutStockHeaderWithCustomerDal() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceOutStockHeaderWithCustomer(); }
        internal static object CreateInvoiceDetailExDal() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetailEX(); }

        internal static void VerifyPermission(object permission, object args, t_nUser user, t_BigID customerId, t_Status status)
        {
            ((IBLLSBPermissionCustomerData)permission).VerifyPermissionDirect((DALExecuteArgs)args, user, customerId, status);
        }

        internal static void UpdateOutStockHeader(object dal, object args, t_BigID outStockHeaderNo, t_nDesc billCoding, t_DTSmall billDate, t_nDesc description, t_nDesc billCode, t_nDesc actualAddress, t_nDesc outStockDescription, t_nDesc detailedFreight)
        {
            ((IDALSMInvoiceOutStockHeader)dal).DALSMInvoiceOutStockHeader_Update((DALExecuteArgs)args, outStockHeaderNo, billCoding, billDate, description, billCode, actualAddress, outStockDescription, detailedFreight);
        }

        internal static object GetInvoiceOutStockHeader(object dal, object args, t_BigID outStockHeaderNo)
        {
            return ((IDALSMInvoiceOutStockHeader)dal).DALSMInvoiceOutStockHeader_GetInvoiceOutStockHeader((DALExecuteArgs)args, outStockHeaderNo);
        }

        internal static object GetInvoiceOutStockDetail2(object dal, object args, t_BigID outStockHeaderNo)
        {
            return ((IDALSMInvoiceOutStockHeader)dal).GetInvoiceOutStockDetail((DALExecuteArgs)args, outStockHeaderNo);
        }

        internal static object GetInvoiceOutStockDetail3(object dal, object args, t_BigID outStockHeaderNo)
        {
            return ((IDALSMInvoiceOutStockHeader)dal).GetInvoiceOutStockDetail((DALExecuteArgs)args, outStockHeaderNo);
        }

        internal static object GetOutStockMinVersionDoneTime2(object dal, object args, string invoiceDetailIDs, t_BigID outStockHeaderNo)
        {
            return ((IDALSMInvoiceOutStockHeader)dal).GetOutStockMinVersionDoneTime((DALExecuteArgs)args, invoiceDetailIDs, outStockHeaderNo);
        }

        internal static void UnsubmitHeader(object dal, object args, t_BigID sessionID, t_nUser loginName, t_BigID outStockHeaderNo)
        {
            ((IDALSMInvoiceOutStockHeader)dal).DALSMInvoiceOutStockHeader_UnSubmit((DALExecuteArgs)args, sessionID, loginName, outStockHeaderNo);
        }

        internal static void CallApprove(object dal, object args, t_BigID sessionID, t_nUser loginName, t_BigID outStockHeaderNo)
        {
            ((IDALSMInvoiceOutStockHeader)dal).DALSMInvoiceOutStockHeader_Approve((DALExecuteArgs)args, sessionID, loginName, outStockHeaderNo);
        }

        internal static void UpdateSnStatus(object dal, object args, t_BigID outStockHeaderNo, t_Status status)
        {
            ((IDALSMInvoiceOutStockHeader)dal).DALSMInvoiceOutStockHeader_UpdateSNCodeOutStockStatus((DALExecuteArgs)args, outStockHeaderNo, status);
        }

        internal static void UpdatePlanTimeOnUnsubmit(object dal, object args, t_BigID invoiceDetailID, t_DTSmall minBillDate)
        {
            ((IDALSMInvoiceDetail)dal).UpdateOutStockPlanTimeByOutStockBillUnSubmit((DALExecuteArgs)args, invoiceDetailID, minBillDate);
        }

        internal static void UndoOutStockFact(object dal, object args, t_BigID invoiceDetailID, t_ID frame, t_ID fan, t_ID glass, t_ID board, t_ID waist, t_ID fitting, t_ID other)
        {
            ((IDALSMInvoiceDetail)dal).UnOutStockFact((DALExecuteArgs)args, invoiceDetailID, frame, fan, glass, board, waist, fitting, other);
        }

        internal static void CallOutStock(object dal, object args, t_BigID sessionID, t_BigID invoiceDetailID, t_Status inStockStatus, t_Qty inStockedQty, t_Status outStockStatus, t_Qty outStockedQty)
        {
            ((IDALSMInvoiceDetail)dal).OutStock((DALExecuteArgs)args, sessionID, invoiceDetailID, inStockStatus, inStockedQty, outStockStatus, outStockedQty);
        }

        internal static void CallAutoComplete(object dal, object args, t_BigID invoiceNo, t_Bool isCompleted)
        {
            ((IDALSMInvoiceHeader)dal).AutoComplete((DALExecuteArgs)args, invoiceNo, isCompleted);
        }

        internal static object GetDetailExFew(object dal, object args, t_BigID invoiceDetailID)
        {
            return ((IDALSMInvoiceDetailEX)dal).GetSMInvoiceDetailEXFew((DALExecuteArgs)args, invoiceDetailID);
        }

        internal static object GetDetailByDetailId(object dal, object args, t_BigID sessionID, t_BigID invoiceDetailID)
        {
            return ((IDALSMInvoiceDetail)dal).GetSMInvoiceDetailByInvoiceDetailID((DALExecuteArgs)args, sessionID, invoiceDetailID);
        }

        internal static object GetHeaderFew(object dal, object args, t_BigID invoiceNo)
        {
            return ((IDALSMInvoiceHeader)dal).GetSMInvoiceHeaderFew((DALExecuteArgs)args, invoiceNo);
        }

        internal static int ToInt(object value)
        {
            return Convert.ToInt32(value);
        }
    }
}
