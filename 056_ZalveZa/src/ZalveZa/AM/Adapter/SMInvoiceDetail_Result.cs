/*
 * Shows, in a list view, the door parameters of the invoice detail line selected in the grid. On
 * each selection change, the grid row's BOMHeaderID picks a table from the query presenter's
 * DetailTables. Each row of that table becomes one list item holding a parameter name and its
 * value. Loading an empty result clears the list so it does not keep a previous line's parameters.
 */
using System;
using System.Collections.Generic;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using System.Windows.Forms;
using ZalveZa.AM.Presentation;
using System.Collections;
using System.Data;

namespace ZalveZa.AM.Adapter
{
    public partial class SMInvoiceDetail_Result : AdapterResultGrid 
    {
        public SMInvoiceDetail_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>The detail grid with the list that shows the selected line's door parameters.</summary>
        public SMInvoiceDetail_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid, ListView listView)
            : this(dataGrid)
        {
            // Only this constructor wires up the list; the one-argument constructor leaves
            // selection changes unhandled.
            lvCurrent = listView;
            grdMain.SelectionChanged += AdapterResult_AdapterSelectionChanged;
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            //清理Currend
            if (dvResult .Count  == 0)
            {
                lvCurrent.Items.Clear();
            }

            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        void AdapterResult_AdapterSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (presenter == null)
                {
                    // The presenter is looked up on selection changes until the cast succeeds,
                    // then reused.
                    presenter = this.Presentation as SMInvoiceDetail_Query;
                }

                lvCurrent .View = View.Details ;
                Dictionary<Int64, DataTable> dicMPara = presenter.DetailTables;

                if (grdMain.SelectedCells.Count > 0 && dicMPara != null)
                {
                    // The list is cleared only when a cell is selected and detail tables exist;
                    // otherwise the previous items stay.
                    lvCurrent.Items.Clear();

                    //取BOM模板
                    DataGridViewRow dr = (DataGridViewRow)grdMain.Rows[grdMain.SelectedCells[0].RowIndex];

                    // A DBNull header id maps to 0, which the next check rejects, so such a row
                    // leaves the list empty.
                    Int64 iBOMHeaderID = dr.Cells["BOMHeaderID"].Value == DBNull.Value ? 0 : Convert.ToInt64(dr.Cells["BOMHeaderID"].Value);
                    if (iBOMHeaderID > 0 && dicMPara.ContainsKey(iBOMHeaderID))
                    {
                        IEnumerator ieDetail = dicMPara[iBOMHeaderID].Rows.GetEnumerator();
                        while (ieDetail.MoveNext())
                        {
                            DataRow drBOMDetail = (DataRow)ieDetail.Current;

                            // Trailing spaces are trimmed, so a padded "Width   " shows as
                            // "Width".
                            ListViewItem lv = new ListViewItem(drBOMDetail["BOMParmName"].ToString().TrimEnd());

                            lv.SubItems.Add(drBOMDetail["BOMDoorParmValue"].ToString().TrimEnd());

                            lvCurrent.Items.Add(lv);
                        }

                        lvCurrent.EndUpdate();
                    }                    
                }
            }
            catch (Exception ex)
            {                
                // Any failure, such as a missing column, goes to DealWithError instead of escaping
                // the event handler.
                ex.DealWithError();
            }
        }
    }
}
