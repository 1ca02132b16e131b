namespace ZalveZa.SM
{
    partial class frmSetStartPlanTime
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPresentment = new System.Windows.Forms.Label();
            this.btnConfirm = new ZalveZa.UIControl.TSImageButton();
            this.btnCancel = new ZalveZa.UIControl.TSImageButton();
            this.txtPlanStartWorkingDate = new ZalveZa.Controls.TSEditor();
            this.SuspendLayout();
            // 
            // lblPresentment
            // 
            this.lblPresentment.AutoSize = true;
            this.lblPresentment.Location = new System.Drawing.Point(116, 7);
            this.lblPresentment.Name = "lblPresentment";
            this.lblPresentment.Size = new System.Drawing.Size(161, 12);
            this.lblPresentment.TabIndex = 1;
            this.lblPresentment.Text = "设置计划开工时间";
            // 
            // btnConfirm
            // 
            this.btnConfirm.BorderColor = System.Drawing.Color.Black;
            this.btnConfirm.ClickImage = null;
            this.btnConfirm.DefaultImage = null;
            this.btnConfirm.FlatAppearance.BorderSize = 0;
            this.btnConfirm.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnConfirm.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnConfirm.HoverImage = null;
            this.btnConfirm.Location = new System.Drawing.Point(131, 99);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 3;
            this.btnConfirm.Text = "";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.ClickImage = null;
            this.btnCancel.DefaultImage = null;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.HoverImage = null;
            this.btnCancel.Location = new System.Drawing.Point(237, 99);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtPlanStartWorkingDate
            // 
            this.txtPlanStartWorkingDate.AlwaysPromptItemModel = false;
            this.txtPlanStartWorkingDate.CanBeEmpty = true;
            this.txtPlanStartWorkingDate.Caption = "";
            this.txtPlanStartWorkingDate.FormatString = "yyyy-MM-dd";
            this.txtPlanStartWorkingDate.IncludeNCodeForbidden = false;
            this.txtPlanStartWorkingDate.Location = new System.Drawing.Point(56, 60);
            this.txtPlanStartWorkingDate.Name = "txtPlanStartWorkingDate";
            this.txtPlanStartWorkingDate.NCodeClassID = 0;
            this.txtPlanStartWorkingDate.PromptBizObjID = 0;
            this.txtPlanStartWorkingDate.ResetInputPromptDataNextTime = false;
            this.txtPlanStartWorkingDate.SelectionStart = 0;
            this.txtPlanStartWorkingDate.ShowImageBox = false;
            this.txtPlanStartWorkingDate.Size = new System.Drawing.Size(300, 20);
            this.txtPlanStartWorkingDate.TabIndex = 2;
            this.txtPlanStartWorkingDate.Text = "";
            this.txtPlanStartWorkingDate.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            this.txtPlanStartWorkingDate.WordWrap = true;
            // 
            // frmSetStartPlanTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblPresentment);
            this.Controls.Add(this.txtPlanStartWorkingDate);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmSetStartPlanTime";
            this.Size = new System.Drawing.Size(409, 150);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPresentment;
        private ZalveZa.UIControl.TSImageButton btnConfirm;
        private ZalveZa.UIControl.TSImageButton btnCancel;
        public ZalveZa.Controls.TSEditor txtPlanStartWorkingDate;
    }
}
