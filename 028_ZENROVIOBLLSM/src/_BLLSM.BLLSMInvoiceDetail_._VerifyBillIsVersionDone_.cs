/*
 * Throws when an invoice header has either of its two version-done flags set, naming the invoice
 * by its BillCoding. A missing header row passes silently.
 */
#pragma warning disable 1591

namespace ZENROVIO.BLLSM
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;
    
    
    public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSM.IBLLSMInvoiceDetail
    {
        
        /// <summary>
        /// 验证单据正在审核
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void VerifyBillIsVersionDone(ZENROVIO.DALProfile.DALExecuteArgs args , t_BigID InvoiceNo)
        {
            /* Method Body */
            t_Status BillVersionDone1 = default(t_Status);
            t_Status BillVersionDone2 = default(t_Status);
            // The using block disposes the header table whether the check passes or throws.
            using (DataTable DT = (System.Data.DataTable)(QueryInvoiceHeader(mSMInvoiceHeader , args , InvoiceNo)))
            {
                if (DT.Rows.Count > 0)
                {
                    DataRow R = ((DataRow)(DT.Rows[0]));
                    string BillCoding = (string)TrimEndChars((R["BillCoding"]).ToString() , new char[0]);
                    BillVersionDone1.SetValueWithObject(R["BillVersionDone1"]);
                    BillVersionDone2.SetValueWithObject(R["BillVersionDone2"]);
                    // Null flags become 0 here, so a header with no recorded flag value is treated
                    // as not set.
                    BillVersionDone1.IsNullToZero();
                    BillVersionDone2.IsNullToZero();
                    // One flag at 1 is enough. For example, flags 0 and 1 throw, while 0 and 0, or
                    // values other than 1, let the call return.
                    if ((BillVersionDone1.Value == 1) || (BillVersionDone2.Value == 1))
                    {
                        throw new Exception((("订单[" 
                                        + BillCoding 
                                        + "]正在审核中，本次操作被取消！")));
                    }
                }
            }
        }
    }
}
#pragma warning restore 1591
