using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;

namespace ZENROVIO.BLLSM
{
    /// <summary>The approving roles of a change request, as VerifyApprovePermission and Approve number them
    /// (0 production, 1 finance, 2 stock); the notice names are the same roles.</summary>
    internal enum ApprovalRole
    {
        ProduceApprove = 0,
        FinanceApprove = 1,
        StockApprove = 2,
        Producer = ProduceApprove,
        Receiver = FinanceApprove,
        Stocker = StockApprove,
    }

    /// <summary>The stage a change-request notice is composed for (Apply passes 0).</summary>
    internal enum ApplyStage
    {
        Apply = 0,
        Approve = 1,
    }

    /// <summary>The helpers of BLLSMModifyBillHeader that its pieces call and no piece declares: the SM DAL
    /// objects, and pass-throughs to the DAL methods of those names.</summary>
    public partial class BLLSMModifyBillHeader
    {
        private sealed partial class BeginModifyState
        {
            public BLLSMModifyBillHeader HeaderModifier;
            public t_BigID HeaderId;
            public t_BigID DetailId;
            public IDALSMInvoiceDetail DetailAccess;
            public IBLLSMInvoiceDetailHistory HistoryAccess;
        }

        internal static object CreateModifyBillHeaderDal() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMModifyBillHeader(); }
        internal static IDALSMInvoiceDetail CreateInvoiceDetailDal() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetail(); }
        internal static IDALSMInvoiceDetailHistory CreateInvoiceDetailHistoryDal() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetailHistory(); }
        private object CreateDALInstanceByID() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetail(); }

        private static object GetInvoiceHeaderDetailFew(object dal, DALExecuteArgs args, t_BigID sessionID, t_BigID invoiceDetailID)
        {
            return ((IDALSMInvoiceDetail)dal).GetSMInvoiceHeaderDetailFew(args, sessionID, invoiceDetailID);
        }

        private static object GetInvoiceDetailByDetailIdFew(object dal, DALExecuteArgs args, t_BigID sessionID, t_BigID invoiceDetailID)
        {
            return ((IDALSMInvoiceDetail)dal).GetSMInvoiceDetailByInvoiceDetailIDFew(args, sessionID, invoiceDetailID);
        }

        private static object GetInvoiceDetailByDetailId(object dal, DALExecuteArgs args, t_BigID sessionID, t_BigID invoiceDetailID)
        {
            return ((IDALSMInvoiceDetail)dal).GetSMInvoiceDetailByInvoiceDetailID(args, sessionID, invoiceDetailID);
        }

        private static object FetchHistoryDetail(object dal, DALExecuteArgs args, t_BigID modifyBillHeaderID)
        {
            return ((IDALSMInvoiceDetailHistory)dal).GetHistoryDetail(args, modifyBillHeaderID);
        }

        private static void ChangeInvoiceModifyStatus(object dal, DALExecuteArgs args, t_BigID invoiceDetailID, t_Status status, t_BigID currentModifyBillDetailID)
        {
            ((IDALSMInvoiceDetail)dal).ChangeModifyStatus(args, invoiceDetailID, status, currentModifyBillDetailID);
        }

        private static object FetchHeader(object dal, DALExecuteArgs args, t_BigID modifyBillHeaderID)
        {
            return ((IDALSMModifyBillHeader)dal).GetHeader(args, modifyBillHeaderID);
        }

        private static void SendModifyInform(object dal, DALExecuteArgs args, t_BigID modifyBillHeaderID, t_BigID receiverID, t_Desc message)
        {
            ((IDALSMModifyBillHeader)dal).SendModifyInformMessage(args, modifyBillHeaderID, receiverID, message);
        }

        private static void UpdateModifyTimes(object dal, DALExecuteArgs args, t_BigID invoiceDetailID)
        {
            ((IDALSMModifyBillHeader)dal).SetModifyTimes(args, invoiceDetailID);
        }
    }
}
