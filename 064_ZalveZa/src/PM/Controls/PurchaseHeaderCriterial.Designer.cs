namespace ZalveZa.PM.Controls
{
    partial class PurchaseHeaderCriterial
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
            this.txtSupplier = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtBillDateFrom = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtBillDateTo = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtApproveTimeTo = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtApproveTimeFrom = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.chkDisplayMeterial = new System.Windows.Forms.CheckBox();
            this.chkDisplayGlass = new System.Windows.Forms.CheckBox();
            this.chkDisplayFitting = new System.Windows.Forms.CheckBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.btnClearFilter = new System.Windows.Forms.Button();
            this.txtBillStatus = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.gbPurchaseType = new System.Windows.Forms.GroupBox();
            this.txtPurchaseOrderCoding = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtIsInTransit = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.gbPurchaseType.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSupplier
            // 
            this.txtSupplier.AlwaysPromptItemModel = false;
            this.txtSupplier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSupplier.CaculateCanEdit = false;
            this.txtSupplier.CanBeEmpty = true;
            this.txtSupplier.Caption = "供应单位:";
            this.txtSupplier.CaptionForeColor = System.Drawing.Color.Black;
            this.txtSupplier.CodeColumnName = "NCode";
            this.txtSupplier.fTVNCodeClassID = 7;
            this.txtSupplier.IDColumnName = "NCodeItemID";
            this.txtSupplier.IncludeNCodeForbidden = false;
            this.txtSupplier.Location = new System.Drawing.Point(12, 23);
            this.txtSupplier.Name = "txtSupplier";
            this.txtSupplier.NCodeClassID = 7;
            this.txtSupplier.PopupManageButtonVisible = true;
            this.txtSupplier.PromptBizObjID = 10147;
            this.txtSupplier.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Manage;
            this.txtSupplier.PromptStepAllowNotExists = true;
            this.txtSupplier.ResetInputPromptDataNextTime = false;
            this.txtSupplier.SelectionStart = 0;
            this.txtSupplier.ShowImageBox = false;
            this.txtSupplier.Size = new System.Drawing.Size(179, 23);
            this.txtSupplier.TabIndex = 0;
            this.txtSupplier.Tag = "";
            this.txtSupplier.Text = "";
            this.txtSupplier.TextColumnName = "NCodeName";
            this.txtSupplier.TSEditorStyle = ZalveZa.Enums.EditorStyle.TypeIn;
            this.txtSupplier.WordWrap = true;
            // 
            // txtBillStatus
            // 
            this.txtBillStatus.AlwaysPromptItemModel = false;
            this.txtBillStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBillStatus.CaculateCanEdit = false;
            this.txtBillStatus.CanBeEmpty = true;
            this.txtBillStatus.Caption = "订  单  单  号:";
            this.txtBillStatus.CaptionForeColor = System.Drawing.Color.Black;
            this.txtBillStatus.CodeColumnName = "ConstText";
            this.txtBillStatus.fTVNCodeClassID = 0;
            this.txtBillStatus.IDColumnName = "ConstValue";
            this.txtBillStatus.IncludeNCodeForbidden = false;
            this.txtBillStatus.Location = new System.Drawing.Point(12, 145);
            this.txtBillStatus.Name = "txtBillStatus";
            this.txtBillStatus.NCodeClassID = 0;
            this.txtBillStatus.PromptBizObjID = 187;
            this.txtBillStatus.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Prompt;
            this.txtBillStatus.ResetInputPromptDataNextTime = false;
            this.txtBillStatus.SelectionStart = 0;
            this.txtBillStatus.ShowImageBox = false;
            this.txtBillStatus.Size = new System.Drawing.Size(179, 23);
            this.txtBillStatus.TabIndex = 11;
            this.txtBillStatus.Text = "";
            this.txtBillStatus.TextColumnName = "ConstText";
            this.txtBillStatus.TSEditorStyle = ZalveZa.Enums.EditorStyle.TypeIn;
            this.txtBillStatus.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;
            this.txtBillStatus.WordWrap = true;
            // 
            // txtBillDateFrom
            // 
            this.txtBillDateFrom.AlwaysPromptItemModel = false;
            this.txtBillDateFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBillDateFrom.CaculateCanEdit = false;
            this.txtBillDateFrom.CanBeEmpty = true;
            this.txtBillDateFrom.Caption = "单据日期:";
            this.txtBillDateFrom.CaptionForeColor = System.Drawing.Color.Black;
            this.txtBillDateFrom.FormatString = "yyyy-MM-dd";
            this.txtBillDateFrom.fTVNCodeClassID = 7;
            this.txtBillDateFrom.IncludeNCodeForbidden = false;
            this.txtBillDateFrom.Location = new System.Drawing.Point(12, 48);
            this.txtBillDateFrom.Name = "txtBillDateFrom";
            this.txtBillDateFrom.NCodeClassID = 7;
            this.txtBillDateFrom.PromptBizObjID = 0;
            this.txtBillDateFrom.ResetInputPromptDataNextTime = false;
            this.txtBillDateFrom.SelectionStart = 0;
            this.txtBillDateFrom.ShowImageBox = false;
            this.txtBillDateFrom.Size = new System.Drawing.Size(179, 23);
            this.txtBillDateFrom.TabIndex = 1;
            this.txtBillDateFrom.Tag = "";
            this.txtBillDateFrom.Text = "";
            this.txtBillDateFrom.TSEditorStyle = ZalveZa.Enums.EditorStyle.TypeIn;
            this.txtBillDateFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.txtBillDateFrom.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Value;
            this.txtBillDateFrom.WordWrap = true;
            // 
            // txtBillDateTo
            // 
            this.txtBillDateTo.AlwaysPromptItemModel = false;
            this.txtBillDateTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBillDateTo.CaculateCanEdit = false;
            this.txtBillDateTo.CanBeEmpty = true;
            this.txtBillDateTo.Caption = "单    位:";
            this.txtBillDateTo.CaptionForeColor = System.Drawing.Color.Black;
            this.txtBillDateTo.FormatString = "yyyy-MM-dd";
            this.txtBillDateTo.fTVNCodeClassID = 7;
            this.txtBillDateTo.IncludeNCodeForbidden = false;
            this.txtBillDateTo.Location = new System.Drawing.Point(12, 72);
            this.txtBillDateTo.Name = "txtBillDateTo";
            this.txtBillDateTo.NCodeClassID = 7;
            this.txtBillDateTo.PromptBizObjID = 0;
            this.txtBillDateTo.ResetInputPromptDataNextTime = false;
            this.txtBillDateTo.SelectionStart = 0;
            this.txtBillDateTo.ShowImageBox = false;
            this.txtBillDateTo.Size = new System.Drawing.Size(179, 23);
            this.txtBillDateTo.TabIndex = 2;
            this.txtBillDateTo.Tag = "";
            this.txtBillDateTo.Text = "";
            this.txtBillDateTo.TSEditorStyle = ZalveZa.Enums.EditorStyle.TypeIn;
            this.txtBillDateTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.txtBillDateTo.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Value;
            this.txtBillDateTo.WordWrap = true;
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(22, 242);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(75, 23);
            this.btnFilter.TabIndex = 9;
            this.btnFilter.Text = "btnFilter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.OnBtnFilterClick);
            // 
            // btnClearFilter
            // 
            this.btnClearFilter.Location = new System.Drawing.Point(114, 242);
            this.btnClearFilter.Name = "btnClearFilter";
            this.btnClearFilter.Size = new System.Drawing.Size(75, 23);
            this.btnClearFilter.TabIndex = 10;
            this.btnClearFilter.Text = "btnClearFilter";
            this.btnClearFilter.UseVisualStyleBackColor = true;
            this.btnClearFilter.Click += new System.EventHandler(this.OnBtnClearFilterClick);
            // 
            // chkDisplayMeterial
            // 
            this.chkDisplayMeterial.AutoSize = true;
            this.chkDisplayMeterial.Checked = true;
            this.chkDisplayMeterial.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDisplayMeterial.Location = new System.Drawing.Point(6, 20);
            this.chkDisplayMeterial.Name = "chkDisplayMeterial";
            this.chkDisplayMeterial.Size = new System.Drawing.Size(48, 16);
            this.chkDisplayMeterial.TabIndex = 5;
            this.chkDisplayMeterial.Text = "原材";
            this.chkDisplayMeterial.UseVisualStyleBackColor = true;
            // 
            // chkDisplayGlass
            // 
            this.chkDisplayGlass.AutoSize = true;
            this.chkDisplayGlass.Checked = true;
            this.chkDisplayGlass.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDisplayGlass.Location = new System.Drawing.Point(59, 20);
            this.chkDisplayGlass.Name = "chkDisplayGlass";
            this.chkDisplayGlass.Size = new System.Drawing.Size(48, 16);
            this.chkDisplayGlass.TabIndex = 6;
            this.chkDisplayGlass.Text = "批量";
            this.chkDisplayGlass.UseVisualStyleBackColor = true;
            // 
            // chkDisplayFitting
            // 
            this.chkDisplayFitting.AutoSize = true;
            this.chkDisplayFitting.Checked = true;
            this.chkDisplayFitting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDisplayFitting.Location = new System.Drawing.Point(111, 20);
            this.chkDisplayFitting.Name = "chkDisplayFitting";
            this.chkDisplayFitting.Size = new System.Drawing.Size(84, 16);
            this.chkDisplayFitting.TabIndex = 7;
            this.chkDisplayFitting.Text = "五金/辅料";
            this.chkDisplayFitting.UseVisualStyleBackColor = true;
            // 
            // txtApproveTimeFrom
            // 
            this.txtApproveTimeFrom.AlwaysPromptItemModel = false;
            this.txtApproveTimeFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtApproveTimeFrom.CaculateCanEdit = false;
            this.txtApproveTimeFrom.CanBeEmpty = true;
            this.txtApproveTimeFrom.Caption = "审核日期:";
            this.txtApproveTimeFrom.CaptionForeColor = System.Drawing.Color.Black;
            this.txtApproveTimeFrom.FormatString = "yyyy-MM-dd";
            this.txtApproveTimeFrom.fTVNCodeClassID = 7;
            this.txtApproveTimeFrom.IncludeNCodeForbidden = false;
            this.txtApproveTimeFrom.Location = new System.Drawing.Point(12, 97);
            this.txtApproveTimeFrom.Name = "txtApproveTimeFrom";
            this.txtApproveTimeFrom.NCodeClassID = 7;
            this.txtApproveTimeFrom.PromptBizObjID = 0;
            this.txtApproveTimeFrom.ResetInputPromptDataNextTime = false;
            this.txtApproveTimeFrom.SelectionStart = 0;
            this.txtApproveTimeFrom.ShowImageBox = false;
            this.txtApproveTimeFrom.Size = new System.Drawing.Size(179, 23);
            this.txtApproveTimeFrom.TabIndex = 3;
            this.txtApproveTimeFrom.Tag = "";
            this.txtApproveTimeFrom.Text = "";
            this.txtApproveTimeFrom.TSEditorStyle = ZalveZa.Enums.EditorStyle.TypeIn;
            this.txtApproveTimeFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.txtApproveTimeFrom.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Value;
            this.txtApproveTimeFrom.WordWrap = true;
            // 
            // txtIsInTransit
            // 
            this.txtIsInTransit.AlwaysPromptItemModel = false;
            this.txtIsInTransit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIsInTransit.CaculateCanEdit = false;
            this.txtIsInTransit.CanBeEmpty = true;
            this.txtIsInTransit.Caption = "在途入库:";
            this.txtIsInTransit.CaptionForeColor = System.Drawing.Color.Black;
            this.txtIsInTransit.CodeColumnName = "ConstText";
            this.txtIsInTransit.fTVNCodeClassID = 0;
            this.txtIsInTransit.IDColumnName = "ConstValue";
            this.txtIsInTransit.IncludeNCodeForbidden = false;
            this.txtIsInTransit.Location = new System.Drawing.Point(12, 170);
            this.txtIsInTransit.Name = "txtIsInTransit";
            this.txtIsInTransit.NCodeClassID = 0;
            this.txtIsInTransit.PromptBizObjID = 187;
            this.txtIsInTransit.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Prompt;
            this.txtIsInTransit.ResetInputPromptDataNextTime = false;
            this.txtIsInTransit.SelectionStart = 0;
            this.txtIsInTransit.ShowImageBox = false;
            this.txtIsInTransit.Size = new System.Drawing.Size(179, 23);
            this.txtIsInTransit.TabIndex = 11;
            this.txtIsInTransit.Text = "";
            this.txtIsInTransit.TextColumnName = "ConstText";
            this.txtIsInTransit.TSEditorStyle = ZalveZa.Enums.EditorStyle.TypeIn;
            this.txtIsInTransit.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;
            this.txtIsInTransit.WordWrap = true;
            // 
            // txtApproveTimeTo
            // 
            this.txtApproveTimeTo.AlwaysPromptItemModel = false;
            this.txtApproveTimeTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtApproveTimeTo.CaculateCanEdit = false;
            this.txtApproveTimeTo.CanBeEmpty = true;
            this.txtApproveTimeTo.Caption = "采购进度:";
            this.txtApproveTimeTo.CaptionForeColor = System.Drawing.Color.Black;
            this.txtApproveTimeTo.FormatString = "yyyy-MM-dd";
            this.txtApproveTimeTo.fTVNCodeClassID = 7;
            this.txtApproveTimeTo.IncludeNCodeForbidden = false;
            this.txtApproveTimeTo.Location = new System.Drawing.Point(12, 121);
            this.txtApproveTimeTo.Name = "txtApproveTimeTo";
            this.txtApproveTimeTo.NCodeClassID = 7;
            this.txtApproveTimeTo.PromptBizObjID = 0;
            this.txtApproveTimeTo.ResetInputPromptDataNextTime = false;
            this.txtApproveTimeTo.SelectionStart = 0;
            this.txtApproveTimeTo.ShowImageBox = false;
            this.txtApproveTimeTo.Size = new System.Drawing.Size(179, 23);
            this.txtApproveTimeTo.TabIndex = 4;
            this.txtApproveTimeTo.Text = "";
            this.txtApproveTimeTo.TSEditorStyle = ZalveZa.Enums.EditorStyle.TypeIn;
            this.txtApproveTimeTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.txtApproveTimeTo.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Value;
            this.txtApproveTimeTo.WordWrap = true;
            // 
            // gbPurchaseType
            // 
            this.gbPurchaseType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPurchaseType.Controls.Add(this.chkDisplayMeterial);
            this.gbPurchaseType.Controls.Add(this.chkDisplayGlass);
            this.gbPurchaseType.Controls.Add(this.chkDisplayFitting);
            this.gbPurchaseType.Location = new System.Drawing.Point(3, 194);
            this.gbPurchaseType.Name = "gbPurchaseType";
            this.gbPurchaseType.Size = new System.Drawing.Size(204, 46);
            this.gbPurchaseType.TabIndex = 12;
            this.gbPurchaseType.TabStop = false;
            this.gbPurchaseType.Text = "gbPurchaseType";
            // 
            // txtPurchaseOrderCoding
            // 
            this.txtPurchaseOrderCoding.AlwaysPromptItemModel = false;
            this.txtPurchaseOrderCoding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPurchaseOrderCoding.CaculateCanEdit = false;
            this.txtPurchaseOrderCoding.CanBeEmpty = true;
            this.txtPurchaseOrderCoding.Caption = "订  单  号:";
            this.txtPurchaseOrderCoding.CaptionForeColor = System.Drawing.Color.Black;
            this.txtPurchaseOrderCoding.CodeColumnName = "NCode";
            this.txtPurchaseOrderCoding.fTVNCodeClassID = 7;
            this.txtPurchaseOrderCoding.IDColumnName = "NCodeItemID";
            this.txtPurchaseOrderCoding.IncludeNCodeForbidden = false;
            this.txtPurchaseOrderCoding.Location = new System.Drawing.Point(12, 0);
            this.txtPurchaseOrderCoding.Name = "txtPurchaseOrderCoding";
            this.txtPurchaseOrderCoding.NCodeClassID = 7;
            this.txtPurchaseOrderCoding.PromptBizObjID = 10147;
            this.txtPurchaseOrderCoding.PromptStepAllowNotExists = true;
            this.txtPurchaseOrderCoding.ResetInputPromptDataNextTime = false;
            this.txtPurchaseOrderCoding.SelectionStart = 0;
            this.txtPurchaseOrderCoding.ShowImageBox = false;
            this.txtPurchaseOrderCoding.Size = new System.Drawing.Size(179, 23);
            this.txtPurchaseOrderCoding.TabIndex = 13;
            this.txtPurchaseOrderCoding.Tag = "";
            this.txtPurchaseOrderCoding.Text = "";
            this.txtPurchaseOrderCoding.TextColumnName = "NCodeName";
            this.txtPurchaseOrderCoding.TSEditorStyle = ZalveZa.Enums.EditorStyle.TypeIn;
            this.txtPurchaseOrderCoding.WordWrap = true;
            // 
            // PurchaseHeaderCriterial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtPurchaseOrderCoding);
            this.Controls.Add(this.gbPurchaseType);
            this.Controls.Add(this.txtIsInTransit);
            this.Controls.Add(this.txtBillStatus);
            this.Controls.Add(this.btnClearFilter);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.txtApproveTimeTo);
            this.Controls.Add(this.txtApproveTimeFrom);
            this.Controls.Add(this.txtBillDateTo);
            this.Controls.Add(this.txtBillDateFrom);
            this.Controls.Add(this.txtSupplier);
            this.Name = "PurchaseHeaderCriterial";
            this.Size = new System.Drawing.Size(210, 269);
            this.gbPurchaseType.ResumeLayout(false);
            this.gbPurchaseType.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtSupplier;

        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtBillStatus;

        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtBillDateFrom;

        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtBillDateTo;

        private System.Windows.Forms.Button btnFilter;

        private System.Windows.Forms.Button btnClearFilter;

        private System.Windows.Forms.CheckBox chkDisplayMeterial;

        private System.Windows.Forms.CheckBox chkDisplayGlass;

        private System.Windows.Forms.CheckBox chkDisplayFitting;

        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtApproveTimeFrom;

        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtIsInTransit;

        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtApproveTimeTo;

        private System.Windows.Forms.GroupBox gbPurchaseType;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtPurchaseOrderCoding;
    }
}
