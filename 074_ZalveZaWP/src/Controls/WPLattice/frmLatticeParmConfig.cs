/*
 * Hosts the ucParmConfig control as a page and connects its two combo boxes and the OK button to
 * it. Changing cboType rebuilds the shape group list, and changing cboShapeGroup redraws the
 * lattice. When the page is first shown, the shape groups are loaded. OK writes the parameters
 * back through LatticeInfoToDataTable(true) before setting DialogResult.
 */
using System;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using CYSAREX.Drawing.DraftsmanLib.Common.CircleInfoLib;
using CYSAREX.Drawing.DraftsmanLib.Common.LineIntersectLib;
using CYSAREX.Drawing.DraftsmanLib.Plugin.WeiPing.FenLanLib.Common;
using CYSAREX.Drawing.DraftsmanLib.Plugin.WeiPing.FenLanLib.Common.HuLanLib;
using CYSAREX.Login;

namespace ZalveZa.WP.Controls.WPLattice
{
    /// <summary>
    /// 窗扇设置窗口
    /// </summary>
    public partial class frmLatticeParmConfig : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public frmLatticeParmConfig()
        {
            this.InitializeComponent();
            // The embedded control gets its reference back to this page before any handlers are
            // attached in OnLoad.
            this.ucParmConfig.PerentControl = this;
        }

        public override void PreShowPage()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!this.DesignMode)
            {
                // Handlers are attached only at run time, so the designer never loads groups or
                // draws.
                this.ucParmConfig.cboShapeGroup.SelectedIndexChanged += (sender, args) => this.cboShapeGroup_SelectedIndexChanged();
                this.ucParmConfig.cboType.SelectedIndexChanged += (sender, args) => this.cboType_SelectedIndexChanged();
                this.cmdOK.Click += this.cmdOK_Click;
                this.Shown += this.wpLattice_Shown;
            }
        }

        private void wpLattice_Shown(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                // The first fill of the shape groups happens here, after OnLoad has attached the
                // handlers.
                this.ucParmConfig.LoadShapeGroup();
            }

            return;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // The parameters are stored before DialogResult is set, so a caller that reacts to OK
            // sees the updated data.
            this.ucParmConfig.LatticeInfoToDataTable(true);    //刷新窗扇参数
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            return;
        }

        private void cboType_SelectedIndexChanged()
        {
            if (!this.DesignMode)
            {
                // A new type changes which shape groups apply, so the list is rebuilt.
                this.ucParmConfig.LoadShapeGroup();
            }

            return;
        }

        private void cboShapeGroup_SelectedIndexChanged()
        {
            if (!this.DesignMode)
            {
                this.ucParmConfig.DrawLattice(); //绘画窗扇
            }

            return;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
