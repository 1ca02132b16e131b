using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using ZENROVIO.Factory;
using ZalveZa.Common;
using ZalveZa.StyleResource;
using ZalveZa.GraphicSet.WallGraphicSet;
using CYSAREX.Data.Contants;
using System.ComponentModel;

namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    partial class frmUnitProgramConnectSetting
    {

        //UserControl 重写 dispose 以清理组件列表。
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Windows 窗体设计器所必需的
        private System.ComponentModel.IContainer components;

        //注意: 以下过程是 Windows 窗体设计器所必需的。
        //可以使用 Windows 窗体设计器进行修改。
        //不要使用代码编辑器修改它。
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.uiPanel1 = (ZalveZa.UIBase.UIPanel)(new ZalveZa.UIBase.UIPanel());
            this.uiPanel4 = (ZalveZa.UIBase.UIPanel)(new ZalveZa.UIBase.UIPanel());
            this.grdInfo = (ZalveZa.UIControl.GridControl)(new ZalveZa.UIControl.GridControl());
			this.deleteColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.txtcStartPortNum = (ZalveZa.UIControl.UITextBox)(new ZalveZa.UIControl.UITextBox());
            this.uiPanel3 = (ZalveZa.UIBase.UIPanel)(new ZalveZa.UIBase.UIPanel());
            this.groupBox1 = (System.Windows.Forms.GroupBox)new System.Windows.Forms.GroupBox();
            this.rdb3DWiring = (ZalveZa.UIControl.UIRadioButton)(new ZalveZa.UIControl.UIRadioButton());
            this.rdb2DWiring = (ZalveZa.UIControl.UIRadioButton)(new ZalveZa.UIControl.UIRadioButton());
            this.uiLabel2 = (ZalveZa.UIControl.UILabel)(new ZalveZa.UIControl.UILabel());
            this.uiPanel2 = (ZalveZa.UIBase.UIPanel)(new ZalveZa.UIBase.UIPanel());
            this.uiLabel4 = (ZalveZa.UIControl.UILabel)(new ZalveZa.UIControl.UILabel());
            this.txtcConnOrderNum = (ZalveZa.UIControl.UITextBox)(new ZalveZa.UIControl.UITextBox());
            this.uiLabel1 = (ZalveZa.UIControl.UILabel)(new ZalveZa.UIControl.UILabel());
            this.uiPanel1.SuspendLayout();
            this.uiPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdInfo)).BeginInit();
            this.uiPanel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.uiPanel2.SuspendLayout();
            this.SuspendLayout();
            this.uiPanel1.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(191)))), ((System.Int32)(((System.Byte)(219)))), ((System.Int32)(((System.Byte)(255)))));
            this.uiPanel1.Controls.Add(this.uiPanel4);
            this.uiPanel1.Controls.Add(this.uiPanel3);
            this.uiPanel1.Controls.Add(this.uiPanel2);
            this.uiPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiPanel1.GroupImage = null;
            this.uiPanel1.Location = new System.Drawing.Point(0, 28);
            this.uiPanel1.Name = "uiPanel1";
            this.uiPanel1.Size = new System.Drawing.Size(232, 350);
            this.uiPanel1.TabIndex = 0;
            this.uiPanel1.Text = "uiPanel1";
            this.uiPanel4.Controls.Add(this.grdInfo);
            this.uiPanel4.Controls.Add(this.txtcStartPortNum);
            this.uiPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.uiPanel4.GroupImage = null;
            this.uiPanel4.Location = new System.Drawing.Point(0, 109);
            this.uiPanel4.Name = "uiPanel4";
            this.uiPanel4.Size = new System.Drawing.Size(232, 239);
            this.uiPanel4.TabIndex = 2;
            this.uiPanel4.Text = "uiPanel1";
            this.grdInfo.AllowUserToAddRows = false;
            this.grdInfo.AllowUserToDeleteRows = false;
            this.grdInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.deleteColumn});
            this.grdInfo.DefaultCellStyle = null;
            this.grdInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdInfo.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdInfo.Location = new System.Drawing.Point(0, 22);
            this.grdInfo.Name = "grdInfo";
            this.grdInfo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grdInfo.RowHeadersWidth = 23;
            this.grdInfo.RowTemplate.Height = 23;
            this.grdInfo.Size = new System.Drawing.Size(232, 217);
            this.grdInfo.TabIndex = 5;
			this.deleteColumn.FillWeight = 30F;
			this.deleteColumn.HeaderText = "";
			this.deleteColumn.Name = "selectedRow";
			this.deleteColumn.Width = 30;
            this.txtcStartPortNum.BackColorEvenChg = System.Drawing.SystemColors.GradientInactiveCaption;
            this.txtcStartPortNum.BackColorOddChg = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(248)))), ((System.Int32)(((System.Byte)(248)))), ((System.Int32)(((System.Byte)(248)))));
            this.txtcStartPortNum.BorderColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(221)))), ((System.Int32)(((System.Byte)(223)))), ((System.Int32)(((System.Byte)(238)))));
            this.txtcStartPortNum.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtcStartPortNum.Location = new System.Drawing.Point(0, 0);
            this.txtcStartPortNum.Name = "txtcStartPortNum";
            this.txtcStartPortNum.Size = new System.Drawing.Size(232, 22);
            this.txtcStartPortNum.TabIndex = 3;
            this.txtcStartPortNum.TextCtrl = TextCtrl.Number;
            this.uiPanel3.Controls.Add(this.groupBox1);
            this.uiPanel3.Controls.Add(this.uiLabel2);
            this.uiPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.uiPanel3.GroupImage = null;
            this.uiPanel3.Location = new System.Drawing.Point(0, 33);
            this.uiPanel3.Name = "uiPanel3";
            this.uiPanel3.Size = new System.Drawing.Size(232, 76);
            this.uiPanel3.TabIndex = 1;
            this.uiPanel3.Text = "uiPanel1";
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.rdb3DWiring);
            this.groupBox1.Controls.Add(this.rdb2DWiring);
            this.groupBox1.Location = new System.Drawing.Point(8, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(216, 40);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.rdb3DWiring.BackColor = System.Drawing.Color.Transparent;
            this.rdb3DWiring.Location = new System.Drawing.Point(124, 9);
            this.rdb3DWiring.Name = "rdb3DWiring";
            this.rdb3DWiring.Size = new System.Drawing.Size(64, 24);
            this.rdb3DWiring.TabIndex = 1;
            this.rdb3DWiring.Text = "3D报价";
            this.rdb2DWiring.BackColor = System.Drawing.Color.Transparent;
            this.rdb2DWiring.Checked = true;
            this.rdb2DWiring.Location = new System.Drawing.Point(24, 9);
            this.rdb2DWiring.Name = "rdb2DWiring";
            this.rdb2DWiring.Size = new System.Drawing.Size(72, 24);
            this.rdb2DWiring.TabIndex = 0;
            this.rdb2DWiring.TabStop = true;
            this.rdb2DWiring.Text = "2D报价";
            this.uiLabel2.BackColor = System.Drawing.Color.Transparent;
            this.uiLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.uiLabel2.Location = new System.Drawing.Point(8, 8);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Size = new System.Drawing.Size(160, 16);
            this.uiLabel2.TabIndex = 1;
            this.uiLabel2.Text = "报价方式(机器参数)";
            this.uiPanel2.Controls.Add(this.uiLabel4);
            this.uiPanel2.Controls.Add(this.txtcConnOrderNum);
            this.uiPanel2.Controls.Add(this.uiLabel1);
            this.uiPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.uiPanel2.GroupImage = null;
            this.uiPanel2.Location = new System.Drawing.Point(0, 0);
            this.uiPanel2.Name = "uiPanel2";
            this.uiPanel2.Size = new System.Drawing.Size(232, 33);
            this.uiPanel2.TabIndex = 0;
            this.uiPanel2.Text = "uiPanel1";
            this.uiLabel4.BackColor = System.Drawing.Color.Transparent;
            this.uiLabel4.Location = new System.Drawing.Point(136, 8);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.Size = new System.Drawing.Size(88, 16);
            this.uiLabel4.TabIndex = 3;
            this.uiLabel4.Text = "(推荐使用英文字母)";
            this.uiLabel4.Visible = false;
            this.txtcConnOrderNum.BackColorEvenChg = System.Drawing.SystemColors.GradientInactiveCaption;
            this.txtcConnOrderNum.BackColorOddChg = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(248)))), ((System.Int32)(((System.Byte)(248)))), ((System.Int32)(((System.Byte)(248)))));
            this.txtcConnOrderNum.BorderColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(221)))), ((System.Int32)(((System.Byte)(223)))), ((System.Int32)(((System.Byte)(238)))));
            this.txtcConnOrderNum.Location = new System.Drawing.Point(96, 4);
            this.txtcConnOrderNum.Name = "txtcConnOrderNum";
            this.txtcConnOrderNum.Size = new System.Drawing.Size(40, 22);
            this.txtcConnOrderNum.TabIndex = 2;
            this.txtcConnOrderNum.TextCtrl = TextCtrl.Letter;
            this.uiLabel1.BackColor = System.Drawing.Color.Transparent;
            this.uiLabel1.Location = new System.Drawing.Point(8, 8);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new System.Drawing.Size(96, 16);
            this.uiLabel1.TabIndex = 0;
            this.uiLabel1.Text = "报价接线单名";
            this.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(191)))), ((System.Int32)(((System.Byte)(219)))), ((System.Int32)(((System.Byte)(255)))));
            this.ClientSize = new System.Drawing.Size(232, 378);
            this.Controls.Add(this.uiPanel1);
            this.Name = "UnitProgramConnectSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "参数设置";
            this.uiPanel1.ResumeLayout(false);
            this.uiPanel4.ResumeLayout(false);
            this.uiPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdInfo)).EndInit();
            this.uiPanel3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.uiPanel2.ResumeLayout(false);
            this.uiPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private ZalveZa.UIBase.UIPanel uiPanel1;
        private ZalveZa.UIBase.UIPanel uiPanel4;
        private ZalveZa.UIBase.UIPanel uiPanel3;
        private ZalveZa.UIBase.UIPanel uiPanel2;

        private GridControl grdInfo;
		
        private UILabel uiLabel1;
        private UIRadioButton rdb2DWiring;
        private UIRadioButton rdb3DWiring;
        private UILabel uiLabel2;
        private UITextBox txtcConnOrderNum;
        private UILabel uiLabel4;
        private System.Windows.Forms.GroupBox groupBox1;



        private UITextBox txtcStartPortNum;
		/// <summary>
		/// 选择列
		/// </summary>
		private System.Windows.Forms.DataGridViewCheckBoxColumn deleteColumn;
    }
}
