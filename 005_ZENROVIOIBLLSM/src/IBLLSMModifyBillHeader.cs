/*
 * Insert takes an InvoiceDetailID and returns a ModifyBillHeaderID through an out parameter.
 * Delete, ChangeModifyStatus, ChangeModifyStatusToApply and SaveDiffValue take that ID as input.
 * The two Verify methods instead start from a detail ID or an invoice number.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IBLLSM
{
    /// <summary>
    /// 提供接口IBLLSMModifyBillHeader的定义
    /// </summary>
    public interface IBLLSMModifyBillHeader  
    {        
        void Insert(DALExecuteArgs args,
                    t_BigID InvoiceDetailID,
                    out t_BigID ModifyBillHeaderID);

        void Delete(DALExecuteArgs args,
                    t_BigID ModifyBillHeaderID);

        void ChangeModifyStatus(DALExecuteArgs args,
                                t_BigID ModifyBillHeaderID,
                                t_Status BillModifyStatus);

        /// <summary>
        /// Takes the applyer both as an ID and as a user name, plus three separate approval flags
        /// for producer, stocker and receiver.
        /// </summary>
        void ChangeModifyStatusToApply(DALExecuteArgs args,
                                       t_BigID ModifyBillHeaderID,
                                       t_BigID ApplyerID,
                                       t_nUser ModifyApplyer,
                                       t_Bool IsNeedProducerApprove,
                                       t_Bool IsNeedStockerApprove,
                                       t_Bool IsNeedReceiverApprove);

        void SaveDiffValue(DALExecuteArgs args,
                           t_BigID ModifyBillHeaderID,
                           t_nDesc ModifyDiffValue);
       
        void VerifyBillIsModify(DALExecuteArgs args,
                                t_BigID InvoiceDetailID);
        
        void VerifyIfExistsDetailModifing(DALExecuteArgs args,
                                          t_BigID InvoiceNo);
    }
}
