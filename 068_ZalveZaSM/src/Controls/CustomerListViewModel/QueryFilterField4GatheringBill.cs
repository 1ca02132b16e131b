/*
 * Builds the filter panel for the gathering-bill list and turns its inputs into one SQL-style
 * condition string. The constructor wires prompt handlers that narrow the customer and region
 * pickers, and a checkbox handler that switches the two date fields between production-date and
 * shipping-date meaning. CriterialFilterString reads every field on demand, so its result always
 * reflects the current inputs; the detail-code field costs an extra view query each time it is
 * read. ClearFieldValue resets all fields and unchecks the box so the next read starts from the
 * default branch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.UIBase_Perm;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.AppShop;
using ZalveZa.UIControl;
using ZalveZa.Enums;


namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    public partial class QueryFilterField4GatheringBill : QueryFilterField
    {
        /// <summary>
        /// 快速查询
        /// </summary>
        public void PerformFilterClick()
        {
            // Routes through the base class's PerformButtonClick, so callers get the same effect
            // as pressing the quick-query button.
            this.PerformButtonClick(this.btnSelect);
        }

        /// <summary>
        /// 收款单-筛选窗体
        /// </summary>
        public QueryFilterField4GatheringBill()
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent because the controls do not exist
            // before it runs.
            this.cmbCustomer.PopupAddClicked += new System.ComponentModel.HandledEventHandler(this.OnCreateCustomerClicked);
            this.cmbCustomer.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(cmbCustomer_PromptBizObjCreated);
            this.cmbCustomer.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(cmbCustomer_PromptParmsNeed);
            this.cmbRegion.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(cmbRegion_PromptBizObjCreated);
            this.cbApproved.CheckedChanged += new EventHandler(checkedChanged);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        void OnCreateCustomerClicked(object sender, HandledEventArgs e)
        {
            try
            {
                // The add click is handed to the shared customer popup helper; marking it handled
                // stops the editor from running its own add behaviour.
                CustomerPopupHelper.DealPopupClick(sender, PopupClickType.AddClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                // Handlers in this class catch everything and pass it to DealWithError, so an
                // exception is not thrown back into the control that raised the event.
                ex.DealWithError();
            }
        }

        void cmbCustomer_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Restrictions apply only when customer data permission is switched on; otherwise
                // CriteriaCustomer is left as the editor set it.
                if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)
                {
                    string employeeIDs = "";
                    string customerIDs = "";
                    bool isAllCustomer = false;
                    bool isAllEmployee = false;
                    string criteria = string.Empty;
                    UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(UIBase_Perm.DataPermissionType.Query, out customerIDs, out isAllCustomer);
                    UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(out employeeIDs, out isAllEmployee);
                    // Each part is added only when the user is not allowed everything and the ID
                    // list is non-empty. For example, customer IDs "3,7" and employee IDs "12"
                    // give "NCodeItemID in (3,7) and  CustomerEmpNCodeID in (12)".
                    if (!isAllCustomer && customerIDs != "")
                    {
                        if (criteria != "")
                            criteria = "(" + criteria + ") and ";
                        criteria = criteria + "NCodeItemID in (" + customerIDs + ")";
                    }
                    if (!isAllEmployee && employeeIDs != "")
                    {
                        if (criteria != "")
                            criteria = criteria + " and ";
                        criteria = criteria + " CustomerEmpNCodeID in (" + employeeIDs + ")";
                    }
                    // If both parts were skipped the criteria stays empty and the prompt keeps its
                    // own default.
                    if (!string.IsNullOrWhiteSpace(criteria))
                        e.CriteriaCustomer = criteria;
                }
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }

        void cmbCustomer_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // Both page parameters are overwritten when present and added when absent. The
                // value "6" matches the NCodeClassID set on this editor at design time, and
                // TreeType is always "0".
                if (e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms["NCodeClassID"] = "6";
                }
                else
                {
                    e.PageParms.Add("NCodeClassID", "6");
                }
                if (e.PageParms.ContainsKey("TreeType"))
                {
                    e.PageParms["TreeType"] = "0";
                }
                else
                {
                    e.PageParms.Add("TreeType", "0");
                }
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }

        }

        void cmbRegion_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Region prompts list only leaf entries, so a parent grouping cannot be chosen.
                e.CriteriaCustomer = "fTVNCodeIsLeaf=1";
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }

        }

        void checkedChanged(object sender, EventArgs e)
        {
            try
            {
                // With the box checked, both dates become required and show shipping-date
                // captions. Unchecked, they are optional and show production-date captions.
                bool canBeEmpty = !this.cbApproved.Checked;
                this.txtBillDateTo.CanBeEmpty = canBeEmpty;
                this.txtBillDateFrom.CanBeEmpty = canBeEmpty;
                if (this.cbApproved.Checked)
                {
                    this.txtBillDateFrom.Caption = "允许发货日期由";
                    this.txtBillDateTo.Caption = "允许发货日期至";
                    // Checking the box pre-fills a range from ten days ago to today, in the
                    // current culture's short date format. CriterialFilterString later parses the
                    // To value with Convert.ToDateTime, which reads the same format.
                    this.txtBillDateTo.Text = DateTime.Now.ToShortDateString();
                    this.txtBillDateFrom.Text = DateTime.Now.AddDays(-10).ToShortDateString();
                }
                else
                {
                    this.txtBillDateFrom.Caption = "允许生产日期由";
                    this.txtBillDateTo.Caption = "允许生产日期至";
                    // Unchecking clears both dates, so no date condition is applied until the user
                    // enters one.
                    this.txtBillDateFrom.Text = "";
                    this.txtBillDateTo.Text = "";
                }
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }

        /// <summary>
        /// 控件显示变化
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Integer division splits the panel evenly and drops any remainder. At the design size
            // of 263×251 with 8 rows and 2 columns, every row gets 31 and each column 131, leaving
            // 3 pixels of height unused. Each style keeps the SizeType set at design time; only
            // its value is replaced.
            int rowHeight = this.tableLayoutPanel1.Height / this.tableLayoutPanel1.RowCount;
            int columnWidth = this.tableLayoutPanel1.Width / this.tableLayoutPanel1.ColumnCount;
            for (int t = 0; t < this.tableLayoutPanel1.RowCount; t++)
            {
                this.tableLayoutPanel1.RowStyles[t].Height = rowHeight;
            }
            for (int t = 0; t < this.tableLayoutPanel1.ColumnCount; t++)
            {
                this.tableLayoutPanel1.ColumnStyles[t].Width = columnWidth;
            }
        }
        /// <summary>
        /// 设置筛选窗体的字符串
        /// </summary>
        public override string CriterialFilterString
        {
            get
            {
                string strFilter = "";

                // Every field test rejects null, DBNull and empty text, so an untouched editor
                // adds nothing. Customer and region IDs are appended as bare numbers.
                if (null != this.cmbCustomer.Value4DB && DBNull.Value != this.cmbCustomer.Value4DB && this.cmbCustomer.Value4DB.ToString() != "")
                {
                    strFilter = strFilter + (string.IsNullOrEmpty(strFilter) ? "" : " and ") + "CustomerNCodeID=" + this.cmbCustomer.Value4DB.ToString();
                }
                if (null != cmbRegion.Value4DB && cmbRegion.Value4DB != DBNull.Value && cmbRegion.Value4DB.ToString() != "")
                {
                    strFilter = strFilter + (string.IsNullOrEmpty(strFilter) ? "" : " and ") + "RegionNCodeID=" + cmbRegion.Value4DB.ToString();
                }

                if (null != this.txtDetailCoding.Value4DB && DBNull.Value != this.txtDetailCoding.Value4DB && this.txtDetailCoding.Value4DB.ToString() != "")
                {
                    string tempstring = "";

                    // The detail code is matched against CustomBrand with a LIKE search, quotes
                    // are doubled, and the matching InvoiceNo values are joined with commas. These
                    // values go into the IN list without quotes.
                    IEnumerator en = ((DataView)ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceNo", "CustomBrand like '%" + txtDetailCoding.Value4DB.ToString().Replace("'", "''") + "%'")).GetEnumerator();
                    while (en.MoveNext())
                    {
                        DataRowView drv = (DataRowView)en.Current;
                        if (tempstring != "")
                        {
                            tempstring = tempstring + ",";
                        }
                        tempstring = tempstring + drv["InvoiceNo"].ToString();
                    }

                    if (tempstring != "")
                    {
                        strFilter = strFilter + (string.IsNullOrEmpty(strFilter) ? "" : " and ") + "InvoiceNo in (" + tempstring + ")";
                    }
                    else
                    {
                        // When no InvoiceNo matches, "0=1" is appended. The whole filter then
                        // matches nothing, instead of the detail-code field being ignored.
                        strFilter = strFilter + (string.IsNullOrEmpty(strFilter) ? "" : " and ") + "0=1";
                    }
                }

                if (null != this.txtInvoiceName.Value4DB && DBNull.Value != this.txtInvoiceName.Value4DB && this.txtInvoiceName.Value4DB.ToString() != "")
                {
                    if (!"".Equals(strFilter))
                        strFilter = strFilter + " and ";
                    // The order-number field becomes a contains-style LIKE on InvoiceName, with
                    // single quotes doubled.
                    strFilter = strFilter + "InvoiceName like '%" + this.txtInvoiceName.Value4DB.ToString().Replace("'", "''") + "%'";
                }

                // The checked branch adds one parenthesised OR of two cases. The first is
                // production allowed, fully gathered (status 2) and shipping allowed, bounded by
                // AllowOutStockTime. The second is bill class 224 with invoice amount equal to
                // received amount, bounded by ApproveTime. The same date range applies to both
                // cases.
                if (this.cbApproved.Checked)
                {
                    if (!"".Equals(strFilter))
                        strFilter = strFilter + " and ";
                    strFilter = strFilter + "(";
                    strFilter = strFilter + "( IsAllowProduce <> 0 and (GatheringStatus = 2 and IsAllowOutStock <> 0))";

                    if (this.txtBillDateFrom.Text != "")
                    {
                        if (!"".Equals(strFilter))
                            strFilter = strFilter + " and ";
                        strFilter = strFilter + "( AllowOutStockTime >= '" + this.txtBillDateFrom.Text.Replace("'", "''") + "' )";
                    }
                    if (this.txtBillDateTo.Text != "")
                    {
                        // The To date is made exclusive of the following day: for a To date of day
                        // D the condition is "< D+1" in yyyy-MM-dd, so records at any time on D
                        // are included.
                        DateTime toDate = Convert.ToDateTime(this.txtBillDateTo.Text);
                        DateTime dd = toDate.AddDays(1);
                        if (!"".Equals(strFilter))
                            strFilter = strFilter + " and ";
                        strFilter = strFilter + "(AllowOutStockTime < '" + dd.ToString("yyyy-MM-dd") + "' )";
                    }

                    if (!"".Equals(strFilter))
                        strFilter = strFilter + " or ";
                    strFilter = strFilter + " (BDBillClassID=224 and OriginalInvoiceAmount = OriginalReceivedAmount  ";

                    if (this.txtBillDateFrom.Text != "")
                    {
                        if (!"".Equals(strFilter))
                            strFilter = strFilter + " and ";
                        strFilter = strFilter + "( ApproveTime >= '" + this.txtBillDateFrom.Text.Replace("'", "''") + "' )";
                    }
                    if (this.txtBillDateTo.Text != "")
                    {
                        DateTime toDate = Convert.ToDateTime(this.txtBillDateTo.Text);
                        DateTime dd = toDate.AddDays(1);
                        if (!"".Equals(strFilter))
                            strFilter = strFilter + " and ";
                        strFilter = strFilter + "(ApproveTime < '" + dd.ToString("yyyy-MM-dd") + "' )";
                    }
                    // The first parenthesis closes the bill-class-224 case and the second closes
                    // the group opened before the first case, keeping the OR inside it.
                    strFilter = strFilter + ")";
                    strFilter = strFilter + ")";
                }
                else
                {
                    // Without the checkbox, the shared gathering-bill filter is always added and
                    // the dates bound AllowProduceTime, using the same exclusive next-day upper
                    // bound.
                    strFilter = strFilter + (string.IsNullOrEmpty(strFilter) ? "" : " and ") + QueryFilterString.Filter4GatheringBill;

                    if (this.txtBillDateFrom.Text != "")
                    {
                        if (!"".Equals(strFilter))
                            strFilter = strFilter + " and ";
                        strFilter = strFilter + "( AllowProduceTime >= '" + this.txtBillDateFrom.Text.Replace("'", "''") + "' )";
                    }

                    if (this.txtBillDateTo.Text != "")
                    {
                        DateTime toDate = Convert.ToDateTime(this.txtBillDateTo.Text);
                        DateTime dd = toDate.AddDays(1);
                        if (!"".Equals(strFilter))
                            strFilter = strFilter + " and ";
                        strFilter = strFilter + "(AllowProduceTime < '" + dd.ToString("yyyy-MM-dd") + "' )";
                    }
                }

                if (ZalveZa.AppShop.ApplicationPermission.App_WebOrder)
                {
                    // isnull maps a missing WebOrderStatus to 2, so rows with no web-order status
                    // pass when the web-order feature is on.
                    strFilter = strFilter + (string.IsNullOrEmpty(strFilter) ? "" : " and ") + "( isnull(WebOrderStatus,2) = 2) ";
                }
                if (!"".Equals(strFilter))
                {
                    // The final wrapping keeps the inner and/or terms together as one unit when a
                    // caller joins this string with other conditions.
                    strFilter = "(" + strFilter + ")";
                }
                return strFilter;
            }
        }

        /// <summary>
        /// 只显示已确认记录
        /// </summary>
        public override bool TSCheckBox1
        {
            get
            {
                // The base class reads and sets the approved checkbox through this property;
                // setting it goes through the same CheckedChanged wiring as a user click.
                return this.cbApproved.Checked;
            }
            set
            {
                this.cbApproved.Checked = value;
            }
        }

        /// <summary>
        /// 清空所有控件值
        /// </summary>
        public override void ClearFieldValue()
        {
            base.ClearFieldValue();
            // Both the display text and Value4DB are reset on the pickers, because the filter
            // reads Value4DB and text alone would leave the old ID in effect.
            this.cmbCustomer.Text = "";
            this.cmbCustomer.Value4DB = System.DBNull.Value;
            this.cmbRegion.Text = "";
            this.cmbRegion.Value4DB = System.DBNull.Value;
            this.txtDetailCoding.Text = "";
            this.txtInvoiceName.Text = "";
            this.txtBillDateFrom.Value4DB = null;
            this.txtBillDateTo.Value4DB = null;
            // Unchecking last puts the filter back on the default branch for the next read.
            this.cbApproved.Checked = false;
        }
    }
}
