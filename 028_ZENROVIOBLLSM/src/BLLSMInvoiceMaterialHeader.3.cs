/*
 * Reverses the bill-version-done step for one invoice. It reads the invoice header, checks the
 * caller's customer permission and the header's state flags, and rejects the request if stock
 * bills or receipts already exist. It then runs the bill-level unsubmit verification, calls the
 * InvoiceContext unsubmit inside a transaction, and starts the auto refresh afterwards. The
 * InvoiceContext built at the start carries the invoice id through every step.
 */
using System;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALSM;
using System.Data;
using ZENROVIO.BLLSM;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLSBBase;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceMaterialHeader : BLLObjectBase
    {
        /// <summary>
        /// Signals each rejection by throwing a plain Exception with a message, so none of the
        /// later steps run once a check fails.
        /// </summary>
        public void SMInvoiceMaterialHeader_UnBillVersionDone(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            // The context is owned by this object and keyed by InvoiceNo, and its RunUnsubmit
            // later becomes the transaction body.
            InvoiceContext tContext = new InvoiceContext();
            tContext.Owner = this;
            tContext.InvoiceId = InvoiceNo;
            t_Amount tOriginalInvoiceAmount = new t_Amount(0m);
            t_BigID CustomerVID = new t_BigID();
            t_ID BillClassID = new t_ID();
            t_Bool tBillIsDone = new t_Bool();
            t_Status tApproveStatus = new t_Status();
            t_Bool tIsCompleted = new t_Bool();
            t_Bool tIsCanceled = new t_Bool();
            t_nUser tUser = new t_nUser((string)GetLoginName(args));
            t_Status tStatus = new t_Status();
            t_Status tPreferenceBill = new t_Status();
            t_Status tInvoiceHeaderType = new t_Status();

            using (DataTable tDataTable = (DataTable)GetInvoiceHeaderFew(mSMInvoiceHeader, args, tContext.InvoiceId))
            {
                // With no header row, every check in this block is skipped and the flags keep
                // their default values, so control continues to the receipt check.
                if (tDataTable.Rows.Count > 0)
                {
                    DataRow tRow = tDataTable.Rows[0];
                    VerifyCustomerPermission(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(tRow["CustomerNCodeID"]), new t_Status((byte)4));

                    if (tRow["OriginalInvoiceAmount"] != DBNull.Value && tRow["OriginalInvoiceAmount"].ToString().TrimEnd() != "")
                        tOriginalInvoiceAmount.Value = Convert.ToDecimal(tRow["OriginalInvoiceAmount"]);
                    CustomerVID.Value = tRow["CustomerNCodeID"] == DBNull.Value ? 0L : Convert.ToInt64(tRow["CustomerNCodeID"]);

                    // A null or blank column counts as 0, so only a non-zero value triggers the
                    // guards below. For example, "1 " trims to 1, which causes a rejection.
                    int tIsAllowOutStock = Convert.ToInt32(tRow["IsAllowOutStock"] == DBNull.Value || tRow["IsAllowOutStock"].ToString().TrimEnd() == "" ? "0" : tRow["IsAllowOutStock"].ToString().TrimEnd());
                    int tApproveStatusValue = Convert.ToInt32(tRow["ApproveStatus"] == DBNull.Value || tRow["ApproveStatus"].ToString().TrimEnd() == "" ? "0" : tRow["ApproveStatus"].ToString().TrimEnd());
                    int tBillVersionDone = Convert.ToInt32(tRow["BillVersionDone"] == DBNull.Value || tRow["BillVersionDone"].ToString().TrimEnd() == "" ? "0" : tRow["BillVersionDone"].ToString().TrimEnd());
                    if (tRow["ReApproved"] != DBNull.Value && tRow["ReApproved"].ToString().TrimEnd() != "")
                        Convert.ToInt32(tRow["ReApproved"].ToString().TrimEnd());

                    // The three guards allow the reversal only when IsAllowOutStock is 0,
                    // ApproveStatus is 0, and BillVersionDone is non-zero.
                    if (tIsAllowOutStock != 0)
                    {
                        throw new Exception("该订单已允许发货，无法进行反磅码通知！");
                    }
                    if (tApproveStatusValue != 0)
                    {
                        throw new Exception("该订单已磅码确认，无法进行反磅码通知！");
                    }
                    if (tBillVersionDone == 0)
                    {
                        throw new Exception("该订单未磅码通知，无法进行反磅码通知！");
                    }

                    // These flags are copied as typed values for UnsubmitBillVerify. Null columns
                    // leave the defaults in place.
                    if (tRow["BDBillClassID"] != DBNull.Value)
                        BillClassID.SetValueWithObject(tRow["BDBillClassID"]);
                    if (tRow["BillVersionDone"] != DBNull.Value)
                        tBillIsDone.SetValueWithObject(tRow["BillVersionDone"]);
                    if (tRow["ApproveStatus"] != DBNull.Value)
                        tApproveStatus.SetValueWithObject(tRow["ApproveStatus"]);
                    if (tRow["IsCompleted"] != DBNull.Value)
                        tIsCompleted.SetValueWithObject(tRow["IsCompleted"]);
                    if (tRow["IsCanceled"] != DBNull.Value)
                        tIsCanceled.SetValueWithObject(tRow["IsCanceled"]);
                    // Unlike the columns above, these three are read without a DBNull check.
                    tStatus.SetValueWithObject(tRow["InvoiceInStockStatus"]);
                    tPreferenceBill.SetValueWithObject(tRow["PreferenceBill"]);
                    tInvoiceHeaderType.SetValueWithObject(tRow["InvoiceHeaderType"]);
                }
            }

            // Only headers whose type is 1 and whose preference bill is 4 are checked for existing
            // stock bills of class 101 or 121.
            if (tInvoiceHeaderType.Value == 1 && tPreferenceBill.Value == 4)
            {
                if (StockBillExists(mSMInvoiceHeader, args, tContext.InvoiceId, new t_ID(101)))
                {
                    throw new Exception("该生产订单已经生产入库，无法进行反磅码通知！");
                }
                if (StockBillExists(mSMInvoiceHeader, args, tContext.InvoiceId, new t_ID(121)))
                {
                    throw new Exception("该生产订单已经生成生产领料单，无法进行反磅码通知！");
                }
            }

            // Any receive-detail row blocks the reversal, and the error message includes the
            // invoice id.
            if (((DataTable)GetReceiveDetail(mSMInvoiceHeader, args, tContext.InvoiceId)).Rows.Count > 0)
            {
                throw new Exception("订单[" + tContext.InvoiceId.Value + "]已生成收款单，此操作取消！");
            }

            // The bill-level verification runs before the transaction, so a failure here leaves
            // the data untouched.
            UnsubmitBillVerify(mBDBill, args, SessionID, tUser, BillClassID, tBillIsDone, tApproveStatus, tIsCompleted, tIsCanceled);
            DBHelper.ExecInTransDelegate f = new DBHelper.ExecInTransDelegate(tContext.RunUnsubmit);
            ExecuteInTransaction(args, f);
            // The refresh is started only after ExecuteInTransaction returns. It uses an empty id
            // and status 0.
            StartAutoFlesh(mBLLAutoFlesh, args, tContext.InvoiceId, new t_BigID(), new t_Status((byte)0));
        }
    }
}
