/*
 * Criteria panel for the monthly report: it looks up four editors after they are created and
 * reacts to the statistics-by selector. When criteria are prepared, it reads the date range and
 * the sum choice and passes them to the result adapter's BuildMonthColumns. OnEditorCreated must
 * run before the handler or PrepareCriteria, because it is the only place the editor fields are
 * set. PrepareCriteria checks each editor for null before reading it.
 */
using System;

using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.AM.Adapter
{
    public partial class CustomRegionAreaAndAmount4Month_Criteria : AdapterCriteriaGrid
    {
        /// <summary>
        /// Stays null until OnEditorCreated assigns it.
        /// </summary>
        private ITSEditor billDateEditor;
        private ITSEditor billDateToEditor;
        private ITSEditor statisticsDateByEditor;
        private ITSEditor field4StatisticsSumEditor;

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            billDateEditor = GetEditor(@"BillDate");
            billDateToEditor = GetEditor(@"BillDateTo");
            statisticsDateByEditor = GetEditor("StatisticsDateBy");
            field4StatisticsSumEditor = GetEditor(@"Field4StatisticsSum");

            if (statisticsDateByEditor != null)
            {
                // The handler is attached only when the selector was found, so inside it
                // statisticsDateByEditor is set.
                statisticsDateByEditor.SelectedIndexChanged +=
                    new EventHandler(StatisticsDateBy_SelectedIndexChanged);
            }
        }

        private void StatisticsDateBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int statisticsDateBy = 0;
                // An empty selector counts as 0, which falls to the default case and changes
                // nothing.
                if (statisticsDateByEditor.Value4DB != System.DBNull.Value)
                {
                    statisticsDateBy = Convert.ToInt32(statisticsDateByEditor.Value4DB);
                }

                // Each value from 1 to 6 clears the start-date editor's caption and moves focus to
                // it; any other value leaves the editors unchanged.
                switch (statisticsDateBy)
                {
                    case 1:
                        billDateEditor.Caption = "";
                        billDateEditor.Focus();
                        break;
                    case 2:
                        billDateEditor.Caption = "";
                        billDateEditor.Focus();
                        break;
                    case 3:
                        billDateEditor.Caption = "";
                        billDateEditor.Focus();
                        break;
                    case 4:
                        billDateEditor.Caption = "";
                        billDateEditor.Focus();
                        break;
                    case 5:
                        billDateEditor.Caption = "";
                        billDateEditor.Focus();
                        break;
                    case 6:
                        billDateEditor.Caption = "";
                        billDateEditor.Focus();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception here is passed to WinFunction.DealWithError instead of leaving the
                // event handler.
                WinFunction.DealWithError(ex);
                return;
            }
        }

        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            // The base call fills both out strings; this override leaves them unchanged and
            // rebuilds the result columns as a side effect.
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);

            DateTime dtpBegin;
            DateTime dtpEnd;

            // These defaults apply when a date editor is missing or empty. With both empty on the
            // 10th, begin is the 10th and end is the 9th.
            dtpBegin = DateTime.Today;
            dtpEnd = DateTime.Today.AddDays(-1);

            // This default sum field applies when the sum editor is missing or empty, the same as
            // a selection of 0.
            string field4StatisticsSum = "DoorComputePriceQty";

            if (billDateEditor != null && billDateEditor.Value4DB != System.DBNull.Value)
            {
                dtpBegin = Convert.ToDateTime(billDateEditor.Value4DB);
            }

            if (billDateToEditor != null && billDateToEditor.Value4DB != System.DBNull.Value)
            {
                dtpEnd = Convert.ToDateTime(billDateToEditor.Value4DB);
            }

            //有效特征属性
            if (field4StatisticsSumEditor != null && field4StatisticsSumEditor.Value4DB != System.DBNull.Value)
            {
                //门扇片
                if (Convert.ToInt32(field4StatisticsSumEditor.Value4DB) == 0)
                {
                    //默认“总片数”，不要产生特征属性的额外查询
                    field4StatisticsSum = "DoorComputePriceQty";
                }
                else
                {
                    // Any nonzero selection, not only 1, picks TotalAmountReal, and the chosen
                    // name is handed to BuildMonthColumns with the two dates.
                    field4StatisticsSum = "TotalAmountReal";
                }
            }

            (((PresentationQuery)Presentation).AdapterResult as CustomRegionAreaAndAmount4Month_Result).BuildMonthColumns(dtpBegin, dtpEnd, field4StatisticsSum);
        }
    }
}
