/*
 * Manages the editable grid of outer-order detail lines, where each row can carry a quantity per
 * color item alongside its ordered quantity. When columns are built or the user configuration
 * changes, InitColumn takes the color names from the parent edit page, or queries them by outer
 * order number, and swaps in a group of four numbered columns per color (Color_N, ColorQty_N,
 * InStockID_N, InStockQty_N), placed right after UnReSndInStockQty. CellBeginEdit decides which
 * cells are editable by page status and row origin, and records the color quantity before an edit.
 * CellEndEdit uses that value to keep UnReSndInStockQty equal to the sent quantity minus the color
 * quantities. When input is read for saving, the per-color cells of each inserted or updated row
 * are packed into three delimited string columns, using the color order of CustomColorNCodeNames
 * and the numbers in CustomColorColumnsInfor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using OuterOrderEdit;

namespace Grids.OuterOrderDetail
{
    /// <summary>
    /// 外发订单出库查询
    /// 按有色坯料出库创建外发成品出库明细
    /// </summary>
    internal partial class OuterOrderDetailGrid : ZalveZa.Adapter.AdapterResultGrid
    {
        #region - Extensions 公共扩展方法区 -
        /// <summary>
        /// Maps a color item ID to its color name. InitColumn replaces it with the edit page's
        /// dictionary, and its enumeration order fixes both the order in which color columns are
        /// numbered and the order of segments in the strings packed by OnReadMultiInput.
        /// </summary>
        private Dictionary<long, string> CustomColorNCodeNames = new Dictionary<long, string>();

        /// <summary>
        /// Maps a color name to the number N used in that color's column names (Color_N, ColorQty_N
        /// and so on). It stays null until InitColumn or SetColorColumnIndexes sets it, and
        /// OnReadMultiInput looks up every name in CustomColorNCodeNames here, so a missing name
        /// throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, int> CustomColorColumnsInfor;

        /// <summary>
        /// Caches ColorQty_ column names with their indexes, filled by the first SndOrderQty edit.
        /// Columns added later are not summed until ResetSumColumns empties the cache and the next
        /// SndOrderQty edit rescans.
        /// </summary>
        private Dictionary<string, int> dicColumn = new Dictionary<string, int>();

        /// <summary>
        /// When true, CreateGridColumn adds SndPureQtyBal to the list columns shown by the
        /// item-number prompt.
        /// </summary>
        private bool ShowSndPureQtyBal;

        /// <summary>
        /// Parent edit page, resolved lazily from the query presentation's parent. It supplies
        /// IsActionChange and the color names.
        /// </summary>
        private OuterOrderEditPage editPage;

        /// <summary>
        /// Query presentation cast from Presentation on first use. Its state flag is set to true by
        /// cell edits and back to false whenever a new data source is bound.
        /// </summary>
        private ZalveZa.PT.Presentation.PTOuterOrderDetail4Material_Query PTOuterOrderDetail4Material_QueryObj;

        /// <summary>
        /// Field adapter of the parent edit presentation. Its IsConfirmOutStock value decides
        /// whether columns and line menu items are locked in edit status.
        /// </summary>
        private ZalveZa.PT.Adapter.PTOuterOrderDetail4Material_Field adapterField;

        /// <summary>
        /// Page status seen on the previous status change, used to detect leaving "_Add".
        /// </summary>
        private string StrCurrentStatus;

        /// <summary>
        /// Value of the ColorQty_ cell when its edit began. CellEndEdit subtracts the new value
        /// from it to adjust the balance, and writes it back when a change is rejected.
        /// </summary>
        private decimal __currentColorQty;

        /// <summary>
        /// Line toolbar shown in every status except "_Add"; its context menu holds the _DelLine
        /// and _CopyToNew items.
        /// </summary>
        private System.Windows.Forms.Control editLineBar;

        /// <summary>
        /// Line toolbar shown only in "_Add" status.
        /// </summary>
        private System.Windows.Forms.Control addLineBar;

        /// <summary>
        /// Its Checked state sets the visibility of InStockQty_ columns when they are newly
        /// created; rebuilding the columns after a toggle applies it.
        /// </summary>
        private TSCheckBox chkShowInStockQty;
        #endregion

        /// <summary>
        /// 获取分色品号名称
        /// </summary>
        internal Dictionary<long, string> GetItemNames()
        {
            // Returns the live dictionary, so changes made by a caller also affect this grid's
            // column building and packing.
            return this.CustomColorNCodeNames;
        }

        /// <summary>
        /// 获取分色列序号
        /// </summary>
        internal Dictionary<string, int> GetColorColumnIndexes()
        {
            // May return null before InitColumn or SetColorColumnIndexes has run.
            return this.CustomColorColumnsInfor;
        }

        /// <summary>
        /// 设置分色列序号
        /// </summary>
        internal void SetColorColumnIndexes(Dictionary<string, int> value)
        {
            // The new map decides the numbers used on the next InitColumn; setting null or an
            // empty map makes numbering restart at 1.
            this.CustomColorColumnsInfor = value;
        }

        /// <summary>
        /// 创建单元格 - 事件
        /// </summary>
        /// <param name="GridColumnObj">单元格集合</param>
        public override void CreateGridColumn(IAdapterResultCreateColumnArgs GridColumnObj)
        {
            TSDataGridViewTextBoxColumn column;
            // The base builds the configured columns first; the ItemNCode column must exist as a
            // TSDataGridViewTextBoxColumn, otherwise the cast yields null and the next line
            // throws.
            base.CreateGridColumn(GridColumnObj);

            column = grdMain.Columns["ItemNCode"] as TSDataGridViewTextBoxColumn;
            // Clearing first replaces the prompt's list columns, so repeated builds do not add
            // duplicates.
            column.ListColumns.Clear();
            column.ListColumns.Add("ItemNCode");
            column.ListColumns.Add("NCodeName");
            column.ListColumns.Add("ItemAttrib1");
            column.ListColumns.Add("ItemAttrib4");
            if (this.ShowSndPureQtyBal)
            {
                column.ListColumns.Add("SndPureQtyBal");
            }
        }

        /// <summary>
        /// 清空分色数量列
        /// </summary>
        public void ResetSumColumns()
        {
            // Emptying the cache makes the next SndOrderQty edit rescan the grid for ColorQty_
            // columns.
            if (this.dicColumn.Count != 0)
            {
                this.dicColumn.Clear();
            }
        }

        /// <summary>
        /// 品号查询对象创建后，追加查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                // Header row and row-header cells have no data row, so no criteria are added.
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }
                if (this.grdMain.Columns[e.ColumnIndex].Name.ToString().TrimEnd() == "ItemNCode")
                {
                    // The extra condition is joined with " and " only when a criteria already
                    // exists: "" becomes "ItemType = 1", while "A = 1" becomes "A = 1 and ItemType
                    // = 1".
                    if (e.CriteriaCustomer != "")
                    {
                        e.CriteriaCustomer += " and ";
                    }
                    e.CriteriaCustomer += "ItemType = 1";
                }
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 品号查询需要参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }
                if (this.grdMain.Columns[e.ColumnIndex].Name.ToString().TrimEnd() != "ItemNCode")
                {
                    return;
                }
                // Assumes the prompt parameters are a string dictionary; any other type throws
                // InvalidCastException, which is caught and reported below.
                Dictionary<string, string> PageParms = (Dictionary<string, string>)e.PageParms;
                // Adds the key with an empty value only when it is absent, so a criteria already
                // supplied is kept.
                if (!PageParms.ContainsKey("CustomCriteria"))
                {
                    PageParms.Add("CustomCriteria", "");
                }
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 复制行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_CopyRow(object sender, TSDataGridViewCopyRowEventArgs e)
        {
            DataGridViewRow strRowSource = null;

            try
            {
                // Each key is a newly added row and each value is the row it was copied from; the
                // three quantity cells are carried over explicitly.
                System.Collections.Generic.Dictionary<DataGridViewRow, DataGridViewRow> strAddRows = e.NewRowsSource;
                foreach (System.Windows.Forms.DataGridViewRow item in strAddRows.Keys)
                {
                    strRowSource = (DataGridViewRow)strAddRows[item];
                    item.Cells["sndorderqty"].Value = strRowSource.Cells["sndorderqty"].Value;
                    item.Cells["orderqty"].Value = strRowSource.Cells["orderqty"].Value;
                    item.Cells["snduomrate"].Value = strRowSource.Cells["snduomrate"].Value;
                }
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// CellEndEdit事件
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TS_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex < 0 || e.RowIndex < 0) //标题栏是没有数据对象的
                {
                    return;
                }

                // Detaching the handler stops cell values written below from raising this event
                // again while the row is being recalculated.
                this.grdMain.CellEndEdit -= new DataGridViewCellEventHandler(TS_CellEndEdit);

                // Rows without a bound DataRowView, such as a new row not yet committed, are
                // skipped.
                System.Data.DataRowView drvRow = this.grdMain.Rows[e.RowIndex].DataBoundItem as System.Data.DataRowView;
                if (drvRow == null)
                {
                    return;
                }
                DataGridViewColumnCollection columns = this.grdMain.Columns;
                if (this.editPage == null)
                {
                    this.editPage = ((PresentationQuery)this.Presentation).ParentPresentation as OuterOrderEditPage;
                }
                string namefield = this.grdMain.Columns[e.ColumnIndex].Name.TrimEnd();
                if (this.PTOuterOrderDetail4Material_QueryObj == null)
                {
                    this.PTOuterOrderDetail4Material_QueryObj = this.Presentation as ZalveZa.PT.Presentation.PTOuterOrderDetail4Material_Query;
                }
                // Marks the query presentation as changed by a cell edit; OnGridSetDataSource
                // clears the flag when data is bound again.
                this.PTOuterOrderDetail4Material_QueryObj.SetStateFlag(true);

                if (namefield.StartsWith("ColorQty_"))
                {
                    // A null or blank cell counts as 0; any other text must parse as a decimal or
                    // the conversion throws and the error is reported.
                    decimal ColorQty = Convert.ToDecimal(this.grdMain[e.ColumnIndex, e.RowIndex].Value == null || this.grdMain[e.ColumnIndex, e.RowIndex].Value.ToString().TrimEnd() == "" ? "0" : this.grdMain[e.ColumnIndex, e.RowIndex].Value.ToString().TrimEnd());
                    // "ColorQty_" is nine characters, so "ColorQty_3" gives "3", which locates the
                    // sibling InStockQty_3 and Color_3 cells of the same color.
                    string stringvalue = namefield.Substring(9); //获取字符串“ColorQty_”之后的值

                    decimal RkQty = Convert.ToDecimal(this.grdMain["InStockQty_" + stringvalue, e.RowIndex].Value == null || this.grdMain["InStockQty_" + stringvalue, e.RowIndex].Value.ToString().TrimEnd() == "" ? "0" : this.grdMain["InStockQty_" + stringvalue, e.RowIndex].Value.ToString().TrimEnd());
                    string strColor = (string)(this.grdMain["Color_" + stringvalue, e.RowIndex].Value == null ? "" : this.grdMain["Color_" + stringvalue, e.RowIndex].Value.ToString().TrimEnd());
                    // During a change action a color quantity may not fall below what has already
                    // been stocked in: with 5 stocked in and 3 entered, the message is shown and
                    // the cell is reset to its value from before the edit.
                    if (this.editPage.IsActionChange && ColorQty < RkQty)
                    {
                        ZalveZa.Helper.WinFunction.ShowErrorMessage("变更的" + strColor + "分色数不能小于已入库数！");
                        this.grdMain[namefield, e.RowIndex].Value = __currentColorQty;
                        return;
                    }
                    decimal UnReSndInStockQty = Convert.ToDecimal(this.grdMain["UnReSndInStockQty", e.RowIndex].Value == null || this.grdMain["UnReSndInStockQty", e.RowIndex].Value.ToString().TrimEnd() == "" ? "0" : this.grdMain["UnReSndInStockQty", e.RowIndex].Value.ToString().TrimEnd());
                    // The balance is adjusted by the edit's delta: balance 10, old color quantity
                    // 5, new 8 gives 10 + 5 - 8 = 7; a negative result turns the cell red, and
                    // otherwise its color returns to the row default.
                    UnReSndInStockQty = UnReSndInStockQty + __currentColorQty - ColorQty;
                    this.grdMain["UnReSndInStockQty", e.RowIndex].Value = UnReSndInStockQty;
                    if (UnReSndInStockQty < Convert.ToDecimal(0))
                    {
                        this.grdMain["UnReSndInStockQty", e.RowIndex].Style.BackColor = Color.Red;
                    }
                    else
                    {
                        this.grdMain["UnReSndInStockQty", e.RowIndex].Style.BackColor = this.grdMain.Rows[e.RowIndex].DefaultCellStyle.BackColor;
                    }
                }
                else if (namefield == "SndOrderQty")
                {
                    decimal ColorQty = 0;
                    // On the first SndOrderQty edit every ColorQty_ column is summed and cached;
                    // later edits sum only the cached names.
                    if (this.dicColumn.Count == 0)
                    {
                        foreach (DataGridViewColumn column in columns)
                        {
                            if (!column.Name.StartsWith("ColorQty_"))
                            {
                                continue;
                            }
                            ColorQty = ColorQty + Convert.ToDecimal(this.grdMain[column.Index, e.RowIndex].Value == null || this.grdMain[column.Index, e.RowIndex].Value.ToString().TrimEnd() == "" ? "0" : this.grdMain[column.Index, e.RowIndex].Value.ToString().TrimEnd());
                            if (!this.dicColumn.ContainsKey(this.grdMain.Columns[column.Index].Name))
                            {
                                this.dicColumn.Add(this.grdMain.Columns[column.Index].Name, column.Index);
                            }
                        }
                    }
                    else
                    {
                        foreach (System.Collections.Generic.KeyValuePair<string, int> kvp in this.dicColumn)
                        {
                            // Cached names whose column has since been removed are skipped instead
                            // of throwing.
                            if (!columns.Contains(kvp.Key))
                            {
                                continue;
                            }
                            ColorQty = ColorQty + Convert.ToDecimal(this.grdMain[kvp.Key, e.RowIndex].Value == null || this.grdMain[kvp.Key, e.RowIndex].Value.ToString().TrimEnd() == "" ? "0" : this.grdMain[kvp.Key, e.RowIndex].Value.ToString().TrimEnd());
                        }
                    }

                    // The balance is recomputed from scratch as the sent quantity minus all color
                    // quantities: 100 sent with colors 30 and 50 gives 20, while colors totaling
                    // 120 give -20 and a red cell.
                    decimal UnSndQty = Convert.ToDecimal(this.grdMain[e.ColumnIndex, e.RowIndex].Value == null || this.grdMain[e.ColumnIndex, e.RowIndex].Value.ToString().TrimEnd() == "" ? "0" : this.grdMain[e.ColumnIndex, e.RowIndex].Value.ToString().TrimEnd()) - ColorQty;
                    this.grdMain["UnReSndInStockQty", e.RowIndex].Value = UnSndQty;
                    if (UnSndQty < Convert.ToDecimal(0))
                    {
                        this.grdMain["UnReSndInStockQty", e.RowIndex].Style.BackColor = Color.Red;
                    }
                    else
                    {
                        this.grdMain["UnReSndInStockQty", e.RowIndex].Style.BackColor = this.grdMain.Rows[e.RowIndex].DefaultCellStyle.BackColor;
                    }
                }
                else if (namefield == "ItemNCode" || namefield == "ItemAttrib4")//品号,规格操作
                {
                    // Item-number or spec edits look up a machining price only when the grid shows
                    // a stock bill or purchase order column.
                    if (columns.Contains("StockBillNo") || columns.Contains("PurchaseOrderNo"))
                    {
                        // Only rows that come from neither a stock bill nor a purchase order, and
                        // that have an item number, get the price looked up by their ItemAttrib4
                        // value.
                        if (drvRow["StockBillNo"] == DBNull.Value
                            && drvRow["PurchaseOrderNo"] == DBNull.Value
                            && string.IsNullOrWhiteSpace(drvRow["ItemNCode"].ToString()) == false)
                        {
                            //给铝材时，自动获取铝材颜色加工费
                            decimal AggPrice = ZalveZa.PageCommon.CommonHelper.GetAlumMeterialColorPrice(drvRow["ItemAttrib4"].ToString().Trim());
                            // A price of zero leaves MachiningPrice unchanged.
                            if (AggPrice == 0)
                            {
                                return;
                            }
                            this.grdMain["MachiningPrice", e.RowIndex].Value = AggPrice;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
            finally
            {
                // Re-attaches the handler detached at the start, on both normal and failing exits.
                this.grdMain.CellEndEdit += new DataGridViewCellEventHandler(TS_CellEndEdit);
            }
        }

        /// <summary>
        /// 勾选变化后重建列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Rebuilding re-creates the color columns when color names exist, so new
                // InStockQty_ columns take the checkbox's Checked state as their visibility.
                this.RebuildGridColumns();
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 单元格变化，重算换算率表达式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells and indexes outside the row range are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex > this.grdMain.Rows.Count)
            {
                return;
            }
            try
            {
                string strColumnPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                // Only a change to the SndUOMRate field recalculates the column expressions that
                // depend on it, for this row only.
                if (strColumnPropertyName == "SndUOMRate")
                {
                    this.CalColumnExpressionOneRow((TSDataGridViewExt)this.grdMain, "SndUOMRate", e.RowIndex);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// CellBeginEdit事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TS_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }
                DataRowView drvRows = null;
                // Every later check compares this trimmed name; each assigns e.Cancel in turn, so
                // a later check can override an earlier one.
                string strcolName = (string)this.grdMain.Columns[e.ColumnIndex].Name.ToString().TrimEnd();
                try
                {
                    // If reading the bound item fails, drvRows stays null and the edit proceeds
                    // without any of the checks below.
                    drvRows = this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                }
                catch
                { }
                if (drvRows == null)
                {
                    return;
                }

                // For a line already saved on an approved document, only SndOrderQty, Description,
                // ColorQty_ cells and, while nothing has been dispatched, CommonQty stay editable;
                // every other column is cancelled.
                if (drvRows["OuterOrdeOutStockDetailID"].ToString() != "" && (string)((PresentationEdit)((PresentationQuery)this.Presentation).ParentPresentation).EditPageStatus == "_Approved")
                {
                    if (strcolName == "SndOrderQty" || strcolName == "Description")
                    {
                        e.Cancel = false;
                    }
                    else if (strcolName == "CommonQty")
                    {
                        // A blank or DBNull DispatchQty counts as zero; any dispatched quantity
                        // above zero blocks editing CommonQty.
                        if ((this.grdMain["DispatchQty", e.RowIndex].Value == DBNull.Value || this.grdMain["DispatchQty", e.RowIndex].Value.ToString().TrimEnd() == "" ? decimal.Zero : Convert.ToDecimal(this.grdMain["DispatchQty", e.RowIndex].Value)) > Convert.ToDecimal(0))
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            e.Cancel = false;
                        }
                    }
                    else if (strcolName.StartsWith("ColorQty_"))
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                if (strcolName.StartsWith("ColorQty_"))
                {
                    // Stores the pre-edit color quantity (blank as 0) for CellEndEdit to compute
                    // the change; it is stored even if the edit is cancelled above.
                    this.__currentColorQty = Convert.ToDecimal(this.grdMain[e.ColumnIndex, e.RowIndex].Value == null || this.grdMain[e.ColumnIndex, e.RowIndex].Value.ToString().TrimEnd() == "" ? "0" : this.grdMain[e.ColumnIndex, e.RowIndex].Value.ToString().TrimEnd());
                }
                if (strcolName == "OrderQty" || strcolName == "CommonQty")
                {
                    // Rows linked to a stock bill detail lock OrderQty and CommonQty, except on an
                    // approved saved line, where this reopens them even if the dispatch check
                    // above cancelled CommonQty.
                    if (this.grdMain["StockBillDetailID", e.RowIndex].Value.ToString().TrimEnd() != "")
                    {
                        if (drvRows["OuterOrdeOutStockDetailID"].ToString() != "" && (string)((PresentationEdit)((PresentationQuery)this.Presentation).ParentPresentation).EditPageStatus == "_Approved")
                        {
                            e.Cancel = false;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                }
                if (strcolName == "ItemMergerCode")
                {
                    // The merger code is locked for rows from a purchase order detail and, when
                    // the table has a FromType column, for rows whose FromType is "1".
                    if (drvRows["PurchaseOrderDetailID"] != DBNull.Value
                        || (drvRows.DataView.Table.Columns.Contains("FromType") && drvRows["FromType"].ToString() == "1"))
                    {
                        e.Cancel = true;
                    }
                }
                switch (strcolName)
                {
                    case "ItemNCode":
                    case "ItemAttrib1":
                    case "ItemAttrib2":
                    case "ItemAttrib3":
                    case "ItemAttrib4":
                    case "ItemAttrib5":
                    case "ItemAttrib6":
                        // Item number and attribute cells are locked when the row's merger code is
                        // set and differs from its item number: merger "A" with item "B" is
                        // cancelled, while "A" with "A" or a blank merger code is allowed.
                        if (this.grdMain.Columns.Contains("ItemMergerCode"))
                        {
                            string strItemMergerCode = drvRows["ItemMergerCode"].ToString().Trim();
                            string strItemNCode = drvRows["ItemNCode"].ToString().Trim();
                            if (strItemMergerCode != "" && strItemMergerCode != strItemNCode)
                            {
                                e.Cancel = true;
                            }
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 读取多行事件
        /// </summary>
        /// <param name="GridReadMultiInputObj"></param>
        protected override void OnReadMultiInput(ReadMultiInputArgs GridReadMultiInputObj)
        {
            string strInsertTableName = "", strUpdateTableName = "";

            // The base fills DSMultiInput with the insert and update tables before the color
            // strings are added to them.
            base.OnReadMultiInput(GridReadMultiInputObj);
            strInsertTableName = (string)GridReadMultiInputObj.InsertTableName;
            strUpdateTableName = (string)GridReadMultiInputObj.UpdateTableName;

            if (GridReadMultiInputObj.DSMultiInput.Tables.Contains(strInsertTableName))
            {
                DataTable dt = (DataTable)GridReadMultiInputObj.DSMultiInput.Tables[strInsertTableName];
                // The three packed-string columns are added when absent, so the assignments in the
                // row loop always have a target.
                if (!dt.Columns.Contains("OuterOrderColorstr"))
                {
                    dt.Columns.Add("OuterOrderColorstr", typeof(string));
                }
                if (!dt.Columns.Contains("SndPureQtystr"))
                {
                    dt.Columns.Add("SndPureQtystr", typeof(string));
                }
                if (!dt.Columns.Contains("OuterOrdeInStockDetailIDstr"))
                {
                    dt.Columns.Add("OuterOrdeInStockDetailIDstr", typeof(string));
                }

                int jN = dt.Rows.Count;
                for (int i = 0; i < jN; i++)
                {
                    DataRow dr = dt.Rows[i];
                    string colorColumnNames = "", colorColumnQtys = "", colorColumnIds = "";
                    int m = 0;
                    // Each color adds one segment to each string in CustomColorNCodeNames order:
                    // names joined by "\r", quantities and stock-in IDs joined by ",". Colors "R"
                    // (number 1) and "B" (number 2) with ColorQty_1 = 5, ColorQty_2 null and
                    // InStockID_1 = 77 give "R\rB", "5," and "77,".
                    foreach (long key in this.CustomColorNCodeNames.Keys)
                    {
                        string colorColumnName = this.CustomColorNCodeNames[key];
                        int colorColumnData = this.CustomColorColumnsInfor[colorColumnName];
                        if (m != 0)
                        {
                            colorColumnNames += "\r";
                        }
                        colorColumnNames += colorColumnName;

                        string colorColumnQty = "";
                        // A missing column or DBNull value leaves an empty segment, so every
                        // string keeps one position per color.
                        if (dt.Columns.Contains("ColorQty_" + colorColumnData.ToString())
                            && dr["ColorQty_" + colorColumnData.ToString()] != DBNull.Value)
                        {
                            colorColumnQty = dr["ColorQty_" + colorColumnData.ToString()].ToString().TrimEnd();
                        }
                        if (m != 0)
                        {
                            colorColumnQtys += ",";
                        }
                        colorColumnQtys += colorColumnQty;

                        string colorColumnId = "";
                        if (dt.Columns.Contains("InStockID_" + colorColumnData.ToString())
                            && dr["InStockID_" + colorColumnData.ToString()] != DBNull.Value)
                        {
                            colorColumnId = dr["InStockID_" + colorColumnData.ToString()].ToString().TrimEnd();
                        }
                        if (m != 0)
                        {
                            colorColumnIds += ",";
                        }
                        colorColumnIds += colorColumnId;
                        m++;
                    }
                    dr["OuterOrderColorstr"] = colorColumnNames;
                    dr["SndPureQtystr"] = colorColumnQtys;
                    dr["OuterOrdeInStockDetailIDstr"] = colorColumnIds;
                }
            }

            // Rows in the update table are packed the same way as inserted rows, with the same
            // column order and delimiters.
            if (GridReadMultiInputObj.DSMultiInput.Tables.Contains(strUpdateTableName))
            {
                DataTable dt2 = (DataTable)GridReadMultiInputObj.DSMultiInput.Tables[strUpdateTableName];
                if (!dt2.Columns.Contains("OuterOrderColorstr"))
                {
                    dt2.Columns.Add("OuterOrderColorstr", typeof(string));
                }
                if (!dt2.Columns.Contains("SndPureQtystr"))
                {
                    dt2.Columns.Add("SndPureQtystr", typeof(string));
                }
                if (!dt2.Columns.Contains("OuterOrdeInStockDetailIDstr"))
                {
                    dt2.Columns.Add("OuterOrdeInStockDetailIDstr", typeof(string));
                }

                int jN = dt2.Rows.Count;
                for (int i = 0; i < jN; i++)
                {
                    DataRow dr = dt2.Rows[i];
                    string colorColumnNames = "", colorColumnQtys = "", colorColumnIds = "";
                    int m = 0;
                    // The same color order as the insert table keeps segment positions consistent
                    // between inserted and updated rows.
                    foreach (long key in this.CustomColorNCodeNames.Keys)
                    {
                        string colorColumnName = this.CustomColorNCodeNames[key];
                        int colorColumnData = this.CustomColorColumnsInfor[colorColumnName];
                        if (m != 0)
                        {
                            colorColumnNames += "\r";
                        }
                        colorColumnNames += colorColumnName;

                        string colorColumnQty = "";
                        if (dt2.Columns.Contains("ColorQty_" + colorColumnData.ToString())
                            && dr["ColorQty_" + colorColumnData.ToString()] != DBNull.Value)
                        {
                            colorColumnQty = dr["ColorQty_" + colorColumnData.ToString()].ToString().TrimEnd();
                        }
                        if (m != 0)
                        {
                            colorColumnQtys += ",";
                        }
                        colorColumnQtys += colorColumnQty;

                        string colorColumnId = "";
                        if (dt2.Columns.Contains("InStockID_" + colorColumnData.ToString())
                            && dr["InStockID_" + colorColumnData.ToString()] != DBNull.Value)
                        {
                            colorColumnId = dr["InStockID_" + colorColumnData.ToString()].ToString().TrimEnd();
                        }
                        if (m != 0)
                        {
                            colorColumnIds += ",";
                        }
                        colorColumnIds += colorColumnId;
                        m++;
                    }
                    dr["OuterOrderColorstr"] = colorColumnNames;
                    dr["SndPureQtystr"] = colorColumnQtys;
                    dr["OuterOrdeInStockDetailIDstr"] = colorColumnIds;
                }
            }
        }

        /// <summary>
        /// 重写GridSetDataSource事件，重置查询状态标记
        /// </summary>
        /// <param name="GridDataView">当前页显示的GridDataView</param>
        /// <param name="CurrentRowCount">当前行数</param>
        /// <param name="RowCount">返回的总行数</param>
        /// <param name="LstColumn">需要Key的列</param>
        protected override void OnGridSetDataSource(DataView GridDataView, int CurrentRowCount, int RowCount, List<DataColumn> LstColumn)
        {
            // Lazily resolves the query presentation, as CellEndEdit does.
            if (this.PTOuterOrderDetail4Material_QueryObj == null)
            {
                this.PTOuterOrderDetail4Material_QueryObj = base.Presentation as ZalveZa.PT.Presentation.PTOuterOrderDetail4Material_Query;
            }
            // Clears the edit flag before the base binds the new rows, so freshly loaded data
            // counts as unchanged.
            this.PTOuterOrderDetail4Material_QueryObj.SetStateFlag(false);
            base.OnGridSetDataSource(GridDataView, CurrentRowCount, RowCount, LstColumn);
        }

        /// <summary>
        /// 初始化Column
        /// </summary>
        private void InitColumn()
        {
            string strCurrentPageStatus;
            string strOuterOrderHeaderNo;
            bool bIsReadOnly;

            if (this.editPage == null)
            {
                this.editPage = ((PresentationQuery)this.Presentation).ParentPresentation as OuterOrderEditPage;
            }
            strCurrentPageStatus = (string)((PresentationEdit)((PresentationQuery)this.Presentation).ParentPresentation).EditPageStatus;
            // Color names from the edit page replace whatever this grid held before.
            this.CustomColorNCodeNames = this.editPage.GetNCodeNames();

            strOuterOrderHeaderNo = "";
            // The outer order number comes from the page parameters and stays empty when none was
            // passed.
            if (((System.Collections.Generic.Dictionary<string, string>)this.PageParms).ContainsKey("OuterOrderHeaderNo"))
            {
                strOuterOrderHeaderNo = ((System.Collections.Generic.Dictionary<string, string>)this.PageParms)["OuterOrderHeaderNo"].ToString().TrimEnd();
            }

            #region 按外发订单读取分色品号
            // Only when the edit page supplies no colors and an order number is known are the
            // colors read by querying that order.
            if (this.CustomColorNCodeNames.Count <= 0 && strOuterOrderHeaderNo != "")
            {
                DataView dvData = this.GetCutJobBill(strOuterOrderHeaderNo);
                if (dvData.Count > 0)
                {
                    foreach (DataRowView drvRow in dvData)
                    {
                        string strNCodeItemID = drvRow["NCodeItemID"].ToString().TrimEnd();
                        string strNCodeName = drvRow["NCodeName"].ToString().TrimEnd();
                        // The item ID must be numeric or the conversion throws; a repeated ID
                        // keeps the first name read.
                        long lngNCodeItemID = Convert.ToInt64(strNCodeItemID);
                        if (!this.CustomColorNCodeNames.ContainsKey(lngNCodeItemID))
                        {
                            this.CustomColorNCodeNames.Add(lngNCodeItemID, strNCodeName);
                        }
                    }
                }
            }
            #endregion

            bIsReadOnly = false;
            // Color columns are created editable only in "_Edit" or "_Add" status.
            if (strCurrentPageStatus != "_Edit" && strCurrentPageStatus != "_Add")
            {
                bIsReadOnly = true;
            }

            // With no color names, existing color columns are left untouched and only the display
            // order step below runs.
            if (this.CustomColorNCodeNames.Count > 0)
            {
                #region 移除原有分色列
                int i = 0;
                // The index only advances when a column is kept, because removing a column shifts
                // the later ones down one place: removing column 4 moves the old column 5 to index
                // 4, which must be checked next.
                while (i < this.grdMain.Columns.Count)
                {
                    DataGridViewColumn column = this.grdMain.Columns[i];
                    string namefield = column.DataPropertyName;
                    if (namefield.StartsWith("Color_") || namefield.StartsWith("ColorQty_")
                        || namefield.StartsWith("InStockID_") || namefield.StartsWith("InStockQty_"))
                    {
                        this.grdMain.Columns.Remove(column);
                        continue;
                    }
                    i++;
                }
                #endregion

                #region 色数
                int intColorNo = 0;
                foreach (long key in this.CustomColorNCodeNames.Keys)
                {
                    string colorColumnName = this.CustomColorNCodeNames[key];
                    // A name already in the map keeps its number; a new name takes one more than
                    // the last number used in this loop. Starting from an empty map, names X and Y
                    // become 1 and 2.
                    if (this.CustomColorColumnsInfor == null || this.CustomColorColumnsInfor.Count <= 0)
                    {
                        this.CustomColorColumnsInfor = new Dictionary<string, int>();
                        intColorNo++;
                        this.CustomColorColumnsInfor.Add(colorColumnName, intColorNo);
                    }
                    else if (this.CustomColorColumnsInfor.ContainsKey(colorColumnName))
                    {
                        intColorNo = this.CustomColorColumnsInfor[colorColumnName];
                    }
                    else
                    {
                        intColorNo++;
                        this.CustomColorColumnsInfor.Add(colorColumnName, intColorNo);
                    }

                    // All four columns of one color share its number, which CellEndEdit and
                    // OnReadMultiInput rely on to find sibling cells.
                    string strColorColumn = "Color_" + intColorNo.ToString();
                    string strColorQtyColumn = "ColorQty_" + intColorNo.ToString();
                    string strInStockIDColumn = "InStockID_" + intColorNo.ToString();
                    string strInStockQtyColumn = "InStockQty_" + intColorNo.ToString();
                    TSDataGridViewTextBoxColumn gColumn;

                    //颜色
                    if (this.grdMain.Columns.Contains(strColorColumn))
                    {
                        (this.grdMain.Columns[strColorColumn] as TSDataGridViewTextBoxColumn).Visible = false;
                    }
                    else
                    {
                        // The Color_ column is created hidden.
                        gColumn = new TSDataGridViewTextBoxColumn();
                        gColumn.Visible = false;
                        gColumn.CanBeEmpty = true;
                        gColumn.ReadOnly = bIsReadOnly;
                        gColumn.TSValueType = enTSTextBoxValueType.OnlyNumber;
                        gColumn.NeedSum = true;
                        gColumn.Alignment = DataGridViewContentAlignment.MiddleRight;
                        gColumn.HeaderText = "";
                        gColumn.DataPropertyName = strColorColumn;
                        gColumn.UpperHeaderText = colorColumnName;
                        gColumn.Name = strColorColumn;
                        gColumn.Width = 60;
                        if (!this.grdMain.Columns.Contains(gColumn))
                        {
                            this.grdMain.Columns.Add(gColumn);
                        }
                    }

                    //分色数量
                    if (this.grdMain.Columns.Contains(strColorQtyColumn))
                    {
                        (this.grdMain.Columns[strColorQtyColumn] as TSDataGridViewTextBoxColumn).Visible = true;
                    }
                    else
                    {
                        // The quantity column is the one the user edits, locked when the page is
                        // read-only.
                        gColumn = new TSDataGridViewTextBoxColumn();
                        gColumn.Visible = true;
                        gColumn.CanBeEmpty = true;
                        gColumn.ReadOnly = bIsReadOnly;
                        gColumn.TSValueType = enTSTextBoxValueType.OnlyNumber;
                        gColumn.NeedSum = true;
                        gColumn.Alignment = DataGridViewContentAlignment.MiddleRight;
                        gColumn.HeaderText = "";
                        // The format groups thousands and shows up to ten decimal places without
                        // trailing zeros.
                        gColumn.Format = "###,###,###,##0.##########";
                        gColumn.DataPropertyName = strColorQtyColumn;
                        gColumn.UpperHeaderText = colorColumnName;
                        gColumn.Name = strColorQtyColumn;
                        gColumn.Width = 60;
                        if (!this.grdMain.Columns.Contains(gColumn))
                        {
                            this.grdMain.Columns.Add(gColumn);
                        }
                    }

                    //入库明细ID
                    if (this.grdMain.Columns.Contains(strInStockIDColumn))
                    {
                        (this.grdMain.Columns[strInStockIDColumn] as TSDataGridViewTextBoxColumn).Visible = false;
                    }
                    else
                    {
                        // The stock-in detail ID column is always hidden and holds the IDs packed
                        // into OuterOrdeInStockDetailIDstr.
                        gColumn = new TSDataGridViewTextBoxColumn();
                        gColumn.Visible = false;
                        gColumn.CanBeEmpty = true;
                        gColumn.TSValueType = enTSTextBoxValueType.OnlyNumber;
                        gColumn.HeaderText = colorColumnName;
                        gColumn.UpperHeaderText = colorColumnName;
                        gColumn.DataPropertyName = strInStockIDColumn;
                        gColumn.Name = strInStockIDColumn;
                        if (!this.grdMain.Columns.Contains(gColumn))
                        {
                            this.grdMain.Columns.Add(gColumn);
                        }
                    }

                    //已入库数量
                    if (this.grdMain.Columns.Contains(strInStockQtyColumn))
                    {
                        // An existing stock-in quantity column is shown and locked regardless of
                        // the checkbox.
                        TSDataGridViewTextBoxColumn gColumn7 = this.grdMain.Columns[strInStockQtyColumn] as TSDataGridViewTextBoxColumn;
                        gColumn7.Visible = true;
                        gColumn7.ReadOnly = true;
                    }
                    else
                    {
                        gColumn = new TSDataGridViewTextBoxColumn();
                        // A new stock-in quantity column is always read-only, and its visibility
                        // follows the checkbox.
                        gColumn.Visible = this.chkShowInStockQty.Checked;
                        gColumn.CanBeEmpty = true;
                        gColumn.ReadOnly = true;
                        gColumn.TSValueType = enTSTextBoxValueType.OnlyNumber;
                        gColumn.NeedSum = true;
                        gColumn.Alignment = DataGridViewContentAlignment.MiddleRight;
                        gColumn.HeaderText = "";
                        gColumn.Format = "###,###,###,##0.##########";
                        gColumn.DataPropertyName = strInStockQtyColumn;
                        gColumn.UpperHeaderText = colorColumnName;
                        gColumn.Name = strInStockQtyColumn;
                        gColumn.Width = 60;
                        if (!this.grdMain.Columns.Contains(gColumn))
                        {
                            this.grdMain.Columns.Add(gColumn);
                        }
                    }
                }
                #endregion
            }

            #region 调整显示顺序
            // The color columns are placed right after UnReSndInStockQty; if that column is
            // absent, the anchor stays 0.
            int a = 0;
            int intColorIndex = 0;
            foreach (DataGridViewColumn column in this.grdMain.Columns)
            {
                if (column.DataPropertyName == "UnReSndInStockQty")
                {
                    a = column.DisplayIndex + 1;
                    break;
                }
            }
            // Each Color_ column starts a new group of four, so siblings must follow their Color_
            // column in the collection, as they do when added above. With anchor 10, the first
            // color takes 10 to 13 and the second 14 to 17.
            foreach (DataGridViewColumn column in this.grdMain.Columns)
            {
                string namefield = column.DataPropertyName;
                if (namefield.StartsWith("Color_") || namefield.StartsWith("ColorQty_")
                    || namefield.StartsWith("InStockID_") || namefield.StartsWith("InStockQty_"))
                {
                    int yz = 0;
                    if (namefield.StartsWith("Color_"))
                    {
                        intColorIndex++;
                        yz = 0;
                    }
                    else if (namefield.StartsWith("ColorQty_"))
                    {
                        yz = 1;
                    }
                    else if (namefield.StartsWith("InStockID_"))
                    {
                        yz = 2;
                    }
                    else if (namefield.StartsWith("InStockQty_"))
                    {
                        yz = 3;
                    }
                    column.DisplayIndex = a + (intColorIndex - 1) * 4 + yz;
                }
                else
                {
                    int displayIndex = column.DisplayIndex;
                    // Columns that sat at or after the anchor move right by four places per color
                    // to make room; with no anchor nothing moves.
                    if (displayIndex >= a && a != 0)
                    {
                        column.DisplayIndex = displayIndex + this.CustomColorNCodeNames.Count * 4;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 按外发订单单号查询分色品号
        /// </summary>
        /// <param name="OuterOrderHeaderNo"></param>
        /// <returns></returns>
        private DataView GetCutJobBill(string OuterOrderHeaderNo)
        {
            int iTotalCount = 0;
            CYSAREX.Data.Contants.enDataProxyError enErrCode = 0;
            string strErrText = "", strWhere = "";

            if (!string.IsNullOrEmpty(OuterOrderHeaderNo))
            {
                // Single quotes in the order number are doubled, so A'B becomes OuterOrderHeaderNo
                // = 'A''B'.
                strWhere = "OuterOrderHeaderNo = '" + OuterOrderHeaderNo.Replace("'", "''") + "'";
            }
            else
            {
                // With no order number, a condition that is never true returns no rows.
                strWhere = "1 = 2";
            }

            // One page of rows is fetched for the numbered query with this filter; the count and
            // error details come back through the ref parameters.
            DataView dvData = ZalveZa.Data.WSSynCaller.GetOnePage(false, 2003302, strWhere, ref iTotalCount,
                ref enErrCode, ref strErrText);
            ZalveZa.Helper.WinFunction.ParseDBReturn(iTotalCount, enErrCode, strErrText);

            return dvData;
        }

        /// <summary>
        /// Column创建完成事件
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            // Color columns are swapped in after the base has built the configured columns, so
            // removing and reordering sees the final column set.
            this.InitColumn();
        }

        /// <summary>
        /// 配置已改变
        /// </summary>
        protected override void OnChangedGridByUserConfig()
        {
            base.OnChangedGridByUserConfig();
            // A configuration change can re-create or reorder columns, so the color columns and
            // their placement are applied again.
            InitColumn();
        }

        /// <summary>
        /// 改变状态按父改变状态触发事件
        /// </summary>
        /// <param name="ChangeStatusByParentObj">回传时间对象</param>
        protected override void OnChangeStatusByParent(ChangeStatusByParentEventArgs ChangeStatusByParentObj)
        {
            string strCurrentPageStatus;

            base.OnChangeStatusByParent(ChangeStatusByParentObj);
            // Both lookups are lazy and cached for later status changes.
            if (this.adapterField == null)
            {
                this.adapterField = ((PresentationEdit)((PresentationQuery)this.Presentation).ParentPresentation).AdapterField as ZalveZa.PT.Adapter.PTOuterOrderDetail4Material_Field;
            }
            if (this.editPage == null)
            {
                this.editPage = ((PresentationQuery)this.Presentation).ParentPresentation as OuterOrderEditPage;
            }
            strCurrentPageStatus = (string)ChangeStatusByParentObj.PageStatusType;

            // The add toolbar is shown in "_Add" status and the edit toolbar in every other
            // status.
            if (strCurrentPageStatus == "_Add")
            {
                this.addLineBar.Visible = true;
                this.addLineBar.BringToFront();
                this.editLineBar.Visible = false;
            }
            else
            {
                this.addLineBar.Visible = false;
                this.editLineBar.Visible = true;
                this.editLineBar.BringToFront();
            }

            // Leaving "_Add" (for example "_Add" to "_Edit") resets the result configuration and
            // refreshes the grid; staying in the same status does not.
            if (this.StrCurrentStatus == "_Add" && this.StrCurrentStatus != strCurrentPageStatus)
            {
                ((PresentationQuery)this.Presentation).ResetResultConfigData();
                ((PresentationQuery)this.Presentation).RefreshGridIfNoErr();
            }
            this.StrCurrentStatus = strCurrentPageStatus;

            foreach (DataGridViewColumn column in this.grdMain.Columns)
            {
                string columnName = (string)column.Name;
                if (columnName.StartsWith("ColorQty_"))
                {
                    //分色数量在修改或变更时可以修改
                    if (strCurrentPageStatus == "_Edit" || this.editPage.IsActionChange)
                    {
                        column.ReadOnly = false;
                    }
                }
                else if (columnName != "StockInItemNCode")
                {
                    // In edit status outside a change action, once out-stock is confirmed, every
                    // column except color quantities and StockInItemNCode becomes read-only.
                    if (strCurrentPageStatus == "_Edit" && !this.editPage.IsActionChange && this.adapterField.IsConfirmOutStock != 0)
                    {
                        column.ReadOnly = true;
                    }
                }
            }

            if (strCurrentPageStatus == "_Edit")
            {
                // Deleting and copying lines stays available in edit status only while out-stock
                // is unconfirmed.
                if (this.adapterField.IsConfirmOutStock == 0)
                {
                    this.editLineBar.ContextMenuStrip.Items["_DelLine"].Visible = true;
                    this.editLineBar.ContextMenuStrip.Items["_CopyToNew"].Visible = true;
                }
                else
                {
                    this.editLineBar.ContextMenuStrip.Items["_DelLine"].Visible = false;
                    this.editLineBar.ContextMenuStrip.Items["_CopyToNew"].Visible = false;
                }
            }
        }

        /// <summary>
        /// 重建列
        /// </summary>
        public void RebuildGridColumns()
        {
            // Runs the full column-built path, base build plus InitColumn, so the color columns
            // are removed and recreated.
            this.OnGridColumnBuilt();
        }

        /// <summary>
        /// 单击查询事件
        /// </summary>
        /// <param name="GridSelectObj"></param>
        protected override void OnGridSingleSelectPromptReturn(AdapterResultPromptReturnArgs GridSelectObj)
        {
            string strColumnPropertyName;

            strColumnPropertyName = this.grdMain.Columns[GridSelectObj.CellPromptReturnArgs.ColumnIndex].DataPropertyName.ToString().Trim();

            if (strColumnPropertyName == "ItemMergerCode")
            {
                // EndEdit commits the typed merger code so the check below sees the current value.
                this.grdMain.EndEdit();
                // A blank merger code returns an empty affected-row list and skips the base
                // handling of the prompt result.
                if (this.grdMain.Rows[GridSelectObj.CellPromptReturnArgs.RowIndex].Cells[strColumnPropertyName].Value.ToString().Trim() == "")
                {
                    GridSelectObj.AffectRows = new List<DataGridViewRow>();
                    return;
                }
            }
            base.OnGridSingleSelectPromptReturn(GridSelectObj);
        }

        /// <summary>
        /// 多选查询返回方法
        /// </summary>
        /// <param name="GridSelectObj"></param>
        protected override void OnGridMultiSelectPromptReturn(AdapterResultPromptReturnArgs GridSelectObj)
        {
            string strColumnPropertyName;

            strColumnPropertyName = this.grdMain.Columns[GridSelectObj.CellPromptReturnArgs.ColumnIndex].DataPropertyName.ToString().Trim();

            if (strColumnPropertyName == "ItemMergerCode")
            {
                // Commits the pending edit so the blank check reads the committed merger code.
                this.grdMain.EndEdit();
                // As in single selection, a blank merger code leaves no affected rows and the base
                // handling is skipped.
                if (this.grdMain.Rows[GridSelectObj.CellPromptReturnArgs.RowIndex].Cells[strColumnPropertyName].Value.ToString().Trim() == "")
                {
                    GridSelectObj.AffectRows = new List<DataGridViewRow>();
                    return;
                }
            }
            base.OnGridMultiSelectPromptReturn(GridSelectObj);
        }
    }
}
