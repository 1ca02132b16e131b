/*
 * Quick date-filter handlers for a column filter popup. Each click handler passes one date mode to
 * ApplyDateFilter or ApplyDateFilter2 and hands any exception to ForwardToCommonFunction along
 * with the form. ApplyDateFilter2 hides the popup and builds filter arguments for the filter
 * column. It turns the mode into a start date and an exclusive end date, with GetDateRange
 * supplying them for the relative quarter modes. It stores the two bounds as a pair of comparisons
 * and raises the quick-filter event.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace App.Filtering
{
	internal partial class ColumnFilterPopup : Form
	{
		/// <summary>
		/// Builds a half-open range [t, t2) for a relative or fixed calendar period and raises it
		/// as a two-part filter: value &gt;= t AND value &lt; t2. Every range ends at the first day
		/// after the period, so a period's last day is included and the next period's first day is
		/// not.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplyDateFilter2(TSColumnFilterInfo.enDateMode e)
		{
			// The popup is hidden before any mode is checked, so it is also hidden when the
			// default branch returns without raising a filter.
			HideControl(this);
			QuickFilterSortEventArgs e2 = new QuickFilterSortEventArgs((TSDataGridViewTextBoxColumn)this.filterColumn, false, true, false);
			// The later setters reach the filter info through GetQuickFilterInfo(e2), so the fresh
			// info built from the same column is attached to the arguments before them.
			SetQuickFilterInfo(e2, new TSColumnFilterInfo((TSDataGridViewTextBoxColumn)this.filterColumn));
			// The info is marked Special and also keeps the chosen date mode, next to the explicit
			// bounds written after the switch.
			SetColumnFilterMode(GetQuickFilterInfo(e2), TSColumnFilterInfo.enFilterMode.Special);
			SetDateMode(GetQuickFilterInfo(e2), e);

			// Both bounds start as default(DateTime); every case that does not return assigns
			// both, so these defaults never reach the filter.
			DateTime t = default(DateTime);
			DateTime t2 = default(DateTime);
			// All cases work from this one reading of today. The month and quarter cases use only
			// its Year and Month.
			DateTime dateTime = GetToday();

			switch (e)
			{
				// Day modes span one day. For Tomorrow with today the 10th, the range runs from
				// the 11th up to, but not including, the 12th.
				case TSColumnFilterInfo.enDateMode.Tomorrow:
					t = dateTime.AddDays(1.0);
					t2 = t.AddDays(1.0);
					break;
				case TSColumnFilterInfo.enDateMode.Today:
					t = dateTime;
					t2 = t.AddDays(1.0);
					break;
				case TSColumnFilterInfo.enDateMode.Yesterday:
					t = dateTime.AddDays(-1.0);
					t2 = t.AddDays(1.0);
					break;
				case TSColumnFilterInfo.enDateMode.NextWeek:
					// DayOfWeek.ToString("d") gives the enum's decimal value, 0 for Sunday up to 6
					// for Saturday, so subtracting it moves back to the Sunday that starts the
					// week. On a Wednesday (3), ThisWeek runs from today-3 to today+4, NextWeek
					// from today+4, and LastWeek from today-10, each spanning 7 days.
					t = dateTime.AddDays((double)(-(double)ToInt(dateTime.DayOfWeek.ToString("d")) + 7));
					t2 = t.AddDays(7.0);
					break;
				case TSColumnFilterInfo.enDateMode.ThisWeek:
					t = dateTime.AddDays((double)(-(double)ToInt(dateTime.DayOfWeek.ToString("d"))));
					t2 = t.AddDays(7.0);
					break;
				case TSColumnFilterInfo.enDateMode.LastWeek:
					t = dateTime.AddDays((double)(-(double)ToInt(dateTime.DayOfWeek.ToString("d")) - 7));
					t2 = t.AddDays(7.0);
					break;
				case TSColumnFilterInfo.enDateMode.NextMonth:
					// Month modes anchor on the first of the current month, and AddMonths carries
					// the year. In December, NextMonth runs from January 1 of the next year to
					// February 1.
					t = new DateTime(dateTime.Year, dateTime.Month, 1).AddMonths(1);
					t2 = t.AddMonths(1);
					break;
				case TSColumnFilterInfo.enDateMode.ThisMonth:
					t = new DateTime(dateTime.Year, dateTime.Month, 1);
					t2 = t.AddMonths(1);
					break;
				case TSColumnFilterInfo.enDateMode.LastMonth:
					t = new DateTime(dateTime.Year, dateTime.Month, 1).AddMonths(-1);
					t2 = t.AddMonths(1);
					break;
				case TSColumnFilterInfo.enDateMode.NextQuarter:
					// The three relative quarter modes get both bounds from GetDateRange, which
					// handles the wrap across a year boundary.
					this.GetDateRange(e, out t, out t2);
					break;
				case TSColumnFilterInfo.enDateMode.ThisQuarter:
					this.GetDateRange(e, out t, out t2);
					break;
				case TSColumnFilterInfo.enDateMode.LastQuarter:
					this.GetDateRange(e, out t, out t2);
					break;
				case TSColumnFilterInfo.enDateMode.Quarter1:
					// The fixed quarters always use the current year, whatever today's quarter is.
					t = new DateTime(dateTime.Year, 1, 1);
					t2 = new DateTime(dateTime.Year, 4, 1);
					break;
				case TSColumnFilterInfo.enDateMode.Quarter2:
					t = new DateTime(dateTime.Year, 4, 1);
					t2 = new DateTime(dateTime.Year, 7, 1);
					break;
				case TSColumnFilterInfo.enDateMode.Quarter3:
					t = new DateTime(dateTime.Year, 7, 1);
					t2 = new DateTime(dateTime.Year, 10, 1);
					break;
				case TSColumnFilterInfo.enDateMode.Quarter4:
					t = new DateTime(dateTime.Year, 10, 1);
					// The end bound for Quarter4 is January 1 of the following year, because month
					// 13 cannot be built.
					t2 = new DateTime(dateTime.Year + 1, 1, 1);
					break;
				case TSColumnFilterInfo.enDateMode.Month01:
					// Each fixed month covers the first of that month in the current year up to
					// the first of the next month.
					t = new DateTime(dateTime.Year, 1, 1);
					t2 = new DateTime(dateTime.Year, 2, 1);
					break;
				case TSColumnFilterInfo.enDateMode.Month02:
					t = new DateTime(dateTime.Year, 2, 1);
					t2 = new DateTime(dateTime.Year, 3, 1);
					break;
				case TSColumnFilterInfo.enDateMode.Month03:
					t = new DateTime(dateTime.Year, 3, 1);
					t2 = new DateTime(dateTime.Year, 4, 1);
					break;
				case TSColumnFilterInfo.enDateMode.Month04:
					t = new DateTime(dateTime.Year, 4, 1);
					t2 = new DateTime(dateTime.Year, 5, 1);
					break;
				case TSColumnFilterInfo.enDateMode.Month05:
					t = new DateTime(dateTime.Year, 5, 1);
					t2 = new DateTime(dateTime.Year, 6, 1);
					break;
				case TSColumnFilterInfo.enDateMode.Month06:
					t = new DateTime(dateTime.Year, 6, 1);
					t2 = new DateTime(dateTime.Year, 7, 1);
					break;
				case TSColumnFilterInfo.enDateMode.Month07:
					t = new DateTime(dateTime.Year, 7, 1);
					t2 = new DateTime(dateTime.Year, 8, 1);
					break;
				case TSColumnFilterInfo.enDateMode.Month08:
					t = new DateTime(dateTime.Year, 8, 1);
					t2 = new DateTime(dateTime.Year, 9, 1);
					break;
				case TSColumnFilterInfo.enDateMode.Month09:
					t = new DateTime(dateTime.Year, 9, 1);
					t2 = new DateTime(dateTime.Year, 10, 1);
					break;
				case TSColumnFilterInfo.enDateMode.Month10:
					t = new DateTime(dateTime.Year, 10, 1);
					t2 = new DateTime(dateTime.Year, 11, 1);
					break;
				case TSColumnFilterInfo.enDateMode.Month11:
					t = new DateTime(dateTime.Year, 11, 1);
					t2 = new DateTime(dateTime.Year, 12, 1);
					break;
				case TSColumnFilterInfo.enDateMode.Month12:
					t = new DateTime(dateTime.Year, 12, 1);
					// Month12 also ends on January 1 of the following year.
					t2 = new DateTime(dateTime.Year + 1, 1, 1);
					break;
				default:
					// Any other mode, for example Equal or Between, returns here without setting
					// comparisons or raising the event.
					return;
			}

			// The first condition is inclusive and the second exclusive. IsAnd joins them so a
			// value must fall inside the range.
			SetCompareFirst(GetQuickFilterInfo(e2), TSColumnFilterInfo.enCompareMode.MoreAndEqual);
			// Both bounds are written as date-only text in yyyy-MM-dd form, with literal hyphens
			// in the pattern.
			SetValueFirst(GetQuickFilterInfo(e2), t.ToString("yyyy-MM-dd"));
			SetIsAnd(GetQuickFilterInfo(e2), true);
			SetCompareSecond(GetQuickFilterInfo(e2), TSColumnFilterInfo.enCompareMode.Less);
			SetValueSecond(GetQuickFilterInfo(e2), t2.ToString("yyyy-MM-dd"));
			// The filter is raised only after both comparisons, both values and the AND join are
			// set on the info.
			this.RaiseQuickFilterSort(e2);
		}

		/// <summary>
		/// Works out the bounds of the quarter holding today, or the quarter just after or just
		/// before it. The start is always the first day of a quarter's first month, and the end is
		/// three months later.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void GetDateRange(TSColumnFilterInfo.enDateMode e, out DateTime startTime, out DateTime endTime)
		{
			DateTime now = GetToday();
			int month = now.Month;
			int quarter = 0;
			int startMonth = 0;
			int yearOffset = 0;

			// Month is always 1 to 12, so exactly one branch assigns the quarter number and its
			// first month: 1, 4, 7 or 10.
			if (month >= 1 && month <= 3)
			{
				quarter = 1;
				startMonth = 1;
			}
			else if (month >= 4 && month <= 6)
			{
				quarter = 2;
				startMonth = 4;
			}
			else if (month >= 7 && month <= 9)
			{
				quarter = 3;
				startMonth = 7;
			}
			else if (month >= 10 && month <= 12)
			{
				quarter = 4;
				startMonth = 10;
			}

			// NextQuarter adds three months unless today is in Q4, where it moves to January of
			// the next year. ThisQuarter matches neither branch and keeps the current quarter.
			if (e == TSColumnFilterInfo.enDateMode.NextQuarter)
			{
				if (quarter == 4)
				{
					yearOffset = 1;
					startMonth = 1;
				}
				else
				{
					startMonth += 3;
				}
			}
			else if (e == TSColumnFilterInfo.enDateMode.LastQuarter)
			{
				// LastQuarter subtracts three months unless today is in Q1, where it moves to
				// October of the previous year. With today in February, the range is October 1 of
				// last year to January 1 of this year.
				if (quarter == 1)
				{
					yearOffset = -1;
					startMonth = 10;
				}
				else
				{
					startMonth -= 3;
				}
			}

			// With today in November and NextQuarter, yearOffset is 1 and startMonth is 1, giving
			// January 1 next year to April 1 next year.
			startTime = new DateTime(now.Year + yearOffset, startMonth, 1);
			endTime = startTime.AddMonths(3);
		}

		/// <summary>
		/// The comparison handlers (Equal, More, MoreAndEqual, Less, LessAndEqual, Between) and
		/// Custom go to ApplyDateFilter instead of ApplyDateFilter2. Each catches any exception and
		/// passes it to ForwardToCommonFunction with this form, so a failure does not leave the
		/// click handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleEqualClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter(TSColumnFilterInfo.enDateMode.Equal);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleMoreClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter(TSColumnFilterInfo.enDateMode.More);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleMoreAndEqualClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter(TSColumnFilterInfo.enDateMode.MoreAndEqual);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleLessClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter(TSColumnFilterInfo.enDateMode.Less);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleLessAndEqualClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter(TSColumnFilterInfo.enDateMode.LessAndEqual);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleBetweenClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter(TSColumnFilterInfo.enDateMode.Between);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		/// <summary>
		/// The period handlers from here to Month12 call ApplyDateFilter2 with the matching mode
		/// and use the same catch-and-forward wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleTomorrowClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Tomorrow);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleTodayClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Today);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleYesterdayClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Yesterday);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleNextWeekClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.NextWeek);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleThisWeekClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.ThisWeek);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleLastWeekClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.LastWeek);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleNextMonthClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.NextMonth);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleThisMonthClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.ThisMonth);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleLastMonthClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.LastMonth);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		/// <summary>
		/// The relative quarter modes are resolved inside ApplyDateFilter2 through GetDateRange,
		/// based on today's month.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleNextQuarterClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.NextQuarter);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleThisQuarterClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.ThisQuarter);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleLastQuarterClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.LastQuarter);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		/// <summary>
		/// The fixed Quarter1 to Quarter4 modes always refer to the current calendar year.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleQuarter1Click(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Quarter1);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleQuarter2Click(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Quarter2);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleQuarter3Click(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Quarter3);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleQuarter4Click(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Quarter4);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		/// <summary>
		/// Month01 to Month12 each filter one whole month of the current year.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleMonth01Click(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Month01);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleMonth02Click(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Month02);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleMonth03Click(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Month03);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleMonth04Click(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Month04);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleMonth05Click(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Month05);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleMonth06Click(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Month06);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleMonth07Click(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Month07);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleMonth08Click(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Month08);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleMonth09Click(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Month09);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleMonth10Click(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Month10);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleMonth11Click(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Month11);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleMonth12Click(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter2(TSColumnFilterInfo.enDateMode.Month12);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}

		/// <summary>
		/// Custom goes to ApplyDateFilter, like the comparison modes, rather than to the date-range
		/// builder.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleCustomClick(object sender, EventArgs e)
		{
			try
			{
				this.ApplyDateFilter(TSColumnFilterInfo.enDateMode.Custom);
			}
			catch (Exception ex)
			{
				ForwardToCommonFunction(this, ex);
			}
		}
	}
}
