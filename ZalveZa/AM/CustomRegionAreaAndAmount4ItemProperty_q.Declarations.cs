// Page 32012 (customers' region area and amount by item property): the constructor its router calls and the
// designer fields its InitializeComponent creates, lost with the page's declaration piece; the handlers the
// file holds (its Load, refresh and close) are wired under their names.
using ZalveZa.BaseType;

namespace ZalveZa.AM
{
    public partial class CustomRegionAreaAndAmount4ItemProperty_q
    {
        public CustomRegionAreaAndAmount4ItemProperty_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            this.Load += new System.EventHandler(this.CustomRegionAreaAndAmount4ItemProperty_q_Load);
            this.btnRefreshNew.Click += new System.EventHandler(this.btnRefreshNew_Click);
            this.btnCloseNew.Click += new System.EventHandler(this.btnCloseNew_Click);
        }

        private System.ComponentModel.IContainer components = null;
        private ZalveZa.AM.Presentation.CustomRegionAreaAndAmount4ItemProperty_Query mQuery;
        private System.Windows.Forms.Panel pnlButtonNew;
        private ZalveZa.Controls.TSTurnButton btnTurnRight;
        private ZalveZa.Controls.TSTurnButton btnTurnLeft;
        private ZalveZa.Controls.TSButtonPanel pnlMore;
        private ZalveZa.Controls.TSImageButtonNew btnMoreNew;
        private ZalveZa.Controls.TSButtonPanel pnlPrint;
        private ZalveZa.Controls.TSImageButtonNew btnReportConfigNew;
        private ZalveZa.Controls.TSImageButtonNew btnPreviewNew;
        private ZalveZa.Controls.TSImageButtonNew btnPrintNew;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew btnCloseNew;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew btnTaxis;
        private ZalveZa.Controls.TSDoubleLineShape lineShape1;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
    }
}

namespace ZalveZa.AM.Adapter
{
    partial class CustomRegionAreaAndAmount4ItemProperty_Result
    {
        /// <summary>The amount field the query sums per item property (its criteria set it before BuildFieldRows).</summary>
        internal string mstrField4StatisticsSum;

        /// <summary>The item properties this query uses (one row each), from which BuildFieldRows makes the columns.</summary>
        internal System.Data.DataTable mdtAllUsedItemProperty;
    }
}
