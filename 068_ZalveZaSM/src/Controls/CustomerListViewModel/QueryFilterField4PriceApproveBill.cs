/*
 * Filter panel for a price-approval bill list. The user fills in customer, region, order number,
 * production number and an approval-date range, and CriterialFilterString turns these into one
 * bracketed where clause. That clause is always ANDed with the shared price-approve permission
 * filter, plus a web-order status test when web orders are enabled. ClearFieldValue resets the
 * inputs, and PerformFilterClick runs the quick-query button from code. The prompt handlers supply
 * lookup criteria and page parameters for customer and region pickers, and OnSizeChanged spreads
 * the table layout evenly over the control's current size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Enums;
using ZalveZa.AppShop;
using ZalveZa.PageCommon;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using ZalveZa.Helper;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    /// <summary>
    /// Query filter control whose filter text is read through CriterialFilterString; it keeps no
    /// state beyond its child editors.
    /// </summary>
    public class QueryFilterField4PriceApproveBill : QueryFilterField
    {
        #region "Methods"

        public void PerformFilterClick()
        {
            // Goes through the base class's PerformButtonClick with the quick-query button, so
            // callers get the same path as a user click.
            PerformButtonClick(this.btnSelect);
        }

        /// <summary>
        /// Hands the popup's add action to CustomerPopupHelper, then marks the event handled. If
        /// the helper throws, the error goes to DealWithError and Handled is left unchanged.
        /// </summary>
        private void ITSEditorNewNCode_PopupAdd(object sender,
                                                     HandledEventArgs e)
        {
            try
            {
                CustomerPopupHelper.DealPopupClick(sender, PopupClickType.AddClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }

        /// <summary>
        /// Builds a permission criteria string from two sources, region and salesperson. Example:
        /// region IDs "3,5" and employee IDs "7", with neither all nor none flag set, give
        /// "NCodeItemID in (3,5) and  CustomerEmpNCodeID in (7)". If the region all flag is set,
        /// the result is only " CustomerEmpNCodeID in (7)".
        /// </summary>
        private void FlexEditorRegionNCodeID_PromptBizObjCreated(object sender,
                                                                 PromptBizObjCreatedArgs e)
        {
            string strAuthorityRegionID = null;
            bool bolAuthorityRegionAll = false, bolAuthorityRegionNone = false;
            string strAuthorityRegionName = null;

            try
            {
                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    string strCustomerRecUPByEmployeeID = "";
                    // Reused as the criteria accumulator, not as a name.
                    strAuthorityRegionName = string.Empty;

                    //区域 客户基地权限
                    CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.DP_202, out strAuthorityRegionID, out bolAuthorityRegionAll);
                    //客户 业务员权限
                    EmployeeDataPermission.CDP4EmployeeData_Get(out strCustomerRecUPByEmployeeID, out bolAuthorityRegionNone);

                    if (!bolAuthorityRegionAll)
                    {
                        if (strAuthorityRegionID != "")
                            strAuthorityRegionName += "NCodeItemID in (" + strAuthorityRegionID + ")";
                    }

                    if (!bolAuthorityRegionNone)
                    {
                        if (strCustomerRecUPByEmployeeID != "")
                        {
                            // The joining " and " is added only when a region clause already
                            // exists, so a lone employee clause gets no leading connector.
                            if (strAuthorityRegionName != "")
                                strAuthorityRegionName += " and ";

                            strAuthorityRegionName += " CustomerEmpNCodeID in (" + strCustomerRecUPByEmployeeID + ")";
                        }
                    }

                    // e.CriteriaCustomer is set only when something was built, so a user with full
                    // access leaves the prompt's criteria untouched.
                    if (!string.IsNullOrWhiteSpace(strAuthorityRegionName))
                        e.CriteriaCustomer = strAuthorityRegionName;
                }
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }

        private void FlexEditorRegionNCodeID_PromptParmsNeed(object sender,
                                                                  PromptParmsNeedArgs e)
        {
            try
            {
                // Both branches end with the same value, so an existing entry is overwritten
                // rather than added a second time.
                if (!e.PageParms.ContainsKey("NCodeClassID"))
                    e.PageParms.Add("NCodeClassID", "6");
                else
                    e.PageParms["NCodeClassID"] = "6";

                if (!e.PageParms.ContainsKey("TreeType"))
                    e.PageParms.Add("TreeType", "0");
                else
                    e.PageParms["TreeType"] = "0";
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }

        private void FilertEditor_PromptBizObjCreated(object sender,
                                                                  PromptBizObjCreatedArgs e)
        {
            try
            {
                // Limits the prompt's choices to leaf nodes.
                e.CriteriaCustomer = "fTVNCodeIsLeaf=1";
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Divides the panel evenly with integer division. At the designed 263x320 size with 7
            // rows and 2 columns, each row gets 320/7 = 45 and each column 263/2 = 131; the
            // remainders (5 and 1) are dropped.
            int iHeight = this.tableLayoutPanel1.Height;
            int iWidth = this.tableLayoutPanel1.Width;
            int iRowHeight = iHeight / this.tableLayoutPanel1.RowCount;
            int iColWidth = iWidth / this.tableLayoutPanel1.ColumnCount;
            int iRowIndex = 0;
            int iColIndex = 0;
            int iRowCount = this.tableLayoutPanel1.RowCount;
            int iColCount = this.tableLayoutPanel1.ColumnCount;

            while (iRowIndex < iRowCount)
            {
                // Only the Height value changes and each style keeps its SizeType, so for the two
                // percent rows 45 acts as a weight, not pixels. Styles beyond RowCount are not
                // touched.
                this.tableLayoutPanel1.RowStyles[iRowIndex].Height = iRowHeight;
                iRowIndex++;
            }

            while (iColIndex < iColCount)
            {
                this.tableLayoutPanel1.ColumnStyles[iColIndex].Width = iColWidth;
                iColIndex++;
            }
        }

        public override void ValidateField(out bool bolValidated)
        {
            base.ValidateField(out bolValidated);
        }

        /// <summary>
        /// Each filled input adds one clause, joined with " and ", and the whole string is wrapped
        /// in brackets at the end. Customer, region and invoice numbers are inserted unquoted,
        /// while text inputs have single quotes doubled.
        /// </summary>
        public override string CriterialFilterString
        {
            get
            {
                string strCriteria = "";

                if (this.txtBillDateFrom.Text != "")
                {
                    if (strCriteria != "")
                        strCriteria += " and ";
                    // Convert.ToDateTime parses the text with the current culture; text that is
                    // not a date throws out of this getter.
                    DateTime dtBillDateFrom = Convert.ToDateTime(this.txtBillDateFrom.Text);
                    strCriteria += "( VersionDoneTime2 >= '" + dtBillDateFrom.ToString("yyyy-MM-dd") + "' )";
                }
                if (this.txtBillDateTo.Text != "")
                {
                    DateTime dtBillDateTo = DateTime.Now;
                    dtBillDateTo = Convert.ToDateTime(this.txtBillDateTo.Text);
                    // Adding one day and using "<" makes the end date inclusive. A "to" value of
                    // day D keeps every time on D and stops at midnight starting D+1.
                    dtBillDateTo = dtBillDateTo.AddDays(+1);
                    if (strCriteria != "")
                        strCriteria += " and ";
                    strCriteria += "(VersionDoneTime2 < '" + dtBillDateTo.ToString("yyyy-MM-dd") + "' )";
                }

                if (this.txtCustomer.Value4DB != DBNull.Value)
                {
                    // Value4DB must be neither DBNull nor blank text before the ID is used.
                    if (this.txtCustomer.Value4DB.ToString() != "")
                    {
                        if (strCriteria != "")
                            strCriteria += " and ";
                        strCriteria += "CustomerNCodeID=" + this.txtCustomer.Value4DB.ToString();
                    }
                }

                if (this.txtRegion.Value4DB != DBNull.Value)
                {
                    if (this.txtRegion.Value4DB.ToString() != "")
                    {
                        if (strCriteria != "")
                            strCriteria += " and ";
                        strCriteria += "RegionNCodeID=" + this.txtRegion.Value4DB.ToString();
                    }
                }

                // 生产单号
                if (this.txtDetailCoding.Value4DB != DBNull.Value)
                {
                    if (this.txtDetailCoding.Value4DB.ToString() != "")
                    {
                        // Turns the production-number text into a list of invoice numbers. The
                        // text is matched with like against CustomBrand, and the InvoiceNo column
                        // of the returned view is read.
                        DataView dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceNo", "CustomBrand like '%" + this.txtDetailCoding.Value4DB.ToString().Replace("'", "''") + "%'");
                        string strInvoiceNo = "";
                        foreach (DataRowView drv in dv)
                        {
                            if (strInvoiceNo != "")
                            {
                                strInvoiceNo += ",";
                            }
                            // Comma-joins the matches. For example, invoices 12 and 15 give
                            // "12,15".
                            strInvoiceNo += drv["InvoiceNo"].ToString();
                        }
                        if (strCriteria != "")
                            strCriteria += " and ";
                        if (strInvoiceNo != "")
                        {
                            strCriteria += "InvoiceNo in (" + strInvoiceNo + ")";
                        }
                        else
                        {
                            // No match gives an always-false clause, so the list comes back empty
                            // instead of the filter being dropped.
                            strCriteria += "0=1";
                        }
                    }
                }

                if (this.txtInvoiceName.Value4DB != DBNull.Value)
                {
                    if (this.txtInvoiceName.Value4DB.ToString() != "")
                    {
                        if (strCriteria != "")
                            strCriteria += " and ";
                        strCriteria += "InvoiceName like '%" + this.txtInvoiceName.Value4DB.ToString().Replace("'", "''") + "%'";
                    }
                }

                #region 记录过滤(增加数据权限)
                // Added even when every field is blank, so the permission filter is always part of
                // the result.
                if (strCriteria != "")
                    strCriteria += " and ";
                strCriteria += QueryFilterString.Filter4PriceApprove;
                #endregion

                if (ApplicationPermission.App_WebOrder)
                {
                    if (strCriteria != "")
                        strCriteria += " and ";
                    // isnull maps a missing WebOrderStatus to 2, so rows with no status are kept.
                    strCriteria += "( isnull(WebOrderStatus,2) = 2) ";
                }

                // The outer brackets let callers AND or OR this clause with others without
                // precedence surprises.
                if (strCriteria != "")
                    strCriteria = "(" + strCriteria + ")";

                return strCriteria;
            }
        }

        /// <summary>
        /// Always reports false and ignores assigned values; the same holds for TSCheckBox2.
        /// </summary>
        public override bool TSCheckBox1
        {
            get
            {
                return false;
            }
            set
            {

            }
        }

        public override bool TSCheckBox2
        {
            get
            {
                return false;
            }
            set
            {

            }
        }

        /// <summary>
        /// Customer and region reset both Text and Value4DB, which CriterialFilterString reads for
        /// them. Production and order number reset Text only, and the two dates reset Value4DB
        /// only.
        /// </summary>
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
        }

        private void btnShowAll_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region Dispose

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container and its components before base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 属性


        #endregion

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        public QueryFilterField4PriceApproveBill()
        {
            // Creates and lays out all child controls; field access elsewhere assumes this has
            // run.
            InitializeComponent();
        }

        #region 声明

        private int _iTabIndex = 0;

        /// <summary>
        /// Container passed to IExtenderControl's constructor and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public ZalveZa.Controls.TSEditor txtBillDateFrom;
        public ZalveZa.Controls.TSEditor txtBillDateTo;
        private IExtenderControl iExtenderControl1;
        public System.Windows.Forms.Button btnShowAll;
        public System.Windows.Forms.Button btnSelect;
        public ZalveZa.Controls.TSEditor txtDetailCoding;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Customer lookup editor with integer values taken from NCodeItemID and names from
        /// NCodeName.
        /// </summary>
        private ITSEditorNew txtCustomer;
        /// <summary>
        /// Region lookup editor with integer values taken from fTVItemID and names from
        /// fTVItemName.
        /// </summary>
        private ITSEditorNew txtRegion;
        public TSEditor txtInvoiceName;
#endregion

        /// <summary>
        /// Lays out a 2-column table in fixed order. Row 0 is customer, row 1 region, row 2 order
        /// number, row 3 production number, and rows 4 and 5 the date range. Row 6 holds the two
        /// buttons, and every editor spans both columns. Layout is suspended while controls are
        /// added and resumed without an immediate pass at the end.
        /// </summary>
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
            this.iExtenderControl1 = new IExtenderControl(this.components);

            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            // tableLayoutPanel1
            // 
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
            this.iExtenderControl1.SetIEColumnIndex(this.tableLayoutPanel1, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.tableLayoutPanel1, 1);
            this.iExtenderControl1.SetIERowIndex(this.tableLayoutPanel1, 0);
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
            this.iExtenderControl1.SetIEColumnIndex(this.txtRegion, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtRegion, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtRegion, 0);
            this.txtRegion.IncludeNCodeForbidden = false;
            this.txtRegion.Location = new System.Drawing.Point(3, 146);
            this.txtRegion.Name = "txtRegion";
            this.txtRegion.NCodeClassID = 0;
            this.txtRegion.PopupManageButtonVisible = true;
            this.txtRegion.PromptBizObjID = 10015;
            this.txtRegion.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Normal;
            this.txtRegion.ResetInputPromptDataNextTime = false;
            this.txtRegion.SelectionStart = 0;
            this.txtRegion.ShowImageBox = false;
            this.txtRegion.Size = new System.Drawing.Size(257, 18);
            this.txtRegion.TabIndex = 5;
            this.txtRegion.Text = "";
            this.txtRegion.TextColumnName = "fTVItemName";
            this.txtRegion.TSEditorStyle = ZalveZa.Enums.EditorStyle.List;
            this.txtRegion.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Integer;
            this.txtRegion.WordWrap = true;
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
            this.iExtenderControl1.SetIEColumnIndex(this.txtCustomer, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtCustomer, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtCustomer, 0);
            this.txtCustomer.IncludeNCodeForbidden = false;
            this.txtCustomer.Location = new System.Drawing.Point(3, 83);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.NCodeClassID = 6;
            this.txtCustomer.PopupManageButtonVisible = true;
            this.txtCustomer.PromptBizObjID = 10003;
            this.txtCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Normal;
            this.txtCustomer.ResetInputPromptDataNextTime = false;
            this.txtCustomer.SelectionStart = 0;
            this.txtCustomer.ShowImageBox = false;
            this.txtCustomer.Size = new System.Drawing.Size(257, 18);
            this.txtCustomer.TabIndex = 1;
            this.txtCustomer.Text = "";
            this.txtCustomer.TextColumnName = "NCodeName";
            this.txtCustomer.TSEditorStyle = ZalveZa.Enums.EditorStyle.List;
            this.txtCustomer.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Integer;
            this.txtCustomer.WordWrap = true;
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
            this.iExtenderControl1.SetIEColumnIndex(this.txtDetailCoding, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtDetailCoding, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtDetailCoding, 0);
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
            this.txtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtDetailCoding.WordWrap = true;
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
            this.iExtenderControl1.SetIEColumnIndex(this.txtInvoiceName, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtInvoiceName, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtInvoiceName, 0);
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
            this.txtInvoiceName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtInvoiceName.WordWrap = true;
            // 
            // txtBillDateFrom
            // 
            this.txtBillDateFrom.CanBeEmpty = true;
            this.txtBillDateFrom.Caption = "主管审核日期 由";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateFrom, 2);
            this.txtBillDateFrom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateFrom.FormatString = "yyyy-MM-dd";
            this.iExtenderControl1.SetIEColumnIndex(this.txtBillDateFrom, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtBillDateFrom, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtBillDateFrom, 0);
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
            // 
            // txtBillDateTo
            // 
            this.txtBillDateTo.CanBeEmpty = true;
            this.txtBillDateTo.Caption = "主管审核日期 至";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateTo, 2);
            this.txtBillDateTo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateTo.FormatString = "yyyy-MM-dd";
            this.iExtenderControl1.SetIEColumnIndex(this.txtBillDateTo, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtBillDateTo, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtBillDateTo, 0);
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
            // 
            // btnShowAll
            // 
            this.iExtenderControl1.SetIEColumnIndex(this.btnShowAll, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.btnShowAll, 1);
            this.iExtenderControl1.SetIERowIndex(this.btnShowAll, 0);
            this.btnShowAll.Location = new System.Drawing.Point(134, 286);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(75, 22);
            this.btnShowAll.TabIndex = 12;
            this.btnShowAll.Text = "显示全部";
            this.btnShowAll.UseVisualStyleBackColor = true;
            // 
            // btnSelect
            // 
            this.iExtenderControl1.SetIEColumnIndex(this.btnSelect, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.btnSelect, 1);
            this.iExtenderControl1.SetIERowIndex(this.btnSelect, 0);
            this.btnSelect.Location = new System.Drawing.Point(10, 286);
            this.btnSelect.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 22);
            this.btnSelect.TabIndex = 11;
            this.btnSelect.Text = "快速查询";
            this.btnSelect.UseVisualStyleBackColor = true;
            // 
            // QueryFilterField4PriceApproveBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.iExtenderControl1.SetIEColumnIndex(this, 0);
            this.iExtenderControl1.SetIEColumnSpan(this, 1);
            this.iExtenderControl1.SetIERowIndex(this, 0);
            this.Name = "QueryFilterField4PriceApproveBill";
            this.Size = new System.Drawing.Size(263, 320);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
