namespace ZalveZa.RP.Controls
{
    partial class RPPaymentManagerFilter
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
            if (disposing)
            {
                if (components != null) components.Dispose();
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
            this.btnDisplayPurchaseInStock = new System.Windows.Forms.Button();
            this.btnOtherNeedPayment = new System.Windows.Forms.Button();
            this.txtApproveTimeTo = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtApproveTimeFrom = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtBillDateTo = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtBillDateFrom = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtSupplier = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.gbFilter = new System.Windows.Forms.GroupBox();
            this.cbUnApprovePrice = new ZalveZa.UIControl.TSCheckBox();
            this.cbPayedmentBill = new ZalveZa.UIControl.TSCheckBox();
            this.txtBillCoding = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.btnCriterial = new System.Windows.Forms.Button();
            this.btnFilter = new System.Windows.Forms.Button();
            this.gbPage = new System.Windows.Forms.GroupBox();
            this.lvList = new System.Windows.Forms.ListView();
            this.gbSupplier = new System.Windows.Forms.GroupBox();
            this.gbFilter.SuspendLayout();
            this.gbPage.SuspendLayout();
            this.gbSupplier.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDisplayPurchaseInStock
            // 
            this.btnDisplayPurchaseInStock.Location = new System.Drawing.Point(38, 16);
            this.btnDisplayPurchaseInStock.Name = "btnDisplayPurchaseInStock";
            this.btnDisplayPurchaseInStock.Size = new System.Drawing.Size(124, 23);
            this.btnDisplayPurchaseInStock.TabIndex = 0;
            this.btnDisplayPurchaseInStock.Text = "应付采购发票";
            this.btnDisplayPurchaseInStock.UseVisualStyleBackColor = true;
            this.btnDisplayPurchaseInStock.Click += new System.EventHandler(this.btnDisplayPurchaseInStock_Click);
            // 
            // btnOtherNeedPayment
            // 
            this.btnOtherNeedPayment.Location = new System.Drawing.Point(38, 45);
            this.btnOtherNeedPayment.Name = "btnOtherNeedPayment";
            this.btnOtherNeedPayment.Size = new System.Drawing.Size(124, 23);
            this.btnOtherNeedPayment.TabIndex = 1;
            this.btnOtherNeedPayment.Text = "应付其他发票";
            this.btnOtherNeedPayment.UseVisualStyleBackColor = true;
            this.btnOtherNeedPayment.Click += new System.EventHandler(this.btnOtherNeedPayment_Click);
            // 
            // txtApproveTimeTo
            // 
            this.txtApproveTimeTo.CaculateCanEdit = false;
            this.txtApproveTimeTo.CanBeEmpty = true;
            this.txtApproveTimeTo.Caption = "";
            this.txtApproveTimeTo.CaptionForeColor = System.Drawing.Color.Black;
            this.txtApproveTimeTo.FormatString = "yyyy-MM-dd";
            this.txtApproveTimeTo.fTVNCodeClassID = 7;
            this.txtApproveTimeTo.IncludeNCodeForbidden = false;
            this.txtApproveTimeTo.Location = new System.Drawing.Point(6, 139);
            this.txtApproveTimeTo.Name = "txtApproveTimeTo";
            this.txtApproveTimeTo.NCodeClassID = 7;
            this.txtApproveTimeTo.PromptBizObjID = 0;
            this.txtApproveTimeTo.ResetInputPromptDataNextTime = false;
            this.txtApproveTimeTo.SelectionStart = 0;
            this.txtApproveTimeTo.ShowImageBox = false;
            this.txtApproveTimeTo.Size = new System.Drawing.Size(179, 20);
            this.txtApproveTimeTo.TabIndex = 9;
            this.txtApproveTimeTo.Text = "";
            this.txtApproveTimeTo.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtApproveTimeTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            this.txtApproveTimeTo.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Value;
            this.txtApproveTimeTo.WordWrap = true;
            // 
            // txtApproveTimeFrom
            // 
            this.txtApproveTimeFrom.CaculateCanEdit = false;
            this.txtApproveTimeFrom.CanBeEmpty = true;
            this.txtApproveTimeFrom.Caption = "";
            this.txtApproveTimeFrom.CaptionForeColor = System.Drawing.Color.Black;
            this.txtApproveTimeFrom.FormatString = "yyyy-MM-dd";
            this.txtApproveTimeFrom.fTVNCodeClassID = 7;
            this.txtApproveTimeFrom.IncludeNCodeForbidden = false;
            this.txtApproveTimeFrom.Location = new System.Drawing.Point(6, 114);
            this.txtApproveTimeFrom.Name = "txtApproveTimeFrom";
            this.txtApproveTimeFrom.NCodeClassID = 7;
            this.txtApproveTimeFrom.PromptBizObjID = 0;
            this.txtApproveTimeFrom.ResetInputPromptDataNextTime = false;
            this.txtApproveTimeFrom.SelectionStart = 0;
            this.txtApproveTimeFrom.ShowImageBox = false;
            this.txtApproveTimeFrom.Size = new System.Drawing.Size(179, 21);
            this.txtApproveTimeFrom.TabIndex = 8;
            this.txtApproveTimeFrom.Tag = "";
            this.txtApproveTimeFrom.Text = "";
            this.txtApproveTimeFrom.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtApproveTimeFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            this.txtApproveTimeFrom.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Value;
            this.txtApproveTimeFrom.WordWrap = true;
            // 
            // txtBillDateTo
            // 
            this.txtBillDateTo.CaculateCanEdit = false;
            this.txtBillDateTo.CanBeEmpty = true;
            this.txtBillDateTo.Caption = "";
            this.txtBillDateTo.CaptionForeColor = System.Drawing.Color.Black;
            this.txtBillDateTo.FormatString = "yyyy-MM-dd";
            this.txtBillDateTo.fTVNCodeClassID = 7;
            this.txtBillDateTo.IncludeNCodeForbidden = false;
            this.txtBillDateTo.Location = new System.Drawing.Point(6, 90);
            this.txtBillDateTo.Name = "txtBillDateTo";
            this.txtBillDateTo.NCodeClassID = 7;
            this.txtBillDateTo.PromptBizObjID = 0;
            this.txtBillDateTo.ResetInputPromptDataNextTime = false;
            this.txtBillDateTo.SelectionStart = 0;
            this.txtBillDateTo.ShowImageBox = false;
            this.txtBillDateTo.Size = new System.Drawing.Size(179, 21);
            this.txtBillDateTo.TabIndex = 7;
            this.txtBillDateTo.Tag = "";
            this.txtBillDateTo.Text = "";
            this.txtBillDateTo.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtBillDateTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            this.txtBillDateTo.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Value;
            this.txtBillDateTo.WordWrap = true;
            // 
            // txtBillDateFrom
            // 
            this.txtBillDateFrom.CaculateCanEdit = false;
            this.txtBillDateFrom.CanBeEmpty = true;
            this.txtBillDateFrom.Caption = "";
            this.txtBillDateFrom.CaptionForeColor = System.Drawing.Color.Black;
            this.txtBillDateFrom.FormatString = "yyyy-MM-dd";
            this.txtBillDateFrom.fTVNCodeClassID = 7;
            this.txtBillDateFrom.IncludeNCodeForbidden = false;
            this.txtBillDateFrom.Location = new System.Drawing.Point(6, 66);
            this.txtBillDateFrom.Name = "txtBillDateFrom";
            this.txtBillDateFrom.NCodeClassID = 7;
            this.txtBillDateFrom.PromptBizObjID = 0;
            this.txtBillDateFrom.ResetInputPromptDataNextTime = false;
            this.txtBillDateFrom.SelectionStart = 0;
            this.txtBillDateFrom.ShowImageBox = false;
            this.txtBillDateFrom.Size = new System.Drawing.Size(179, 21);
            this.txtBillDateFrom.TabIndex = 6;
            this.txtBillDateFrom.Tag = "";
            this.txtBillDateFrom.Text = "";
            this.txtBillDateFrom.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtBillDateFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            this.txtBillDateFrom.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Value;
            this.txtBillDateFrom.WordWrap = true;
            // 
            // txtSupplier
            // 
            this.txtSupplier.CaculateCanEdit = false;
            this.txtSupplier.CanBeEmpty = true;
            this.txtSupplier.Caption = "";
            this.txtSupplier.CaptionForeColor = System.Drawing.Color.Black;
            this.txtSupplier.CodeColumnName = "NCode";
            this.txtSupplier.fTVNCodeClassID = 7;
            this.txtSupplier.IDColumnName = "NCodeItemID";
            this.txtSupplier.IncludeNCodeForbidden = false;
            this.txtSupplier.Location = new System.Drawing.Point(6, 17);
            this.txtSupplier.Name = "txtSupplier";
            this.txtSupplier.NCodeClassID = 7;
            this.txtSupplier.PopupManageButtonVisible = true;
            this.txtSupplier.PromptBizObjID = 10147;
            this.txtSupplier.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Attach;
            this.txtSupplier.PromptStepAllowNotExists = true;
            this.txtSupplier.ResetInputPromptDataNextTime = false;
            this.txtSupplier.SelectionStart = 0;
            this.txtSupplier.ShowImageBox = false;
            this.txtSupplier.Size = new System.Drawing.Size(179, 21);
            this.txtSupplier.TabIndex = 5;
            this.txtSupplier.Tag = "";
            this.txtSupplier.Text = "";
            this.txtSupplier.TextColumnName = "NCodeName";
            this.txtSupplier.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtSupplier.WordWrap = true;
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.cbUnApprovePrice);
            this.gbFilter.Controls.Add(this.cbPayedmentBill);
            this.gbFilter.Controls.Add(this.txtBillCoding);
            this.gbFilter.Controls.Add(this.btnCriterial);
            this.gbFilter.Controls.Add(this.btnFilter);
            this.gbFilter.Controls.Add(this.txtSupplier);
            this.gbFilter.Controls.Add(this.txtApproveTimeTo);
            this.gbFilter.Controls.Add(this.txtBillDateFrom);
            this.gbFilter.Controls.Add(this.txtApproveTimeFrom);
            this.gbFilter.Controls.Add(this.txtBillDateTo);
            this.gbFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbFilter.Location = new System.Drawing.Point(0, 77);
            this.gbFilter.Name = "gbFilter";
            this.gbFilter.Size = new System.Drawing.Size(203, 233);
            this.gbFilter.TabIndex = 10;
            this.gbFilter.TabStop = false;
            this.gbFilter.Text = "分区界面";
            // 
            // cbUnApprovePrice
            // 
            this.cbUnApprovePrice.Caption = "未核价";
            this.cbUnApprovePrice.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbUnApprovePrice.CaptionValidation = "";
            this.cbUnApprovePrice.Checked = false;
            this.cbUnApprovePrice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbUnApprovePrice.Location = new System.Drawing.Point(29, 182);
            this.cbUnApprovePrice.Name = "cbUnApprovePrice";
            this.cbUnApprovePrice.ReadOnly = false;
            this.cbUnApprovePrice.Size = new System.Drawing.Size(156, 22);
            this.cbUnApprovePrice.TabIndex = 14;
            this.cbUnApprovePrice.Value4DB = 0;
            this.cbUnApprovePrice.CheckedChanged += new System.EventHandler(this.cbUnApprovePrice_CheckedChanged);
            // 
            // cbPayedmentBill
            // 
            this.cbPayedmentBill.Caption = "未关联应付单";
            this.cbPayedmentBill.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbPayedmentBill.CaptionValidation = "";
            this.cbPayedmentBill.Checked = false;
            this.cbPayedmentBill.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbPayedmentBill.Location = new System.Drawing.Point(6, 162);
            this.cbPayedmentBill.Name = "cbPayedmentBill";
            this.cbPayedmentBill.ReadOnly = false;
            this.cbPayedmentBill.Size = new System.Drawing.Size(179, 22);
            this.cbPayedmentBill.TabIndex = 13;
            this.cbPayedmentBill.Value4DB = 0;
            this.cbPayedmentBill.CheckedChanged += new System.EventHandler(this.cbPayedmentBill_CheckedChanged);
            // 
            // txtBillCoding
            // 
            this.txtBillCoding.CaculateCanEdit = false;
            this.txtBillCoding.CanBeEmpty = true;
            this.txtBillCoding.Caption = "";
            this.txtBillCoding.CaptionForeColor = System.Drawing.Color.Black;
            this.txtBillCoding.fTVNCodeClassID = 0;
            this.txtBillCoding.IncludeNCodeForbidden = false;
            this.txtBillCoding.Location = new System.Drawing.Point(6, 42);
            this.txtBillCoding.Name = "txtBillCoding";
            this.txtBillCoding.NCodeClassID = 7;
            this.txtBillCoding.PromptBizObjID = 0;
            this.txtBillCoding.PromptStepAllowNotExists = true;
            this.txtBillCoding.ResetInputPromptDataNextTime = false;
            this.txtBillCoding.SelectionStart = 0;
            this.txtBillCoding.ShowImageBox = false;
            this.txtBillCoding.Size = new System.Drawing.Size(179, 20);
            this.txtBillCoding.TabIndex = 12;
            this.txtBillCoding.Tag = "";
            this.txtBillCoding.Text = "";
            this.txtBillCoding.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtBillCoding.WordWrap = true;
            // 
            // btnCriterial
            // 
            this.btnCriterial.Location = new System.Drawing.Point(110, 204);
            this.btnCriterial.Name = "btnCriterial";
            this.btnCriterial.Size = new System.Drawing.Size(75, 23);
            this.btnCriterial.TabIndex = 11;
            this.btnCriterial.Text = "刷新";
            this.btnCriterial.UseVisualStyleBackColor = true;
            this.btnCriterial.Click += new System.EventHandler(this.BtnCriterial_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(16, 204);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(75, 23);
            this.btnFilter.TabIndex = 10;
            this.btnFilter.Text = "自定义筛选";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnQuickQuery_Click);
            // 
            // gbPage
            // 
            this.gbPage.Controls.Add(this.btnOtherNeedPayment);
            this.gbPage.Controls.Add(this.btnDisplayPurchaseInStock);
            this.gbPage.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbPage.Location = new System.Drawing.Point(0, 0);
            this.gbPage.Name = "gbPage";
            this.gbPage.Size = new System.Drawing.Size(203, 77);
            this.gbPage.TabIndex = 11;
            this.gbPage.TabStop = false;
            this.gbPage.Text = "页面类型";
            // 
            // lvList
            // 
            this.lvList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvList.FullRowSelect = true;
            this.lvList.HideSelection = false;
            this.lvList.Location = new System.Drawing.Point(3, 17);
            this.lvList.Name = "lvList";
            this.lvList.Size = new System.Drawing.Size(197, 217);
            this.lvList.TabIndex = 12;
            this.lvList.UseCompatibleStateImageBehavior = false;
            this.lvList.View = System.Windows.Forms.View.Details;
            // 
            // gbSupplier
            // 
            this.gbSupplier.Controls.Add(this.lvList);
            this.gbSupplier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSupplier.Location = new System.Drawing.Point(0, 310);
            this.gbSupplier.Name = "gbSupplier";
            this.gbSupplier.Size = new System.Drawing.Size(203, 237);
            this.gbSupplier.TabIndex = 13;
            this.gbSupplier.TabStop = false;
            this.gbSupplier.Text = "";
            // 
            // RPPaymentManagerFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbSupplier);
            this.Controls.Add(this.gbFilter);
            this.Controls.Add(this.gbPage);
            this.Name = "RPPaymentManagerFilter";
            this.Size = new System.Drawing.Size(203, 547);
            this.gbFilter.ResumeLayout(false);
            this.gbPage.ResumeLayout(false);
            this.gbSupplier.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnDisplayPurchaseInStock;
        private System.Windows.Forms.Button btnOtherNeedPayment;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtApproveTimeTo;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtApproveTimeFrom;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtBillDateTo;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtBillDateFrom;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtSupplier;
        private System.Windows.Forms.GroupBox gbFilter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Button btnCriterial;
        private System.Windows.Forms.GroupBox gbPage;
        private System.Windows.Forms.ListView lvList;
        private System.Windows.Forms.GroupBox gbSupplier;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtBillCoding;
        public ZalveZa.UIControl.TSCheckBox cbPayedmentBill;
        public ZalveZa.UIControl.TSCheckBox cbUnApprovePrice;
    }
}
