/*
 * SubmitModify takes an InvoiceDetailID and InvoiceNo and returns a ModifyBillDetailID as out;
 * CancelModify takes only the InvoiceDetailID.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSM
{
    public interface IDALSMModifyBillDetail
    {
        void SubmitModify(DALExecuteArgs args, out t_BigID ModifyBillDetailID, t_BigID InvoiceDetailID, t_BigID InvoiceNo);
        void CancelModify(DALExecuteArgs args, t_BigID InvoiceDetailID);
    }
}
