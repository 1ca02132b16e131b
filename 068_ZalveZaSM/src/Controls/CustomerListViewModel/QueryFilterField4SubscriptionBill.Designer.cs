using ZalveZa.Helper;
using ZalveZa.UIControl;
using CYSAREX;


namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    public partial class QueryFilterField4SubscriptionBill
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            #region Fields
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnShowAll = new System.Windows.Forms.Button();
            this.cbApproved = new ZalveZa.UIControl.TSCheckBox();
            this.txtCustomer = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtRegion = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtBillDateFrom = new ZalveZa.Controls.TSEditor();
            this.txtBillDateTo = new ZalveZa.Controls.TSEditor();
            this.iEContainer = new IExtenderControl(this.components);
            this.txtDetailCoding = new ZalveZa.Controls.TSEditor();
            this.txtInvoiceName = new ZalveZa.Controls.TSEditor();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            #endregion

            #region tableLayoutPanel1
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.txtInvoiceName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtDetailCoding, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnSelect, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.btnShowAll, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbApproved, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtCustomer, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtRegion, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateFrom, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateTo, 0, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45.45454F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 54.54546F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(263, 261);
            this.tableLayoutPanel1.TabIndex = 0;
            this.iEContainer.SetIEColumnIndex(this.tableLayoutPanel1, 0);
            this.iEContainer.SetIEColumnSpan(this.tableLayoutPanel1, 1);
            this.iEContainer.SetIERowIndex(this.tableLayoutPanel1, 0);
            #endregion

            #region txtCustomer
            this.txtCustomer.CaculateCanEdit = false;
            this.txtCustomer.CanBeEmpty = true;
            this.txtCustomer.Caption = "客    户";
            this.txtCustomer.CaptionForeColor = System.Drawing.Color.Black;
            this.txtCustomer.CodeColumnName = "NCode";
            this.tableLayoutPanel1.SetColumnSpan(this.txtCustomer, 2);
            this.txtCustomer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtCustomer.fTVNCodeClassID = 6;
            this.txtCustomer.IDColumnName = "NCodeItemID";
            this.txtCustomer.IncludeNCodeForbidden = false;
            this.txtCustomer.Location = new System.Drawing.Point(3, 3);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.NCodeClassID = 6;
            this.txtCustomer.PopupManageButtonVisible = true;
            this.txtCustomer.PromptBizObjID = 10003;
            this.txtCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Prompt;
            this.txtCustomer.ResetInputPromptDataNextTime = false;
            this.txtCustomer.SelectionStart = 0;
            this.txtCustomer.ShowImageBox = false;
            this.txtCustomer.Size = new System.Drawing.Size(257, 18);
            this.txtCustomer.TabIndex = 1;
            this.txtCustomer.Text = "";
            this.txtCustomer.TextColumnName = "NCodeName";
            this.txtCustomer.TSEditorStyle = ZalveZa.Enums.EditorStyle.Aggregate;
            this.txtCustomer.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;
            this.txtCustomer.WordWrap = true;
            this.iEContainer.SetIEColumnIndex(this.txtCustomer, 0);
            this.iEContainer.SetIEColumnSpan(this.txtCustomer, 1);
            this.iEContainer.SetIERowIndex(this.txtCustomer, 0);
            #endregion

            #region txtRegion
            this.txtRegion.CaculateCanEdit = false;
            this.txtRegion.CanBeEmpty = true;
            this.txtRegion.Caption = "客户区域";
            this.txtRegion.CaptionForeColor = System.Drawing.Color.Black;
            this.txtRegion.CodeColumnName = "NCode";
            this.tableLayoutPanel1.SetColumnSpan(this.txtRegion, 2);
            this.txtRegion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtRegion.fTVNCodeClassID = 1005;
            this.txtRegion.IDColumnName = "fTVItemID";
            this.txtRegion.IncludeNCodeForbidden = false;
            this.txtRegion.Location = new System.Drawing.Point(3, 32);
            this.txtRegion.Name = "txtRegion";
            this.txtRegion.NCodeClassID = 0;
            this.txtRegion.PopupManageButtonVisible = true;
            this.txtRegion.PromptBizObjID = 10015;
            this.txtRegion.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Prompt;
            this.txtRegion.ResetInputPromptDataNextTime = false;
            this.txtRegion.SelectionStart = 0;
            this.txtRegion.ShowImageBox = false;
            this.txtRegion.Size = new System.Drawing.Size(257, 18);
            this.txtRegion.TabIndex = 5;
            this.txtRegion.Text = "";
            this.txtRegion.TextColumnName = "fTVItemName";
            this.txtRegion.TSEditorStyle = ZalveZa.Enums.EditorStyle.Aggregate;
            this.txtRegion.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;
            this.txtRegion.WordWrap = true;
            this.iEContainer.SetIEColumnIndex(this.txtRegion, 0);
            this.iEContainer.SetIEColumnSpan(this.txtRegion, 1);
            this.iEContainer.SetIERowIndex(this.txtRegion, 0);
            #endregion

            #region txtBillDateFrom
            this.txtBillDateFrom.CanBeEmpty = true;
            this.txtBillDateFrom.Caption = "确认日期 由";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateFrom, 2);
            this.txtBillDateFrom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateFrom.FormatString = "yyyy-MM-dd";
            this.txtBillDateFrom.IncludeNCodeForbidden = false;
            this.txtBillDateFrom.Location = new System.Drawing.Point(3, 121);
            this.txtBillDateFrom.Name = "txtBillDateFrom";
            this.txtBillDateFrom.NCodeClassID = 0;
            this.txtBillDateFrom.PromptBizObjID = 0;
            this.txtBillDateFrom.ResetInputPromptDataNextTime = false;
            this.txtBillDateFrom.SelectionStart = 0;
            this.txtBillDateFrom.ShowImageBox = false;
            this.txtBillDateFrom.Size = new System.Drawing.Size(257, 20);
            this.txtBillDateFrom.TabIndex = 7;
            this.txtBillDateFrom.Text = "";
            this.txtBillDateFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            this.txtBillDateFrom.WordWrap = true;
            this.iEContainer.SetIEColumnIndex(this.txtBillDateFrom, 0);
            this.iEContainer.SetIEColumnSpan(this.txtBillDateFrom, 1);
            this.iEContainer.SetIERowIndex(this.txtBillDateFrom, 0);
            #endregion

            #region txtBillDateTo
            this.txtBillDateTo.CanBeEmpty = true;
            this.txtBillDateTo.Caption = "确认日期 至";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateTo, 2);
            this.txtBillDateTo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateTo.FormatString = "yyyy-MM-dd";
            this.txtBillDateTo.IncludeNCodeForbidden = false;
            this.txtBillDateTo.Location = new System.Drawing.Point(3, 155);
            this.txtBillDateTo.Name = "txtBillDateTo";
            this.txtBillDateTo.NCodeClassID = 0;
            this.txtBillDateTo.PromptBizObjID = 0;
            this.txtBillDateTo.ResetInputPromptDataNextTime = false;
            this.txtBillDateTo.SelectionStart = 0;
            this.txtBillDateTo.ShowImageBox = false;
            this.txtBillDateTo.Size = new System.Drawing.Size(257, 23);
            this.txtBillDateTo.TabIndex = 8;
            this.txtBillDateTo.Text = "";
            this.txtBillDateTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            this.txtBillDateTo.WordWrap = true;
            this.iEContainer.SetIEColumnIndex(this.txtBillDateTo, 0);
            this.iEContainer.SetIEColumnSpan(this.txtBillDateTo, 1);
            this.iEContainer.SetIERowIndex(this.txtBillDateTo, 0);
            #endregion

            #region cbApproved
            this.cbApproved.Caption = "只显示已允许生产单据";
            this.cbApproved.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbApproved.CaptionValidation = "";
            this.cbApproved.Checked = false;
            this.tableLayoutPanel1.SetColumnSpan(this.cbApproved, 2);
            this.cbApproved.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cbApproved.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbApproved.Location = new System.Drawing.Point(3, 190);
            this.cbApproved.Name = "cbApproved";
            this.cbApproved.ReadOnly = false;
            this.cbApproved.Size = new System.Drawing.Size(257, 22);
            this.cbApproved.TabIndex = 10;
            this.cbApproved.Text = "只显示已确认单据(灰字)";
            this.cbApproved.Value4DB = 0;
            this.iEContainer.SetIEColumnIndex(this.cbApproved, 0);
            this.iEContainer.SetIEColumnSpan(this.cbApproved, 1);
            this.iEContainer.SetIERowIndex(this.cbApproved, 0);
            #endregion

            #region btnSelect
            this.btnSelect.Location = new System.Drawing.Point(10, 218);
            this.btnSelect.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 15;
            this.btnSelect.Text = "快速查询";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.iEContainer.SetIEColumnIndex(this.btnSelect, 0);
            this.iEContainer.SetIEColumnSpan(this.btnSelect, 1);
            this.iEContainer.SetIERowIndex(this.btnSelect, 0);
            #endregion

            #region btnShowAll
            this.btnShowAll.Location = new System.Drawing.Point(134, 218);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(75, 23);
            this.btnShowAll.TabIndex = 16;
            this.btnShowAll.Text = "显示全部";
            this.btnShowAll.UseVisualStyleBackColor = true;
            this.iEContainer.SetIEColumnIndex(this.btnShowAll, 0);
            this.iEContainer.SetIEColumnSpan(this.btnShowAll, 1);
            this.iEContainer.SetIERowIndex(this.btnShowAll, 0);
            #endregion

            #region txtDetailCoding
            this.txtDetailCoding.CanBeEmpty = true;
            this.txtDetailCoding.Caption = "生产单号";
            this.txtDetailCoding.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.tableLayoutPanel1.SetColumnSpan(this.txtDetailCoding, 2);
            this.txtDetailCoding.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtDetailCoding.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtDetailCoding.FormatString = "";
            this.txtDetailCoding.IncludeNCodeForbidden = false;
            this.txtDetailCoding.Location = new System.Drawing.Point(3, 90);
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NCodeClassID = 0;
            this.txtDetailCoding.PromptBizObjID = 0;
            this.txtDetailCoding.ResetInputPromptDataNextTime = false;
            this.txtDetailCoding.SelectionStart = 0;
            this.txtDetailCoding.ShowImageBox = false;
            this.txtDetailCoding.Size = new System.Drawing.Size(257, 22);
            this.txtDetailCoding.TabIndex = 26;
            this.txtDetailCoding.Text = "";
            this.txtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtDetailCoding.WordWrap = true;
            this.iEContainer.SetIEColumnIndex(this.txtDetailCoding, 0);
            this.iEContainer.SetIEColumnSpan(this.txtDetailCoding, 1);
            this.iEContainer.SetIERowIndex(this.txtDetailCoding, 0);
            #endregion

            #region txtInvoiceName
            this.txtInvoiceName.CanBeEmpty = true;
            this.txtInvoiceName.Caption = "订单编号";
            this.txtInvoiceName.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.tableLayoutPanel1.SetColumnSpan(this.txtInvoiceName, 2);
            this.txtInvoiceName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtInvoiceName.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtInvoiceName.FormatString = "";
            this.txtInvoiceName.IncludeNCodeForbidden = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(3, 61);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PromptBizObjID = 0;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.ShowImageBox = false;
            this.txtInvoiceName.Size = new System.Drawing.Size(257, 21);
            this.txtInvoiceName.TabIndex = 27;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtInvoiceName.WordWrap = true;
            this.iEContainer.SetIEColumnIndex(this.txtInvoiceName, 0);
            this.iEContainer.SetIEColumnSpan(this.txtInvoiceName, 1);
            this.iEContainer.SetIERowIndex(this.txtInvoiceName, 0);
            #endregion

            #region QueryFilterField4SubscriptionBill
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.iEContainer.SetIEColumnIndex(this, 0);
            this.iEContainer.SetIEColumnSpan(this, 1);
            this.iEContainer.SetIERowIndex(this, 0);
            this.Name = "QueryFilterField4SubscriptionBill";
            this.Size = new System.Drawing.Size(263, 261);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            #endregion
        }

        #endregion
        private System.ComponentModel.IContainer components;
        private IExtenderControl iEContainer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtCustomer;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtRegion;
        public ZalveZa.Controls.TSEditor txtBillDateFrom;
        public ZalveZa.Controls.TSEditor txtBillDateTo;
        public ZalveZa.UIControl.TSCheckBox cbApproved;
        public System.Windows.Forms.Button btnSelect;
        public System.Windows.Forms.Button btnShowAll;
        public ZalveZa.Controls.TSEditor txtDetailCoding;
        public ZalveZa.Controls.TSEditor txtInvoiceName;
    }
}
