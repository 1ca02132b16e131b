/*
 * Grid adapter for the source-document rows of an advance receipt, extending
 * SMInvoiceReceive_Result. Each keyed row (InvoiceNo or OtherReceiveNo set) has a balance of
 * OriginalInvoiceAmount minus OriginalDetailReceivedAmount; header totals for the real receive
 * amount and the discount are spread over rows by that balance, and the Sum methods add the row
 * columns back up for the caller. Deleting a row lowers the header field's should-receive or
 * refund total. Row selection, amount edits, deletion and import are passed on to the detail
 * result, which is the parent's second child presentation. The header field and the detail result
 * are looked up from the parent on first use and cached in mAdvanceField and mdetailResult. On
 * save, the multi-input tables get the IsIngoreModify flag and the parent's key.
 */
namespace ZalveZa.SM.Adapter
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using ZalveZa.Adapter;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.Presentation;
    using ZalveZa.UIControl;

    /// <summary>
    /// Rows with neither InvoiceNo nor OtherReceiveNo are treated as empty by every handler and
    /// distribution loop here, so they never take amounts, trigger confirmations or reach the
    /// detail result.
    /// </summary>
    public class SMInvoiceReceiveAdvance_Result : SMInvoiceReceive_Result
    {
        /// <summary>
        /// Header field adapter of the parent edit presentation, cast with 'as' on the first row
        /// deletion that has a nonzero balance and reused afterwards; deletion writes the
        /// should-receive, refund and current-receive totals back through it.
        /// </summary>
        private SMInvoiceReceiveAdvance_Field mAdvanceField;

        /// <summary>
        /// The four handlers are attached once here and are never detached; UserDeletingRow,
        /// CellPromptParmsNeed and CellValueChanged come from the grid, CurrentRowIndexChanged from
        /// the base adapter.
        /// </summary>
        public SMInvoiceReceiveAdvance_Result(TSDataGridViewExt dataGrid) : base(dataGrid)
        {
            this.grdMain.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.SMInvoiceReceiveAdvance_Result_UserDeletingRow);
            this.grdMain.CellPromptParmsNeed += new CellPromptParmsNeedEventHandler(this.SMInvoiceReceiveAdvance_Result_CellPromptParmsNeed);
            this.CurrentRowIndexChanged += new EventHandler(this.SMInvoiceReceiveAdvance_Result_CurrentRowIndexChanged);
            this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(this.SMInvoiceReceiveAdvance_Result_CellValueChanged);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SMInvoiceReceiveAdvance_Result_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                // Negative indexes come from header cells, which need no prompt parameters.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                // Only the Description column's prompt is given parameters; other columns keep
                // whatever the base adapter supplied.
                if (this.grdMain.Columns[e.ColumnIndex].Name != "Description")
                {
                    return;
                }
                // Both keys are overwritten when already present, so the Description prompt always
                // ends with NCodeClassID "1019" and TreeType "5", whatever was set earlier in
                // PageParms.
                Dictionary<string, string> pageParms = (Dictionary<string, string>)e.PageParms;
                if (pageParms.ContainsKey("NCodeClassID"))
                {
                    pageParms["NCodeClassID"] = "1019";
                }
                else
                {
                    pageParms.Add("NCodeClassID", "1019");
                }
                if (!pageParms.ContainsKey("TreeType"))
                {
                    pageParms.Add("TreeType", "5");
                }
                else
                {
                    pageParms["TreeType"] = "5";
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SMInvoiceReceiveAdvance_Result_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DataGridViewRow row = e.Row;
                // Blank rows and rows with neither key skip the confirmation and the header
                // adjustment, and cause no detail removal.
                if (row == null || (row.Cells["InvoiceNo"].Value == DBNull.Value && row.Cells["OtherReceiveNo"].Value == DBNull.Value))
                {
                    return;
                }
                // Outstanding balance of the row, e.g. invoice 100 with 30 already received gives
                // 70; a negative value means more was received than invoiced.
                decimal balance = Convert.ToDecimal(row.Cells["OriginalInvoiceAmount"].Value) - Convert.ToDecimal(row.Cells["OriginalDetailReceivedAmount"].Value);
                // A settled row (balance zero) is deleted without asking and leaves the header
                // totals alone, but still goes on to the detail synchronisation below.
                if (balance != decimal.Zero)
                {
                    if (WinFunction.ShowConfirmMessage("删除行将会自动修改应收金额或者应退金额以及本次应收金额，是否删除？") != DialogResult.Yes)
                    {
                        // Answering anything but Yes cancels the grid deletion, so the row and
                        // every total stay unchanged.
                        e.Cancel = true;
                        return;
                    }
                    if (this.mAdvanceField == null)
                    {
                        this.mAdvanceField = ((PresentationEdit)this.Presentation.ParentPresentation).AdapterField as SMInvoiceReceiveAdvance_Field;
                    }
                    decimal shouldReceiveAmount = this.mAdvanceField.OriginalShouldReceiveAmount;
                    decimal refundAmount = this.mAdvanceField.OriginalRefundAmount;
                    // A positive balance is taken off should-receive; a negative one reduces the
                    // refund by its size. With should-receive 500 and refund 0, deleting a row of
                    // balance 70 gives 430; with refund 50, deleting a row of balance -20 leaves
                    // refund 30.
                    if (balance > decimal.Zero)
                    {
                        shouldReceiveAmount -= balance;
                        this.mAdvanceField.OriginalShouldReceiveAmount = shouldReceiveAmount;
                    }
                    else
                    {
                        refundAmount -= Math.Abs(balance);
                        this.mAdvanceField.OriginalRefundAmount = refundAmount;
                    }
                    // The current receive amount is rebuilt from both totals, should-receive minus
                    // the refund's magnitude, e.g. 430 - |0| = 430, so it reflects whichever total
                    // was changed above.
                    this.mAdvanceField.OriginalCurrencyReceiveAmount = shouldReceiveAmount - Math.Abs(refundAmount);
                }
                // The keys are read again from the bound DataRow; the cast assumes the grid is
                // bound to a DataView, so an unbound row would throw and be reported by the catch
                // block.
                DataRow dataRow = (row.DataBoundItem as DataRowView).Row;
                if (dataRow["InvoiceNo"] == DBNull.Value && dataRow["OtherReceiveNo"] == DBNull.Value)
                {
                    return;
                }
                // A missing key is sent to the detail result as 0, so exactly one of the two
                // numbers normally identifies the source document.
                long invoiceNo = (dataRow["InvoiceNo"] == DBNull.Value) ? 0L : Convert.ToInt64(dataRow["InvoiceNo"]);
                long otherReceiveNo = (dataRow["OtherReceiveNo"] == DBNull.Value) ? 0L : Convert.ToInt64(dataRow["OtherReceiveNo"]);
                if (this.mdetailResult == null)
                {
                    this.mdetailResult = ((PresentationEdit)this.Presentation.ParentPresentation).PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
                }
                // The detail result is first given the deleted row's keys with an amount of 0,
                // then refreshed in its show-all mode (first argument true).
                this.mdetailResult.SynModifyRealAmount(invoiceNo, otherReceiveNo, 0);
                this.mdetailResult.AfterDeleteRow(true, 0L, 0, 0);
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DistributeRealReceiveAmount(ref decimal realReceiveAmount, decimal shouldReceiveAmount, decimal refundAmount, decimal offsetAmount)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            decimal assignedAmount = decimal.Zero;
            // Plain receipt with no offset: only rows with a positive balance are filled, each up
            // to its balance. For example, 100 over balances 70 and 50 writes 70 and then 30; once
            // the amount reaches zero, later positive rows are written as 0.
            if (shouldReceiveAmount > decimal.Zero && offsetAmount == decimal.Zero)
            {
                for (int i = 0; i < this.grdMain.Rows.Count; i++)
                {
                    DataGridViewRow row = this.grdMain.Rows[i];
                    if (row == null)
                    {
                        continue;
                    }
                    if (row.Cells["InvoiceNo"].Value == DBNull.Value && row.Cells["OtherReceiveNo"].Value == DBNull.Value)
                    {
                        continue;
                    }
                    // Rows whose balance is zero or negative are left as they are in this branch.
                    decimal balance = Convert.ToDecimal(row.Cells["OriginalInvoiceAmount"].Value) - Convert.ToDecimal(row.Cells["OriginalDetailReceivedAmount"].Value);
                    if (balance > decimal.Zero)
                    {
                        if (realReceiveAmount >= balance)
                        {
                            row.Cells["OriginalRealReceiveAmount"].Value = balance;
                            realReceiveAmount -= balance;
                        }
                        else
                        {
                            row.Cells["OriginalRealReceiveAmount"].Value = realReceiveAmount;
                            realReceiveAmount = decimal.Zero;
                        }
                    }
                }
                return;
            }
            // With an offset and a non-negative total, rows with a negative balance keep their
            // current amount and that sum is taken out first. For example, real 200 with a
            // negative row holding -30 leaves 230 to share. Zero-balance rows are also collected
            // and receive 0 while the remainder is still non-negative.
            if (shouldReceiveAmount >= decimal.Zero && offsetAmount != decimal.Zero)
            {
                for (int i = 0; i < this.grdMain.Rows.Count; i++)
                {
                    DataGridViewRow row = this.grdMain.Rows[i];
                    if (row == null || (row.Cells["InvoiceNo"].Value == DBNull.Value && row.Cells["OtherReceiveNo"].Value == DBNull.Value))
                    {
                        continue;
                    }
                    decimal balance = Convert.ToDecimal(row.Cells["OriginalInvoiceAmount"].Value) - Convert.ToDecimal(row.Cells["OriginalDetailReceivedAmount"].Value);
                    if (balance < decimal.Zero)
                    {
                        assignedAmount += Convert.ToDecimal(row.Cells["OriginalRealReceiveAmount"].Value);
                    }
                    else
                    {
                        rows.Add(row);
                    }
                }
                // Subtracting a negative assigned sum raises the amount available to the collected
                // rows.
                decimal remainAmount = realReceiveAmount - assignedAmount;
                for (int i = 0; i < rows.Count; i++)
                {
                    DataGridViewRow row = rows[i];
                    decimal balance = Convert.ToDecimal(row.Cells["OriginalInvoiceAmount"].Value) - Convert.ToDecimal(row.Cells["OriginalDetailReceivedAmount"].Value);
                    // For example, 230 over balances 100 and 150 writes 100 and then 130, leaving
                    // 0.
                    if (remainAmount >= balance)
                    {
                        row.Cells["OriginalRealReceiveAmount"].Value = balance;
                        remainAmount -= balance;
                    }
                    else
                    {
                        row.Cells["OriginalRealReceiveAmount"].Value = remainAmount;
                        remainAmount = decimal.Zero;
                    }
                }
                // The leftover goes back to the caller through the ref argument.
                realReceiveAmount = remainAmount;
                return;
            }
            // Used when the whole receipt is negative and there is no refund. Rows with a positive
            // balance are skipped and the others are filled by comparing sizes. For example, -50
            // over balances -30 and -40 writes -30 and then -20.
            if (shouldReceiveAmount < decimal.Zero && refundAmount == decimal.Zero)
            {
                for (int i = 0; i < this.grdMain.Rows.Count; i++)
                {
                    DataGridViewRow row = this.grdMain.Rows[i];
                    if (row == null || (row.Cells["InvoiceNo"].Value == DBNull.Value && row.Cells["OtherReceiveNo"].Value == DBNull.Value))
                    {
                        continue;
                    }
                    decimal balance = Convert.ToDecimal(row.Cells["OriginalInvoiceAmount"].Value) - Convert.ToDecimal(row.Cells["OriginalDetailReceivedAmount"].Value);
                    if (balance > decimal.Zero)
                    {
                        continue;
                    }
                    if (Math.Abs(realReceiveAmount) >= Math.Abs(balance))
                    {
                        row.Cells["OriginalRealReceiveAmount"].Value = balance;
                        realReceiveAmount -= balance;
                    }
                    else
                    {
                        row.Cells["OriginalRealReceiveAmount"].Value = realReceiveAmount;
                        realReceiveAmount = decimal.Zero;
                    }
                }
                return;
            }
            // Only a negative total reaches this branch, because a zero total with an offset is
            // caught by the earlier branch. It mirrors that branch: positive-balance rows keep
            // their amounts and are subtracted first, then the other rows are filled by magnitude.
            // Real -100 with a positive row holding 20 leaves -120; over balances -80 and -60 this
            // writes -80 and then -40.
            if (shouldReceiveAmount <= decimal.Zero && offsetAmount != decimal.Zero)
            {
                for (int i = 0; i < this.grdMain.Rows.Count; i++)
                {
                    DataGridViewRow row = this.grdMain.Rows[i];
                    if (row == null || (row.Cells["InvoiceNo"].Value == DBNull.Value && row.Cells["OtherReceiveNo"].Value == DBNull.Value))
                    {
                        continue;
                    }
                    decimal balance = Convert.ToDecimal(row.Cells["OriginalInvoiceAmount"].Value) - Convert.ToDecimal(row.Cells["OriginalDetailReceivedAmount"].Value);
                    if (balance > decimal.Zero)
                    {
                        assignedAmount += Convert.ToDecimal(row.Cells["OriginalRealReceiveAmount"].Value);
                    }
                    else
                    {
                        rows.Add(row);
                    }
                }
                decimal remainAmount = realReceiveAmount - assignedAmount;
                for (int i = 0; i < rows.Count; i++)
                {
                    DataGridViewRow row = rows[i];
                    decimal balance = Convert.ToDecimal(row.Cells["OriginalInvoiceAmount"].Value) - Convert.ToDecimal(row.Cells["OriginalDetailReceivedAmount"].Value);
                    if (Math.Abs(remainAmount) >= Math.Abs(balance))
                    {
                        row.Cells["OriginalRealReceiveAmount"].Value = balance;
                        // Subtracting a negative balance moves the remainder toward zero, e.g.
                        // -120 - (-80) = -40.
                        remainAmount -= balance;
                    }
                    else
                    {
                        row.Cells["OriginalRealReceiveAmount"].Value = remainAmount;
                        remainAmount = decimal.Zero;
                    }
                }
                realReceiveAmount = remainAmount;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DistributeDiscountAmount(decimal totalRealReceiveAmount, decimal discountAmount)
        {
            decimal assignedDiscount = decimal.Zero;
            for (int i = 0; i < this.grdMain.Rows.Count; i++)
            {
                DataGridViewRow row = this.grdMain.Rows[i];
                if (row == null)
                {
                    continue;
                }
                if (row.Cells["InvoiceNo"].Value == DBNull.Value && row.Cells["OtherReceiveNo"].Value == DBNull.Value)
                {
                    continue;
                }
                // The next row only decides whether this row is treated as the last of its run of
                // keyed rows.
                DataGridViewRow nextRow = null;
                if (this.grdMain.Rows.Count > i + 1)
                {
                    nextRow = this.grdMain.Rows[i + 1];
                }
                decimal realReceiveAmount = (row.Cells["OriginalRealReceiveAmount"].Value == DBNull.Value) ? decimal.Zero : Convert.ToDecimal(row.Cells["OriginalRealReceiveAmount"].Value);
                // A zero total clears every keyed row's discount and net amount instead of
                // dividing by zero.
                if (totalRealReceiveAmount == decimal.Zero)
                {
                    row.Cells["OriginalDiscountAmount"].Value = 0;
                    row.Cells["OriginalAmount4Discount"].Value = 0;
                }
                else if (nextRow != null && (nextRow.Cells["InvoiceNo"].Value != DBNull.Value || nextRow.Cells["OtherReceiveNo"].Value != DBNull.Value))
                {
                    decimal rowDiscount = realReceiveAmount / totalRealReceiveAmount * discountAmount;
                    assignedDiscount += rowDiscount;
                    row.Cells["OriginalDiscountAmount"].Value = rowDiscount;
                    row.Cells["OriginalAmount4Discount"].Value = realReceiveAmount - rowDiscount;
                }
                else
                {
                    // Writing the remainder makes the discounts of this run of keyed rows add up
                    // exactly to discountAmount.
                    row.Cells["OriginalDiscountAmount"].Value = discountAmount - assignedDiscount;
                    row.Cells["OriginalAmount4Discount"].Value = realReceiveAmount - (discountAmount - assignedDiscount);
                    // The reset starts a fresh split, so keyed rows after an unkeyed row are given
                    // the whole discount once more.
                    assignedDiscount = decimal.Zero;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SumRealReceiveAmount(ref decimal e)
        {
            for (int i = 0; i < this.grdMain.Rows.Count; i++)
            {
                DataGridViewRow row = this.grdMain.Rows[i];
                if (row != null && row.Cells["OriginalRealReceiveAmount"].Value != DBNull.Value)
                {
                    e += Convert.ToDecimal(row.Cells["OriginalRealReceiveAmount"].Value);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SumDiscountAmount(ref decimal e)
        {
            for (int i = 0; i < this.grdMain.Rows.Count; i++)
            {
                DataGridViewRow row = this.grdMain.Rows[i];
                if (row != null && row.Cells["OriginalDiscountAmount"].Value != DBNull.Value)
                {
                    e += Convert.ToDecimal(row.Cells["OriginalDiscountAmount"].Value);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnChangeStatusByParent(ChangeStatusByParentEventArgs args)
        {
            base.OnChangeStatusByParent(args);
            // Set after the base call, so the base status handling cannot leave a different
            // minimum row count.
            this.grdMain.MinRowCount = 10;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // The flag column is added before binding so OnReadMultiInput can write to it; the
            // check keeps a second data load from adding a duplicate column, which
            // DataColumnCollection.Add would reject.
            if (!dvResult.Table.Columns.Contains("IsIngoreModify"))
            {
                dvResult.Table.Columns.Add("IsIngoreModify", typeof(bool));
            }
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            base.OnReadMultiInput(args);
            string insertTableName = args.InsertTableName;
            string updateTableName = args.UpdateTableName;
            string deleteTableName = args.DeleteTableName;
            DataTableCollection tables = args.DSMultiInput.Tables;
            Dictionary<string, string> pageParms = (Dictionary<string, string>)base.PageParms;
            // Only the page parameter value "1" flags the rows; then every row of the insert,
            // update and delete tables is marked 1.
            if (pageParms.ContainsKey("IsIngoreModify") && pageParms["IsIngoreModify"] == "1")
            {
                if (tables.Contains(insertTableName))
                {
                    foreach (DataRow row in tables[insertTableName].Rows)
                    {
                        row["IsIngoreModify"] = 1;
                    }
                }
                if (tables.Contains(updateTableName))
                {
                    foreach (DataRow row in tables[updateTableName].Rows)
                    {
                        row["IsIngoreModify"] = 1;
                    }
                }
                if (tables.Contains(deleteTableName))
                {
                    foreach (DataRow row in tables[deleteTableName].Rows)
                    {
                        row["IsIngoreModify"] = 1;
                    }
                }
            }
            PresentationEdit parentPresentation = (PresentationEdit)this.Presentation.ParentPresentation;
            // In add status the ReceiveNO columns are left as they are and the method ends here.
            if (parentPresentation.EditPageStatus == "_Add")
            {
                return;
            }
            // Rows that already carry a ReceiveNO keep it; only empty ones take the parent's key,
            // in each of the delete, insert and update tables that has the column.
            if (tables.Contains(deleteTableName) && tables[deleteTableName].Columns.Contains("ReceiveNO"))
            {
                foreach (DataRow row in tables[deleteTableName].Rows)
                {
                    if (row["ReceiveNO"] == null || row["ReceiveNO"] == DBNull.Value)
                    {
                        row["ReceiveNO"] = parentPresentation.PKeyValue;
                    }
                }
            }
            if (tables.Contains(insertTableName) && tables[insertTableName].Columns.Contains("ReceiveNO"))
            {
                foreach (DataRow row in tables[insertTableName].Rows)
                {
                    if (row["ReceiveNO"] == null || row["ReceiveNO"] == DBNull.Value)
                    {
                        row["ReceiveNO"] = parentPresentation.PKeyValue;
                    }
                }
            }
            if (tables.Contains(updateTableName) && tables[updateTableName].Columns.Contains("ReceiveNO"))
            {
                foreach (DataRow row in tables[updateTableName].Rows)
                {
                    if (row["ReceiveNO"] == null || row["ReceiveNO"] == DBNull.Value)
                    {
                        row["ReceiveNO"] = parentPresentation.PKeyValue;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnImportMultiInputData(ImportMultiInputDataEventArgs args)
        {
            // The import table is captured before the base call and checked for rows only
            // afterwards; the base import always runs.
            DataTable importTable = args.ImportDataTable;
            base.OnImportMultiInputData(args);
            if (importTable == null || importTable.Rows.Count <= 0)
            {
                return;
            }
            StringBuilder builder = new StringBuilder();
            // Each list starts with "0" so it is never empty even when no row has that key, e.g.
            // "0,12,15" for invoices 12 and 15, or just "0".
            builder.Append("0");
            foreach (DataRow row in importTable.Rows)
            {
                if (row["InvoiceNo"] == DBNull.Value)
                {
                    continue;
                }
                builder.AppendFormat(",{0}", row["InvoiceNo"]);
            }
            StringBuilder builder2 = new StringBuilder();
            builder2.Append("0");
            foreach (DataRow row2 in importTable.Rows)
            {
                if (row2["OtherReceiveNo"] == DBNull.Value)
                {
                    continue;
                }
                builder2.AppendFormat(",{0}", row2["OtherReceiveNo"]);
            }
            // The third argument is always 1 on this import path.
            DataView dvDetails = this.GetDetails(builder.ToString(), builder2.ToString(), 1);
            PresentationEdit parentPresentation = (PresentationEdit)this.Presentation.ParentPresentation;
            // Detail rows of the imported sources go to the second child presentation, but only
            // when the parent has more than one child and that child is a detail result.
            if (parentPresentation.PresentationChildren.Count > 1)
            {
                SMInvoiceReceiveDetailSourceDetail_Result detailResult = parentPresentation.PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
                if (detailResult != null)
                {
                    detailResult.ImportMultiInputData(dvDetails.Table);
                }
            }
            if (this.mdetailResult == null)
            {
                this.mdetailResult = parentPresentation.PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
            }
            // Every keyed grid row, not only the imported ones, has its current real receive
            // amount checked against the detail result, and the detail grid is then refreshed in
            // its show-all mode.
            foreach (DataGridViewRow gridRow in this.grdMain.Rows)
            {
                object invoiceNo = gridRow.Cells["InvoiceNo"].Value;
                object otherReceiveNo = gridRow.Cells["OtherReceiveNo"].Value;
                bool hasInvoice = invoiceNo != null && invoiceNo != DBNull.Value;
                bool hasOtherReceive = otherReceiveNo != null && otherReceiveNo != DBNull.Value;
                if (!hasInvoice && !hasOtherReceive)
                {
                    continue;
                }
                decimal amount = (gridRow.Cells["OriginalRealReceiveAmount"].Value != DBNull.Value) ? Convert.ToDecimal(gridRow.Cells["OriginalRealReceiveAmount"].Value) : decimal.Zero;
                // The same local is passed for both ref parameters, so whatever the call writes
                // last is what amount holds. A DBNull key becomes 0; a null key also converts to 0
                // through Convert.ToInt64.
                this.mdetailResult.JudgeRealAmount((invoiceNo != DBNull.Value) ? Convert.ToInt64(invoiceNo) : 0L, (otherReceiveNo != DBNull.Value) ? Convert.ToInt64(otherReceiveNo) : 0L, 1, ref amount, ref amount);
            }
            this.mdetailResult.AfterDeleteRow(true, 0L, 0, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SMInvoiceReceiveAdvance_Result_CurrentRowIndexChanged(object sender, EventArgs e)
        {
            if (this.mdetailResult == null)
            {
                this.mdetailResult = ((PresentationEdit)this.Presentation.ParentPresentation).PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
            }
            DataGridViewCell currentCell = this.grdMain.CurrentCell;
            if (currentCell != null && currentCell.ColumnIndex > -1 && currentCell.RowIndex > -1)
            {
                DataGridViewRow curRow = this.grdMain.Rows[currentCell.RowIndex];
                if (curRow.Cells["InvoiceNo"].Value != DBNull.Value)
                {
                    this.mdetailResult.AfterDeleteRow(false, Convert.ToInt64(curRow.Cells["InvoiceNo"].Value), 0, Convert.ToInt32(curRow.Cells["ReceiveDetailType"].Value));
                    return;
                }
                if (curRow.Cells["OtherReceiveNo"].Value != DBNull.Value)
                {
                    this.mdetailResult.AfterDeleteRow(false, Convert.ToInt64(curRow.Cells["OtherReceiveNo"].Value), 1, Convert.ToInt32(curRow.Cells["ReceiveDetailType"].Value));
                    return;
                }
            }
            this.mdetailResult.AfterDeleteRow(true, 0L, 0, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SMInvoiceReceiveAdvance_Result_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                // The column is matched by its bound property, not by its Name as in the prompt
                // handler.
                if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName != "OriginalRealReceiveAmount")
                {
                    return;
                }
                DataGridViewRow row = this.grdMain.Rows[e.RowIndex];
                decimal num = (row.Cells["OriginalRealReceiveAmount"].Value == DBNull.Value) ? decimal.Zero : Convert.ToDecimal(row.Cells["OriginalRealReceiveAmount"].Value);
                // The amount is read before this check, but it is used only when the flag allows
                // the change through.
                if (!this.mBUserChangeAmount)
                {
                    return;
                }
                if (this.mdetailResult == null)
                {
                    this.mdetailResult = ((PresentationEdit)this.Presentation.ParentPresentation).PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
                }
                if (row.Cells["InvoiceNo"].Value != DBNull.Value)
                {
                    // The invoice key takes priority; the amount is checked against that source's
                    // detail rows, and the detail grid is then refocused on the same source.
                    this.mdetailResult.JudgeRealAmount(Convert.ToInt64(row.Cells["InvoiceNo"].Value), 0L, 1, ref num, ref num);
                    this.mdetailResult.AfterDeleteRow(false, Convert.ToInt64(row.Cells["InvoiceNo"].Value), 0, Convert.ToInt32(row.Cells["ReceiveDetailType"].Value));
                }
                else if (row.Cells["OtherReceiveNo"].Value != DBNull.Value)
                {
                    this.mdetailResult.JudgeRealAmount(0L, Convert.ToInt64(row.Cells["OtherReceiveNo"].Value), 1, ref num, ref num);
                    this.mdetailResult.AfterDeleteRow(false, Convert.ToInt64(row.Cells["OtherReceiveNo"].Value), 1, Convert.ToInt32(row.Cells["ReceiveDetailType"].Value));
                }
                else
                {
                    return;
                }
                // Whatever JudgeRealAmount leaves in num is reported to the user with the row's
                // InvoiceName as an amount not yet spread over the details; the edited cell keeps
                // its value.
                if (num != decimal.Zero)
                {
                    WinFunction.ShowNormalMessage(string.Concat(new object[] { "源单编号为 ", row.Cells["InvoiceName"].Value, " 发票金额还余下", num.ToString(), "未被分摊到明细，请调整发票实收金额!" }));
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }
    }
}
