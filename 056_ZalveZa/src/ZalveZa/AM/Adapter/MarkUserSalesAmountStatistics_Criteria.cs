/*
 * Criteria panel for the mark user sales amount statistics. Once the base has created its editors,
 * it looks up the StatisticsBy, BillDate and BillDateTo editors by name and hooks the StatisticsBy
 * selection change. When the query criteria are prepared, it reads a begin and end date from the
 * two date editors and passes them to the result grid, a ColumnLayoutGrid, to configure its month
 * columns. OnEditorCreated must run before the handler or PrepareCriteria so that the editor
 * fields are set.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ResultGridViews;

namespace ZalveZa.AM.Adapter
{
    public partial class MarkUserSalesAmountStatistics_Criteria : AdapterCriteriaGrid
    {
        public MarkUserSalesAmountStatistics_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        #region 重载

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            // Any of these fields stays null when GetEditor finds no editor of that name;
            // PrepareCriteria checks for null before using the date editors.
            this.StatisticsByEditor = (ITSEditor)this.GetEditor("StatisticsBy");
            this.BillDateEditor = (ITSEditor)this.GetEditor("BillDate");
            this.BillDateToEditor = (ITSEditor)this.GetEditor("BillDateTo");

            if (this.StatisticsByEditor != null)
            {
                // The handler is attached only when the StatisticsBy editor exists.
                this.StatisticsByEditor.SelectedIndexChanged += new EventHandler(StatisticsByEditor_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Whatever the selection (empty, 0, 1 to 4 or any other value), each branch clears the
        /// BillDate caption and moves focus to that editor.
        /// </summary>
        private void StatisticsByEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // DBNull is tested first because Convert.ToInt32 throws on DBNull.Value.
                if ((this.StatisticsByEditor.Value4DB == DBNull.Value)
                    || (Convert.ToInt32(this.StatisticsByEditor.Value4DB) == 0))
                {
                    this.BillDateEditor.Caption = "";
                    this.BillDateEditor.Focus();
                }
                else
                {
                    switch (Convert.ToInt32(this.StatisticsByEditor.Value4DB))
                    {
                        case 1:
                            this.BillDateEditor.Caption = "";
                            this.BillDateEditor.Focus();
                            break;

                        case 2:
                            this.BillDateEditor.Caption = "";
                            this.BillDateEditor.Focus();
                            break;

                        case 3:
                            this.BillDateEditor.Caption = "";
                            this.BillDateEditor.Focus();
                            break;

                        case 4:
                            this.BillDateEditor.Caption = "";
                            this.BillDateEditor.Focus();
                            break;

                        default:
                            this.BillDateEditor.Caption = "";
                            this.BillDateEditor.Focus();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed conversion of the selected value, goes to
                // WinFunction.DealWithError instead of leaving the event handler.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The base fills both out strings; this override adds no criteria text and only sets up
        /// the month columns of the result grid from the date range.
        /// </summary>
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);

            // Without entered dates the range runs from today to yesterday, so the end falls one
            // day before the start: on day N, the begin is day N and the end is day N-1.
            DateTime beginDate = DateTime.Today;
            DateTime endDate = DateTime.Today.AddDays(-1);
            // Each bound replaces its default only when its editor exists and holds a value other
            // than DBNull.
            if ((this.BillDateEditor != null) && (DBNull.Value != this.BillDateEditor.Value4DB))
            {
                beginDate = Convert.ToDateTime(this.BillDateEditor.Value4DB);
            }
            if ((this.BillDateToEditor != null) && (DBNull.Value != this.BillDateToEditor.Value4DB))
            {
                endDate = Convert.ToDateTime(this.BillDateToEditor.Value4DB);
            }

            (this.Presentation.AdapterResult as ColumnLayoutGrid).ConfigureMonthColumns(beginDate, endDate);
        }

        #endregion
    }
}
