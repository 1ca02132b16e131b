using System.Windows.Forms;
using ZalveZa;
using ZalveZa.BaseType;
using ZalveZa.Adapter;
using ZalveZa.UIBase;
using ZalveZa.Controls;  
using ZalveZa.UIControl;

namespace ZalveZa.BD
{
	public partial class NCodePage
	{
		#region Windows 窗体设计器生成的代码


		//Page.System.ComponentModel.Components
        private System.ComponentModel.IContainer components;
        private Panel pnlTV;
        protected TreeView tvNCode;
        protected Panel pnlButton;
        private ERPToolStrip ToolBar;
        protected System.Windows.Forms.Panel pnlSubPage;
        private System.Windows.Forms.Splitter splitter1;


		private void InitializeComponent()
		{
            this.pnlTV = new System.Windows.Forms.Panel();
            this.tvNCode = new System.Windows.Forms.TreeView();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.ToolBar = new ZalveZa.Controls.ERPToolStrip();
            this.pnlSubPage = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlTV.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTV
            // 
            this.pnlTV.Controls.Add(this.tvNCode);
            this.pnlTV.Controls.Add(this.pnlButton);
            this.pnlTV.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTV.Location = new System.Drawing.Point(0, 0);
            this.pnlTV.Name = "pnlTV";
            this.pnlTV.Size = new System.Drawing.Size(217, 443);
            this.pnlTV.TabIndex = 12;
            // 
            // tvNCode
            // 
            this.tvNCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvNCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvNCode.Location = new System.Drawing.Point(0, 40);
            this.tvNCode.Name = "tvNCode";
            this.tvNCode.Size = new System.Drawing.Size(217, 403);
            this.tvNCode.TabIndex = 2;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.ToolBar);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(217, 40);
            this.pnlButton.TabIndex = 11;
            // 
            // ToolBar
            // 
            this.ToolBar.AutoSize = false;
            this.ToolBar.Location = new System.Drawing.Point(0, 0);
            this.ToolBar.Name = "tsCommand";
            this.ToolBar.Size = new System.Drawing.Size(217, 40);
            this.ToolBar.TabIndex = 2;
            this.ToolBar.Text = "toolStrip1";
            // 
            // pnlSubPage
            // 
            this.pnlSubPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSubPage.Location = new System.Drawing.Point(220, 0);
            this.pnlSubPage.Name = "pnlSubPage";
            this.pnlSubPage.Size = new System.Drawing.Size(430, 443);
            this.pnlSubPage.TabIndex = 11;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(217, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 443);
            this.splitter1.TabIndex = 13;
            this.splitter1.TabStop = false;
            // 
            // NCodePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSubPage);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlTV);
            this.Name = "NCodePage";
            this.Size = new System.Drawing.Size(650, 443);
            this.pnlTV.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

       
    }
}
