using System;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Styles;

namespace ZalveZa.SBBase
{
    partial class CompanyLogo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompanyLogo));
            this.tsPic1 = new ZalveZa.UIControl.TSPicture();
            this.erpToolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.tsPic1)).BeginInit();
            this.erpToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsPic1
            // 
            this.tsPic1.DeleteButtonVisible = true;
            this.tsPic1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsPic1.DoubleClickViewPicture = false;
            this.tsPic1.Image = null;
            this.tsPic1.LeftButton4Select = false;
            this.tsPic1.LoadButtonVisible = true;
            this.tsPic1.Location = new System.Drawing.Point(0, 35);
            this.tsPic1.Name = "tsPic";
            this.tsPic1.SaveButtonVisible = true;
            this.tsPic1.SaveFileDefaultName = null;
            this.tsPic1.Size = new System.Drawing.Size(481, 409);
            this.tsPic1.TabIndex = 0;
            this.tsPic1.TabStop = false;
            this.tsPic1.ZoomPercent = 100;
            // 
            // erpToolStrip1
            // 
            this.erpToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave});
            this.erpToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.erpToolStrip1.Name = "erpToolStrip1";
            this.erpToolStrip1.Size = new System.Drawing.Size(481, 35);
            this.erpToolStrip1.TabIndex = 1;
            this.erpToolStrip1.Text = "erpToolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(33, 32);
            this.btnSave.Text = "";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // CompanyLogo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tsPic1);
            this.Controls.Add(this.erpToolStrip1);
            this.Name = "CompanyLogo";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(481, 444);
            ((System.ComponentModel.ISupportInitialize)(this.tsPic1)).EndInit();
            this.erpToolStrip1.ResumeLayout(false);
            this.erpToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// CompanyLogo图片
        /// </summary>
        private TSPicture tsPic1;
        private ZalveZa.Controls.ERPToolStrip erpToolStrip1;
		private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnSave;
    }
}
