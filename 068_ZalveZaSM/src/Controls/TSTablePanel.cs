/*
 * Wraps a TSPanelParm, built from the given page dictionary, in a form whose whole client area it
 * fills.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.WP;
using ZalveZa.SLDBAction;
using ZalveZa.PageCommon;
using ZalveZa.DoorDesign;
using ZalveZa.AppShop;
using ZalveZa.BLSteel;
using ZENROVIO.Base;

using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.StyleResource;
using ZalveZa.Controls;
using ZalveZa.PERef;
using MessageBox = ZalveZa.ConfigData.MessageBox;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.SM.Controls
{
    public class TSTablePanel : Form
    {
        private TSPanelParm _parms;
        private System.ComponentModel.IContainer components = null;
        public TSTablePanel(StringDict mpage)
        {
            // The designer setup runs first, so the form's scaling and 801x358 client size are set
            // before the panel is added and docked.
            InitializeComponent();
            _parms = new TSPanelParm(mpage);
            // Fill docking makes the panel follow every resize of the form.
            _parms.Dock = DockStyle.Fill;
            this.Controls.Add(_parms);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 358);
            this.Name = "TSTablePanel";
            this.ResumeLayout(false);
        }
    }
}
