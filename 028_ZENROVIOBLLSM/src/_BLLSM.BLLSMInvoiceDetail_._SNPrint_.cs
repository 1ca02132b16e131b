/*
 * Sends a print request for every invoice detail ID listed in a table, one call per row, in row
 * order.
 */
#pragma warning disable 1591

namespace ZENROVIO.BLLSM
{
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;
    
    
    public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSM.IBLLSMInvoiceDetail
    {
        
        /// <summary>
        /// 打印订单明细
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SNPrint(ZENROVIO.DALProfile.DALExecuteArgs args , t_Table DTDetail)
        {
            /* Method Body */
            t_BigID InvoiceDetailID = default(t_BigID);
            // The using block disposes the table obtained from DTDetail.Value once the loop ends,
            // even if a print call throws. An empty table prints nothing.
            using (DataTable DT = DTDetail.Value)
            {
                foreach (DataRow r in DT.Rows)
                {
                    // One t_BigID is reused for every row; each row overwrites it before the
                    // print call.
                    InvoiceDetailID.SetValueWithObject(r["InvoiceDetailID"]);
                    InvokePrintSn(this.mSMInvoiceDetail , args , InvoiceDetailID);
                }
            }
        }
    }
}
#pragma warning restore 1591
