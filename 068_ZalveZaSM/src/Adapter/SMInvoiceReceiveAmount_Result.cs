/*
 * Manages the receipt grid of source rows. Each row is keyed by InvoiceNo or OtherReceiveNo, and
 * its open amount is OriginalInvoiceAmount minus OriginalDetailReceivedAmount: positive when there
 * is an amount to receive, negative when there is an amount to refund. Internal methods fill
 * OriginalRealReceiveAmount from a total, sum the real and discount columns, and spread a discount
 * over rows in proportion to their real amounts. Row deletion, import and edits of the real amount
 * are passed to the sibling adapter at child index 1 of the parent edit presentation. That adapter
 * is cached lazily in mdetailResult. Deletion also rewrites the parent's amount field. Rows with
 * neither key are treated as blank and skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using System.Data;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceReceiveAmount_Result :SMInvoiceReceive_Result
    {
        /// <summary>
        /// Parent presentation's AdapterField, fetched on the first confirmed deletion. It holds
        /// the OriginalShouldReceiveAmount, OriginalRefundAmount and OriginalCurrencyReceiveAmount
        /// totals that deleting a row adjusts.
        /// </summary>
        private SMInvoiceReceiveAmount_Field mAmountField;

        /// <summary>
        /// 单元格参数过滤
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void grdMain_CellPromptParmsNeed(object e, CellPromptParmsNeedArgs o)
        {
            // Only the Description column gets extra prompt parameters; every other cell's prompt
            // is left as the base supplies it.
            try
            {
                // Header cells report row index -1 and have no prompt to filter.
                if (o.RowIndex < 0)
                {
                    return;
                }

                // The column index is checked first because Columns[-1] would throw.
                if (o.ColumnIndex >= 0 && grdMain.Columns[o.ColumnIndex].Name == "Description")
                {
                    //单据类型
                    if (!o.PageParms.ContainsKey("NCodeClassID"))
                    {
                        // Add is used only when the key is absent, and the indexer overwrites
                        // otherwise, so both parameters end up with these fixed values however
                        // often the prompt asks.
                        o.PageParms.Add("NCodeClassID", "1019");
                    }
                    else
                    {
                        o.PageParms["NCodeClassID"] = "1019";
                    }

                    if (!o.PageParms.ContainsKey("TreeType"))
                    {
                        o.PageParms.Add("TreeType", "5");
                    }
                    else
                    {
                        o.PageParms["TreeType"] = "5";
                    }
                }
            }  
            catch (Exception ex)
            {
                // Any failure is reported through the shared error handler, and the prompt
                // continues with whatever parameters were set.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 删除行
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void grdMain_UserDeletingRow(object e, DataGridViewRowCancelEventArgs o)
        {
            // Decides whether a deletion changes the receipt totals. A row with no open amount is
            // removed silently; any other row needs confirmation and then moves the parent's
            // totals.
            try
            {
                DataGridViewRow dr = o.Row;
                if (dr == null)
                {
                    // Without a row there is nothing to adjust, and the deletion proceeds
                    // unchanged.
                    return;
                }
                // Blank filler rows carry no amounts, so they are deleted without touching totals
                // or the detail adapter.
                if (dr.Cells["InvoiceNo"].Value == DBNull.Value && dr.Cells["OtherReceiveNo"].Value == DBNull.Value)
                {
                    return;
                }

                // Open amount of the row, for example 1000 invoiced minus 400 already received
                // gives 600 still to receive. A negative result marks a refund row.
                decimal decLeftAmount = Convert.ToDecimal(dr.Cells["OriginalInvoiceAmount"].Value) - Convert.ToDecimal(dr.Cells["OriginalDetailReceivedAmount"].Value);
                // A fully settled row does not affect the receivable or refund totals. Only the
                // detail adapter's allocation for that source is cleared, and no confirmation is
                // asked.
                if (decLeftAmount == 0)
                {
                    // Keys are re-read from the bound DataRow because the detail adapter is
                    // addressed by those stored values.
                    DataRow drr = (dr.DataBoundItem as DataRowView).Row;
                    if (drr["InvoiceNo"] == DBNull.Value && drr["OtherReceiveNo"] == DBNull.Value)
                    {
                        return;
                    }
                    // Exactly one key is normally set; the missing one is sent as 0 so the detail
                    // adapter can tell which kind of source is meant.
                    long InvoiceNo = drr["InvoiceNo"] == DBNull.Value ? 0 : Convert.ToInt64(drr["InvoiceNo"]);
                    long OtherReceiveNo = drr["OtherReceiveNo"] == DBNull.Value ? 0 : Convert.ToInt64(drr["OtherReceiveNo"]);
                    // Resolved lazily because the sibling presentation may not exist when this
                    // adapter is built. The same lookup is repeated in every handler that needs
                    // it.
                    if (mdetailResult == null)
                    {
                        mdetailResult = ((PresentationEdit)this.Presentation.ParentPresentation).PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
                    }
                    // Sends the source keys to the detail adapter with an amount of 0. The refresh
                    // call that follows uses the same no-current-row arguments as the dirty-state
                    // handler.
                    mdetailResult.SynModifyRealAmount(InvoiceNo, OtherReceiveNo, 0);
                    mdetailResult.AfterDeleteRow(true, 0, 0, 0);
                    return;
                }

                DialogResult dresult = WinFunction.ShowConfirmMessage("删除行将会自动修改应收金额或者应退金额以及本次应收金额，是否删除？");
                if (dresult != DialogResult.Yes)
                {
                    // Setting Cancel keeps the row in the grid, so the totals stay untouched when
                    // the user declines.
                    o.Cancel = true;
                    return;
                }

                //修改应收金额以及应退金额
                if (mAmountField == null)
                {
                    mAmountField = ((PresentationEdit)this.Presentation.ParentPresentation).AdapterField as SMInvoiceReceiveAmount_Field;
                }
                // Starts from the parent's current totals, not recomputed ones, so each deletion
                // adjusts the totals by exactly that row's open amount.
                decimal decShouldReceiveAmount = mAmountField.OriginalShouldReceiveAmount;
                decimal decRefundAmount = mAmountField.OriginalRefundAmount;
                if (decLeftAmount > 0)
                {
                    // Receivable row: the open amount leaves the receivable total, for example
                    // 1500 − 600 gives 900.
                    decShouldReceiveAmount -= decLeftAmount;
                    mAmountField.OriginalShouldReceiveAmount = decShouldReceiveAmount;
                }
                else
                {
                    // Refund row: the refund total moves toward zero by the row's open amount
                    // whatever its sign. For example, −50 with an open amount of −20 becomes −30,
                    // and 50 becomes 30.
                    decRefundAmount += decRefundAmount < 0 ? Math.Abs(decLeftAmount) : -Math.Abs(decLeftAmount);
                    mAmountField.OriginalRefundAmount = decRefundAmount;
                }
                // The amount to receive is the receivable total less the magnitude of the refund.
                // For example, 900 and −30 give 870.
                mAmountField.OriginalCurrencyReceiveAmount = decShouldReceiveAmount - Math.Abs(decRefundAmount);

                // Same detail synchronisation as the settled-row path, run only after the totals
                // have been rewritten.
                DataRow dac = (dr.DataBoundItem as DataRowView).Row;
                if (dac["InvoiceNo"] == DBNull.Value && dac["OtherReceiveNo"] == DBNull.Value)
                {
                    return;
                }
                long lInvoiceNo = dac["InvoiceNo"] == DBNull.Value ? 0 : Convert.ToInt64(dac["InvoiceNo"]);
                long lOtherReceiveNo = dac["OtherReceiveNo"] == DBNull.Value ? 0 : Convert.ToInt64(dac["OtherReceiveNo"]);
                if (mdetailResult == null)
                {
                    mdetailResult = ((PresentationEdit)this.Presentation.ParentPresentation).PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
                }
                mdetailResult.SynModifyRealAmount(lInvoiceNo, lOtherReceiveNo, 0);
                mdetailResult.AfterDeleteRow(true, 0, 0, 0);
            }
            catch (Exception ex)
            {
                // Errors are reported rather than rethrown. The deletion then goes ahead because
                // Cancel stays false.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 自动生成应收金额（加，发票明细）
        /// </summary>
        internal void AutoMakeOriginalReceivableAmount(ref decimal decSumOriginalReceivableAmount, decimal decDiscountAmount, decimal decDiscounAmountToMake, decimal decDiscountAmountTotal)
        {
            // Rows that must be filled in branches 2 and 4, collected after the other sign's rows
            // are set aside.
            List<DataGridViewRow> drList = new List<DataGridViewRow>();
            // In branches 2 and 4, sum of the real amounts already held by rows of the other sign.
            // Those amounts are kept and subtracted from the total before it is handed out.
            decimal decOtherAmount = decimal.Zero;
            // Branch 1, a positive discount with no total yet: the receivable total is handed out
            // to rows with a positive open amount, in grid order. Each row gets at most its open
            // amount. For example, a total of 300 and open amounts 100 and 250 give 100 and 200,
            // leaving 0. Once the total reaches zero, later rows get 0, and any surplus stays in
            // the ref argument.
            if (decDiscountAmount > 0 && decDiscountAmountTotal == 0)
            {
                for (int i = 0; i < grdMain.Rows.Count; i++)
                {
                    DataGridViewRow dr = grdMain.Rows[i];
                    if (dr == null || (dr.Cells["InvoiceNo"].Value == DBNull.Value && dr.Cells["OtherReceiveNo"].Value == DBNull.Value))
                    {
                        continue;
                    }
                    decimal decLeftAmount = Convert.ToDecimal(dr.Cells["OriginalInvoiceAmount"].Value) - Convert.ToDecimal(dr.Cells["OriginalDetailReceivedAmount"].Value);
                    // Refund rows and settled rows are left as they are in this branch.
                    if (decLeftAmount <= 0)
                    {
                        continue;
                    }
                    if (decSumOriginalReceivableAmount >= decLeftAmount)
                    {
                        dr.Cells["OriginalRealReceiveAmount"].Value = decLeftAmount;
                        decSumOriginalReceivableAmount -= decLeftAmount;
                    }
                    else
                    {
                        dr.Cells["OriginalRealReceiveAmount"].Value = decSumOriginalReceivableAmount;
                        decSumOriginalReceivableAmount = decimal.Zero;
                    }
                }
            }
            else if (decDiscountAmount >= 0 && decDiscountAmountTotal != 0)
            {
                for (int i = 0; i < grdMain.Rows.Count; i++)
                {
                    DataGridViewRow dr = grdMain.Rows[i];
                    if (dr == null || (dr.Cells["InvoiceNo"].Value == DBNull.Value && dr.Cells["OtherReceiveNo"].Value == DBNull.Value))
                    {
                        continue;
                    }
                    if (Convert.ToDecimal(dr.Cells["OriginalInvoiceAmount"].Value) - Convert.ToDecimal(dr.Cells["OriginalDetailReceivedAmount"].Value) < 0)
                    {
                        decOtherAmount += Convert.ToDecimal(dr.Cells["OriginalRealReceiveAmount"].Value);
                    }
                    else
                    {
                        drList.Add(grdMain.Rows[i]);
                    }
                }

                // Subtracting a negative kept amount raises what is available for the receivable
                // rows.
                decimal decAmountToMake = decSumOriginalReceivableAmount - decOtherAmount;
                int iCount = drList.Count;
                for (int i = 0; i < iCount; i++)
                {
                    DataGridViewRow dr = drList[i];
                    decimal decLeftAmount = Convert.ToDecimal(dr.Cells["OriginalInvoiceAmount"].Value) - Convert.ToDecimal(dr.Cells["OriginalDetailReceivedAmount"].Value);
                    if (decAmountToMake >= decLeftAmount)
                    {
                        dr.Cells["OriginalRealReceiveAmount"].Value = decLeftAmount;
                        decAmountToMake -= decLeftAmount;
                    }
                    else
                    {
                        dr.Cells["OriginalRealReceiveAmount"].Value = decAmountToMake;
                        decAmountToMake = decimal.Zero;
                    }
                }
                // The leftover replaces the ref argument, so the caller sees what could not be
                // placed.
                decSumOriginalReceivableAmount = decAmountToMake;
            }
            else if (decDiscountAmount < 0 && decDiscounAmountToMake == 0)
            {
                for (int i = 0; i < grdMain.Rows.Count; i++)
                {
                    DataGridViewRow dr = grdMain.Rows[i];
                    if (dr == null || (dr.Cells["InvoiceNo"].Value == DBNull.Value && dr.Cells["OtherReceiveNo"].Value == DBNull.Value))
                    {
                        continue;
                    }
                    decimal decLeftAmount = Convert.ToDecimal(dr.Cells["OriginalInvoiceAmount"].Value) - Convert.ToDecimal(dr.Cells["OriginalDetailReceivedAmount"].Value);
                    // Receivable rows are left alone here; only rows with an open amount of zero
                    // or less are filled.
                    if (decLeftAmount > 0)
                    {
                        continue;
                    }
                    if (Math.Abs(decSumOriginalReceivableAmount) >= Math.Abs(decLeftAmount))
                    {
                        dr.Cells["OriginalRealReceiveAmount"].Value = decLeftAmount;
                        decSumOriginalReceivableAmount -= decLeftAmount;
                    }
                    else
                    {
                        // The row takes whatever is left, possibly a smaller magnitude than its
                        // open amount, and the total is cleared.
                        dr.Cells["OriginalRealReceiveAmount"].Value = decSumOriginalReceivableAmount;
                        decSumOriginalReceivableAmount = decimal.Zero;
                    }
                }
            }
            else if (decDiscountAmount <= 0 && decDiscountAmountTotal != 0)
            {
                for (int i = 0; i < grdMain.Rows.Count; i++)
                {
                    DataGridViewRow dr = grdMain.Rows[i];
                    if (dr == null || (dr.Cells["InvoiceNo"].Value == DBNull.Value && dr.Cells["OtherReceiveNo"].Value == DBNull.Value))
                    {
                        continue;
                    }
                    if (Convert.ToDecimal(dr.Cells["OriginalInvoiceAmount"].Value) - Convert.ToDecimal(dr.Cells["OriginalDetailReceivedAmount"].Value) > 0)
                    {
                        decOtherAmount += Convert.ToDecimal(dr.Cells["OriginalRealReceiveAmount"].Value);
                    }
                    else
                    {
                        drList.Add(grdMain.Rows[i]);
                    }
                }

                decimal decAmountToMake = decSumOriginalReceivableAmount - decOtherAmount;
                int iCount = drList.Count;
                for (int i = 0; i < iCount; i++)
                {
                    DataGridViewRow dr = drList[i];
                    decimal decLeftAmount = Convert.ToDecimal(dr.Cells["OriginalInvoiceAmount"].Value) - Convert.ToDecimal(dr.Cells["OriginalDetailReceivedAmount"].Value);
                    // Magnitudes are compared because both the amount to make and the open amounts
                    // are normally negative here.
                    if (Math.Abs(decAmountToMake) >= Math.Abs(decLeftAmount))
                    {
                        dr.Cells["OriginalRealReceiveAmount"].Value = decLeftAmount;
                        decAmountToMake -= decLeftAmount;
                    }
                    else
                    {
                        dr.Cells["OriginalRealReceiveAmount"].Value = decAmountToMake;
                        decAmountToMake = decimal.Zero;
                    }
                }
                // Leftover is returned through the ref argument, as in branch 2.
                decSumOriginalReceivableAmount = decAmountToMake;
            }
        }

        /// <summary>
        /// 按实收金额分摊折扣金额
        /// </summary>
        /// <param name="e"></param>
        /// <param name="decAmount"></param>
        internal void CalOriginalRealAmount(decimal e, decimal decAmount)
        {
            // Running sum of the discount given to earlier rows of the current run of source rows,
            // so the last row can absorb the remainder.
            decimal sumDiscountAmount = 0;
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                DataGridViewRow dr2 = grdMain.Rows[i];
                if (dr2 == null || (dr2.Cells["InvoiceNo"].Value == DBNull.Value && dr2.Cells["OtherReceiveNo"].Value == DBNull.Value))
                {
                    continue;
                }

                // The next row decides whether this row ends a run, either because it is the last
                // grid row or because a blank row follows.
                DataGridViewRow drNext = null;
                if (grdMain.Rows.Count > i + 1)
                {
                    drNext = grdMain.Rows[i + 1];
                }

                // A zero real-amount total would divide by zero, so every source row gets no
                // discount instead.
                if (e == 0)
                {
                    dr2.Cells["OriginalDiscountAmount"].Value = 0;
                    continue;
                }

                // The last row of a run takes decAmount minus what earlier rows got, so rounding
                // never leaves the discounts short of decAmount. For example, with e 300,
                // decAmount 10 and real amounts 100 and 200, the rows get about 3.3333 and then
                // exactly 10 minus that.
                if (drNext == null || (drNext.Cells["InvoiceNo"].Value == DBNull.Value && drNext.Cells["OtherReceiveNo"].Value == DBNull.Value))
                {
                    dr2.Cells["OriginalDiscountAmount"].Value = decAmount - sumDiscountAmount;
                    // Reset so that source rows after a blank gap start a fresh share.
                    sumDiscountAmount = 0;
                    continue;
                }

                decimal realAmount = dr2.Cells["OriginalRealReceiveAmount"].Value == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr2.Cells["OriginalRealReceiveAmount"].Value);
                // Share is proportional to the row's real amount: real / e × decAmount. The
                // division comes first, so the result carries the full decimal precision.
                sumDiscountAmount += realAmount / e * decAmount;
                dr2.Cells["OriginalDiscountAmount"].Value = realAmount / e * decAmount;
            }
        }

        /// <summary>
        /// 按实收金额计算总金额
        /// </summary>
        /// <param name="e"></param>
        internal void CalceDiscountBeforAmount(ref decimal e)
        {
            // Adds every non-empty OriginalRealReceiveAmount to e, blank-keyed rows included. The
            // argument is not reset, so the caller must start it at the intended base, usually 0.
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                DataGridViewRow dr = grdMain.Rows[i];
                if (dr == null || dr.Cells["OriginalRealReceiveAmount"].Value == DBNull.Value)
                {
                    continue;
                }
                decimal tempDiscountBefore = Convert.ToDecimal(dr.Cells["OriginalRealReceiveAmount"].Value);
                e += tempDiscountBefore;
            }
        }

        /// <summary>
        /// 按明细计算总金额
        /// </summary>
        /// <param name="e"></param>
        internal void CalceInDiscountBeforAmount(ref decimal e)
        {
            // Same accumulation over OriginalDiscountAmount. It lets a caller check the spread
            // discounts against the requested total.
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                DataGridViewRow dr = grdMain.Rows[i];
                if (dr == null || dr.Cells["OriginalDiscountAmount"].Value == DBNull.Value)
                {
                    continue;
                }
                decimal tempDiscountBefore = Convert.ToDecimal(dr.Cells["OriginalDiscountAmount"].Value);
                e += tempDiscountBefore;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="args"></param>
        protected override void OnChangeStatusByParent(ChangeStatusByParentEventArgs args)
        {
            // The minimum row count is set after the base handling so the base cannot overwrite
            // it.
            base.OnChangeStatusByParent(args);
            grdMain.MinRowCount = 10;
        }

        /// <summary>
        /// 返回数据
        /// </summary>
        /// <param name="dvResult"></param>
        /// <param name="iToPageIndex"></param>
        /// <param name="iPageTotalCount"></param>
        /// <param name="lstAggregateAddColumns"></param>
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<System.Data.DataColumn> lstAggregateAddColumns)
        {

            // The column is added before the base binds the view, so the grid's table always
            // carries IsIngoreModify. A second call does not add it twice.
            if (!dvResult.Table.Columns.Contains("IsIngoreModify"))
            {
                dvResult.Table.Columns.Add("IsIngoreModify", typeof(Boolean));
            }

            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            
        }

        /// <summary>
        /// 读取多值
        /// </summary>
        /// <param name="args"></param>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // The base fills DSMultiInput first, and the steps below only adjust the rows it
            // produced.
            base.OnReadMultiInput(args);

            string insertTableName = args.InsertTableName;
            string updateTableName = args.UpdateTableName;
            string deleteTableName = args.DeleteTableName;

            //文本框标记改为内部修改
            if (this.PageParms.ContainsKey("IsIngoreModify") && this.PageParms["IsIngoreModify"] == "1")
            {
                if (args.DSMultiInput.Tables.Contains(insertTableName))
                {
                    foreach (DataRow dr in args.DSMultiInput.Tables[insertTableName].Rows)
                    {
                        dr["IsIngoreModify"] = 1;
                    }
                }
                if (args.DSMultiInput.Tables.Contains(updateTableName))
                {
                    foreach (DataRow dr in args.DSMultiInput.Tables[updateTableName].Rows)
                    {
                        dr["IsIngoreModify"] = 1;
                    }
                }
                if (args.DSMultiInput.Tables.Contains(deleteTableName))
                {
                    foreach (DataRow dr in args.DSMultiInput.Tables[deleteTableName].Rows)
                    {
                        dr["IsIngoreModify"] = 1;
                    }
                }
            }

            // In add status, rows are left without a ReceiveNO. Otherwise every changed row
            // lacking one is given the parent's key value.
            if (((PresentationEdit)this.Presentation.ParentPresentation).EditPageStatus != "_Add")
            {
                // Tables without a ReceiveNO column are skipped, since writing to a missing column
                // would throw.
                if (args.DSMultiInput.Tables.Contains(deleteTableName) && args.DSMultiInput.Tables[deleteTableName].Columns.Contains("ReceiveNO"))
                {
                    foreach (DataRow dr in args.DSMultiInput.Tables[deleteTableName].Rows)
                    {
                        if (dr["ReceiveNO"] != null && dr["ReceiveNO"] != DBNull.Value)
                        {
                            // An existing ReceiveNO is kept; only empty ones are filled.
                            continue;
                        }
                        dr["ReceiveNO"] = ((PresentationEdit)this.Presentation.ParentPresentation).PKeyValue;
                    }
                }
                if (args.DSMultiInput.Tables.Contains(insertTableName) && args.DSMultiInput.Tables[insertTableName].Columns.Contains("ReceiveNO"))
                {
                    foreach (DataRow dr in args.DSMultiInput.Tables[insertTableName].Rows)
                    {
                        if (dr["ReceiveNO"] != null && dr["ReceiveNO"] != DBNull.Value)
                        {
                            continue;
                        }
                        dr["ReceiveNO"] = ((PresentationEdit)this.Presentation.ParentPresentation).PKeyValue;
                    }
                }
                if (args.DSMultiInput.Tables.Contains(updateTableName) && args.DSMultiInput.Tables[updateTableName].Columns.Contains("ReceiveNO"))
                {
                    foreach (DataRow dr in args.DSMultiInput.Tables[updateTableName].Rows)
                    {
                        if (dr["ReceiveNO"] != null && dr["ReceiveNO"] != DBNull.Value)
                        {
                            continue;
                        }
                        dr["ReceiveNO"] = ((PresentationEdit)this.Presentation.ParentPresentation).PKeyValue;
                    }
                }
            }
        }

        /// <summary>
        /// 引用
        /// </summary>
        /// <param name="args"></param>
        protected override void OnImportMultiInputData(ImportMultiInputDataEventArgs args)
        {
            // The import table is read before the base call, and that copy drives the detail load
            // below.
            DataTable dt = (DataTable)args.ImportDataTable;
            base.OnImportMultiInputData(args);
            // Nothing imported means no detail load and no reallocation.
            if (dt == null || dt.Rows.Count <= 0)
            {
                return;
            }

            StringBuilder InvoiceNo = new StringBuilder();
            // The list starts with "0" so it is never empty. Two imported invoices 12 and 15 give
            // "0,12,15", and none gives just "0".
            InvoiceNo.Append("0");
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["InvoiceNo"] != DBNull.Value)
                {
                    InvoiceNo.AppendFormat(",{0}", dr["InvoiceNo"]);
                }
            }

            StringBuilder OtherReceiveNo = new StringBuilder();
            OtherReceiveNo.Append("0");
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["OtherReceiveNo"] != DBNull.Value)
                {
                    OtherReceiveNo.AppendFormat(",{0}", dr["OtherReceiveNo"]);
                }
            }

            // Details for the imported sources are fetched in one call and handed to the sibling
            // detail adapter. The handoff happens only if that child exists with the expected
            // type.
            DataView details = GetDetails(InvoiceNo.ToString(), OtherReceiveNo.ToString(), 1);

            PresentationEdit parent = (PresentationEdit)this.Presentation.ParentPresentation;
            if (parent.PresentationChildren.Count > 1)
            {
                SMInvoiceReceiveDetailSourceDetail_Result sourceDetailResult = parent.PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
                if (sourceDetailResult != null)
                {
                    sourceDetailResult.ImportMultiInputData(details.Table);
                }
            }

            // The lookup at index 1 is repeated here for the cache. Unlike the guarded lookup
            // above, it does not check the child count.
            if (mdetailResult == null)
            {
                mdetailResult = ((PresentationEdit)this.Presentation.ParentPresentation).PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
            }

            foreach (DataGridViewRow row in grdMain.Rows)
            {
                // InvoiceNo takes precedence. The 0 in the other key position tells the detail
                // adapter which kind of source is meant.
                if (row.Cells["InvoiceNo"].Value != null && row.Cells["InvoiceNo"].Value != DBNull.Value)
                {
                    decimal decRealReceiveAmountSource = row.Cells["OriginalRealReceiveAmount"].Value != DBNull.Value ? Convert.ToDecimal(row.Cells["OriginalRealReceiveAmount"].Value) : decimal.Zero;
                    // The same variable is passed for both ref arguments, and whatever the call
                    // leaves in it is not used afterward.
                    mdetailResult.JudgeRealAmount(Convert.ToInt64(row.Cells["InvoiceNo"].Value), 0, 1, ref decRealReceiveAmountSource, ref decRealReceiveAmountSource);
                }
                else if (row.Cells["OtherReceiveNo"].Value != null && row.Cells["OtherReceiveNo"].Value != DBNull.Value)
                {
                    decimal decRealReceiveAmountSource = row.Cells["OriginalRealReceiveAmount"].Value != DBNull.Value ? Convert.ToDecimal(row.Cells["OriginalRealReceiveAmount"].Value) : decimal.Zero;
                    mdetailResult.JudgeRealAmount(0, Convert.ToInt64(row.Cells["OtherReceiveNo"].Value), 1, ref decRealReceiveAmountSource, ref decRealReceiveAmountSource);
                }
            }
            // One refresh after all rows are processed, with the last argument 1, unlike the 0
            // used after deletions.
            mdetailResult.AfterDeleteRow(true, 0, 0, 1);
        }

        /// <summary>
        /// Keeps the detail adapter focused on the current source row. A current row with InvoiceNo
        /// sends that key with 0, one with OtherReceiveNo sends it with 1, and each passes its
        /// ReceiveDetailType. No current cell, or a blank row, sends the neutral true, 0, 0, 0.
        /// </summary>
        private void grdMain_CurrentCellDirtyStateChanged(object e, EventArgs o)
        {
            if (mdetailResult == null)
            {
                mdetailResult = ((PresentationEdit)this.Presentation.ParentPresentation).PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
            }
            DataGridViewCell dc = grdMain.CurrentCell;
            // Negative indexes mean no real data cell is current, so the detail adapter is reset
            // instead of pointed at a row.
            if (dc == null || dc.ColumnIndex <= -1 || dc.RowIndex <= -1)
            {
                mdetailResult.AfterDeleteRow(true, 0, 0, 0);
                return;
            }
            DataGridViewRow Detail1row = grdMain.Rows[dc.RowIndex];
            if (Detail1row.Cells["InvoiceNo"].Value != DBNull.Value)
            {
                mdetailResult.AfterDeleteRow(false, Convert.ToInt64(Detail1row.Cells["InvoiceNo"].Value), 0, Convert.ToInt32(Detail1row.Cells["ReceiveDetailType"].Value));
            }
            else if (Detail1row.Cells["OtherReceiveNo"].Value != DBNull.Value)
            {
                mdetailResult.AfterDeleteRow(false, Convert.ToInt64(Detail1row.Cells["OtherReceiveNo"].Value), 1, Convert.ToInt32(Detail1row.Cells["ReceiveDetailType"].Value));
            }
            else
            {
                mdetailResult.AfterDeleteRow(true, 0, 0, 0);
            }
        }

        /// <summary>
        /// Handles edits to the real amount only. It checks against the source details whether the
        /// amount was fully spread, and reports any remainder.
        /// </summary>
        private void grdMain_CurrentCellDirtyStateChanged_1(object e, DataGridViewCellEventArgs o)
        {
            DataGridViewRow drr;
            try
            {
                if (o.RowIndex < 0)
                {
                    return;
                }
                if (o.ColumnIndex < 0)
                {
                    return;
                }
                // The column is matched by DataPropertyName, so any grid column bound to
                // OriginalRealReceiveAmount counts, whatever its own name.
                if (grdMain.Columns[o.ColumnIndex].DataPropertyName != "OriginalRealReceiveAmount")
                {
                    return;
                }
                drr = grdMain.Rows[o.RowIndex];
                decimal OriginalRealReceiveAmount = decimal.Zero;
                // An empty cell counts as 0, so clearing the cell still reaches the detail
                // adapter.
                if (drr.Cells["OriginalRealReceiveAmount"].Value != DBNull.Value)
                {
                    OriginalRealReceiveAmount = Convert.ToDecimal(drr.Cells["OriginalRealReceiveAmount"].Value);
                }
                // Only while mBUserChangeAmount is true does an edit reach the detail adapter.
                // Otherwise the handler stops after reading the value.
                if (!mBUserChangeAmount)
                {
                    return;
                }
                if (mdetailResult == null)
                {
                    mdetailResult = ((PresentationEdit)this.Presentation.ParentPresentation).PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
                }
                if (drr.Cells["InvoiceNo"].Value != DBNull.Value)
                {
                    // The amount goes in by reference. Whatever remains in it afterward is treated
                    // as not spread to the details and quoted in the message.
                    mdetailResult.JudgeRealAmount(Convert.ToInt64(drr.Cells["InvoiceNo"].Value), 0, 1, ref OriginalRealReceiveAmount, ref OriginalRealReceiveAmount);
                    mdetailResult.AfterDeleteRow(false, Convert.ToInt64(drr.Cells["InvoiceNo"].Value), 0, Convert.ToInt32(drr.Cells["ReceiveDetailType"].Value));
                    // Invoice rows warn on any non-zero remainder, including a negative one.
                    if (OriginalRealReceiveAmount != 0)
                    {
                        WinFunction.ShowNormalMessage("源单编号为 " + drr.Cells["InvoiceName"].Value + " 发票金额还余下" + OriginalRealReceiveAmount.ToString() + "未被分摊到明细，请调整发票实收金额!");
                    }
                }
                else if (drr.Cells["OtherReceiveNo"].Value != DBNull.Value)
                {
                    mdetailResult.JudgeRealAmount(0, Convert.ToInt64(drr.Cells["OtherReceiveNo"].Value), 1, ref OriginalRealReceiveAmount, ref OriginalRealReceiveAmount);
                    mdetailResult.AfterDeleteRow(false, Convert.ToInt64(drr.Cells["OtherReceiveNo"].Value), 1, Convert.ToInt32(drr.Cells["ReceiveDetailType"].Value));
                    // OtherReceiveNo rows warn only on a positive remainder, so a negative one
                    // passes silently.
                    if (OriginalRealReceiveAmount > 0)
                    {
                        WinFunction.ShowNormalMessage("源单编号为 " + drr.Cells["InvoiceName"].Value + " 发票金额还余下" + OriginalRealReceiveAmount.ToString() + "未被分摊到明细，请调整发票实收金额!");
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures, for example a ReceiveDetailType that cannot be converted, are
                // reported. The edited value stays in the cell.
                WinFunction.DealWithError(ex);
            }
        }
    }
}
