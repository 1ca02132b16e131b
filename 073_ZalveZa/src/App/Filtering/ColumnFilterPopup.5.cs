/*
 * Builds the number and date filters for a column filter popup. Number menu clicks go through
 * try/catch handlers to ApplyNumberFilter, to ApplyAggregateNumberFilter or to a top/bottom
 * dialog, and that dialog turns a count or percent into one threshold comparison over
 * decimalValues. Date filtering fills a criteria object from the column's current filter when the
 * mode matches, shows a dialog that edits it, then rebuilds a TSColumnFilterInfo from the result
 * and works out the date mode from its comparisons. Both paths end by putting a fresh
 * TSColumnFilterInfo for filterColumn into a QuickFilterSortEventArgs and calling
 * RaiseQuickFilterSort, so the filter is delivered through that event.
 */
using System;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace App.Filtering
{
    partial class ColumnFilterPopup : Form
    {
        #region Number
        #region Plugin Methods
        /// <summary>
        /// 处理数值过滤
        /// </summary>
        private void ShowNumberFilterDialog()
        {
            // The criteria object is handed to the dialog and read back after OK, so the dialog is
            // where the user's count, unit and max/min choice get written.
            ColumnFilterSettings.ColumnFilterCriteria criteria = new ColumnFilterSettings.ColumnFilterCriteria();
            TSColumnFilterInfo info = (TSColumnFilterInfo)GetColumnFilterInfo(filterColumn);

            #region Check Max
            // Only a column whose current number mode is MaxTen reuses its saved settings; any
            // other mode starts the dialog at the ten largest items.
            if (GetFilterNumberMode(info) == TSColumnFilterInfo.enNumberMode.MaxTen)
            {
                SetFilterMaxMinType(criteria, GetMaxMinType(info));
                SetFilterMaxItemCount(criteria, GetMaxItemCount(info));
                SetMaxItemType(criteria, GetMaxItemType(info));
            }
            else
            {
                SetFilterMaxMinType(criteria, TSColumnFilterInfo.enMaxMinType.Max);
                SetFilterMaxItemCount(criteria, 10);
                SetMaxItemType(criteria, TSColumnFilterInfo.enMaxItemType.Item);
            }
            #endregion

            using (ColumnFilterUI.ColumnFilterForm numberFrm = new ColumnFilterUI.ColumnFilterForm(decimalValues, criteria, (TSDataGridViewTextBoxColumn)filterColumn))
            {
                if (numberFrm.ShowDialog() == DialogResult.OK)
                {
                    #region Check Distance
                    // itemCount becomes the number of values to keep, from either a plain count or
                    // a percent of all values, then clamped to 1..valueCount. Example: 20 values
                    // at 25 percent gives 20*25/100 = 5; 3 percent gives 60/100 = 0 with integer
                    // division, raised to 1; a count of 10 over 4 values is cut to 4.
                    int valueCount = decimalValues.Count;
                    int itemCount = GetFilterMaxItemCount(criteria);
                    if (GetFilterMaxItemType(criteria) == TSColumnFilterInfo.enMaxItemType.Percent)
                    {
                        itemCount = valueCount * GetFilterMaxItemCount(criteria) / 100;
                    }
                    if (itemCount < 1)
                    {
                        itemCount = 1;
                    }
                    if (itemCount > valueCount)
                    {
                        itemCount = valueCount;
                    }
                    #endregion

                    decimal value;
                    TSColumnFilterInfo.enCompareMode compareMode;
                    // The threshold is read by position: Max takes the element itemCount places
                    // from the end and Min takes the itemCount-th from the start. These are the
                    // Nth largest and Nth smallest only when decimalValues is in ascending order.
                    // Example: 20 ascending values and itemCount 5 give index 15 for Max and index
                    // 4 for Min. Rows equal to the threshold also pass, so ties can let more than
                    // itemCount rows through.
                    if (GetFilterMaxMinType(criteria) == TSColumnFilterInfo.enMaxMinType.Max)
                    {
                        value = decimalValues[valueCount - itemCount];
                        compareMode = TSColumnFilterInfo.enCompareMode.MoreAndEqual;
                    }
                    else
                    {
                        value = decimalValues[itemCount - 1];
                        compareMode = TSColumnFilterInfo.enCompareMode.LessAndEqual;
                    }

                    Hide();

                    // A new TSColumnFilterInfo replaces any earlier one on the event, so the
                    // result is a single comparison: the first slot holds the threshold as text,
                    // and the second is Non with an empty value. Number mode is stored as Non
                    // rather than MaxTen, so the saved filter records the comparison and not the
                    // count or percent.
                    QuickFilterSortEventArgs e = new QuickFilterSortEventArgs((TSDataGridViewTextBoxColumn)filterColumn, false, true, false);
                    SetQuickFilterInfo(e, new TSColumnFilterInfo((TSDataGridViewTextBoxColumn)filterColumn));

                    var filterInfo = GetQuickFilterInfo(e);
                    SetColumnFilterMode(filterInfo, TSColumnFilterInfo.enFilterMode.Special);
                    SetNumberMode(filterInfo, TSColumnFilterInfo.enNumberMode.Non);
                    SetCompareFirst(filterInfo, compareMode);
                    SetValueFirst(filterInfo, value.ToString());
                    SetCompareSecond(filterInfo, TSColumnFilterInfo.enCompareMode.Non);
                    SetValueSecond(filterInfo, "");

                    RaiseQuickFilterSort(e);
                }
            }
        }
        #endregion

        #region Plugin Events
        /// <summary>
        /// Each click handler below passes one mode to a shared routine and forwards any exception
        /// to ForwardToCommonFunction with this form, so an error is not thrown out of the menu
        /// event.
        /// </summary>
        private void ClickEqualFilter(object sender, EventArgs e)
        {
            try
            {
                ApplyNumberFilter(TSColumnFilterInfo.enNumberMode.Equal);
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        private void ClickNotEqualFilter(object sender, EventArgs e)
        {
            try
            {
                ApplyNumberFilter(TSColumnFilterInfo.enNumberMode.NotEqual);
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        private void ClickMoreFilter(object sender, EventArgs e)
        {
            try
            {
                ApplyNumberFilter(TSColumnFilterInfo.enNumberMode.More);
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        private void ClickMoreAndEqualFilter(object sender, EventArgs e)
        {
            try
            {
                ApplyNumberFilter(TSColumnFilterInfo.enNumberMode.MoreAndEqual);
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        private void ClickLessFilter(object sender, EventArgs e)
        {
            try
            {
                ApplyNumberFilter(TSColumnFilterInfo.enNumberMode.Less);
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        private void ClickLessAndEqualFilter(object sender, EventArgs e)
        {
            try
            {
                ApplyNumberFilter(TSColumnFilterInfo.enNumberMode.LessAndEqual);
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        private void ClickBetweenFilter(object sender, EventArgs e)
        {
            try
            {
                ApplyNumberFilter(TSColumnFilterInfo.enNumberMode.Between);
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// Despite its name this opens the top/bottom dialog of ShowNumberFilterDialog; the Custom
        /// number mode is reached through ClickCustomNumberFilter instead.
        /// </summary>
        private void ClickCustomFilter(object sender, EventArgs e)
        {
            try
            {
                ShowNumberFilterDialog();
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// The two average modes go to ApplyAggregateNumberFilter rather than ApplyNumberFilter.
        /// </summary>
        private void ClickMoreThanAverageFilter(object sender, EventArgs e)
        {
            try
            {
                ApplyAggregateNumberFilter(TSColumnFilterInfo.enNumberMode.MoreThanAvg);
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        private void ClickLessThanAverageFilter(object sender, EventArgs e)
        {
            try
            {
                ApplyAggregateNumberFilter(TSColumnFilterInfo.enNumberMode.LessThanAvg);
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        private void ClickCustomNumberFilter(object sender, EventArgs e)
        {
            try
            {
                ApplyNumberFilter(TSColumnFilterInfo.enNumberMode.Custom);
            }
            catch (Exception ex)
            {
                ForwardToCommonFunction(this, ex);
            }
        }

        #endregion
        #endregion

        #region Date
        #region Plugin Methods
        /// <summary>
        /// 处理日期过滤
        /// </summary>
        /// <param name="filterMode"></param>
        private void ApplyDateFilter(TSColumnFilterInfo.enDateMode filterMode)
        {
            // The switch sets the comparison the date dialog opens with. Custom and Equal both
            // start at Equal. Between starts at greater-or-equal for the first bound and strictly
            // less for the second, which is a half-open range. Any mode not listed leaves the
            // criteria at its defaults.
            r.FilterCriteria criteria = new r.FilterCriteria();

            switch (filterMode)
            {
                case TSColumnFilterInfo.enDateMode.Custom:
                case TSColumnFilterInfo.enDateMode.Equal:
                    SetFilterCompare(criteria, TSColumnFilterInfo.enCompareMode.Equal);
                    break;
                case TSColumnFilterInfo.enDateMode.More:
                    SetFilterCompare(criteria, TSColumnFilterInfo.enCompareMode.More);
                    break;
                case TSColumnFilterInfo.enDateMode.MoreAndEqual:
                    SetFilterCompare(criteria, TSColumnFilterInfo.enCompareMode.MoreAndEqual);
                    break;
                case TSColumnFilterInfo.enDateMode.Less:
                    SetFilterCompare(criteria, TSColumnFilterInfo.enCompareMode.Less);
                    break;
                case TSColumnFilterInfo.enDateMode.LessAndEqual:
                    SetFilterCompare(criteria, TSColumnFilterInfo.enCompareMode.LessAndEqual);
                    break;
                case TSColumnFilterInfo.enDateMode.Between:
                    SetFilterCompare(criteria, TSColumnFilterInfo.enCompareMode.MoreAndEqual);
                    SetFilterSecondCompare(criteria, TSColumnFilterInfo.enCompareMode.Less);
                    break;
            }

            // Saved values are copied in only when the column already has a filter in the same
            // date mode, so switching modes opens the dialog without old values. Custom restores
            // both comparisons, both values and the and/or flag; Between restores both values on
            // top of its preset comparisons; the other modes restore only the first value.
            TSColumnFilterInfo info = (TSColumnFilterInfo)GetColumnFilterInfo(filterColumn);
            if (info != null && GetFilterDateMode(info) == filterMode)
            {
                if (filterMode == TSColumnFilterInfo.enDateMode.Custom)
                {
                    SetFilterCompare(criteria, GetCompareFirst(info));
                    SetFilterFirstValue(criteria, GetValueFirst(info));
                    SetFilterIsAnd(criteria, GetIsAnd(info));
                    SetFilterSecondCompare(criteria, GetCompareSecond(info));
                    SetFilterSecondValue(criteria, GetValueSecond(info));
                }
                else if (filterMode == TSColumnFilterInfo.enDateMode.Between)
                {
                    SetFilterFirstValue(criteria, GetValueFirst(info));
                    SetFilterSecondValue(criteria, GetValueSecond(info));
                }
                else
                {
                    SetFilterFirstValue(criteria, GetValueFirst(info));
                }
            }

            // The date dialog is a different form class from the number one and works on
            // dateValues; criteria is read back once it returns OK.
            using (ColumnFilters.ColumnFilterForm dateFrm = new ColumnFilters.ColumnFilterForm(dateValues, criteria, (TSDataGridViewTextBoxColumn)filterColumn))
            {
                if (dateFrm.ShowDialog() == DialogResult.OK)
                {
                    QuickFilterSortEventArgs e = new QuickFilterSortEventArgs((TSDataGridViewTextBoxColumn)filterColumn, false, true, false);
                    SetQuickFilterInfo(e, new TSColumnFilterInfo((TSDataGridViewTextBoxColumn)filterColumn));

                    var filterInfo = GetQuickFilterInfo(e);
                    SetCompareFirst(filterInfo, GetFilterFirstCompare(criteria));
                    SetValueFirst(filterInfo, GetFilterFirstValue(criteria));
                    SetIsAnd(filterInfo, IsFilterAnd(criteria));
                    SetCompareSecond(filterInfo, GetFilterSecondCompare(criteria));
                    SetValueSecond(filterInfo, GetFilterSecondValue(criteria));

                    // The date mode is worked out from the comparisons the dialog returned, tested
                    // with > Non, which relies on Non ordering below every real comparison. When
                    // both slots are set, exactly greater-or-equal then less counts as Between, so
                    // choosing less-or-equal as the second bound gives Custom.
                    if (GetFilterFirstCompare(criteria) > TSColumnFilterInfo.enCompareMode.Non &&
                        GetFilterSecondCompare(criteria) > TSColumnFilterInfo.enCompareMode.Non)
                    {
                        SetColumnFilterMode(filterInfo, TSColumnFilterInfo.enFilterMode.Special);
                        if (GetFilterFirstCompare(criteria) == TSColumnFilterInfo.enCompareMode.MoreAndEqual &&
                            GetFilterSecondCompare(criteria) == TSColumnFilterInfo.enCompareMode.Less)
                        {
                            SetDateMode(filterInfo, TSColumnFilterInfo.enDateMode.Between);
                        }
                        else
                        {
                            SetDateMode(filterInfo, TSColumnFilterInfo.enDateMode.Custom);
                        }
                    }
                    else if (GetFilterFirstCompare(criteria) > TSColumnFilterInfo.enCompareMode.Non)
                    {
                        SetColumnFilterMode(filterInfo, TSColumnFilterInfo.enFilterMode.Special);
                        switch (GetFilterFirstCompare(criteria))
                        {
                            case TSColumnFilterInfo.enCompareMode.Equal:
                                SetDateMode(filterInfo, TSColumnFilterInfo.enDateMode.Equal);
                                break;
                            case TSColumnFilterInfo.enCompareMode.More:
                                SetDateMode(filterInfo, TSColumnFilterInfo.enDateMode.More);
                                break;
                            case TSColumnFilterInfo.enCompareMode.MoreAndEqual:
                                SetDateMode(filterInfo, TSColumnFilterInfo.enDateMode.MoreAndEqual);
                                break;
                            case TSColumnFilterInfo.enCompareMode.Less:
                                SetDateMode(filterInfo, TSColumnFilterInfo.enDateMode.Less);
                                break;
                            case TSColumnFilterInfo.enCompareMode.LessAndEqual:
                                SetDateMode(filterInfo, TSColumnFilterInfo.enDateMode.LessAndEqual);
                                break;
                            default:
                                SetDateMode(filterInfo, TSColumnFilterInfo.enDateMode.Custom);
                                break;
                        }
                    }
                    else
                    {
                        // Reached whenever the first comparison is Non, even if the second is set;
                        // filter mode and date mode are both stored as Non, and the event is still
                        // raised with that info.
                        SetColumnFilterMode(filterInfo, TSColumnFilterInfo.enFilterMode.Non);
                        SetDateMode(filterInfo, TSColumnFilterInfo.enDateMode.Non);
                    }

                    RaiseQuickFilterSort(e);
                }
            }
        }
        #endregion
        #endregion
    }
}
