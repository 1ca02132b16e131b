/*
 * Gathers customer, region, freight route, production number, order number and a date range from
 * the panel's editors and turns them into one filter expression for outbound stock bills, which
 * CriterialFilterString returns. The cbOutStock checkbox decides which date column the range
 * applies to and whether the shipped-status clause is added. When the checkbox is off, four
 * mutually exclusive status flags, set from outside through TSCheckBox1 to TSCheckBox4, add one of
 * four predefined status clauses. GetFieldValue and SetFieldValue copy the same editor values to
 * and from a QuertFilerValueObject, so a filter can be saved and restored.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase_Perm;
using ZalveZa.AppShop;
using ZalveZa.Controls;
using ZalveZa.Enums;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.SLDBAction;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    public partial class QueryFilterField4OutStockBill : QueryFilterField
    {
        /// <summary>
        /// Backing flags for TSCheckBox1 to TSCheckBox4. The property setters keep at most one of
        /// them true.
        /// </summary>
        private bool mbln_TSCheckBox1 = false, mbln_TSCheckBox2 = false, mbln_TSCheckBox3 = false, mbln_TSCheckBox4 = false;

        /// <summary>
        /// Puts the class and tree-type parameters for the freight route prompt into e.PageParms.
        /// Each key is overwritten if present and added otherwise, so running it more than once
        /// leaves one entry per key.
        /// </summary>
        private void txtFreightRouteNCodeID_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                if (e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms["NCodeClassID"] = "2065";
                }
                else
                {
                    e.PageParms.Add("NCodeClassID", "2065");
                }

                if (e.PageParms.ContainsKey("TreeType"))
                {
                    e.PageParms["TreeType"] = "5";
                }
                else
                {
                    e.PageParms.Add("TreeType", "5");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Passes the customer editor's add click to CustomerPopupHelper as an add action. It then
        /// sets e.Handled so the event is reported as processed.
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
        /// Narrows the customer prompt to the data the current user may query. This happens only
        /// when customer data permission is switched on in ApplicationPermission.
        /// </summary>
        private void txtCustomer_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    string strEmployeeIDs = "";
                    string strCustomerIDs = null;
                    bool blnAllCustomer = false, blnAllEmployee = false;
                    string strCriteria = string.Empty;

                    // The out flags report whether the user may see all customers or all
                    // employees. In that case the matching ID list is not used.
                    CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.Query, out strCustomerIDs, out blnAllCustomer);
                    EmployeeDataPermission.CDP4EmployeeData_Get(out strEmployeeIDs, out blnAllEmployee);

                    // An empty ID list adds no clause, so the prompt is not narrowed on that side.
                    if (!blnAllCustomer && strCustomerIDs != "")
                    {
                        strCriteria = strCriteria + "NCodeItemID in (" + strCustomerIDs + ")";
                    }

                    // The employee clause is joined with " and " only when a customer clause
                    // already exists. For example, customers "1,2" and employee "7" give
                    // "NCodeItemID in (1,2) and  CustomerEmpNCodeID in (7)".
                    if (!blnAllEmployee && strEmployeeIDs != "")
                    {
                        if (strCriteria != "")
                        {
                            strCriteria = strCriteria + " and ";
                        }
                        strCriteria = strCriteria + " CustomerEmpNCodeID in (" + strEmployeeIDs + ")";
                    }

                    // When both sides are unrestricted, CriteriaCustomer is left as it was rather
                    // than set to an empty string.
                    if (!string.IsNullOrWhiteSpace(strCriteria))
                    {
                        e.CriteriaCustomer = strCriteria;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Same set-or-add pattern as the freight route handler, with the customer class and
        /// tree-type values.
        /// </summary>
        private void txtCustomer_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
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
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Limits the region prompt to leaf nodes of its tree.
        /// </summary>
        private void txtRegion_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                e.CriteriaCustomer = "fTVNCodeIsLeaf=1";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Switches the date range between shipped time and allowed shipping time. The range is
        /// required only while the checkbox is checked.
        /// </summary>
        private void cbOutStock_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool blnCanBeEmpty = !cbOutStock.Checked;
                txtBillDateTo.CanBeEmpty = blnCanBeEmpty;
                txtBillDateFrom.CanBeEmpty = blnCanBeEmpty;

                if (cbOutStock.Checked)
                {
                    txtBillDateFrom.Caption = "发货日期由";
                    txtBillDateTo.Caption = "发货日期至";
                    // The default range runs from ten days before today to today. Both dates are
                    // written with the current culture's short date format.
                    txtBillDateTo.Text = DateTime.Now.ToShortDateString();
                    txtBillDateFrom.Text = DateTime.Now.AddDays(-10d).ToShortDateString();
                }
                else
                {
                    txtBillDateFrom.Caption = "允许发货日期由";
                    txtBillDateTo.Caption = "允许发货日期至";
                    // Clearing both dates when unchecked means no allowed-shipping-date clause is
                    // added until the user types one.
                    txtBillDateFrom.Text = "";
                    txtBillDateTo.Text = "";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 执行快速查询按快
        /// </summary>
        public void PerformFilterClick()
        {
            // Lets callers start the quick query as if btnSelect had been pressed.
            this.PerformButtonClick(this.btnSelect);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Divides the table's current size evenly among its rows and columns whenever the control
        /// is resized.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            int intHeight = this.tableLayoutPanel1.Height;
            int intWidth = this.tableLayoutPanel1.Width;

            // Integer division drops the remainder. A 232-pixel-high table with 9 rows gives rows
            // of 25 each, and a width of 263 over 2 columns gives 131 each.
            int intRateH = intHeight / this.tableLayoutPanel1.RowCount;
            int intRateW = intWidth / this.tableLayoutPanel1.ColumnCount;

            for (int i = 0; i < this.tableLayoutPanel1.RowCount; i++)
            {
                this.tableLayoutPanel1.RowStyles[i].Height = intRateH;
            }

            for (int i = 0; i < this.tableLayoutPanel1.ColumnCount; i++)
            {
                // The columns are percent-sized in the designer. Giving both the same value keeps
                // their share of the width equal.
                this.tableLayoutPanel1.ColumnStyles[i].Width = intRateW;
            }
        }

        /// <summary>
        /// Builds the filter from every filled field, joining the clauses with " and " and wrapping
        /// the result in parentheses. Customer 15 and region 3 give "(CustomerNCodeID=15 and
        /// RegionNCodeID=3)". When nothing applies, the result is an empty string.
        /// </summary>
        public override string CriterialFilterString
        {
            get
            {
                string strFilter = "";

                // A field counts as filled only when Value4DB is neither DBNull nor an empty
                // string.
                if (txtCustomer.Value4DB != (object)DBNull.Value && txtCustomer.Value4DB.ToString() != "")
                {
                    strFilter = strFilter + "CustomerNCodeID=" + txtCustomer.Value4DB.ToString();
                }

                if (txtRegion.Value4DB != (object)DBNull.Value && txtRegion.Value4DB.ToString() != "")
                {
                    if (strFilter != "")
                    {
                        strFilter = strFilter + " and ";
                    }
                    strFilter = strFilter + "RegionNCodeID=" + txtRegion.Value4DB.ToString();
                }

                if (txtFreightRouteNCodeID.Value4DB != (object)DBNull.Value && txtFreightRouteNCodeID.Value4DB.ToString() != "")
                {
                    if (strFilter != "")
                    {
                        strFilter = strFilter + " and ";
                    }
                    strFilter = strFilter + "FreightRouteNCodeID=" + txtFreightRouteNCodeID.Value4DB.ToString();
                }

                // The production number is not matched directly. It first looks up the InvoiceNo
                // values of rows whose CustomBrand contains the text, then filters by that list.
                if (txtDetailCoding.Value4DB != (object)DBNull.Value && txtDetailCoding.Value4DB.ToString() != "")
                {
                    string strInvoiceNos = "";
                    // Single quotes are doubled so the typed text stays inside the quoted like
                    // pattern.
                    DataView dvInvoice = ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceNo", "CustomBrand like '%" + txtDetailCoding.Value4DB.ToString().Replace("'", "''") + "%'");
                    foreach (DataRowView drv in dvInvoice)
                    {
                        if (strInvoiceNos != "")
                        {
                            strInvoiceNos = strInvoiceNos + ",";
                        }
                        strInvoiceNos = strInvoiceNos + drv["InvoiceNo"].ToString();
                    }

                    if (strInvoiceNos != "")
                    {
                        if (strFilter != "")
                        {
                            strFilter = strFilter + " and ";
                        }
                        strFilter = strFilter + "InvoiceNo in (" + strInvoiceNos + ")";
                    }
                    else
                    {
                        if (strFilter != "")
                        {
                            strFilter = strFilter + " and ";
                        }
                        // When no invoice matches, "0=1" is added so the whole filter returns no
                        // rows. Dropping the clause would widen the result instead.
                        strFilter = strFilter + "0=1";
                    }
                }

                if (txtInvoiceName.Value4DB != (object)DBNull.Value && txtInvoiceName.Value4DB.ToString() != "")
                {
                    if (strFilter != "")
                    {
                        strFilter = strFilter + " and ";
                    }
                    strFilter = strFilter + "InvoiceName like '%" + txtInvoiceName.Value4DB.ToString().Replace("'", "''") + "%'";
                }

                // Checked mode keeps only rows whose OutStockStatus is 2 or higher and applies the
                // date range to OutStockTime.
                if (cbOutStock.Checked)
                {
                    if (strFilter != "")
                    {
                        strFilter = strFilter + " and ";
                    }
                    strFilter = strFilter + "OutStockStatus >= 2";

                    if (txtBillDateFrom.Text != "")
                    {
                        if (strFilter != "")
                        {
                            strFilter = strFilter + " and ";
                        }
                        // The start date text is inserted as typed, with quotes doubled, and
                        // compared with >= so the whole first day is included.
                        strFilter = strFilter + "( OutStockTime >= '" + txtBillDateFrom.Text.Replace("'", "''") + "' )";
                    }

                    if (txtBillDateTo.Text != "")
                    {
                        // The end bound is the next day with a strict less-than. A range ending on
                        // day D therefore includes every time on D up to midnight, written in
                        // yyyy-MM-dd form. Convert.ToDateTime throws on text that is not a date,
                        // and the getter has no catch.
                        DateTime dtEnd = Convert.ToDateTime(txtBillDateTo.Text).AddDays(1d);
                        if (strFilter != "")
                        {
                            strFilter = strFilter + " and ";
                        }
                        strFilter = strFilter + "(OutStockTime < '" + dtEnd.ToString("yyyy-MM-dd") + "' )";
                    }
                }
                else
                {
                    // The else-if chain adds at most one status clause. If no flag is set, no
                    // status clause is added.
                    if (this.TSCheckBox1)
                    {
                        if (strFilter != "")
                        {
                            strFilter = strFilter + " and ";
                        }
                        strFilter = strFilter + QueryFilterString.Filter4OutStockBill;
                    }
                    else if (this.TSCheckBox2)
                    {
                        if (strFilter != "")
                        {
                            strFilter = strFilter + " and ";
                        }
                        strFilter = strFilter + QueryFilterString.Filter4OutStockPlanBill;
                    }
                    else if (this.TSCheckBox3)
                    {
                        if (strFilter != "")
                        {
                            strFilter = strFilter + " and ";
                        }
                        strFilter = strFilter + QueryFilterString.Filter4OutStockFactBill;
                    }
                    else if (this.TSCheckBox4)
                    {
                        if (strFilter != "")
                        {
                            strFilter = strFilter + " and ";
                        }
                        strFilter = strFilter + QueryFilterString.Filter4OutStockFinishBill;
                    }

                    // In unchecked mode the same from and to-next-day rule applies to
                    // AllowOutStockTime.
                    if (txtBillDateFrom.Text != "")
                    {
                        if (strFilter != "")
                        {
                            strFilter = strFilter + " and ";
                        }
                        strFilter = strFilter + "( AllowOutStockTime >= '" + txtBillDateFrom.Text.Replace("'", "''") + "' )";
                    }

                    if (txtBillDateTo.Text != "")
                    {
                        DateTime dtEnd = Convert.ToDateTime(txtBillDateTo.Text).AddDays(1d);
                        if (strFilter != "")
                        {
                            strFilter = strFilter + " and ";
                        }
                        strFilter = strFilter + "(AllowOutStockTime < '" + dtEnd.ToString("yyyy-MM-dd") + "' )";
                    }
                }

                // With web orders enabled, rows with a null WebOrderStatus count as status 2
                // through isnull, so only those and rows with status 2 pass.
                if (ApplicationPermission.App_WebOrder)
                {
                    if (strFilter != "")
                    {
                        strFilter = strFilter + " and ";
                    }
                    strFilter = strFilter + "( isnull(WebOrderStatus,2) = 2) ";
                }

                if (strFilter != "")
                {
                    strFilter = "(" + strFilter + ")";
                }

                return strFilter;
            }
        }

        /// <summary>
        /// Setting any of the four flags to true clears the other three. Setting it to false clears
        /// only itself.
        /// </summary>
        public override bool TSCheckBox1
        {
            get
            {
                return mbln_TSCheckBox1;
            }
            set
            {
                mbln_TSCheckBox1 = value;
                if (value)
                {
                    mbln_TSCheckBox2 = false;
                    mbln_TSCheckBox3 = false;
                    mbln_TSCheckBox4 = false;
                }
            }
        }

        public override bool TSCheckBox2
        {
            get
            {
                return mbln_TSCheckBox2;
            }
            set
            {
                mbln_TSCheckBox2 = value;
                if (value)
                {
                    mbln_TSCheckBox1 = false;
                    mbln_TSCheckBox3 = false;
                    mbln_TSCheckBox4 = false;
                }
            }
        }

        public override bool TSCheckBox3
        {
            get
            {
                return mbln_TSCheckBox3;
            }
            set
            {
                mbln_TSCheckBox3 = value;
                if (value)
                {
                    mbln_TSCheckBox1 = false;
                    mbln_TSCheckBox2 = false;
                    mbln_TSCheckBox4 = false;
                }
            }
        }

        public override bool TSCheckBox4
        {
            get
            {
                return mbln_TSCheckBox4;
            }
            set
            {
                mbln_TSCheckBox4 = value;
                if (value)
                {
                    mbln_TSCheckBox1 = false;
                    mbln_TSCheckBox2 = false;
                    mbln_TSCheckBox3 = false;
                }
            }
        }

        /// <summary>
        /// Maps the shared "all" flag to the shipped-bill checkbox.
        /// </summary>
        public override bool TSCheckBoxAll
        {
            get
            {
                return cbOutStock.Checked;
            }
            set
            {
                cbOutStock.Checked = value;
            }
        }

        /// <summary>
        /// Resets the customer, region, production number, order number and both date fields after
        /// the base class clears its own state. Customer and region get DBNull so
        /// CriterialFilterString treats them as empty.
        /// </summary>
        public override void ClearFieldValue()
        {
            base.ClearFieldValue();
            txtCustomer.Text = "";
            txtCustomer.Value4DB = DBNull.Value;
            txtRegion.Text = "";
            txtRegion.Value4DB = DBNull.Value;
            txtDetailCoding.Text = "";
            txtInvoiceName.Text = "";
            txtBillDateFrom.Value4DB = null;
            txtBillDateTo.Value4DB = null;
        }

        public override void SetFieldValue(QuertFilerValueObject objQueryFilerValue)
        {
            base.SetFieldValue(objQueryFilerValue);

            // A zero ID means no value was stored, so the editor keeps its current contents.
            if (objQueryFilerValue.CustomNCodeID != 0L)
            {
                txtCustomer.Value4DB = objQueryFilerValue.CustomNCodeID;
                txtCustomer.Text = objQueryFilerValue.CustomNCodeName;
            }

            if (objQueryFilerValue.RegionNCodeID != 0L)
            {
                txtRegion.Value4DB = objQueryFilerValue.RegionNCodeID;
                txtRegion.Text = objQueryFilerValue.RegionNCodeName;
            }

            // Text and Value4DB are both set, because CriterialFilterString reads Value4DB while
            // GetFieldValue reads Text.
            txtInvoiceName.Text = objQueryFilerValue.InvoiceName;
            txtInvoiceName.Value4DB = objQueryFilerValue.InvoiceName;
            txtDetailCoding.Text = objQueryFilerValue.CustomBrand;
            txtDetailCoding.Value4DB = objQueryFilerValue.CustomBrand;

            if (objQueryFilerValue.OtherFilter1ID != 0L)
            {
                txtFreightRouteNCodeID.Text = objQueryFilerValue.OtherFilter1Text;
                txtFreightRouteNCodeID.Value4DB = objQueryFilerValue.OtherFilter1ID;
            }

            // The checkbox is restored before the dates.
            cbOutStock.Checked = objQueryFilerValue.TSCheckBoxAll;
            txtBillDateFrom.Value4DB = objQueryFilerValue.BillDate1From;
            txtBillDateTo.Value4DB = objQueryFilerValue.BillDate1To;
        }

        public override QuertFilerValueObject GetFieldValue()
        {
            // A non-null result from the base class is returned as is, and the editors are not
            // read.
            QuertFilerValueObject objValue = base.GetFieldValue();
            if (objValue != null)
            {
                return objValue;
            }

            objValue = new QuertFilerValueObject();

            // Convert.ToInt64 runs only when Value4DB is not DBNull.
            if (txtCustomer.Value4DB != (object)DBNull.Value)
            {
                objValue.CustomNCodeID = Convert.ToInt64(txtCustomer.Value4DB);
                objValue.CustomNCodeName = txtCustomer.Text;
            }

            if (txtRegion.Value4DB != (object)DBNull.Value)
            {
                objValue.RegionNCodeID = Convert.ToInt64(txtRegion.Value4DB);
                objValue.RegionNCodeName = txtRegion.Text;
            }

            objValue.InvoiceName = txtInvoiceName.Text;
            objValue.CustomBrand = txtDetailCoding.Text;

            if (txtFreightRouteNCodeID.Value4DB != (object)DBNull.Value)
            {
                objValue.OtherFilter1Text = txtFreightRouteNCodeID.Text;
                objValue.OtherFilter1ID = Convert.ToInt64(txtFreightRouteNCodeID.Value4DB);
            }

            objValue.TSCheckBoxAll = cbOutStock.Checked;
            // The date values are stored as text through ToString, and SetFieldValue writes them
            // back to Value4DB.
            objValue.BillDate1From = txtBillDateFrom.Value4DB.ToString();
            objValue.BillDate1To = txtBillDateTo.Value4DB.ToString();

            return objValue;
        }
    }
}
