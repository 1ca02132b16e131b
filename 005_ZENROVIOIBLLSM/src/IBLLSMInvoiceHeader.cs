/*
 * Declares three invoice-level operations, each keyed by InvoiceNo; only UnAllowProduce also takes
 * a SessionID, and BillAutoComplete matches the detail interface's method of that name.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IBLLSM
{
    /// <summary>
    /// 提供接口IBLLSMInvoiceHeader的定义
    /// </summary>
    public interface IBLLSMInvoiceHeader
    {
        void VerifyBillIsVersionDone(DALExecuteArgs args,
                                     t_BigID InvoiceNo);

        void UnAllowProduce(DALExecuteArgs args,
                            t_BigID SessionID,
                            t_BigID InvoiceNo);

        void BillAutoComplete(DALExecuteArgs args,
                              t_BigID InvoiceNo);
    }
}
