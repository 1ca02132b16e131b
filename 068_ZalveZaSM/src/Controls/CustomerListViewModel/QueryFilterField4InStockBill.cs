/*
 * Builds the SQL-style filter text for an in-stock bill list from a panel of customer, region,
 * code and date editors plus three check boxes, and sets up the prompts those editors open.
 * CriterialFilterString reads the controls again on every read and joins the conditions it finds
 * with and, then wraps the whole in parentheses. cbApproved switches between two modes. When it is
 * checked, the date range is required, is pre-filled with the last ten days, and the in-stock
 * clauses change. When it is unchecked, QueryFilterString.Filter4InStockBill is added instead. The
 * prompt handlers narrow what the customer and region pickers list, and ClearFieldValue puts every
 * control back to its default state.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.AppShop;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    public class QueryFilterField4InStockBill : QueryFilterField
    {
        /// <summary>
        /// Picks PlannedTime over InStockTime as the date column in CriterialFilterString when
        /// cbApproved is checked, and picks the matching caption pair in cbApproved_CheckedChanged.
        /// </summary>
        bool _HasLoad;
        // The constructor ran nothing: as its siblings' (QueryFilterField4ApproveBill), the layout, the handlers of this
        // file wired to their controls (btnSelect_Click is the customer editor's add-click handler), the search button,
        // and the panel's height.
        public QueryFilterField4InStockBill()
        {
            // Must run before the handler wiring below, because it creates the controls those
            // handlers attach to.
            InitializeComponent();

            this.txtCustomer.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(this.txtCustomer_PromptParmsNeed);
            this.txtCustomer.PopupAddClicked += new System.ComponentModel.HandledEventHandler(this.btnSelect_Click);
            this.txtCustomer.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(this.txtCustomer_PromptBizObjCreated);
            this.txtRegion.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(this.txtRegion_PromptBizObjCreated);
            this.cbApproved.CheckedChanged += new System.EventHandler(this.cbApproved_CheckedChanged);

            // Registers btnSelect with the base class; PerformFilterClick later clicks this same
            // button.
            SetButton(btnSelect);
            // Shrinks the control to the designer's table height, which is 288 px: nine 28 px rows
            // plus one 32 px row.
            this.Height = this.tableLayoutPanel1.Height;
        }

        #region 重写基类的属性


        /// <summary>
        /// 查询条件
        /// </summary>
        public override string CriterialFilterString
        {
            get
            {
                string str = "";
                string strInStock = "";

                // Customer and region IDs go in unquoted, because both editors use the integer
                // value type; DBNull or empty text skips the clause.
                if (txtCustomer.Value4DB != DBNull.Value && txtCustomer.Value4DB.ToString() != "")
                {
                    if (str != "")
                        str = str + " and ";
                    str = str + "CustomerNCodeID=" + txtCustomer.Value4DB.ToString();
                }

                if (txtRegion.Value4DB != DBNull.Value && txtRegion.Value4DB.ToString() != "")
                {
                    if (str != "")
                        str = str + " and ";
                    str = str + "RegionNCodeID=" + txtRegion.Value4DB.ToString();
                }

                if (txtDetailCoding.Value4DB != DBNull.Value && txtDetailCoding.Value4DB.ToString() != "")
                {
                    if (str != "")
                        str = str + " and ";
                    // Single quotes are doubled so the text stays inside the LIKE literal, and the
                    // % on both sides makes it a substring match. For example, ab'c becomes
                    // CustomBrand like '%ab''c%'.
                    str = str + "CustomBrand like '%" + txtDetailCoding.Value4DB.ToString().Replace("'", "''") + "%'";
                }

                //订单编号
                if (txtInvoiceName.Value4DB != DBNull.Value && txtInvoiceName.Value4DB.ToString() != "")
                {
                    if (str != "")
                        str = str + " and ";
                    str = str + "InvoiceName like '%" + txtInvoiceName.Value4DB.ToString().Replace("'", "''") + "%'";
                }

                // strInStock collects the status alternatives apart from str, so they can be
                // joined with or and then added as one parenthesised and-clause at the end.
                if (cbPartInStock.Checked)
                {
                    strInStock = strInStock + " InStockStatus = 1 ";
                }

                if (cbNoInStock.Checked)
                {
                    if (strInStock != "")
                        strInStock = strInStock + " or ";
                    strInStock = strInStock + " isnull(InStockStatus,0) = 0 ";
                }

                // Checked mode never adds Filter4InStockBill; the planned, completed and closed
                // flags below take its place.
                if (cbApproved.Checked)
                {
                    string strDate = "InStockTime";
                    if (_HasLoad)
                        strDate = "PlannedTime";

                    if (strInStock != "")
                    {
                        // With both status boxes checked, this gives ((status 1 or status 0/null)
                        // and planned and not completed) or (status 2 and planned), with the whole
                        // limited to bills that are not closed.
                        strInStock = "(" + strInStock + ")" + " and IsPlanned = 1 and isnull(IsCompleted,0) = 0 ";
                        strInStock = "( " + strInStock + " or (InStockStatus = 2 and IsPlanned = 1 ) ) and isnull(IsClosed, 0) = 0 ";
                    }
                    else
                    {
                        // With neither status box checked, only planned bills with status 2 that
                        // are not closed remain, and the condition goes straight into str.
                        if (str != "")
                            str = str + " and ";
                        str = str + "( IsPlanned = 1 and InStockStatus = 2)  and isnull(IsClosed,0)=0";
                    }

                    if (txtBillDateFrom.Text != "")
                    {
                        if (str != "")
                            str = str + " and ";
                        // The From text is compared as a quoted string against the chosen date
                        // column, with its quotes doubled as in the LIKE clauses.
                        str = str + "( " + strDate + " >= '" + txtBillDateFrom.Text.Replace("'", "''") + "' )";
                    }

                    if (txtBillDateTo.Text != "")
                    {
                        // Convert.ToDateTime throws on text that is not a date. The next day's
                        // midnight is used as an exclusive bound, so a To date of day D becomes <
                        // 'D+1' and keeps every time on day D.
                        DateTime dt = Convert.ToDateTime(txtBillDateTo.Text);
                        DateTime dt1 = dt.AddDays(1);
                        if (str != "")
                            str = str + " and ";
                        str = str + "(" + strDate + "  < '" + dt1.ToString("yyyy-MM-dd") + "' )";
                    }
                }
                else
                {
                    // Unchecked mode always adds Filter4InStockBill and filters the optional date
                    // range on PlannedTime only.
                    if (str != "")
                        str = str + " and " + QueryFilterString.Filter4InStockBill;
                    else
                        str = QueryFilterString.Filter4InStockBill;

                    if (txtBillDateFrom.Text != "")
                    {
                        if (str != "")
                            str = str + " and ";
                        str = str + "( PlannedTime >= '" + txtBillDateFrom.Text.Replace("'", "''") + "' )";
                    }

                    if (txtBillDateTo.Text != "")
                    {
                        DateTime dt = Convert.ToDateTime(txtBillDateTo.Text);
                        DateTime dt1 = dt.AddDays(1);
                        if (str != "")
                            str = str + " and ";
                        str = str + "(PlannedTime < '" + dt1.ToString("yyyy-MM-dd") + "' )";
                    }
                }

                // When web orders are enabled, rows with a null WebOrderStatus count as status 2
                // and are kept.
                if (ApplicationPermission.App_WebOrder)
                {
                    if (str != "")
                        str = str + " and ";
                    str = str + "( isnull(WebOrderStatus,2) = 2) ";
                }

                // Example: customer 12, both status boxes checked, cbApproved unchecked, web
                // orders off. This gives (CustomerNCodeID=12 and Filter4InStockBill and (
                // InStockStatus = 1 or isnull(InStockStatus,0) = 0 )).
                if (strInStock != "")
                {
                    if (str != "")
                        str = str + " and ";
                    str = str + "(" + strInStock + ")";
                }

                // The outer parentheses keep the result one unit when the caller combines it with
                // other conditions.
                if (str != "")
                    str = "(" + str + ")";

                return str;
            }
        }

        public override bool TSCheckBox1
        {
            // Exposes cbApproved through the base class's check box property, so setting it runs
            // the same CheckedChanged logic as a user click.
            get { return cbApproved.Checked; }
            set { cbApproved.Checked = value; }
        }

        #endregion

        #region 方法

        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            int h = tableLayoutPanel1.Height;
            int w = tableLayoutPanel1.Width;
            // Splits the table evenly with integer division. At 263 x 288 with 2 columns and 10
            // rows, each column gets 131 and each row 28; the leftover pixels are dropped.
            int rowHeight = h / tableLayoutPanel1.RowCount;
            int colWidth = w / tableLayoutPanel1.ColumnCount;

            for (int i = 0; i < tableLayoutPanel1.ColumnCount; i++)
            {
                tableLayoutPanel1.ColumnStyles[i].Width = colWidth;
            }

            for (int i = 0; i < tableLayoutPanel1.RowCount; i++)
            {
                tableLayoutPanel1.RowStyles[i].Height = rowHeight;
            }
        }

        #endregion

        #region 界面生成器生成的代码

        // Required field for Win Form Designer support
        private System.ComponentModel.IContainer components;
        private IExtenderControl iExtenderControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtCustomer;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtRegion;
        public ZalveZa.Controls.TSEditor txtBillDateFrom;
        public ZalveZa.Controls.TSEditor txtBillDateTo;
        private ZalveZa.UIControl.TSCheckBox cbPartInStock;
        public ZalveZa.UIControl.TSCheckBox cbApproved;
        public System.Windows.Forms.Button btnSelect;
        public System.Windows.Forms.Button btnShowAll;
        public ZalveZa.Controls.TSEditor txtDetailCoding;
        public ZalveZa.Controls.TSEditor txtInvoiceName;
        private ZalveZa.UIControl.TSCheckBox cbNoInStock;

        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
        private void btnSelect_Click(object sender, System.ComponentModel.HandledEventArgs e)
        {

            try
            {
                // Handled is set only after the helper returns, so if it throws, the error is
                // reported and Handled stays false.
                CustomerPopupHelper.DealPopupClick(sender, PopupClickType.AddClick);

                e.Handled = true;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
        private void txtCustomer_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            string strCriteria = default(string);
            bool bEmpAll = default(bool), bGetEmpDataPerm = default(bool);
            string criterial = "";

            try
            {

                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    string nCodeItemIDList = "";
                    criterial = "";

                    // Reads the customer rows bound to the user and the employee list the user may
                    // see. Each bAll flag, when true, means that restriction is skipped.
                    ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.Binded, out strCriteria, out bEmpAll);
                    ZalveZa.UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(out nCodeItemIDList, out bGetEmpDataPerm);

                    if (!bEmpAll && strCriteria != "")
                    {
                        if (criterial != "")
                            criterial = "(" + criterial + ") and ";

                        // Example: strCriteria 1,2 and nCodeItemIDList 7 give NCodeItemID in (1,2)
                        // and CustomerEmpNCodeID in (7).
                        criterial = criterial + "NCodeItemID in (" + strCriteria + ")";
                    }

                    if (!bGetEmpDataPerm && nCodeItemIDList != "")
                    {
                        if (criterial != "")
                            criterial = criterial + " and ";

                        criterial = criterial + " CustomerEmpNCodeID in (" + nCodeItemIDList + ")";
                    }

                    // The event's criteria is overwritten only when some restriction was built;
                    // otherwise whatever value it already held stays.
                    if (!String.IsNullOrWhiteSpace(criterial))
                        e.CriteriaCustomer = criterial;
                }

            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }


        }

        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
        private void txtCustomer_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // Both keys are forced to fixed values whether or not they were already present,
                // so earlier page parameters cannot change the customer prompt's class or tree
                // type.
                if (!e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms.Add("NCodeClassID", "6");
                }
                else
                {
                    e.PageParms["NCodeClassID"] = "6";
                }

                if (!e.PageParms.ContainsKey("TreeType"))
                {
                    e.PageParms.Add("TreeType", "0");
                }
                else
                    e.PageParms["TreeType"] = "0";

            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }

        }

        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
        private void txtRegion_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {

                // Limits the region prompt to rows with fTVNCodeIsLeaf=1.
                e.CriteriaCustomer = "fTVNCodeIsLeaf=1";


            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
        private void cbApproved_CheckedChanged(object sender, EventArgs e)
        {

            try
            {
                // The date editors become mandatory only in checked mode, where the date range is
                // part of the filter logic above.
                txtBillDateFrom.CanBeEmpty = txtBillDateTo.CanBeEmpty = !cbApproved.Checked;
                if (cbApproved.Checked)
                {
                    if (_HasLoad)
                    {
                        txtBillDateFrom.Caption = "派单日期 由";
                        txtBillDateTo.Caption = "派单日期 至";
                    }
                    else
                    {
                        txtBillDateFrom.Caption = "完全入库日期由";
                        txtBillDateTo.Caption = "完全入库日期至";
                    }
                    // Pre-fills a ten-day window that ends today, in short date format, so the
                    // first query in checked mode has a range without user input.
                    txtBillDateTo.Text = DateTime.Now.ToShortDateString();
                    txtBillDateFrom.Text = DateTime.Now.AddDays(-10).ToShortDateString();
                }
                else
                {
                    txtBillDateFrom.Caption = "派单日期 由";
                    txtBillDateTo.Caption = "派单日期 至";
                    // Unchecking clears both dates, so unchecked mode starts with no date limit.
                    txtBillDateFrom.Text = "";
                    txtBillDateTo.Text = "";
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        #endregion

        public void PerformFilterClick()
        {
            // Triggers the same button the constructor passed to SetButton, so code can run a
            // query as if the user clicked it.
            this.PerformButtonClick(this.btnSelect);
        }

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
            // Unchecking cbApproved returns to unchecked mode. Both status boxes end up checked,
            // so the default filter includes partly stocked and unstocked bills.
            cbApproved.Checked = false;
            this.cbNoInStock.Checked = true;
            this.cbPartInStock.Checked = true;
        }

        /// <summary>
        /// Has no body. InitializeComponent attaches it to txtCustomer's Click event, so clicks
        /// there run nothing here.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
        private void cbPartInStock_CheckedChanged(object sender, EventArgs e)
        {
        }

        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, and with it the extender component, only on
            // explicit disposal, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtInvoiceName = new ZalveZa.Controls.TSEditor();
            this.txtDetailCoding = new ZalveZa.Controls.TSEditor();
            this.txtCustomer = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtRegion = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.btnShowAll = new System.Windows.Forms.Button();
            this.cbApproved = new ZalveZa.UIControl.TSCheckBox();
            this.txtBillDateTo = new ZalveZa.Controls.TSEditor();
            this.txtBillDateFrom = new ZalveZa.Controls.TSEditor();
            this.btnSelect = new System.Windows.Forms.Button();
            this.cbPartInStock = new ZalveZa.UIControl.TSCheckBox();
            this.cbNoInStock = new ZalveZa.UIControl.TSCheckBox();
            this.iExtenderControl1 = new IExtenderControl(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.txtInvoiceName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtDetailCoding, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtCustomer, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtRegion, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnShowAll, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.cbApproved, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateTo, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateFrom, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnSelect, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.cbPartInStock, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbNoInStock, 0, 8);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iExtenderControl1.SetIEColumnIndex(this.tableLayoutPanel1, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.tableLayoutPanel1, 1);
            this.iExtenderControl1.SetIERowIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 10;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(263, 288);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.AlwaysPromptItemModel = false;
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
            this.txtInvoiceName.Location = new System.Drawing.Point(3, 62);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PromptBizObjID = 0;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.ShowImageBox = false;
            this.txtInvoiceName.Size = new System.Drawing.Size(257, 19);
            this.txtInvoiceName.TabIndex = 19;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtInvoiceName.WordWrap = true;
            // 
            // txtDetailCoding
            // 
            this.txtDetailCoding.AlwaysPromptItemModel = false;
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
            this.txtDetailCoding.Location = new System.Drawing.Point(3, 87);
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NCodeClassID = 0;
            this.txtDetailCoding.PromptBizObjID = 0;
            this.txtDetailCoding.ResetInputPromptDataNextTime = false;
            this.txtDetailCoding.SelectionStart = 0;
            this.txtDetailCoding.ShowImageBox = false;
            this.txtDetailCoding.Size = new System.Drawing.Size(257, 22);
            this.txtDetailCoding.TabIndex = 18;
            this.txtDetailCoding.Text = "";
            this.txtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtDetailCoding.WordWrap = true;
            // 
            // txtCustomer
            // 
            this.txtCustomer.AlwaysPromptItemModel = false;
            this.txtCustomer.CaculateCanEdit = false;
            this.txtCustomer.CanBeEmpty = true;
            this.txtCustomer.Caption = "客    户";
            this.txtCustomer.CaptionForeColor = System.Drawing.Color.Black;
            this.txtCustomer.CodeColumnName = "NCode";
            this.tableLayoutPanel1.SetColumnSpan(this.txtCustomer, 2);
            this.txtCustomer.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtCustomer.fTVNCodeClassID = 6;
            this.txtCustomer.IDColumnName = "NCodeItemID";
            this.iExtenderControl1.SetIEColumnIndex(this.txtCustomer, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtCustomer, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtCustomer, 0);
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
            this.txtCustomer.Size = new System.Drawing.Size(257, 21);
            this.txtCustomer.TabIndex = 1;
            this.txtCustomer.Text = "";
            this.txtCustomer.TextColumnName = "NCodeName";
            this.txtCustomer.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtCustomer.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.IntType;
            this.txtCustomer.WordWrap = true;
            this.txtCustomer.Click += new System.EventHandler(this.cbPartInStock_CheckedChanged);
            // 
            // txtRegion
            // 
            this.txtRegion.AlwaysPromptItemModel = false;
            this.txtRegion.CaculateCanEdit = false;
            this.txtRegion.CanBeEmpty = true;
            this.txtRegion.Caption = "客户区域";
            this.txtRegion.CaptionForeColor = System.Drawing.Color.Black;
            this.txtRegion.CodeColumnName = "NCode";
            this.tableLayoutPanel1.SetColumnSpan(this.txtRegion, 2);
            this.txtRegion.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtRegion.fTVNCodeClassID = 1005;
            this.txtRegion.IDColumnName = "fTVItemID";
            this.iExtenderControl1.SetIEColumnIndex(this.txtRegion, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtRegion, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtRegion, 0);
            this.txtRegion.IncludeNCodeForbidden = false;
            this.txtRegion.Location = new System.Drawing.Point(3, 31);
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
            this.txtRegion.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtRegion.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.IntType;
            this.txtRegion.WordWrap = true;
            // 
            // btnShowAll
            // 
            this.iExtenderControl1.SetIEColumnIndex(this.btnShowAll, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.btnShowAll, 1);
            this.iExtenderControl1.SetIERowIndex(this.btnShowAll, 0);
            this.btnShowAll.Location = new System.Drawing.Point(134, 255);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(75, 23);
            this.btnShowAll.TabIndex = 16;
            this.btnShowAll.Text = "显示全部";
            this.btnShowAll.UseVisualStyleBackColor = true;
            // 
            // cbApproved
            // 
            this.cbApproved.Caption = "只显示已完全入库单据";
            this.cbApproved.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbApproved.CaptionValidation = "";
            this.cbApproved.Checked = false;
            this.tableLayoutPanel1.SetColumnSpan(this.cbApproved, 2);
            this.cbApproved.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.iExtenderControl1.SetIEColumnIndex(this.cbApproved, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.cbApproved, 1);
            this.iExtenderControl1.SetIERowIndex(this.cbApproved, 0);
            this.cbApproved.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbApproved.Location = new System.Drawing.Point(3, 172);
            this.cbApproved.Name = "cbApproved";
            this.cbApproved.ReadOnly = false;
            this.cbApproved.Size = new System.Drawing.Size(257, 21);
            this.cbApproved.TabIndex = 10;
            this.cbApproved.Text = "只显示已确认单据(灰字)";
            this.cbApproved.Value4DB = 0;
            // 
            // txtBillDateTo
            // 
            this.txtBillDateTo.AlwaysPromptItemModel = false;
            this.txtBillDateTo.CanBeEmpty = true;
            this.txtBillDateTo.Caption = "派单日期 至";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateTo, 2);
            this.txtBillDateTo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateTo.FormatString = "yyyy-MM-dd";
            this.iExtenderControl1.SetIEColumnIndex(this.txtBillDateTo, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtBillDateTo, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtBillDateTo, 0);
            this.txtBillDateTo.IncludeNCodeForbidden = false;
            this.txtBillDateTo.Location = new System.Drawing.Point(3, 143);
            this.txtBillDateTo.Name = "txtBillDateTo";
            this.txtBillDateTo.NCodeClassID = 0;
            this.txtBillDateTo.PromptBizObjID = 0;
            this.txtBillDateTo.ResetInputPromptDataNextTime = false;
            this.txtBillDateTo.SelectionStart = 0;
            this.txtBillDateTo.ShowImageBox = false;
            this.txtBillDateTo.Size = new System.Drawing.Size(257, 22);
            this.txtBillDateTo.TabIndex = 8;
            this.txtBillDateTo.Text = "";
            this.txtBillDateTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateType;
            this.txtBillDateTo.WordWrap = true;
            // 
            // txtBillDateFrom
            // 
            this.txtBillDateFrom.AlwaysPromptItemModel = false;
            this.txtBillDateFrom.CanBeEmpty = true;
            this.txtBillDateFrom.Caption = "派单日期 由";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateFrom, 2);
            this.txtBillDateFrom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateFrom.FormatString = "yyyy-MM-dd";
            this.iExtenderControl1.SetIEColumnIndex(this.txtBillDateFrom, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtBillDateFrom, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtBillDateFrom, 0);
            this.txtBillDateFrom.IncludeNCodeForbidden = false;
            this.txtBillDateFrom.Location = new System.Drawing.Point(3, 118);
            this.txtBillDateFrom.Name = "txtBillDateFrom";
            this.txtBillDateFrom.NCodeClassID = 0;
            this.txtBillDateFrom.PromptBizObjID = 0;
            this.txtBillDateFrom.ResetInputPromptDataNextTime = false;
            this.txtBillDateFrom.SelectionStart = 0;
            this.txtBillDateFrom.ShowImageBox = false;
            this.txtBillDateFrom.Size = new System.Drawing.Size(257, 19);
            this.txtBillDateFrom.TabIndex = 7;
            this.txtBillDateFrom.Text = "";
            this.txtBillDateFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateType;
            this.txtBillDateFrom.WordWrap = true;
            // 
            // btnSelect
            // 
            this.iExtenderControl1.SetIEColumnIndex(this.btnSelect, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.btnSelect, 1);
            this.iExtenderControl1.SetIERowIndex(this.btnSelect, 0);
            this.btnSelect.Location = new System.Drawing.Point(10, 255);
            this.btnSelect.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 15;
            this.btnSelect.Text = "快速查询";
            this.btnSelect.UseVisualStyleBackColor = true;
            // 
            // cbPartInStock
            // 
            this.cbPartInStock.Caption = "显示部分入库单据";
            this.cbPartInStock.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbPartInStock.CaptionValidation = "";
            this.cbPartInStock.Checked = false;
            this.tableLayoutPanel1.SetColumnSpan(this.cbPartInStock, 2);
            this.cbPartInStock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.iExtenderControl1.SetIEColumnIndex(this.cbPartInStock, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.cbPartInStock, 1);
            this.iExtenderControl1.SetIERowIndex(this.cbPartInStock, 0);
            this.cbPartInStock.Location = new System.Drawing.Point(3, 199);
            this.cbPartInStock.Name = "cbPartInStock";
            this.cbPartInStock.ReadOnly = false;
            this.cbPartInStock.Size = new System.Drawing.Size(257, 22);
            this.cbPartInStock.TabIndex = 20;
            this.cbPartInStock.Text = "tsCheckBox1";
            this.cbPartInStock.Value4DB = 0;
            // 
            // cbNoInStock
            // 
            this.cbNoInStock.Caption = "显示未入库单据";
            this.cbNoInStock.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbNoInStock.CaptionValidation = "";
            this.cbNoInStock.Checked = false;
            this.tableLayoutPanel1.SetColumnSpan(this.cbNoInStock, 2);
            this.cbNoInStock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.iExtenderControl1.SetIEColumnIndex(this.cbNoInStock, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.cbNoInStock, 1);
            this.iExtenderControl1.SetIERowIndex(this.cbNoInStock, 0);
            this.cbNoInStock.Location = new System.Drawing.Point(3, 227);
            this.cbNoInStock.Name = "cbNoInStock";
            this.cbNoInStock.ReadOnly = false;
            this.cbNoInStock.Size = new System.Drawing.Size(257, 22);
            this.cbNoInStock.TabIndex = 21;
            this.cbNoInStock.Text = "tsCheckBox2";
            this.cbNoInStock.Value4DB = 0;
            // 
            // QueryFilterField4InStockBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.iExtenderControl1.SetIEColumnIndex(this, 0);
            this.iExtenderControl1.SetIEColumnSpan(this, 1);
            this.iExtenderControl1.SetIERowIndex(this, 0);
            this.Name = "QueryFilterField4InStockBill";
            this.Size = new System.Drawing.Size(263, 288);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
