/*
 * Turns a chosen text or number filter on a grid column into a quick filter request. A click
 * handler passes one text mode to ApplyTextFilter. That method, or ApplyNumberFilter for numbers,
 * presets a FilterCriteria from the mode and copies in the column's stored filter values when that
 * filter is in the same mode. It then shows ColumnFilterForm over textValues or decimalValues. On
 * OK, the criteria are copied into a new TSColumnFilterInfo inside QuickFilterSortEventArgs, the
 * modes are derived back from the compare settings, and the event is raised.
 * ApplyAggregateNumberFilter skips the dialog and filters against the average of decimalValues.
 */
#region Using directives

using System;
using System.Windows.Forms;
using ColumnFilters;
using ZalveZa.UIControl;

#endregion Using directives

namespace App
{
    namespace Filtering
    {
        internal partial class ColumnFilterPopup : System.Windows.Forms.Form
        {
            /// <summary>
            /// Runs the whole text round trip for one mode: preset, prefill, dialog, and on OK
            /// rebuild the filter info and raise the event. If the dialog returns anything but OK,
            /// no event is raised.
            /// </summary>
            private void ApplyTextFilter(TSColumnFilterInfo.enTextMode e)
            {
                r.FilterCriteria t_Criteria;

                // A new criteria object on every call, so settings from an earlier dialog cannot
                // carry into this one; fields not set below keep the defaults FilterCriteria gives
                // them.
                t_Criteria = new r.FilterCriteria();

                // Custom gets no preset, so the dialog opens without a fixed comparison. A mode
                // with no case in the switch, such as Non, is likewise left unset.
                if (e != TSColumnFilterInfo.enTextMode.Custom)
                {
                    // Each preset text mode maps to the compare mode of the same name. Only the
                    // first compare is set, so a preset text filter starts as a one-condition
                    // filter.
                    switch (e)
                    {
                        case TSColumnFilterInfo.enTextMode.Include:
                            SetFilterCompare(t_Criteria, TSColumnFilterInfo.enCompareMode.Include);
                            break;
                        case TSColumnFilterInfo.enTextMode.Equal:
                            SetFilterCompare(t_Criteria, TSColumnFilterInfo.enCompareMode.Equal);
                            break;
                        case TSColumnFilterInfo.enTextMode.NotInclude:
                            SetFilterCompare(t_Criteria, TSColumnFilterInfo.enCompareMode.NotInclude);
                            break;
                        case TSColumnFilterInfo.enTextMode.Start:
                            SetFilterCompare(t_Criteria, TSColumnFilterInfo.enCompareMode.Start);
                            break;
                        case TSColumnFilterInfo.enTextMode.End:
                            SetFilterCompare(t_Criteria, TSColumnFilterInfo.enCompareMode.End);
                            break;
                        case TSColumnFilterInfo.enTextMode.NotEqual:
                            SetFilterCompare(t_Criteria, TSColumnFilterInfo.enCompareMode.NotEqual);
                            break;
                    }
                }

                // Filter info already stored for the column. A null result means there is nothing
                // to prefill, and the check below skips that step.
                TSColumnFilterInfo t_P_Info = (TSColumnFilterInfo)GetColumnFilterInfo(this.filterColumn);

                // Stored values are reused only when the stored filter has the same text mode.
                // Switching from Equal to Start, for example, opens the dialog without the value
                // typed for Equal.
                if (t_P_Info != null && GetFilterTextMode(t_P_Info) == e)
                {
                    // Custom restores both conditions and the and/or flag, since the user may have
                    // set all of them. A preset mode restores only the first value, because its
                    // comparison was already fixed above.
                    if (e == TSColumnFilterInfo.enTextMode.Custom)
                    {
                        SetFilterCompare(t_Criteria, GetCompareFirst(t_P_Info));
                        SetFilterFirstValue(t_Criteria, GetValueFirst(t_P_Info));
                        SetFilterIsAnd(t_Criteria, GetIsAnd(t_P_Info));
                        SetFilterSecondCompare(t_Criteria, GetCompareSecond(t_P_Info));
                        SetFilterSecondValue(t_Criteria, GetValueSecond(t_P_Info));
                    }
                    else
                    {
                        SetFilterFirstValue(t_Criteria, GetValueFirst(t_P_Info));
                    }
                }

                // After OK the results are read from t_Criteria, the same object handed to the
                // dialog. The using block disposes the form however the dialog closes.
                using (ColumnFilterForm t_Dialog = new ColumnFilterForm(textValues, t_Criteria, (TSDataGridViewTextBoxColumn)filterColumn))
                {
                    if (t_Dialog.ShowDialog() == DialogResult.OK)
                    {
                        // The filter info raised here is built from scratch, not from t_P_Info.
                        // What the dialog left in t_Criteria is all that carries over.
                        QuickFilterSortEventArgs t_QFSE = new QuickFilterSortEventArgs((TSDataGridViewTextBoxColumn)filterColumn, false, true, false);

                        SetQuickFilterInfo(t_QFSE, new TSColumnFilterInfo((TSDataGridViewTextBoxColumn)filterColumn));

                        object t_Info;

                        t_Info = GetQuickFilterInfo(t_QFSE);

                        // All five settings are copied before the modes are worked out. The second
                        // compare and value are therefore stored even when the branches below end
                        // up treating the filter as a single condition or as none.
                        SetCompareFirst(t_Info, GetFilterFirstCompare(t_Criteria));
                        SetValueFirst(t_Info, GetFilterFirstValue(t_Criteria));
                        SetIsAnd(t_Info, IsFilterAnd(t_Criteria));
                        SetCompareSecond(t_Info, GetFilterSecondCompare(t_Criteria));
                        SetValueSecond(t_Info, GetFilterSecondValue(t_Criteria));

                        // A compare mode above zero counts as set. Two set conditions always map
                        // to Custom, because no preset text mode holds two. Start AND End, for
                        // example, becomes Custom even though each has its own mode alone.
                        if (GetFilterFirstCompare(t_Criteria) > 0 && GetFilterSecondCompare(t_Criteria) > 0)
                        {
                            SetColumnFilterMode(t_Info, TSColumnFilterInfo.enFilterMode.Special);
                            SetTextMode(t_Info, TSColumnFilterInfo.enTextMode.Custom);
                        }
                        else if (GetFilterFirstCompare(t_Criteria) > 0)
                        {
                            SetColumnFilterMode(t_Info, TSColumnFilterInfo.enFilterMode.Special);

                            // A single condition maps to the text mode of the same name. NotStart,
                            // NotEnd and any unlisted compare have no preset text mode, so they
                            // become Custom. Clicking Custom next time then prefills both
                            // conditions from the stored filter.
                            switch (GetFilterFirstCompare(t_Criteria))
                            {
                                case TSColumnFilterInfo.enCompareMode.Equal:
                                    SetTextMode(t_Info, TSColumnFilterInfo.enTextMode.Equal);
                                    break;
                                case TSColumnFilterInfo.enCompareMode.NotEqual:
                                    SetTextMode(t_Info, TSColumnFilterInfo.enTextMode.NotEqual);
                                    break;
                                case TSColumnFilterInfo.enCompareMode.Start:
                                    SetTextMode(t_Info, TSColumnFilterInfo.enTextMode.Start);
                                    break;
                                case TSColumnFilterInfo.enCompareMode.NotStart:
                                    SetTextMode(t_Info, TSColumnFilterInfo.enTextMode.Custom);
                                    break;
                                case TSColumnFilterInfo.enCompareMode.End:
                                    SetTextMode(t_Info, TSColumnFilterInfo.enTextMode.End);
                                    break;
                                case TSColumnFilterInfo.enCompareMode.NotEnd:
                                    SetTextMode(t_Info, TSColumnFilterInfo.enTextMode.Custom);
                                    break;
                                case TSColumnFilterInfo.enCompareMode.Include:
                                    SetTextMode(t_Info, TSColumnFilterInfo.enTextMode.Include);
                                    break;
                                case TSColumnFilterInfo.enCompareMode.NotInclude:
                                    SetTextMode(t_Info, TSColumnFilterInfo.enTextMode.NotInclude);
                                    break;
                                default:
                                    SetTextMode(t_Info, TSColumnFilterInfo.enTextMode.Custom);
                                    break;
                            }
                        }
                        else
                        {
                            // With no first condition the filter is cleared and both modes become
                            // Non. This holds even if the dialog set only a second condition,
                            // whose compare and value were already copied above.
                            SetColumnFilterMode(t_Info, TSColumnFilterInfo.enFilterMode.Non);
                            SetTextMode(t_Info, TSColumnFilterInfo.enTextMode.Non);
                        }

                        // The event is raised only after the filter info is fully filled in, so
                        // its receivers see the final modes and values.
                        RaiseQuickFilterSort(t_QFSE);
                    }
                }
            }

