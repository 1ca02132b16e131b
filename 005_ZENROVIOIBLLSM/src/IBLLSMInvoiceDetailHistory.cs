/*
 * Declares one method taking an invoice detail ID and a ModifyBillHeaderID, the kind of ID
 * IBLLSMModifyBillHeader.Insert returns.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IBLLSM
{
    /// <summary>
    /// 提供接口IBLLSMInvoiceDetailHistory的定义
    /// </summary>
    public interface IBLLSMInvoiceDetailHistory
    {
        void InsertSourceDetail(DALExecuteArgs args,
                                t_BigID InvoiceDetailID,
                                t_BigID ModifyBillHeaderID);
    }
}
