namespace ZalveZa.SM
{
    partial class frmShareWeightByClassify
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShareWeightByClassify));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSure = new ZalveZa.Controls.ERPToolButtonPerm();
            this.txtWeight = new ZalveZa.Controls.TSEditor();
            this.txtClassify = new ZalveZa.Controls.TSEditor();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSure});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(339, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSure
            // 
            this.btnSure.ButtonOperationCode = null;
            this.btnSure.Image = ((System.Drawing.Image)(resources.GetObject("btnSure.Image")));
            this.btnSure.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(69, 32);
            this.btnSure.Text = "";
            this.btnSure.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // txtWeight
            // 
            this.txtWeight.AlwaysPromptItemModel = false;
            this.txtWeight.Caption = "";
            this.txtWeight.IncludeNCodeForbidden = false;
            this.txtWeight.Location = new System.Drawing.Point(16, 97);
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.NCodeClassID = 0;
            this.txtWeight.PromptBizObjID = 0;
            this.txtWeight.ResetInputPromptDataNextTime = false;
            this.txtWeight.SelectionStart = 0;
            this.txtWeight.ShowImageBox = false;
            this.txtWeight.Size = new System.Drawing.Size(243, 21);
            this.txtWeight.TabIndex = 1;
            this.txtWeight.Text = "";
            this.txtWeight.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Double;
            this.txtWeight.WordWrap = true;
            // 
            // txtClassify
            // 
            this.txtClassify.AlwaysPromptItemModel = false;
            this.txtClassify.Caption = "";
            this.txtClassify.IncludeNCodeForbidden = false;
            this.txtClassify.Location = new System.Drawing.Point(16, 56);
            this.txtClassify.Name = "txtClassify";
            this.txtClassify.NCodeClassID = 0;
            this.txtClassify.PromptBizObjID = 0;
            this.txtClassify.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.NCode;
            this.txtClassify.ResetInputPromptDataNextTime = false;
            this.txtClassify.SelectionStart = 0;
            this.txtClassify.ShowImageBox = false;
            this.txtClassify.Size = new System.Drawing.Size(243, 21);
            this.txtClassify.TabIndex = 0;
            this.txtClassify.Text = "";
            this.txtClassify.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Double;
            this.txtClassify.WordWrap = true;
            // 
            // frmShareWeightByClassify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtClassify);
            this.Controls.Add(this.txtWeight);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmShareWeightByClassify";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(339, 147);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private ZalveZa.Controls.ERPToolButtonPerm btnSure;
        private ZalveZa.Controls.TSEditor txtWeight;
        private ZalveZa.Controls.TSEditor txtClassify;
    }
}
