/*
 * Shows, for the row selected in the result grid, the parameter name/value pairs of its
 * BOMHeaderID in the atdh list view. The pairs come from the invoiceDetailsByTsOrder dictionary on
 * the query presentation. When a query returns no rows, atdh is emptied before the base binding
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.SM.Presentation;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceDetail4ManagerApprove_Result : AdapterResultGrid
    {
        public SMInvoiceDetail4ManagerApprove_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        /// <summary>
        /// 为了规避包含附属表无数据时，单据类型的附属表清除的BUG
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            //当查询出来的主表数据为空时，直接清空参数表
            if (dvResult.Count == 0)
            {
                // Clearing before the base call keeps a previous row's parameters from staying on
                // screen when no row can be selected.
                atdh.Items.Clear();
            }
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
        private void grdMain_SelectionChanged(object sender, EventArgs e)
        {
            ListViewItem item = default;
            try
            {
                if (null == atdi)
                {
                    // The cast result is kept in atdi, so the lookup of the presentation runs only
                    // once.
                    atdi = this.Presentation as SMInvoiceDetail4ManagerApprove_Query;
                }
                atdh.View = View.Details;
                //获取当前的柜体参数集合
                Dictionary<long, DataTable> parms = atdi.invoiceDetailsByTsOrder;
                if (grdMain.SelectedRows.Count > 0)
                {
                    if (null != parms)
                    {
                        //先清除所有柜体参数信息
                        atdh.Items.Clear();
                        //取第一个已选择的行
                        DataGridViewRow row = grdMain.SelectedRows[0];
                        //主表中的BOM产品ID
                        long bomHeaderId = row.Cells["BOMHeaderID"].Value == (object)DBNull.Value ? 0 : Convert.ToInt64(row.Cells["BOMHeaderID"].Value);
                        // A DBNull BOMHeaderID becomes 0 and is skipped, leaving the list already
                        // cleared. For example, ID 1234 with a three-row table in parms gives
                        // three items.
                        if (0 < bomHeaderId)
                        {
                            if (parms.ContainsKey(bomHeaderId))
                            {
                                foreach (DataRow dr in parms[bomHeaderId].Rows)
                                {
                                    //显示到UI区域去
                                    item = new ListViewItem(dr["BOMParmName"].ToString().TrimEnd(new char[0]));
                                    item.SubItems.Add(dr["BOMDoorParmValue"].ToString().TrimEnd(new char[0]));
                                    atdh.Items.Add(item);
                                }
                                atdh.EndUpdate();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors in this event handler are passed to WinFunction.DealWithError instead of
                // escaping.
                WinFunction.DealWithError(ex);
            }
        }
    }
}
