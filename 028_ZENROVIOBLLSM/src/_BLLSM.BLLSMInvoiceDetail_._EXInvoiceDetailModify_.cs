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
        /// 商业订单EX修订
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EXInvoiceDetailModify(ZENROVIO.DALProfile.DALExecuteArgs args , t_BigID InvoiceDetailID , t_nDesc FieldName , t_nDesc FieldValue)
        {
            /* Method Body */
            InvokeModifyExInvoiceDetail(this.mSMInvoiceDetail , args , InvoiceDetailID , FieldName , FieldValue);
        }
    }
}
#pragma warning restore 1591
