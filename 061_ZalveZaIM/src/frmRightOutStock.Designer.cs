namespace ZalveZa.IM
{
    partial class frmRightOutStock
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvOutStock = new System.Windows.Forms.ListView();
            this.pnlDate = new System.Windows.Forms.Panel();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtDateTo = new ZalveZa.Controls.TSEditor();
            this.txtDateFrom = new ZalveZa.Controls.TSEditor();
            this.pnlDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvOutStock
            // 
            this.lvOutStock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvOutStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvOutStock.FullRowSelect = true;
            this.lvOutStock.HideSelection = false;
            this.lvOutStock.Location = new System.Drawing.Point(0, 24);
            this.lvOutStock.Name = "lvOutStock";
            this.lvOutStock.Size = new System.Drawing.Size(292, 249);
            this.lvOutStock.TabIndex = 0;
            this.lvOutStock.UseCompatibleStateImageBehavior = false;
            this.lvOutStock.View = System.Windows.Forms.View.Details;
            // 
            // pnlDate
            // 
            this.pnlDate.Controls.Add(this.lblTo);
            this.pnlDate.Controls.Add(this.txtDateTo);
            this.pnlDate.Controls.Add(this.txtDateFrom);
            this.pnlDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDate.Location = new System.Drawing.Point(0, 0);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(292, 24);
            this.pnlDate.TabIndex = 2;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(136, 5);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(17, 12);
            this.lblTo.TabIndex = 2;
            this.lblTo.Text = "---";
            // 
            // txtDateTo
            // 
            this.txtDateTo.FormatString = "yyyy-MM-dd";
            this.txtDateTo.IncludeNCodeForbidden = false;
            this.txtDateTo.Location = new System.Drawing.Point(161, 2);
            this.txtDateTo.Name = "txtDateTo";
            this.txtDateTo.NCodeClassID = 0;
            this.txtDateTo.PromptBizObjID = 0;
            this.txtDateTo.ResetInputPromptDataNextTime = false;
            this.txtDateTo.SelectionStart = 0;
            this.txtDateTo.ShowImageBox = false;
            this.txtDateTo.Size = new System.Drawing.Size(119, 18);
            this.txtDateTo.TabIndex = 1;
            this.txtDateTo.Text = "";
            this.txtDateTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.FormatText;
            this.txtDateTo.WordWrap = true;
            // 
            // txtDateFrom
            // 
            this.txtDateFrom.FormatString = "yyyy-MM-dd";
            this.txtDateFrom.IncludeNCodeForbidden = false;
            this.txtDateFrom.Location = new System.Drawing.Point(6, 2);
            this.txtDateFrom.Name = "txtDateFrom";
            this.txtDateFrom.NCodeClassID = 0;
            this.txtDateFrom.PromptBizObjID = 0;
            this.txtDateFrom.ResetInputPromptDataNextTime = false;
            this.txtDateFrom.SelectionStart = 0;
            this.txtDateFrom.ShowImageBox = false;
            this.txtDateFrom.Size = new System.Drawing.Size(119, 18);
            this.txtDateFrom.TabIndex = 0;
            this.txtDateFrom.Text = "";
            this.txtDateFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.FormatText;
            this.txtDateFrom.WordWrap = true;
            // 
            // frmRightOutStock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.lvOutStock);
            this.Controls.Add(this.pnlDate);
            this.Name = "frmRightOutStock";
            this.Text = "";
            this.pnlDate.ResumeLayout(false);
            this.pnlDate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvOutStock;
        private System.Windows.Forms.Panel pnlDate;
        private System.Windows.Forms.Label lblTo;
        private ZalveZa.Controls.TSEditor txtDateTo;
        private ZalveZa.Controls.TSEditor txtDateFrom;
    }
}