            /// <summary>
            /// Every click handler below follows this pattern: run the filter for one fixed mode
            /// and pass any exception to ForwardToCommonFunction, including one from the dialog or
            /// from event receivers, so none escapes the click event.
            /// </summary>
            private void OnTextEqualClick(object sender, EventArgs e)
            {
                try
                {
                    ApplyTextFilter(TSColumnFilterInfo.enTextMode.Equal);
                }
                catch (Exception ex)
                {
                    ForwardToCommonFunction(this, ex);
                }
            }

            private void OnTextNotEqualClick(object sender, EventArgs e)
            {
                try
                {
                    ApplyTextFilter(TSColumnFilterInfo.enTextMode.NotEqual);
                }
                catch (Exception ex)
                {
                    ForwardToCommonFunction(this, ex);
                }
            }

            private void OnTextStartClick(object sender, EventArgs e)
            {
                try
                {
                    ApplyTextFilter(TSColumnFilterInfo.enTextMode.Start);
                }
                catch (Exception ex)
                {
                    ForwardToCommonFunction(this, ex);
                }
            }

            private void OnTextEndClick(object sender, EventArgs e)
            {
                try
                {
                    ApplyTextFilter(TSColumnFilterInfo.enTextMode.End);
                }
                catch (Exception ex)
                {
                    ForwardToCommonFunction(this, ex);
                }
            }

