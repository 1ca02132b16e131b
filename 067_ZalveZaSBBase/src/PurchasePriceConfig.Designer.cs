namespace ZalveZa.SBBase
{
    partial class PurchasePriceConfig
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
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpLimit = new System.Windows.Forms.TabPage();
            this.grdLimit = new ZalveZa.Controls.TSDataGridViewExt();
            this.tpOther = new System.Windows.Forms.TabPage();
            this.grdOther = new ZalveZa.Controls.TSDataGridViewExt();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tcMain.SuspendLayout();
            this.tpLimit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLimit)).BeginInit();
            this.tpOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOther)).BeginInit();
            this.SuspendLayout();
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpLimit);
            this.tcMain.Controls.Add(this.tpOther);
            this.tcMain.Location = new System.Drawing.Point(11, 11);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(505, 291);
            this.tcMain.TabIndex = 0;
            // 
            // tpLimit
            // 
            this.tpLimit.Controls.Add(this.grdLimit);
            this.tpLimit.Location = new System.Drawing.Point(4, 21);
            this.tpLimit.Name = "tpLimit";
            this.tpLimit.Padding = new System.Windows.Forms.Padding(3);
            this.tpLimit.Size = new System.Drawing.Size(497, 266);
            this.tpLimit.TabIndex = 1;
            this.tpLimit.Text = "";
            this.tpLimit.UseVisualStyleBackColor = true;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.Location = new System.Drawing.Point(307, 312);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(409, 312);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grdLimit
            // 
            this.grdLimit.AllowUserToDeleteRows = false;
            this.grdLimit.AllowUserToOrderColumns = true;
            this.grdLimit.Location = new System.Drawing.Point(13, 12);
            this.grdLimit.Name = "grdLimit";
            this.grdLimit.ReadOnly = true;
            this.grdLimit.RowTemplate.Height = 23;
            this.grdLimit.Size = new System.Drawing.Size(463, 239);
            this.grdLimit.TabIndex = 1;
            this.grdLimit.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.grdLimit_DataBindingComplete);
            // 
            // tpOther
            // 
            this.tpOther.Controls.Add(this.grdOther);
            this.tpOther.Location = new System.Drawing.Point(4, 21);
            this.tpOther.Name = "tpOther";
            this.tpOther.Size = new System.Drawing.Size(497, 266);
            this.tpOther.TabIndex = 2;
            this.tpOther.Text = "";
            this.tpOther.UseVisualStyleBackColor = true;
            // 
            // grdOther
            // 
            this.grdOther.AllowUserToDeleteRows = false;
            this.grdOther.AllowUserToOrderColumns = true;
            this.grdOther.Location = new System.Drawing.Point(39, 14);
            this.grdOther.Name = "grdOther";
            this.grdOther.ReadOnly = true;
            this.grdOther.RowTemplate.Height = 23;
            this.grdOther.Size = new System.Drawing.Size(419, 239);
            this.grdOther.TabIndex = 1;
            // 
            // PurchasePriceConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.tcMain);
            this.Name = "PurchasePriceConfig";
            this.Size = new System.Drawing.Size(529, 347);
            this.tcMain.ResumeLayout(false);
            this.tpLimit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLimit)).EndInit();
            this.tpOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOther)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpOther;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private ZalveZa.Controls.TSDataGridViewExt grdLimit;
        private System.Windows.Forms.TabPage tpLimit;
        private ZalveZa.Controls.TSDataGridViewExt grdOther;

    }
}
