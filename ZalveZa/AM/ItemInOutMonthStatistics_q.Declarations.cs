// Page 32015 (item in/out by month): the constructor its router calls and the designer fields its
// InitializeComponent creates, lost with the page's declaration piece; the handlers the file holds (its Load,
// refresh and close) are wired under their names.
using ZalveZa.BaseType;

namespace ZalveZa.AM
{
    public partial class ItemInOutMonthStatistics_q
    {
        public ItemInOutMonthStatistics_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            this.Load += new System.EventHandler(this.ItemInOutMonthStatistics_q_Load);
            this.btnRefreshNew.Click += new System.EventHandler(this.btnRefreshNew_Click);
            this.btnCloseNew.Click += new System.EventHandler(this.btnCloseNew_Click);
        }

        private System.ComponentModel.IContainer components = null;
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
        private ZalveZa.Controls.TSDoubleLineShape tsDoubleLineShape1;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
        private ZalveZa.Controls.TSImageButtonNew btnTaxisNew;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShowNew;
    }
}
