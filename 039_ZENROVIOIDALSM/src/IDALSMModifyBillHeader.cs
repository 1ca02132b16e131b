/*
 * Declares data access for bill-modify headers keyed by ModifyBillHeaderID, which InsertHeader
 * returns through an out parameter for an InvoiceDetailID. Status changes, approvals, diff values
 * and inform messages take that key, while user lookups take a UserID or no key.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSM
{
    public interface IDALSMModifyBillHeader
    {
        void InsertHeader(DALExecuteArgs args, out t_BigID ModifyBillHeaderID, t_BigID InvoiceDetailID);
        void DeleteHeader(DALExecuteArgs args, t_BigID ModifyBillHeaderID);
        DataTable GetHeader(DALExecuteArgs args, t_BigID ModifyBillHeaderID);
        void ChangeModifyStatus(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_Status BillModifyStatus);
        /// <summary>
        /// Takes the applyer both as ApplyerID and as ModifyApplyer, plus three t_Bool flags, one
        /// for each approver group named in them.
        /// </summary>
        void ChangeModifyStatusToApply(DALExecuteArgs args, t_BigID ModifyBillHeaderID,t_BigID  ApplyerID,t_nUser ModifyApplyer, t_Bool IsNeedProducerApprove, t_Bool IsNeedStockerApprove, t_Bool IsNeedReceiverApprove);
        DataTable GetSBUser(DALExecuteArgs args, t_BigID UserID);
        /// <summary>
        /// One call carries the verdict in IsPass, an explanation, three description texts and the
        /// t_Status ApproverOjbect alongside the approving UserID.
        /// </summary>
        void Approve(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_BigID UserID, t_nDesc ApproveExplain, t_nDesc ApproveDescription1, t_nDesc ApproveDescription2, t_nDesc ApproveDescription3, t_Bool IsPass, t_Status ApproverOjbect);
        DataTable GetEmployer(DALExecuteArgs args, t_BigID NCodeItemID);
        void SendModifyInformMessage(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_BigID ReceiverID, t_Desc ModifyMessage);
        DataTable GetAllUser(DALExecuteArgs args);
        void SetModifyInformReaded(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_BigID UserID);
        void SetModifyTimes(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetModifyInformByUser(DALExecuteArgs args, t_BigID UserID);
        void SaveDiffValue(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_nDesc ModifyDiffValue);
    }
}
