/*
 * Builds the column-header filter and sort popup from the column's stored sort and filter state,
 * then loads the column's values without blocking the UI thread. OnLoad sets the sort buttons from
 * the column Tag and the filter menu items from the header cell Tag, choosing which menus show by
 * the column's value type. It then starts a background thread that asks the grid for the column
 * data and a timer that waits for that data. The thread stores the result in cachedTable and sets
 * reloadPending, and the timer tick on the UI thread rebuilds the value tree once that flag and
 * ignorePollTick are both true.
 */
using System;
using System.Windows.Forms;
using System.Data;


namespace ZalveZa.UIControl
{
    public partial class TSColumnFilterSort_New : PopupWindow
    {
        /// <summary>
        /// Sets every control from the column's saved state before data arrives, then starts the
        /// background load and the polling timer; any exception is shown through
        /// CommonFuntion.ShowError, so a failure partway leaves the popup open with only the
        /// earlier steps applied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // A custom sort on the grid overrides the column's own sort info, so only
                // filterClearButton is checked and the column Tag is not read at all.
                if (this.grid.customSortActive)
                {
                    this.filterToggleButton.Checked = false;
                    this.clearAllButton.Checked = false;
                    this.filterClearButton.Checked = true;
                }
                else
                {
                    // The column Tag holds the sort info; a null Tag counts as no sort, which
                    // falls to the default branch below.
                    TSColumnSortInfo ColumnSortInfo = (TSColumnSortInfo)this.filterColumn.Tag;
                    TSColumnSortInfo.enSortMode fSortMode = ColumnSortInfo == null ? TSColumnSortInfo.enSortMode.None : ColumnSortInfo.SortMode;
                    switch (fSortMode)
                    {
                        case TSColumnSortInfo.enSortMode.Ascending:
                            this.filterToggleButton.Checked = true;
                            this.clearAllButton.Checked = false;
                            this.filterClearButton.Checked = false;
                            break;
                        case TSColumnSortInfo.enSortMode.Desc:
                            this.filterToggleButton.Checked = false;
                            this.clearAllButton.Checked = true;
                            this.filterClearButton.Checked = false;
                            break;
                        // Covers None and any other sort mode: nothing is checked and
                        // pageFirstButton is also disabled, which the Ascending and Desc branches
                        // leave unchanged.
                        default:
                            this.filterToggleButton.Checked = false;
                            this.clearAllButton.Checked = false;
                            this.filterClearButton.Checked = false;
                            this.pageFirstButton.Enabled = false;
                            break;
                    }
                }

                // These are declared once and filled only in the branch matching the column's
                // value type.
                TSColumnFilterInfo ColumnFilterInfo;
                TSColumnFilterInfo.enDateMode fDateMode;
                TSColumnFilterInfo.enNumberMode fNumberMode;
                TSColumnFilterInfo.enTextMode fTextMode;

                // Filter state lives on the header cell Tag, separate from the sort state on the
                // column Tag; it may be null when the column has never been filtered.
                ColumnFilterInfo = (TSColumnFilterInfo)this.filterColumn.HeaderCell.Tag;
                // Each value type keeps one group of menus and hides the others: DateTime keeps
                // dateFilterButton and sortMenu, Number keeps columnDropDown, and every other
                // type, text included, keeps moreDropDown; DisableToolStripButtons is called on
                // the items of each kept group before any item is checked below.
                switch (this.filterColumn.TSValueType)
                {
                    case enTSTextBoxValueType.DateTime:
                        this.DisableToolStripButtons(this.dateFilterButton.DropDownItems);
                        this.DisableToolStripButtons(this.sortMenu.DropDownItems);
                        this.columnDropDown.Visible = false;
                        this.moreDropDown.Visible = false;
                        break;
                    case enTSTextBoxValueType.Number:
                        this.DisableToolStripButtons(this.columnDropDown.DropDownItems);
                        this.dateFilterButton.Visible = false;
                        this.moreDropDown.Visible = false;
                        break;
                    default:
                        this.DisableToolStripButtons(this.moreDropDown.DropDownItems);
                        this.dateFilterButton.Visible = false;
                        this.columnDropDown.Visible = false;
                        break;
                }
                // Sizes the bottom panel to end at the separator's bottom edge, after the menu
                // visibility above has been set.
                this.bottomPanel.Height = this.menuSeparator.Bounds.Bottom;

