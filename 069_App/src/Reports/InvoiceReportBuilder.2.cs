using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Report;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.ModelView;
using ZalveZa.Base;
using ZalveZa.Helper;
using ZalveZa.ReportExt;

namespace Reports
{
    #region 报表

    /// <summary>
    /// 报表
    /// </summary>
    internal partial class InvoiceReportBuilder
    {
        // The constructor's designer hook: the files hold no designer part, so it sets nothing up.
        private void InitializeComponent() { }
        /// <summary>
        /// 报表
        /// </summary>
        public InvoiceReportBuilder()
        {
            // The generated InitializeComponent sets up the report components; call it before
            // using the builder instance.
            InitializeComponent();
        }
    }

    #endregion
}
