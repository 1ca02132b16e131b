namespace ZalveZa.AM
{
    partial class frmInvoiceWorkProcessFilter
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ZalveZa.Controls.TSEditor txtInvoiceName;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnCancel;
        private ZalveZa.Controls.TSEditor txtCustomBrand;
    

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtInvoiceName = new ZalveZa.Controls.TSEditor();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtCustomBrand = new ZalveZa.Controls.TSEditor();
            this.SuspendLayout();
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.CanBeEmpty = true;
            this.txtInvoiceName.Caption = "";
            this.txtInvoiceName.CodeColumnName = "InvoiceName";
            this.txtInvoiceName.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtInvoiceName.IDColumnName = "InvoiceNo";
            this.txtInvoiceName.IncludeNCodeForbidden = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(15, 29);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PopupManageButtonVisible = true;
            this.txtInvoiceName.PromptBizObjID = 11048;
            this.txtInvoiceName.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Popup;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.ShowImageBox = false;
            this.txtInvoiceName.Size = new System.Drawing.Size(329, 25);
            this.txtInvoiceName.TabIndex = 26;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.TextColumnName = "InvoiceName";
            this.txtInvoiceName.WordWrap = true;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(92, 113);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 29;
            this.btnSubmit.Text = "";
            this.btnSubmit.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(182, 113);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtCustomBrand
            // 
            this.txtCustomBrand.CanBeEmpty = true;
            this.txtCustomBrand.Caption = "";
            this.txtCustomBrand.CodeColumnName = "CustomBrand";
            this.txtCustomBrand.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtCustomBrand.IDColumnName = "InvoiceDetailID";
            this.txtCustomBrand.IncludeNCodeForbidden = false;
            this.txtCustomBrand.Location = new System.Drawing.Point(15, 73);
            this.txtCustomBrand.Name = "txtCustomBrand";
            this.txtCustomBrand.NCodeClassID = 0;
            this.txtCustomBrand.PopupManageButtonVisible = true;
            this.txtCustomBrand.PromptBizObjID = 11047;
            this.txtCustomBrand.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Popup;
            this.txtCustomBrand.ResetInputPromptDataNextTime = false;
            this.txtCustomBrand.SelectionStart = 0;
            this.txtCustomBrand.ShowImageBox = false;
            this.txtCustomBrand.Size = new System.Drawing.Size(329, 25);
            this.txtCustomBrand.TabIndex = 32;
            this.txtCustomBrand.Text = "";
            this.txtCustomBrand.TextColumnName = "CustomBrand";
            this.txtCustomBrand.WordWrap = true;
            // 
            // frmInvoiceWorkProcessFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.Controls.Add(this.txtCustomBrand);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtInvoiceName);
            this.Name = "frmInvoiceWorkProcessFilter";
            this.Size = new System.Drawing.Size(366, 165);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
