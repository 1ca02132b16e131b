namespace ZalveZa.BD
{
    partial class frmImportReportFactory
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.pnlTree = new System.Windows.Forms.Panel();
            this.tvReportInfoList = new System.Windows.Forms.TreeView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTree
            // 
            this.pnlTree.Controls.Add(this.tvReportInfoList);
            this.pnlTree.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTree.Location = new System.Drawing.Point(0, 0);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(253, 340);
            this.pnlTree.TabIndex = 0;
            // 
            // tvReportInfoList
            // 
            this.tvReportInfoList.CheckBoxes = true;
            this.tvReportInfoList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvReportInfoList.Location = new System.Drawing.Point(0, 0);
            this.tvReportInfoList.Name = "tvReportInfoList";
            this.tvReportInfoList.Size = new System.Drawing.Size(253, 340);
            this.tvReportInfoList.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(94, 346);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(171, 346);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // frmImportReportFactory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlTree);
            this.DialogSizeAuto = true;
            this.Name = "frmImportReportFactory";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(253, 375);
            this.pnlTree.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlTree;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TreeView tvReportInfoList;
        private System.Windows.Forms.Button btnClose;
    }
}
