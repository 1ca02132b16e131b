// Page 32003 (items' monthly sales): the pieces lost with the page's declaration half, its criteria's and its
// result grid's. The page: the (StringDict) constructor its router calls, wiring the handlers the file holds to
// the designer controls its InitializeComponent creates (declared here with the types it creates them with),
// the presentation and button adapter it keeps and the print groups it collects. The files show no values for
// the button gaps; they start at 0. The criteria: the editors its OnEditorCreated looks up and the
// configuration view its PrepareCriteria edits. The result grid: the object and summary basis the criteria
// hand over (ApplyQueryOptions) and the criteria it reads its display options from.
using System;
using System.Collections.Generic;
using ZalveZa.BaseType;
using ZalveZa.UIControl;

namespace ZalveZa.AM
{
    public partial class ItemSalesAmount4Month_q
    {
        public ItemSalesAmount4Month_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            this.Load += new EventHandler(this.ItemSalesAmount4Month_q_Load);
            this.pnl公共工具栏.SizeChanged += new EventHandler(this.pnl公共工具栏_SizeChanged);
            this.tsbtnFieldShow.Click += new EventHandler(this.btnFieldShow_Click);
            this.tsbtnTaxis.Click += new EventHandler(this.btnTaxis_Click);
            this.tsbtnClose.Click += new EventHandler(this.CloseForm);
            this.tsbtnReportConfig.Click += new EventHandler(this.btnReportTemplateConfig2_Click);
            this.tsbtnReportTemplateConfig2.Click += new EventHandler(this.btnReportTemplateConfig2_Click);
            this.tsbtnReportTemplateConfig1.Click += new EventHandler(this.btnReportTemplateConfig1_Click);
            this.tsbtnGenReportTemp.Click += new EventHandler(this.btnGenReportTemp_Click);
            this.tsbtnFilter.Click += new EventHandler(this.btnFilter_Click);
            this.tsbtnRefresh.Click += new EventHandler(this.RefreshForm);
        }

        private System.Windows.Forms.Panel pnl公共工具栏;
        private ZalveZa.Controls.TSTurnButton ucTurnButton1;
        private ZalveZa.Controls.TSTurnButton ucTurnButton2;
        private ZalveZa.Controls.TSButtonPanel pnlMore;
        private ZalveZa.Controls.TSImageButtonNew tsbtnMore;
        private ZalveZa.Controls.TSButtonPanel pnlBillPrint;
        private ZalveZa.Controls.TSImageButtonNew tsbtnReportConfig;
        private ZalveZa.Controls.TSImageButtonNew tsbtnPreview;
        private ZalveZa.Controls.TSImageButtonNew tsbtnPrint;
        private System.Windows.Forms.ToolStripButton tsbtnGenReportTemp;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig1;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig2;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew tsbtnClose;
        private ZalveZa.Controls.TSImageButtonNew tsbtnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew tsbtnTaxis;
        private ZalveZa.Controls.TSDoubleLineShape tsDoubleLineShape1;
        private ZalveZa.Controls.TSImageButtonNew tsbtnFilter;
        private ZalveZa.Controls.TSImageButtonNew tsbtnRefresh;

        private ZalveZa.Presentation.PresentationQuery presentationQuery;
        private ZalveZa.Adapter.AdapterButtonToolStrip adapterButton;
        private Dictionary<string, List<IERPButton>> printButtonGroups = new Dictionary<string, List<IERPButton>>();
        private IDisposable bizObject;
        private int buttonSpacing;
        private int buttonGapX;
        private int buttonGapY;
    }
}

namespace ZalveZa.AM.Adapter
{
    public partial class ItemSalesAmount4Month_Criteria
    {
        private ITSEditor ItemMonthCollectionGist;
        private ITSEditor ItemSalesShowAmountEditor;
        private ITSEditor ItemSalesShowQtyEditor;
        private ITSEditor ShowItemAreaEditor;
        private ITSEditor StatisticsDateByEditor;
        private ITSEditor BillDate;
        private ITSEditor BillDateTo;
        private ITSEditor VersionDoneTime;
        private ITSEditor VersionDoneTimeTo;
        private ITSEditor AllowProduceTime;
        private ITSEditor AllowProduceTimeTo;
        private ITSEditor ApproveTime;
        private ITSEditor ApproveTimeTo;
        private ITSEditor AllowOutStockTime;
        private ITSEditor AllowOutStockTimeTo;
        private ITSEditor InvoiceOutStockTime;
        private ITSEditor InvoiceOutStockTimeTo;
        private System.Data.DataView zzCriteriaDataView;
    }
}

namespace SalesGridPages
{
    partial class SalesAmountGridPage
    {
        private ZalveZa.AM.Adapter.ItemSalesAmount4Month_Criteria itemSalesCriteria;
        private int intBizObjID;
        private int intStateID;

        internal void ApplyQueryOptions(int bizObjID, int stateID)
        {
            this.intBizObjID = bizObjID;
            this.intStateID = stateID;
        }
    }
}
