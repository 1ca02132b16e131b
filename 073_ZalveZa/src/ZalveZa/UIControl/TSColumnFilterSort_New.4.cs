/*
 * Event handlers for a popup window that filters and sorts one grid column. Each command builds a
 * QuickFilterSortEventArgs for the shared filterColumn, fills in sort or filter info, usually
 * hides the popup, and hands the args to RaiseQuickFilterSort. Confirm turns the check states in
 * valueTreeView, starting from rootNode, into a list filter. The text commands pre-fill criteria
 * from the column's current FilterInfo, show ColumnFilterForm modally, and convert its result back
 * into filter info. The paint handler marks the checked toolbar button and whichever item holds
 * the column's active filter. Exceptions in every handler except the two helpers go to
 * RunCommonRoutine rather than propagating.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ColumnFilters;


namespace ZalveZa.UIControl
{
    public partial class TSColumnFilterSort_New : PopupWindow
    {
        /// <summary>
        /// Paint handler that draws up to two images at x = 2 with no scaling. The first marks the
        /// checked toolbar button. The second marks where the column's current filter lives.
        /// </summary>
        private void PaintFilterIndicator(object sender, PaintEventArgs e)
        {
            try
            {
                bool bolChecked = false;
                ToolStripButton ctlToolStripButtonChecked = null;
                // The else-if chain gives a priority order: filterToggleButton, then
                // clearAllButton, then filterClearButton. If several are checked, only the first
                // one found gets the image.
                if (filterToggleButton.Checked == true)
                {
                    bolChecked = true;
                    ctlToolStripButtonChecked = filterToggleButton;
                }
                else if (clearAllButton.Checked == true)
                {
                    bolChecked = true;
                    ctlToolStripButtonChecked = clearAllButton;
                }
                else if (filterClearButton.Checked == true)
                {
                    bolChecked = true;
                    ctlToolStripButtonChecked = filterClearButton;
                }

                if (bolChecked)
                {
                    // The image is drawn at the button's top edge so it lines up with that
                    // button's row.
                    Image checkImage = (Image)GetDefaultResource();
                    int x = 2;
                    var tem = ctlToolStripButtonChecked.Bounds;
                    e.Graphics.DrawImageUnscaled(checkImage, x, tem.Top, checkImage.Width, checkImage.Height);
                }

                bool bolDraw = false;

                // A null FilterInfo leaves bolDraw false, so no filter marker is drawn. The same
                // happens for any filter mode other than Special or List.
                TSColumnFilterInfo FilterInfo = (TSColumnFilterInfo)filterColumn.FilterInfo;

                Point ptImage = Point.Empty;
                if (FilterInfo != null && FilterInfo.FilterMode == TSColumnFilterInfo.enFilterMode.Special)
                {
                    ToolStripItem ctlFilterButton;
                    // For a Special filter, the marker goes beside the submenu that matches the
                    // column's value type. DateTime uses dateFilterButton, Number uses
                    // columnDropDown, and every other type uses moreDropDown.
                    switch (filterColumn.TSValueType)
                    {
                        case enTSTextBoxValueType.DateTime:
                            ctlFilterButton = dateFilterButton;
                            break;
                        case enTSTextBoxValueType.Number:
                            ctlFilterButton = columnDropDown;
                            break;
                        default:
                            ctlFilterButton = moreDropDown;
                            break;
                    }

                    bolDraw = true;
                    int x = 2;
                    var tem = ctlFilterButton.Bounds;
                    ptImage = new Point(x, tem.Top);
                }
                else if (FilterInfo != null && FilterInfo.FilterMode == TSColumnFilterInfo.enFilterMode.List)
                {
                    bolDraw = true;
                    // A List filter has no owning button, so the marker sits 5 pixels below the
                    // top of filterPanel.
                    ptImage = new Point(2, filterPanel.Top + 5);
                }

                if (bolDraw)
                {
                    Image myImage = (Image)GetDefaultResource();
                    e.Graphics.DrawImageUnscaled(myImage, ptImage.X, ptImage.Y, myImage.Width, myImage.Height);
                }
            }
            catch (Exception ex)
            {
                // Catching here keeps a failure from escaping the paint event; the exception is
                // passed to RunCommonRoutine instead.
                RunCommonRoutine(this, ex);
            }
        }

        /// <summary>
        /// Reads and writes menuLocation directly, with no validation or side effects.
        /// </summary>
        public System.Drawing.Point PromptCellAddress
        {
            get { return menuLocation; }
            set { menuLocation = value; }
        }

        /// <summary>
        /// Opens the moreDropDown submenu, then brings this popup window to the front. The number
        /// and date handlers below do the same for their own submenus.
        /// </summary>
        private void StringFilterButtonClick(object sender, EventArgs e)
        {
            try
            {
                moreDropDown.ShowDropDown();
                BringToFront();
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        private void NumberFilterButtonClick(object sender, EventArgs e)
        {
            try
            {
                columnDropDown.ShowDropDown();
                BringToFront();
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        private void DateFilterButtonClick(object sender, EventArgs e)
        {
            try
            {
                dateFilterButton.ShowDropDown();
                BringToFront();
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        /// <summary>
        /// Opens sortMenu and brings the popup to the front, as the filter submenu handlers do.
        /// </summary>
        private void SortMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                sortMenu.ShowDropDown();
                BringToFront();
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        /// <summary>
        /// Builds a filter from the check state of rootNode. Fully checked means every value is
        /// kept, so the filter mode becomes Non. Unchecked, or a state of 0, shows a prompt and
        /// returns with the popup still open. Partly checked builds a List filter. Example: three
        /// child values with two checked leaves the root partly checked, so ValueList gets those
        /// two values.
        /// </summary>
        private void ConfirmClick(object sender, EventArgs e)
        {
            try
            {
                QuickFilterSortEventArgs args = new QuickFilterSortEventArgs(filterColumn, false, true, false);
                args.ColumnFilterInfo = new TSColumnFilterInfo(filterColumn);

                CheckBoxState treeNodeCheckBoxState = valueTreeView.GetTreeNodeCheckBoxState(rootNode);
                if (treeNodeCheckBoxState == CheckBoxState.Checked)
                {
                    args.ColumnFilterInfo.FilterMode = TSColumnFilterInfo.enFilterMode.Non;
                }
                else
                {
                    if (treeNodeCheckBoxState == 0 || treeNodeCheckBoxState == CheckBoxState.Unchecked)
                    {
                        MessageBox.Show("请至少选择一个值。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    List<string> ListValue = new List<string>();
                    // DateTime values form a nested tree and are collected recursively from each
                    // node's Tag. Other types only read the direct children of rootNode and use
                    // each node's Text.
                    if (filterColumn.TSValueType == enTSTextBoxValueType.DateTime)
                    {
                        CollectCheckedValues(rootNode.Nodes, ListValue);
                    }
                    else
                    {
                        for (int x = 0, SelectCopunt = rootNode.Nodes.Count; x < SelectCopunt; x++)
                        {
                            TreeNode tnItem = rootNode.Nodes[x];
                            if (valueTreeView.GetTreeNodeCheckBoxState(tnItem) == CheckBoxState.Checked)
                            {
                                ListValue.Add(tnItem.Text);
                            }
                        }
                    }

                    args.ColumnFilterInfo.FilterMode = TSColumnFilterInfo.enFilterMode.List;
                    args.ColumnFilterInfo.ValueList = ListValue;
                }

                // The popup is hidden before the event is raised, so it is gone while the handler
                // applies the filter. DialogResult is set only after the handler returns.
                Hide();
                RaiseQuickFilterSort(args);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        /// <summary>
        /// Walks the tree recursively and appends values to LisValue. A Checked node adds only its
        /// own Tag string and is not descended into, so one entry stands for its whole subtree. An
        /// Indeterminate node is descended into. Any other state is skipped.
        /// </summary>
        private void CollectCheckedValues(TreeNodeCollection tnColl, List<string> LisValue)
        {
            for (int x = 0, SelectCopunt = tnColl.Count; x < SelectCopunt; x++)
            {
                TreeNode tnItem = tnColl[x];
                CheckBoxState state = valueTreeView.GetTreeNodeCheckBoxState(tnItem);
                // Tag is read before the state is tested, so every node visited, even an unchecked
                // one, needs a non-null Tag. Otherwise ToString throws, and ConfirmClick's catch
                // handles it.
                string strValue = tnItem.Tag.ToString();
                switch (state)
                {
                    case CheckBoxState.Checked:
                        LisValue.Add(strValue);
                        break;
                    case CheckBoxState.Indeterminate:
                        CollectCheckedValues(tnItem.Nodes, LisValue);
                        break;
                }
            }
        }

        /// <summary>
        /// Raises no event; it only records Cancel and hides the popup.
        /// </summary>
        private void CancelClick(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Hide();
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        /// <summary>
        /// Every sort handler passes the flags true, false, false, and every filter handler passes
        /// false, true, false. The custom sort path is the only one whose last flag is true.
        /// </summary>
        private void SortAscendingClick(object sender, EventArgs e)
        {
            try
            {
                QuickFilterSortEventArgs args = new QuickFilterSortEventArgs(filterColumn, true, false, false);
                args.ColumnSortInfo = new TSColumnSortInfo(filterColumn);
                args.ColumnSortInfo.SortMode = TSColumnSortInfo.enSortMode.Ascending;
                Hide();
                RaiseQuickFilterSort(args);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        private void SortDescendingClick(object sender, EventArgs e)
        {
            try
            {
                QuickFilterSortEventArgs args = new QuickFilterSortEventArgs(filterColumn, true, false, false);
                args.ColumnSortInfo = new TSColumnSortInfo(filterColumn);
                args.ColumnSortInfo.SortMode = TSColumnSortInfo.enSortMode.Desc;
                Hide();
                RaiseQuickFilterSort(args);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        /// <summary>
        /// Opens the custom sort dialog with a column table and the grid's current sort list. If
        /// the dialog returns OK, SortCustom is set to that same list instance. Unlike the other
        /// sort commands, this one does not hide the popup.
        /// </summary>
        private void CustomSortClick(object sender, EventArgs e)
        {
            try
            {
                DataTable dtColumns = BuildColumnTable();
                List<TSColumnSortInfo> sortCustom = grid.columnSortInfos;
                // A null list means no custom sort exists yet, so the dialog gets a new empty list
                // instead of null.
                if (sortCustom == null)
                {
                    sortCustom = new List<TSColumnSortInfo>();
                }
                using (TSColumnCustomSort FormOpen = new TSColumnCustomSort(dtColumns, sortCustom))
                {
                    if (FormOpen.ShowDialog() == DialogResult.OK)
                    {
                        QuickFilterSortEventArgs args = new QuickFilterSortEventArgs(filterColumn, true, false, true);
                        args.ColumnSortInfo = new TSColumnSortInfo(filterColumn);
                        args.SortCustom = sortCustom;
                        RaiseQuickFilterSort(args);
                    }
                }
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        private void ClearSortClick(object sender, EventArgs e)
        {
            try
            {
                QuickFilterSortEventArgs args = new QuickFilterSortEventArgs(filterColumn, true, false, false);
                args.ColumnSortInfo = new TSColumnSortInfo(filterColumn);
                // SortMode None is how the sort is cleared; the handler of QuickFilterSort decides
                // what that means for the grid.
                args.ColumnSortInfo.SortMode = TSColumnSortInfo.enSortMode.None;
                Hide();
                RaiseQuickFilterSort(args);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        private void ResetFilterClick(object sender, EventArgs e)
        {
            try
            {
                QuickFilterSortEventArgs args = new QuickFilterSortEventArgs(filterColumn, false, true, false);
                args.ColumnFilterInfo = new TSColumnFilterInfo(filterColumn);
                // Differs from ClearFilterClick only in the mode it sends: ResetAll here, Non
                // there. The event handler decides how far each mode reaches.
                args.ColumnFilterInfo.FilterMode = TSColumnFilterInfo.enFilterMode.ResetAll;
                Hide();
                RaiseQuickFilterSort(args);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        private void ClearFilterClick(object sender, EventArgs e)
        {
            try
            {
                QuickFilterSortEventArgs args = new QuickFilterSortEventArgs(filterColumn, false, true, false);
                args.ColumnFilterInfo = new TSColumnFilterInfo(filterColumn);
                args.ColumnFilterInfo.FilterMode = TSColumnFilterInfo.enFilterMode.Non;
                Hide();
                RaiseQuickFilterSort(args);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        /// <summary>
        /// Runs one text filter command from start to finish. First it presets the comparison that
        /// matches the command. If the column already has a filter of the same text mode, it
        /// pre-fills the earlier input. Then it hides the popup, shows ColumnFilterForm, and on OK
        /// copies the five criteria fields back and derives the filter and text modes.
        /// </summary>
        private void ApplyTextFilter(TSColumnFilterInfo.enTextMode Type)
        {
            r.FilterCriteria FilterValueText = new r.FilterCriteria();
            // Custom presets no comparison here; its comparisons come only from an existing Custom
            // filter below.
            if (Type != TSColumnFilterInfo.enTextMode.Custom)
            {
                switch (Type)
                {
                    case TSColumnFilterInfo.enTextMode.Equal:
                        ApplyCompareMode(FilterValueText, TSColumnFilterInfo.enCompareMode.Equal);
                        break;
                    case TSColumnFilterInfo.enTextMode.NotEqual:
                        ApplyCompareMode(FilterValueText, TSColumnFilterInfo.enCompareMode.NotEqual);
                        break;
                    case TSColumnFilterInfo.enTextMode.Start:
                        ApplyCompareMode(FilterValueText, TSColumnFilterInfo.enCompareMode.Start);
                        break;
                    case TSColumnFilterInfo.enTextMode.End:
                        ApplyCompareMode(FilterValueText, TSColumnFilterInfo.enCompareMode.End);
                        break;
                    case TSColumnFilterInfo.enTextMode.Include:
                        ApplyCompareMode(FilterValueText, TSColumnFilterInfo.enCompareMode.Include);
                        break;
                    case TSColumnFilterInfo.enTextMode.NotInclude:
                        ApplyCompareMode(FilterValueText, TSColumnFilterInfo.enCompareMode.NotInclude);
                        break;
                }
            }

            TSColumnFilterInfo FilterInfo = (TSColumnFilterInfo)filterColumn.FilterInfo;
            // Earlier input is reused only when the stored text mode equals the command. Example:
            // a Start filter on "ab" reopened through Start shows "ab" again, but opening End does
            // not carry it over.
            if (FilterInfo != null && FilterInfo.TextMode == Type)
            {
                if (Type != TSColumnFilterInfo.enTextMode.Custom)
                {
                    // Non-custom modes reuse only the first value, because the comparison was
                    // already set from the command above.
                    ApplyValueText(FilterValueText, GetValueFirst(FilterInfo));
                }
                else
                {
                    ApplyCompareMode(FilterValueText, GetCompareFirst(FilterInfo));
                    ApplyValueText(FilterValueText, GetValueFirst(FilterInfo));
                    ApplyIsAnd(FilterValueText, GetIsAnd(FilterInfo));
                    ApplyCompareSecond(FilterValueText, GetCompareSecond(FilterInfo));
                    ApplySecondValueText(FilterValueText, GetValueSecond(FilterInfo));
                }
            }

            // Hidden before the modal dialog opens so the popup is not left showing behind it.
            Hide();

            using (ColumnFilterForm frm = new ColumnFilterForm(distinctStrings, FilterValueText, filterColumn))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    QuickFilterSortEventArgs args = new QuickFilterSortEventArgs(filterColumn, false, true, false);
                    args.ColumnFilterInfo = new TSColumnFilterInfo(filterColumn);
                    SetCompareFirst(args.ColumnFilterInfo, GetAdapterCompareFirst(FilterValueText));
                    SetValueFirst(args.ColumnFilterInfo, GetAdapterValueFirst(FilterValueText));
                    SetIsAnd(args.ColumnFilterInfo, GetAdapterIsAnd(FilterValueText));
                    SetCompareSecond(args.ColumnFilterInfo, GetAdapterCompareSecond(FilterValueText));
                    SetValueSecond(args.ColumnFilterInfo, GetAdapterValueSecond(FilterValueText));

                    // A compare mode above zero counts as chosen. If both comparisons are chosen,
                    // the result is a Special filter in Custom text mode. If only the first is
                    // chosen, the text mode is mapped one to one from it. If the first is not
                    // chosen, the filter is cleared as Non/Non, even when a second comparison was
                    // set.
                    if (GetAdapterCompareFirst(FilterValueText) > 0 && GetAdapterCompareSecond(FilterValueText) > 0)
                    {
                        args.ColumnFilterInfo.FilterMode = TSColumnFilterInfo.enFilterMode.Special;
                        args.ColumnFilterInfo.TextMode = TSColumnFilterInfo.enTextMode.Custom;
                    }
                    else if (GetAdapterCompareFirst(FilterValueText) > 0)
                    {
                        args.ColumnFilterInfo.FilterMode = TSColumnFilterInfo.enFilterMode.Special;
                        TSColumnFilterInfo.enCompareMode FilterMode = GetAdapterCompareFirst(FilterValueText);
                        switch (FilterMode)
                        {
                            case TSColumnFilterInfo.enCompareMode.Equal:
                                args.ColumnFilterInfo.TextMode = TSColumnFilterInfo.enTextMode.Equal;
                                break;
                            case TSColumnFilterInfo.enCompareMode.NotEqual:
                                args.ColumnFilterInfo.TextMode = TSColumnFilterInfo.enTextMode.NotEqual;
                                break;
                            case TSColumnFilterInfo.enCompareMode.Start:
                                args.ColumnFilterInfo.TextMode = TSColumnFilterInfo.enTextMode.Start;
                                break;
                            case TSColumnFilterInfo.enCompareMode.Include:
                                args.ColumnFilterInfo.TextMode = TSColumnFilterInfo.enTextMode.Include;
                                break;
                            case TSColumnFilterInfo.enCompareMode.NotInclude:
                                args.ColumnFilterInfo.TextMode = TSColumnFilterInfo.enTextMode.NotInclude;
                                break;
                            case TSColumnFilterInfo.enCompareMode.End:
                                args.ColumnFilterInfo.TextMode = TSColumnFilterInfo.enTextMode.End;
                                break;
                            // Any compare mode without a matching text mode falls back to Custom,
                            // so the filter still reopens with all its fields.
                            default:
                                args.ColumnFilterInfo.TextMode = TSColumnFilterInfo.enTextMode.Custom;
                                break;
                        }
                    }
                    else
                    {
                        args.ColumnFilterInfo.FilterMode = TSColumnFilterInfo.enFilterMode.Non;
                        args.ColumnFilterInfo.TextMode = TSColumnFilterInfo.enTextMode.Non;
                    }

                    RaiseQuickFilterSort(args);
                }
            }
        }

        /// <summary>
        /// These Click handlers only route their text mode into ApplyTextFilter and report any
        /// exception through RunCommonRoutine.
        /// </summary>
        private void TextEqualClick(object sender, EventArgs e)
        {
            try
            {
                ApplyTextFilter(TSColumnFilterInfo.enTextMode.Equal);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        private void TextNotEqualClick(object sender, EventArgs e)
        {
            try
            {
                ApplyTextFilter(TSColumnFilterInfo.enTextMode.NotEqual);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        private void TextStartClick(object sender, EventArgs e)
        {
            try
            {
                ApplyTextFilter(TSColumnFilterInfo.enTextMode.Start);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        private void TextEndClick(object sender, EventArgs e)
        {
            try
            {
                ApplyTextFilter(TSColumnFilterInfo.enTextMode.End);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        private void TextIncludeClick(object sender, EventArgs e)
        {
            try
            {
                ApplyTextFilter(TSColumnFilterInfo.enTextMode.Include);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
    }
}
