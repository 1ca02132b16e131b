/*
 * A WinForms filter panel for an all-orders query. It stacks customer and region pickers,
 * order-number and production-number boxes, a date range, a checkbox and two buttons in an
 * eight-row table. CriterialFilterString turns their current values into one parenthesised
 * where-fragment. The prompt handlers, when attached, narrow the customer lookup by data
 * permission and the region lookup to leaf rows. ClearFieldValue resets every input,
 * PerformFilterClick presses the quick-query button through the base class, and OnSizeChanged
 * re-divides the table on every resize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ZalveZa.Enums;
using ZENROVIO.Base;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.AppShop;
using ZalveZa.Helper;
using CYSAREX.DWPUB.Contants;
using ZalveZa.SLDBAction;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    /// <summary>
    /// 公用订单查询条件（全部订单）
    /// </summary>    
    public class QueryFilterField4AllBill : QueryFilterField
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds the IE row index, column index and span for each control; it is created on the
        /// components container.
        /// </summary>
        private IExtenderControl extenderControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtCustomer;

        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtRegion;

        /// <summary>
        /// 单据日期
        /// </summary>
        public ZalveZa.Controls.TSEditor txtBillDateFrom;
        /// <summary>
        /// 单据日期
        /// </summary>
        public ZalveZa.Controls.TSEditor txtBillDateTo;
        /// <summary>
        /// 显示所有订单
        /// </summary>
        public ZalveZa.UIControl.TSCheckBox cbApproved;
        public System.Windows.Forms.Button btnShowAll;
        public System.Windows.Forms.Button btnSelect;
        /// <summary>
        /// 订单编号
        /// </summary>
        public ZalveZa.Controls.TSEditor txtInvoiceName;
        /// <summary>
        /// 生产单号
        /// </summary>
        public ZalveZa.Controls.TSEditor txtDetailCoding;

        /// <summary>
        /// 创建客户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PopupClicked(object sender, System.ComponentModel.HandledEventArgs e)
        {
            try
            {
                // Handled is set only after the helper returns, so if the helper throws, default
                // handling is not suppressed and the error goes to DealWithError.
                CustomerPopupHelper.DealPopupClick(sender, PopupClickType.AddClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void txtCustomer_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            string CustomerID = null;
            bool IsAllData = false;
            string filterstring = null;
            try
            {
                // With customer data permission off, CriteriaCustomer is left untouched and the
                // lookup is not narrowed.
                if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)
                {
                    string strCustomerEmpNCodeIDs = "";
                    bool IsAllDa = false;
                    filterstring = string.Empty;
                    // Each call returns a comma list of IDs plus an all-data flag. For example,
                    // customers "3,7" and employees "12", both without all-data, give "NCodeItemID
                    // in (3,7) and  CustomerEmpNCodeID in (12)". If both flags are true, nothing
                    // is built.
                    ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(ZalveZa.UIBase_Perm.DataPermissionType.Default, out CustomerID, out IsAllData);
                    ZalveZa.UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(out strCustomerEmpNCodeIDs, out IsAllDa);
                    if (!IsAllData && CustomerID != "")
                        filterstring = filterstring + "NCodeItemID in (" + CustomerID + ")";

                    if (!IsAllDa && strCustomerEmpNCodeIDs != "")
                    {
                        if (filterstring != "")
                            filterstring = filterstring + " and ";
                        filterstring = filterstring + " CustomerEmpNCodeID in (" + strCustomerEmpNCodeIDs + ")";
                    }

                    // Assigning only a non-empty filter keeps any criteria the event already
                    // carries when there is nothing to add.
                    if (!string.IsNullOrWhiteSpace(filterstring))
                        e.CriteriaCustomer = filterstring;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void txtRegion_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs parms)
        {
            try
            {
                // Add-or-overwrite leaves exactly one value per key, whether or not the caller
                // filled it in beforehand.
                if (!(parms.PageParms.ContainsKey("NCodeClassID")))
                    parms.PageParms.Add("NCodeClassID", "6");
                else
                    parms.PageParms["NCodeClassID"] = "6";
                if (!(parms.PageParms.ContainsKey("TreeType")))
                    parms.PageParms.Add("TreeType", "0");
                else
                    parms.PageParms["TreeType"] = "0";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void txtRegion_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                // Limits the region lookup to rows flagged as leaves.
                e.CriteriaCustomer = "fTVNCodeIsLeaf=1";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void QueryFilterField4AllBill_Load(object sender, System.EventArgs e)
        {
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// 按面板大小平均分配行高和列宽
        /// </summary>
        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            int panelHeight = this.tableLayoutPanel1.Height;
            int panelWidth = this.tableLayoutPanel1.Width;
            // Uses integer division: 222 px over 8 rows gives 27 each, and 263 px over 2 columns
            // gives 131 each. Each style keeps its SizeType, so absolute rows become 27 px while
            // percent rows get equal weights. This needs at least RowCount row styles and
            // ColumnCount column styles.
            int rowHeight = panelHeight / this.tableLayoutPanel1.RowCount;
            int columnWidth = panelWidth / this.tableLayoutPanel1.ColumnCount;
            for (int i = 0; i < this.tableLayoutPanel1.RowCount; i++)
            {
                this.tableLayoutPanel1.RowStyles[i].Height = rowHeight;
            }
            for (int j = 0; j < this.tableLayoutPanel1.ColumnCount; j++)
            {
                this.tableLayoutPanel1.ColumnStyles[j].Width = columnWidth;
            }
        }

        /// <summary>
        /// Rows 0 to 7 hold, in order, customer, region, order number, production number, date
        /// from, date to, the checkbox, and the two buttons side by side.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtDetailCoding = new ZalveZa.Controls.TSEditor();
            this.txtInvoiceName = new ZalveZa.Controls.TSEditor();
            this.txtCustomer = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtRegion = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnShowAll = new System.Windows.Forms.Button();
            this.cbApproved = new ZalveZa.UIControl.TSCheckBox();
            this.txtBillDateTo = new ZalveZa.Controls.TSEditor();
            this.txtBillDateFrom = new ZalveZa.Controls.TSEditor();
            this.extenderControl = new IExtenderControl(this.components);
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
            this.tableLayoutPanel1.Controls.Add(this.txtCustomer, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtRegion, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnSelect, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.btnShowAll, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbApproved, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateTo, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateFrom, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extenderControl.SetIEColumnIndex(this.tableLayoutPanel1, 0);
            this.extenderControl.SetIEColumnSpan(this.tableLayoutPanel1, 1);
            this.extenderControl.SetIERowIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(263, 222);
            this.tableLayoutPanel1.TabIndex = 0;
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
            this.extenderControl.SetIEColumnIndex(this.txtDetailCoding, 0);
            this.extenderControl.SetIEColumnSpan(this.txtDetailCoding, 1);
            this.extenderControl.SetIERowIndex(this.txtDetailCoding, 0);
            this.txtDetailCoding.IncludeNCodeForbidden = false;
            this.txtDetailCoding.Location = new System.Drawing.Point(3, 87);
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NCodeClassID = 0;
            this.txtDetailCoding.PromptBizObjID = 0;
            this.txtDetailCoding.ResetInputPromptDataNextTime = false;
            this.txtDetailCoding.SelectionStart = 0;
            this.txtDetailCoding.Size = new System.Drawing.Size(257, 21);
            this.txtDetailCoding.TabIndex = 19;
            this.txtDetailCoding.Text = "";
            this.txtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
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
            this.extenderControl.SetIEColumnIndex(this.txtInvoiceName, 0);
            this.extenderControl.SetIEColumnSpan(this.txtInvoiceName, 1);
            this.extenderControl.SetIERowIndex(this.txtInvoiceName, 0);
            this.txtInvoiceName.IncludeNCodeForbidden = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(3, 62);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PromptBizObjID = 0;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.Size = new System.Drawing.Size(257, 19);
            this.txtInvoiceName.TabIndex = 20;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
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
            this.extenderControl.SetIEColumnIndex(this.txtCustomer, 0);
            this.extenderControl.SetIEColumnSpan(this.txtCustomer, 1);
            this.extenderControl.SetIERowIndex(this.txtCustomer, 0);
            this.txtCustomer.IncludeNCodeForbidden = false;
            this.txtCustomer.Location = new System.Drawing.Point(3, 8);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.NCodeClassID = 6;
            this.txtCustomer.PopupManageButtonVisible = true;
            this.txtCustomer.PromptBizObjID = 10003;
            this.txtCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Database;
            this.txtCustomer.ResetInputPromptDataNextTime = false;
            this.txtCustomer.SelectionStart = 0;
            this.txtCustomer.Size = new System.Drawing.Size(257, 18);
            this.txtCustomer.TabIndex = 1;
            this.txtCustomer.Text = "";
            this.txtCustomer.TextColumnName = "NCodeName";
            this.txtCustomer.TSEditorStyle = ZalveZa.Enums.EditorStyle.Vertical;
            this.txtCustomer.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;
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
            this.extenderControl.SetIEColumnIndex(this.txtRegion, 0);
            this.extenderControl.SetIEColumnSpan(this.txtRegion, 1);
            this.extenderControl.SetIERowIndex(this.txtRegion, 0);
            this.txtRegion.IncludeNCodeForbidden = false;
            this.txtRegion.Location = new System.Drawing.Point(3, 37);
            this.txtRegion.Name = "txtRegion";
            this.txtRegion.NCodeClassID = 0;
            this.txtRegion.PopupManageButtonVisible = true;
            this.txtRegion.PromptBizObjID = 10015;
            this.txtRegion.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Database;
            this.txtRegion.ResetInputPromptDataNextTime = false;
            this.txtRegion.SelectionStart = 0;
            this.txtRegion.Size = new System.Drawing.Size(257, 18);
            this.txtRegion.TabIndex = 5;
            this.txtRegion.Text = "";
            this.txtRegion.TextColumnName = "fTVItemName";
            this.txtRegion.TSEditorStyle = ZalveZa.Enums.EditorStyle.Vertical;
            this.txtRegion.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;
            //
            // btnSelect
            //
            this.extenderControl.SetIEColumnIndex(this.btnSelect, 0);
            this.extenderControl.SetIEColumnSpan(this.btnSelect, 1);
            this.extenderControl.SetIERowIndex(this.btnSelect, 0);
            this.btnSelect.Location = new System.Drawing.Point(10, 190);
            this.btnSelect.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 13;
            this.btnSelect.Text = "快速查询";
            this.btnSelect.UseVisualStyleBackColor = true;
            //
            // btnShowAll
            //
            this.extenderControl.SetIEColumnIndex(this.btnShowAll, 0);
            this.extenderControl.SetIEColumnSpan(this.btnShowAll, 1);
            this.extenderControl.SetIERowIndex(this.btnShowAll, 0);
            this.btnShowAll.Location = new System.Drawing.Point(134, 190);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(75, 23);
            this.btnShowAll.TabIndex = 16;
            this.btnShowAll.Text = "显示全部";
            this.btnShowAll.UseVisualStyleBackColor = true;
            //
            // cbApproved
            //
            this.cbApproved.Caption = "显示所有订单";
            this.cbApproved.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbApproved.CaptionValidation = "";
            this.cbApproved.Checked = false;
            this.tableLayoutPanel1.SetColumnSpan(this.cbApproved, 2);
            this.cbApproved.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.extenderControl.SetIEColumnIndex(this.cbApproved, 0);
            this.extenderControl.SetIEColumnSpan(this.cbApproved, 1);
            this.extenderControl.SetIERowIndex(this.cbApproved, 0);
            this.cbApproved.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbApproved.Location = new System.Drawing.Point(3, 170);
            this.cbApproved.Name = "cbApproved";
            this.cbApproved.ReadOnly = false;
            this.cbApproved.Size = new System.Drawing.Size(257, 14);
            this.cbApproved.TabIndex = 10;
            this.cbApproved.Value4DB = 0;
            //
            // txtBillDateTo
            //
            this.txtBillDateTo.Caption = "单据日期 至";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateTo, 2);
            this.txtBillDateTo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateTo.FormatString = "yyyy-MM-dd";
            this.extenderControl.SetIEColumnIndex(this.txtBillDateTo, 0);
            this.extenderControl.SetIEColumnSpan(this.txtBillDateTo, 1);
            this.extenderControl.SetIERowIndex(this.txtBillDateTo, 0);
            this.txtBillDateTo.IncludeNCodeForbidden = false;
            this.txtBillDateTo.Location = new System.Drawing.Point(3, 142);
            this.txtBillDateTo.Name = "txtBillDateTo";
            this.txtBillDateTo.NCodeClassID = 0;
            this.txtBillDateTo.PromptBizObjID = 0;
            this.txtBillDateTo.ResetInputPromptDataNextTime = false;
            this.txtBillDateTo.SelectionStart = 0;
            this.txtBillDateTo.Size = new System.Drawing.Size(257, 18);
            this.txtBillDateTo.TabIndex = 8;
            this.txtBillDateTo.Text = "";
            this.txtBillDateTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            //
            // txtBillDateFrom
            //
            this.txtBillDateFrom.Caption = "单据日期 由";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateFrom, 2);
            this.txtBillDateFrom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateFrom.FormatString = "yyyy-MM-dd";
            this.extenderControl.SetIEColumnIndex(this.txtBillDateFrom, 0);
            this.extenderControl.SetIEColumnSpan(this.txtBillDateFrom, 1);
            this.extenderControl.SetIERowIndex(this.txtBillDateFrom, 0);
            this.txtBillDateFrom.IncludeNCodeForbidden = false;
            this.txtBillDateFrom.Location = new System.Drawing.Point(3, 116);
            this.txtBillDateFrom.Name = "txtBillDateFrom";
            this.txtBillDateFrom.NCodeClassID = 0;
            this.txtBillDateFrom.PromptBizObjID = 0;
            this.txtBillDateFrom.ResetInputPromptDataNextTime = false;
            this.txtBillDateFrom.SelectionStart = 0;
            this.txtBillDateFrom.Size = new System.Drawing.Size(257, 20);
            this.txtBillDateFrom.TabIndex = 7;
            this.txtBillDateFrom.Text = "";
            this.txtBillDateFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            //
            // QueryFilterField4AllBill
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.extenderControl.SetIEColumnIndex(this, 0);
            this.extenderControl.SetIEColumnSpan(this, 1);
            this.extenderControl.SetIERowIndex(this, 0);
            this.Name = "QueryFilterField4AllBill";
            this.Size = new System.Drawing.Size(263, 222);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// 执行查询
        /// </summary>
        public void PerformFilterClick()
        {
            // Lets outside callers run the query as if btnSelect were pressed.
            base.PerformButtonClick(this.btnSelect);
        }
        /// <summary>
        /// 临时默认查询条件
        /// </summary>
        public override string CriterialFilterString
        {
            get
            {

                string appendCriterial = "";
                // Every clause gets " and " only when something is already in front of it. Picker
                // IDs are inserted unquoted, while typed text has each single quote doubled.
                if (this.txtCustomer.Value4DB != DBNull.Value && this.txtCustomer.Value4DB.ToString() != "")
                {
                    if (appendCriterial != "")
                        appendCriterial = appendCriterial + " and ";
                    appendCriterial = appendCriterial + "CustomerNCodeID=" + this.txtCustomer.Value4DB.ToString();
                }
                if (this.txtRegion.Value4DB != DBNull.Value && this.txtRegion.Value4DB.ToString() != "")
                {
                    if (appendCriterial != "")
                    {
                        appendCriterial = appendCriterial + " and ";
                    }
                    appendCriterial = appendCriterial + "RegionNCodeID=" + this.txtRegion.Value4DB.ToString();
                }
                if (this.txtDetailCoding.Value4DB != DBNull.Value && this.txtDetailCoding.Value4DB.ToString() != "")
                {
                    if (appendCriterial != "")
                    {
                        appendCriterial = appendCriterial + " and ";
                    }
                    // The production-number box matches CustomBrand anywhere in the text: O'Neil
                    // becomes CustomBrand like '%O''Neil%'.
                    appendCriterial = appendCriterial + "CustomBrand like '%" + this.txtDetailCoding.Value4DB.ToString().Replace("'", "''") + "%'";
                }
                if (this.txtInvoiceName.Value4DB != DBNull.Value && this.txtInvoiceName.Value4DB.ToString() != "")
                {
                    if (appendCriterial != "")
                    {
                        appendCriterial = appendCriterial + " and ";
                    }
                    appendCriterial = appendCriterial + "InvoiceName like '%" + this.txtInvoiceName.Value4DB.ToString().Replace("'", "''") + "%'";
                }
                // When the box is unchecked, the shared Filter4AllBill restriction is added;
                // checking it drops that restriction.
                if (!this.cbApproved.Checked)
                {
                    if (appendCriterial != "")
                    {
                        appendCriterial = appendCriterial + " and ";
                    }
                    appendCriterial = appendCriterial + QueryFilterString.Filter4AllBill;
                }
                if (this.txtBillDateFrom.Text != "")
                {
                    if (appendCriterial != "")
                        appendCriterial = appendCriterial + " and ";
                    appendCriterial = appendCriterial + "( BillDate >= '" + this.txtBillDateFrom.Text.Replace("'", "''") + "' )";
                }
                if (txtBillDateTo.Text != "")
                {

                    if (appendCriterial != "")
                        appendCriterial = appendCriterial + " and ";
                    DateTime tTBillCreateDate = DateTime.MinValue;
                    // The end date is made exclusive by adding one day and comparing with "<", so
                    // every time on the chosen last day still matches. Text that
                    // Convert.ToDateTime cannot parse throws out of the getter.
                    tTBillCreateDate = Convert.ToDateTime(txtBillDateTo.Text);
                    DateTime dateto = tTBillCreateDate.AddDays(1);
                    appendCriterial = appendCriterial + "(BillDate < '" + dateto.ToString("yyyy-MM-dd") + "' )";
                }
                if (ZalveZa.AppShop.ApplicationPermission.App_WebOrder)
                {
                    if (appendCriterial != "") appendCriterial = appendCriterial + " and ";
                    // isnull maps a missing WebOrderStatus to 2, so orders without a status pass
                    // this condition.
                    appendCriterial = appendCriterial + "( isnull(WebOrderStatus,2) = 2) ";
                }
                // The outer parentheses let callers join the fragment with other conditions. With
                // no conditions, the empty string is returned unwrapped.
                if (appendCriterial != "")
                    appendCriterial = "(" + appendCriterial + ")";
                return appendCriterial;
            }
        }
        /// <summary>
        /// Exposes cbApproved's checked state to the base class and its users, in both directions.
        /// </summary>
        public override bool TSCheckBox1
        {
            get
            {
                return this.cbApproved.Checked;
            }

            set
            {
                this.cbApproved.Checked = value;
            }
        }

        /// <summary>
        /// 重载清空查询条件,重置查询条件！
        /// </summary>
        public override void ClearFieldValue()
        {
            base.ClearFieldValue();
            // Pickers are cleared in both Text and Value4DB, because CriterialFilterString reads
            // Value4DB for them.
            this.txtCustomer.Text = "";
            this.txtCustomer.Value4DB = DBNull.Value;
            this.txtRegion.Text = "";
            this.txtRegion.Value4DB = DBNull.Value;
            this.txtDetailCoding.Text = "";
            this.txtInvoiceName.Text = "";
            this.txtBillDateFrom.Value4DB = null;
            this.txtBillDateTo.Value4DB = null;
            // Unchecking brings back the Filter4AllBill restriction on the next query.
            this.cbApproved.Checked = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
