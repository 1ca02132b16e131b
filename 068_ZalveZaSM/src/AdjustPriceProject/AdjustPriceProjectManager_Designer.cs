/*
 * Builds the layout for this partial control. InitializeComponent creates a split container whose
 * fixed-width first panel holds a group box with a checkbox tree view, a label and two link
 * labels. It also configures a read-only price grid whose 22 text columns bind by
 * DataPropertyName, plus two lookup text boxes and a check box. Most text, sizes and positions
 * come from the resource file through ApplyResources, so layout is suspended while properties are
 * set and resumed at the end. Dispose releases the designer container.
 */
namespace ZalveZa.SM.AdjustPriceProject
{
    public partial class AdjustPriceProjectManager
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
            // Managed components are released only on an explicit dispose, because during
            // finalization (disposing false) they may already have been finalized.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This is called in both cases so the base control can release its own resources.
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdjustPriceProjectManager));
            this.splitContainerScheme = new System.Windows.Forms.SplitContainer();
            this.groupBoxScheme = new System.Windows.Forms.GroupBox();
            this.treeViewScheme = new System.Windows.Forms.TreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.linkLabelCollapse = new System.Windows.Forms.LinkLabel();
            this.linkLabelExpand = new System.Windows.Forms.LinkLabel();
            this.dataGridViewPriceProject = new ZalveZa.UIControl.TSDataGridView();
            this.tsDataGridViewExt1 = new ZalveZa.Controls.TSDataGridViewExt();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnxyCaseType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnxyCaseCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CaseName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column37 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column38 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column36 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tstxt_ProjectCode = new ZalveZa.UIControl.TSTextBox();
            this.chk_IsWorkOut = new System.Windows.Forms.CheckBox();
            this.tstxt_ProjectName = new ZalveZa.UIControl.TSTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerScheme)).BeginInit();
            this.splitContainerScheme.Panel1.SuspendLayout();
            this.splitContainerScheme.SuspendLayout();
            this.groupBoxScheme.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerScheme
            // 
            resources.ApplyResources(this.splitContainerScheme, "splitContainerScheme");
            this.splitContainerScheme.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerScheme.Name = "splitContainerScheme";
            // 
            // splitContainerScheme.Panel1
            // 
            this.splitContainerScheme.Panel1.Controls.Add(this.groupBoxScheme);
            this.splitContainerScheme.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainerScheme.SplitterDistance = 176;
            this.splitContainerScheme.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // groupBoxScheme
            // 
            this.groupBoxScheme.Controls.Add(this.treeViewScheme);
            this.groupBoxScheme.Controls.Add(this.label2);
            this.groupBoxScheme.Controls.Add(this.linkLabelCollapse);
            this.groupBoxScheme.Controls.Add(this.linkLabelExpand);
            resources.ApplyResources(this.groupBoxScheme, "groupBoxScheme");
            this.groupBoxScheme.Name = "groupBoxScheme";
            this.groupBoxScheme.TabStop = false;
            // 
            // treeViewScheme
            // 
            this.treeViewScheme.CheckBoxes = true;
            resources.ApplyResources(this.treeViewScheme, "treeViewScheme");
            this.treeViewScheme.Name = "treeViewScheme";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // linkLabelCollapse
            // 
            resources.ApplyResources(this.linkLabelCollapse, "linkLabelCollapse");
            this.linkLabelCollapse.Name = "linkLabelCollapse";
            this.linkLabelCollapse.TabStop = true;
            // 
            // linkLabelExpand
            // 
            resources.ApplyResources(this.linkLabelExpand, "linkLabelExpand");
            this.linkLabelExpand.Name = "linkLabelExpand";
            this.linkLabelExpand.TabStop = true;
            // 
            // dataGridViewPriceProject
            // 
            this.dataGridViewPriceProject.AllowUserToAddRows = false;
            this.dataGridViewPriceProject.AllowUserToDeleteRows = false;
            this.dataGridViewPriceProject.AllowUserToOrderColumns = true;
            this.dataGridViewPriceProject.AutoGenerateColumns = false;
            this.dataGridViewPriceProject.ColumnHeadersHeight = 40;
            this.dataGridViewPriceProject.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column9,
            this.Column16,
            this.Column17,
            this.Column18,
            this.ColumnxyCaseType,
            this.ColumnxyCaseCode,
            this.CaseName,
            this.Column11,
            this.Column20,
            this.Column21,
            this.Column25,
            this.Column26,
            this.Column27,
            this.Column28,
            this.Column37,
            this.Column38,
            this.Column29,
            this.Column30,
            this.Column31,
            this.Column33,
            this.Column34,
            this.Column36});
            this.dataGridViewPriceProject.IncludeNCodeForbidden = false;
            this.dataGridViewPriceProject.ReadOnly = true;
            this.dataGridViewPriceProject.RowHeadersVisible = false;
            this.dataGridViewPriceProject.RowTemplate.Height = 23;
            this.dataGridViewPriceProject.Tag = "tsDataGridViewExt1";
            // 
            // tsDataGridViewExt1
            // 
            this.tsDataGridViewExt1.AllowUserToAddRows = false;
            this.tsDataGridViewExt1.AllowUserToDeleteRows = false;
            this.tsDataGridViewExt1.AllowUserToOrderColumns = true;
            this.tsDataGridViewExt1.AutoGenerateColumns = false;
            this.tsDataGridViewExt1.ColumnHeadersHeight = 40;
            this.tsDataGridViewExt1.IncludeNCodeForbidden = false;
            this.tsDataGridViewExt1.ReadOnly = true;
            this.tsDataGridViewExt1.RowHeadersVisible = false;
            this.tsDataGridViewExt1.RowTemplate.Height = 23;
            this.tsDataGridViewExt1.Tag = "tsDataGridViewExt1";
            // 
            // Column9
            // 
            this.Column9.DataPropertyName = "fPrice";
            resources.ApplyResources(this.Column9, "Column9");
            this.Column9.Name = "Column9";
            // 
            // Column16
            // 
            this.Column16.DataPropertyName = "fRateCostProject";
            resources.ApplyResources(this.Column16, "Column16");
            this.Column16.Name = "Column16";
            // 
            // Column17
            // 
            this.Column17.DataPropertyName = "fTax";
            resources.ApplyResources(this.Column17, "Column17");
            this.Column17.Name = "Column17";
            // 
            // Column18
            // 
            this.Column18.DataPropertyName = "fAreaParam";
            resources.ApplyResources(this.Column18, "Column18");
            this.Column18.Name = "Column18";
            // 
            // ColumnxyCaseType
            // 
            this.ColumnxyCaseType.DataPropertyName = "xyParamsSpecial";
            resources.ApplyResources(this.ColumnxyCaseType, "ColumnxyCaseType");
            this.ColumnxyCaseType.Name = "ColumnxyCaseType";
            // 
            // ColumnxyCaseCode
            // 
            this.ColumnxyCaseCode.DataPropertyName = "xyParamsSpecialS";
            resources.ApplyResources(this.ColumnxyCaseCode, "ColumnxyCaseCode");
            this.ColumnxyCaseCode.Name = "ColumnxyCaseCode";
            // 
            // CaseName
            // 
            this.CaseName.DataPropertyName = "fManufactureParams";
            resources.ApplyResources(this.CaseName, "CaseName");
            this.CaseName.Name = "CaseName";
            // 
            // Column11
            // 
            this.Column11.DataPropertyName = "fOtherParamsSpecial";
            resources.ApplyResources(this.Column11, "Column11");
            this.Column11.Name = "Column11";
            // 
            // Column20
            // 
            this.Column20.DataPropertyName = "WIDTH";
            resources.ApplyResources(this.Column20, "Column20");
            this.Column20.Name = "Column20";
            // 
            // Column21
            // 
            this.Column21.DataPropertyName = "HEIGHT";
            resources.ApplyResources(this.Column21, "Column21");
            this.Column21.Name = "Column21";
            // 
            // Column25
            // 
            this.Column25.DataPropertyName = "Count";
            resources.ApplyResources(this.Column25, "Column25");
            this.Column25.Name = "Column25";
            // 
            // Column26
            // 
            this.Column26.DataPropertyName = "Area1";
            resources.ApplyResources(this.Column26, "Column26");
            this.Column26.Name = "Column26";
            // 
            // Column27
            // 
            this.Column27.DataPropertyName = "Area2";
            resources.ApplyResources(this.Column27, "Column27");
            this.Column27.Name = "Column27";
            // 
            // Column28
            // 
            this.Column28.DataPropertyName = "fPriceOfAddWork";
            resources.ApplyResources(this.Column28, "Column28");
            this.Column28.Name = "Column28";
            // 
            // Column37
            // 
            this.Column37.DataPropertyName = "totalprice";
            resources.ApplyResources(this.Column37, "Column37");
            this.Column37.Name = "Column37";
            // 
            // Column38
            // 
            this.Column38.DataPropertyName = "fOutterTax";
            resources.ApplyResources(this.Column38, "Column38");
            this.Column38.Name = "Column38";
            // 
            // Column29
            // 
            this.Column29.DataPropertyName = "fRateSell";
            resources.ApplyResources(this.Column29, "Column29");
            this.Column29.Name = "Column29";
            // 
            // Column30
            // 
            this.Column30.DataPropertyName = "fReduction";
            resources.ApplyResources(this.Column30, "Column30");
            this.Column30.Name = "Column30";
            // 
            // Column31
            // 
            this.Column31.DataPropertyName = "fFeeSell";
            resources.ApplyResources(this.Column31, "Column31");
            this.Column31.Name = "Column31";
            // 
            // Column33
            // 
            this.Column33.DataPropertyName = "fIncome";
            resources.ApplyResources(this.Column33, "Column33");
            this.Column33.Name = "Column33";
            // 
            // Column34
            // 
            this.Column34.DataPropertyName = "fTaxAdditional";
            resources.ApplyResources(this.Column34, "Column34");
            this.Column34.Name = "Column34";
            // 
            // Column36
            // 
            this.Column36.DataPropertyName = "fTotalIncome";
            resources.ApplyResources(this.Column36, "Column36");
            this.Column36.Name = "Column36";
            // 
            // tstxt_ProjectCode
            // 
            this.tstxt_ProjectCode.ActiveFilterEnabled = true;
            this.tstxt_ProjectCode.AlwaysPromptItemModel = false;
            this.tstxt_ProjectCode.AttachParent = null;
            this.tstxt_ProjectCode.CanBeEmpty = false;
            this.tstxt_ProjectCode.Caption = "YardCode";
            this.tstxt_ProjectCode.CaptionState.CaptionText = null;
            this.tstxt_ProjectCode.CaptionState.Font = null;
            this.tstxt_ProjectCode.CaptionState.ForeColor = System.Drawing.Color.Empty;
            this.tstxt_ProjectCode.CaptionState.Text = null;
            this.tstxt_ProjectCode.CaptionVisible = true;
            this.tstxt_ProjectCode.CellNextControl = null;
            this.tstxt_ProjectCode.CodeColumnName = "yard_code";
            this.tstxt_ProjectCode.DisplayColumnName = null;
            this.tstxt_ProjectCode.DisplayFormat = "{@1}";
            this.tstxt_ProjectCode.DisplayFormatColumns = new object[] {
        "Yard_code"};
            this.tstxt_ProjectCode.ErrorNoticeVisible = true;
            this.tstxt_ProjectCode.ErrorText = "*";
            this.tstxt_ProjectCode.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.Code;
            this.tstxt_ProjectCode.IDColumnName = "Yard_ID";
            this.tstxt_ProjectCode.ImageBoxFieldName = "imagefield";
            this.tstxt_ProjectCode.IncludeNCodeForbidden = false;
            this.tstxt_ProjectCode.InputValueType = ZalveZa.UIControl.enQueryResultType.None;
            this.tstxt_ProjectCode.Location = new System.Drawing.Point(6, 6);
            this.tstxt_ProjectCode.MaxLength = 80;
            this.tstxt_ProjectCode.Multiline = false;
            this.tstxt_ProjectCode.Name = "tstxt_ProjectCode";
            this.tstxt_ProjectCode.NCodeClassID = 0;
            this.tstxt_ProjectCode.NumberAllowNegative = false;
            this.tstxt_ProjectCode.NumberDecimalDigits = 10;
            this.tstxt_ProjectCode.PasswordChar = '\0';
            this.tstxt_ProjectCode.PromptBizObjID = -1;
            this.tstxt_ProjectCode.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.ItemModelFlexGrid;
            this.tstxt_ProjectCode.PromptDataSource = null;
            this.tstxt_ProjectCode.PromptDataSourceEx = null;
            this.tstxt_ProjectCode.PromptFieldMaps = "YARD_ID|编号;YARD_CODE|代号;YARD_NAME|名称;YARD_ADDRESS|地址;YARD_CONTACTPERSON|联系人;YARD_PHONENUMBER" +
                "|电话;STATUS|状态";
            this.tstxt_ProjectCode.PromptMember = null;
            this.tstxt_ProjectCode.PromptOnFocus = true;
            this.tstxt_ProjectCode.PromptReturnField = "Yard_ID;YARD_CODE;YARD_NAME";
            this.tstxt_ProjectCode.RaiseFieldChangedAfterCodeFixed = true;
            this.tstxt_ProjectCode.RaiseFieldChangedAfterInputFixed = true;
            this.tstxt_ProjectCode.RaiseFieldChangedAfterTextAllFixed = true;
            this.tstxt_ProjectCode.ReadOnly = false;
            this.tstxt_ProjectCode.ReadOnlyStyle = ZalveZa.UIControl.enTSTextBoxReadOnlyStyleType.GrayBackgroundWithBlackFont;
            this.tstxt_ProjectCode.ReadOnlyTabStop = false;
            this.tstxt_ProjectCode.RequestCodeImmediately = false;
            this.tstxt_ProjectCode.ResetInputPromptDataNextTime = true;
            this.tstxt_ProjectCode.SelectionLength = 0;
            this.tstxt_ProjectCode.SelectionStart = 0;
            this.tstxt_ProjectCode.Separator = ";";
            this.tstxt_ProjectCode.ShowImageBox = false;
            this.tstxt_ProjectCode.ShowOptimalDuringEmpty = true;
            this.tstxt_ProjectCode.Size = new System.Drawing.Size(131, 21);
            this.tstxt_ProjectCode.TabIndex = 1;
            this.tstxt_ProjectCode.TabStop = false;
            this.tstxt_ProjectCode.TextColumnName = "Yard_Code";
            this.tstxt_ProjectCode.TextInputAllowed = true;
            this.tstxt_ProjectCode.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Code;
            this.tstxt_ProjectCode.WordWrap = false;
            // 
            // chk_IsWorkOut
            // 
            this.chk_IsWorkOut.AutoSize = true;
            this.chk_IsWorkOut.BackColor = System.Drawing.Color.Transparent;
            this.chk_IsWorkOut.Location = new System.Drawing.Point(520, 13);
            this.chk_IsWorkOut.Name = "chk_IsWorkOut";
            this.chk_IsWorkOut.Size = new System.Drawing.Size(48, 16);
            this.chk_IsWorkOut.TabIndex = 3;
            this.chk_IsWorkOut.Text = "Select";
            this.chk_IsWorkOut.UseVisualStyleBackColor = false;
            // 
            // tstxt_ProjectName
            // 
            this.tstxt_ProjectName.ActiveFilterEnabled = true;
            this.tstxt_ProjectName.AlwaysPromptItemModel = false;
            this.tstxt_ProjectName.AttachParent = null;
            this.tstxt_ProjectName.CanBeEmpty = false;
            this.tstxt_ProjectName.Caption = "ProjectName";
            this.tstxt_ProjectName.CaptionState.CaptionText = null;
            this.tstxt_ProjectName.CaptionState.Font = null;
            this.tstxt_ProjectName.CaptionState.ForeColor = System.Drawing.Color.Empty;
            this.tstxt_ProjectName.CaptionState.Text = null;
            this.tstxt_ProjectName.CaptionVisible = true;
            this.tstxt_ProjectName.CellNextControl = null;
            this.tstxt_ProjectName.CodeColumnName = null;
            this.tstxt_ProjectName.DisplayColumnName = null;
            this.tstxt_ProjectName.DisplayFormat = "{@1}";
            this.tstxt_ProjectName.DisplayFormatColumns = new object[] {
        "YARD_NAME"};
            this.tstxt_ProjectName.ErrorNoticeVisible = false;
            this.tstxt_ProjectName.ErrorText = "*";
            this.tstxt_ProjectName.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.Display;
            this.tstxt_ProjectName.IDColumnName = null;
            this.tstxt_ProjectName.ImageBoxFieldName = null;
            this.tstxt_ProjectName.IncludeNCodeForbidden = false;
            this.tstxt_ProjectName.InputValueType = ZalveZa.UIControl.enQueryResultType.None;
            this.tstxt_ProjectName.Location = new System.Drawing.Point(143, 6);
            this.tstxt_ProjectName.MaxLength = 100;
            this.tstxt_ProjectName.Multiline = false;
            this.tstxt_ProjectName.Name = "tstxt_ProjectName";
            this.tstxt_ProjectName.NCodeClassID = 0;
            this.tstxt_ProjectName.NumberAllowNegative = false;
            this.tstxt_ProjectName.NumberDecimalDigits = 10;
            this.tstxt_ProjectName.PasswordChar = '\0';
            this.tstxt_ProjectName.PromptBizObjID = 0;
            this.tstxt_ProjectName.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.ItemModelComposite;
            this.tstxt_ProjectName.PromptDataSource = null;
            this.tstxt_ProjectName.PromptDataSourceEx = null;
            this.tstxt_ProjectName.PromptFieldMaps = "YARD_ID|编号;YARD_CODE|代号;YARD_NAME|名称";
            this.tstxt_ProjectName.PromptMember = null;
            this.tstxt_ProjectName.PromptOnFocus = true;
            this.tstxt_ProjectName.PromptReturnField = "YARD_ID;YARD_CODE;YARD_NAME";
            this.tstxt_ProjectName.RaiseFieldChangedAfterCodeFixed = true;
            this.tstxt_ProjectName.RaiseFieldChangedAfterInputFixed = true;
            this.tstxt_ProjectName.RaiseFieldChangedAfterTextAllFixed = true;
            this.tstxt_ProjectName.ReadOnly = false;
            this.tstxt_ProjectName.ReadOnlyStyle = ZalveZa.UIControl.enTSTextBoxReadOnlyStyleType.GrayBackgroundWithBlackFont;
            this.tstxt_ProjectName.ReadOnlyTabStop = false;
            this.tstxt_ProjectName.RequestCodeImmediately = false;
            this.tstxt_ProjectName.ResetInputPromptDataNextTime = true;
            this.tstxt_ProjectName.SelectionLength = 0;
            this.tstxt_ProjectName.SelectionStart = 0;
            this.tstxt_ProjectName.Separator = ";";
            this.tstxt_ProjectName.ShowImageBox = false;
            this.tstxt_ProjectName.ShowOptimalDuringEmpty = true;
            this.tstxt_ProjectName.Size = new System.Drawing.Size(125, 21);
            this.tstxt_ProjectName.TabIndex = 2;
            this.tstxt_ProjectName.TabStop = false;
            this.tstxt_ProjectName.TextColumnName = null;
            this.tstxt_ProjectName.TextInputAllowed = true;
            this.tstxt_ProjectName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Caption;
            this.tstxt_ProjectName.WordWrap = false;
            // 
            // AdjustPriceProjectManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerScheme);
            this.DialogSizeAuto = false;
            this.Name = "AdjustPriceProjectManager";
            resources.ApplyResources(this, "$this");
            this.splitContainerScheme.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerScheme)).EndInit();
            this.splitContainerScheme.ResumeLayout(false);
            this.groupBoxScheme.ResumeLayout(false);
            this.groupBoxScheme.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Public fields let code outside this class reach the tree view and the expand and
        /// collapse links directly.
        /// </summary>
        public System.Windows.Forms.SplitContainer splitContainerScheme;
        public System.Windows.Forms.GroupBox groupBoxScheme;
        public System.Windows.Forms.TreeView treeViewScheme;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.LinkLabel linkLabelCollapse;
        public System.Windows.Forms.LinkLabel linkLabelExpand;
        private ZalveZa.UIControl.TSDataGridView dataGridViewPriceProject;
        public ZalveZa.UIControl.TSTextBox tstxt_ProjectCode;
        public ZalveZa.Controls.TSDataGridViewExt tsDataGridViewExt1;
        /// <summary>
        /// Grid columns match data by DataPropertyName, not by these field names. Renaming a field
        /// leaves the binding intact, but changing the property name does not.
        /// </summary>
        public System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column18;
        public System.Windows.Forms.CheckBox chk_IsWorkOut;
        public ZalveZa.UIControl.TSTextBox tstxt_ProjectName;
        public System.Windows.Forms.DataGridViewTextBoxColumn ColumnxyCaseType;
        public System.Windows.Forms.DataGridViewTextBoxColumn ColumnxyCaseCode;
        public System.Windows.Forms.DataGridViewTextBoxColumn CaseName;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column20;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column21;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column25;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column26;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column27;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column28;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column37;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column38;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column29;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column30;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column31;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column33;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column34;
        public System.Windows.Forms.DataGridViewTextBoxColumn Column36;

    }
}