                // With no stored filter there is nothing to re-apply or clear, so both buttons
                // start disabled.
                if (ColumnFilterInfo == null)
                {
                    this.refreshButton.Enabled = false;
                    this.clearButton.Enabled = false;
                }
                else
                {
                    // Checks the one menu item matching the stored mode for this value type; the
                    // item names do not follow the mode names, so this mapping, not the names,
                    // decides which item shows as checked.
                    switch (this.filterColumn.TSValueType)
                    {
                        case enTSTextBoxValueType.DateTime:
                            fDateMode = ColumnFilterInfo.DateMode;
                            // For example, a stored DateMode of Between checks ascendingMenuItem;
                            // a mode with no case here leaves every date item unchecked.
                            switch (fDateMode)
                            {
                                case TSColumnFilterInfo.enDateMode.Today:
                                    this.todayItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Yesterday:
                                    this.freezeColumnMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Tomorrow:
                                    this.resizeMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.ThisWeek:
                                    this.exportMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.NextWeek:
                                    this.nextWeekItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.LastWeek:
                                    this.hideColumnMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.ThisMonth:
                                    this.thisMonthItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.NextMonth:
                                    this.nextMonthItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.LastMonth:
                                    this.groupByMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.ThisQuarter:
                                    this.clearFilterMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.NextQuarter:
                                    this.copyValueMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.LastQuarter:
                                    this.filterCustomMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Quarter1:
                                    this.quarter1Item.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Quarter2:
                                    this.quarter2Item.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Quarter3:
                                    this.clearSortMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Quarter4:
                                    this.quarter4Item.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month01:
                                    this.filterMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month02:
                                    this.filterEqualsMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month03:
                                    this.filterNotEqualsMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month04:
                                    this.filterContainsMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month05:
                                    this.filterStartsWithMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month06:
                                    this.filterEndsWithMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month07:
                                    this.filterGreaterMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month08:
                                    this.filterLessMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month09:
                                    this.filterBetweenMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month10:
                                    this.filterBlankMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month11:
                                    this.filterNotBlankMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month12:
                                    this.filterTopTenMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.LessAndEqual:
                                    this.dateLessEqualItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.MoreAndEqual:
                                    this.dateMoreEqualItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Less:
                                    this.dateLessItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.More:
                                    this.dateMoreItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Equal:
                                    this.dateEqualItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Between:
                                    this.ascendingMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enDateMode.Custom:
                                    this.dateCustomItem.Checked = true;
                                    break;
                            }
                            break;
                        case enTSTextBoxValueType.Number:
                            fNumberMode = ColumnFilterInfo.NumberMode;
                            // Only the stored NumberMode is read for Number columns; DateMode and
                            // TextMode on the same filter info are ignored here.
                            switch (fNumberMode)
                            {
                                case TSColumnFilterInfo.enNumberMode.MoreAndEqual:
                                    this.columnHideMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enNumberMode.LessAndEqual:
                                    this.columnResizeMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enNumberMode.More:
                                    this.columnFilterMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enNumberMode.Less:
                                    this.columnFreezeMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enNumberMode.Equal:
                                    this.moreExportMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enNumberMode.NotEqual:
                                    this.columnSortMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enNumberMode.Between:
                                    this.columnAutoSizeMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enNumberMode.MaxTen:
                                    this.columnWrapMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enNumberMode.MoreThanAvg:
                                    this.columnCopyMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enNumberMode.LessThanAvg:
                                    this.numberBelowAverageMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enNumberMode.Custom:
                                    this.moreUnfreezeMenuItem.Checked = true;
                                    break;
                            }
                            break;
                        default:
                            fTextMode = ColumnFilterInfo.TextMode;
                            // Every value type other than DateTime and Number reads TextMode; a
                            // mode with no case leaves nothing checked.
                            switch (fTextMode)
                            {
                                case TSColumnFilterInfo.enTextMode.Equal:
                                    this.searchClearMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enTextMode.NotEqual:
                                    this.searchMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enTextMode.Include:
                                    this.cancelMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enTextMode.NotInclude:
                                    this.okMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enTextMode.Start:
                                    this.clearAllValuesMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enTextMode.End:
                                    this.selectAllValuesMenuItem.Checked = true;
                                    break;
                                case TSColumnFilterInfo.enTextMode.Custom:
                                    this.moreSortMenuItem.Checked = true;
                                    break;
                            }
                            break;
                    }

                    // A filter info whose FilterMode is Non is treated like a missing one, so both
                    // buttons are disabled even though a mode item may have been checked above.
                    if (ColumnFilterInfo.FilterMode == TSColumnFilterInfo.enFilterMode.Non)
                    {
                        this.refreshButton.Enabled = false;
                        this.clearButton.Enabled = false;
                    }
                }

                // Fills the value tree once from whatever is already available; ApplyTreeFilter
                // repeats this same per-type pairing after the background load finishes.
                switch (this.filterColumn.TSValueType)
                {
                    case enTSTextBoxValueType.DateTime:
                        this.FillDateFilterNodes();
                        this.ApplyFilterValues();
                        break;
                    case enTSTextBoxValueType.Number:
                        this.FillDecimalFilterNodes();
                        this.ResetNodeChecks();
                        break;
                    default:
                        this.FillTextFilterNodes();
                        this.ResetNodeChecks();
                        break;
                }

