/*
 * A page that sets its layout on load and uses the ceBD04 switch to drive Model.ChildInfo.Times.
 * OnLoad collapses the splitter, selects the first tab of both tab controls and starts the switch
 * off. Turning the switch off also clears the two text inputs that go with it.
 */
using System;
using CYSAREX.Data;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using System.Windows.Forms;
using CYSAREX.DataModel.DWBase;
using ZalveZa.StyleResource;
using ZalveZa.UIControl.Dialog;
using System.Drawing.Printing;

namespace ZalveZa.WP.Controls.WPLattice
{
    public partial class frmWPLatticeStyleFanCount4Add : UIPageBase
    {
        public frmWPLatticeStyleFanCount4Add(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
        }

        /// <summary>
        /// OnLoad事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.splitContainerControl1.SplitterPosition = 0;
            this.tabControl3.SelectedIndex = 0;
            this.tabControlUI1.SelectedTabPageIndex = 0;
            this.ceBD04.IsOn = false;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void splitContainerControl1_DoubleClick(object sender, EventArgs e)
        {
            // A collapsed splitter (position 0) stays collapsed, and any other position is set to
            // 111.
            if (this.splitContainerControl1.SplitterPosition.Equals(0))
            {
                this.splitContainerControl1.SplitterPosition = 0;
            }
            else
            {
                this.splitContainerControl1.SplitterPosition = 111;
            }
        }

        private void ceBD04_CheckedChanged(object sender, EventArgs e)
        {
            // Times is 1 while the switch is on and 0 while it is off. Turning it off also empties
            // txtBD19 and txtBD20, so their contents do not stay in place while Times is 0.
            if (this.ceBD04.IsOn)
            {
                Model.ChildInfo.Times = 1;
            }
            else
            {
                Model.ChildInfo.Times = 0;
                this.txtBD19.EditValue = "";
                this.txtBD20.EditValue = "";
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {

        }
    }
}
