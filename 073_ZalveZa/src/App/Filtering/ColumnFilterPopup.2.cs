/*
 * When the popup form loads, it sets the sort buttons from the grid's sort state, shows and
 * prepares one menu according to the column's value type, and checks the menu item that matches
 * any existing filter mode. It then starts a worker thread that raises the grid's before-show
 * event, retrying once a second if needed, and stores the resulting column table in cachedResult
 * before setting pendingRefresh. A System.Windows.Forms.Timer polls pendingRefresh and
 * loadComplete, stops itself once both are true, and rebuilds the value tree under filterItems.
 * The worker thread and the timer share pendingRefresh, cachedResult and loadComplete.
 * SetFilterVisible is called with false at load and with true only after that rebuild succeeds.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using PopupSupport;
using ZalveZa.UIControl;

namespace App.Filtering
{
    /// <summary>
    /// TSDataGridView 的筛选窗口
    /// </summary>
    internal partial class ColumnFilterPopup : Form
    {
        protected override void OnLoad(EventArgs e)
        {
            TSColumnFilterInfo mFilterInfo;
            TSColumnSortInfo mSortInfo;
            TSColumnSortInfo.enSortMode mSortMode;
            enTSTextBoxValueType mValueType;

            base.OnLoad(e);
            // Every step after base.OnLoad sits in one try block, so an exception at any step
            // skips the remaining setup, including starting the thread and the timer, and goes to
            // ForwardToCommonFunction.
            try
            {
                // filterPanel keeps the click-outside filter built from this form and the grid,
                // and AddMessageFilterItem registers it before any menu state is set.
                this.filterPanel = new ClickOutsideFilter(this, (Control)this.grid);
                AddMessageFilterItem(this.filterPanel);

                #region 初始设定状态

                // When the grid reports customSortActive, the column's own sort info is not read
                // at all: clearFilterToggle is shown checked and both sort buttons are cleared.
                if (((TSDataGridView)this.grid).customSortActive)
                {
                    SetToolStripButtonChecked(this.applyButton, false);
                    SetToolStripButtonChecked(this.cancelButton, false);
                    SetToolStripButtonChecked(this.clearFilterToggle, true);
                }
                else
                {
                    // A column with no sort info is treated as enSortMode.None, so
                    // GetColumnSortMode is never given a null.
                    mSortInfo = (TSColumnSortInfo)GetColumnSortInfo(this.filterColumn);
                    mSortMode = mSortInfo == null ? TSColumnSortInfo.enSortMode.None : GetColumnSortMode(mSortInfo);

                    // applyButton mirrors Ascending and cancelButton mirrors Desc; at most one of
                    // the three buttons ends up checked in this branch.
                    if (mSortMode == TSColumnSortInfo.enSortMode.Ascending)
                    {
                        SetToolStripButtonChecked(this.applyButton, true);
                        SetToolStripButtonChecked(this.cancelButton, false);
                        SetToolStripButtonChecked(this.clearFilterToggle, false);
                    }
                    else if (mSortMode == TSColumnSortInfo.enSortMode.Desc)
                    {
                        SetToolStripButtonChecked(this.applyButton, false);
                        SetToolStripButtonChecked(this.cancelButton, true);
                        SetToolStripButtonChecked(this.clearFilterToggle, false);
                    }
                    else
                    {
                        // With no sort at all, textFilterToggle is also disabled; in the
                        // Ascending, Desc and customSortActive cases its enabled state is left as
                        // it was.
                        SetToolStripButtonChecked(this.applyButton, false);
                        SetToolStripButtonChecked(this.cancelButton, false);
                        SetToolStripButtonChecked(this.clearFilterToggle, false);
                        SetToolStripItemEnabled(this.textFilterToggle, false);
                    }
                }

                // The filter info may be null when the column has no filter; that case is handled
                // below, after the menus are prepared for the value type.
                mFilterInfo = (TSColumnFilterInfo)GetColumnFilterInfo(this.filterColumn);
                mValueType = GetColumnValueType(this.filterColumn);

                // Each value type keeps exactly one of columnMenu, editorPanel and columnMenu2
                // visible, passes that same menu's drop-down items to DisableToolbarButtons, and
                // hides the other two. For example, a Number column keeps editorPanel and hides
                // columnMenu and columnMenu2.
                switch (mValueType)
                {
                    // DateTime is the only case that also passes listFilterItem's drop-down items
                    // to DisableToolbarButtons.
                    case enTSTextBoxValueType.DateTime:
                        DisableToolbarButtons((ToolStripItemCollection)GetDropDownItems(this.columnMenu));
                        DisableToolbarButtons((ToolStripItemCollection)GetDropDownItems(this.listFilterItem));
                        SetToolStripItemVisible(this.editorPanel, false);
                        SetToolStripItemVisible(this.columnMenu2, false);
                        break;
                    case enTSTextBoxValueType.Number:
                        DisableToolbarButtons((ToolStripItemCollection)GetDropDownItems(this.editorPanel));
                        SetToolStripItemVisible(this.columnMenu, false);
                        SetToolStripItemVisible(this.columnMenu2, false);
                        break;
                    // Any value type other than DateTime and Number takes the columnMenu2 path.
                    default:
                        DisableToolbarButtons((ToolStripItemCollection)GetDropDownItems(this.columnMenu2));
                        SetToolStripItemVisible(this.columnMenu, false);
                        SetToolStripItemVisible(this.editorPanel, false);
                        break;
                }

                // clearButton's height becomes the Bottom of countValue's bounds, that is, its Top
                // plus its Height.
                SetControlHeight(this.clearButton, GetToolStripItemBounds(this.countValue).Bottom);

                // Without filter info, nullFilterToggle and dateFilterToggle are disabled; the
                // same pair is disabled below when a filter exists but its mode is Non.
                if (mFilterInfo == null)
                {
                    SetToolStripItemEnabled(this.nullFilterToggle, false);
                    SetToolStripItemEnabled(this.dateFilterToggle, false);
                }
                else
                {
                    // The value type is read again and drives the same three-way split as above;
                    // only the mode getter that matches the type is called on the filter info.
                    mValueType = GetColumnValueType(this.filterColumn);
                    switch (mValueType)
                    {
                        case enTSTextBoxValueType.DateTime:
                            // A known date mode checks exactly one item, and a mode with no case
                            // here checks none. This code only sets items to checked and never
                            // clears one.
                            switch (GetFilterDateMode(mFilterInfo))
                            {
                                case TSColumnFilterInfo.enDateMode.Equal:
                                    SetMenuItemChecked(this.equalDateItem, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.More:
                                    SetMenuItemChecked(this.moreDateItem, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.MoreAndEqual:
                                    SetMenuItemChecked(this.moreOrEqualDateItem, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Less:
                                    SetMenuItemChecked(this.lessDateItem, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.LessAndEqual:
                                    SetMenuItemChecked(this.lessOrEqualDateItem, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Between:
                                    SetMenuItemChecked(this.betweenDateItem, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Tomorrow:
                                    SetMenuItemChecked(this.headerFont, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Today:
                                    SetMenuItemChecked(this.rowHeight, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Yesterday:
                                    SetMenuItemChecked(this.columnWidth, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.NextWeek:
                                    SetMenuItemChecked(this.hoverColor, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.ThisWeek:
                                    SetMenuItemChecked(this.scrollBar, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.LastWeek:
                                    SetMenuItemChecked(this.lastWeekItem, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.NextMonth:
                                    SetMenuItemChecked(this.checkBoxList, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.ThisMonth:
                                    SetMenuItemChecked(this.radioGroup, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.LastMonth:
                                    SetMenuItemChecked(this.lastMonthItem, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.NextQuarter:
                                    SetMenuItemChecked(this.nextQuarterItem, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.ThisQuarter:
                                    SetMenuItemChecked(this.progressBar, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.LastQuarter:
                                    SetMenuItemChecked(this.lastQuarterItem, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Quarter1:
                                    SetMenuItemChecked(this.dockPanel, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Quarter2:
                                    SetMenuItemChecked(this.quarter2Item, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Quarter3:
                                    SetMenuItemChecked(this.contextMenu, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Quarter4:
                                    SetMenuItemChecked(this.listBoxItems, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month01:
                                    SetMenuItemChecked(this.month01Item, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month02:
                                    SetMenuItemChecked(this.imageList, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month03:
                                    SetMenuItemChecked(this.gridLines, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month04:
                                    SetMenuItemChecked(this.borderStyle, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month05:
                                    SetMenuItemChecked(this.month05Item, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month06:
                                    SetMenuItemChecked(this.margin, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month07:
                                    SetMenuItemChecked(this.anchorStyle, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month08:
                                    SetMenuItemChecked(this.dockStyle, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month09:
                                    SetMenuItemChecked(this.autoSize, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month10:
                                    SetMenuItemChecked(this.month10Item, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month11:
                                    SetMenuItemChecked(this.accessibleName, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Month12:
                                    SetMenuItemChecked(this.month12Item, true);
                                    break;
                                case TSColumnFilterInfo.enDateMode.Custom:
                                    SetMenuItemChecked(this.customDateItem, true);
                                    break;
                            }
                            break;
                        case enTSTextBoxValueType.Number:
                            // Number modes follow the same pattern: the mode from
                            // GetFilterNumberMode selects one item, and an unmatched mode checks
                            // none.
                            switch (GetFilterNumberMode(mFilterInfo))
                            {
                                case TSColumnFilterInfo.enNumberMode.Equal:
                                    SetMenuItemChecked(this.equalNumberItem, true);
                                    break;
                                case TSColumnFilterInfo.enNumberMode.NotEqual:
                                    SetMenuItemChecked(this.mask, true);
                                    break;
                                case TSColumnFilterInfo.enNumberMode.More:
                                    SetMenuItemChecked(this.hintText, true);
                                    break;
                                case TSColumnFilterInfo.enNumberMode.MoreAndEqual:
                                    SetMenuItemChecked(this.errorText, true);
                                    break;
                                case TSColumnFilterInfo.enNumberMode.Less:
                                    SetMenuItemChecked(this.errorIcon, true);
                                    break;
                                case TSColumnFilterInfo.enNumberMode.LessAndEqual:
                                    SetMenuItemChecked(this.lessOrEqualNumberItem, true);
                                    break;
                                case TSColumnFilterInfo.enNumberMode.Between:
                                    SetMenuItemChecked(this.betweenNumberItem, true);
                                    break;
                                case TSColumnFilterInfo.enNumberMode.MaxTen:
                                    SetMenuItemChecked(this.maxTenItem, true);
                                    break;
                                case TSColumnFilterInfo.enNumberMode.MoreThanAvg:
                                    SetMenuItemChecked(this.moreThanAvgItem, true);
                                    break;
                                case TSColumnFilterInfo.enNumberMode.LessThanAvg:
                                    SetMenuItemChecked(this.lessThanAvgItem, true);
                                    break;
                                case TSColumnFilterInfo.enNumberMode.Custom:
                                    SetMenuItemChecked(this.customNumberItem, true);
                                    break;
                            }
                            break;
                        default:
                            // Columns that are neither DateTime nor Number read their mode through
                            // GetFilterTextMode.
                            switch (GetFilterTextMode(mFilterInfo))
                            {
                                case TSColumnFilterInfo.enTextMode.Custom:
                                    SetMenuItemChecked(this.customTextItem, true);
                                    break;
                                case TSColumnFilterInfo.enTextMode.Equal:
                                    SetMenuItemChecked(this.cellValue, true);
                                    break;
                                case TSColumnFilterInfo.enTextMode.NotInclude:
                                    SetMenuItemChecked(this.columnIndex, true);
                                    break;
                                case TSColumnFilterInfo.enTextMode.Include:
                                    SetMenuItemChecked(this.containsTextItem, true);
                                    break;
                                case TSColumnFilterInfo.enTextMode.NotEqual:
                                    SetMenuItemChecked(this.headerValue, true);
                                    break;
                                case TSColumnFilterInfo.enTextMode.Start:
                                    SetMenuItemChecked(this.startTextItem, true);
                                    break;
                                case TSColumnFilterInfo.enTextMode.End:
                                    SetMenuItemChecked(this.avgValue, true);
                                    break;
                            }
                            break;
                    }

                    // A filter whose mode is Non counts as no filter for these two toggles,
                    // matching the null case above.
                    if (GetFilterMode(mFilterInfo) == TSColumnFilterInfo.enFilterMode.Non)
                    {
                        SetToolStripItemEnabled(this.nullFilterToggle, false);
                        SetToolStripItemEnabled(this.dateFilterToggle, false);
                    }
                }

                // RefreshControls runs after every check and enabled state in this region has been
                // set, so it sees their final values.
                this.RefreshControls();
                #endregion

                // The filter stays hidden until ApplyColumnFilter has rebuilt the value tree and
                // calls SetFilterVisible(true).
                this.SetFilterVisible(false);

                // ThreadEntryRefresh runs on this new thread, so the retry loop and its one-second
                // sleeps stay off the UI thread.
                this.sortPanel = new Thread(new ThreadStart(this.ThreadEntryRefresh));
                SetThreadIsBackground(this.sortPanel, true);
                StartThread(this.sortPanel);

                // A System.Windows.Forms.Timer raises Tick on the UI thread, so OnRefreshTimerTick
                // can update the tree control from the thread that owns it. No Interval is set, so
                // the timer's default interval applies.
                this.pollTimer = new System.Windows.Forms.Timer();
                AddTimerTickHandler(this.pollTimer, new EventHandler(this.OnRefreshTimerTick));
                StartTimer(this.pollTimer);
            }
            catch (Exception ex)
            {
                // Exceptions from any setup step arrive here with this form as the first argument,
                // and the steps after the failing one do not run.
                ForwardToCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// This is the worker thread's entry point. It passes false, which selects the retry loop
        /// in RefreshColumnFilters.
        /// </summary>
        private void ThreadEntryRefresh()
        {
            RefreshColumnFilters(false);
        }
        /// <summary>
        /// Raises the event once on the calling thread without the retry loop. It still clears and
        /// then sets pendingRefresh and replaces cachedResult.
        /// </summary>
        private void ForceRefresh()
        {
            RefreshColumnFilters(true);
        }
        /// <summary>
        /// The flag e is stored in the event args and also chooses between a single call and the
        /// retry loop. pendingRefresh stays false while the work runs and becomes true only after
        /// cachedResult has been assigned, so a timer tick that sees true also finds the new table.
        /// </summary>
        private void RefreshColumnFilters(bool e)
        {
            TSBeforeColumnHeaderFilterSortShowArgs mShowArgs;

            int mWaitTime;

            this.pendingRefresh = false;

            //触发预创建排序菜单事件
            mShowArgs = new TSBeforeColumnHeaderFilterSortShowArgs((string)GetGridColumnName(this.filterColumn), e);

            // When e is true, the handler is invoked exactly once, whether or not the args still
            // report running.
            if (e)
                HandleBeforeColumnHeaderFilterSortShow(this.grid, mShowArgs);
            else
            {
                mWaitTime = 0;

                // Worked example: if every call leaves the args running and loadComplete stays
                // true, the handler is raised 60 times and the thread sleeps 60 times for 1000 ms.
                // After about one minute it gives up and takes whatever table the args hold.
                while (true)
                {
                    HandleBeforeColumnHeaderFilterSortShow(this.grid, mShowArgs);
                    // The loop ends at once when the args no longer report running or when
                    // loadComplete is false. In the second case the table is taken even if the
                    // args still report running.
                    if (!IsArgsRunning(mShowArgs) || !this.loadComplete)
                        break;
                    mWaitTime++; //超时等待
                    Thread.Sleep(1000);
                    // mWaitTime counts completed sleeps, so this check caps the loop at 60 sleeps.
                    if (mWaitTime >= 60) //最长等待时间
                        break;
                    // This second running check comes after the sleep. If the work finished during
                    // the wait, the loop ends without raising the handler again.
                    if (!IsArgsRunning(mShowArgs))
                        break;
                }
            }

            // The table is read from the args however the loop ended, including a timeout.
            this.cachedResult = GetArgsColumnTable(mShowArgs);
            this.pendingRefresh = true;
        }

        private void OnRefreshTimerTick(object e, EventArgs g)
        {
            try
            {
                // Ticks keep firing and return early until the worker has published a result and
                // loadComplete is true.
                if (!this.pendingRefresh)
                    return;

                if (!this.loadComplete)
                    return;

                // The timer stops before the tree is rebuilt, so each started timer leads to at
                // most one ApplyColumnFilter call. If that call throws, no later tick retries it.
                StopTimer(this.pollTimer);

                this.ApplyColumnFilter();
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// Rebuilds the value tree for the current column's value type. If an exception occurs,
        /// SetFilterVisible(true) is skipped and the exception reaches the tick handler's catch.
        /// </summary>
        private void ApplyColumnFilter()
        {
            enTSTextBoxValueType mValueType;

            try
            {
                // BeginTreeUpdate is paired with EndTreeUpdate in the finally block, so the tree
                // is released even if building the nodes throws.
                BeginTreeUpdate(this.checkTree);

                // The old child nodes under filterItems are cleared before new ones are added;
                // when filterItems is null, this clearing step is skipped.
                if (this.filterItems != null)
                    ClearTreeNodes(GetTreeNodeNodes(this.filterItems));

                mValueType = GetColumnValueType(this.filterColumn);

                switch (mValueType)
                {
                    // Date columns get their nodes from BuildDateNodes and their checks from
                    // UpdateNodeChecks. The Number path and the default path collect values first
                    // and then call RestoreCheckedNodes.
                    case enTSTextBoxValueType.DateTime:
                        this.BuildDateNodes();
                        this.UpdateNodeChecks();
                        break;
                    case enTSTextBoxValueType.Number:
                        this.CollectNumberValues();
                        this.RestoreCheckedNodes();
                        break;
                    default:
                        this.CollectStringValues();
                        this.RestoreCheckedNodes();
                        break;
                }

                SetTreeNodeText(this.filterItems, "");
            }
            finally
            {
                EndTreeUpdate(this.checkTree);
            }

            // This line is reached only when the rebuild finished without an exception, and it
            // runs after EndTreeUpdate.
            this.SetFilterVisible(true);
        }
    }
}
