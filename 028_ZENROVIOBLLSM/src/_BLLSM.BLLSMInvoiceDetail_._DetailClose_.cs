/*
 * Closes or reopens a single invoice detail after three gates: the detail must exist, the login
 * user must pass a customer permission check, and its IsClosed flag must be in the opposite state.
 * Both methods read the row through the same query, then hand the actual change to
 * InvokeCloseDetail or InvokeUnCloseDetail.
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
        /// 生产单关闭
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DetailClose(ZENROVIO.DALProfile.DALExecuteArgs args , t_BigID InvoiceDetailID , t_nDesc CloseReason , t_nUser ClosedBy , t_Amount CloseAdjustAmount)
        {
            /* Method Body */
            DataTable DT = (System.Data.DataTable)(QueryInvoiceDetailsByIds(mSMInvoiceDetail , args , 
                        default(t_BigID) , 
                        InvoiceDetailID));
            // An unknown detail ID is ignored silently: nothing is checked, closed or thrown.
            if (DT.Rows.Count <= 0)
            {
                return;
            }
            DataRow R = ((DataRow)(DT.Rows[0]));
            // Permission is checked against the row's customer with status code 4 for closing;
            // DetailUnClose passes 5 instead.
            VerifyCustomerPermission(mSBPermissionCustomerData , args , new t_nUser(((string)GetLoginName(args))) , 
                        new t_BigID(R["CustomerNCodeID"]) , 
                        new t_Status(new System.Nullable<byte>((byte)4)));
            t_Bool IsClosed = default(t_Bool);
            // A database null is read as 0, that is, not closed.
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
            // Only the value 1 blocks closing; the error message names the detail by its
            // CustomBrand text, and the close call is never reached.
            if (IsClosed.Value == 1)
            {
                throw new Exception((("生产单[" 
                                + (CustomBrand + "]已关闭！本次操作被取消！"))));
            }
            // The reason, user and adjustment amount reach the close call only after every check
            // above has passed.
            InvokeCloseDetail(mSMInvoiceDetail , args , InvoiceDetailID , CloseReason , ClosedBy , CloseAdjustAmount);
        }
        /// <summary>
        /// 生产单取消关闭
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DetailUnClose(ZENROVIO.DALProfile.DALExecuteArgs args , t_BigID InvoiceDetailID , t_nDesc CloseReason , t_nUser ClosedBy)
        {
            /* Method Body */
            DataTable DT = (System.Data.DataTable)(QueryInvoiceDetailsByIds(mSMInvoiceDetail , args , 
                        default(t_BigID) , 
                        InvoiceDetailID));
            if (DT.Rows.Count <= 0)
            {
                return;
            }
            DataRow R = ((DataRow)(DT.Rows[0]));
            VerifyCustomerPermission(mSBPermissionCustomerData , args , new t_nUser(((string)GetLoginName(args))) , 
                        new t_BigID(R["CustomerNCodeID"]) , 
                        new t_Status(new System.Nullable<byte>((byte)5)));
            t_Bool IsClosed = default(t_Bool);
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
            // Reopening is refused only when the flag is 0, so a row whose IsClosed was null is
            // also refused.
            if (IsClosed.Value == 0)
            {
                throw new Exception((("生产单[" 
                                + (CustomBrand + "]未关闭！本次操作被取消！"))));
            }
            InvokeUnCloseDetail(mSMInvoiceDetail , args , InvoiceDetailID);
        }
    }
}
#pragma warning restore 1591
