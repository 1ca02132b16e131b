using ZalveZa.Controls;
namespace ZalveZa.SM.Controls
{
    partial class TSImportMoreDescription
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gbTextBox = new System.Windows.Forms.GroupBox();
            this.grdDescription = new ZalveZa.Controls.TSDataGridViewExt();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.cbNewLine = new System.Windows.Forms.CheckBox();
            this.gbTextBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDescription)).BeginInit();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbTextBox
            // 
            this.gbTextBox.Controls.Add(this.grdDescription);
            this.gbTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbTextBox.Location = new System.Drawing.Point(0, 0);
            this.gbTextBox.Name = "gbTextBox";
            this.gbTextBox.Size = new System.Drawing.Size(808, 323);
            this.gbTextBox.TabIndex = 0;
            this.gbTextBox.TabStop = false;
            this.gbTextBox.Text = "摘要";
            // 
            // grdDescription
            // 
            this.grdDescription.AllowUserToDeleteRows = false;
            this.grdDescription.AllowUserToOrderColumns = true;
            this.grdDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDescription.IncludeNCodeForbidden = false;
            this.grdDescription.Location = new System.Drawing.Point(3, 17);
            this.grdDescription.Name = "grdDescription";
            this.grdDescription.ReadOnly = true;
            this.grdDescription.RowTemplate.Height = 23;
            this.grdDescription.Size = new System.Drawing.Size(802, 303);
            this.grdDescription.TabIndex = 4;
            this.grdDescription.Tag = "";
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.cbNewLine);
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Controls.Add(this.btnOK);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 323);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(808, 43);
            this.pnlButton.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(632, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(495, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确认";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cbNewLine
            // 
            this.cbNewLine.AutoSize = true;
            this.cbNewLine.Location = new System.Drawing.Point(42, 5);
            this.cbNewLine.Name = "cbNewLine";
            this.cbNewLine.Size = new System.Drawing.Size(72, 16);
            this.cbNewLine.TabIndex = 2;
            this.cbNewLine.Text = "是否换行";
            this.cbNewLine.UseVisualStyleBackColor = true;
            // 
            // TSImportMoreDescription
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbTextBox);
            this.Controls.Add(this.pnlButton);
            this.DialogSizeAuto = true;
            this.Name = "TSImportMoreDescription";
            this.PageTitle = "订单更多说明设置";
            this.Size = new System.Drawing.Size(808, 366);
            this.gbTextBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDescription)).EndInit();
            this.pnlButton.ResumeLayout(false);
            this.pnlButton.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbTextBox;
        private TSDataGridViewExt grdDescription;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.CheckBox cbNewLine;

    }
}
