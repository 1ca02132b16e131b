using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.UIBase;

namespace ZalveZa.SM
{
    public partial class BDParmTemplateConfig_d
    {

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDParmTemplateConfig_d));
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSubmit = new ZalveZa.Controls.ERPToolButtonPerm();
            this.gbDescription = new System.Windows.Forms.GroupBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.gbParm = new System.Windows.Forms.GroupBox();
            this.lvParm = new System.Windows.Forms.ListView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.toolStrip1.SuspendLayout();
            this.gbDescription.SuspendLayout();
            this.gbParm.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(3, 17);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(504, 80);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnClose, this.btnSubmit });
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(510, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            //
            // btnClose
            //
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnSubmit.Image")));
            this.btnSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(33, 32);
            this.btnSubmit.Text = "";
            this.btnSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            //
            // gbDescription
            //
            this.gbDescription.Controls.Add(this.lblDescription);
            this.gbDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDescription.Location = new System.Drawing.Point(227, 0);
            this.gbDescription.Name = "gbDescription";
            this.gbDescription.Size = new System.Drawing.Size(283, 237);
            this.gbDescription.TabIndex = 3;
            this.gbDescription.TabStop = false;
            this.gbDescription.Text = "";
            //
            // lblDescription
            //
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(15, 28);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(23, 12);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "";
            //
            // gbParm
            //
            this.gbParm.Controls.Add(this.lvParm);
            this.gbParm.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbParm.Location = new System.Drawing.Point(0, 0);
            this.gbParm.Name = "gbParm";
            this.gbParm.Size = new System.Drawing.Size(224, 237);
            this.gbParm.TabIndex = 3;
            this.gbParm.TabStop = false;
            this.gbParm.Text = "";
            //
            // lvParm
            //
            this.lvParm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvParm.Location = new System.Drawing.Point(3, 17);
            this.lvParm.Name = "lvParm";
            this.lvParm.Size = new System.Drawing.Size(218, 217);
            this.lvParm.TabIndex = 0;
            this.lvParm.UseCompatibleStateImageBehavior = false;
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.richTextBox1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(510, 100);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            //
            // splitter1
            //
            this.splitter1.Location = new System.Drawing.Point(0, 135);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(510, 3);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            //
            // panel1
            //
            this.panel1.Controls.Add(this.gbDescription);
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.gbParm);
            this.panel1.Location = new System.Drawing.Point(0, 138);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(510, 237);
            this.panel1.TabIndex = 5;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            //
            // splitter2
            //
            this.splitter2.Location = new System.Drawing.Point(224, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 237);
            this.splitter2.TabIndex = 4;
            this.splitter2.TabStop = false;
            // 
            // BDParmTemplateConfig_d
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "BDParmTemplateConfig_d";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(510, 375);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gbDescription.ResumeLayout(false);
            this.gbDescription.PerformLayout();
            this.gbParm.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ERPToolButtonPerm btnClose;
        private ERPToolButtonPerm btnSubmit;
        private System.Windows.Forms.GroupBox gbDescription;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.GroupBox gbParm;
        private System.Windows.Forms.ListView lvParm;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter2;

    }
}
