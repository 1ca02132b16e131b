namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    partial class QueryFilterField4ManApproveBill
    {
        /// <summary> 必需的设计器变量。
        ///</summary>
        private System.ComponentModel.IContainer components;
        private IExtenderControl EoControlLogic1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary> 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        ///</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtCustomer = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtRegion = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.btnShowAll = new System.Windows.Forms.Button();
            this.txtBillDateTo = new ZalveZa.Controls.TSEditor();
            this.txtBillDateFrom = new ZalveZa.Controls.TSEditor();
            this.txtDetailCoding = new ZalveZa.Controls.TSEditor();
            this.txtInvoiceName = new ZalveZa.Controls.TSEditor();
            this.btnSelect = new System.Windows.Forms.Button();
            this.EoControlLogic1 = new IExtenderControl(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            // tableLayoutPanel1
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.txtCustomer, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtRegion, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnShowAll, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateTo, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateFrom, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtDetailCoding, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtInvoiceName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnSelect, 0, 6);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EoControlLogic1.SetIEColumnIndex(this.tableLayoutPanel1, 0);
            this.EoControlLogic1.SetIEColumnSpan(this.tableLayoutPanel1, 1);
            this.EoControlLogic1.SetIERowIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 62.31884F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 37.68116F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(263, 320);
            this.tableLayoutPanel1.TabIndex = 0;

            // * txtCustomer *
            this.txtCustomer.CaculateCanEdit = false;
            this.txtCustomer.CanBeEmpty = true;
            this.txtCustomer.Caption = "客    户";
            this.txtCustomer.CaptionForeColor = System.Drawing.Color.Black;
            this.txtCustomer.CodeColumnName = "NCode";
            this.tableLayoutPanel1.SetColumnSpan(this.txtCustomer, 2);
            this.txtCustomer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtCustomer.fTVNCodeClassID = 6;
            this.txtCustomer.IDColumnName = "NCodeItemID";
            this.EoControlLogic1.SetIEColumnIndex(this.txtCustomer, 0);
            this.EoControlLogic1.SetIEColumnSpan(this.txtCustomer, 1);
            this.EoControlLogic1.SetIERowIndex(this.txtCustomer, 0);
            this.txtCustomer.IncludeNCodeForbidden = false;
            this.txtCustomer.Location = new System.Drawing.Point(3, 83);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.NCodeClassID = 6;
            this.txtCustomer.PopupManageButtonVisible = true;
            this.txtCustomer.PromptBizObjID = 10003;
            this.txtCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Detail;
            this.txtCustomer.ResetInputPromptDataNextTime = false;
            this.txtCustomer.SelectionStart = 0;
            this.txtCustomer.ShowImageBox = false;
            this.txtCustomer.Size = new System.Drawing.Size(257, 18);
            this.txtCustomer.TabIndex = 1;
            this.txtCustomer.Text = "";
            this.txtCustomer.TextColumnName = "NCodeName";
            this.txtCustomer.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtCustomer.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Integer;
            this.txtCustomer.WordWrap = true;

            // * txtRegion *
            this.txtRegion.CaculateCanEdit = false;
            this.txtRegion.CanBeEmpty = true;
            this.txtRegion.Caption = "客户区域";
            this.txtRegion.CaptionForeColor = System.Drawing.Color.Black;
            this.txtRegion.CodeColumnName = "NCode";
            this.tableLayoutPanel1.SetColumnSpan(this.txtRegion, 2);
            this.txtRegion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtRegion.fTVNCodeClassID = 1005;
            this.txtRegion.IDColumnName = "fTVItemID";
            this.EoControlLogic1.SetIEColumnIndex(this.txtRegion, 0);
            this.EoControlLogic1.SetIEColumnSpan(this.txtRegion, 1);
            this.EoControlLogic1.SetIERowIndex(this.txtRegion, 0);
            this.txtRegion.IncludeNCodeForbidden = false;
            this.txtRegion.Location = new System.Drawing.Point(3, 146);
            this.txtRegion.Name = "txtRegion";
            this.txtRegion.NCodeClassID = 0;
            this.txtRegion.PopupManageButtonVisible = true;
            this.txtRegion.PromptBizObjID = 10015;
            this.txtRegion.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Detail;
            this.txtRegion.ResetInputPromptDataNextTime = false;
            this.txtRegion.SelectionStart = 0;
            this.txtRegion.ShowImageBox = false;
            this.txtRegion.Size = new System.Drawing.Size(257, 18);
            this.txtRegion.TabIndex = 5;
            this.txtRegion.Text = "";
            this.txtRegion.TextColumnName = "fTVItemName";
            this.txtRegion.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtRegion.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Integer;
            this.txtRegion.WordWrap = true;

            // * btnShowAll *
            this.EoControlLogic1.SetIEColumnIndex(this.btnShowAll, 0);
            this.EoControlLogic1.SetIEColumnSpan(this.btnShowAll, 1);
            this.EoControlLogic1.SetIERowIndex(this.btnShowAll, 0);
            this.btnShowAll.Location = new System.Drawing.Point(134, 286);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(75, 22);
            this.btnShowAll.TabIndex = 12;
            this.btnShowAll.Text = "显示全部";
            this.btnShowAll.UseVisualStyleBackColor = true;

            // * txtBillDateTo *
            this.txtBillDateTo.CanBeEmpty = true;
            this.txtBillDateTo.Caption = "初审日期 至";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateTo, 2);
            this.txtBillDateTo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateTo.FormatString = "yyyy-MM-dd";
            this.EoControlLogic1.SetIEColumnIndex(this.txtBillDateTo, 0);
            this.EoControlLogic1.SetIEColumnSpan(this.txtBillDateTo, 1);
            this.EoControlLogic1.SetIERowIndex(this.txtBillDateTo, 0);
            this.txtBillDateTo.IncludeNCodeForbidden = false;
            this.txtBillDateTo.Location = new System.Drawing.Point(3, 258);
            this.txtBillDateTo.Name = "txtBillDateTo";
            this.txtBillDateTo.NCodeClassID = 0;
            this.txtBillDateTo.PromptBizObjID = 0;
            this.txtBillDateTo.ResetInputPromptDataNextTime = false;
            this.txtBillDateTo.SelectionStart = 0;
            this.txtBillDateTo.ShowImageBox = false;
            this.txtBillDateTo.Size = new System.Drawing.Size(257, 22);
            this.txtBillDateTo.TabIndex = 8;
            this.txtBillDateTo.Text = "";
            this.txtBillDateTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.txtBillDateTo.WordWrap = true;

            // * txtBillDateFrom *
            this.txtBillDateFrom.CanBeEmpty = true;
            this.txtBillDateFrom.Caption = "初审日期 由";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateFrom, 2);
            this.txtBillDateFrom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateFrom.FormatString = "yyyy-MM-dd";
            this.EoControlLogic1.SetIEColumnIndex(this.txtBillDateFrom, 0);
            this.EoControlLogic1.SetIEColumnSpan(this.txtBillDateFrom, 1);
            this.EoControlLogic1.SetIERowIndex(this.txtBillDateFrom, 0);
            this.txtBillDateFrom.IncludeNCodeForbidden = false;
            this.txtBillDateFrom.Location = new System.Drawing.Point(3, 232);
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

            // * txtDetailCoding *
            this.txtDetailCoding.CanBeEmpty = true;
            this.txtDetailCoding.Caption = "生产单号";
            this.txtDetailCoding.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.tableLayoutPanel1.SetColumnSpan(this.txtDetailCoding, 2);
            this.txtDetailCoding.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtDetailCoding.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtDetailCoding.FormatString = "";
            this.EoControlLogic1.SetIEColumnIndex(this.txtDetailCoding, 0);
            this.EoControlLogic1.SetIEColumnSpan(this.txtDetailCoding, 1);
            this.EoControlLogic1.SetIERowIndex(this.txtDetailCoding, 0);
            this.txtDetailCoding.IncludeNCodeForbidden = false;
            this.txtDetailCoding.Location = new System.Drawing.Point(3, 201);
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NCodeClassID = 0;
            this.txtDetailCoding.PromptBizObjID = 0;
            this.txtDetailCoding.ResetInputPromptDataNextTime = false;
            this.txtDetailCoding.SelectionStart = 0;
            this.txtDetailCoding.ShowImageBox = false;
            this.txtDetailCoding.Size = new System.Drawing.Size(257, 22);
            this.txtDetailCoding.TabIndex = 21;
            this.txtDetailCoding.Text = "";
            this.txtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.FDB;
            this.txtDetailCoding.WordWrap = true;

            // * txtInvoiceName *
            this.txtInvoiceName.CanBeEmpty = true;
            this.txtInvoiceName.Caption = "订单编号";
            this.txtInvoiceName.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.tableLayoutPanel1.SetColumnSpan(this.txtInvoiceName, 2);
            this.txtInvoiceName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtInvoiceName.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtInvoiceName.FormatString = "";
            this.EoControlLogic1.SetIEColumnIndex(this.txtInvoiceName, 0);
            this.EoControlLogic1.SetIEColumnSpan(this.txtInvoiceName, 1);
            this.EoControlLogic1.SetIERowIndex(this.txtInvoiceName, 0);
            this.txtInvoiceName.IncludeNCodeForbidden = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(3, 177);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PromptBizObjID = 0;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.ShowImageBox = false;
            this.txtInvoiceName.Size = new System.Drawing.Size(257, 18);
            this.txtInvoiceName.TabIndex = 22;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.FDB;
            this.txtInvoiceName.WordWrap = true;

            // * btnSelect *
            this.EoControlLogic1.SetIEColumnIndex(this.btnSelect, 0);
            this.EoControlLogic1.SetIEColumnSpan(this.btnSelect, 1);
            this.EoControlLogic1.SetIERowIndex(this.btnSelect, 0);
            this.btnSelect.Location = new System.Drawing.Point(10, 286);
            this.btnSelect.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 22);
            this.btnSelect.TabIndex = 11;
            this.btnSelect.Text = "快速查询";
            this.btnSelect.UseVisualStyleBackColor = true;

            // * QueryFilterField4ManApproveBill *
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.EoControlLogic1.SetIEColumnIndex(this, 0);
            this.EoControlLogic1.SetIEColumnSpan(this, 1);
            this.EoControlLogic1.SetIERowIndex(this, 0);
            this.Name = "QueryFilterField4ManApproveBill";
            this.Size = new System.Drawing.Size(263, 320);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion 组件设计器生成的代码
    }
}
