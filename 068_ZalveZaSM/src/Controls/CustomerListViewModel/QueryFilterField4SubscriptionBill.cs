/*
 * Turns the query panel's inputs into a filter string for subscription bills. The constructor
 * builds the layout and wires handlers to the controls. The customer and region lookup editors get
 * handlers that narrow their popups. The checkbox handler switches the two date fields between
 * confirm dates and allow-produce dates. CriterialFilterString reads the input controls and joins
 * each non-empty condition with " and ". ClearFieldValue resets the same controls, and TSCheckBox1
 * exposes the checkbox to the base QueryFilterField.
 */
using System;
using System.ComponentModel;
using System.Data;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.AppShop;
using System.Security.Policy;
using System.Windows.Forms;
using ZalveZa.UIBase_Perm;
using ZalveZa.Controls;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    public partial class QueryFilterField4SubscriptionBill : QueryFilterField
    {
        // The constructor (lost), as its sibling QueryFilterField4ApproveBill's: the layout, the handlers of this file
        // wired to their controls, the search button, and the panel's height.
        public QueryFilterField4SubscriptionBill()
        {
            // This has to run first, because every handler below attaches to a control that
            // InitializeComponent creates.
            InitializeComponent();

            this.txtCustomer.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(this.txtCustomer_PromptParmsNeed);
            this.txtCustomer.PopupAddClicked += new System.ComponentModel.HandledEventHandler(this.Editor_PopupAddClicked);
            this.txtCustomer.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(this.txtCustomer_PromptBizObjCreated);
            this.txtRegion.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(this.txtRegion_PromptBizObjCreated);
            this.cbApproved.CheckedChanged += new System.EventHandler(this.cbApproved_CheckedChanged);

            // Hands btnSelect to the base class; PerformFilterClick later passes the same button
            // to PerformButtonClick.
            SetButton(btnSelect);
            // Matches the control to the table's designed height (261), so the panel has no blank
            // space below the buttons.
            this.Height = this.tableLayoutPanel1.Height;
        }

        #region Control Event

        private void Editor_PopupAddClicked(object sender, HandledEventArgs e)
        {
            try
            {
                CustomerPopupHelper.DealPopupClick(sender, PopupClickType.AddClick);
                // Handled is set only after the helper returns, so a helper that throws leaves the
                // event unhandled and the error goes to DealWithError.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Narrows the customer prompt to the customers and employees the current user may query,
        /// and only when the customer-data-permission feature is on. For example, customerIDs "3,7"
        /// and employeeIDs "12", both not "all", give "NCodeItemID in (3,7) and  CustomerEmpNCodeID
        /// in (12)".
        /// </summary>
        private void txtCustomer_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)
                {
                    string employeeIDs = "";
                    string criteria = string.Empty;
                    string customerIDs = null;
                    bool allCustomers = false;
                    bool allEmployees = false;

                    CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.Query, out customerIDs, out allCustomers);
                    EmployeeDataPermission.CDP4EmployeeData_Get(out employeeIDs, out allEmployees);

                    if (!allCustomers && customerIDs != "")
                    {
                        if (criteria != "")
                            criteria = "(" + criteria + ") and ";
                        criteria = criteria + "NCodeItemID in (" + customerIDs + ")";
                    }

                    if (!allEmployees && employeeIDs != "")
                    {
                        if (criteria != "")
                            criteria = criteria + " and ";
                        criteria = criteria + " CustomerEmpNCodeID in (" + employeeIDs + ")";
                    }

                    // When both permission lists are unrestricted, criteria stays empty and the
                    // prompt's existing CriteriaCustomer is left untouched.
                    if (!string.IsNullOrWhiteSpace(criteria))
                        e.CriteriaCustomer = criteria;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Forces NCodeClassID to "6" and TreeType to "0", overwriting any values already in
        /// PageParms. The 6 matches the NCodeClassID the designer gives txtCustomer.
        /// </summary>
        private void txtCustomer_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                if (e.PageParms.ContainsKey("NCodeClassID"))
                    e.PageParms["NCodeClassID"] = "6";
                else
                    e.PageParms.Add("NCodeClassID", "6");

                if (e.PageParms.ContainsKey("TreeType"))
                    e.PageParms["TreeType"] = "0";
                else
                    e.PageParms.Add("TreeType", "0");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void txtRegion_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Limits the region prompt to rows with fTVNCodeIsLeaf=1.
                e.CriteriaCustomer = "fTVNCodeIsLeaf=1";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void cbApproved_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The date range is required while only allow-produce bills are shown, and
                // optional otherwise.
                txtBillDateFrom.CanBeEmpty = txtBillDateTo.CanBeEmpty = !cbApproved.Checked;

                if (cbApproved.Checked)
                {
                    txtBillDateFrom.Caption = "允许生产日期由";
                    txtBillDateTo.Caption = "允许生产日期至";
                    // Pre-fills a ten-day window that ends today, using the culture's short date
                    // format. The filter later parses this text with Convert.ToDateTime under the
                    // same culture.
                    txtBillDateTo.Text = DateTime.Now.ToShortDateString();
                    txtBillDateFrom.Text = DateTime.Now.AddDays(-10d).ToShortDateString();
                }
                else
                {
                    txtBillDateFrom.Caption = "确认日期 由";
                    txtBillDateTo.Caption = "确认日期 至";
                    // Emptying both dates means CriterialFilterString adds no ApproveTime range
                    // when the box is unchecked.
                    txtBillDateFrom.Text = "";
                    txtBillDateTo.Text = "";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion


        /// <summary>
        /// 执行查找动作
        /// </summary>
        public void PerformFilterClick()
        {
            // Lets callers run the search as if btnSelect had been clicked.
            base.PerformButtonClick(btnSelect);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }


        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Integer division spreads the size evenly. A 261-pixel height over 8 rows gives 32
            // each, and a 263-pixel width over 2 columns gives 131. Rows 0 and 1 keep SizeType
            // Percent, so for them 32 becomes an equal percent weight that shares whatever the
            // absolute rows leave.
            int splitHeight = tableLayoutPanel1.Height / tableLayoutPanel1.RowCount;
            int splitWidth = tableLayoutPanel1.Width / tableLayoutPanel1.ColumnCount;
            //初始化行高
            for (int i = 0; i < tableLayoutPanel1.RowCount; i++)
            {
                tableLayoutPanel1.RowStyles[i].Height = splitHeight;
            }

            //初始化列宽
            for (int i = 0; i < tableLayoutPanel1.ColumnCount; i++)
            {
                tableLayoutPanel1.ColumnStyles[i].Width = splitWidth;
            }
        }

        /// <summary>
        /// Each block adds " and " only when retVal already holds text, so the first condition has
        /// no leading connector. Customer 5 and region 9 alone give "(CustomerNCodeID=5 and
        /// RegionNCodeID=9)" plus the date-mode clauses.
        /// </summary>
        public override string CriterialFilterString
        {

            get
            {

                string retVal = "";

                #region 客户名
                // Both DBNull and an empty string count as "no customer chosen", so either one
                // skips the condition.
                if (txtCustomer.Value4DB != DBNull.Value && txtCustomer.Value4DB.ToString() != "")
                {
                    if (retVal != "")
                        retVal += " and ";
                    retVal = retVal + "CustomerNCodeID=" + txtCustomer.Value4DB.ToString();
                }
                #endregion
                #region 区域
                //区域
                if (txtRegion.Value4DB != DBNull.Value && txtRegion.Value4DB.ToString() != "")
                {
                    if (retVal != "")
                        retVal += " and ";
                    retVal = retVal + "RegionNCodeID=" + txtRegion.Value4DB.ToString();
                }
                #endregion
                #region 编码查询Brand(订单加工号)
                if (txtDetailCoding.Value4DB != DBNull.Value && txtDetailCoding.Value4DB.ToString() != "")
                {
                    string invoiceNos = "";
                    // Looks up the InvoiceNo of every row whose CustomBrand contains the entered
                    // text, up to 1000000 rows. Single quotes are doubled so the text stays inside
                    // the literal.
                    foreach (DataRowView row in ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceNo", "CustomBrand like '%" + txtDetailCoding.Value4DB.ToString().Replace("'", "''") + "%'"))
                    {
                        if (invoiceNos != "")
                            invoiceNos += ",";
                        // Values are joined as they are read, comma-separated and without quotes.
                        invoiceNos += row["InvoiceNo"].ToString();
                    }

                    if (invoiceNos == "")
                    {
                        if (retVal != "")
                            retVal += " and ";
                        // When nothing matches, "0=1" makes the whole filter return no rows
                        // instead of dropping the production-number condition.
                        retVal += "0=1";
                    }
                    else
                    {
                        if (retVal != "")
                            retVal += " and ";
                        retVal = retVal + "InvoiceNo in (" + invoiceNos + ")";
                    }
                }
                #endregion
                #region 编号查询
                if (txtInvoiceName.Value4DB != DBNull.Value && txtInvoiceName.Value4DB.ToString() != "")
                {
                    if (retVal != "")
                        retVal += " and ";
                    // Partial match anywhere in InvoiceName, with quotes doubled.
                    retVal = retVal + "InvoiceName like '%" + txtInvoiceName.Value4DB.ToString().Replace("'", "''") + "%'";
                }
                #endregion

                #region 确认日期
                if (cbApproved.Checked)
                {
                    if (retVal != "")
                        retVal += " and ";
                    retVal += "((  IsAllowProduce = 1 )";

                    if (txtBillDateFrom.Text != "")
                    {
                        if (retVal != "")
                            retVal += " and ";
                        retVal = retVal + "( AllowProduceTime >= '" + txtBillDateFrom.Text.Replace("'", "''") + "' )";
                    }
                    if (txtBillDateTo.Text != "")
                    {
                        // Text that Convert.ToDateTime cannot parse throws from this getter, which
                        // has no catch. The upper bound is exclusive on the following day, so a To
                        // value of day D becomes "< D+1" and all of day D is included.
                        DateTime dt = Convert.ToDateTime(txtBillDateTo.Text);
                        if (retVal != "")
                            retVal += " and ";
                        retVal = retVal + "(AllowProduceTime < '" + dt.AddDays(1).ToString("yyyy-MM-dd") + "' )";
                    }

                    // Fragments are joined with bare " and " / " or ". Because SQL binds AND
                    // tighter than OR, the " or " appended next makes the approved conditions after
                    // the extra parenthesis opened before IsAllowProduce one OR branch. The
                    // BDBillClassID=224 group is the other; both keep the customer, region and other filters.
                    if (retVal != "")
                        retVal += " and ";
                    retVal += " isnull(ProduceMode,0)<>1";

                    if (retVal != "")
                        retVal += " or ";
                    retVal += " (BDBillClassID=224 and OriginalInvoiceAmount = OriginalReceivedAmount  ";

                    if (txtBillDateFrom.Text != "")
                    {
                        if (retVal != "")
                            retVal += " and ";
                        retVal = retVal + "( ApproveTime >= '" + txtBillDateFrom.Text.Replace("'", "''") + "' )";
                    }
                    if (txtBillDateTo.Text != "")
                    {
                        DateTime dt = Convert.ToDateTime(txtBillDateTo.Text);
                        if (retVal != "")
                            retVal += " and ";
                        retVal = retVal + "(ApproveTime < '" + dt.AddDays(1).ToString("yyyy-MM-dd") + "' )";
                    }
                    // Closes the BDBillClassID group and also the extra parenthesis opened before
                    // IsAllowProduce.
                    retVal += "))";
                }
                else
                {
                    if (retVal != "")
                        retVal += " and ";
                    // The shared QueryFilterString.Filter4SubscriptionBill predicate replaces the
                    // allow-produce logic here, and the range applies to ApproveTime.
                    retVal += QueryFilterString.Filter4SubscriptionBill;

                    if (txtBillDateFrom.Text != "")
                    {
                        if (retVal != "")
                            retVal += " and ";
                        retVal = retVal + "( ApproveTime >= '" + txtBillDateFrom.Text.Replace("'", "''") + "' )";
                    }
                    if (txtBillDateTo.Text != "")
                    {
                        DateTime dt = Convert.ToDateTime(txtBillDateTo.Text);
                        if (retVal != "")
                            retVal += " and ";
                        retVal = retVal + "(ApproveTime < '" + dt.AddDays(1).ToString("yyyy-MM-dd") + "' )";
                    }
                }
                #endregion

                if (ZalveZa.AppShop.ApplicationPermission.App_WebOrder == true)
                {
                    if (retVal != "")
                        retVal += " and ";
                    // With web orders enabled, a null WebOrderStatus is treated as 2, so those
                    // rows still pass.
                    retVal += "( isnull(WebOrderStatus,2) = 2) ";
                }

                // Wrapping the result keeps it grouped if a caller combines it with other
                // conditions. An empty result stays empty.
                if (retVal != "")
                    retVal = "(" + retVal + ")";

                return retVal;
            }
        }

        /// <summary>
        /// Reads and writes cbApproved.Checked directly, and cbApproved_CheckedChanged is attached
        /// to that property.
        /// </summary>
        public override bool TSCheckBox1
        {
            get { return cbApproved.Checked; }
            set { cbApproved.Checked = value; }
        }

        public override void ClearFieldValue()
        {
            base.ClearFieldValue();

            // The lookup editors clear both Text and Value4DB, because the filter reads Value4DB.
            // The plain text editors clear only Text.
            txtCustomer.Text = "";
            txtCustomer.Value4DB = DBNull.Value;
            txtRegion.Text = "";
            txtRegion.Value4DB = DBNull.Value;
            txtDetailCoding.Text = "";
            txtInvoiceName.Text = "";
            this.txtBillDateFrom.Value4DB = null;
            this.txtBillDateTo.Value4DB = null;
            // This runs last, so when the box was checked its handler also restores the
            // confirm-date captions and empties the date text.
            cbApproved.Checked = false;
        }

    }
}
