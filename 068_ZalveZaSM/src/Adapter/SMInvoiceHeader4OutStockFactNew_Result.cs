/*
 * Drives a paged result grid of outbound stock detail rows grouped by outbound order number.
 * Ticking a row's selection box applies to that row and to the following rows that share its order
 * number. For each of those rows it shows a rounded amount total in the button column and records
 * the row's seven amount columns in the shared special-price map, keyed by detail ID; unticking
 * drops those entries and locks the button again. Clicking a button opens a popup that works on
 * the same map and hands its result back through snForm_TSCellItemChecked. Double-clicking opens
 * the clicked order in a detail page and then re-runs the query, and a filter raised by the
 * customer list reaches the query through CustomerListViewCriteria.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.Helper;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.SM.Controls;
using ZalveZa.SM.Presentation;
using ZalveZa.SM.SNForm;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    ///     查询列表的结果 自定义外销制窗
    /// </summary>
    public partial class SMInvoiceHeader4OutStockFactNew_Result : ItemAttribQueryPage_PermResult
    {
        public SMInvoiceHeader4OutStockFactNew_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        /// <summary>
        /// When false, grdMain_CellFormatting grays every cell and makes all but the Z_Select
        /// column read-only, so only the selection can be changed.
        /// </summary>
        bool QUISNOutStockFacPrice = false;
        /// <summary>
        /// 特殊价格配置
        /// </summary>
        Dictionary<long, Dictionary<string, decimal>> specialPrice = null;

        /// <summary>
        /// 制窗型材合成的条码
        /// </summary>
        string productResultText = "";

        /// <summary>
        /// This is the flag read by grdMain_CellFormatting; a new value shows on cells as they are
        /// next formatted for painting.
        /// </summary>
        internal bool SNOutStockFacPrice
        {
            get
            {
                return QUISNOutStockFacPrice;
            }
            set
            {
                QUISNOutStockFacPrice = value;
            }
        }

        /// <summary>
        /// 特殊价格配置
        /// </summary>
        internal Dictionary<long, Dictionary<string, decimal>> SpecialPrice
        {
            // The popup handler replaces this dictionary as a whole, so a reference read earlier
            // through this getter does not see later replacements.
            get
            {
                return specialPrice;
            }
            set
            {
                specialPrice = value;
            }
        }

        /// <summary>
        /// Returns the override text while one is set, otherwise the customer list's own filter; an
        /// empty override counts as unset, so the list's current filter is used.
        /// </summary>
        public string CustomerListViewCriteria
        {
            get
            {
                if (productResultText == "")
                {
                    return (string)this.cstList.CriterialFilterString;
                }
                else
                {
                    return productResultText;
                }
            }
            set
            {
                productResultText = value;
            }
        }

        #region 内部方法

        private void cstList_QueryFilterEvent(object sender, Controls.CustomerListViewModel.CirterialArgs e)
        {
            try
            {
                // The event's filter string is stored first so that the query reads it through
                // CustomerListViewCriteria. Afterwards the value is cleared, so the list's own
                // filter is read again.
                CustomerListViewCriteria = e.CirterialFilterString;
                ((SMInvoiceHeader4OutStockFactNew_Query)this.Presentation).PerformQuery();
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
            finally
            {
                CustomerListViewCriteria = "";
            }
        }

        #region 外销制窗单元格的单机单元事件 - grdMain_CellMouseClickNew
        /// <summary>
        ///     同一出库单只允许在首行勾选，与上一行出库单号相同的行取消编辑
        /// </summary>		    
        /// <param name="sender">Object</param>
        /// <param name="e">DataGridViewCellCancelEventArgs</param>
        private void grdMain_CellMouseClickNew(object sender, DataGridViewCellCancelEventArgs e)
        {
            long recordID = 0;
            int rowIndex = 0;

            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    // A null order number counts as order 0, so two adjacent rows without an order
                    // number are also treated as one order.
                    if (this.grdMain["OutStockHeaderNo", e.RowIndex].Value != DBNull.Value)
                        recordID = Convert.ToInt64(this.grdMain["OutStockHeaderNo", e.RowIndex].Value);
                    else
                        recordID = 0;

                    // Row 0 can always be edited; a later row is cancelled when the row above has
                    // the same order number. For example, with rows 3, 4 and 5 all on order 100,
                    // only row 3 stays editable, which keeps the tick on the first row of each
                    // order.
                    if (e.RowIndex > 0)
                    {
                        rowIndex = e.RowIndex - 1;

                        long prevRecordID = 0;
                        if (this.grdMain["OutStockHeaderNo", rowIndex].Value != DBNull.Value)
                            prevRecordID = Convert.ToInt64(this.grdMain["OutStockHeaderNo", rowIndex].Value);

                        if (recordID == prevRecordID)
                            e.Cancel = true;
                    }
                }
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }
        #endregion

        #region 外销制窗勾选值改变事件
        /// <summary>
        /// 勾选改变时 同一出库单的各行重新计算合计并设置按钮状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellValueChangedNew(object sender, DataGridViewCellEventArgs e)
        {
            long recordID = 0;
            string curColName = null;
            bool hasSel = false;
            int curPageRecNo = 0;
            bool isSetColor = false;
            long curRecordID = 0;
            int ss = 0;
            DataGridViewRow curRow = null;
            TSDataGridViewTextBoxCell btn = null;
            try
            {
                // The handler detaches itself while it updates cells so its own writes to the
                // button column do not fire it again; it is re-attached in the finally
                // block.
                this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(this.grdMain_CellValueChangedNew);
                this.ReadDataSource();
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                if (this.grdMain["OutStockHeaderNo", e.RowIndex].Value != DBNull.Value)
                    recordID = Convert.ToInt64(this.grdMain["OutStockHeaderNo", e.RowIndex].Value);
                else
                    recordID = 0;

                curColName = this.grdMain.Columns[e.ColumnIndex].Name;
                // Only changes to the Z_Select column do anything further; any other edit ends
                // after ReadDataSource.
                if (curColName == "Z_Select")
                {
                    // The new tick state of this row is applied to every row visited by the walk
                    // below.
                    hasSel = Convert.ToBoolean(this.grdMain["Z_Select", e.RowIndex].Value);
                    curPageRecNo = e.RowIndex;
                    isSetColor = true;
                    // Walks forward from the changed row until the order number changes or the
                    // data source ends. For example, with rows 3–5 on order 100 and row 6 on order
                    // 200, ticking row 3 updates rows 3, 4 and 5; at row 6 isSetColor becomes
                    // false and the continue ends the loop. Rows above the changed row are never
                    // visited, which matches the begin-edit rule that only an order's first row
                    // can be ticked.
                    while (isSetColor && curPageRecNo != this.grdMain.DataSource.Count)
                    {
                        if (this.grdMain["OutStockHeaderNo", curPageRecNo].Value != DBNull.Value)
                            curRecordID = Convert.ToInt64(this.grdMain["OutStockHeaderNo", curPageRecNo].Value);
                        else
                            curRecordID = 0;

                        if (recordID != curRecordID)
                        {
                            isSetColor = false;
                            continue;
                        }

                        ss = 0;
                        curRow = this.grdMain.Rows[curPageRecNo];
                        btn = this.grdMain["ButtonAction", curPageRecNo] as TSDataGridViewTextBoxCell;
                        if (hasSel)
                        {
                            // reCalSubTotal both stores the row's amounts in the special-price map
                            // and returns the rounded total that is shown as the button text.
                            reCalSubTotal(curRow, ref ss);
                            btn.CellButtonText = ss.ToString();
                        }
                        else
                        {
                            // Unticking removes only this row's entry from the special-price map.
                            long curDetailID = curRow.Cells["OutStockDetailID"].Value == DBNull.Value ? 0L : Convert.ToInt64(curRow.Cells["OutStockDetailID"].Value);
                            this.specialPrice.Remove(curDetailID);
                            btn.CellButtonText = "";
                        }
                        // Button cells are read-only unless their row is ticked, the same locked
                        // state that OnGridSetDataSource gives every row after a load.
                        btn.ReadOnly = !hasSel;
                        // Repaints the row so grdMain_CellFormatting reapplies the background for
                        // the changed read-only state.
                        this.grdMain.InvalidateRow(curPageRecNo);
                        curPageRecNo++;
                    }
                }
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
            finally
            {
                // Re-attached on every path, including the early return and errors, so the handler
                // is never left detached.
                this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(this.grdMain_CellValueChangedNew);
            }
        }
        #endregion

        private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = this.grdMain.CurrentCell;
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// Runs for each cell being formatted. While SNOutStockFacPrice is off, text turns gray and
        /// every cell except Z_Select becomes read-only; then any cell still editable gets the
        /// subtotal background, so highlighted cells are exactly the ones the user can change.
        /// </summary>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            string curColName = null;
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    curColName = this.grdMain.Columns[e.ColumnIndex].Name.TrimEnd();
                    if (!QUISNOutStockFacPrice)
                    {
                        e.CellStyle.ForeColor = Color.Gray;
                        if (curColName != "Z_Select")
                        {
                            // ReadOnly set here stays on the cell, so switching the flag on later
                            // does not unlock cells that were already formatted.
                            this.grdMain[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                        }
                    }
                    if (!this.grdMain[e.ColumnIndex, e.RowIndex].ReadOnly)
                    {
                        e.CellStyle.BackColor = ZalveZa.Styles.Sheet.ColorGridSubTotal;
                    }
                }
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// 点击按钮列 弹出特殊价格设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_TSGridCellButtonClick(object sender, DataGridViewCellEventArgs e)
        {
            long outStockDetailID = 0;
            List<string> selectedList = null;
            DataGridViewRow curRow = null;
            TSPopupContainer popup = null;
            Point gridLocation;
            SNOutStockFactNew snForm = null;
            try
            {
                // Acts only on the ButtonAction column of a row with a positive detail ID; a null
                // detail ID becomes 0 and is ignored.
                string dataPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                if (this.grdMain["OutStockDetailID", e.RowIndex].Value != DBNull.Value)
                    outStockDetailID = Convert.ToInt64(this.grdMain["OutStockDetailID", e.RowIndex].Value);
                else
                    outStockDetailID = 0;

                if (outStockDetailID <= 0 || !dataPropertyName.Equals("ButtonAction"))
                {
                    return;
                }

                curRow = this.grdMain.Rows[e.RowIndex];
                // The row's Tag holds the list handed to the popup, so whatever the popup keeps in
                // it stays with the row between openings; the list is created on the first click.
                if (curRow.Tag != null)
                {
                    selectedList = curRow.Tag as List<string>;
                }
                else
                {
                    selectedList = new List<string>();
                    curRow.Tag = selectedList;
                }

                TSDataGridViewTextBoxCell cell = (TSDataGridViewTextBoxCell)this.grdMain[e.ColumnIndex, e.RowIndex];
                popup = null;
                // Screen position of the grid's top-left corner, converted through the parent
                // because the grid's Location is in the parent's client coordinates.
                gridLocation = this.grdMain.Parent.PointToScreen(new Point(this.grdMain.Location.X, this.grdMain.Location.Y));

                // The popup gets the detail ID, the row's list, the button cell, the row and the
                // current special-price map, and reports back through TSCellItemChecked.
                snForm = new SNOutStockFactNew(outStockDetailID, selectedList, cell, this.grdMain.Rows[e.RowIndex], this.specialPrice);
                snForm.TSCellItemChecked += new TSObjectEventHandle(snForm_TSCellItemChecked);
                popup = new TSPopupContainer(this.grdMain, snForm);
                snForm.mPopup = popup;

                Rectangle cellRect = this.grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                // Shows the popup just right of the button cell, aligned with its top edge. For
                // example, a grid at screen (200, 150) with the cell at (300, 40) and width 80
                // puts the popup at (580, 190).
                popup.Show(new Point(gridLocation.X + cellRect.X + cellRect.Width, gridLocation.Y + cellRect.Y));
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// 双击 查看详细数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellDoubleClickNew(object sender, DataGridViewCellEventArgs e)
        {
            string headerNo = null;
            string headerNoSeq = null;
            int seqIndex = 0;
            List<string> headerNoList = null;
            int index = 0;
            string bizObjID = null;
            int rowCount = 0;
            string rowHeaderNo = null;
            try
            {
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }

                // A row whose order number text is blank does nothing.
                headerNo = this.grdMain["OutStockHeaderNo", e.RowIndex].Value.ToString().TrimEnd();
                if (headerNo == "")
                {
                    return;
                }

                headerNoSeq = "";
                seqIndex = 0;
                headerNoList = new List<string>();
                index = 0;
                rowCount = this.grdMain.Rows.Count;
                // Collects each distinct order number in grid order into a comma-separated list
                // and records the clicked order's position in it. For example, rows A, A, B, C, B
                // clicked on a B row give "A,B,C" and index 1; the loop covers grdMain.Rows.Count
                // rather than the data source count.
                for (int i = 0; i < rowCount; i++)
                {
                    rowHeaderNo = this.grdMain["OutStockHeaderNo", i].Value.ToString();
                    if (rowHeaderNo == "" || headerNoList.Contains(rowHeaderNo))
                    {
                        continue;
                    }

                    headerNoList.Add(rowHeaderNo);
                    if (headerNoSeq != "")
                    {
                        headerNoSeq = headerNoSeq + ",";
                    }
                    headerNoSeq = headerNoSeq + rowHeaderNo;
                    if (headerNo.Equals(rowHeaderNo))
                    {
                        seqIndex = index;
                    }
                    index++;
                }

                bizObjID = "10222";
                // The URL carries fixed page and business-object identifiers, the clicked order as
                // key, the edit status, and the order list with the clicked index.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURL(string.Concat(new string[] { "30037?_BizObjID=", bizObjID, "&_PKeyValue=", headerNo, "&_PageStatus=_Edit&_MTPageStatus=_Edit&_PKeyValueSeq=", headerNoSeq, "&_PKeyValueSeqIndex=", seqIndex.ToString() })));
                // Re-queries after ShowDialogPage returns, so changes made in the detail page
                // appear in the grid.
                this.Presentation.PerformQuery();
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        private void snForm_TSCellItemChecked(object sender, TSObjectEventArgs e)
        {
            try
            {
                // Replaces the whole map with the popup's result; if ReturnObject3 is not this
                // dictionary type, the map becomes null and the next reCalSubTotal starts a new
                // one.
                this.specialPrice = e.ReturnObject3 as Dictionary<long, Dictionary<string, decimal>>;
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        #region 重新计算 - reCalSubTotal
        /// <summary>
        ///     计算行的各项金额合计，并记录到特殊价格配置中
        /// </summary>
        /// <param name="row">当前行</param>
        /// <param name="total">合计</param>
        private void reCalSubTotal(DataGridViewRow row, ref int total)
        {
            // Reads the row's seven amount columns with DBNull as 0 and stores them by column name
            // under the row's detail ID, replacing any earlier entry. The total it returns is
            // their sum converted to an int.
            Dictionary<string, decimal> colMap = null;
            long currentRecordID;

            decimal outStcokFanTotal = 0.0M;
            decimal outStcokFrameTotal = 0.0M;
            decimal outStcokBoardTotal = 0.0M;
            decimal outStcokGlassTotal = 0.0M;
            decimal outStcokFittingTotal = 0.0M;
            decimal outStcokWaistTotal = 0.0M;
            decimal outStcokOtherTotal = 0.0M;

            // Created here when missing, so the first tick works even before any popup has
            // supplied a map.
            if (this.specialPrice == null)
            {
                this.specialPrice = new Dictionary<long, Dictionary<string, decimal>>();
            }

            colMap = new Dictionary<string, decimal>();

            // A null detail ID becomes key 0, so all such rows share one entry.
            currentRecordID = row.Cells["OutStockDetailID"].Value == DBNull.Value ? 0L : Convert.ToInt64(row.Cells["OutStockDetailID"].Value);
            outStcokFrameTotal = row.Cells["OutStcokFrame"].Value == DBNull.Value ? 0.0M : Convert.ToDecimal(row.Cells["OutStcokFrame"].Value);
            outStcokFanTotal = row.Cells["OutStcokFan"].Value == DBNull.Value ? 0.0M : Convert.ToDecimal(row.Cells["OutStcokFan"].Value);
            outStcokGlassTotal = row.Cells["OutStcokGlass"].Value == DBNull.Value ? 0.0M : Convert.ToDecimal(row.Cells["OutStcokGlass"].Value);
            outStcokWaistTotal = row.Cells["OutStcokWaist"].Value == DBNull.Value ? 0.0M : Convert.ToDecimal(row.Cells["OutStcokWaist"].Value);
            outStcokBoardTotal = row.Cells["OutStcokBoard"].Value == DBNull.Value ? 0.0M : Convert.ToDecimal(row.Cells["OutStcokBoard"].Value);
            outStcokFittingTotal = row.Cells["OutStcokFitting"].Value == DBNull.Value ? 0.0M : Convert.ToDecimal(row.Cells["OutStcokFitting"].Value);
            outStcokOtherTotal = row.Cells["OutStcokOther"].Value == DBNull.Value ? 0.0M : Convert.ToDecimal(row.Cells["OutStcokOther"].Value);

            colMap.Add("OutStcokFrame", outStcokFrameTotal);
            colMap.Add("OutStcokFan", outStcokFanTotal);
            colMap.Add("OutStcokGlass", outStcokGlassTotal);
            colMap.Add("OutStcokWaist", outStcokWaistTotal);
            colMap.Add("OutStcokBoard", outStcokBoardTotal);
            colMap.Add("OutStcokFitting", outStcokFittingTotal);
            colMap.Add("OutStcokOther", outStcokOtherTotal);

            // Convert.ToInt32 rounds to the nearest integer, with ties going to the even one:
            // amounts summing to 10.5 give 10 and 11.5 give 12. A sum outside the int range
            // throws, and the caller's catch reports it.
            total = Convert.ToInt32(outStcokFrameTotal + outStcokFanTotal + outStcokGlassTotal + outStcokWaistTotal + outStcokBoardTotal + outStcokFittingTotal + outStcokOtherTotal);

            // Either branch leaves exactly one column map per detail ID, replacing the old map
            // rather than merging into it.
            if (this.specialPrice.ContainsKey(currentRecordID))
            {
                this.specialPrice[currentRecordID] = colMap;
            }
            else
            {
                this.specialPrice.Add(currentRecordID, colMap);
            }
        }
        #endregion

        #region 初始化行列

        /// <summary>
        /// 绑定到数据集 开始
        /// </summary>
        /// <param name="dvResult">主数据源</param>
        /// <param name="iToPageIndex">当前页</param>
        /// <param name="iPageTotalCount">总共的页数</param>
        /// <param name="lstAggregateAddColumns">额外的列</param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // The base class binds the data first; the loop then locks every button cell, so
            // buttons stay read-only until grdMain_CellValueChangedNew unlocks ticked rows.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            if (this.grdMain.Rows.Count > 0)
            {
		        for (int i = 0; i < this.grdMain.DataSource.Count; i++)
		        {
                    TSDataGridViewTextBoxCell btn = this.grdMain["ButtonAction", i] as TSDataGridViewTextBoxCell;
			        // Cells in the button column that are not TSDataGridViewTextBoxCell are
			        // skipped.
			        if(btn != null)
			        {
                        btn.ReadOnly = true;
			        }
		        }
	        }
        }
        #endregion

        #endregion
    }
}
