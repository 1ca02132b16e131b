/*
 * Asks mIBLLBDNCode whether a product code item is forbidden and, if so, throws an error naming
 * the item.
 */
#pragma warning disable 1591

namespace ZENROVIO.BLLSM
{
    using System;
    using System.Runtime.CompilerServices;
    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;
    
    
    public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSM.IBLLSMInvoiceDetail
    {
        
        /// <summary>
        /// 验证产品编码是否已禁用
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void VerifyNCodeIsForbid(ZENROVIO.DALProfile.DALExecuteArgs args , t_BigID NCodeItemID)
        {
            /* Method Body */
            t_Bool IsForbid = default(t_Bool);
            t_nDesc NCodeItemName = default(t_nDesc);
            // Both the item name and the forbid flag come back as out arguments, so the message
            // can name the item without a second lookup.
            mIBLLBDNCode.VerifyIfForbid(args , NCodeItemID , out NCodeItemName , out IsForbid);
            if (ToBool(IsForbid.Value))
            {
                throw new Exception((("[" 
                            + ((string)TrimEndChars(NCodeItemName.Value , new char[0])) 
                            + "]已禁用！操作失败！")));
            }
        }
    }
}
#pragma warning restore 1591
