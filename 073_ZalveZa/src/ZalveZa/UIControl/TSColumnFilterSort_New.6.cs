/*
 * Turns a date-column filter choice from this popup into a quick filter event for filterColumn.
 * Comparison choices (equal, more, less, between and their variants) go through ApplyDateFilter.
 * It seeds a criteria object, pre-fills it from the column's current filter when that filter uses
 * the same date mode, shows a ColumnFilterForm dialog and maps the confirmed criteria back into a
 * filter info. Preset choices (today, weeks, months) go through ApplyPresetDateFilter, which
 * computes a half-open [start, end) day range, with GetQuarterRange handling the relative
 * quarters. Both paths hide the popup, build fresh QuickFilterSortEventArgs and finish through
 * RaiseQuickFilterSort. The click handlers at the end route each menu item to one of them and pass
 * any exception to RunCommonRoutine.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ZalveZa.UIControl
{
    public partial class TSColumnFilterSort_New : PopupWindow
    {
        /// <summary>
        /// Lets the user edit a comparison filter for filterColumn in a dialog and, only when it is
        /// confirmed with OK, raises a quick filter event describing the result; any other dialog
        /// result raises nothing and leaves the existing filter as it was. The dateMode decides
        /// which operators the dialog starts with.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyDateFilter(TSColumnFilterInfo.enDateMode dateMode)
        {
            r.FilterCriteria criteria = new r.FilterCriteria();
            // Seed the operators from the requested mode. Custom starts out like Equal. Between
            // starts as a half-open range, at least the first value and less than the second,
            // which is exactly the pair recognised as Between again after the dialog. Modes not
            // listed here leave the criteria as constructed.
            switch (dateMode)
            {
                case TSColumnFilterInfo.enDateMode.Custom:
                case TSColumnFilterInfo.enDateMode.Equal:
                    ApplyCompareMode(criteria, TSColumnFilterInfo.enCompareMode.Equal);
                    break;
                case TSColumnFilterInfo.enDateMode.More:
                    ApplyCompareMode(criteria, TSColumnFilterInfo.enCompareMode.More);
                    break;
                case TSColumnFilterInfo.enDateMode.MoreAndEqual:
                    ApplyCompareMode(criteria, TSColumnFilterInfo.enCompareMode.MoreAndEqual);
                    break;
                case TSColumnFilterInfo.enDateMode.Less:
                    ApplyCompareMode(criteria, TSColumnFilterInfo.enCompareMode.Less);
                    break;
                case TSColumnFilterInfo.enDateMode.LessAndEqual:
                    ApplyCompareMode(criteria, TSColumnFilterInfo.enCompareMode.LessAndEqual);
                    break;
                case TSColumnFilterInfo.enDateMode.Between:
                    ApplyCompareMode(criteria, TSColumnFilterInfo.enCompareMode.MoreAndEqual);
                    ApplyCompareSecond(criteria, TSColumnFilterInfo.enCompareMode.Less);
                    break;
            }

            // Values are pre-filled only when the column already holds a filter of this same date
            // mode, so reopening Between shows the previous two bounds; with a different mode or
            // no filter the dialog opens with operators but no values. The cast throws if
            // GetColumnFilterInfo returns an object of another type.
            TSColumnFilterInfo filterInfo = (TSColumnFilterInfo)GetColumnFilterInfo(filterColumn);
            if (filterInfo != null && GetFilterDateMode(filterInfo) == dateMode)
            {
                if (dateMode == TSColumnFilterInfo.enDateMode.Custom)
                {
                    // Custom restores every part of the previous filter, overwriting the Equal
                    // operator seeded above, because its operators and the and/or join are free
                    // choices rather than implied by the mode.
                    ApplyCompareMode(criteria, GetCompareFirst(filterInfo));
                    ApplyValueText(criteria, GetValueFirst(filterInfo));
                    ApplyIsAnd(criteria, GetIsAnd(filterInfo));
                    ApplyCompareSecond(criteria, GetCompareSecond(filterInfo));
                    ApplySecondValueText(criteria, GetValueSecond(filterInfo));
                }
                else if (dateMode == TSColumnFilterInfo.enDateMode.Between)
                {
                    // Between keeps its fixed operator pair and restores only the two bounds.
                    ApplyValueText(criteria, GetValueFirst(filterInfo));
                    ApplySecondValueText(criteria, GetValueSecond(filterInfo));
                }
                else
                {
                    // Single-comparison modes carry only the first value.
                    ApplyValueText(criteria, GetValueFirst(filterInfo));
                }
            }

            // The popup is hidden before the dialog opens; nothing in this method shows it again,
            // whether the dialog is confirmed or not.
            HideControl(this);
            // The dialog receives dateValues, the seeded criteria and the column; the user's edits
            // are read back from the same criteria object after OK.
            ColumnFilters.ColumnFilterForm filterForm = new ColumnFilters.ColumnFilterForm(dateValues, criteria, filterColumn);
            try
            {
                if (ShowFormDialog(filterForm) == DialogResult.OK)
                {
                    // A new TSColumnFilterInfo is built rather than updating the old one, and all
                    // five criteria parts are copied into it unconditionally before the modes are
                    // derived below.
                    QuickFilterSortEventArgs args = new QuickFilterSortEventArgs(filterColumn, false, true, false);
                    SetQuickFilterInfo(args, new TSColumnFilterInfo(filterColumn));
                    SetCompareFirst(GetQuickFilterInfo(args), GetAdapterCompareFirst(criteria));
                    SetValueFirst(GetQuickFilterInfo(args), GetAdapterValueFirst(criteria));
                    SetIsAnd(GetQuickFilterInfo(args), GetAdapterIsAnd(criteria));
                    SetCompareSecond(GetQuickFilterInfo(args), GetAdapterCompareSecond(criteria));
                    SetValueSecond(GetQuickFilterInfo(args), GetAdapterValueSecond(criteria));

                    // Modes are derived from which operators are set, a compare value above zero
                    // counting as set. With both set, exactly at-least first and less-than second
                    // is recognised as Between; any other pair, including the reversed one,
                    // becomes Custom.
                    if (GetAdapterCompareFirst(criteria) > 0 && GetAdapterCompareSecond(criteria) > 0)
                    {
                        SetColumnFilterMode(GetQuickFilterInfo(args), TSColumnFilterInfo.enFilterMode.Special);
                        if (GetAdapterCompareFirst(criteria) == TSColumnFilterInfo.enCompareMode.MoreAndEqual
                            && GetAdapterCompareSecond(criteria) == TSColumnFilterInfo.enCompareMode.Less)
                        {
                            SetDateMode(GetQuickFilterInfo(args), TSColumnFilterInfo.enDateMode.Between);
                        }
                        else
                        {
                            SetDateMode(GetQuickFilterInfo(args), TSColumnFilterInfo.enDateMode.Custom);
                        }
                    }
                    else if (GetAdapterCompareFirst(criteria) > 0)
                    {
                        // Only the first operator is set: the date mode mirrors the operator of
                        // the same name, and any other positive compare value falls back to
                        // Custom.
                        SetColumnFilterMode(GetQuickFilterInfo(args), TSColumnFilterInfo.enFilterMode.Special);
                        TSColumnFilterInfo.enCompareMode firstCompare = GetAdapterCompareFirst(criteria);
                        switch (firstCompare)
                        {
                            case TSColumnFilterInfo.enCompareMode.Equal:
                                SetDateMode(GetQuickFilterInfo(args), TSColumnFilterInfo.enDateMode.Equal);
                                break;
                            case TSColumnFilterInfo.enCompareMode.More:
                                SetDateMode(GetQuickFilterInfo(args), TSColumnFilterInfo.enDateMode.More);
                                break;
                            case TSColumnFilterInfo.enCompareMode.MoreAndEqual:
                                SetDateMode(GetQuickFilterInfo(args), TSColumnFilterInfo.enDateMode.MoreAndEqual);
                                break;
                            case TSColumnFilterInfo.enCompareMode.Less:
                                SetDateMode(GetQuickFilterInfo(args), TSColumnFilterInfo.enDateMode.Less);
                                break;
                            case TSColumnFilterInfo.enCompareMode.LessAndEqual:
                                SetDateMode(GetQuickFilterInfo(args), TSColumnFilterInfo.enDateMode.LessAndEqual);
                                break;
                            default:
                                SetDateMode(GetQuickFilterInfo(args), TSColumnFilterInfo.enDateMode.Custom);
                                break;
                        }
                    }
                    else
                    {
                        // No operator set: both modes become Non, and the event is still raised,
                        // carrying these Non modes.
                        SetColumnFilterMode(GetQuickFilterInfo(args), TSColumnFilterInfo.enFilterMode.Non);
                        SetDateMode(GetQuickFilterInfo(args), TSColumnFilterInfo.enDateMode.Non);
                    }

                    RaiseQuickFilterSort(args);
                }
            }
            finally
            {
                // Runs whether the dialog returned OK, was cancelled or the code above threw, so
                // the form is disposed on every path.
                if (filterForm != null)
                {
                    DisposeObject(filterForm);
                }
            }
        }

        /// <summary>
        /// Applies a one-click relative date filter with no dialog. The mode is stored as given and
        /// the range becomes at-least start AND less-than end, both written as yyyy-MM-dd strings,
        /// so each range includes its first day and excludes the day after its last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode dateMode)
        {
            HideControl(this);
            QuickFilterSortEventArgs args = new QuickFilterSortEventArgs(filterColumn, false, true, false);
            SetQuickFilterInfo(args, new TSColumnFilterInfo(filterColumn));
            SetColumnFilterMode(GetQuickFilterInfo(args), TSColumnFilterInfo.enFilterMode.Special);
            SetDateMode(GetQuickFilterInfo(args), dateMode);
            // All bounds below are derived from this single GetToday value, so the start and end
            // of one range agree with each other.
            DateTime today = GetToday();
            DateTime start;
            DateTime end;
            DateTime monthStart;
            switch (dateMode)
            {
                case TSColumnFilterInfo.enDateMode.Today:
                    start = today;
                    end = start.AddDays(1.0);
                    break;
                case TSColumnFilterInfo.enDateMode.Tomorrow:
                    start = today.AddDays(1.0);
                    end = start.AddDays(1.0);
                    break;
                case TSColumnFilterInfo.enDateMode.Yesterday:
                    start = today.AddDays(-1.0);
                    end = start.AddDays(1.0);
                    break;
                case TSColumnFilterInfo.enDateMode.ThisWeek:
                    // DayOfWeek formatted with "d" gives its number, Sunday being 0, so weeks run
                    // Sunday to Sunday. Example: on a Wednesday (3) start is three days back, the
                    // Sunday, and end is seven days later, the next Sunday.
                    start = today.AddDays(-ParseInt(today.DayOfWeek.ToString("d")));
                    end = start.AddDays(7.0);
                    break;
                case TSColumnFilterInfo.enDateMode.NextWeek:
                    // Next and last week shift the same Sunday start by plus or minus seven days,
                    // keeping a seven-day span.
                    start = today.AddDays(-ParseInt(today.DayOfWeek.ToString("d")) + 7);
                    end = start.AddDays(7.0);
                    break;
                case TSColumnFilterInfo.enDateMode.LastWeek:
                    start = today.AddDays(-ParseInt(today.DayOfWeek.ToString("d")) - 7);
                    end = start.AddDays(7.0);
                    break;
                case TSColumnFilterInfo.enDateMode.ThisMonth:
                    // Month ranges start on day 1 and end on day 1 of the following month, so
                    // month length and leap years need no handling; AddMonths rolls the year, so a
                    // December range ends on January 1 of the next year.
                    start = new DateTime(today.Year, today.Month, 1);
                    end = start.AddMonths(1);
                    break;
                case TSColumnFilterInfo.enDateMode.NextMonth:
                    monthStart = new DateTime(today.Year, today.Month, 1);
                    start = monthStart.AddMonths(1);
                    end = start.AddMonths(1);
                    break;
                case TSColumnFilterInfo.enDateMode.LastMonth:
                    monthStart = new DateTime(today.Year, today.Month, 1);
                    start = monthStart.AddMonths(-1);
                    end = start.AddMonths(1);
                    break;
                case TSColumnFilterInfo.enDateMode.Month01:
                    // Named months and quarters always use the current year, never the nearest
                    // past or coming one.
                    start = new DateTime(today.Year, 1, 1);
                    end = new DateTime(today.Year, 2, 1);
                    break;
                case TSColumnFilterInfo.enDateMode.Month02:
                    start = new DateTime(today.Year, 2, 1);
                    end = new DateTime(today.Year, 3, 1);
                    break;
                case TSColumnFilterInfo.enDateMode.Month03:
                    start = new DateTime(today.Year, 3, 1);
                    end = new DateTime(today.Year, 4, 1);
                    break;
                case TSColumnFilterInfo.enDateMode.Month04:
                    start = new DateTime(today.Year, 4, 1);
                    end = new DateTime(today.Year, 5, 1);
                    break;
                case TSColumnFilterInfo.enDateMode.Month05:
                    start = new DateTime(today.Year, 5, 1);
                    end = new DateTime(today.Year, 6, 1);
                    break;
                case TSColumnFilterInfo.enDateMode.Month06:
                    start = new DateTime(today.Year, 6, 1);
                    end = new DateTime(today.Year, 7, 1);
                    break;
                case TSColumnFilterInfo.enDateMode.Month07:
                    start = new DateTime(today.Year, 7, 1);
                    end = new DateTime(today.Year, 8, 1);
                    break;
                case TSColumnFilterInfo.enDateMode.Month08:
                    start = new DateTime(today.Year, 8, 1);
                    end = new DateTime(today.Year, 9, 1);
                    break;
                case TSColumnFilterInfo.enDateMode.Month09:
                    start = new DateTime(today.Year, 9, 1);
                    end = new DateTime(today.Year, 10, 1);
                    break;
                case TSColumnFilterInfo.enDateMode.Month10:
                    start = new DateTime(today.Year, 10, 1);
                    end = new DateTime(today.Year, 11, 1);
                    break;
                case TSColumnFilterInfo.enDateMode.Month11:
                    start = new DateTime(today.Year, 11, 1);
                    end = new DateTime(today.Year, 12, 1);
                    break;
                case TSColumnFilterInfo.enDateMode.Month12:
                    start = new DateTime(today.Year, 12, 1);
                    // Month 13 is not valid for DateTime, so December ends on January 1 of the
                    // next year; Quarter4 does the same.
                    end = new DateTime(today.Year + 1, 1, 1);
                    break;
                case TSColumnFilterInfo.enDateMode.Quarter1:
                    start = new DateTime(today.Year, 1, 1);
                    end = new DateTime(today.Year, 4, 1);
                    break;
                case TSColumnFilterInfo.enDateMode.Quarter2:
                    start = new DateTime(today.Year, 4, 1);
                    end = new DateTime(today.Year, 7, 1);
                    break;
                case TSColumnFilterInfo.enDateMode.Quarter3:
                    start = new DateTime(today.Year, 7, 1);
                    end = new DateTime(today.Year, 10, 1);
                    break;
                case TSColumnFilterInfo.enDateMode.Quarter4:
                    start = new DateTime(today.Year, 10, 1);
                    end = new DateTime(today.Year + 1, 1, 1);
                    break;
                case TSColumnFilterInfo.enDateMode.ThisQuarter:
                case TSColumnFilterInfo.enDateMode.NextQuarter:
                case TSColumnFilterInfo.enDateMode.LastQuarter:
                    // Relative quarters are worked out separately because they can cross a year
                    // boundary.
                    GetQuarterRange(dateMode, out start, out end);
                    break;
                default:
                    // Any other mode, such as a comparison mode, returns here with the popup
                    // already hidden and no event raised.
                    return;
            }

            // Every preset ends with the same at-least/less-than pair, the same shape
            // ApplyDateFilter recognises as Between.
            SetCompareFirst(GetQuickFilterInfo(args), TSColumnFilterInfo.enCompareMode.MoreAndEqual);
            SetValueFirst(GetQuickFilterInfo(args), start.ToString("yyyy-MM-dd"));
            SetIsAnd(GetQuickFilterInfo(args), true);
            SetCompareSecond(GetQuickFilterInfo(args), TSColumnFilterInfo.enCompareMode.Less);
            SetValueSecond(GetQuickFilterInfo(args), end.ToString("yyyy-MM-dd"));
            RaiseQuickFilterSort(args);
        }

        /// <summary>
        /// Returns the [start, end) range of the current, next or previous calendar quarter
        /// relative to GetToday; any mode other than NextQuarter or LastQuarter yields the current
        /// quarter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetQuarterRange(TSColumnFilterInfo.enDateMode dateMode, out DateTime start, out DateTime end)
        {
            DateTime today = GetToday();
            int month = today.Month;
            int quarter = 0;
            int firstMonth = 0;
            // Map the month to its quarter number and that quarter's first month; DateTime.Month
            // is always 1 to 12, so one branch always matches.
            if (month >= 1 && month <= 3)
            {
                quarter = 1;
                firstMonth = 1;
            }
            else if (month >= 4 && month <= 6)
            {
                quarter = 2;
                firstMonth = 4;
            }
            else if (month >= 7 && month <= 9)
            {
                quarter = 3;
                firstMonth = 7;
            }
            else if (month >= 10 && month <= 12)
            {
                quarter = 4;
                firstMonth = 10;
            }

            int yearOffset = 0;
            if (dateMode == TSColumnFilterInfo.enDateMode.NextQuarter)
            {
                // Stepping forward from the fourth quarter wraps to January of the next year;
                // otherwise the first month moves on by three, e.g. month 5 gives quarter 2, first
                // month 4, and NextQuarter first month 7.
                if (quarter == 4)
                {
                    yearOffset = 1;
                    firstMonth = 1;
                }
                else
                {
                    firstMonth += 3;
                }
            }
            else if (dateMode == TSColumnFilterInfo.enDateMode.LastQuarter)
            {
                // Stepping back from the first quarter wraps to October of the previous year.
                // Example: in February, LastQuarter gives start October 1 of last year and end
                // January 1 of this year.
                if (quarter == 1)
                {
                    yearOffset = -1;
                    firstMonth = 10;
                }
                else
                {
                    firstMonth -= 3;
                }
            }

            start = new DateTime(today.Year + yearOffset, firstMonth, 1);
            // AddMonths(3) rolls into the next year for a fourth quarter, so its end is January 1.
            end = start.AddMonths(3);
        }

        /// <summary>
        /// Each click handler below passes its own fixed mode to one of the two filter methods; any
        /// exception is caught and handed to RunCommonRoutine with this popup instead of
        /// propagating out of the event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleEqualClick(object sender, EventArgs e)
        {
            try
            {
                ApplyDateFilter(TSColumnFilterInfo.enDateMode.Equal);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleMoreClick(object sender, EventArgs e)
        {
            try
            {
                ApplyDateFilter(TSColumnFilterInfo.enDateMode.More);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleMoreAndEqualClick(object sender, EventArgs e)
        {
            try
            {
                ApplyDateFilter(TSColumnFilterInfo.enDateMode.MoreAndEqual);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleLessClick(object sender, EventArgs e)
        {
            try
            {
                ApplyDateFilter(TSColumnFilterInfo.enDateMode.Less);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleLessAndEqualClick(object sender, EventArgs e)
        {
            try
            {
                ApplyDateFilter(TSColumnFilterInfo.enDateMode.LessAndEqual);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        /// <summary>
        /// Between opens the dialog with the at-least/less-than operator pair already chosen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleBetweenClick(object sender, EventArgs e)
        {
            try
            {
                ApplyDateFilter(TSColumnFilterInfo.enDateMode.Between);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        /// <summary>
        /// The handlers from here on apply their range at once through ApplyPresetDateFilter, with
        /// no dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleTomorrowClick(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Tomorrow);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleTodayClick(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Today);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleYesterdayClick(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.Yesterday);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleNextWeekClick(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.NextWeek);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        /// <summary>
        /// This week starts on the most recent Sunday, or today when today is Sunday.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleThisWeekClick(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.ThisWeek);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleLastWeekClick(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.LastWeek);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleNextMonthClick(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.NextMonth);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }

        /// <summary>
        /// This month runs from day 1 of the current month up to, but not including, day 1 of the
        /// next.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleThisMonthClick(object sender, EventArgs e)
        {
            try
            {
                ApplyPresetDateFilter(TSColumnFilterInfo.enDateMode.ThisMonth);
            }
            catch (Exception ex)
            {
                RunCommonRoutine(this, ex);
            }
        }
    }
}