                this.RefreshButtonStates();
                // Search stays off until ApplyTreeFilter turns it back on after the loaded data
                // has been applied.
                this.SetSearchEnabled(false);

                // The load runs on its own thread because LoadData can sleep for up to about a
                // minute; IsBackground keeps this thread from holding the process open when the
                // application exits.
                this.loadThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.LoadInBackground));
                this.loadThread.IsBackground = true;
                this.loadThread.Start();

                // No Interval is set, so the WinForms default applies; each Tick runs on the UI
                // thread and polls reloadPending until the background load has stored its table.
                this.refreshTimer = new System.Windows.Forms.Timer();
                this.refreshTimer.Tick += new System.EventHandler(this.OnRefreshTick);
                this.refreshTimer.Start();
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// Thread entry for the first load: asks the grid for the column data and, while the grid
        /// reports it is still running, keeps asking again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadInBackground()
        {
            LoadData(false);
        }
        /// <summary>
        /// Requests the column data with AutoReadExistData set, which raises the grid event once
        /// and does not wait.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshInBackground()
        {
            LoadData(true);
        }
        /// <summary>
        /// Raises BeforeColumnHeaderFilterSortShow with the column's DataPropertyName and stores
        /// the args' ColumnTable in cachedTable; reloadPending is false for the whole call and
        /// becomes true only after cachedTable is assigned, which is what OnRefreshTick waits on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadData(bool AutoReadExistData)
        {
            TSBeforeColumnHeaderFilterSortShowArgs InitFilterDataArgs;
            int I = 0;

            this.reloadPending = false;
            InitFilterDataArgs = new TSBeforeColumnHeaderFilterSortShowArgs(this.filterColumn.DataPropertyName, AutoReadExistData);
            // With AutoReadExistData the event is raised exactly once, whatever IsRunning reports
            // afterwards.
            if (AutoReadExistData)
            {
                grid.RaiseBeforeColumnHeaderFilterSortShow(InitFilterDataArgs);
            }
            else
            {
                grid.RaiseBeforeColumnHeaderFilterSortShow(InitFilterDataArgs);
                while (InitFilterDataArgs.IsRunning && this.ignorePollTick)
                {
                    I++;
                    System.Threading.Thread.Sleep(1000);
                    if (I >= 60 || InitFilterDataArgs.IsRunning == false)
                        break;
                    grid.RaiseBeforeColumnHeaderFilterSortShow(InitFilterDataArgs);
                }
            }
            // The cast fails with an exception if ColumnTable holds something other than a
            // DataTable; a null value is stored as null.
            this.cachedTable = (System.Data.DataTable)InitFilterDataArgs.ColumnTable;
            this.reloadPending = true;
        }
        /// <summary>
        /// Timer handler on the UI thread: does nothing until the background load has set
        /// reloadPending and ignorePollTick is true, then stops the timer so the tree is rebuilt
        /// only once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRefreshTick(object sender, EventArgs e)
        {
            try
            {
                if (this.reloadPending == false)
                    return;
                if (this.ignorePollTick == false)
                    return;
                // The timer is stopped before the rebuild, so an exception in ApplyTreeFilter is
                // shown once and is not retried on later ticks.
                this.refreshTimer.Stop();
                this.ApplyTreeFilter();
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        /// <summary>
        /// Clears and refills the value tree under BeginUpdate with scrolling off, using the same
        /// per-type fill as OnLoad; the finally block restores scrolling, ends the update and
        /// expands the root even if filling throws, and the exception then reaches OnRefreshTick's
        /// handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyTreeFilter()
        {
            try
            {
                this.valueTreeView.Scrollable = false;
                this.valueTreeView.BeginUpdate();
                // Old child nodes are removed first so the refill does not append to the nodes
                // added during OnLoad.
                if (this.rootNode != null)
                    this.rootNode.Nodes.Clear();
                switch (this.filterColumn.TSValueType)
                {
                    case enTSTextBoxValueType.DateTime:
                        FillDateFilterNodes();
                        ApplyFilterValues();
                        break;
                    case enTSTextBoxValueType.Number:
                        FillDecimalFilterNodes();
                        ResetNodeChecks();
                        break;
                    default:
                        FillTextFilterNodes();
                        ResetNodeChecks();
                        break;
                }
                this.rootNode.Text = "";
            }
            finally
            {
                this.valueTreeView.Scrollable = true;
                this.valueTreeView.EndUpdate();

                if (this.rootNode != null)
                    this.rootNode.Expand();
            }
            // Runs only when the rebuild finished without an exception, so after a failure search
            // stays disabled from OnLoad.
            this.SetSearchEnabled(true);
        }
    }
}
