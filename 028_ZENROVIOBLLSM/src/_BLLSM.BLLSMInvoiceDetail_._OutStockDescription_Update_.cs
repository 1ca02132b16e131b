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
        /// 发货抓取-明细-备注
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OutStockDescription_Update(ZENROVIO.DALProfile.DALExecuteArgs args , t_BigID SessionID , t_nUser LoginName , t_BigID InvoiceDetailID , t_nDesc OutStockDescription)
        {
            /* Method Body */
            InvokeUpdateOutStockDescription(this.mSMInvoiceDetail , args , SessionID , LoginName , InvoiceDetailID , 
                        OutStockDescription);
        }
        /// <summary>
        /// 发货抓取-明细-取消全部本次发货
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelAllOutStock(ZENROVIO.DALProfile.DALExecuteArgs args , t_BigID InvoiceDetailID)
        {
            /* Method Body */
            InvokeCancelAllOutStock(this.mSMInvoiceDetail , args , InvoiceDetailID);
        }
    }
}
#pragma warning restore 1591
