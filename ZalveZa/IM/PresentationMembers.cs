// Members of 061's presentations and adapters that their files use and no piece declares (lost with their
// designer/second pieces), written from their callers.
namespace ZalveZa.IM.Presentation
{
    partial class ItemInOutCollectionNew_Query
    {
        /// <summary>The last toolbar action taken (Preview/Dispatcher), as OnPerformAction records it.</summary>
        private string strCurrentAction;
    }

    partial class FDFiscalYear_Query
    {
        /// <summary>The fiscal-year page's "12 periods" choice, as the page hands it over.</summary>
        internal bool TwelvePeriod { get; set; }

        /// <summary>The fiscal-year page's "13 periods" choice, as the page hands it over.</summary>
        internal bool ThirteenPeriod { get; set; }
    }
}

namespace ZalveZa.IM.Adapter
{
    partial class FDFiscalYear_Result
    {
        /// <summary>
        /// Lets the period date columns (DateFrom, DateTo) be edited or not, as the presentation decides from
        /// the start-use year and the natural-period setting; periodDateOption is passed on as the caller holds it.
        /// </summary>
        internal void SetPeriodDateCanBeModified(bool canModify, int periodDateOption)
        {
            foreach (string column in new string[] { "DateFrom", "DateTo" })
            {
                if (grdMain.Columns.Contains(column))
                {
                    grdMain.Columns[column].ReadOnly = !canModify;
                }
            }
        }
    }
}
