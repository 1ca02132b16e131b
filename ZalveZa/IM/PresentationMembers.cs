// Members of 061's presentations and adapters that their files use and no piece declares (lost with their
// designer/second pieces), written from their callers.
namespace ZalveZa.IM.Presentation
{
    partial class ItemInOutCollectionNew_Query
    {
        /// <summary>The last toolbar action taken (Preview/Dispatcher), as OnPerformAction records it.</summary>
        private string strCurrentAction;
    }

    partial class StockBillHeader_Query
    {
        /// <summary>The toolbar action being performed, as BeforePerformAction/CustomAction record it.</summary>
        internal string ToolstripEventToken
        {
            get { return strActionItem; }
        }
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

namespace ZalveZa.IM.Adapter
{
    partial class StockBillHeader_Criteria
    {
        /// <summary>The page's stock in/out mode ("1" in, "2" out), from its StockInOutMode parameter.</summary>
        private string StockInOutMode;

        private ZalveZa.UIControl.ITSEditor ctlBDBillClassID;
        private ZalveZa.UIControl.ITSEditor ctlZ_TimeCriteria;
        private ZalveZa.UIControl.ITSEditor ctlWarehouseNCodeID;
        private ZalveZa.UIControl.ITSEditor ctlApproveStatus;
        private ZalveZa.UIControl.ITSEditor ctlBillVersionDone;
        private ZalveZa.UIControl.ITSEditor ctlIsCanceled;
        private ZalveZa.UIControl.ITSEditor ctlSTDivideDepartment;
        private ZalveZa.UIControl.ITSEditor ctlFiscalYear;
        private ZalveZa.UIControl.ITSEditor ctlFiscalYearTo;
        private ZalveZa.UIControl.ITSEditor ctlFiscalPeriod;
        private ZalveZa.UIControl.ITSEditor ctlFiscalPeriodTo;
        private ZalveZa.UIControl.ITSEditor ctlItemNCode;
        private ZalveZa.UIControl.ITSEditor ctlItemNCodeTo;
        private ZalveZa.UIControl.ITSEditor ctrlMeterialSeriesNCodeID;
    }

    partial class StockBillHeader_Result
    {
        private ZalveZa.IM.Presentation.StockBillHeader_Query _Query;
    }

    partial class IMLocationBalStock_Result
    {
        /// <summary>The columns whose display follows the warehouse's item type.</summary>
        private System.Collections.Generic.List<string> lstGridColumn = new System.Collections.Generic.List<string>();
    }
}

namespace ZalveZa.IM.Presentation
{
    partial class IMMeterialStockCheckDetail_Query
    {
        /// <summary>The count's colour configuration (one colour column each), as OnHandleQueryResult reads it.</summary>
        internal System.Data.DataView dvStockColorConfig;
    }
}
