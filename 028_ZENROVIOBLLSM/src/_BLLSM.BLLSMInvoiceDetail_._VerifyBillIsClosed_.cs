/*
 * Throws when an invoice detail is already closed. It uses the same lookup and IsClosed reading as
 * DetailClose, but without the permission check or any change.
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
        /// 验证生产单是否已关闭
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void VerifyBillIsClosed(ZENROVIO.DALProfile.DALExecuteArgs args , t_BigID InvoiceDetailID)
        {
            /* Method Body */
            DataTable DT = (System.Data.DataTable)(QueryInvoiceDetailsByIds(mSMInvoiceDetail , args , 
                        default(t_BigID) , 
                        InvoiceDetailID));
            // A detail ID with no matching row passes the check instead of failing.
            if (DT.Rows.Count <= 0)
            {
                return;
            }
            DataRow R = ((DataRow)(DT.Rows[0]));
            t_Bool IsClosed = default(t_Bool);
            // A database null is taken as 0, so a detail with no recorded flag counts as open.
            if ((R["IsClosed"]) != System.DBNull.Value)
            {
                IsClosed.Value = ToByteValue(R["IsClosed"]);
            }
            else
            {
                IsClosed.Value = 0;
            }
            string CustomBrand = (string)TrimEndChars((R["CustomBrand"]).ToString() , new char[0]);
            IsClosed.IsNullToZero();
            // Only 1 counts as closed; the message names the detail by its CustomBrand text.
            if (IsClosed.Value == 1)
            {
                throw new Exception((("生产单[" 
                                + (CustomBrand + "]已关闭！本次操作被取消！"))));
            }
        }
    }
}
#pragma warning restore 1591
