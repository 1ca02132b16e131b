using System;
namespace ZalveZa.UIControl
{
    partial class TSColumnCustomSort
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView GrdMain;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.BtnAddRow = new System.Windows.Forms.ToolStripButton();
            this.BtnDelRow = new System.Windows.Forms.ToolStripButton();
            this.BtnClearRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.BtnMoveUp = new System.Windows.Forms.ToolStripButton();
            this.BtnMoveDown = new System.Windows.Forms.ToolStripButton();
            this.GrdMain = new System.Windows.Forms.DataGridView();
            this.BtnConfirm = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.colField = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colMode = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdMain)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnAddRow,
            this.BtnDelRow,
            this.BtnClearRow,
            this.toolStripSeparator1,
            this.BtnMoveUp,
            this.BtnMoveDown});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(372, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // BtnAddRow
            // 
            this.BtnAddRow.Image = global::ZalveZa.Properties.Resources.GetBtnAddSort();
            this.BtnAddRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnAddRow.Name = "btnAddRow";
            this.BtnAddRow.Size = new System.Drawing.Size(73, 22);
            this.BtnAddRow.Text = "增加一行";
            this.BtnAddRow.Click += new System.EventHandler(this.BtnAddRow_Click);
            // 
            // BtnDelRow
            // 
            this.BtnDelRow.Image = global::ZalveZa.Properties.Resources.GetBtnDelete();
            this.BtnDelRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnDelRow.Name = "btnDelRow";
            this.BtnDelRow.Size = new System.Drawing.Size(73, 22);
            this.BtnDelRow.Text = "删除一行";
            this.BtnDelRow.Click += new System.EventHandler(this.BtnDelRow_Click);
            // 
            // BtnClearRow
            // 
            this.BtnClearRow.Image = global::ZalveZa.Properties.Resources.GetBtnClearAll();
            this.BtnClearRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnClearRow.Name = "btnClearRow";
            this.BtnClearRow.Size = new System.Drawing.Size(73, 22);
            this.BtnClearRow.Text = "清空行集";
            this.BtnClearRow.Click += new System.EventHandler(this.BtnClearRow_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // BtnMoveUp
            // 
            this.BtnMoveUp.Image = global::ZalveZa.Properties.Resources.btnMoveUp;
            this.BtnMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnMoveUp.Name = "btnMoveUp";
            this.BtnMoveUp.Size = new System.Drawing.Size(49, 22);
            this.BtnMoveUp.Text = "上移动";
            this.BtnMoveUp.Click += new System.EventHandler(this.BtnMoveUp_Click);
            // 
            // BtnMoveDown
            // 
            this.BtnMoveDown.Image = global::ZalveZa.Properties.Resources.btnMoveDown;
            this.BtnMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnMoveDown.Name = "btnMoveDown";
            this.BtnMoveDown.Size = new System.Drawing.Size(49, 22);
            this.BtnMoveDown.Text = "下移动";
            this.BtnMoveDown.Click += new System.EventHandler(this.BtnMoveDown_Click);
            // 
            // GrdMain
            // 
            this.GrdMain.AllowUserToAddRows = false;
            this.GrdMain.AllowUserToResizeRows = false;
            this.GrdMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GrdMain.BackgroundColor = System.Drawing.Color.White;
            this.GrdMain.ColumnHeadersHeight = 22;
            this.GrdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GrdMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colField,
            this.colMode});
            this.GrdMain.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.GrdMain.Location = new System.Drawing.Point(12, 36);
            this.GrdMain.Name = "grdMain";
            this.GrdMain.RowTemplate.Height = 23;
            this.GrdMain.Size = new System.Drawing.Size(348, 120);
            this.GrdMain.TabIndex = 0;
            this.GrdMain.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.GrdMain_RowsAdded);
            // 
            // BtnConfirm
            // 
            this.BtnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnConfirm.Location = new System.Drawing.Point(148, 162);
            this.BtnConfirm.Name = "btnConfirm";
            this.BtnConfirm.Size = new System.Drawing.Size(75, 23);
            this.BtnConfirm.TabIndex = 2;
            this.BtnConfirm.Text = "确定";
            this.BtnConfirm.UseVisualStyleBackColor = true;
            this.BtnConfirm.Click += new System.EventHandler(this.ButOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCancel.Location = new System.Drawing.Point(250, 162);
            this.BtnCancel.Name = "btnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 3;
            this.BtnCancel.Text = "取消";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.ButCancel_Click);
            // 
            // colField
            // 
            this.colField.HeaderText = "";
            this.colField.Name = "colField";
            this.colField.Width = 160;
            // 
            // colMode
            // 
            this.colMode.HeaderText = "";
            this.colMode.Name = "colMode";
            this.colMode.Width = 120;
            // 
            // TSColumnCustomSort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 192);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnConfirm);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.GrdMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TSColumnCustomSort";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new EventHandler(DBSortForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GrdMain)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton BtnAddRow;
        private System.Windows.Forms.ToolStripButton BtnDelRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton BtnMoveUp;
        private System.Windows.Forms.ToolStripButton BtnMoveDown;
        private System.Windows.Forms.Button BtnConfirm;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.DataGridViewComboBoxColumn colField;
        private System.Windows.Forms.DataGridViewComboBoxColumn colMode;
        private System.Windows.Forms.ToolStripButton BtnClearRow;
        #endregion
    }
}
