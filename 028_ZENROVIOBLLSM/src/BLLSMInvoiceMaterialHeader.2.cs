/*
 * Deletes or finalises a single invoice header, and both paths follow the same order. Each one
 * loads the header row with GetInvoiceHeaderFew, checks the login user's customer permission
 * (status 5 for delete, 4 for finalising) and rejects the call on the row's flag columns. It then
 * hands the database work to a context object whose method runs through ExecuteInTransaction.
 * Deletion may instead cancel the invoice when the SMInvoiceDeleteType setting is 1. Finalising
 * also checks the detail rows, calls SubmitBillVerify before the transaction and StartAutoFlesh
 * after it.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 类说明：类BLLSMInvoiceMaterialHeader实现“BLL调用SQL工厂得到的返回”功能
    /// </summary>
    public partial class BLLSMInvoiceMaterialHeader : BLLObjectBase
    {
        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SMInvoiceMaterialHeader_Delete(DALExecuteArgs args, t_BigID SessionID,t_BigID InvoiceNo,t_Status PreferenceBillMaterial)
        {
            t_Bool lBool;
            t_SmallID lSmallID;
            DataTable lDataTable = null;
            int qBillVersionDone;
            int qApproveStatus;
            int qIsAllowOutStock;
            string qCreatedBy;
            // The context captures SessionID and InvoiceNo now, so the DeleteInvoice callback can
            // read them later inside the transaction.
            DeleteContext lContext = new DeleteContext();
            lContext.Owner = this;
            lContext.InvoiceNo = SessionID;
            lContext.DetailNo = InvoiceNo;

            // This runs before the try block, so if it throws, no table is loaded and nothing
            // needs disposing.
            VerifyInvoiceStatus(mSMInvoiceHeader, args, SessionID, InvoiceNo);

            try
            {
                lDataTable=(DataTable)GetInvoiceHeaderFew(mSMInvoiceHeader, args, InvoiceNo);
                // When no header row comes back, every check below is skipped and control goes
                // straight to the cancel-or-delete step.
                if (lDataTable.Rows.Count > 0)
                {
                    VerifyCustomerPermission(
                        mSBPermissionCustomerData
                        ,args
                        ,new t_nUser((String)GetLoginName(args))
                        ,new t_BigID(lDataTable.Rows[0]["CustomerNCodeID"])
                        ,new t_Status((byte)5)
                    );

                    // A null or blank column counts as 0, and trailing spaces are trimmed first,
                    // so "1 " gives 1. A non-numeric value makes Convert.ToInt32 throw a
                    // FormatException.
                    qBillVersionDone = lDataTable.Rows[0]["BillVersionDone"] == DBNull.Value || lDataTable.Rows[0]["BillVersionDone"].ToString().TrimEnd() == "" ? 0 : Convert.ToInt32(lDataTable.Rows[0]["BillVersionDone"].ToString().TrimEnd());
                    qApproveStatus = lDataTable.Rows[0]["ApproveStatus"] == DBNull.Value || lDataTable.Rows[0]["ApproveStatus"].ToString().TrimEnd() == "" ? 0 : Convert.ToInt32(lDataTable.Rows[0]["ApproveStatus"].ToString().TrimEnd());
                    qIsAllowOutStock = lDataTable.Rows[0]["IsAllowOutStock"] == DBNull.Value || lDataTable.Rows[0]["IsAllowOutStock"].ToString().TrimEnd() == "" ? 0 : Convert.ToInt32(lDataTable.Rows[0]["IsAllowOutStock"].ToString().TrimEnd());
                    qCreatedBy = lDataTable.Rows[0]["CreatedBy"].ToString().TrimEnd();
                    // The checks run in this order, so the first failing rule decides the message.
                    // For example, a user who is not the creator, on a row with BillVersionDone 0,
                    // gets the creator message. A row with BillVersionDone 1 skips the creator
                    // check but still fails on the last rule.
                    if (qBillVersionDone != 1 && (string)GetLoginName(args) != qCreatedBy) { throw new Exception("无法删除订单，只有当前单据创建人才允许删除。"); }
                    if (qIsAllowOutStock != 0) { throw new Exception("所选的订单已经允许发货，无法进行删除！"); }
                    if (qApproveStatus != 0) { throw new Exception("所选的订单已磅码确认，无法进行删除！"); }
                    if (qBillVersionDone != 0) { throw new Exception("所选的订单已磅码通知，无法进行删除！"); }
                }
            }
            finally 
            {
                // The finally block disposes the header table even when one of the rule exceptions
                // is thrown.
                if (lDataTable != null) { lDataTable.Dispose(); }
            }

            lBool = new t_Bool();

            // The config flag is read only after all row checks pass. The lSmallID output is not
            // used afterwards.
            mSBConfig.GetBool(args, SessionID, new t_Desc("SMInvoiceDeleteType"), out lBool, out lSmallID);
            ///判断是否允许作废
            if (lBool.Value == 1)
            {                
                // When the flag is 1, the invoice is cancelled instead of deleted, and the method
                // returns without starting a transaction.
                CancelInvoice(this.mSMInvoiceHeader, args, InvoiceNo);
                return ;
            }
            ///判断是否允许删除
            DBHelper.ExecInTransDelegate lked = new DBHelper.ExecInTransDelegate(lContext.DeleteInvoice);
            // DeleteInvoice runs inside the transaction, so its statements commit or fail
            // together.
            ExecuteInTransaction(args, lked);

            return;
        }


        /// <summary>
        /// 订单审核
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SMInvoiceMaterialHeader_BillVersionDone(DALExecuteArgs args,t_BigID SessionID ,t_BigID InvoiceNo)
        {
            DataTable lDataTable;
            DataTable lDetailTable = null;
            DataTable lCodingTable;
            Int32 qSMInvoiceType;

            t_Bool lIsCompleted, lIsCanceled, lBillVersionDone;
            DataRow ldr;
            t_nUser lUser;
            t_Status lApproveStatus;
            DBHelper.ExecInTransDelegate lked;
            // The context fields start empty (Amount 0, empty ids and text) and are filled from
            // the header row below, then consumed by RunWorkflow.
            BillVersionDoneContext lContext = new BillVersionDoneContext();
            lContext.Owner = this;
            lContext.InvoiceId = InvoiceNo;
            lContext.Amount = new t_Amount(0m);
            lContext.LimitVersionId = new t_BigID();
            lContext.BillCodingNo = new t_nDesc();
            lContext.RowId = new t_ID();
            lBillVersionDone = new t_Bool();
            lApproveStatus = new t_Status();
            lIsCompleted = new t_Bool();
            lIsCanceled = new t_Bool();
            lUser = new t_nUser((string)GetLoginName(args));
            lContext.BillName = new t_Desc("InvoiceNo");
            lContext.ProfileCode = new t_nDesc("SMInvoiceHeader");
            lContext.ResultTable = new t_Table();
            lContext.InvoiceStatus = new t_Status();

            lDataTable = (DataTable)GetInvoiceHeaderFew(mSMInvoiceHeader, args, InvoiceNo);
            if (lDataTable.Rows.Count == 0)
            {
                throw new Exception("找不到订单。");
            }
            // ResultTable gets only a schema clone of the header table, not its rows.
            lContext.ResultTable.SetValueWithObject(CloneTableSchema(lDataTable));
            ldr = lDataTable.Rows[0];
            //获取优先发货单据
            lContext.InvoiceStatus.SetValueWithObject(ldr["PreferenceBill"]);

            // The detail table is loaded, checked and disposed before any header flag is
            // validated.
            lDetailTable = (DataTable)GetInvoiceDetailsByNoFew(mSMInvoiceDetail, args, SessionID, InvoiceNo);
            try
            {
                if (lDetailTable.Rows.Count == 0)
                {
                    throw new Exception("该订单没有明细行，不能进行磅码通知！操作取消。");
                }
                // Only a PreferenceBill value of 4 may contain rows with IsNeedProduce=1. With any
                // other value, even one such row from the DataTable.Select filter rejects the
                // call.
                if (lContext.InvoiceStatus.Value != 4 && lDetailTable.Select("IsNeedProduce=1").Length > 0)
                {
                    throw new Exception("非生产订单，不允许出现需要生产的行。");
                }
            }
            finally
            {
                if (lDetailTable != null) { lDetailTable.Dispose(); }
            }

            // The permission check uses status 4 here, where deletion uses 5.
            VerifyCustomerPermission(
                mSBPermissionCustomerData
                , args
                , new t_nUser((String)GetLoginName(args))
                , new t_BigID(ldr["CustomerNCodeID"])
                , new t_Status((byte)4)
            );

            lContext.BillCodingNo.Value = ldr["BillCoding"].ToString().TrimEnd();

            // A null IsCanceled is treated as 0, so it does not block finalising.
            if (ldr["IsCanceled"] == DBNull.Value)
            {
                qSMInvoiceType = 0;
            }
            else
            {
                qSMInvoiceType = Convert.ToInt32(ldr["IsCanceled"]);
            }

            // Amount stays 0 when OriginalInvoiceAmount is null or blank.
            if (ldr["OriginalInvoiceAmount"] != DBNull.Value && ldr["OriginalInvoiceAmount"].ToString().TrimEnd() != "")
            {
                lContext.Amount.Value = Convert.ToDecimal(ldr["OriginalInvoiceAmount"]);
            }

            // LimitVersionId holds the customer id, or 0 when the column is null.
            lContext.LimitVersionId.Value = ldr["CustomerNCodeID"] == DBNull.Value ? 0L : Convert.ToInt64(ldr["CustomerNCodeID"]);

            // Any non-zero, non-blank BillVersionDone rejects the call. For example, "0" passes
            // while "1" or "2" throws.
            if (ldr["BillVersionDone"] != DBNull.Value
                && ldr["BillVersionDone"].ToString().TrimEnd() != ""
                && Convert.ToInt32(ldr["BillVersionDone"].ToString().TrimEnd()) != 0)
            {
                throw new Exception("该订单已审核，无法再次进行审核！");
            }
            if (qSMInvoiceType == 1)
            {
                throw new Exception("该订单[" + InvoiceNo.Value + "]已作废，无法执行审核操作！");
            }

            //获取单据类型
            if (ldr["BDBillClassID"] != DBNull.Value) { lContext.RowId.SetValueWithObject(ldr["BDBillClassID"]); }
            // These flags are set only from non-null columns. Otherwise they keep their default
            // values when they are passed to SubmitBillVerify.
            if (ldr["BillVersionDone"] != DBNull.Value) { lBillVersionDone.SetValueWithObject(ldr["BillVersionDone"]); }
            if (ldr["ApproveStatus"] != DBNull.Value) { lApproveStatus.SetValueWithObject(ldr["ApproveStatus"]); }
            if (ldr["IsCompleted"] != DBNull.Value) { lIsCompleted.SetValueWithObject(ldr["IsCompleted"]); }
            if (ldr["IsCanceled"] != DBNull.Value) { lIsCanceled.SetValueWithObject(ldr["IsCanceled"]); }

            // The bill-class table fetched with id 11 is stored in the context for RunWorkflow.
            lCodingTable = (DataTable)GetBillClass(mBDBillCoding, args, new t_ID(11));
            lContext.CodingTable = new t_Table(lCodingTable);

            // Verification runs outside the transaction, so a failure here stops the call before
            // any workflow change is made.
            SubmitBillVerify(
                mBDBill
                , args
                , SessionID
                , lUser
                , lContext.RowId
                , lBillVersionDone
                , lApproveStatus
                , lIsCompleted
                , lIsCanceled
            );

            // RunWorkflow does the transactional work using every context field filled above.
            lked = new DBHelper.ExecInTransDelegate(lContext.RunWorkflow);
            ExecuteInTransaction(args, lked);

            // The auto-refresh starts only after the transaction returns without throwing. It gets
            // an empty id and status 0.
            StartAutoFlesh(mBLLAutoFlesh, args, InvoiceNo, new t_BigID(), new t_Status((byte)0));
        }

    }
}
