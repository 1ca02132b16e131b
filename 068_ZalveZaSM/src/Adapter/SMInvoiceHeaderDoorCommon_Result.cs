/*
 * Keeps the Z_Select checkbox column of an invoice grid consistent across runs of adjacent rows
 * that share an InvoiceNo. The begin-edit handler lets only rows that have an InvoiceNo, and only
 * the first row of each run, enter edit mode. The value-changed handler then copies that row's
 * value down to the rest of the run.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Resource;
using ZalveZa.Helper;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeaderDoorCommon_Result : ItemAttribQueryPage_PermResult
    {
        /// <summary>
        /// Passes the grid to the base page-result class; nothing else is set up here.
        /// </summary>
        public SMInvoiceHeaderDoorCommon_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        /// <summary>
        /// Propagates a changed Z_Select value downward, stopping at the first row whose InvoiceNo
        /// differs. For example, with invoice 100 on rows 3, 4 and 5 and invoice 101 on row 6,
        /// ticking row 3 sets rows 4 and 5 and then breaks at row 6.
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Unhooks itself first, since assigning Z_Select on later rows would raise
                // CellValueChanged again for each of them; the finally block rehooks it even when
                // an error occurs.
                grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && (grdMain.Columns[e.ColumnIndex].DataPropertyName == "Z_Select"))
                {
                    // A row without an invoice number cannot stay selected, so the else branch
                    // forces its Z_Select back to 0.
                    if (grdMain["InvoiceNo", e.RowIndex].Value != DBNull.Value)
                    {
                        var tempInvoiceNo = grdMain["InvoiceNo", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain["InvoiceNo", e.RowIndex].Value);
                        // A DBNull checkbox counts as 0, and a boolean true converts to 1.
                        var tempvalue = grdMain["Z_Select", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt16(grdMain["Z_Select", e.RowIndex].Value);
                        for (int i = e.RowIndex + 1, count = grdMain.Rows.Count; i < count; i++)
                        {
                            // A DBNull InvoiceNo on a later row reads as 0, which ends the run
                            // unless the edited invoice is itself 0.
                            var temp = grdMain["InvoiceNo", i].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain["InvoiceNo", i].Value);
                            if (tempInvoiceNo == temp)
                            {
                                grdMain["Z_Select", i].Value = tempvalue;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        grdMain["Z_Select", e.RowIndex].Value = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
            finally
            {
                grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            }
        }

        /// <summary>
        /// Decides whether a Z_Select cell may enter edit mode. Only the head row of a run of equal
        /// invoice numbers is editable, so follower rows change only through the copy in
        /// grdMain_CellValueChanged.
        /// </summary>
        private void grdMain_BoolCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    if (grdMain.Columns[e.ColumnIndex].DataPropertyName == "Z_Select")
                    {
                        if (grdMain["InvoiceNo", e.RowIndex].Value == DBNull.Value)
                        {
                            // A row with no invoice number has nothing to select.
                            e.Cancel = true;
                        }
                        else if (e.RowIndex == 0)
                        {
                            // The first grid row has no row above it, so it always heads a run.
                            e.Cancel = false;
                        }
                        else
                        {
                            long lastInovoice = 0;
                            // A DBNull row above counts as 0, so a row whose InvoiceNo is 0
                            // directly below an empty row is also locked.
                            if (grdMain["InvoiceNo", e.RowIndex - 1].Value != DBNull.Value)
                            {
                                lastInovoice = Convert.ToInt64(grdMain["InvoiceNo", e.RowIndex - 1].Value);
                            }
                            long tempInovoice = Convert.ToInt64(grdMain["InvoiceNo", e.RowIndex].Value);
                            if (tempInovoice == lastInovoice)
                            {
                                // The same invoice as the row above makes this row a follower; for
                                // invoice numbers 100, 100 the second row is locked.
                                e.Cancel = true;
                            }
                            else
                            {
                                e.Cancel = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }
    }

}
