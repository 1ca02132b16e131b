/*
 * Keeps the refund grid's per-row received amounts in step with a second child page that holds the
 * source details. Imported rows are gathered into id lists, and their details are loaded into that
 * child. Each row's amount is then passed to the child's JudgeRealAmount. Later edits, row
 * selection and deletions make similar calls so the child stays in sync. The child adapter is
 * cached in mdetailResult and is fetched lazily from the parent's second presentation child by
 * whichever method needs it first. Before saving, OnReadMultiInput flags rows when the page asks
 * it to and fills in the parent key on new documents.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Adapter;
using ZalveZa.Attribute;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.ConfigData;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceRefund_Result : SMInvoiceReceive_Result
    {
        
        /// <summary>
        /// 汇总明细的实收金额
        /// </summary>
        /// <param name="decDetailAmount"></param>
        internal void SetDefaultValue(ref decimal decDetailAmount)
        {
            // Adds to whatever the caller passed in rather than starting from zero, so the caller
            // must zero decDetailAmount first to get a plain total. Example: starting at 0, rows
            // holding 100, DBNull and 50 give 150.
            for (int j = 0; j < grdMain.Rows.Count; j++)
            {

                DataGridViewRow row = grdMain.Rows[j];

                if (row == null)
                { continue; }

                // Empty amounts are skipped instead of counted, since Convert.ToDecimal cannot
                // take DBNull.
                if (row.Cells["OriginalRealReceiveAmount"].Value == DBNull.Value)
                { continue; }

                decDetailAmount += Convert.ToDecimal(row.Cells["OriginalRealReceiveAmount"].Value);
            
            }

        }
        /// <summary>
        /// 按明细的收款金额分摊发票金额
        /// </summary>
        /// <param name="decSourceAmount"></param>
        internal void CheckDefaultValue(ref decimal decSourceAmount)
        {
            // Spreads decSourceAmount greedily over the rows in grid order, giving each row at
            // most its OriginalDetailReceivedAmount. Example: 150 over rows capped at 100, 80 and
            // 30 gives 100, 50 and 0, leaving 0. Anything left after the last row stays in
            // decSourceAmount for the caller.
            decimal decDetailAmount=0;
             

            for (int j = 0; j < grdMain.Rows.Count; j++)
            {

                DataGridViewRow row = grdMain.Rows[j];
                // Rows with neither an invoice key nor another receipt key are not sources and
                // keep their amount.
                if (row.Cells["InvoiceNo"].Value == DBNull.Value && row.Cells["OtherReceiveNo"].Value == DBNull.Value)
                {
                    continue;
                }
                decDetailAmount = Convert.ToDecimal(row.Cells["OriginalDetailReceivedAmount"].Value);
                // Rows with no positive cap are left untouched, so they neither take nor block any
                // of the amount.
                if (decDetailAmount <= 0)
                {
                    continue;
                }

                if (decSourceAmount >= decDetailAmount)
                {
                    row.Cells["OriginalRealReceiveAmount"].Value = decDetailAmount;
                    decSourceAmount -= decDetailAmount;
                }
                else
                {
                    // The first row the source cannot fully cover takes the remainder. From then
                    // on the source is 0, so every later row with a positive cap lands here and is
                    // set to 0.
                    row.Cells["OriginalRealReceiveAmount"].Value = decSourceAmount;
                    decSourceAmount = 0;
                }
           
            }

        }
        
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            base.OnReadMultiInput(args);

            string strInsertTableName = args.InsertTableName;
            string strUpdateTableName = args.UpdateTableName;
            string strDeleteTableName = args.DeleteTableName;

            // When the page is opened with IsIngoreModify set to "1", every inserted, updated and
            // deleted row is flagged with IsIngoreModify = 1. This happens whatever the edit
            // status, before the add-mode check below.
            if (this.PageParms.ContainsKey("IsIngoreModify") && this.PageParms["IsIngoreModify"] == "1")
            {
                if (args.DSMultiInput.Tables.Contains(strInsertTableName))
                {
                    foreach (System.Data.DataRow r in (args.DSMultiInput.Tables[strInsertTableName].Rows))
                    {
                        r["IsIngoreModify"] = 1;
                    }
                }

                if (args.DSMultiInput.Tables.Contains(strUpdateTableName))
                {
                    foreach (System.Data.DataRow r in (args.DSMultiInput.Tables[strUpdateTableName].Rows))
                    {
                        r["IsIngoreModify"] = 1;
                    }
                }

                if (args.DSMultiInput.Tables.Contains(strDeleteTableName))
                {
                    foreach (System.Data.DataRow r in (args.DSMultiInput.Tables[strDeleteTableName].Rows))
                    {
                        r["IsIngoreModify"] = 1;
                    }
                }
            }

            // The rest applies only while the parent document is being added. In any other status
            // the rows keep their ReceiveNO as sent.
            PresentationEdit parentPresentation = (PresentationEdit)this.Presentation.ParentPresentation;
            if (parentPresentation.EditPageStatus != "_Add")
            {
                return;
            }

            // Each empty ReceiveNO in the delete, insert and update tables is given the parent's
            // PKeyValue. Tables without that column are skipped.
            if (args.DSMultiInput.Tables.Contains(strDeleteTableName)
                && args.DSMultiInput.Tables[strDeleteTableName].Columns.Contains("ReceiveNO"))
            {
                foreach (System.Data.DataRow rd in (args.DSMultiInput.Tables[strDeleteTableName].Rows))
                {
                    if (rd["ReceiveNO"] == null || rd["ReceiveNO"] == DBNull.Value)
                    {
                        rd["ReceiveNO"] = parentPresentation.PKeyValue;
                    }
                }
            }

            if (args.DSMultiInput.Tables.Contains(strInsertTableName)
                && args.DSMultiInput.Tables[strInsertTableName].Columns.Contains("ReceiveNO"))
            {
                foreach (System.Data.DataRow rd in (args.DSMultiInput.Tables[strInsertTableName].Rows))
                {
                    if (rd["ReceiveNO"] == null || rd["ReceiveNO"] == DBNull.Value)
                    {
                        rd["ReceiveNO"] = parentPresentation.PKeyValue;
                    }
                }
            }

            if (args.DSMultiInput.Tables.Contains(strUpdateTableName)
                && args.DSMultiInput.Tables[strUpdateTableName].Columns.Contains("ReceiveNO"))
            {
                foreach (System.Data.DataRow rd in (args.DSMultiInput.Tables[strUpdateTableName].Rows))
                {
                    if (rd["ReceiveNO"] == null || rd["ReceiveNO"] == DBNull.Value)
                    {
                        rd["ReceiveNO"] = parentPresentation.PKeyValue;
                    }
                }
            }
        }

        protected override void OnImportMultiInputData(ImportMultiInputDataEventArgs args)
        {
            // The import table is read before the base call, and the method stops after the base
            // call when that table is null or empty.
            DataTable dt = args.ImportDataTable;

            base.OnImportMultiInputData(args);

            if (dt == null)
            {
                return;
            }

            if (dt.Rows.Count <= 0)
            {
                return;
            }

            //拿明细的主键值来进行处理
            StringBuilder sbInvoiceNoList = new StringBuilder();
            // Each list starts with "0" so it is never empty and every id can be appended with a
            // leading comma. Example: InvoiceNo values 12, DBNull and 15 give "0,12,15".
            sbInvoiceNoList.Append("0");
            foreach (System.Data.DataRow r in dt.Rows)
            {
                if (r["InvoiceNo"] == DBNull.Value)
                { continue; }

                sbInvoiceNoList.AppendFormat(",{0}", r["InvoiceNo"]);

            }

            StringBuilder sbPrimarykeyList = new StringBuilder();
            sbPrimarykeyList.Append("0");
            foreach (System.Data.DataRow r in dt.Rows)
            {
                if (r["OtherReceiveNo"] == DBNull.Value)
                { continue; }

                sbPrimarykeyList.AppendFormat(",{0}", r["OtherReceiveNo"]);

            }

            // Loads the source details for both id lists with type 9, the same type later passed
            // to JudgeRealAmount.
            DataView dv = GetDetails(sbInvoiceNoList.ToString(), sbPrimarykeyList.ToString(), 9);

            PresentationEdit parentPresentation = (PresentationEdit)this.Presentation.ParentPresentation;
            // The details go to the second child page only when the parent has more than one child
            // and that child is a SMInvoiceReceiveDetailSourceDetail_Result.
            if (parentPresentation.PresentationChildren.Count > 1)
            {
                SMInvoiceReceiveDetailSourceDetail_Result dt1 = parentPresentation.PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;

                if (dt1 != null)
                {
                    dt1.ImportMultiInputData(dv.Table);
                }
            }

            // Caches the second child's adapter for the loop below and for the grid handlers.
            if (mdetailResult == null)
            {
                mdetailResult = parentPresentation.PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
            }

            // Each row with an invoice key or another receipt key has its amount (0 when empty)
            // passed to JudgeRealAmount. The same local is given for both ref arguments, and the
            // cell itself is not written back here.
            foreach (System.Windows.Forms.DataGridViewRow r in grdMain.Rows)
            {
                object objInvoiceNo = r.Cells["InvoiceNo"].Value;
                object objOtherReceiveNo = r.Cells["OtherReceiveNo"].Value;

                if ((objInvoiceNo != null && objInvoiceNo != DBNull.Value)
                    || (objOtherReceiveNo != null && objOtherReceiveNo != DBNull.Value))
                {
                    decimal OriginalRealReceiveAmount = r.Cells["OriginalRealReceiveAmount"].Value != DBNull.Value
                        ? Convert.ToDecimal(r.Cells["OriginalRealReceiveAmount"].Value) : 0;

                    this.mdetailResult.JudgeRealAmount(objInvoiceNo != DBNull.Value ? Convert.ToInt64(objInvoiceNo) : 0
                        , objOtherReceiveNo != DBNull.Value ? Convert.ToInt64(objOtherReceiveNo) : 0
                        , 9                           
                        ,ref OriginalRealReceiveAmount
                        ,ref OriginalRealReceiveAmount );
                }
            }

            // Afterwards the child is refreshed with true, two zero keys and a final 1, where the
            // handlers pass 0 in the same position.
            this.mdetailResult.AfterDeleteRow(true, 0, 0, 1);
        }

        private void grdMain_CurrentRowIndexChanged(object sender, EventArgs e)
        {
            DataGridViewCell dc;

            // Selecting a row tells the child which source to show. An InvoiceNo wins, with kind
            // 0; otherwise OtherReceiveNo is used, with kind 1. Both calls pass the row's
            // ReceiveDetailType.
            if (mdetailResult == null)
            {
                mdetailResult = ((PresentationEdit)this.Presentation.ParentPresentation).PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
            }

            dc = grdMain.CurrentCell;
            if (dc != null && dc.ColumnIndex > -1 && dc.RowIndex > -1)
            {
                DataGridViewRow r = grdMain.Rows[dc.RowIndex];
                if (r.Cells["InvoiceNo"].Value != DBNull.Value)
                {
                    mdetailResult.AfterDeleteRow(false, Convert.ToInt64(r.Cells["InvoiceNo"].Value), 0, Convert.ToInt32(r.Cells["ReceiveDetailType"].Value));
                    return;
                }
                else if (r.Cells["OtherReceiveNo"].Value != DBNull.Value)
                {
                    mdetailResult.AfterDeleteRow(false, Convert.ToInt64(r.Cells["OtherReceiveNo"].Value), 1, Convert.ToInt32(r.Cells["ReceiveDetailType"].Value));
                    return;
                }
            }

            // With no valid current cell, or on a row with neither key, the child is called with
            // true and zeros.
            mdetailResult.AfterDeleteRow(true, 0, 0, 0);
        }

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow r;
            decimal dcAmt;
            try
            {

                // Header cells (index -1) and every column other than OriginalRealReceiveAmount
                // are ignored. The column is matched by its DataPropertyName, not by its name.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                if (grdMain.Columns[e.ColumnIndex].DataPropertyName != "OriginalRealReceiveAmount")
                {
                    return;
                }

                r = grdMain.Rows[e.RowIndex];

                // An empty amount counts as 0.
                if (r.Cells["OriginalRealReceiveAmount"].Value != DBNull.Value)
                {
                    dcAmt = Convert.ToDecimal(r.Cells["OriginalRealReceiveAmount"].Value);
                }
                else
                {
                    dcAmt = 0;
                }
                // Work is done only while mBUserChangeAmount is set, so value changes made while
                // it is cleared reach no child call.
                if (this.mBUserChangeAmount)
                {
                    if (mdetailResult == null)
                    {
                        mdetailResult = ((PresentationEdit)this.Presentation.ParentPresentation).PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
                    }

                    // InvoiceNo takes precedence, and a row with neither key is left alone.
                    // JudgeRealAmount gets dcAmt for both ref arguments, and the child is then
                    // refreshed for the same key and kind as on row selection.
                    if (r.Cells["InvoiceNo"].Value == DBNull.Value)
                    {
                        if (r.Cells["OtherReceiveNo"].Value == DBNull.Value)
                        {
                            return;
                        }

                        mdetailResult.JudgeRealAmount(0, Convert.ToInt64(r.Cells["OtherReceiveNo"].Value), 9,ref dcAmt,ref dcAmt);
                        mdetailResult.AfterDeleteRow(false, Convert.ToInt64(r.Cells["OtherReceiveNo"].Value), 1, Convert.ToInt32(r.Cells["ReceiveDetailType"].Value));
                    }
                    else
                    {
                        mdetailResult.JudgeRealAmount(Convert.ToInt64(r.Cells["InvoiceNo"].Value), 0, 9,ref dcAmt,ref dcAmt);
                        mdetailResult.AfterDeleteRow(false, Convert.ToInt64(r.Cells["InvoiceNo"].Value), 0, Convert.ToInt32(r.Cells["ReceiveDetailType"].Value));
                    }

                    // A non-zero dcAmt after JudgeRealAmount is reported to the user as the part
                    // of the invoice amount not spread over the details, naming the row by its
                    // InvoiceName.
                    if (dcAmt != 0)
                    {
                        ZalveZa.Helper.WinFunction.ShowNormalMessage("源单编号为 " + r.Cells["InvoiceName"].Value + " 发票金额还余下" + dcAmt.ToString() + "未被分摊到明细，请调整发票实收金额!");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported through DealWithError instead of propagating out of the grid
                // event.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }

        }
    

        private void grdMain_UserDeletingRow(Object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Rows without either key are deleted with no child call.
                DataRow r = (e.Row.DataBoundItem as DataRowView).Row;

                if (r["InvoiceNo"] == DBNull.Value && r["OtherReceiveNo"] == DBNull.Value)
                { return; }

                // A missing key is passed as 0. SynModifyRealAmount is called with the row's ids
                // and 0, and the child is then refreshed with true and zeros. The deletion itself
                // is not cancelled.
                long lngInvoiceNo=0;
                if (r["InvoiceNo"] != DBNull.Value)
                {
                    lngInvoiceNo = Convert.ToInt64(r["InvoiceNo"]);
                }

                long lngOtherReceiveNo=0 ;
                if (r["OtherReceiveNo"] != DBNull.Value)
                {
                    lngOtherReceiveNo =Convert.ToInt64(r["OtherReceiveNo"]);
                }

                if (mdetailResult == null)
                {
                    mdetailResult = ((PresentationEdit)this.Presentation.ParentPresentation).PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
                }
                mdetailResult.SynModifyRealAmount(lngInvoiceNo, lngOtherReceiveNo,0);
                mdetailResult.AfterDeleteRow(true, 0, 0, 0);
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }

        }

    }
}
