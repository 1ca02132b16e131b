using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.StyleResource;
using ZalveZa.UIBase;
using ZENROVIO.Base;
using System.Web.Script.Serialization;
using ZalveZa.PageCommon;
using ZalveZa.TD;
using ZalveZa.UIControl;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.WP.Controls.WPLattice
{
    public partial class frmConnectPointType : UIPageBase
    {
        public frmConnectPointType()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Holds 1, 2 or 3 for the chosen radio button, and stays 0 until one of them is checked.
        /// </summary>
        public int ConnectPointType
        {
            get;
            set;
        }

        /// <summary>
        /// CheckedChanged fires on both the button being cleared and the one being set, so only the
        /// checked button writes its value.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton1.Checked)
                this.ConnectPointType = 1;
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton2.Checked)
                this.ConnectPointType = 2;
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton3.Checked)
                this.ConnectPointType = 3;
        }

        /// <summary>
        /// Checking the first button before showing makes type 1 the default choice each time the
        /// page opens.
        /// </summary>
        public override void PreShowPage()
        {
            this.radioButton1.Checked = true;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
