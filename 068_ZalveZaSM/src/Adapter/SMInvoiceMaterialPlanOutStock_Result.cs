/*
 * Backs the result grid for planning stock issue against invoice material lines. It shades the
 * CurrentPlanQty column and hands filters from queryCriteria1 to the owning query presentation.
 * When IsPlanOutStockAll, Z_Select or CurrentPlanQty changes, it updates the row's other two cells
 * to match and caps the planned quantity at what is still open for the row. The remaining quantity
 * uses the secondary-unit columns when ItemIsLockRate is set, and the primary ones otherwise.
 * While it writes those cells, the change handler detaches itself so that its own writes do not
 * call it again.
 */
using ZalveZa.Helper;
using ZalveZa.Presentation;
using System;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.Adapter;
using ZalveZa.SM.Presentation;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceMaterialPlanOutStock_Result : ItemAttribQueryPage_PermResult
    {
        public SMInvoiceMaterialPlanOutStock_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Only commits the cell being edited, so a pending value is written and CellValueChanged
        /// runs on it; the colouring itself comes from grdMain_CellFormatting.
        /// </summary>
        internal void SetBackGroundColor()
        {
            grdMain.EndEdit();
        }
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Matches on DataPropertyName rather than column index, so the highlight stays on
                // the quantity column even if columns are reordered or renamed in the header.
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("CurrentPlanQty"))
                {
                    e.CellStyle.BackColor = Color.LightYellow;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void queryCriteria1_QueryFilterEvent(object sender, ZalveZa.PageCommon.Controls.CirterialArgs e)
        {
            try
            {
                // Caches the criteria filter so that FixedFilter returns it in place of
                // queryCriteria1's own default.
                _FixedFilter = e.CirterialFilterString;
                ((SMInvoiceMaterialPlanOutStock_Query)this.Presentation).PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        public string FixedFilter
        {
            get
            {
                // A null, empty or whitespace cached filter falls back to
                // queryCriteria1.FixedFilter and stores that value, so the fallback is read only
                // while the cache is blank.
                if (string.IsNullOrWhiteSpace(_FixedFilter))
                {
                    _FixedFilter = queryCriteria1.FixedFilter;
                }
                return _FixedFilter;
            }
        }

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow r;
            bool IsSelect;
            decimal GenedSndDispatchQty = 0, SndInvoiceQty = 0, GenedDispatchQty = 0, InvoiceQty = 0, CurrentPlanQty = 0;
            bool IsLockRate;
            // Negative indices mean a header cell was the source, so there is no data row to
            // reconcile.
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex < 0)
                return;
            if (e.RowIndex > grdMain.Rows.Count)
                return;
            r = grdMain.Rows[e.RowIndex];
            IsSelect = false;
            object objO = r.Cells["ItemIsLockRate"].Value;
            // A DBNull lock flag counts as false, which selects the primary-unit quantities.
            IsLockRate = objO == DBNull.Value ? false : Convert.ToBoolean(objO);
            // If a parse fails, its quantity stays 0, so an unreadable value counts as nothing
            // invoiced or dispatched.
            decimal.TryParse(r.Cells["GenedSndDispatchQty"].Value.ToString(), out GenedSndDispatchQty);
            decimal.TryParse(r.Cells["SndInvoiceQty"].Value.ToString(), out SndInvoiceQty);
            decimal.TryParse(r.Cells["InvoiceQty"].Value.ToString(), out InvoiceQty);
            decimal.TryParse(r.Cells["GenedDispatchQty"].Value.ToString(), out GenedDispatchQty);
            try
            {
                string cellname = grdMain.Columns[e.ColumnIndex].DataPropertyName;

                // Each branch unhooks this handler before writing cells and rehooks it afterwards;
                // otherwise every write would raise CellValueChanged again and re-enter this
                // method.
                if (cellname == "IsPlanOutStockAll")
                {
                    //如果是全选框
                    grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                    object objAll = grdMain["IsPlanOutStockAll", e.RowIndex].Value;
                    IsSelect = objAll == DBNull.Value ? false : Convert.ToBoolean(objAll);
                    grdMain["Z_Select", e.RowIndex].Value = IsSelect;
                    // Checking "all" fills in the full open quantity, for example SndInvoiceQty
                    // 100 minus GenedSndDispatchQty 30 gives 70. Unchecking it leaves
                    // CurrentPlanQty as it was.
                    if (IsSelect)
                    {
                        if (IsLockRate)
                        {
                            r.Cells["CurrentPlanQty"].Value = SndInvoiceQty - GenedSndDispatchQty;
                        }
                        else
                        {
                            r.Cells["CurrentPlanQty"].Value = InvoiceQty - GenedDispatchQty;
                        }
                    }
                    grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                }
                else if (cellname == "Z_Select")
                {
                    grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                    // Clearing Z_Select also clears the "all" flag. Setting Z_Select leaves that
                    // flag untouched.
                    IsSelect = Convert.ToBoolean(grdMain["Z_Select", e.RowIndex].Value);
                    if (!IsSelect)
                    {
                        grdMain["IsPlanOutStockAll", e.RowIndex].Value = false;
                    }
                    grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                }
                else if (cellname == "CurrentPlanQty")
                {
                    grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                    // A hand-entered quantity selects the row and drops the "all" flag, because
                    // the amount is no longer the automatic full remainder.
                    r.Cells["Z_Select"].Value = true;
                    r.Cells["IsPlanOutStockAll"].Value = false;

                    // A DBNull quantity leaves CurrentPlanQty at 0, so the cap below is never
                    // triggered by it.
                    if (r.Cells["CurrentPlanQty"].Value != DBNull.Value)
                        decimal.TryParse(r.Cells["CurrentPlanQty"].Value.ToString(), out CurrentPlanQty);

                    if (IsLockRate)
                    {
                        // Overshoot is clamped rather than rejected. For example, with 100
                        // invoiced and 30 already dispatched, an entry of 90 is reset to 70.
                        // Values at or below the remainder, including negatives, are kept.
                        if (CurrentPlanQty > (SndInvoiceQty - GenedSndDispatchQty))
                        {
                            r.Cells["CurrentPlanQty"].Value = SndInvoiceQty - GenedSndDispatchQty;
                        }
                    }
                    else
                    {
                        if (CurrentPlanQty > (InvoiceQty - GenedDispatchQty))
                        {
                            r.Cells["CurrentPlanQty"].Value = InvoiceQty - GenedDispatchQty;
                        }
                    }
                    grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
