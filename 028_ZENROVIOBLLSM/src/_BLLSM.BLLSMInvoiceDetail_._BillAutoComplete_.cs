/*
 * Recomputes an invoice's completion state, then hands the resulting auto-complete flag to the
 * header-side auto-complete step for the same invoice number.
 */
#pragma warning disable 1591

namespace ZENROVIO.BLLSM
{
    using System.Runtime.CompilerServices;
    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;
    
    
    public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSM.IBLLSMInvoiceDetail
    {
        
        /// <summary>
        /// 判断订单是否应该自动完成
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BillAutoComplete(ZENROVIO.DALProfile.DALExecuteArgs args , t_BigID InvoiceNo)
        {
            /* Method Body */
            t_Bool IsAutoComplete;
            InvoiceCompletion.CompletionUpdater.RefreshInvoiceCompletion(args , InvoiceNo , out IsAutoComplete);
            // This must follow the refresh call, because IsAutoComplete has no value until
            // RefreshInvoiceCompletion sets it as an out argument.
            InvokeAutoCompleteHeader(mSMInvoiceHeader , args , InvoiceNo , IsAutoComplete);
        }
    }
}
#pragma warning restore 1591
