/*
 * Hosts two tab pages, each filled by a report template factory control. The first tab's control
 * is built with false and marked for normal customers in the constructor. The second tab's control
 * is built with true only when that tab is first selected, and is then kept. PreShowPage signals
 * readiness to the caller right away.
 */
namespace ZalveZa.CM
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.BaseType;
    using ZalveZa.Helper;
    using ZalveZa.UIBase;

    public class CMReportTemplateManager_b : UIPageBase
    {
        private System.ComponentModel.IContainer components;
        private TabControl tcMain;
        private TabPage tpLocation;
        private TabPage tpServer;
        private CMReportTemplateFactory_b uc_clrFactory;
        private CMReportTemplateFactory_b uc_crFactory;

        public CMReportTemplateManager_b()
        {
            this.InitializeComponent();
            // InitializeComponent must run first because it creates tpLocation and tcMain, which
            // are used from here on.
            this.uc_clrFactory = new CMReportTemplateFactory_b(false);
            this.uc_clrFactory.Dock = DockStyle.Fill;
            this.uc_clrFactory.IsForNormalCustomer = true;
            this.tpLocation.Controls.Add(this.uc_clrFactory);
            this.tcMain.SelectedIndexChanged += new EventHandler(this.tcMain_SelectedIndexChanged);
        }

        private void tcMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.tcMain.SelectedIndex == 1)
                {
                    // The null check builds the second control only once, so later tab switches
                    // reuse it.
                    if (this.uc_crFactory == null)
                    {
                        this.uc_crFactory = new CMReportTemplateFactory_b(true);
                        this.uc_crFactory.Dock = DockStyle.Fill;
                        this.tpServer.Controls.Add(this.uc_crFactory);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while building the control go to DealWithError instead of escaping the
                // event handler.
                WinFunction.DealWithError(ex);
            }
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            // Readiness is raised at once with default arguments, since this page has nothing to
            // load first.
            this.OnPageReady(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tcMain = new TabControl();
            this.tpLocation = new TabPage();
            this.tpServer = new TabPage();
            this.tcMain.SuspendLayout();
            this.SuspendLayout();
            this.tcMain.Controls.Add(this.tpLocation);
            this.tcMain.Controls.Add(this.tpServer);
            this.tcMain.Dock = DockStyle.Fill;
            this.tcMain.Location = new Point(0, 0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new Size(0x2c9, 0x2a0);
            this.tcMain.TabIndex = 8;
            this.tpLocation.Location = new Point(4, 0x16);
            this.tpLocation.Name = "tpLocation";
            this.tpLocation.Padding = new Padding(3);
            this.tpLocation.Size = new Size(0x2c1, 0x28a);
            this.tpLocation.TabIndex = 0;
            this.tpLocation.Text = "";
            this.tpLocation.UseVisualStyleBackColor = true;
            this.tpServer.Location = new Point(4, 0x16);
            this.tpServer.Name = "tpServer";
            this.tpServer.Padding = new Padding(3);
            this.tpServer.Size = new Size(0x2c1, 0x28a);
            this.tpServer.TabIndex = 1;
            this.tpServer.Text = "";
            this.tpServer.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.tcMain);
            base.Name = "CMReportTemplateManager_b";
            base.Size = new Size(0x2c9, 0x2a0);
            this.tcMain.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
