namespace ZalveZa.SBBase
{
    using System;
	using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
	using System.Resources;
	using ZalveZa.Helper;
	using ZalveZa.BaseType;
	using ZalveZa.UIBase;
	using ZalveZa.PageCommon;
	using ZalveZa.Styles;

	/// <summary>
    /// 类名：SBConfigMeterial_d
	/// 描述：物料编码设置界面
	/// </summary>
    partial class SBConfigMeterial_d : UIQuery
    {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TreeView tvMeterial;
		private ZalveZa.Controls.ERPToolStrip erpToolStrip1;
		private System.Windows.Forms.ToolStripButton btnClose;
		private System.Windows.Forms.ToolStripButton btnSave;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SBConfigMeterial_d));
			this.tvMeterial = new System.Windows.Forms.TreeView();
			this.erpToolStrip1 = new ZalveZa.Controls.ERPToolStrip();
			this.btnClose = new System.Windows.Forms.ToolStripButton();
			this.btnSave = new System.Windows.Forms.ToolStripButton();
			this.erpToolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tvMeterial
			// 
			this.tvMeterial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tvMeterial.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvMeterial.Location = new System.Drawing.Point(0, 35);
			this.tvMeterial.Name = "tvMeterial";
			this.tvMeterial.Size = new System.Drawing.Size(307, 265);
			this.tvMeterial.TabIndex = 3;
			// 
			// erpToolStrip1
			// 
			this.erpToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave});
			this.erpToolStrip1.Location = new System.Drawing.Point(0, 0);
			this.erpToolStrip1.Name = "erpToolStrip1";
			this.erpToolStrip1.Size = new System.Drawing.Size(307, 35);
			this.erpToolStrip1.TabIndex = 0;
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
			// SBConfigMeterial_d
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tvMeterial);
			this.Controls.Add(this.erpToolStrip1);
			this.Name = "SBConfigMeterial_d";
			this.Size = new System.Drawing.Size(307, 300);
			this.erpToolStrip1.ResumeLayout(false);
			this.erpToolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion
	}
}
