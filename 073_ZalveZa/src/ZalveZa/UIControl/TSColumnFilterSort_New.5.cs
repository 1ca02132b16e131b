/*
 * Turns the filter choices made in a column pop-up into quick-filter requests for that column.
 * Each click handler passes a fixed mode to ApplyTextFilter, ApplyNumberFilter, ApplyTopFilter or
 * ApplyAverageFilter, and hands any exception from that work to RunCommonRoutine. The number and
 * top paths fill a criteria object from the column's saved filter info, show a modal dialog on it
 * and, after OK, read the edited criteria back. The average path works out its threshold directly
 * from decimalValues, with no dialog. Every path that completes builds a new TSColumnFilterInfo
 * inside a QuickFilterSortEventArgs and passes it to RaiseQuickFilterSort.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public partial class TSColumnFilterSort_New : PopupWindow
    {
        /// <summary>
        /// ApplyTextFilter does the work for text choices, and only the mode passed to it differs
        /// between them; the catch passes this pop-up to RunCommonRoutine as the source.
        /// </summary>
        private void OnNotIncludeClick(object sender, EventArgs e)
        {
            try
            {
                this.ApplyTextFilter(TSColumnFilterInfo.enTextMode.NotInclude);
            }
            catch (Exception exception)
            {
                RunCommonRoutine(this, exception);
            }
        }

        private void OnCustomTextClick(object sender, EventArgs e) {
            try
            {
                this.ApplyTextFilter(TSColumnFilterInfo.enTextMode.Custom);
            }
            catch (Exception exception)
            {
                RunCommonRoutine(this, exception);
            }
        }

        /// <summary>
        /// Opens the number dialog for filterColumn, set up for mode, and on OK turns the dialog's
        /// result into a quick-filter event. The number mode saved on the event comes from the
        /// operators the dialog returned, not from mode. So opening Equal and then setting two
        /// operators in the dialog ends as Between or Custom.
        /// </summary>
        private void ApplyNumberFilter(TSColumnFilterInfo.enNumberMode mode)
        {
            r.FilterCriteria criteria;
            TSColumnFilterInfo columnFilterInfo;
            ColumnFilters.ColumnFilterForm form;
            QuickFilterSortEventArgs quickFilterSortEventArg;
            TSColumnFilterInfo.enCompareMode enCompareMode;
            // A new criteria object is made on each call, and the dialog below edits this same
            // instance; the results are read back from it after OK.
            criteria = new r.FilterCriteria();
            // Preset modes fix their operators here. For Custom, the operators keep the criteria's
            // defaults unless the saved filter below supplies them.
            if (mode != TSColumnFilterInfo.enNumberMode.Custom)
            {
                switch (mode)
                {
                    case TSColumnFilterInfo.enNumberMode.Equal:
                        {
                            ApplyCompareMode(criteria, TSColumnFilterInfo.enCompareMode.Equal);
                            break;
                        }
                    case TSColumnFilterInfo.enNumberMode.NotEqual:
                        {
                            ApplyCompareMode(criteria, TSColumnFilterInfo.enCompareMode.NotEqual);
                            break;
                        }
                    case TSColumnFilterInfo.enNumberMode.More:
                        {
                            ApplyCompareMode(criteria, TSColumnFilterInfo.enCompareMode.More);
                            break;
                        }
                    case TSColumnFilterInfo.enNumberMode.MoreAndEqual:
                        {
                            ApplyCompareMode(criteria, TSColumnFilterInfo.enCompareMode.MoreAndEqual);
                            break;
                        }
                    case TSColumnFilterInfo.enNumberMode.Less:
                        {
                            ApplyCompareMode(criteria, TSColumnFilterInfo.enCompareMode.Less);
                            break;
                        }
                    case TSColumnFilterInfo.enNumberMode.LessAndEqual:
                        {
                            ApplyCompareMode(criteria, TSColumnFilterInfo.enCompareMode.LessAndEqual);
                            break;
                        }
                    case TSColumnFilterInfo.enNumberMode.Between:
                        {
                            // Between is stored as two inclusive comparisons: MoreAndEqual on the
                            // first value and LessAndEqual on the second. The code after OK
                            // recognizes exactly this pair and maps it back to Between.
                            ApplyCompareMode(criteria, TSColumnFilterInfo.enCompareMode.MoreAndEqual);
                            ApplyCompareSecond(criteria, TSColumnFilterInfo.enCompareMode.LessAndEqual);
                            break;
                        }
                }
            }
            // The column's saved filter info is reused only when its number mode equals the
            // clicked one. Reopening Between on a Between filter shows the old bounds, while
            // clicking More on that filter opens without them.
            columnFilterInfo = (TSColumnFilterInfo)GetColumnFilterInfo(this.filterColumn);
            if (columnFilterInfo != null && GetFilterNumberMode(columnFilterInfo) == mode)
            {
                // Custom restores the whole saved setup in this order: first operator, first
                // value, the IsAnd flag, second operator, second value.
                if (mode == TSColumnFilterInfo.enNumberMode.Custom)
                {
                    ApplyCompareMode(criteria, GetCompareFirst(columnFilterInfo));
                    ApplyValueText(criteria, GetValueFirst(columnFilterInfo));
                    ApplyIsAnd(criteria, GetIsAnd(columnFilterInfo));
                    ApplyCompareSecond(criteria, GetCompareSecond(columnFilterInfo));
                    ApplySecondValueText(criteria, GetValueSecond(columnFilterInfo));
                }
                else if (mode == TSColumnFilterInfo.enNumberMode.Between)
                {
                    // Between keeps the operators preset above and restores only the two bounds.
                    ApplyValueText(criteria, GetValueFirst(columnFilterInfo));
                    ApplySecondValueText(criteria, GetValueSecond(columnFilterInfo));
                }
                else
                {
                    // A single-comparison mode needs only the first value.
                    ApplyValueText(criteria, GetValueFirst(columnFilterInfo));
                }
            }
            // The pop-up is hidden before the modal dialog opens, whatever the dialog's outcome.
            HideControl(this);
            form = new ColumnFilters.ColumnFilterForm(this.decimalValues, criteria, this.filterColumn);
            try
            {
                // Any result other than OK raises no event, and the finally block still disposes
                // the form.
                if (ShowFormDialog(form) == DialogResult.OK)
                {
                    // The event carries a new TSColumnFilterInfo, not the one read above, so only
                    // what the dialog wrote back into criteria carries over.
                    quickFilterSortEventArg = new QuickFilterSortEventArgs(this.filterColumn, false, true, false);
                    SetQuickFilterInfo(quickFilterSortEventArg, new TSColumnFilterInfo(this.filterColumn));
                    // All five criteria fields are copied before the modes are chosen, so even the
                    // Non branch below carries whatever values the criteria holds.
                    SetCompareFirst(GetQuickFilterInfo(quickFilterSortEventArg), GetAdapterCompareFirst(criteria));
                    SetValueFirst(GetQuickFilterInfo(quickFilterSortEventArg), GetAdapterValueFirst(criteria));
                    SetIsAnd(GetQuickFilterInfo(quickFilterSortEventArg), GetAdapterIsAnd(criteria));
                    SetCompareSecond(GetQuickFilterInfo(quickFilterSortEventArg), GetAdapterCompareSecond(criteria));
                    SetValueSecond(GetQuickFilterInfo(quickFilterSortEventArg), GetAdapterValueSecond(criteria));
                    // An operator whose integer value is 0 or less counts as unset. Two set
                    // operators give Special mode: MoreAndEqual followed by LessAndEqual is
                    // recognized as Between, and any other pair, such as More with Less, becomes
                    // Custom.
                    if ((int)GetAdapterCompareFirst(criteria) > 0 && (int)GetAdapterCompareSecond(criteria) > 0)
                    {
                        SetColumnFilterMode(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enFilterMode.Special);
                        if (GetAdapterCompareFirst(criteria) == TSColumnFilterInfo.enCompareMode.MoreAndEqual
                            && GetAdapterCompareSecond(criteria) == TSColumnFilterInfo.enCompareMode.LessAndEqual)
                        {
                            SetNumberMode(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enNumberMode.Between);
                        }
                        else
                        {
                            SetNumberMode(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enNumberMode.Custom);
                        }
                    }
                    else if ((int)GetAdapterCompareFirst(criteria) > 0)
                    {
                        SetColumnFilterMode(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enFilterMode.Special);
                        // With only the first operator set, each single comparison maps to the
                        // number mode of the same name.
                        enCompareMode = GetAdapterCompareFirst(criteria);
                        switch (enCompareMode)
                        {
                            case TSColumnFilterInfo.enCompareMode.Equal:
                                {
                                    SetNumberMode(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enNumberMode.Equal);
                                    break;
                                }
                            case TSColumnFilterInfo.enCompareMode.NotEqual:
                                {
                                    SetNumberMode(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enNumberMode.NotEqual);
                                    break;
                                }
                            case TSColumnFilterInfo.enCompareMode.More:
                                {
                                    SetNumberMode(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enNumberMode.More);
                                    break;
                                }
                            case TSColumnFilterInfo.enCompareMode.MoreAndEqual:
                                {
                                    SetNumberMode(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enNumberMode.MoreAndEqual);
                                    break;
                                }
                            case TSColumnFilterInfo.enCompareMode.Less:
                                {
                                    SetNumberMode(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enNumberMode.Less);
                                    break;
                                }
                            case TSColumnFilterInfo.enCompareMode.LessAndEqual:
                                {
                                    SetNumberMode(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enNumberMode.LessAndEqual);
                                    break;
                                }
                            // Any other first operator has no matching single mode and is saved as
                            // Custom.
                            default:
                                {
                                    SetNumberMode(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enNumberMode.Custom);
                                    break;
                                }
                        }
                    }
                    else
                    {
                        // When the first operator is unset, the event carries Non for both filter
                        // mode and number mode. This branch is also taken when only the second
                        // operator is set, because the first is tested before it.
                        SetColumnFilterMode(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enFilterMode.Non);
                        SetNumberMode(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enNumberMode.Non);
                    }
                    // The event is raised only after the info is fully filled in, so handlers see
                    // the final modes and values.
                    this.RaiseQuickFilterSort(quickFilterSortEventArg);
                }
            }
            finally
            {
                // Runs whether ShowFormDialog returned OK, returned another result, or threw.
                if (form != null)
                {
                    DisposeObject(form);
                }
            }
        }

        /// <summary>
        /// Filters the column to values strictly above or strictly below the mean of decimalValues.
        /// Example: values 2, 4 and 9 sum to 15 over a count of 3, giving 5. MoreThanAvg saves More
        /// with "5" and LessThanAvg saves Less with "5", so a value equal to 5 passes neither.
        /// </summary>
        private void ApplyAverageFilter(TSColumnFilterInfo.enNumberMode mode)
        {
            decimal average;
            decimal sum = default(decimal);
            int count;
            TSColumnFilterInfo.enCompareMode enCompareMode;
            QuickFilterSortEventArgs quickFilterSortEventArg;
            // The count comes from GetDecimalListCount, while the sum walks the list directly;
            // both read the same decimalValues.
            count = GetDecimalListCount(this.decimalValues);
            List<decimal>.Enumerator enumerator = this.decimalValues.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    decimal current = enumerator.Current;
                    sum = AddDecimal(sum, current);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
            // With no values there is no average to compare against, so the pop-up just closes.
            if (count == 0)
            {
                HideControl(this);
                return;
            }
            // This division is reached only after the zero-count return above, so the divisor is
            // at least 1.
            average = DivideDecimal(sum, ToDecimal(count));
            // Any mode other than MoreThanAvg is treated as below average and compared with Less.
            if (mode != TSColumnFilterInfo.enNumberMode.MoreThanAvg)
            {
                enCompareMode = TSColumnFilterInfo.enCompareMode.Less;
            }
            else
            {
                enCompareMode = TSColumnFilterInfo.enCompareMode.More;
            }
            HideControl(this);
            quickFilterSortEventArg = new QuickFilterSortEventArgs(this.filterColumn, false, true, false);
            SetQuickFilterInfo(quickFilterSortEventArg, new TSColumnFilterInfo(this.filterColumn));
            SetColumnFilterMode(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enFilterMode.Special);
            // Unlike the dialog paths, the saved number mode here is the requested mode itself.
            SetNumberMode(GetQuickFilterInfo(quickFilterSortEventArg), mode);
            SetCompareFirst(GetQuickFilterInfo(quickFilterSortEventArg), enCompareMode);
            // The mean is stored as text from decimal.ToString(), which formats with the current
            // culture. The second comparison is cleared to Non with an empty value.
            SetValueFirst(GetQuickFilterInfo(quickFilterSortEventArg), average.ToString());
            SetCompareSecond(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enCompareMode.Non);
            SetValueSecond(GetQuickFilterInfo(quickFilterSortEventArg), "");
            this.RaiseQuickFilterSort(quickFilterSortEventArg);
        }

        /// <summary>
        /// Filters the column to a chosen number or percentage of items at one end of
        /// decimalValues. It does this by turning that amount into a single threshold value, picked
        /// from the list by its position.
        /// </summary>
        private void ApplyTopFilter()
        {
            ColumnFilterSettings.ColumnFilterCriteria criteria;
            TSColumnFilterInfo columnFilterInfo;
            ColumnFilterUI.ColumnFilterForm form;
            int count;
            int num;
            decimal item;
            TSColumnFilterInfo.enCompareMode enCompareMode;
            QuickFilterSortEventArgs quickFilterSortEventArg;
            criteria = new ColumnFilterSettings.ColumnFilterCriteria();
            // Saved settings are restored only when the column's current filter reports MaxTen;
            // otherwise the dialog starts at Max, 10 and Item.
            columnFilterInfo = (TSColumnFilterInfo)GetColumnFilterInfo(this.filterColumn);
            if (columnFilterInfo != null && GetFilterNumberMode(columnFilterInfo) == TSColumnFilterInfo.enNumberMode.MaxTen)
            {
                ApplyMaxMinType(criteria, GetMaxMinType(columnFilterInfo));
                ApplyMaxItemCount(criteria, GetMaxItemCount(columnFilterInfo));
                ApplyMaxItemType(criteria, GetMaxItemType(columnFilterInfo));
            }
            else
            {
                ApplyMaxMinType(criteria, TSColumnFilterInfo.enMaxMinType.Max);
                ApplyMaxItemCount(criteria, 10);
                ApplyMaxItemType(criteria, TSColumnFilterInfo.enMaxItemType.Item);
            }
            // Unlike ApplyNumberFilter, this path hides the pop-up only after OK, not before the
            // dialog opens.
            form = new ColumnFilterUI.ColumnFilterForm(this.decimalValues, criteria, this.filterColumn);
            try
            {
                if (ShowFormDialog(form) == DialogResult.OK)
                {
                    // num starts as the requested item count; for Percent it is recomputed from
                    // the list size.
                    count = GetDecimalListCount(this.decimalValues);
                    num = GetAdapterMaxItemCount(criteria);
                    if (GetAdapterMaxItemType(criteria) == TSColumnFilterInfo.enMaxItemType.Percent)
                    {
                        // Integer arithmetic truncates: 15 percent of 50 values gives 50 * 15 /
                        // 100 = 7, and 1 percent of 50 gives 0.
                        num = count * GetAdapterMaxItemCount(criteria) / 100;
                    }
                    // The lower clamp runs first, so a percentage that truncates to 0 still keeps
                    // one item. The upper clamp then caps num at count; for example, asking for 10
                    // of 6 values gives 6.
                    if (num < 1)
                    {
                        num = 1;
                    }
                    if (num > count)
                    {
                        num = count;
                    }
                    // A type whose integer value is 0 takes the threshold from the end of the
                    // list; any other type takes it from the start. If decimalValues is in
                    // ascending order, index count - num holds the num-th largest value and index
                    // num - 1 the num-th smallest. For count 50 and num 7, these read index 43 and
                    // index 6.
                    if ((int)GetAdapterMaxMinType(criteria) != 0)
                    {
                        item = this.decimalValues[num - 1];
                    }
                    else
                    {
                        item = this.decimalValues[count - num];
                    }
                    // The operator matches the index chosen above: MoreAndEqual for an end-of-list
                    // threshold and LessAndEqual for a start-of-list one. The threshold itself
                    // passes, and so do values tied with it, which can keep more than num values.
                    enCompareMode = TSColumnFilterInfo.enCompareMode.MoreAndEqual;
                    if ((int)GetAdapterMaxMinType(criteria) != 0)
                    {
                        enCompareMode = TSColumnFilterInfo.enCompareMode.LessAndEqual;
                    }
                    HideControl(this);
                    quickFilterSortEventArg = new QuickFilterSortEventArgs(this.filterColumn, false, true, false);
                    SetQuickFilterInfo(quickFilterSortEventArg, new TSColumnFilterInfo(this.filterColumn));
                    SetColumnFilterMode(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enFilterMode.Special);
                    // The saved number mode is Non. The event describes the filter as one
                    // comparison against the threshold, sent as text from decimal.ToString().
                    SetNumberMode(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enNumberMode.Non);
                    SetCompareFirst(GetQuickFilterInfo(quickFilterSortEventArg), enCompareMode);
                    SetValueFirst(GetQuickFilterInfo(quickFilterSortEventArg), item.ToString());
                    SetCompareSecond(GetQuickFilterInfo(quickFilterSortEventArg), TSColumnFilterInfo.enCompareMode.Non);
                    SetValueSecond(GetQuickFilterInfo(quickFilterSortEventArg), "");
                    this.RaiseQuickFilterSort(quickFilterSortEventArg);
                }
            }
            finally
            {
                if (form != null)
                {
                    DisposeObject(form);
                }
            }
        }

        /// <summary>
        /// Each number-menu handler passes one fixed enNumberMode to ApplyNumberFilter, though the
        /// dialog can still end in a different mode.
        /// </summary>
        private void OnEqualClick(object sender, EventArgs e) {
            try
            {
                this.ApplyNumberFilter(TSColumnFilterInfo.enNumberMode.Equal);
            }
            catch (Exception exception)
            {
                RunCommonRoutine(this, exception);
            }
        }

        private void OnNotEqualClick(object sender, EventArgs e)
        {
            try
            {
                this.ApplyNumberFilter(TSColumnFilterInfo.enNumberMode.NotEqual);
            }
            catch (Exception exception)
            {
                RunCommonRoutine(this, exception);
            }
        }

        private void OnMoreClick(object sender, EventArgs e)
        {
            try
            {
                this.ApplyNumberFilter(TSColumnFilterInfo.enNumberMode.More);
            }
            catch (Exception exception)
            {
                RunCommonRoutine(this, exception);
            }
        }

        private void OnMoreOrEqualClick(object sender, EventArgs e)
        {
            try
            {
                this.ApplyNumberFilter(TSColumnFilterInfo.enNumberMode.MoreAndEqual);
            }
            catch (Exception exception)
            {
                RunCommonRoutine(this, exception);
            }
        }

        private void OnLessClick(object sender, EventArgs e)
        {
            try
            {
                this.ApplyNumberFilter(TSColumnFilterInfo.enNumberMode.Less);
            }
            catch (Exception exception)
            {
                RunCommonRoutine(this, exception);
            }
        }

        private void OnLessOrEqualClick(object sender, EventArgs e)
        {
            try
            {
                this.ApplyNumberFilter(TSColumnFilterInfo.enNumberMode.LessAndEqual);
            }
            catch (Exception exception)
            {
                RunCommonRoutine(this, exception);
            }
        }

        private void OnBetweenClick(object sender, EventArgs e)
        {
            try
            {
                this.ApplyNumberFilter(TSColumnFilterInfo.enNumberMode.Between);
            }
            catch (Exception exception)
            {
                RunCommonRoutine(this, exception);
            }
        }

        /// <summary>
        /// ApplyTopFilter takes no mode; its amount and direction come from the dialog.
        /// </summary>
        private void OnTopFilterClick(object sender, EventArgs e) {
            try
            {
                this.ApplyTopFilter();
            }
            catch (Exception exception)
            {
                RunCommonRoutine(this, exception);
            }
        }

        /// <summary>
        /// Above-average and below-average differ only in the mode passed, which ApplyAverageFilter
        /// turns into More or Less.
        /// </summary>
        private void OnAboveAverageClick(object sender, EventArgs e)
        {
            try
            {
                this.ApplyAverageFilter(TSColumnFilterInfo.enNumberMode.MoreThanAvg);
            }
            catch (Exception exception)
            {
                RunCommonRoutine(this, exception);
            }
        }

        private void OnBelowAverageClick(object sender, EventArgs e)
        {
            try
            {
                this.ApplyAverageFilter(TSColumnFilterInfo.enNumberMode.LessThanAvg);
            }
            catch (Exception exception)
            {
                RunCommonRoutine(this, exception);
            }
        }

        /// <summary>
        /// Custom opens the number dialog with no preset operators. It restores the saved operators
        /// only when the column's current filter is already Custom.
        /// </summary>
        private void OnCustomNumberClick(object sender, EventArgs e)
        {
            try
            {
                this.ApplyNumberFilter(TSColumnFilterInfo.enNumberMode.Custom);
            }
            catch (Exception exception)
            {
                RunCommonRoutine(this, exception);
            }
        }
    }
}
