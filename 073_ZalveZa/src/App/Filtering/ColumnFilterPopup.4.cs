/*
 * Handles a column-header filter popup: it paints marks beside the active button and the active
 * filter entry, opens the text, number, date or list filter drop-downs, and turns sort and filter
 * choices into QuickFilterSortEventArgs requests for the column held in filterColumn. Every
 * request goes out through RaiseQuickFilterSort, and the popup is then hidden, except after a
 * custom sort or a rejected list filter. The list filter reads its choices from checkTree, whose
 * root node is filterItems. Each handler catches its own exceptions and passes them to
 * ForwardToCommonFunction, so none escapes the event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Drawing.Imaging;
using ZalveZa.UIControl;

namespace App.Filtering
{
    internal partial class ColumnFilterPopup : Form
    {
        /// <summary>
        /// Plain get/set over the checkOffset field, with no validation.
        /// </summary>
        public Point CheckOffset
        {
            get { return this.checkOffset; }
            set { this.checkOffset = value; }
        }

        /// <summary>
        /// Paint handler. It draws up to two marks at x = 2: a check beside the first checked
        /// button, and a filter mark beside the filter entry that matches the column's current
        /// filter mode.
        /// </summary>
        private void DrawHeaderButtons(object sender, PaintEventArgs e)
        {
            try
            {
                // Only one check is drawn. The order of the tests sets the priority: apply, then
                // cancel, then clear filter. If apply and cancel are both checked, only apply gets
                // the mark.
                bool drawCheck = false;
                ToolStripButton checkedButton = null;
                if (this.applyButton.Checked)
                {
                    drawCheck = true;
                    checkedButton = this.applyButton;
                }
                else if (this.cancelButton.Checked)
                {
                    drawCheck = true;
                    checkedButton = this.cancelButton;
                }
                else if (this.clearFilterToggle.Checked)
                {
                    drawCheck = true;
                    checkedButton = this.clearFilterToggle;
                }

                if (drawCheck)
                {
                    // The image is drawn at its own size and lines up with the top of the checked
                    // button's bounds.
                    Image checkImage = (Image)GetResourceImage();
                    e.Graphics.DrawImageUnscaled(checkImage, 2, checkedButton.Bounds.Top, checkImage.Width, checkImage.Height);
                }

                bool drawFilter = false;
                // A null FilterInfo, or any mode other than Special or List, leaves drawFilter
                // false, so no filter mark is drawn.
                TSColumnFilterInfo columnFilter = this.filterColumn.FilterInfo;
                Point addFilterLoction = Point.Empty;

                if (columnFilter != null && columnFilter.FilterMode == TSColumnFilterInfo.enFilterMode.Special)
                {
                    enTSTextBoxValueType valueType = this.filterColumn.TSValueType;
                    ToolStripItem filterItem;
                    // The mark follows the column's value type. A DateTime column marks
                    // columnMenu, the same item DateFilterItemClick opens; Number marks
                    // editorPanel; any other type marks columnMenu2.
                    switch (valueType)
                    {
                        case enTSTextBoxValueType.DateTime:
                            filterItem = this.columnMenu;
                            break;
                        case enTSTextBoxValueType.Number:
                            filterItem = this.editorPanel;
                            break;
                        default:
                            filterItem = this.columnMenu2;
                            break;
                    }
                    drawFilter = true;
                    addFilterLoction = new Point(2, filterItem.Bounds.Top);
                }
                else if (columnFilter != null && columnFilter.FilterMode == TSColumnFilterInfo.enFilterMode.List)
                {
                    drawFilter = true;
                    // In List mode the mark sits 5 pixels below the top of headerControl instead
                    // of beside a menu item.
                    addFilterLoction = new Point(2, GetControlTop(this.headerControl) + 5);
                }

                if (drawFilter)
                {
                    Image addFilterImage = (Image)GetResourceImage();
                    e.Graphics.DrawImageUnscaled(addFilterImage, addFilterLoction.X, addFilterLoction.Y, addFilterImage.Width, addFilterImage.Height);
                }
            }
            catch (Exception ex)
            {
                // Any exception during painting is handed off here, so the paint event never
                // throws.
                ForwardToCommonFunction(this, ex);
            }

        }


        #region 自定义过滤

        /// <summary>
        /// This handler and the three below it share one pattern: open a drop-down item, then bring
        /// the popup form to the front. Only the item differs: columnMenu2 here, editorPanel for
        /// numbers, columnMenu for dates, listFilterItem for lists.
        /// </summary>
        private void TextFilterItemClick(object sender, EventArgs e)
        {
            try
            {
                ShowDropDownItem(this.columnMenu2);
                this.BringToFront();
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        private void NumericFilterItemClick(object sender, EventArgs e)
        {
            try
            {
                ShowDropDownItem(this.editorPanel);
                this.BringToFront();
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        private void DateFilterItemClick(object sender, EventArgs e)
        {
            try
            {
                ShowDropDownItem(this.columnMenu);
                this.BringToFront();
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        private void ListFilterItemClick(object sender, EventArgs e)
        {
            try
            {
                ShowDropDownItem(this.listFilterItem);
                this.BringToFront();
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// Builds a list filter from the check states in checkTree. It raises the request, sets
        /// DialogResult to OK and hides the popup. If nothing is checked, it stops early and the
        /// popup stays open.
        /// </summary>
        private void ApplyListFilter(object sender, EventArgs e)
        {
            try
            {
                // A fresh TSColumnFilterInfo for filterColumn is attached to the event, so nothing
                // from the column's earlier filter carries over.
                QuickFilterSortEventArgs qfEvent = new QuickFilterSortEventArgs(this.filterColumn, false, true, false);
                SetQuickFilterInfo(qfEvent, new TSColumnFilterInfo(this.filterColumn));
                // The root's state sums up its children: Checked means every value is selected,
                // Unchecked means none is, Indeterminate means some are.
                CheckBoxState allState = this.checkTree.GetTreeNodeCheckBoxState((TreeNode)this.filterItems);
                if (allState == CheckBoxState.Checked)
                {
                    // With every value selected, no list restriction is needed, so the mode is set
                    // to Non and the filter is cleared.
                    SetColumnFilterMode(GetQuickFilterInfo(qfEvent), TSColumnFilterInfo.enFilterMode.Non);
                }
                else
                {
                    if (allState == CheckBoxState.Unchecked)
                    {
                        MessageBox.Show("请至少选择一个值。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Returning here skips RaiseQuickFilterSort and Hide. No request is made,
                        // and the user can change the selection.
                        return;
                    }

                    List<string> values = new List<string>();
                    // DateTime values sit in a nested tree and are collected recursively from node
                    // Tags. Other types read only the root's direct children and use their Text.
                    // For example, with checked top-level nodes "A" and "C", values becomes ["A",
                    // "C"].
                    if (this.filterColumn.TSValueType == enTSTextBoxValueType.DateTime)
                    {
                        this.CollectCheckedNodes(((TreeNode)this.filterItems).Nodes, values);
                    }
                    else
                    {
                        for (int i = 0, count = ((TreeNode)this.filterItems).Nodes.Count; i < count; i++)
                        {
                            TreeNode node = ((TreeNode)this.filterItems).Nodes[i];
                            if (this.checkTree.GetTreeNodeCheckBoxState(node) == CheckBoxState.Checked)
                            {
                                string text = node.Text;
                                if (text == "")
                                {
                                    text = "";
                                }
                                values.Add(text);
                            }
                        }
                    }

                    // The mode is set before ValueList is assigned, and both act on the same
                    // filter info returned by GetQuickFilterInfo.
                    SetColumnFilterMode(GetQuickFilterInfo(qfEvent), TSColumnFilterInfo.enFilterMode.List);
                    ((TSColumnFilterInfo)GetQuickFilterInfo(qfEvent)).ValueList = values;
                }

                // The request is raised before the popup hides, and DialogResult is OK by the time
                // Hide runs.
                this.RaiseQuickFilterSort(qfEvent);
                this.DialogResult = DialogResult.OK;
                this.Hide();
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// Walks the tree depth-first. A fully checked node adds its Tag value and its children are
        /// skipped. A partly checked node is descended into. An unchecked node and its whole
        /// subtree are skipped. For example, a fully checked year adds one value for the year,
        /// while a partly checked year adds values from its checked children.
        /// </summary>
        private void CollectCheckedNodes(TreeNodeCollection nodes, List<string> values)
        {
            for (int i = 0, count = nodes.Count; i < count; i++)
            {
                TreeNode node = nodes[i];
                CheckBoxState state = this.checkTree.GetTreeNodeCheckBoxState(node);
                // Tag.ToString() runs before the state test, so every visited node needs a
                // non-null Tag, even an unchecked one.
                string value = node.Tag.ToString();
                if (state == CheckBoxState.Checked)
                {
                    values.Add(value);
                }
                else if (state == CheckBoxState.Indeterminate)
                {
                    this.CollectCheckedNodes(node.Nodes, values);
                }
            }
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Hide leaves the form undisposed, and the caller reads DialogResult as Cancel.
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Hide();
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }
        #endregion

        #region 升降序


        /// <summary>
        /// The three simple sort handlers are identical except for the mode: Ascending, Desc, or
        /// None in ClearSortClick. Each attaches a fresh TSColumnSortInfo for filterColumn, raises
        /// it, and hides the popup.
        /// </summary>
        private void SortAscendingClick(object sender, EventArgs e)
        {
            try
            {
                // The constructor flags (true, false, false) are the ones every plain sort handler
                // here uses. The filter handlers use (false, true, false).
                QuickFilterSortEventArgs qfEvent = new QuickFilterSortEventArgs(this.filterColumn, true, false, false);
                SetSortInfo(qfEvent, new TSColumnSortInfo(this.filterColumn));
                SetSortMode(GetSortInfo(qfEvent), TSColumnSortInfo.enSortMode.Ascending);

                this.RaiseQuickFilterSort(qfEvent);

                this.Hide();
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }

        }

        private void SortDescendingClick(object sender, EventArgs e)
        {
            try
            {
                QuickFilterSortEventArgs qfEvent = new QuickFilterSortEventArgs(this.filterColumn, true, false, false);
                SetSortInfo(qfEvent, new TSColumnSortInfo(this.filterColumn));
                SetSortMode(GetSortInfo(qfEvent), TSColumnSortInfo.enSortMode.Desc);

                this.RaiseQuickFilterSort(qfEvent);

                this.Hide();
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }

        }

        /// <summary>
        /// Opens a modal custom sort dialog over a table from BuildColumnTable and the grid's
        /// existing sort list. A request is raised only when the dialog returns OK. Unlike the
        /// other sort handlers, this one does not hide the popup.
        /// </summary>
        private void CustomSortClick(object sender, EventArgs e)
        {
            try
            {
                QuickFilterSortEventArgs qfEvent = null;
                DataTable dataSource = this.BuildColumnTable();
                List<TSColumnSortInfo> customSort = this.grid.columnSortInfos;
                if (customSort == null)
                {
                    // A grid without sort settings gets an empty list, so the dialog never
                    // receives null.
                    customSort = new List<TSColumnSortInfo>();
                }
                TSColumnCustomSort customSortForm = new TSColumnCustomSort(dataSource, customSort);
                try
                {
                    if (customSortForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The last constructor flag is true only on this custom sort path.
                        qfEvent = new QuickFilterSortEventArgs(this.filterColumn, true, false, true);
                        SetSortInfo(qfEvent, new TSColumnSortInfo(this.filterColumn));
                        // SortCustom receives the same list object that was passed to the dialog.
                        qfEvent.SortCustom = customSort;

                        this.RaiseQuickFilterSort(qfEvent);
                    }
                }
                finally
                {
                    // The dialog is disposed in finally whether it returned OK, was cancelled, or
                    // threw.
                    if (customSortForm != null)
                    {
                        customSortForm.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// 清除升降序的设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearSortClick(object sender, EventArgs e)
        {
            try
            {
                QuickFilterSortEventArgs qfEvent = new QuickFilterSortEventArgs(this.filterColumn, true, false, false);
                SetSortInfo(qfEvent, new TSColumnSortInfo(this.filterColumn));
                // Mode None removes this column's ascending or descending setting.
                SetSortMode(GetSortInfo(qfEvent), TSColumnSortInfo.enSortMode.None);

                this.RaiseQuickFilterSort(qfEvent);
                this.Hide();
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }
        #endregion

        #region 筛选


        /// <summary>
        /// 按选择的清除筛选，并且查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearFilterClick(object sender, EventArgs e)
        {
            try
            {
                QuickFilterSortEventArgs qfEvent = new QuickFilterSortEventArgs(this.filterColumn, false, true, false);
                SetQuickFilterInfo(qfEvent, new TSColumnFilterInfo(this.filterColumn));
                // Mode Non removes only this column's filter. ResetFilterClick below sends
                // ResetAll instead.
                SetColumnFilterMode(GetQuickFilterInfo(qfEvent), TSColumnFilterInfo.enFilterMode.Non);
                
                this.RaiseQuickFilterSort(qfEvent);

                this.Hide();
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// 筛选清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetFilterClick(object sender, EventArgs e)
        {
            try
            {
                QuickFilterSortEventArgs qfEvent = new QuickFilterSortEventArgs(this.filterColumn, false, true, false);
                SetQuickFilterInfo(qfEvent, new TSColumnFilterInfo(this.filterColumn));
                // ResetAll is the only mode sent by this handler. Apart from that mode, it builds
                // the same request as ClearFilterClick.
                SetColumnFilterMode(GetQuickFilterInfo(qfEvent), TSColumnFilterInfo.enFilterMode.ResetAll);

                this.RaiseQuickFilterSort(qfEvent);

                this.Hide();
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }


        #endregion

    }
}