            private void OnTextIncludeClick(object sender, EventArgs e)
            {
                try
                {
                    ApplyTextFilter(TSColumnFilterInfo.enTextMode.Include);
                }
                catch (Exception ex)
                {
                    ForwardToCommonFunction(this, ex);
                }
            }

            private void OnTextNotIncludeClick(object sender, EventArgs e)
            {
                try
                {
                    ApplyTextFilter(TSColumnFilterInfo.enTextMode.NotInclude);
                }
                catch (Exception ex)
                {
                    ForwardToCommonFunction(this, ex);
                }
            }

            /// <summary>
            /// Custom prefills only when the stored filter is already Custom. Otherwise the dialog
            /// opens with no comparison chosen.
            /// </summary>
            private void OnTextCustomClick(object sender, EventArgs e)
            {
                try
                {
                    ApplyTextFilter(TSColumnFilterInfo.enTextMode.Custom);
                }
                catch (Exception ex)
                {
                    ForwardToCommonFunction(this, ex);
                }
            }

            /// <summary>
            /// Same round trip as ApplyTextFilter, but over decimalValues and number modes. It adds
            /// Between as a preset with two conditions.
            /// </summary>
            private void ApplyNumberFilter(TSColumnFilterInfo.enNumberMode e)
            {
                r.FilterCriteria t_Criteria;

                t_Criteria = new r.FilterCriteria();

                if (e != TSColumnFilterInfo.enNumberMode.Custom)
                {
                    switch (e)
                    {
                        // A number mode with no case here, such as Custom, leaves the compare
                        // unset.
                        case TSColumnFilterInfo.enNumberMode.NotEqual:
                            SetFilterCompare(t_Criteria, TSColumnFilterInfo.enCompareMode.NotEqual);
                            break;
                        // Between is the one preset with two conditions: an inclusive lower and
                        // upper bound. A range of 10 to 20 keeps 10, 15 and 20. The and/or flag is
                        // not set here, so it keeps the FilterCriteria default unless the dialog
                        // changes it.
                        case TSColumnFilterInfo.enNumberMode.Between:
                            SetFilterCompare(t_Criteria, TSColumnFilterInfo.enCompareMode.MoreAndEqual);
                            SetFilterSecondCompare(t_Criteria, TSColumnFilterInfo.enCompareMode.LessAndEqual);
                            break;
                        case TSColumnFilterInfo.enNumberMode.MoreAndEqual:
                            SetFilterCompare(t_Criteria, TSColumnFilterInfo.enCompareMode.MoreAndEqual);
                            break;
                        case TSColumnFilterInfo.enNumberMode.More:
                            SetFilterCompare(t_Criteria, TSColumnFilterInfo.enCompareMode.More);
                            break;
                        case TSColumnFilterInfo.enNumberMode.Equal:
                            SetFilterCompare(t_Criteria, TSColumnFilterInfo.enCompareMode.Equal);
                            break;
                        case TSColumnFilterInfo.enNumberMode.LessAndEqual:
                            SetFilterCompare(t_Criteria, TSColumnFilterInfo.enCompareMode.LessAndEqual);
                            break;
                        case TSColumnFilterInfo.enNumberMode.Less:
                            SetFilterCompare(t_Criteria, TSColumnFilterInfo.enCompareMode.Less);
                            break;
                    }
                }

                TSColumnFilterInfo t_P_Info = (TSColumnFilterInfo)GetColumnFilterInfo(this.filterColumn);

                // As with text, stored values are reused only when the stored number mode matches
                // the requested one.
                if (t_P_Info != null && GetFilterNumberMode(t_P_Info) == e)
                {
                    if (e == TSColumnFilterInfo.enNumberMode.Custom)
                    {
                        SetFilterCompare(t_Criteria, GetCompareFirst(t_P_Info));
                        SetFilterFirstValue(t_Criteria, GetValueFirst(t_P_Info));
                        SetFilterIsAnd(t_Criteria, GetIsAnd(t_P_Info));
                        SetFilterSecondCompare(t_Criteria, GetCompareSecond(t_P_Info));
                        SetFilterSecondValue(t_Criteria, GetValueSecond(t_P_Info));
                    }
                    else if (e == TSColumnFilterInfo.enNumberMode.Between)
                    {
                        SetFilterFirstValue(t_Criteria, GetValueFirst(t_P_Info));
                        SetFilterSecondValue(t_Criteria, GetValueSecond(t_P_Info));
                    }
                    else
                    {
                        SetFilterFirstValue(t_Criteria, GetValueFirst(t_P_Info));
                    }
                }

                // The number dialog is given decimalValues where the text dialog is given
                // textValues.
                using (ColumnFilterForm t_Dialog = new ColumnFilterForm(decimalValues, t_Criteria, (TSDataGridViewTextBoxColumn)filterColumn))
                {
                    if (t_Dialog.ShowDialog() == DialogResult.OK)
                    {
                        QuickFilterSortEventArgs t_QFSE = new QuickFilterSortEventArgs((TSDataGridViewTextBoxColumn)filterColumn, false, true, false);

                        SetQuickFilterInfo(t_QFSE, new TSColumnFilterInfo((TSDataGridViewTextBoxColumn)filterColumn));

                        object t_Info;

                        t_Info = GetQuickFilterInfo(t_QFSE);

                        SetCompareFirst(t_Info, GetFilterFirstCompare(t_Criteria));
                        SetValueFirst(t_Info, GetFilterFirstValue(t_Criteria));
                        SetIsAnd(t_Info, IsFilterAnd(t_Criteria));
                        SetCompareSecond(t_Info, GetFilterSecondCompare(t_Criteria));
                        SetValueSecond(t_Info, GetFilterSecondValue(t_Criteria));

                        // Two set conditions map back to Between only for the exact pair
                        // MoreAndEqual first and LessAndEqual second. More with Less, or the same
                        // pair in reverse order, becomes Custom. The and/or flag plays no part in
                        // this choice.
                        if (GetFilterFirstCompare(t_Criteria) > 0 && GetFilterSecondCompare(t_Criteria) > 0)
                        {
                            SetColumnFilterMode(t_Info, TSColumnFilterInfo.enFilterMode.Special);

                            if (GetFilterFirstCompare(t_Criteria) == TSColumnFilterInfo.enCompareMode.MoreAndEqual && GetFilterSecondCompare(t_Criteria) == TSColumnFilterInfo.enCompareMode.LessAndEqual)
                            {
                                SetNumberMode(t_Info, TSColumnFilterInfo.enNumberMode.Between);
                            }
                            else
                            {
                                SetNumberMode(t_Info, TSColumnFilterInfo.enNumberMode.Custom);
                            }
                        }
                        else if (GetFilterFirstCompare(t_Criteria) > 0)
                        {
                            SetColumnFilterMode(t_Info, TSColumnFilterInfo.enFilterMode.Special);

                            // A single condition maps to the number mode of the same name. Any
                            // other compare, such as Include, falls to Custom.
                            switch (GetFilterFirstCompare(t_Criteria))
                            {
                                case TSColumnFilterInfo.enCompareMode.Equal:
                                    SetNumberMode(t_Info, TSColumnFilterInfo.enNumberMode.Equal);
                                    break;
                                case TSColumnFilterInfo.enCompareMode.NotEqual:
                                    SetNumberMode(t_Info, TSColumnFilterInfo.enNumberMode.NotEqual);
                                    break;
                                case TSColumnFilterInfo.enCompareMode.More:
                                    SetNumberMode(t_Info, TSColumnFilterInfo.enNumberMode.More);
                                    break;
                                case TSColumnFilterInfo.enCompareMode.MoreAndEqual:
                                    SetNumberMode(t_Info, TSColumnFilterInfo.enNumberMode.MoreAndEqual);
                                    break;
                                case TSColumnFilterInfo.enCompareMode.Less:
                                    SetNumberMode(t_Info, TSColumnFilterInfo.enNumberMode.Less);
                                    break;
                                case TSColumnFilterInfo.enCompareMode.LessAndEqual:
                                    SetNumberMode(t_Info, TSColumnFilterInfo.enNumberMode.LessAndEqual);
                                    break;
                                default:
                                    SetNumberMode(t_Info, TSColumnFilterInfo.enNumberMode.Custom);
                                    break;
                            }
                        }
                        else
                        {
                            // With no first condition the number filter is cleared, as in the text
                            // path.
                            SetColumnFilterMode(t_Info, TSColumnFilterInfo.enFilterMode.Non);
                            SetNumberMode(t_Info, TSColumnFilterInfo.enNumberMode.Non);
                        }

                        RaiseQuickFilterSort(t_QFSE);
                    }
                }
            }

