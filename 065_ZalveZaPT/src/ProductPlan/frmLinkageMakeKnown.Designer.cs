namespace ZalveZa.PT.ProductPlan
{
    partial class frmLinkageMakeKnown
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.txtPlanStartWorkingDate = new ZalveZa.Controls.TSEditor();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButton();
            this.btnSave = new ZalveZa.Controls.ERPToolButton();
            this.txtProcedure = new ZalveZa.Controls.TSEditor();
            this.lblPresentment = new System.Windows.Forms.Label();
            this.lblPresentmentNext = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPlanStartWorkingDate
            // 
            this.txtPlanStartWorkingDate.AlwaysPromptItemModel = false;
            this.txtPlanStartWorkingDate.CanBeEmpty = true;
            this.txtPlanStartWorkingDate.Caption = "";
            this.txtPlanStartWorkingDate.FormatString = "yyyy-MM-dd";
            this.txtPlanStartWorkingDate.IncludeNCodeForbidden = false;
            this.txtPlanStartWorkingDate.Location = new System.Drawing.Point(52, 133);
            this.txtPlanStartWorkingDate.Name = "txtPlanStartWorkingDate";
            this.txtPlanStartWorkingDate.NCodeClassID = 0;
            this.txtPlanStartWorkingDate.PromptBizObjID = 0;
            this.txtPlanStartWorkingDate.ResetInputPromptDataNextTime = false;
            this.txtPlanStartWorkingDate.SelectionStart = 0;
            this.txtPlanStartWorkingDate.ShowImageBox = false;
            this.txtPlanStartWorkingDate.Size = new System.Drawing.Size(233, 20);
            this.txtPlanStartWorkingDate.TabIndex = 3;
            this.txtPlanStartWorkingDate.Text = "";
            this.txtPlanStartWorkingDate.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.txtPlanStartWorkingDate.WordWrap = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(360, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 22);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(33, 22);
            this.btnSave.Text = "";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtProcedure
            // 
            this.txtProcedure.AlwaysPromptItemModel = false;
            this.txtProcedure.Caption = "";
            this.txtProcedure.CodeColumnName = "NCodeName";
            this.txtProcedure.IDColumnName = "WorkProcedureNCodeID";
            this.txtProcedure.IncludeNCodeForbidden = false;
            this.txtProcedure.Location = new System.Drawing.Point(52, 84);
            this.txtProcedure.Name = "txtProcedure";
            this.txtProcedure.NCodeClassID = 0;
            this.txtProcedure.PromptBizObjID = 320;
            this.txtProcedure.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Popup;
            this.txtProcedure.ResetInputPromptDataNextTime = false;
            this.txtProcedure.SelectionStart = 0;
            this.txtProcedure.ShowImageBox = false;
            this.txtProcedure.Size = new System.Drawing.Size(233, 25);
            this.txtProcedure.TabIndex = 23;
            this.txtProcedure.Text = "";
            this.txtProcedure.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtProcedure.WordWrap = true;
            // 
            // lblPresentment
            // 
            this.lblPresentment.AutoSize = true;
            this.lblPresentment.Location = new System.Drawing.Point(30, 35);
            this.lblPresentment.Name = "lblPresentment";
            this.lblPresentment.Size = new System.Drawing.Size(200, 12);
            this.lblPresentment.TabIndex = 1;
            this.lblPresentment.Text = "";
            // 
            // lblPresentmentNext
            // 
            this.lblPresentmentNext.AutoSize = true;
            this.lblPresentmentNext.Location = new System.Drawing.Point(67, 50);
            this.lblPresentmentNext.Name = "lblPresentmentNext";
            this.lblPresentmentNext.Size = new System.Drawing.Size(200, 12);
            this.lblPresentmentNext.TabIndex = 2;
            this.lblPresentmentNext.Text = "";
            // 
            // frmLinkageMakeKnown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtPlanStartWorkingDate);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.txtProcedure);
            this.Controls.Add(this.lblPresentment);
            this.Controls.Add(this.lblPresentmentNext);
            this.Name = "frmLinkageMakeKnown";
            this.Size = new System.Drawing.Size(360, 200);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButton btnClose;
        private ZalveZa.Controls.ERPToolButton btnSave;
        private ZalveZa.Controls.TSEditor txtPlanStartWorkingDate;
        private ZalveZa.Controls.TSEditor txtProcedure;
        private System.Windows.Forms.Label lblPresentment;
        private System.Windows.Forms.Label lblPresentmentNext;
    }
}
