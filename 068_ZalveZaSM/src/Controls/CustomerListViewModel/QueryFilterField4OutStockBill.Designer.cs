namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    partial class QueryFilterField4OutStockBill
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
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.txtCustomer = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.ViewModelIEHelper = new IExtenderControl(this.components);
            this.txtRegion = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtFreightRouteNCodeID = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtInvoiceName = new ZalveZa.Controls.TSEditor();
            this.txtBillDateFrom = new ZalveZa.Controls.TSEditor();
            this.txtBillDateTo = new ZalveZa.Controls.TSEditor();
            this.txtDetailCoding = new ZalveZa.Controls.TSEditor();
            this.cbOutStock = new ZalveZa.UIControl.TSCheckBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnShowAll = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.txtCustomer, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtRegion, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtFreightRouteNCodeID, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtInvoiceName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateFrom, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateTo, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtDetailCoding, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbOutStock, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.btnSelect, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.btnShowAll, 1, 8);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewModelIEHelper.SetIEColumnIndex(this.tableLayoutPanel1, 0);
            this.ViewModelIEHelper.SetIEColumnSpan(this.tableLayoutPanel1, 1);
            this.ViewModelIEHelper.SetIERowIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(263, 232);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtCustomer
            // 
            this.txtCustomer.CaculateCanEdit = false;
            this.txtCustomer.CanBeEmpty = true;
            this.txtCustomer.Caption = "客    户";
            this.txtCustomer.CaptionForeColor = System.Drawing.Color.Black;
            this.txtCustomer.CodeColumnName = "NCode";
            this.tableLayoutPanel1.SetColumnSpan(this.txtCustomer, 2);
            this.txtCustomer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtCustomer.fTVNCodeClassID = 6;
            this.txtCustomer.IDColumnName = "NCodeItemID";
            this.ViewModelIEHelper.SetIEColumnIndex(this.txtCustomer, 0);
            this.ViewModelIEHelper.SetIEColumnSpan(this.txtCustomer, 1);
            this.ViewModelIEHelper.SetIERowIndex(this.txtCustomer, 0);
            this.txtCustomer.IncludeNCodeForbidden = false;
            this.txtCustomer.Location = new System.Drawing.Point(3, 7);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.NCodeClassID = 6;
            this.txtCustomer.PopupManageButtonVisible = true;
            this.txtCustomer.PromptBizObjID = 10003;
            this.txtCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.NCodeTreeLeaf;
            this.txtCustomer.ResetInputPromptDataNextTime = false;
            this.txtCustomer.SelectionStart = 0;
            this.txtCustomer.ShowImageBox = false;
            this.txtCustomer.Size = new System.Drawing.Size(257, 18);
            this.txtCustomer.TabIndex = 1;
            this.txtCustomer.Text = "";
            this.txtCustomer.TextColumnName = "NCodeName";
            this.txtCustomer.TSEditorStyle = ZalveZa.Enums.EditorStyle.Prompt;
            this.txtCustomer.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;
            this.txtCustomer.WordWrap = true;
            // 
            // txtRegion
            // 
            this.txtRegion.CaculateCanEdit = false;
            this.txtRegion.CanBeEmpty = true;
            this.txtRegion.Caption = "客户区域";
            this.txtRegion.CaptionForeColor = System.Drawing.Color.Black;
            this.txtRegion.CodeColumnName = "NCode";
            this.tableLayoutPanel1.SetColumnSpan(this.txtRegion, 2);
            this.txtRegion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtRegion.fTVNCodeClassID = 1005;
            this.txtRegion.IDColumnName = "fTVItemID";
            this.ViewModelIEHelper.SetIEColumnIndex(this.txtRegion, 0);
            this.ViewModelIEHelper.SetIEColumnSpan(this.txtRegion, 1);
            this.ViewModelIEHelper.SetIERowIndex(this.txtRegion, 0);
            this.txtRegion.IncludeNCodeForbidden = false;
            this.txtRegion.Location = new System.Drawing.Point(3, 34);
            this.txtRegion.Name = "txtRegion";
            this.txtRegion.NCodeClassID = 0;
            this.txtRegion.PopupManageButtonVisible = true;
            this.txtRegion.PromptBizObjID = 10015;
            this.txtRegion.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.NCodeTreeLeaf;
            this.txtRegion.ResetInputPromptDataNextTime = false;
            this.txtRegion.SelectionStart = 0;
            this.txtRegion.ShowImageBox = false;
            this.txtRegion.Size = new System.Drawing.Size(257, 18);
            this.txtRegion.TabIndex = 5;
            this.txtRegion.Text = "";
            this.txtRegion.TextColumnName = "fTVItemName";
            this.txtRegion.TSEditorStyle = ZalveZa.Enums.EditorStyle.Prompt;
            this.txtRegion.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;
            this.txtRegion.WordWrap = true;
            // 
            // txtFreightRouteNCodeID
            // 
            this.txtFreightRouteNCodeID.CaculateCanEdit = false;
            this.txtFreightRouteNCodeID.CanBeEmpty = true;
            this.txtFreightRouteNCodeID.Caption = "货运路线";
            this.txtFreightRouteNCodeID.CaptionForeColor = System.Drawing.Color.Black;
            this.txtFreightRouteNCodeID.CodeColumnName = "NCode";
            this.tableLayoutPanel1.SetColumnSpan(this.txtFreightRouteNCodeID, 2);
            this.txtFreightRouteNCodeID.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtFreightRouteNCodeID.fTVNCodeClassID = 2065;
            this.txtFreightRouteNCodeID.IDColumnName = "NCodeItemID";
            this.ViewModelIEHelper.SetIEColumnIndex(this.txtFreightRouteNCodeID, 0);
            this.ViewModelIEHelper.SetIEColumnSpan(this.txtFreightRouteNCodeID, 1);
            this.ViewModelIEHelper.SetIERowIndex(this.txtFreightRouteNCodeID, 0);
            this.txtFreightRouteNCodeID.IncludeNCodeForbidden = false;
            this.txtFreightRouteNCodeID.Location = new System.Drawing.Point(3, 110);
            this.txtFreightRouteNCodeID.Name = "txtFreightRouteNCodeID";
            this.txtFreightRouteNCodeID.NCodeClassID = 2065;
            this.txtFreightRouteNCodeID.PopupManageButtonVisible = true;
            this.txtFreightRouteNCodeID.PromptBizObjID = 303;
            this.txtFreightRouteNCodeID.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.NCodeTreeLeaf;
            this.txtFreightRouteNCodeID.ResetInputPromptDataNextTime = false;
            this.txtFreightRouteNCodeID.SelectionStart = 0;
            this.txtFreightRouteNCodeID.ShowImageBox = false;
            this.txtFreightRouteNCodeID.Size = new System.Drawing.Size(257, 18);
            this.txtFreightRouteNCodeID.TabIndex = 19;
            this.txtFreightRouteNCodeID.Text = "";
            this.txtFreightRouteNCodeID.TextColumnName = "NCodeName";
            this.txtFreightRouteNCodeID.TSEditorStyle = ZalveZa.Enums.EditorStyle.Prompt;
            this.txtFreightRouteNCodeID.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;
            this.txtFreightRouteNCodeID.WordWrap = true;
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
            this.ViewModelIEHelper.SetIEColumnIndex(this.txtInvoiceName, 0);
            this.ViewModelIEHelper.SetIEColumnSpan(this.txtInvoiceName, 1);
            this.ViewModelIEHelper.SetIERowIndex(this.txtInvoiceName, 0);
            this.txtInvoiceName.IncludeNCodeForbidden = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(3, 60);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PromptBizObjID = 0;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.ShowImageBox = false;
            this.txtInvoiceName.Size = new System.Drawing.Size(257, 18);
            this.txtInvoiceName.TabIndex = 28;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Value4DB;
            this.txtInvoiceName.WordWrap = true;
            // 
            // txtBillDateFrom
            // 
            this.txtBillDateFrom.CanBeEmpty = true;
            this.txtBillDateFrom.Caption = "允许发货日期由";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateFrom, 2);
            this.txtBillDateFrom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateFrom.FormatString = "yyyy-MM-dd";
            this.ViewModelIEHelper.SetIEColumnIndex(this.txtBillDateFrom, 0);
            this.ViewModelIEHelper.SetIEColumnSpan(this.txtBillDateFrom, 1);
            this.ViewModelIEHelper.SetIERowIndex(this.txtBillDateFrom, 0);
            this.txtBillDateFrom.IncludeNCodeForbidden = false;
            this.txtBillDateFrom.Location = new System.Drawing.Point(3, 134);
            this.txtBillDateFrom.Name = "txtBillDateFrom";
            this.txtBillDateFrom.NCodeClassID = 0;
            this.txtBillDateFrom.PromptBizObjID = 0;
            this.txtBillDateFrom.ResetInputPromptDataNextTime = false;
            this.txtBillDateFrom.SelectionStart = 0;
            this.txtBillDateFrom.ShowImageBox = false;
            this.txtBillDateFrom.Size = new System.Drawing.Size(257, 20);
            this.txtBillDateFrom.TabIndex = 7;
            this.txtBillDateFrom.Text = "";
            this.txtBillDateFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.txtBillDateFrom.WordWrap = true;
            // 
            // txtBillDateTo
            // 
            this.txtBillDateTo.CanBeEmpty = true;
            this.txtBillDateTo.Caption = "允许发货日期至";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateTo, 2);
            this.txtBillDateTo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateTo.FormatString = "yyyy-MM-dd";
            this.ViewModelIEHelper.SetIEColumnIndex(this.txtBillDateTo, 0);
            this.ViewModelIEHelper.SetIEColumnSpan(this.txtBillDateTo, 1);
            this.ViewModelIEHelper.SetIERowIndex(this.txtBillDateTo, 0);
            this.txtBillDateTo.IncludeNCodeForbidden = false;
            this.txtBillDateTo.Location = new System.Drawing.Point(3, 160);
            this.txtBillDateTo.Name = "txtBillDateTo";
            this.txtBillDateTo.NCodeClassID = 0;
            this.txtBillDateTo.PromptBizObjID = 0;
            this.txtBillDateTo.ResetInputPromptDataNextTime = false;
            this.txtBillDateTo.SelectionStart = 0;
            this.txtBillDateTo.ShowImageBox = false;
            this.txtBillDateTo.Size = new System.Drawing.Size(257, 20);
            this.txtBillDateTo.TabIndex = 8;
            this.txtBillDateTo.Text = "";
            this.txtBillDateTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.txtBillDateTo.WordWrap = true;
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
            this.ViewModelIEHelper.SetIEColumnIndex(this.txtDetailCoding, 0);
            this.ViewModelIEHelper.SetIEColumnSpan(this.txtDetailCoding, 1);
            this.ViewModelIEHelper.SetIERowIndex(this.txtDetailCoding, 0);
            this.txtDetailCoding.IncludeNCodeForbidden = false;
            this.txtDetailCoding.Location = new System.Drawing.Point(3, 85);
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NCodeClassID = 0;
            this.txtDetailCoding.PromptBizObjID = 0;
            this.txtDetailCoding.ResetInputPromptDataNextTime = false;
            this.txtDetailCoding.SelectionStart = 0;
            this.txtDetailCoding.ShowImageBox = false;
            this.txtDetailCoding.Size = new System.Drawing.Size(257, 18);
            this.txtDetailCoding.TabIndex = 29;
            this.txtDetailCoding.Text = "";
            this.txtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Value4DB;
            this.txtDetailCoding.WordWrap = true;
            // 
            // cbOutStock
            // 
            this.cbOutStock.Caption = "只显示已发货单据";
            this.cbOutStock.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbOutStock.CaptionValidation = "";
            this.cbOutStock.Checked = false;
            this.tableLayoutPanel1.SetColumnSpan(this.cbOutStock, 2);
            this.cbOutStock.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ViewModelIEHelper.SetIEColumnIndex(this.cbOutStock, 0);
            this.ViewModelIEHelper.SetIEColumnSpan(this.cbOutStock, 1);
            this.ViewModelIEHelper.SetIERowIndex(this.cbOutStock, 0);
            this.cbOutStock.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbOutStock.Location = new System.Drawing.Point(3, 186);
            this.cbOutStock.Name = "cbOutStock";
            this.cbOutStock.ReadOnly = false;
            this.cbOutStock.Size = new System.Drawing.Size(257, 18);
            this.cbOutStock.TabIndex = 30;
            this.cbOutStock.Text = "只显示已计划发货单据";
            this.cbOutStock.Value4DB = 0;
            // 
            // btnSelect
            // 
            this.ViewModelIEHelper.SetIEColumnIndex(this.btnSelect, 0);
            this.ViewModelIEHelper.SetIEColumnSpan(this.btnSelect, 1);
            this.ViewModelIEHelper.SetIERowIndex(this.btnSelect, 0);
            this.btnSelect.Location = new System.Drawing.Point(10, 210);
            this.btnSelect.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 22);
            this.btnSelect.TabIndex = 15;
            this.btnSelect.Text = "快速查询";
            this.btnSelect.UseVisualStyleBackColor = true;
            // 
            // btnShowAll
            // 
            this.ViewModelIEHelper.SetIEColumnIndex(this.btnShowAll, 0);
            this.ViewModelIEHelper.SetIEColumnSpan(this.btnShowAll, 1);
            this.ViewModelIEHelper.SetIERowIndex(this.btnShowAll, 0);
            this.btnShowAll.Location = new System.Drawing.Point(134, 210);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(75, 22);
            this.btnShowAll.TabIndex = 16;
            this.btnShowAll.Text = "显示全部";
            this.btnShowAll.UseVisualStyleBackColor = true;
            // 
            // QueryFilterField4OutStockBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.ViewModelIEHelper.SetIEColumnIndex(this, 0);
            this.ViewModelIEHelper.SetIEColumnSpan(this, 1);
            this.ViewModelIEHelper.SetIERowIndex(this, 0);
            this.Name = "QueryFilterField4OutStockBill";
            this.Size = new System.Drawing.Size(263, 232);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtCustomer;
        private IExtenderControl ViewModelIEHelper;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtRegion;
        public ZalveZa.Controls.TSEditor txtBillDateFrom;
        public ZalveZa.Controls.TSEditor txtBillDateTo;
        public System.Windows.Forms.Button btnSelect;
        public System.Windows.Forms.Button btnShowAll;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtFreightRouteNCodeID;
        public ZalveZa.Controls.TSEditor txtInvoiceName;
        public ZalveZa.Controls.TSEditor txtDetailCoding;
        public ZalveZa.UIControl.TSCheckBox cbOutStock;
    }
}
