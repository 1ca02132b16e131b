// Page 32001 (customers' monthly sales amounts with charts): the pieces lost with the page's declaration half,
// its query's and its chart result grid's. The page: the (StringDict) constructor its router calls (wiring as
// its parameterless one does), the presentation and button adapter it keeps, the report buttons it collects,
// the system-log texts its refresh fills, the chart panel beside the grid (four tenths of the page's width,
// as ResizeStatePanel keeps it) that the chart result grid draws into. The files show no values for
// the spacing widths; they start at 0.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.BaseType;

namespace ZalveZa.AM
{
    public partial class CustomerSalesAmount4Month_q
    {
        public CustomerSalesAmount4Month_q(StringDict pageParms)
            : base(pageParms)
        {
            this.InitializeComponent();

            this._stateObj.Dock = DockStyle.Right;
            this.Controls.Add(this._stateObj);
            this.SizeChanged += new EventHandler(ResizeStatePanel);

            base.Load += new EventHandler(Page_Load);

            this.tSIBtnFieldShow.Click += new EventHandler(this.tsIBtnShowField_Click);
            this.tSIBtnTax.Click += new EventHandler(this.tsIBtnTax_Click);
            this.pnlQuery.SizeChanged += new EventHandler(this.pnlQuery_SizeChanged);

            tSIBtnMSChart.Click += new EventHandler(tsIBtnMSChart_Click);
            tsIBtnClose.Click += new EventHandler(tsIBtnClose_Click);

            tsIBtnReportConfig.Click += new EventHandler(tsIBtnReportConfig_Click);

            this.tsbtnReportTemplateConfig2.Click += new EventHandler(tsIBtnReportConfig_Click);

            this.tsbtnReportTemplateConfig1.Click += new EventHandler(tsbtnReportTemplateConfig1_Click);
            this.tsbtnGenReportTemp.Click += new EventHandler(tsIBtnGenReportTemp_Click);
            this.tSIBtnFilter.Click += new EventHandler(tsIBtnFilter_Click);
            this.tsIBtnRefresh.Click += new EventHandler(tsIBtnRefresh_Click);
        }

        private Panel _stateObj = new Panel();
        private ZalveZa.AM.Presentation.CustomerSalesAmount4Month_Query _quer;
        private ZalveZa.Adapter.AdapterButtonToolStrip _apter;
        private Dictionary<string, List<IERPButton>> _reportBtns = new Dictionary<string, List<IERPButton>>();
        private int ConstCount;
        private int ButtonSpacing;
        private int LineSpacing;
        private string LinkLabelText;
        private string OperationText;
        private string LogText;
        private string LogNoteText;

        // The page's business object, as its parameters name it (ApplyCriteriaSettings reads it the same way).
        private string _bizObjID
        {
            get { return this.PageParms != null && this.PageParms.ContainsKey("_BizObjID") ? this.PageParms["_BizObjID"] : ""; }
        }
    }
}

namespace ZalveZa.AM.Presentation
{
    public partial class CustomerSalesAmount4Month_Query
    {
        private ZalveZa.AM.Adapter.CustomerSalesAmount4Month_Criteria ddz;
    }
}

namespace SalesCharting
{
    internal partial class ChartResultGrid
    {
        // The form the monthly sales page creates it in: the grid and the panel the charts are drawn into.
        public ChartResultGrid(ZalveZa.Controls.TSDataGridViewExt dataGrid, Panel chartPanel)
            : base(dataGrid)
        {
            this.pnlChart = chartPanel;
        }

        private Panel pnlChart;
        private ZalveZa.UIControl.TSPopupContainer _popupContainer;

        // The summary basis the criteria grouped by (3: regions only), which picks the key column of the charts.
        private int _resultConfigTable;

        internal void ApplyResultRange(int bizObjId, int salesMonthCollectionGist)
        {
            _resultConfigTable = salesMonthCollectionGist;
        }
    }
}
