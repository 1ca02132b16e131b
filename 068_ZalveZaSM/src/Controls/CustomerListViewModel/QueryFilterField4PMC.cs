/*
 * Builds a filter panel whose editors, on each read of CriterialFilterString, are turned into one
 * parenthesised WHERE-style fragment of AND-joined clauses. The approved checkbox is shared state:
 * its handler switches the date editors between required recent defaults and optional blanks, and
 * the getter reads it to pick which time column the date range filters and which fixed clauses are
 * added. Prompt handlers narrow what the customer and region lookups offer, partly from the user's
 * data permissions. ClearFieldValue resets every input, and OnSizeChanged re-spreads the table
 * rows and columns whenever the control is resized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.Controls;
using ZalveZa.Enums;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using PageCommonClient = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    /// <summary>
    /// Filter panel that exposes its state to callers through CriterialFilterString, TSCheckBox1,
    /// PerformFilterClick and ClearFieldValue.
    /// </summary>
    public class QueryFilterField4PMC : QueryFilterField
    {
        /// <summary>
        /// Container passed to iExtenderControl1 when it is created, so Dispose releases the
        /// extender along with it.
        /// </summary>
        private IContainer components;

        private IExtenderControl iExtenderControl1;

        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Lookup editor whose Value4DB feeds the CustomerNCodeID clause of the filter.
        /// </summary>
        private ITSEditorNew txtCustomer;

        /// <summary>
        /// Lookup editor whose Value4DB feeds the RegionNCodeID clause of the filter.
        /// </summary>
        private ITSEditorNew txtRegion;

        /// <summary>
        /// Start of the date range; which column it filters depends on cbApproved.
        /// </summary>
        public TSEditor txtBillDateFrom;

        public TSEditor txtBillDateTo;

        public TSCheckBox cbApproved;

        public Button btnSelect;

        public Button btnShowAll;

        /// <summary>
        /// Its text is not filtered on directly; it is first resolved to a list of InvoiceNo values
        /// by a view query.
        /// </summary>
        public TSEditor txtDetailCoding;

        public TSEditor txtInvoiceName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TSEditor1_PopupAddClicked(object sender, HandledEventArgs e)
        {
            try
            {
                CustomerPopupHelper.DealPopupClick(sender, PopupClickType.AddClick);
                e.Handled = true;
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtRegion_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            string empNCodeID6 = default(string);
            bool limtDataByCustomer = default(bool);
            bool limtDataByEmp = default(bool);
            try
            {
                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    string customerEmpNCodeID = "";
                    string cdp = string.Empty;
                    // Customer permission: fills the ID list used for the NCodeItemID clause and
                    // the flag that suppresses it.
                    ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.GetByOPCustomer, out empNCodeID6, out limtDataByCustomer);
                    EmployeeDataPermission.CDP4EmployeeData_Get(out customerEmpNCodeID, out limtDataByEmp);
                    if (!limtDataByCustomer && empNCodeID6 != "")
                    {
                        if (cdp != "")
                        {
                            cdp = "(" + cdp + ") and ";
                        }
                        cdp = cdp + "NCodeItemID in (" + empNCodeID6 + ")";
                    }
                    if (!limtDataByEmp && customerEmpNCodeID != "")
                    {
                        if (cdp != "")
                        {
                            cdp = cdp + " and ";
                        }
                        cdp = cdp + " CustomerEmpNCodeID in (" + customerEmpNCodeID + ")";
                    }
                    if (!string.IsNullOrWhiteSpace(cdp))
                    {
                        e.CriteriaCustomer = cdp;
                    }
                }
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ITSEditor1_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                Dictionary<string, string> pageParms = (Dictionary<string, string>)e.PageParms;
                if (pageParms.ContainsKey("NCodeClassID"))
                {
                    pageParms["NCodeClassID"] = "6";
                }
                else
                {
                    pageParms.Add("NCodeClassID", "6");
                }
                if (pageParms.ContainsKey("TreeType"))
                {
                    pageParms["TreeType"] = "0";
                }
                else
                {
                    pageParms.Add("TreeType", "0");
                }
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtCustomer_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Restricts the customer lookup to rows with fTVNCodeIsLeaf=1.
                e.CriteriaCustomer = "fTVNCodeIsLeaf=1";
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbApproved_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool canBeEmpty = !cbApproved.Checked;
                txtBillDateTo.CanBeEmpty = canBeEmpty;
                txtBillDateFrom.CanBeEmpty = canBeEmpty;
                if (cbApproved.Checked)
                {
                    txtBillDateFrom.Caption = "允许生产日期由";
                    txtBillDateTo.Caption = "允许生产日期至";
                    // Defaults are written as short date strings, which CriterialFilterString
                    // later reads back through Text.
                    txtBillDateTo.Text = DateTime.Now.ToShortDateString();
                    txtBillDateFrom.Text = DateTime.Now.AddDays(-10.0).ToShortDateString();
                }
                else
                {
                    txtBillDateFrom.Caption = "确认日期 由";
                    txtBillDateTo.Caption = "确认日期 至";
                    txtBillDateFrom.Text = "";
                    txtBillDateTo.Text = "";
                }
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PerformFilterClick()
        {
            PerformButtonClick(btnSelect);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            int height = this.tableLayoutPanel1.Height;
            int width = this.tableLayoutPanel1.Width;
            int rowHeight = height / this.tableLayoutPanel1.RowCount;
            int columnWidth = width / this.tableLayoutPanel1.ColumnCount;
            int rowCount = this.tableLayoutPanel1.RowCount;
            for (int i = 0; i < rowCount; i++)
            {
                this.tableLayoutPanel1.RowStyles[i].Height = rowHeight;
            }
            int columnCount = this.tableLayoutPanel1.ColumnCount;
            for (int j = 0; j < columnCount; j++)
            {
                this.tableLayoutPanel1.ColumnStyles[j].Width = columnWidth;
            }
        }

        public override string CriterialFilterString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string cf = "";
                // DBNull and empty values both count as no input, so that clause is skipped.
                if (this.txtCustomer.Value4DB != DBNull.Value && this.txtCustomer.Value4DB.ToString() != "")
                {
                    if (cf != "")
                    {
                        cf += " and ";
                    }
                    cf = cf + "CustomerNCodeID=" + this.txtCustomer.Value4DB.ToString();
                }
                if (this.txtRegion.Value4DB != DBNull.Value && this.txtRegion.Value4DB.ToString() != "")
                {
                    if (cf != "")
                    {
                        cf += " and ";
                    }
                    cf = cf + "RegionNCodeID=" + this.txtRegion.Value4DB.ToString();
                }
                if (this.txtDetailCoding.Value4DB != DBNull.Value && this.txtDetailCoding.Value4DB.ToString() != "")
                {
                    string invoiceNOs = "";
                    // Collects the InvoiceNo of every view row whose CustomBrand contains the
                    // typed text, joined with commas. Quotes in the input are doubled by
                    // EscapeSqlText.
                    DataView dataView = (DataView)PageCommonClient.ExecuteViewQuery(1000000, "InvoiceNo", "CustomBrand like '%" + EscapeSqlText(this.txtDetailCoding.Value4DB.ToString()) + "%'");
                    foreach (DataRowView dataRowView in dataView)
                    {
                        if (invoiceNOs != "")
                        {
                            invoiceNOs += ",";
                        }
                        invoiceNOs += dataRowView["InvoiceNo"].ToString();
                    }
                    if (invoiceNOs == "")
                    {
                        if (cf != "")
                        {
                            cf += " and ";
                        }
                        // No matching invoice gives the always-false 0=1, so the whole filter
                        // matches nothing rather than ignoring the field.
                        cf += "0=1";
                    }
                    else
                    {
                        if (cf != "")
                        {
                            cf += " and ";
                        }
                        cf = cf + "InvoiceNo in (" + invoiceNOs + ")";
                    }
                }
                if (this.txtInvoiceName.Value4DB != DBNull.Value && this.txtInvoiceName.Value4DB.ToString() != "")
                {
                    if (cf != "")
                    {
                        cf += " and ";
                    }
                    cf = cf + "InvoiceName like '%" + EscapeSqlText(this.txtInvoiceName.Value4DB.ToString()) + "%'";
                }
                // Checked mode filters on both IsAllowProduce flags and AllowProduceTime2;
                // unchecked mode uses Filter4PMCBill and ApproveTime.
                if (this.cbApproved.Checked)
                {
                    if (cf != "")
                    {
                        cf += " and ";
                    }
                    cf += "(  IsAllowProduce2 = 1 and IsAllowProduce = 1)";
                    if (this.txtBillDateFrom.Text != "")
                    {
                        if (cf != "")
                        {
                            cf += " and ";
                        }
                        cf = cf + "( AllowProduceTime2 >= '" + EscapeSqlText(this.txtBillDateFrom.Text) + "' )";
                    }
                    if (this.txtBillDateTo.Text != "")
                    {
                        DateTime time = Convert.ToDateTime(this.txtBillDateTo.Text);
                        // The end date is made exclusive by adding one day and using <, so every
                        // time on the chosen day is included: an end date D becomes
                        // AllowProduceTime2 < D+1, formatted yyyy-MM-dd.
                        DateTime d = time.AddDays(1.0);
                        if (cf != "")
                        {
                            cf += " and ";
                        }
                        cf = cf + "(AllowProduceTime2 < '" + d.ToString("yyyy-MM-dd") + "' )";
                    }
                    if (cf != "")
                    {
                        cf += " and ";
                    }
                    cf += " isnull(ProduceMode,0)<>1";
                }
                else
                {
                    if (cf != "")
                    {
                        cf += " and ";
                    }
                    cf += QueryFilterString.Filter4PMCBill;
                    if (this.txtBillDateFrom.Text != "")
                    {
                        if (cf != "")
                        {
                            cf += " and ";
                        }
                        cf = cf + "( ApproveTime >= '" + EscapeSqlText(this.txtBillDateFrom.Text) + "' )";
                    }
                    if (this.txtBillDateTo.Text != "")
                    {
                        // Same end-of-day handling as the checked branch, applied to ApproveTime.
                        DateTime time = Convert.ToDateTime(this.txtBillDateTo.Text);
                        DateTime dateTimeTo = time.AddDays(1.0);
                        if (cf != "")
                        {
                            cf += " and ";
                        }
                        cf = cf + "(ApproveTime < '" + dateTimeTo.ToString("yyyy-MM-dd") + "' )";
                    }
                }
                // When the web-order permission is on, rows with a null WebOrderStatus are treated
                // as 2 and so pass.
                if (ApplicationPermission.App_WebOrder)
                {
                    if (cf != "")
                    {
                        cf += " and ";
                    }
                    cf += "( isnull(WebOrderStatus,2) = 2) ";
                }
                if (cf != "")
                {
                    // Wrapping the whole fragment keeps its and-chain grouped if a caller combines
                    // it with other conditions.
                    cf = "(" + cf + ")";
                }
                return cf;
            }
        }

        private static string EscapeSqlText(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace("'", "''");
        }

        public override bool TSCheckBox1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.cbApproved.Checked;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.cbApproved.Checked = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ClearFieldValue()
        {
            base.ClearFieldValue();
            this.txtCustomer.Text = "";
            this.txtCustomer.Value4DB = DBNull.Value;
            this.txtRegion.Text = "";
            this.txtRegion.Value4DB = DBNull.Value;
            this.txtDetailCoding.Text = "";
            this.txtInvoiceName.Text = "";
            this.txtBillDateFrom.Value4DB = null;
            this.txtBillDateTo.Value4DB = null;
            this.cbApproved.Checked = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the editors and places them in an 8-row, 2-column table: five single-field rows,
        /// the two dates, the checkbox, then the two buttons side by side in row 7. Layout is
        /// suspended while it is built. No event handlers are attached here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.btnSelect = new Button();
            this.btnShowAll = new Button();
            this.cbApproved = new TSCheckBox();
            this.txtCustomer = new ITSEditorNew();
            this.txtRegion = new ITSEditorNew();
            this.txtBillDateFrom = new TSEditor();
            this.txtBillDateTo = new TSEditor();
            this.iExtenderControl1 = new IExtenderControl(this.components);
            this.txtDetailCoding = new TSEditor();
            this.txtInvoiceName = new TSEditor();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel1.Controls.Add(this.txtInvoiceName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtDetailCoding, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnSelect, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.btnShowAll, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbApproved, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtCustomer, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtRegion, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateFrom, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateTo, 0, 5);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.iExtenderControl1.SetIEColumnIndex(this.tableLayoutPanel1, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.tableLayoutPanel1, 1);
            this.iExtenderControl1.SetIERowIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 45.45454f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 54.54546f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 37f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 34f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 45f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tableLayoutPanel1.Size = new Size(263, 261);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // btnSelect
            // 
            this.iExtenderControl1.SetIEColumnIndex(this.btnSelect, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.btnSelect, 1);
            this.iExtenderControl1.SetIERowIndex(this.btnSelect, 0);
            this.btnSelect.Location = new Point(10, 218);
            this.btnSelect.Margin = new Padding(10, 3, 3, 3);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new Size(75, 23);
            this.btnSelect.TabIndex = 15;
            this.btnSelect.Text = "快速查询";
            this.btnSelect.UseVisualStyleBackColor = true;
            // 
            // btnShowAll
            // 
            this.iExtenderControl1.SetIEColumnIndex(this.btnShowAll, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.btnShowAll, 1);
            this.iExtenderControl1.SetIERowIndex(this.btnShowAll, 0);
            this.btnShowAll.Location = new Point(134, 218);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new Size(75, 23);
            this.btnShowAll.TabIndex = 16;
            this.btnShowAll.Text = "显示全部";
            this.btnShowAll.UseVisualStyleBackColor = true;
            // 
            // cbApproved
            // 
            this.cbApproved.Caption = "只显示已允许生产单据";
            this.cbApproved.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbApproved.CaptionValidation = "";
            this.cbApproved.Checked = false;
            this.tableLayoutPanel1.SetColumnSpan(this.cbApproved, 2);
            this.cbApproved.Dock = DockStyle.Bottom;
            this.iExtenderControl1.SetIEColumnIndex(this.cbApproved, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.cbApproved, 1);
            this.iExtenderControl1.SetIERowIndex(this.cbApproved, 0);
            this.cbApproved.ImeMode = ImeMode.NoControl;
            this.cbApproved.Location = new Point(3, 190);
            this.cbApproved.Name = "cbApproved";
            this.cbApproved.ReadOnly = false;
            this.cbApproved.Size = new Size(257, 22);
            this.cbApproved.TabIndex = 10;
            this.cbApproved.Text = "只显示已确认单据(灰字)";
            this.cbApproved.Value4DB = 0;
            // 
            // txtCustomer
            // 
            this.txtCustomer.CaculateCanEdit = false;
            this.txtCustomer.CanBeEmpty = true;
            this.txtCustomer.Caption = "客    户";
            this.txtCustomer.CaptionForeColor = System.Drawing.Color.Black;
            this.txtCustomer.CodeColumnName = "NCode";
            this.tableLayoutPanel1.SetColumnSpan(this.txtCustomer, 2);
            this.txtCustomer.Dock = DockStyle.Bottom;
            this.txtCustomer.fTVNCodeClassID = 6;
            this.txtCustomer.IDColumnName = "NCodeItemID";
            this.iExtenderControl1.SetIEColumnIndex(this.txtCustomer, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtCustomer, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtCustomer, 0);
            this.txtCustomer.IncludeNCodeForbidden = false;
            this.txtCustomer.Location = new Point(3, 3);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.NCodeClassID = 6;
            this.txtCustomer.PopupManageButtonVisible = true;
            this.txtCustomer.PromptBizObjID = 10003;
            this.txtCustomer.PromptButtonType = enPromptButtonType.Prompt;
            this.txtCustomer.ResetInputPromptDataNextTime = false;
            this.txtCustomer.SelectionStart = 0;
            this.txtCustomer.ShowImageBox = false;
            this.txtCustomer.Size = new Size(257, 18);
            this.txtCustomer.TabIndex = 1;
            this.txtCustomer.Text = "";
            this.txtCustomer.TextColumnName = "NCodeName";
            this.txtCustomer.TSEditorStyle = ZalveZa.Enums.EditorStyle.DropDownList;
            this.txtCustomer.TSValueType = enTSTextBoxValueType.String;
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
            this.txtRegion.Dock = DockStyle.Bottom;
            this.txtRegion.fTVNCodeClassID = 1005;
            this.txtRegion.IDColumnName = "fTVItemID";
            this.iExtenderControl1.SetIEColumnIndex(this.txtRegion, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtRegion, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtRegion, 0);
            this.txtRegion.IncludeNCodeForbidden = false;
            this.txtRegion.Location = new Point(3, 32);
            this.txtRegion.Name = "txtRegion";
            this.txtRegion.NCodeClassID = 0;
            this.txtRegion.PopupManageButtonVisible = true;
            this.txtRegion.PromptBizObjID = 10015;
            this.txtRegion.PromptButtonType = enPromptButtonType.Prompt;
            this.txtRegion.ResetInputPromptDataNextTime = false;
            this.txtRegion.SelectionStart = 0;
            this.txtRegion.ShowImageBox = false;
            this.txtRegion.Size = new Size(257, 18);
            this.txtRegion.TabIndex = 5;
            this.txtRegion.Text = "";
            this.txtRegion.TextColumnName = "fTVItemName";
            this.txtRegion.TSEditorStyle = ZalveZa.Enums.EditorStyle.DropDownList;
            this.txtRegion.TSValueType = enTSTextBoxValueType.String;
            this.txtRegion.WordWrap = true;
            // 
            // txtBillDateFrom
            // 
            this.txtBillDateFrom.CanBeEmpty = true;
            this.txtBillDateFrom.Caption = "确认日期 由";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateFrom, 2);
            this.txtBillDateFrom.Dock = DockStyle.Bottom;
            this.txtBillDateFrom.FormatString = "yyyy-MM-dd";
            this.iExtenderControl1.SetIEColumnIndex(this.txtBillDateFrom, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtBillDateFrom, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtBillDateFrom, 0);
            this.txtBillDateFrom.IncludeNCodeForbidden = false;
            this.txtBillDateFrom.Location = new Point(3, 121);
            this.txtBillDateFrom.Name = "txtBillDateFrom";
            this.txtBillDateFrom.NCodeClassID = 0;
            this.txtBillDateFrom.PromptBizObjID = 0;
            this.txtBillDateFrom.ResetInputPromptDataNextTime = false;
            this.txtBillDateFrom.SelectionStart = 0;
            this.txtBillDateFrom.ShowImageBox = false;
            this.txtBillDateFrom.Size = new Size(257, 20);
            this.txtBillDateFrom.TabIndex = 7;
            this.txtBillDateFrom.Text = "";
            this.txtBillDateFrom.TSValueType = enTSTextBoxValueType.Date;
            this.txtBillDateFrom.WordWrap = true;
            // 
            // txtBillDateTo
            // 
            this.txtBillDateTo.CanBeEmpty = true;
            this.txtBillDateTo.Caption = "确认日期 至";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateTo, 2);
            this.txtBillDateTo.Dock = DockStyle.Bottom;
            this.txtBillDateTo.FormatString = "yyyy-MM-dd";
            this.iExtenderControl1.SetIEColumnIndex(this.txtBillDateTo, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtBillDateTo, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtBillDateTo, 0);
            this.txtBillDateTo.IncludeNCodeForbidden = false;
            this.txtBillDateTo.Location = new Point(3, 155);
            this.txtBillDateTo.Name = "txtBillDateTo";
            this.txtBillDateTo.NCodeClassID = 0;
            this.txtBillDateTo.PromptBizObjID = 0;
            this.txtBillDateTo.ResetInputPromptDataNextTime = false;
            this.txtBillDateTo.SelectionStart = 0;
            this.txtBillDateTo.ShowImageBox = false;
            this.txtBillDateTo.Size = new Size(257, 23);
            this.txtBillDateTo.TabIndex = 8;
            this.txtBillDateTo.Text = "";
            this.txtBillDateTo.TSValueType = enTSTextBoxValueType.Date;
            this.txtBillDateTo.WordWrap = true;
            // 
            // txtDetailCoding
            // 
            this.txtDetailCoding.CanBeEmpty = true;
            this.txtDetailCoding.Caption = "生产单号";
            this.txtDetailCoding.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.tableLayoutPanel1.SetColumnSpan(this.txtDetailCoding, 2);
            this.txtDetailCoding.Dock = DockStyle.Bottom;
            this.txtDetailCoding.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtDetailCoding.FormatString = "";
            this.iExtenderControl1.SetIEColumnIndex(this.txtDetailCoding, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtDetailCoding, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtDetailCoding, 0);
            this.txtDetailCoding.IncludeNCodeForbidden = false;
            this.txtDetailCoding.Location = new Point(3, 90);
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NCodeClassID = 0;
            this.txtDetailCoding.PromptBizObjID = 0;
            this.txtDetailCoding.ResetInputPromptDataNextTime = false;
            this.txtDetailCoding.SelectionStart = 0;
            this.txtDetailCoding.ShowImageBox = false;
            this.txtDetailCoding.Size = new Size(257, 22);
            this.txtDetailCoding.TabIndex = 26;
            this.txtDetailCoding.Text = "";
            this.txtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtDetailCoding.WordWrap = true;
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.CanBeEmpty = true;
            this.txtInvoiceName.Caption = "订单编号";
            this.txtInvoiceName.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.tableLayoutPanel1.SetColumnSpan(this.txtInvoiceName, 2);
            this.txtInvoiceName.Dock = DockStyle.Bottom;
            this.txtInvoiceName.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtInvoiceName.FormatString = "";
            this.iExtenderControl1.SetIEColumnIndex(this.txtInvoiceName, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtInvoiceName, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtInvoiceName, 0);
            this.txtInvoiceName.IncludeNCodeForbidden = false;
            this.txtInvoiceName.Location = new Point(3, 61);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PromptBizObjID = 0;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.ShowImageBox = false;
            this.txtInvoiceName.Size = new Size(257, 21);
            this.txtInvoiceName.TabIndex = 27;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtInvoiceName.WordWrap = true;
            // 
            // QueryFilterField4PMC
            // 
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.iExtenderControl1.SetIEColumnIndex(this, 0);
            this.iExtenderControl1.SetIEColumnSpan(this, 1);
            this.iExtenderControl1.SetIERowIndex(this, 0);
            this.Name = "QueryFilterField4SubscriptionBill";
            this.Size = new Size(263, 261);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