            /// <summary>
            /// Filters the column against the mean of decimalValues without opening the dialog. The
            /// e passed in is stored as the number mode unchanged.
            /// </summary>
            private void ApplyAggregateNumberFilter(TSColumnFilterInfo.enNumberMode e)
            {
                // Decimal addition throws OverflowException if the running total leaves the
                // decimal range, and nothing in this method catches it.
                decimal t_Sum = 0m;
                int t_Count = decimalValues.Count;
                TSColumnFilterInfo.enCompareMode t_Compare;

                foreach (decimal t_Value in decimalValues)
                {
                    t_Sum = t_Sum + t_Value;
                }

                // Decimal division keeps up to 28 significant digits: values 1, 2 and 7 give sum
                // 10, count 3, average 3.3333333333333333333333333333.
                // With no values there is no average to compare against, so the pop-up just closes.
                if (t_Count == 0)
                {
                    HideControl(this);
                    return;
                }

                // t_Count is at least 1 here because of the check above, so this division cannot
                // be by zero.
                decimal t_Average = t_Sum / t_Count;

                // Only MoreThanAvg gives More; any other mode passed in gives Less. Both tests are
                // strict, so values equal to the average pass neither. With values 1, 2 and 7,
                // More keeps 7 and Less keeps 1 and 2.
                if (e == TSColumnFilterInfo.enNumberMode.MoreThanAvg)
                {
                    t_Compare = TSColumnFilterInfo.enCompareMode.More;
                }
                else
                {
                    t_Compare = TSColumnFilterInfo.enCompareMode.Less;
                }

                // The pop-up is hidden before the event is raised.
                HideControl(this);

                QuickFilterSortEventArgs t_QFSE = new QuickFilterSortEventArgs((TSDataGridViewTextBoxColumn)filterColumn, false, true, false);

                SetQuickFilterInfo(t_QFSE, new TSColumnFilterInfo((TSDataGridViewTextBoxColumn)filterColumn));

                object t_Info;

                t_Info = GetQuickFilterInfo(t_QFSE);

                // Filter mode is always Special here, since a filter against the average always
                // has one set condition.
                SetColumnFilterMode(t_Info, TSColumnFilterInfo.enFilterMode.Special);
                SetNumberMode(t_Info, e);
                SetCompareFirst(t_Info, t_Compare);
                // The average is stored as text through decimal.ToString(). That uses the current
                // culture's decimal separator and keeps full precision, for example
                // 3.3333333333333333333333333333.
                SetValueFirst(t_Info, t_Average.ToString());
                // A second compare of Non and an empty second value make this a single-condition
                // filter. IsAnd is not set on this path.
                SetCompareSecond(t_Info, TSColumnFilterInfo.enCompareMode.Non);
                SetValueSecond(t_Info, "");

                RaiseQuickFilterSort(t_QFSE);
            }
        }
    }
}
