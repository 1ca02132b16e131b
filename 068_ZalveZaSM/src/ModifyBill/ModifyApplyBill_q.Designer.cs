namespace ZalveZa.SM.ModifyBill
{
    partial class ModifyApplyBill_q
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
        
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyApplyBill_q));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.grdApply = new ZalveZa.Controls.TSDataGridViewExt();
            this.txtApplyTimeFrom = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtApplyTimeTo = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtHeaderModifyPassTimeTo = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtInvoiceName = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtApplyProcess = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtDetailCoding = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtHeaderModifyPassTimeFrom = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtApplier = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdApply)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnClose });
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(880, 35);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtInvoiceName);
            this.groupBox1.Controls.Add(this.txtHeaderModifyPassTimeTo);
            this.groupBox1.Controls.Add(this.txtHeaderModifyPassTimeFrom);
            this.groupBox1.Controls.Add(this.btnSubmit);
            this.groupBox1.Controls.Add(this.txtApplier);
            this.groupBox1.Controls.Add(this.txtDetailCoding);
            this.groupBox1.Controls.Add(this.txtApplyProcess);
            this.groupBox1.Controls.Add(this.txtApplyTimeTo);
            this.groupBox1.Controls.Add(this.txtApplyTimeFrom);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 35);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(880, 86);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.grdApply);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 121);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(880, 519);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            // 
            // grdApply
            // 
            this.grdApply.AllowUserToDeleteRows = false;
            this.grdApply.AllowUserToOrderColumns = true;
            this.grdApply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdApply.IncludeNCodeForbidden = false;
            this.grdApply.Location = new System.Drawing.Point(3, 17);
            this.grdApply.Name = "grdApply";
            this.grdApply.ReadOnly = true;
            this.grdApply.RowTemplate.Height = 23;
            this.grdApply.Size = new System.Drawing.Size(874, 499);
            this.grdApply.TabIndex = 2;
            // 
            // txtApplyTimeFrom
            // 
            this.txtApplyTimeFrom.AlwaysPromptItemModel = false;
            this.txtApplyTimeFrom.CaculateCanEdit = false;
            this.txtApplyTimeFrom.CanBeEmpty = true;
            this.txtApplyTimeFrom.Caption = "";
            this.txtApplyTimeFrom.CaptionForeColor = global::System.Drawing.Color.Black;
            this.txtApplyTimeFrom.fTVNCodeClassID = 0;
            this.txtApplyTimeFrom.IncludeNCodeForbidden = false;
            this.txtApplyTimeFrom.Location = new System.Drawing.Point(11, 20);
            this.txtApplyTimeFrom.Name = "txtApplyTimeFrom";
            this.txtApplyTimeFrom.NCodeClassID = 0;
            this.txtApplyTimeFrom.PromptBizObjID = 0;
            this.txtApplyTimeFrom.ResetInputPromptDataNextTime = false;
            this.txtApplyTimeFrom.SelectionStart = 0;
            this.txtApplyTimeFrom.ShowImageBox = false;
            this.txtApplyTimeFrom.Size = new System.Drawing.Size(191, 23);
            this.txtApplyTimeFrom.TabIndex = 1;
            this.txtApplyTimeFrom.Text = "";
            this.txtApplyTimeFrom.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtApplyTimeFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.NullableDateTime;
            this.txtApplyTimeFrom.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtApplyTimeFrom.WordWrap = true;
            // 
            // txtApplyTimeTo
            // 
            this.txtApplyTimeTo.AlwaysPromptItemModel = false;
            this.txtApplyTimeTo.CaculateCanEdit = false;
            this.txtApplyTimeTo.CanBeEmpty = true;
            this.txtApplyTimeTo.Caption = "";
            this.txtApplyTimeTo.CaptionForeColor = global::System.Drawing.Color.Black;
            this.txtApplyTimeTo.fTVNCodeClassID = 0;
            this.txtApplyTimeTo.IncludeNCodeForbidden = false;
            this.txtApplyTimeTo.Location = new System.Drawing.Point(207, 20);
            this.txtApplyTimeTo.Name = "txtApplyTimeTo";
            this.txtApplyTimeTo.NCodeClassID = 0;
            this.txtApplyTimeTo.PromptBizObjID = 0;
            this.txtApplyTimeTo.ResetInputPromptDataNextTime = false;
            this.txtApplyTimeTo.SelectionStart = 0;
            this.txtApplyTimeTo.ShowImageBox = false;
            this.txtApplyTimeTo.Size = new System.Drawing.Size(123, 23);
            this.txtApplyTimeTo.TabIndex = 2;
            this.txtApplyTimeTo.Text = "";
            this.txtApplyTimeTo.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtApplyTimeTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.NullableDateTime;
            this.txtApplyTimeTo.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtApplyTimeTo.WordWrap = true;
            // 
            // txtHeaderModifyPassTimeTo
            // 
            this.txtHeaderModifyPassTimeTo.AlwaysPromptItemModel = false;
            this.txtHeaderModifyPassTimeTo.CaculateCanEdit = false;
            this.txtHeaderModifyPassTimeTo.CanBeEmpty = true;
            this.txtHeaderModifyPassTimeTo.Caption = "";
            this.txtHeaderModifyPassTimeTo.CaptionForeColor = global::System.Drawing.Color.Black;
            this.txtHeaderModifyPassTimeTo.fTVNCodeClassID = 0;
            this.txtHeaderModifyPassTimeTo.IncludeNCodeForbidden = false;
            this.txtHeaderModifyPassTimeTo.Location = new System.Drawing.Point(207, 49);
            this.txtHeaderModifyPassTimeTo.Name = "txtHeaderModifyPassTimeTo";
            this.txtHeaderModifyPassTimeTo.NCodeClassID = 0;
            this.txtHeaderModifyPassTimeTo.PromptBizObjID = 0;
            this.txtHeaderModifyPassTimeTo.ResetInputPromptDataNextTime = false;
            this.txtHeaderModifyPassTimeTo.SelectionStart = 0;
            this.txtHeaderModifyPassTimeTo.ShowImageBox = false;
            this.txtHeaderModifyPassTimeTo.Size = new System.Drawing.Size(123, 23);
            this.txtHeaderModifyPassTimeTo.TabIndex = 8;
            this.txtHeaderModifyPassTimeTo.Text = "";
            this.txtHeaderModifyPassTimeTo.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtHeaderModifyPassTimeTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.NullableDateTime;
            this.txtHeaderModifyPassTimeTo.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtHeaderModifyPassTimeTo.WordWrap = true;
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.AlwaysPromptItemModel = false;
            this.txtInvoiceName.CaculateCanEdit = false;
            this.txtInvoiceName.CanBeEmpty = true;
            this.txtInvoiceName.Caption = "";
            this.txtInvoiceName.CaptionForeColor = global::System.Drawing.Color.Black;
            this.txtInvoiceName.ForeColor = global::System.Drawing.Color.Black;
            this.txtInvoiceName.fTVNCodeClassID = 0;
            this.txtInvoiceName.IncludeNCodeForbidden = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(534, 20);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PromptBizObjID = 0;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.ShowImageBox = false;
            this.txtInvoiceName.Size = new System.Drawing.Size(162, 23);
            this.txtInvoiceName.TabIndex = 9;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtInvoiceName.WordWrap = true;
            // 
            // txtApplyProcess
            // 
            this.txtApplyProcess.AlwaysPromptItemModel = false;
            this.txtApplyProcess.CaculateCanEdit = false;
            this.txtApplyProcess.CanBeEmpty = true;
            this.txtApplyProcess.Caption = "";
            this.txtApplyProcess.CaptionForeColor = global::System.Drawing.Color.Black;
            this.txtApplyProcess.CodeColumnName = "ConstText";
            this.txtApplyProcess.fTVNCodeClassID = 0;
            this.txtApplyProcess.IDColumnName = "ConstValue";
            this.txtApplyProcess.IncludeNCodeForbidden = false;
            this.txtApplyProcess.Location = new System.Drawing.Point(346, 50);
            this.txtApplyProcess.Name = "txtApplyProcess";
            this.txtApplyProcess.NCodeClassID = 0;
            this.txtApplyProcess.PromptBizObjID = 187;
            this.txtApplyProcess.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtApplyProcess.PromptReturnField = "ConstText";
            this.txtApplyProcess.ResetInputPromptDataNextTime = false;
            this.txtApplyProcess.SelectionStart = 0;
            this.txtApplyProcess.ShowImageBox = false;
            this.txtApplyProcess.Size = new System.Drawing.Size(162, 23);
            this.txtApplyProcess.TabIndex = 3;
            this.txtApplyProcess.Text = "";
            this.txtApplyProcess.TextColumnName = "ConstText";
            this.txtApplyProcess.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtApplyProcess.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            this.txtApplyProcess.WordWrap = true;
            // 
            // txtDetailCoding
            // 
            this.txtDetailCoding.AlwaysPromptItemModel = false;
            this.txtDetailCoding.CaculateCanEdit = false;
            this.txtDetailCoding.CanBeEmpty = true;
            this.txtDetailCoding.Caption = "";
            this.txtDetailCoding.CaptionForeColor = global::System.Drawing.Color.Black;
            this.txtDetailCoding.ForeColor = global::System.Drawing.Color.Black;
            this.txtDetailCoding.fTVNCodeClassID = 0;
            this.txtDetailCoding.IncludeNCodeForbidden = false;
            this.txtDetailCoding.Location = new System.Drawing.Point(346, 20);
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NCodeClassID = 0;
            this.txtDetailCoding.PromptBizObjID = 0;
            this.txtDetailCoding.ResetInputPromptDataNextTime = false;
            this.txtDetailCoding.SelectionStart = 0;
            this.txtDetailCoding.ShowImageBox = false;
            this.txtDetailCoding.Size = new System.Drawing.Size(162, 23);
            this.txtDetailCoding.TabIndex = 4;
            this.txtDetailCoding.Text = "";
            this.txtDetailCoding.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtDetailCoding.WordWrap = true;
            // 
            // txtHeaderModifyPassTimeFrom
            // 
            this.txtHeaderModifyPassTimeFrom.AlwaysPromptItemModel = false;
            this.txtHeaderModifyPassTimeFrom.CaculateCanEdit = false;
            this.txtHeaderModifyPassTimeFrom.CanBeEmpty = true;
            this.txtHeaderModifyPassTimeFrom.Caption = "";
            this.txtHeaderModifyPassTimeFrom.CaptionForeColor = global::System.Drawing.Color.Black;
            this.txtHeaderModifyPassTimeFrom.fTVNCodeClassID = 0;
            this.txtHeaderModifyPassTimeFrom.IncludeNCodeForbidden = false;
            this.txtHeaderModifyPassTimeFrom.Location = new System.Drawing.Point(11, 49);
            this.txtHeaderModifyPassTimeFrom.Name = "txtHeaderModifyPassTimeFrom";
            this.txtHeaderModifyPassTimeFrom.NCodeClassID = 0;
            this.txtHeaderModifyPassTimeFrom.PromptBizObjID = 0;
            this.txtHeaderModifyPassTimeFrom.ResetInputPromptDataNextTime = false;
            this.txtHeaderModifyPassTimeFrom.SelectionStart = 0;
            this.txtHeaderModifyPassTimeFrom.ShowImageBox = false;
            this.txtHeaderModifyPassTimeFrom.Size = new System.Drawing.Size(191, 23);
            this.txtHeaderModifyPassTimeFrom.TabIndex = 7;
            this.txtHeaderModifyPassTimeFrom.Text = "";
            this.txtHeaderModifyPassTimeFrom.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtHeaderModifyPassTimeFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.NullableDateTime;
            this.txtHeaderModifyPassTimeFrom.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtHeaderModifyPassTimeFrom.WordWrap = true;
            // 
            // txtApplier
            // 
            this.txtApplier.AlwaysPromptItemModel = false;
            this.txtApplier.CaculateCanEdit = false;
            this.txtApplier.CanBeEmpty = true;
            this.txtApplier.Caption = "";
            this.txtApplier.CaptionForeColor = global::System.Drawing.Color.Black;
            this.txtApplier.ForeColor = global::System.Drawing.Color.Black;
            this.txtApplier.fTVNCodeClassID = 0;
            this.txtApplier.IncludeNCodeForbidden = false;
            this.txtApplier.Location = new System.Drawing.Point(702, 20);
            this.txtApplier.Name = "txtApplier";
            this.txtApplier.NCodeClassID = 0;
            this.txtApplier.PromptBizObjID = 0;
            this.txtApplier.ResetInputPromptDataNextTime = false;
            this.txtApplier.SelectionStart = 0;
            this.txtApplier.ShowImageBox = false;
            this.txtApplier.Size = new System.Drawing.Size(162, 23);
            this.txtApplier.TabIndex = 5;
            this.txtApplier.Text = "";
            this.txtApplier.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtApplier.WordWrap = true;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(789, 57);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 6;
            this.btnSubmit.Text = "";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // ModifyApplyBill_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ModifyApplyBill_q";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(880, 640);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdApply)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtApplyTimeFrom;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtApplyTimeTo;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtHeaderModifyPassTimeTo;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtInvoiceName;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtApplyProcess;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtDetailCoding;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtHeaderModifyPassTimeFrom;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtApplier;
        private System.Windows.Forms.Button btnSubmit;
        private ZalveZa.Controls.TSDataGridViewExt grdApply;
    }
}
