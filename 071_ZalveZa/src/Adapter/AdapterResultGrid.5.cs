/*
 * Handles user interaction on a query result grid: it resolves default-value expressions, blocks
 * the multi-select checkbox on aggregate rows, turns pager clicks into page queries, raises a
 * row-change event when the current row moves, and opens the main page on double-click or on
 * Enter/Space. A mouse press rebuilds the grid's context menu with a batch-update item and a sum
 * item. The batch-update item's Tag carries a column name after a header click and is null after a
 * cell click, and its click handler reads that Tag to update either a whole column or only the
 * selected cells. BuilderContextMenuStrip has to run before the mouse and menu handlers, because
 * they use the items it creates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Controls;
using ZalveZa.PERef;
using ZalveZa.Presentation;
using ZalveZa.PEAction;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using CYSAREX.DWPUB.Contants;
using ZalveZa.WindowLib;
using ZalveZa.ReportPreview;

namespace ZalveZa.Adapter
{
    public partial class AdapterResultGrid : IAdapterResult
    {
        /// <summary>
        /// 获得默认值
        /// </summary>
        /// <param name="strDefaultValue"></param>
        /// <returns></returns>
        private object GetDefaultValue(string strDefaultValue)
        {
            string strTableAlias = "";
            string strFieldCode = "";

            // Null or empty input gives DBNull.Value, so the result can be stored straight into a
            // data column.
            if (string.IsNullOrEmpty(strDefaultValue))
            {
                return DBNull.Value;
            }

            // objValue starts as the raw, untrimmed string, so a value that is not wrapped in
            // braces is returned as given: " 5 " comes back with its spaces.
            object objValue = strDefaultValue;
            strDefaultValue = strDefaultValue.Trim().ToString();
            // This trimmed copy keeps its braces, so WinFunction.GetDefaultValue receives the
            // whole "{...}" token and not the stripped inner text.
            string strOriginalValue = strDefaultValue;

            if (strDefaultValue.StartsWith("{") && strDefaultValue.EndsWith("}"))
            {
                // Strips the braces: "{c.Amount}" becomes "c.Amount".
                strDefaultValue = strDefaultValue.Substring(1, strDefaultValue.Length - 2);

                // IndexOf must be greater than 0, so at least one character has to come before the
                // dot; "{.x}" falls through to the else branch.
                if (strDefaultValue.IndexOf('.') > 0)
                {
                    // Only the first two parts are used, so "c.a.b" reads field "a".
                    object[] arrTableAndFiled = strDefaultValue.Split('.');
                    strTableAlias = arrTableAndFiled[0].ToString();
                    strFieldCode = arrTableAndFiled[1].ToString();

                    // The "c" and "h" aliases both read the field from the presentation by its
                    // field code; any other alias leaves objValue as the original untrimmed
                    // string.
                    if (strTableAlias == "c")
                    {
                        objValue = _args.Presentation.GetFieldValue(strFieldCode);
                    }
                    else if (strTableAlias == "h")
                    {
                        objValue = _args.Presentation.GetFieldValue(strFieldCode);
                    }
                }
                else
                {
                    objValue = WinFunction.GetDefaultValue(strOriginalValue);
                }
            }

            // A null from either lookup becomes DBNull.Value, so callers get DBNull for a missing
            // value and never null.
            if (objValue == null)
            {
                return DBNull.Value;
            }

            return objValue;
        }


        /// <summary>
        /// 单元格开始编辑事件，合计行不允许勾选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only the multi-select checkbox column is guarded; edits in every other column go
            // ahead.
            if (string.Compare(grdMain.Columns[e.ColumnIndex].Name, MC_strMultiSelectColumnName) != 0)
            {
                return;
            }

            DataRowView drv = grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (drv == null)
            {
                return;
            }
            if (grdMain.DataSource == null)
            {
                return;
            }
            // The cast treats the data source as a DataView; if its table has no
            // aggregate-row-type column, no row counts as an aggregate and the edit is allowed.
            if (!((DataView)grdMain.DataSource).Table.Columns.Contains(WinFunction.AggregateRowTypeFieldName))
            {
                return;
            }
            object objAggregateRowType = drv[WinFunction.AggregateRowTypeFieldName];
            if (objAggregateRowType == null)
            {

                return;
            }
            // Any value other than null or DBNull marks a total row, and its checkbox edit is
            // cancelled.
            if (objAggregateRowType == DBNull.Value)
            {
                return;
            }

            e.Cancel = true;
        }

        /// <summary>
        /// 分页事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void pagMain_Paging(object sender, TSPagingEventArgs e)
        {
            bool bolFirstPage = false;
            bool bolLastPage = false;
            int intPageIndex = e.PageIndex;

            // Next and Previous work from the index carried in the event, and Previous does not go
            // below 0; any other paging type passes e.PageIndex through unchanged.
            switch (e.PagingType)
            {
                // Last and First pass their own flag together with a fixed index (1 for Last, 0
                // for First); at most one of the two flags is ever true.
                case enTSPagingType.Last:
                    bolLastPage = true;
                    intPageIndex = 1;
                    break;
                case enTSPagingType.Next:
                    intPageIndex = intPageIndex + 1;
                    break;
                case enTSPagingType.Previous:
                    if (intPageIndex > 0)
                    {
                        intPageIndex = intPageIndex - 1;
                    }
                    break;
                case enTSPagingType.First:
                    bolFirstPage = true;
                    intPageIndex = 0;
                    break;
            }

            // Example: Next from page 2 queries page 3 with both flags false.
            _args.Presentation.QueryPage(intPageIndex, bolFirstPage, bolLastPage);
        }

        /// <summary>
        /// 当前单元格变化，行号改变时触发当前行变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (grdMain.CurrentRow != null)
                {
                    // knf holds the row index that was last reported, so the event fires only when
                    // the row changes; moving between cells of the same row raises nothing.
                    if (grdMain.CurrentRow.Index != knf)
                    {
                        OnCurrentRowIndexChanged(EventArgs.Empty);
                        // The stored index is updated after the event is raised, so handlers still
                        // find the previous row index in knf while they run.
                        knf = grdMain.CurrentRow.Index;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to the shared error handler instead of escaping the grid event.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 触发当前行变化事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnCurrentRowIndexChanged(EventArgs e)
        {
            // The null check skips raising the event when nothing has subscribed.
            if (CurrentRowIndexChanged != null)
            {
                CurrentRowIndexChanged(this, e);
            }
        }


        /// <summary>
        /// 双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A negative row or column index comes from a header click, which does not open
                // the main page.
                if (e.RowIndex < 0)
                {
                    return;
                }

                if (e.ColumnIndex < 0)
                {
                    return;
                }

                // The timing calls bracket only the prompt call, so a failure inside it skips the
                // End call.
                TimeWatch.Start("grdMain_CellDoubleClick");
                MainPagePreInOperationPrompt();
                TimeWatch.End("grdMain_CellDoubleClick");

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grdMain_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                Point pCurCell = grdMain.CurrentCellAddress;
                // With no current cell the address holds negative coordinates, and the key is
                // ignored.
                if (pCurCell.X < 0)
                {
                    return;
                }
                if (pCurCell.Y < 0)
                {
                    return;
                }
                Keys enuKeyData = e.KeyData;

                // KeyData includes modifier keys, so only a plain Return or Space reaches the
                // prompt; Shift+Enter, for example, is ignored.
                if (enuKeyData != Keys.Return && enuKeyData != Keys.Space)
                {
                    return;
                }

                MainPagePreInOperationPrompt();
                e.Handled = true;

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 鼠标按下，按点击位置调整右键菜单项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grdMain_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Both flags start false and go to subscribers through the event args; this
                // handler reads back only ColumnHandled and CellsHandled, which let a subscriber
                // hide the batch-update item for header or cell clicks.
                bool bolShowBatchUpdate = false;
                bool bolShowSumData = false;

                IAdapterResultBathModifyStripArgs args = new IAdapterResultBathModifyStripArgs(bolShowBatchUpdate, bolShowSumData);
                OnTSDisplayBathModifyStripEvent(args);

                // A hit with row -1 and column 0 or more is on a column header.
                DataGridView.HitTestInfo info = this.grdMain.HitTest(e.X, e.Y);
                int intRowIndex = info.RowIndex;
                int intColIndex = info.ColumnIndex;

                // A header click on an editable grid adds the item once and stores the column name
                // in Tag, which sends the later click down the whole-column path.
                if (intRowIndex == -1 && intColIndex > -1 && !grdMain.ReadOnly && !args.ColumnHandled)
                {
                    if (!grdMain.ContextMenuStrip.Items.Contains(solreliaBatchUpdateItem))
                    {
                        grdMain.ContextMenuStrip.Items.Add(solreliaBatchUpdateItem);
                    }
                    this.solreliaBatchUpdateItem.Text = "";
                    this.solreliaBatchUpdateItem.Tag = grdMain.Columns[intColIndex].Name;
                }
                else if (grdMain.SelectedCells.Count > 0 && !grdMain.ReadOnly && !args.CellsHandled)
                {
                    if (!grdMain.ContextMenuStrip.Items.Contains(solreliaBatchUpdateItem))
                    {
                        grdMain.ContextMenuStrip.Items.Add(solreliaBatchUpdateItem);
                    }
                    this.solreliaBatchUpdateItem.Text = "";
                    this.solreliaBatchUpdateItem.Tag = null;
                }
                else if (grdMain.ContextMenuStrip.Items.Contains(solreliaBatchUpdateItem))
                {
                    grdMain.ContextMenuStrip.Items.Remove(solreliaBatchUpdateItem);
                }

                // The sum item is added whenever cells are selected, and this handler never
                // removes it.
                if (grdMain.SelectedCells.Count > 0)
                {
                    if (!grdMain.ContextMenuStrip.Items.Contains(knk))
                    {
                        grdMain.ContextMenuStrip.Items.Add(knk);
                    }
                    knk.Text = "";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 显示可修改菜单事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnTSDisplayBathModifyStripEvent(IAdapterResultBathModifyStripArgs e)
        {
            if (TSDisplayBathModifyStripEvent != null)
            {
                TSDisplayBathModifyStripEvent(this, e);
            }
        }

        /// <summary>
        /// 初始化菜单
        /// </summary>
        private void BuilderContextMenuStrip()
        {
            // Both items are created once and reused; MouseDown only adds them to the grid's menu
            // or removes them, so each Click handler is attached once.
            this.solreliaBatchUpdateItem = new ToolStripMenuItem();
            solreliaBatchUpdateItem.Name = "btnBatchUpdate";
            solreliaBatchUpdateItem.Text = "";
            solreliaBatchUpdateItem.Click += new EventHandler(solreliaBatchUpdateItem_Click);

            this.knk = new ToolStripMenuItem();
            knk.Name = "btnSumData";
            knk.Text = "";
            knk.Click += new EventHandler(solreliaSumData_Click);
        }

        #region 批量修改

        /// <summary>
        /// 汇总选中的数字单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void solreliaSumData_Click(object sender, EventArgs e)
        {
            try
            {
                int intColumnIndex = 0;
                string strColumnName = null;
                bool bolHaveMutileSelectCheckColumn = false;
                // The two dictionaries share the same keys: column index maps to a display label
                // in the first and to a running total in the second.
                System.Collections.Generic.Dictionary<int, string> dicGroupColumnIndex = new System.Collections.Generic.Dictionary<int, string>();
                System.Collections.Generic.Dictionary<int, decimal> dicSumColumnIndex = new System.Collections.Generic.Dictionary<int, decimal>();

                foreach (DataGridViewCell objCell in grdMain.SelectedCells)
                {
                    // Cells of type string, char or DateTime are skipped; every other value type
                    // is treated as numeric.
                    if (objCell.ValueType == typeof(string) || objCell.ValueType == typeof(char) || objCell.ValueType == typeof(DateTime))
                    {
                        continue;

                    }

                    intColumnIndex = objCell.ColumnIndex;

                    // This first pass registers each column once, however many of its cells are
                    // selected.
                    if (dicGroupColumnIndex.ContainsKey(intColumnIndex))
                    {
                        continue;
                    }

                    TSDataGridViewTextBoxColumn objGridColumn = this.grdMain.Columns[objCell.ColumnIndex] as TSDataGridViewTextBoxColumn;

                    object objGroupFiled = null;
                    // A grouped column gets a prefixed label: group "Cost" with header "Qty" gives
                    // "Cost-Qty".
                    if (objGridColumn.ColumnGroup == "")
                    {
                        objGroupFiled = "";
                    }
                    else
                    {
                        objGroupFiled = objGridColumn.ColumnGroup + "-";
                    }

                    strColumnName = objGroupFiled + objGridColumn.HeaderText.ToString();

                    // Hidden columns and columns with an empty label are not registered, so the
                    // second pass skips their cells.
                    if (this.grdMain.Columns[objCell.ColumnIndex].Visible == false)
                    {
                        continue;
                    }

                    if (strColumnName == "")
                    {
                        continue;
                    }

                    dicGroupColumnIndex.Add(intColumnIndex, strColumnName);
                    dicSumColumnIndex.Add(intColumnIndex, 0);
                }

                foreach (DataGridViewCell objCell in grdMain.SelectedCells)
                {
                    if (objCell.ValueType == typeof(char) || objCell.ValueType == typeof(string) || objCell.ValueType == typeof(DateTime))
                    {
                        continue;
                    }

                    // The flag is set for any non-text cell, even one whose column was excluded,
                    // so a selection holding only hidden numeric cells takes the totals branch
                    // with an empty list rather than showing the warning.
                    bolHaveMutileSelectCheckColumn = true;

                    intColumnIndex = objCell.ColumnIndex;
                    if (!dicSumColumnIndex.ContainsKey(intColumnIndex))
                    {
                        continue;
                    }

                    // DBNull cells add nothing: cells 1.5, DBNull and 2 total 3.5.
                    if (objCell.Value != DBNull.Value)
                    {
                        dicSumColumnIndex[intColumnIndex] = dicSumColumnIndex[intColumnIndex] + Convert.ToDecimal(objCell.Value);
                    }
                }
                if (bolHaveMutileSelectCheckColumn)
                {
                    string strColumnGroup = "";
                    foreach (int intColumnGoup in dicGroupColumnIndex.Keys)
                    {
                        // The format puts in thousands separators and shows at least two and at
                        // most ten decimals, so 1234.5 appears as "1,234.50".
                        strColumnGroup = strColumnGroup + "\r\n" + "(" + dicGroupColumnIndex[intColumnGoup] + ")合计:" + dicSumColumnIndex[intColumnGoup].ToString("###,###,###,##0.00########") + "\r\n";
                    }
                    WinFunction.ShowNormalMessage("" + strColumnGroup);

                }
                else
                {
                    WinFunction.ShowNormalMessage("请选择数字类型的单元格！");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void solreliaBatchUpdateItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A non-null Tag means the menu opened from a column header, so the whole editable
                // part of that column is the target.
                if (this.solreliaBatchUpdateItem.Tag != null)
                {
                    string strColumnName = this.solreliaBatchUpdateItem.Tag.ToString();
                    System.Collections.Generic.List<DataGridViewCell> lstColumnCells = new System.Collections.Generic.List<DataGridViewCell>();

                    // The existing selection is cleared first, so afterwards only cells of the
                    // target column are selected.
                    foreach (DataGridViewCell objCell in grdMain.SelectedCells)
                    {
                        objCell.Selected = false;
                    }

                    // The loop bound is inclusive and checks each row for the named column; only
                    // editable cells are selected and collected.
                    for (int intRowIndex = 0, intLastRowIndex = grdMain.LastRowIndex; intRowIndex <= intLastRowIndex; intRowIndex++)
                    {
                        if (!grdMain[strColumnName, intRowIndex].ReadOnly)
                        {
                            grdMain[strColumnName, intRowIndex].Selected = true;
                            lstColumnCells.Add(grdMain[strColumnName, intRowIndex]);
                        }
                    }

                    // If every cell in the column is read-only, the warning is shown and no form
                    // opens.
                    if (lstColumnCells.Count == 0)
                    {
                        WinFunction.ShowNormalMessage("请选择可编辑的单元格！");
                        return;
                    }

                    System.Collections.Generic.List<string> aryColumnName = new System.Collections.Generic.List<string>();

                    // One header text is added per selected editable cell, so a column with many
                    // selected rows puts its header into the list many times.
                    foreach (DataGridViewCell objCell in grdMain.SelectedCells)
                    {
                        if (objCell.ReadOnly)
                        {
                            continue;
                        }

                        aryColumnName.Add(this.grdMain.Columns[objCell.ColumnIndex].HeaderText);
                    }

                    // This path passes the shared ResultConfigTable unchanged, while the
                    // selected-cells path below passes a modified copy.
                    UIBatchModifyCells newForm = this.OnGetUIBatchModifyCellsForm(BizObjID, _args, ResultConfigTable, aryColumnName, grdMain, true);

                    newForm.ShowDialog();
                    return;
                }


                // Selected-cells path: the list is built from whatever editable cells the user
                // already selected.
                List<string> aryColumnName1 = new List<string>();

                foreach (DataGridViewCell objCell in grdMain.SelectedCells)
                {
                    if (objCell.ReadOnly)
                    {
                        continue;
                    }

                    aryColumnName1.Add(this.grdMain.Columns[objCell.ColumnIndex].HeaderText);
                }

                // The copy has FieldExpression and ExpRelateFields set to DBNull on every row, so
                // the form gets a configuration with no expressions and the shared
                // ResultConfigTable is left unchanged.
                DataTable dtConfigTable = ResultConfigTable.Copy();

                foreach (DataRow drConfig in dtConfigTable.Rows)
                {
                    drConfig["FieldExpression"] = DBNull.Value;
                    drConfig["ExpRelateFields"] = DBNull.Value;
                }


                // This check runs after the copy is built, so an all-read-only selection still
                // makes the copy before the warning appears.
                if (aryColumnName1.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择可编辑的单元格！");
                    return;
                }

                UIBatchModifyCells newForm1 = this.OnGetUIBatchModifyCellsForm(BizObjID, _args, dtConfigTable, aryColumnName1, grdMain, true);

                newForm1.ShowDialog();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }


        }

        /// <summary>
        /// Virtual factory for the batch-modify form, so a derived adapter can return its own form
        /// type; both calls in this file pass true as the last argument.
        /// </summary>
        public virtual UIBatchModifyCells OnGetUIBatchModifyCellsForm(int iBizObjID, IAdapterResultInitArgs InitArgs, DataTable dtResultConfig, List<string> lstColumnName, TSDataGridViewExt GrdMain, bool bolColummIN)
        {
            return new UIBatchModifyCells(iBizObjID, InitArgs, dtResultConfig, lstColumnName, GrdMain, bolColummIN);
        }

        #endregion
    }
}
