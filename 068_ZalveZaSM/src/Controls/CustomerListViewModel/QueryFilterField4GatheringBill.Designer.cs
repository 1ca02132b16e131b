namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    partial class QueryFilterField4GatheringBill
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private IExtenderControl IEC;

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
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnShowAll = new System.Windows.Forms.Button();
            this.cbApproved = new ZalveZa.UIControl.TSCheckBox();
            this.cmbCustomer = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.cmbRegion = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtBillDateFrom = new ZalveZa.Controls.TSEditor();
            this.txtBillDateTo = new ZalveZa.Controls.TSEditor();
            this.IEC = new IExtenderControl(components);
            this.txtInvoiceName = new ZalveZa.Controls.TSEditor();
            this.txtDetailCoding = new ZalveZa.Controls.TSEditor();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.txtDetailCoding, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtInvoiceName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnSelect, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.btnShowAll, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbApproved, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cmbCustomer, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbRegion, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateFrom, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateTo, 0, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            IEC.SetIEColumnIndex(this.tableLayoutPanel1, 0);
            IEC.SetIEColumnSpan(this.tableLayoutPanel1, 1);
            IEC.SetIERowIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(263, 251);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // btnSelect
            // 
            IEC.SetIEColumnIndex(this.btnSelect, 0);
            IEC.SetIEColumnSpan(this.btnSelect, 1);
            IEC.SetIERowIndex(this.btnSelect, 0);
            this.btnSelect.Location = new System.Drawing.Point(10, 216);
            this.btnSelect.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 15;
            this.btnSelect.Text = "快速查询";
            this.btnSelect.UseVisualStyleBackColor = true;
            // 
            // btnShowAll
            // 
            IEC.SetIEColumnIndex(this.btnShowAll, 0);
            IEC.SetIEColumnSpan(this.btnShowAll, 1);
            IEC.SetIERowIndex(this.btnShowAll, 0);
            this.btnShowAll.Location = new System.Drawing.Point(134, 216);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(75, 23);
            this.btnShowAll.TabIndex = 16;
            this.btnShowAll.Text = "显示全部";
            this.btnShowAll.UseVisualStyleBackColor = true;
            // 
            // cbApproved
            // 
            this.cbApproved.Caption = "只显示完款且允许发货单据";
            this.cbApproved.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbApproved.CaptionValidation = "";
            this.cbApproved.Checked = false;
            this.tableLayoutPanel1.SetColumnSpan(this.cbApproved, 2);
            this.cbApproved.Dock = System.Windows.Forms.DockStyle.Bottom;
            IEC.SetIEColumnIndex(this.cbApproved, 0);
            IEC.SetIEColumnSpan(this.cbApproved, 1);
            IEC.SetIERowIndex(this.cbApproved, 0);
            this.cbApproved.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbApproved.Location = new System.Drawing.Point(3, 191);
            this.cbApproved.Name = "cbApproved";
            this.cbApproved.ReadOnly = false;
            this.cbApproved.Size = new System.Drawing.Size(257, 19);
            this.cbApproved.TabIndex = 10;
            this.cbApproved.Text = "只显示已确认单据(灰字)";
            this.cbApproved.Value4DB = 0;
            // 
            // cmbCustomer
            // 
            this.cmbCustomer.CaculateCanEdit = false;
            this.cmbCustomer.CanBeEmpty = true;
            this.cmbCustomer.Caption = "客    户";
            this.cmbCustomer.CaptionForeColor = System.Drawing.Color.Black;
            this.cmbCustomer.CodeColumnName = "NCode";
            this.tableLayoutPanel1.SetColumnSpan(this.cmbCustomer, 2);
            this.cmbCustomer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cmbCustomer.fTVNCodeClassID = 6;
            this.cmbCustomer.IDColumnName = "NCodeItemID";
            IEC.SetIEColumnIndex(this.cmbCustomer, 0);
            IEC.SetIEColumnSpan(this.cmbCustomer, 1);
            IEC.SetIERowIndex(this.cmbCustomer, 0);
            this.cmbCustomer.IncludeNCodeForbidden = false;
            this.cmbCustomer.Location = new System.Drawing.Point(3, 12);
            this.cmbCustomer.Name = "txtCustomer";
            this.cmbCustomer.NCodeClassID = 6;
            this.cmbCustomer.PopupManageButtonVisible = true;
            this.cmbCustomer.PromptBizObjID = 10003;
            this.cmbCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Standard;
            this.cmbCustomer.ResetInputPromptDataNextTime = false;
            this.cmbCustomer.SelectionStart = 0;
            this.cmbCustomer.ShowImageBox = false;
            this.cmbCustomer.Size = new System.Drawing.Size(257, 18);
            this.cmbCustomer.TabIndex = 1;
            this.cmbCustomer.Text = "";
            this.cmbCustomer.TextColumnName = "NCodeName";
            this.cmbCustomer.TSEditorStyle = ZalveZa.Enums.EditorStyle.Mix;
            this.cmbCustomer.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.INT;
            this.cmbCustomer.WordWrap = true;
            // 
            // cmbRegion
            // 
            this.cmbRegion.CaculateCanEdit = false;
            this.cmbRegion.CanBeEmpty = true;
            this.cmbRegion.Caption = "客户区域";
            this.cmbRegion.CaptionForeColor = System.Drawing.Color.Black;
            this.cmbRegion.CodeColumnName = "NCode";
            this.tableLayoutPanel1.SetColumnSpan(this.cmbRegion, 2);
            this.cmbRegion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cmbRegion.fTVNCodeClassID = 1005;
            this.cmbRegion.IDColumnName = "fTVItemID";
            IEC.SetIEColumnIndex(this.cmbRegion, 0);
            IEC.SetIEColumnSpan(this.cmbRegion, 1);
            IEC.SetIERowIndex(this.cmbRegion, 0);
            this.cmbRegion.IncludeNCodeForbidden = false;
            this.cmbRegion.Location = new System.Drawing.Point(3, 45);
            this.cmbRegion.Name = "txtRegion";
            this.cmbRegion.NCodeClassID = 0;
            this.cmbRegion.PopupManageButtonVisible = true;
            this.cmbRegion.PromptBizObjID = 10015;
            this.cmbRegion.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Standard;
            this.cmbRegion.ResetInputPromptDataNextTime = false;
            this.cmbRegion.SelectionStart = 0;
            this.cmbRegion.ShowImageBox = false;
            this.cmbRegion.Size = new System.Drawing.Size(257, 18);
            this.cmbRegion.TabIndex = 5;
            this.cmbRegion.Text = "";
            this.cmbRegion.TextColumnName = "fTVItemName";
            this.cmbRegion.TSEditorStyle = ZalveZa.Enums.EditorStyle.Mix;
            this.cmbRegion.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.INT;
            this.cmbRegion.WordWrap = true;
            // 
            // txtBillDateFrom
            // 
            this.txtBillDateFrom.CanBeEmpty = true;
            this.txtBillDateFrom.Caption = "允许生产日期由";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateFrom, 2);
            this.txtBillDateFrom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateFrom.FormatString = "yyyy-MM-dd";
            IEC.SetIEColumnIndex(this.txtBillDateFrom, 0);
            IEC.SetIEColumnSpan(this.txtBillDateFrom, 1);
            IEC.SetIERowIndex(this.txtBillDateFrom, 0);
            this.txtBillDateFrom.IncludeNCodeForbidden = false;
            this.txtBillDateFrom.Location = new System.Drawing.Point(3, 132);
            this.txtBillDateFrom.Name = "txtBillDateFrom";
            this.txtBillDateFrom.NCodeClassID = 0;
            this.txtBillDateFrom.PromptBizObjID = 0;
            this.txtBillDateFrom.ResetInputPromptDataNextTime = false;
            this.txtBillDateFrom.SelectionStart = 0;
            this.txtBillDateFrom.ShowImageBox = false;
            this.txtBillDateFrom.Size = new System.Drawing.Size(257, 20);
            this.txtBillDateFrom.TabIndex = 7;
            this.txtBillDateFrom.Text = "";
            this.txtBillDateFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DATE;
            this.txtBillDateFrom.WordWrap = true;
            // 
            // txtBillDateTo
            // 
            this.txtBillDateTo.CanBeEmpty = true;
            this.txtBillDateTo.Caption = "允许生产日期至";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateTo, 2);
            this.txtBillDateTo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateTo.FormatString = "yyyy-MM-dd";
            IEC.SetIEColumnIndex(this.txtBillDateTo, 0);
            IEC.SetIEColumnSpan(this.txtBillDateTo, 1);
            IEC.SetIERowIndex(this.txtBillDateTo, 0);
            this.txtBillDateTo.IncludeNCodeForbidden = false;
            this.txtBillDateTo.Location = new System.Drawing.Point(3, 162);
            this.txtBillDateTo.Name = "txtBillDateTo";
            this.txtBillDateTo.NCodeClassID = 0;
            this.txtBillDateTo.PromptBizObjID = 0;
            this.txtBillDateTo.ResetInputPromptDataNextTime = false;
            this.txtBillDateTo.SelectionStart = 0;
            this.txtBillDateTo.ShowImageBox = false;
            this.txtBillDateTo.Size = new System.Drawing.Size(257, 23);
            this.txtBillDateTo.TabIndex = 8;
            this.txtBillDateTo.Text = "";
            this.txtBillDateTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DATE;
            this.txtBillDateTo.WordWrap = true;
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.CanBeEmpty = true;
            this.txtInvoiceName.Caption = "订单编号";
            this.txtInvoiceName.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.tableLayoutPanel1.SetColumnSpan(this.txtInvoiceName, 2);
            this.txtInvoiceName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtInvoiceName.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtInvoiceName.FormatString = "";
            IEC.SetIEColumnIndex(this.txtInvoiceName, 0);
            IEC.SetIEColumnSpan(this.txtInvoiceName, 1);
            IEC.SetIERowIndex(this.txtInvoiceName, 0);
            this.txtInvoiceName.IncludeNCodeForbidden = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(3, 73);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PromptBizObjID = 0;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.ShowImageBox = false;
            this.txtInvoiceName.Size = new System.Drawing.Size(257, 21);
            this.txtInvoiceName.TabIndex = 24;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtInvoiceName.WordWrap = true;
            // 
            // txtDetailCoding
            // 
            this.txtDetailCoding.CanBeEmpty = true;
            this.txtDetailCoding.Caption = "生产单号";
            this.txtDetailCoding.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.tableLayoutPanel1.SetColumnSpan(this.txtDetailCoding, 2);
            this.txtDetailCoding.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtDetailCoding.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtDetailCoding.FormatString = "";
            IEC.SetIEColumnIndex(this.txtDetailCoding, 0);
            IEC.SetIEColumnSpan(this.txtDetailCoding, 1);
            IEC.SetIERowIndex(this.txtDetailCoding, 0);
            this.txtDetailCoding.IncludeNCodeForbidden = false;
            this.txtDetailCoding.Location = new System.Drawing.Point(3, 103);
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NCodeClassID = 0;
            this.txtDetailCoding.PromptBizObjID = 0;
            this.txtDetailCoding.ResetInputPromptDataNextTime = false;
            this.txtDetailCoding.SelectionStart = 0;
            this.txtDetailCoding.ShowImageBox = false;
            this.txtDetailCoding.Size = new System.Drawing.Size(257, 22);
            this.txtDetailCoding.TabIndex = 25;
            this.txtDetailCoding.Text = "";
            this.txtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtDetailCoding.WordWrap = true;
            // 
            // QueryFilterField4GatheringBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            IEC.SetIEColumnIndex(this, 0);
            IEC.SetIEColumnSpan(this, 1);
            IEC.SetIERowIndex(this, 0);
            this.Name = "QueryFilterField4GatheringBill";
            this.Size = new System.Drawing.Size(263, 251);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public ZalveZa.Controls.TSEditor txtBillDateFrom;
        public ZalveZa.Controls.TSEditor txtBillDateTo;
        public ZalveZa.UIControl.TSCheckBox cbApproved;
        public System.Windows.Forms.Button btnSelect;
        public System.Windows.Forms.Button btnShowAll;
        public ZalveZa.Controls.TSEditor txtInvoiceName;
        public ZalveZa.Controls.TSEditor txtDetailCoding;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew cmbCustomer;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew cmbRegion;
    }
}
