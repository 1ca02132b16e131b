using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLBD;
using ZENROVIO.IDALSM;

namespace ZENROVIO.BLLSM
{
    /// <summary>The stock states the out-stock approval compares against.</summary>
    internal enum EnumInventoryStatus
    {
        InTransit,
    }

    /// <summary>The optional database steps the out-stock approve/un-approve (.2) runs when they are set; no
    /// file sets them, so they stay null and the approval skips them, as its null checks allow.</summary>
    public partial class BLLSMInvoiceOutStockHeader
    {
        private Func<DALExecuteArgs, t_BigID, string> DB_GetSMStockStatusBySMInvoiceOutStockHeader = null;
        private Action<DALExecuteArgs, t_BigID, t_nUser, t_BigID> DB_AuditSMStockEx = null;
        private Action<DALExecuteArgs, t_BigID, t_BigID> DB_DealSMQualificationFailProcess = null;
        private Action<DALExecuteArgs, t_BigID, t_nUser, t_BigID> DB_InsertCSTCostDetailBySMMain = null;
        private Action<DALExecuteArgs, t_BigID, t_nUser, t_BigID> DB_UnApproveSMStockEx = null;
        private Action<DALExecuteArgs, t_BigID, t_BigID> DB_RollBackSMCapacityEx = null;
        private Action<DALExecuteArgs, t_BigID, t_nUser, t_BigID> DB_AfterUnApproveUpdateStatusForOrderSM = null;
        private Action<DALExecuteArgs, t_BigID, t_nUser, t_BigID> DB_AfterUnApproveUpdateStatusForOrderSMByOrderIDEX = null;
    }

    /// <summary>Members the out-stock approve piece (.2) calls under names the interfaces do not hold: the ones
    /// the interfaces hold under another name go there; those no file holds refuse.</summary>
    internal static class SMOutStockOtherNames
    {
        public static DataTable GetSMInvoiceOutStockHeader(this IDALSMInvoiceOutStockHeader dal, DALExecuteArgs args, t_BigID outStockHeaderNo) { return dal.DALSMInvoiceOutStockHeader_GetInvoiceOutStockHeader(args, outStockHeaderNo); }
        public static DataTable GetSMInvoiceOutStockDetail(this IDALSMInvoiceOutStockHeader dal, DALExecuteArgs args, t_BigID outStockHeaderNo) { return dal.GetInvoiceOutStockDetail(args, outStockHeaderNo); }
        public static DataTable GetSMInvoiceDetail(this IDALSMInvoiceDetail dal, DALExecuteArgs args, t_BigID sessionID, t_BigID invoiceDetailID) { return dal.GetSMInvoiceDetailByInvoiceDetailID(args, sessionID, invoiceDetailID); }
        public static DataTable FindBillCoding(this IBLLBDBillCoding billCoding, DALExecuteArgs args, t_ID billClassID) { return billCoding.GetBDBillClass(args, billClassID); }

        public static void FinishSMInvoiceOutStockHeader(this IDALSMInvoiceOutStockHeader dal, DALExecuteArgs args, params object[] values) { throw new NotSupportedException("Finishing an out-stock bill in this form is not available: no statement for it exists."); }
        public static void UnFinishSMInvoiceOutStockHeader(this IDALSMInvoiceOutStockHeader dal, DALExecuteArgs args, params object[] values) { throw new NotSupportedException("Reversing an out-stock bill in this form is not available: no statement for it exists."); }
        public static void UpdateSMinvoiceOutStockOnCST(this IDALSMInvoiceOutStockHeader dal, params object[] values) { throw new NotSupportedException("The out-stock cost update is not available: no statement for it exists."); }
        public static void UpdateSMInvoiceUnApprove(this IDALSMInvoiceOutStockHeader dal, params object[] values) { throw new NotSupportedException("The sales order update on out-stock un-approve is not available: no statement for it exists."); }
        public static DataTable GetSMInvoiceDetail(this IDALSMInvoiceOutStockHeader dal, DALExecuteArgs args, t_BigID outStockHeaderNo) { throw new NotSupportedException("The sales order lines of an out-stock bill are not available in this form: no query for them exists."); }
        public static DataTable GetSMStockOutBySN(this IDALSMInvoiceOutStockHeader dal, DALExecuteArgs args, t_BigID invoiceDetailID, string snCodes) { throw new NotSupportedException("Out-stock bills by serial number are not available: no query for them exists."); }
        public static void InsertSMInvoiceOutStockHeaderMatch(this IDALSMInvoiceOutStockHeader dal, DALExecuteArgs args, t_BigID outStockHeaderNo, t_Table details) { throw new NotSupportedException("Generating an out-stock bill's lines is not available: no statement for it exists."); }
        public static DataTable GetSMInvoiceOutStockDetailSN(this IDALSMInvoiceOutStockDetailSN dal, DALExecuteArgs args, t_BigID sessionID, t_nDesc snCode) { throw new NotSupportedException("Out-stock serial numbers by code are not available in this form: no query for them exists."); }
        public static DataTable GetSMInvoiceOutStockDetailSN1(this IDALSMInvoiceOutStockDetailSN dal, DALExecuteArgs args, t_BigID outStockHeaderNo, t_BigID sessionID, t_nDesc keyName) { throw new NotSupportedException("An out-stock bill's serial numbers are not available in this form: no query for them exists."); }
    }
}
