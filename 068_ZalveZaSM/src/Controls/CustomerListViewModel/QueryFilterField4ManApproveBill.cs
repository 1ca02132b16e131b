/*
 * Provides a query filter panel that turns its editors into a single SQL-style condition string
 * for a bill list, and narrows the customer and region lookup popups through prompt event
 * handlers. CriterialFilterString reads the date, customer, region, production-number and
 * order-number editors and joins each non-empty value with " and ". It then appends the shared
 * QueryFilterString.Filter4ManagerApprove condition and, when web orders are enabled, a
 * WebOrderStatus condition. ClearFieldValue resets the same editors, and OnSizeChanged resizes the
 * layout table's rows and columns whenever the panel is resized.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalveZa.Helper;
using System.Data;
using ZalveZa.Controls;
using ZalveZa.AppShop;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    public partial class QueryFilterField4ManApproveBill : QueryFilterField
    {
        /// <summary>
        /// The Text of the two date editors becomes the lower and upper bounds on VersionDoneTime1;
        /// the designer types them as dates formatted yyyy-MM-dd.
        /// </summary>
        public ZalveZa.Controls.TSEditor txtBillDateFrom;
        public ZalveZa.Controls.TSEditor txtBillDateTo;
        public System.Windows.Forms.Button btnSelect;
        public System.Windows.Forms.Button btnShowAll;
        /// <summary>
        /// The value typed here is matched against CustomBrand to collect InvoiceNo values, not
        /// compared to a bill column directly.
        /// </summary>
        public ZalveZa.Controls.TSEditor txtDetailCoding;
        public ZalveZa.Controls.TSEditor txtInvoiceName;
        /// <summary>
        /// Value4DB of this editor becomes CustomerNCodeID; DBNull or an empty string means no
        /// customer condition.
        /// </summary>
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtCustomer;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtRegion;

        private void btnSelect_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hands the popup's add button to CustomerPopupHelper, then sets Handled so the default
        /// add handling is skipped; if the helper throws, Handled stays false and the error is
        /// reported.
        /// </summary>
        private void txtCustomer_PopupAddClicked(object sender, HandledEventArgs e)
        {
            try
            {
                CustomerPopupHelper.DealPopupClick(sender, PopupClickType.AddClick);

                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Builds the row restriction for the customer prompt from the customer and employee data
        /// permissions, but only when App_CustomerDataPermission is on. For example, customer IDs
        /// "1,2" and employee IDs "7" give "NCodeItemID in (1,2) and  CustomerEmpNCodeID in (7)".
        /// </summary>
        private void txt_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            string strCriteriaCustomer = null;
            bool bCurEmployeeCustomerDataOnly = false; bool bGetAllCustomerData = false;
            string strCriteria = "";

            try
            {
                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    string strCriteriaEmployee = "";
                    strCriteria = string.Empty;
                    //获取客户
                    ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.Customer, out strCriteriaCustomer, out bGetAllCustomerData);
                    ZalveZa.UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(out strCriteriaEmployee, out bCurEmployeeCustomerDataOnly);

                    if (!bGetAllCustomerData && strCriteriaCustomer != "")
                    {
                        if (strCriteria != "")
                            strCriteria = "(" + strCriteria + ") and ";
                        strCriteria += "NCodeItemID in (" + strCriteriaCustomer + ")";
                    }

                    if (!bCurEmployeeCustomerDataOnly && strCriteriaEmployee != "")
                    {
                        if (strCriteria != "")
                            strCriteria += " and ";
                        strCriteria += " CustomerEmpNCodeID in (" + strCriteriaEmployee + ")";
                    }

                    // e.CriteriaCustomer is assigned only when a condition was built, so any value
                    // it already holds is kept when neither permission adds a restriction.
                    if (!string.IsNullOrWhiteSpace(strCriteria))
                        e.CriteriaCustomer = strCriteria;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Forces NCodeClassID to "6" and TreeType to "0" in the popup page parameters, whether or
        /// not the keys already exist. The value 6 matches the NCodeClassID that the designer gives
        /// txtCustomer.
        /// </summary>
        private void PromptParmsNeed_PopUp(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
            try
            {
                if (e.PageParms.ContainsKey("NCodeClassID"))
                    e.PageParms["NCodeClassID"] = "6";
                else
                    e.PageParms.Add("NCodeClassID", "6");

                if (!e.PageParms.ContainsKey("TreeType"))
                    e.PageParms.Add("TreeType", "0");
                else
                    e.PageParms["TreeType"] = "0";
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
                // Restricts the region prompt to rows where fTVNCodeIsLeaf=1.
                e.CriteriaCustomer = "fTVNCodeIsLeaf=1";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Spreads the table evenly on each resize by dividing its height by RowCount and its width
        /// by ColumnCount. Each style keeps its SizeType, so the same number counts as a percent on
        /// Percent rows and as pixels on Absolute rows.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            Int32 intRows, intColumns, rowSpanCount;
            intRows = this.tableLayoutPanel1.Height;
            intColumns = this.tableLayoutPanel1.Width;
            float w, h;
            int colCount;

            colCount = this.tableLayoutPanel1.ColumnCount;

            // The division is done in integers before the conversion, so the fraction is lost: a
            // height of 320 over 7 rows gives 45, and a width of 263 over 2 columns gives 131.
            h = Convert.ToSingle(intRows / this.tableLayoutPanel1.RowCount);
            w = Convert.ToSingle(intColumns / this.tableLayoutPanel1.ColumnCount);

            // Only the first RowCount styles are touched, although the designer adds more row
            // styles than RowCount.
            for (rowSpanCount = 0; rowSpanCount < this.tableLayoutPanel1.RowCount; rowSpanCount++)
            {
                this.tableLayoutPanel1.RowStyles[rowSpanCount].Height = h;
            }

            for (rowSpanCount = 0; rowSpanCount < colCount; rowSpanCount++)
            {
                this.tableLayoutPanel1.ColumnStyles[rowSpanCount].Width = w;
            }
        }

        public override void ValidateField(out bool bolValidated)
        {
            base.ValidateField(out bolValidated);
        }

        /// <summary> 获取界面参数的Where条件 </summary>
        public override string CriterialFilterString
        {
            get
            {
                string strCondition;
                string strCriteria;
                DateTime dtimeBillDateTo, dtimeBillDateEnd;

                strCondition = "";

                if (this.txtBillDateFrom.Text != "")
                {
                    if (strCondition != "")
                        strCondition += " and ";
                    // The from date is compared as text, with single quotes doubled so that a
                    // quote in the input cannot end the literal.
                    strCondition += "( VersionDoneTime1 >= '" + this.txtBillDateFrom.Text.Replace("'", "''") + "' )";
                }

                if (this.txtBillDateTo.Text != "")
                {
                    // Convert.ToDateTime throws if the text cannot be parsed. The upper bound is
                    // made inclusive by comparing strictly against the next day: a to date of day
                    // D becomes VersionDoneTime1 < D+1, which keeps every time on D.
                    dtimeBillDateTo = Convert.ToDateTime(this.txtBillDateTo.Text);
                    dtimeBillDateEnd = dtimeBillDateTo.AddDays(1);
                    if (strCondition != "")
                        strCondition += " and ";
                    strCondition += "(VersionDoneTime1 < '" + dtimeBillDateEnd.ToString("yyyy-MM-dd") + "' )";
                }

                if (this.txtCustomer.Value4DB != Convert.DBNull && this.txtCustomer.Value4DB.ToString() != "")
                {
                    if (strCondition != "")
                        strCondition += " and ";
                    // The value goes into the condition without quotes; the designer sets these
                    // editors' value type to Integer.
                    strCondition += "CustomerNCodeID=" + this.txtCustomer.Value4DB.ToString();
                }

                if (this.txtRegion.Value4DB != Convert.DBNull && this.txtRegion.Value4DB.ToString() != "")
                {
                    if (strCondition != "")
                        strCondition += " and ";
                    strCondition += "RegionNCodeID=" + this.txtRegion.Value4DB.ToString();
                }

                if (this.txtDetailCoding.Value4DB != Convert.DBNull && this.txtDetailCoding.Value4DB.ToString() != "")
                {
                    strCriteria = "";
                    // Looks up to 1000000 InvoiceNo rows whose CustomBrand contains the typed text
                    // and joins them with commas, unquoted.
                    System.Data.DataView dataViewBrCustomerBill = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceNo", "CustomBrand like '%" + this.txtDetailCoding.Value4DB.ToString().Replace("'", "''") + "%'");

                    foreach (DataRowView row in dataViewBrCustomerBill)
                    {
                        if (strCriteria != "")
                            strCriteria += ",";
                        strCriteria += row["InvoiceNo"].ToString();
                    }

                    // When nothing matches, "0=1" is appended so the query returns no rows;
                    // without it, this filter would simply be dropped and every bill would show.
                    if (strCriteria == "")
                    {
                        if (strCondition != "")
                            strCondition += " and ";
                        strCondition += "0=1";
                    }
                    else
                    {
                        if (strCondition != "")
                            strCondition += " and ";
                        strCondition += "InvoiceNo in (" + strCriteria + ")";
                    }
                }

                if (this.txtInvoiceName.Value4DB != Convert.DBNull && this.txtInvoiceName.Value4DB.ToString() != "")
                {
                    if (strCondition != "")
                        strCondition += " and ";
                    strCondition += "InvoiceName like '%" + this.txtInvoiceName.Value4DB.ToString().Replace("'", "''") + "%'";
                }

                if (strCondition != "")
                    strCondition += " and ";
                // This shared condition is always appended, even when no editor holds a value.
                strCondition += QueryFilterString.Filter4ManagerApprove;

                if (ApplicationPermission.App_WebOrder)
                {
                    if (strCondition != "")
                        strCondition += " and ";
                    // isnull makes a missing WebOrderStatus count as 2, so rows with no status
                    // still pass.
                    strCondition += "( isnull(WebOrderStatus,2) = 2) ";
                }

                // The whole condition is wrapped in parentheses so that a caller can combine it
                // with other terms.
                if (strCondition != "")
                    strCondition = "(" + strCondition + ")";

                return strCondition;
            }
        }

        /// <summary> 获取-置界面TSCheckBox1的值 </summary>
        public override bool TSCheckBox1
        {
            // This filter always reports false and ignores any value that is set.
            get { return false; }
            set { }
        }

        /// <summary> 获取-置界面TSCheckBox2的值 </summary>
        public override bool TSCheckBox2
        {
            get { return false; }
            set { }
        }

        /// <summary> 清除过滤值 </summary>
        public override void ClearFieldValue()
        {
            // The base fields are cleared first. For customer and region, both Text and Value4DB
            // are reset, because the filter tests Value4DB against DBNull.
            base.ClearFieldValue();
            this.txtCustomer.Text = "";
            this.txtCustomer.Value4DB = System.DBNull.Value;
            this.txtRegion.Text = "";
            this.txtRegion.Value4DB = System.DBNull.Value;
            this.txtDetailCoding.Text = "";
            this.txtInvoiceName.Text = "";
            this.txtBillDateFrom.Value4DB = null;
            this.txtBillDateTo.Value4DB = null;
        }

        #region *以下方法为当点击Button按钮时的方法*

        /// <summary>
        /// 执行按钮 和 方法中Function执行Click
        /// </summary>
        public void PerformFilterClick()
        {
            // Runs the base button-click path for btnSelect, as if the quick-search button had
            // been pressed.
            base.PerformButtonClick(btnSelect);
        }

        #endregion *以上方法为当点击Button按钮时的方法*

    }
}
