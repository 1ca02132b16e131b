/*
 * A WinForms filter panel for production planning. It builds filter-expression strings from its
 * customer, work-order, drawing-number and date-range editors, and on a background thread fills a
 * list of customers whose rows are allowed to produce but are not yet planned or closed. The host
 * subscribes to the three public events, which forward button clicks and list double-clicks. The
 * host then reads BuildAllowProduceCriteria and BuildPlanCriteria to run its own query. The
 * customer editor's prompt events fix the lookup to code class 6 and, when customer data
 * permission is on, limit it to permitted customers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.PageCommon;
using ZalveZa.SubForm;
using ZalveZa.SM;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;


namespace ZalveZa.PT.ProductPlan
{
    /// <summary>
    /// 生产计划过滤控件
    /// </summary>
    public partial class CtlFilter : UserControl
    {
        /// <summary>
        /// 双击
        /// </summary>
        public event EventHandler ListViewDoubleClick;

        /// <summary>
        /// 查询
        /// </summary>
        public event EventHandler TSPerformQuery;

        /// <summary>
        /// 显示查询条件
        /// </summary>
        public event EventHandler ShowCriteria;

        /// <summary>
        /// The constructor hooks the editor and list events here rather than in the designer code,
        /// so each handler is attached once per instance.
        /// </summary>
        public CtlFilter()
        {
            InitializeInstance(this);
            InitializeComponent();

            this.lvList.View = View.Details;
            // Columns are added only when the designer defined none. FillListView relies on column
            // 0 holding the region and every later column holding the customer name.
            if (this.lvList.Columns.Count == 0)
            {
                this.lvList.Columns.Add("区域", 40, HorizontalAlignment.Left);
                // The customer column takes the list width minus 60 at construction time; it does
                // not resize when the list later fills its group box.
                this.lvList.Columns.Add("客户", this.lvList.Width - 60, HorizontalAlignment.Left );
            }

            this.lvList.GridLines = true;
            this.lvList.FullRowSelect = true;
            this.lvList.AllowColumnReorder = true;
            this.lvList.Height = 10;
            this.lvList.Items.Clear();

            // The prompt list of the customer editor shows the code and the code name of each
            // candidate.
            this.txtCustomer.ListColumns.Clear();
            this.txtCustomer.ListColumns.Add("NCode");
            this.txtCustomer.ListColumns.Add("NCodeName");
            this.txtCustomer.PromptParmsNeed += new PromptParmsNeedEventHandler(txtCustomer_PromptParmsNeed);
            this.txtCustomer.PopupAddClicked += new HandledEventHandler(txtCustomer_PopupAddClicked);
            this.txtCustomer.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(txtCustomer_PromptBizObjCreated);
            this.lvList.DoubleClick += new EventHandler(lvList_DoubleClick);
        }

        /// <summary>
        /// Exceptions thrown by subscribers of ListViewDoubleClick are caught here and passed to
        /// WinFunction.DealWithError, so they do not escape the WinForms event loop.
        /// </summary>
        void lvList_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (this.ListViewDoubleClick != null)
                {
                    // The sender is the ListView itself. A subscriber can read the selected item's
                    // Tag, which FillListView sets to the source DataRow.
                    this.ListViewDoubleClick(sender, e);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }            
        }
        /// <summary>
        /// Wired to the quick-query button in InitializeComponent. With no subscriber to
        /// TSPerformQuery the click does nothing.
        /// </summary>
        private void BtnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.TSPerformQuery != null)
                {
                    this.TSPerformQuery(sender, e);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Wired to the criteria button. With no subscriber to ShowCriteria the click does nothing.
        /// </summary>
        private void BtnCriteria_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ShowCriteria != null)
                {
                    this.ShowCriteria(sender, e);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #region 业务逻辑

        /// <summary>
        /// 客户、工单、图号及允投产日期条件
        /// </summary>
        internal string BuildAllowProduceCriteria()
        {
            // Each editor that holds a non-empty value appends one clause, joined by " and ". If
            // every editor is empty, the result is an empty string. For example, customer 42 and
            // work order A% give "CustomerNCodeID=42 and InvoiceName like 'A%'".
            string strFilterExpression = "";
            // 客户
            if (this.txtCustomer.Value4DB != DBNull.Value)
            {
                if (this.txtCustomer.Value4DB.ToString() != "")
                {
                    if (strFilterExpression != "")
                    {
                        strFilterExpression = strFilterExpression + " and ";
                    }
                    // The customer ID is inserted unquoted, as a number.
                    strFilterExpression = strFilterExpression + "CustomerNCodeID=" + this.txtCustomer.Value4DB.ToString();
                }
            }
            // 工单输入框
            if (this.txtInvoiceName.Value4DB != DBNull.Value)
            {
                if (this.txtInvoiceName.Value4DB.ToString() != "")
                {
                    if (strFilterExpression != "")
                    {
                        strFilterExpression = strFilterExpression + " and ";
                    }
                    // Single quotes are doubled to keep the literal intact. No wildcards are
                    // added, so input without % or _ matches the work order name exactly.
                    strFilterExpression = strFilterExpression + "InvoiceName like '" + this.txtInvoiceName.Value4DB.ToString().Replace("'", "''") + "'";
                }
            }
            // 图号
            if (this.txtDetailCoding.Value4DB != DBNull.Value)
            {
                if (this.txtDetailCoding.Value4DB.ToString() != "")
                {
                    if (strFilterExpression != "")
                    {
                        strFilterExpression = strFilterExpression + " and ";
                    }
                    // The drawing-number text is matched against the CustomBrand column, quoted
                    // and wildcarded the same way as the work order.
                    strFilterExpression = strFilterExpression + "CustomBrand like '" + this.txtDetailCoding.Value4DB.ToString().Replace("'", "''") + "'";
                }
            }
            // 允投产自
            if (this.txtAllowProduceFrom.Value4DB != DBNull.Value)
            {
                if (this.txtAllowProduceFrom.Value4DB.ToString() != "")
                {
                    if (strFilterExpression != "")
                    {
                        strFilterExpression = strFilterExpression + " and ";
                    }
                    DateTime dtFrom;
                    dtFrom = Convert.ToDateTime(this.txtAllowProduceFrom.Value4DB);
                    // Only the date part is written, as yyyy-MM-dd, so the lower bound starts at
                    // midnight of the chosen day.
                    strFilterExpression = strFilterExpression + "AllowProduceTime >= '" + dtFrom.ToString("yyyy-MM-dd") + "'";
                }
            }
            if (this.txtAllowProduceTo.Value4DB != DBNull.Value)
            {
                if (this.txtAllowProduceTo.Value4DB.ToString() != "")
                {
                    DateTime dtTo;
                    // The upper bound is read from Text and moved one day later. An entry of the
                    // 5th becomes "<= " the 6th, so rows timed during the 5th still pass.
                    dtTo = Convert.ToDateTime(this.txtAllowProduceTo.Text).AddDays(1);
                    if (strFilterExpression != "")
                    {
                        strFilterExpression = strFilterExpression + " and ";
                    }
                    strFilterExpression = strFilterExpression + "AllowProduceTime <= '" + dtTo.ToString("yyyy-MM-dd") + "'";
                }
            }

            // Callers must combine this string with their own filter. It is empty when no
            // condition was entered.
            return strFilterExpression;
        }

        /// <summary>
        /// 计划开工及完工日期条件
        /// </summary>
        internal string BuildPlanCriteria()
        {
            // Built the same way as BuildAllowProduceCriteria, but with the start and end date
            // ranges against PlanBeginDate and PlanEndDate. The clauses appear in the order
            // start-from, start-to, end-from, end-to.
            string strFilterExpression = "";
            if (this.txtPlanProduceStartFrom.Value4DB != DBNull.Value)
            {
                if (this.txtPlanProduceStartFrom.Value4DB.ToString() != "")
                {
                    if (strFilterExpression != "")
                    {
                        strFilterExpression = strFilterExpression + " and ";
                    }
                    DateTime dtFrom;
                    dtFrom = Convert.ToDateTime(this.txtPlanProduceStartFrom.Value4DB);
                    strFilterExpression = strFilterExpression + "PlanBeginDate >= '" + dtFrom.ToString("yyyy-MM-dd") + "'";
                }
            }
            if (this.txtPlanProduceStartTo.Value4DB != DBNull.Value)
            {
                if (this.txtPlanProduceStartTo.Value4DB.ToString() != "")
                {
                    DateTime dtTo;
                    // As with the allowed-produce range, the "to" date comes from Text and is
                    // extended by one day, so the whole chosen day is included.
                    dtTo = Convert.ToDateTime(this.txtPlanProduceStartTo.Text).AddDays(1);
                    if (strFilterExpression != "")
                    {
                        strFilterExpression = strFilterExpression + " and ";
                    }
                    strFilterExpression = strFilterExpression + "PlanBeginDate <= '" + dtTo.ToString("yyyy-MM-dd") + "'";
                }
            }
            if (this.txtPlanProduceEndFrom.Value4DB != DBNull.Value)
            {
                if (this.txtPlanProduceEndFrom.Value4DB.ToString() != "")
                {
                    if (strFilterExpression != "")
                    {
                        strFilterExpression = strFilterExpression + " and ";
                    }
                    DateTime dtFrom;
                    dtFrom = Convert.ToDateTime(this.txtPlanProduceEndFrom.Value4DB);
                    strFilterExpression = strFilterExpression + "PlanEndDate >= '" + dtFrom.ToString("yyyy-MM-dd") + "'";
                }
            }
            if (this.txtPlanProduceEndTo.Value4DB != DBNull.Value)
            {
                if (this.txtPlanProduceEndTo.Value4DB.ToString() != "")
                {
                    DateTime dtTo;
                    dtTo = Convert.ToDateTime(this.txtPlanProduceEndTo.Text).AddDays(1);
                    if (strFilterExpression != "")
                    {
                        strFilterExpression = strFilterExpression + " and ";
                    }
                    strFilterExpression = strFilterExpression + "PlanEndDate <= '" + dtTo.ToString("yyyy-MM-dd") + "'";
                }
            }

            return strFilterExpression;
        }
 
        /// <summary>
        /// Runs on the thread created in StartBackgroundLoad. The query executes off the UI thread,
        /// and only the list update is marshalled back.
        /// </summary>
        private void FillListView()
        {
            DataView dv;
            // The fixed condition selects rows that are allowed to produce, have IsPlanned null or
            // 0, and have IsClosed null or 0.
            dv = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, "(IsAllowProduce = 1 and isnull(IsPlanned,0) = 0 ) and isnull(IsClosed,0)=0");
            // Everything that touches lvList is inside this delegate, because WinForms controls
            // may only be changed on the thread that created them.
            MethodInvoker p = delegate()
            {
                this.lvList.Items.Clear();

                // This holds the customer IDs already shown, so each customer appears once. The
                // first row met for a customer decides its region text and its Tag.
                List<long> lst;
                lst = new List<long>();
                for (int i= 0; i < dv.Table.Rows.Count; i++)
                {
                    DataRow dr;
                    dr = dv.Table.Rows[i];
                    ListViewItem lvi;
                    lvi = new ListViewItem();
                    // Convert.ToInt64 is applied to CustomerNCodeID of every row, before the
                    // duplicate check.
                    long iCode = Convert.ToInt64(dr["CustomerNCodeID"]);
                    if (lst.Contains(iCode))
                    {
                        continue;
                    }
                    lst.Add(iCode);
                    // Column 0 fills the item's own first subitem with the region. Each later
                    // column appends the customer name, so with the default two columns an item
                    // has exactly two subitems.
                    for (int j = 0; j < this.lvList.Columns.Count; j++)
                    {
                        if (j == 0)
                        {
                            lvi.SubItems[0].Text = dr["RegionNCodeName"].ToString().TrimEnd();
                        }
                        else
                        {
                            lvi.SubItems.Add (dr["CustomerNCodeName"].ToString().TrimEnd());
                        }
                    }
                    // The whole DataRow is kept so double-click subscribers can read any column of
                    // the chosen customer.
                    lvi.Tag = dr;
                    this.lvList.Items.Add(lvi);
                }
 
            };
            // When called from the background thread, Invoke blocks until the UI thread has filled
            // the list. A direct call runs the delegate at once.
            if (this.lvList.InvokeRequired)
            {
                this.lvList.Invoke(p);
            }
            else
            {
                p.Invoke();
            }
        }
        /// <summary>
        /// Each call replaces the reference in ts with a new thread. Earlier threads are not joined
        /// or stopped.
        /// </summary>
        internal void StartBackgroundLoad()
        {
            this.ts = new System.Threading.Thread(FillListView);
            this.ts.Start();
        }
        #endregion

        #region 基础服务
        private void txtCustomer_PopupAddClicked(object sender, HandledEventArgs e)
        {
            try
            {
                // This opens the add page for the customer editor. Setting Handled tells the
                // editor the popup click has been dealt with.
                this.popupCreateData(sender, PopupClickType.AddClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// AddClick opens an add-record page seeded with the editor's typed text and waits for its
        /// PromptReturn. Any other click type opens the code management page. Both branches clear
        /// the editor value before showing the dialog.
        /// </summary>
        private void popupCreateData(object sender, PopupClickType PopupClickType)
        {
            TSEditor ctl;
            ctl = sender as TSEditor;
            if (PopupClickType == PopupClickType.AddClick)
            {
                IPageApp app;
                // Parameters are passed as alternating name/value strings. NCodeClassID 6 matches
                // the class set on txtCustomer in InitializeComponent.
                app = RequestPage.GetPageByURLParams("31002", "_BizObjID",
                    "10003", "NCodeClassID",
                    "6", "_PageStatus", "_Add", "_ShowSeq", "0", "_OpenFromEditorPopupAdd", "1", "_InputedText", ctl.Text);
                ctl.Value4DB = DBNull.Value;
                ((ITSPromptForm)app).PromptReturn += new PromptReturnEventHandler(this.PromptReturn4PopupAdd);
                RequestPage.ShowDialogPage(app);
                return;
            }
            ctl.Value4DB = DBNull.Value;
            IPageApp app2;
            app2 = (IPageApp)RequestPage.GetPageByURL("31013?_BizObjID=" + 
                "10003" + "&NCodeClassID="+
                "6" + "&TreeType=0");

            RequestPage.ShowDialogPage(app2);
        }
        /// <summary>
        /// This always writes into txtCustomer, whichever editor opened the add page. It fills the
        /// display text, ID, code and selected text from the returned row.
        /// </summary>
        private void PromptReturn4PopupAdd(object sender, PromptReturnArgs e)
        {
            try
            {
                if (e.SelectedDataRow != null)
                {
                    if (this.txtCustomer != null)
                    {
                        // Text is trimmed of trailing spaces, while SelectedText keeps the raw
                        // NCodeName value.
                        this.txtCustomer.Text = e.SelectedDataRow["NCodeName"].ToString().TrimEnd();
                        this.txtCustomer.SelectedID = e.SelectedDataRow["NCodeItemID"];
                        this.txtCustomer.SelectedCode = e.SelectedDataRow["NCode"];
                        this.txtCustomer.SelectedText = e.SelectedDataRow["NCodeName"].ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }
        private void txtCustomer_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // The permission check runs only when customer data permission is enabled for the
                // application. Otherwise the prompt is left unrestricted.
                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    string strCustomers = null;
                    bool blCanNotSearchSelf = false;
                    ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(
                        ZalveZa.UIBase_Perm.DataPermissionType.Query, out strCustomers, out blCanNotSearchSelf);
                    // An empty permitted list leaves the prompt unrestricted, and so does
                    // blCanNotSearchSelf being true. Otherwise the prompt is limited to the listed
                    // NCodeItemIDs.
                    if (strCustomers != "")
                    {
                        if (blCanNotSearchSelf)
                        {
                            return;
                        }
                        // strCustomers is inserted as-is into an IN list, so it is expected to be
                        // a comma-separated list of IDs.
                        e.CriteriaCustomer = "NCodeItemID in (" + strCustomers + ")";
                    }
                }                                
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }
        /// <summary>
        /// This overwrites or adds NCodeClassID 6 and TreeType 0, so the prompt page always opens
        /// on the same code class and tree type as the management page in popupCreateData.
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
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.txtCustomer = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtInvoiceName = new ZalveZa.Controls.TSEditor();
            this.txtDetailCoding = new ZalveZa.Controls.TSEditor();
            this.txtAllowProduceTo = new ZalveZa.Controls.TSEditor();
            this.txtAllowProduceFrom = new ZalveZa.Controls.TSEditor();
            this.txtPlanProduceStartTo = new ZalveZa.Controls.TSEditor();
            this.txtPlanProduceStartFrom = new ZalveZa.Controls.TSEditor();
            this.txtPlanProduceEndTo = new ZalveZa.Controls.TSEditor();
            this.txtPlanProduceEndFrom = new ZalveZa.Controls.TSEditor();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbCustomer = new System.Windows.Forms.GroupBox();
            this.lvList = new System.Windows.Forms.ListView();
            this.btnQuickFilter = new System.Windows.Forms.Button();
            this.btnCriteria = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.gbCustomer.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCustomer
            // 
            this.txtCustomer.CaculateCanEdit = false;
            this.txtCustomer.CanBeEmpty = true;
            this.txtCustomer.Caption = "";
            this.txtCustomer.CaptionForeColor = System.Drawing.Color.Black;
            this.txtCustomer.CodeColumnName = "NCode";
            this.txtCustomer.fTVNCodeClassID = 6;
            this.txtCustomer.IDColumnName = "NCodeItemID";
            this.txtCustomer.IncludeNCodeForbidden = false;
            this.txtCustomer.Location = new System.Drawing.Point(3, 5);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.NCodeClassID = 6;
            this.txtCustomer.PopupManageButtonVisible = true;
            this.txtCustomer.PromptBizObjID = 10003;
            this.txtCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Normal;
            this.txtCustomer.ResetInputPromptDataNextTime = false;
            this.txtCustomer.SelectionStart = 0;
            this.txtCustomer.Size = new System.Drawing.Size(192, 21);
            this.txtCustomer.TabIndex = 2;
            this.txtCustomer.Text = "";
            this.txtCustomer.TextColumnName = "NCodeName";
            this.txtCustomer.TSEditorStyle = ZalveZa.Enums.EditorStyle.Default;
            this.txtCustomer.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.CanBeEmpty = true;
            this.txtInvoiceName.Caption = "";
            this.txtInvoiceName.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.txtInvoiceName.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtInvoiceName.FormatString = "";
            this.txtInvoiceName.IncludeNCodeForbidden = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(3, 32);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PromptBizObjID = 0;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.Size = new System.Drawing.Size(192, 19);
            this.txtInvoiceName.TabIndex = 21;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            // 
            // txtDetailCoding
            // 
            this.txtDetailCoding.CanBeEmpty = true;
            this.txtDetailCoding.Caption = "";
            this.txtDetailCoding.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.txtDetailCoding.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtDetailCoding.FormatString = "";
            this.txtDetailCoding.IncludeNCodeForbidden = false;
            this.txtDetailCoding.Location = new System.Drawing.Point(3, 57);
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NCodeClassID = 0;
            this.txtDetailCoding.PromptBizObjID = 0;
            this.txtDetailCoding.ResetInputPromptDataNextTime = false;
            this.txtDetailCoding.SelectionStart = 0;
            this.txtDetailCoding.Size = new System.Drawing.Size(192, 24);
            this.txtDetailCoding.TabIndex = 20;
            this.txtDetailCoding.Text = "";
            this.txtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            // 
            // txtAllowProduceTo
            // 
            this.txtAllowProduceTo.CanBeEmpty = true;
            this.txtAllowProduceTo.Caption = "";
            this.txtAllowProduceTo.FormatString = "yyyy-MM-dd";
            this.txtAllowProduceTo.IncludeNCodeForbidden = false;
            this.txtAllowProduceTo.Location = new System.Drawing.Point(3, 112);
            this.txtAllowProduceTo.Name = "txtAllowProduceTo";
            this.txtAllowProduceTo.NCodeClassID = 0;
            this.txtAllowProduceTo.PromptBizObjID = 0;
            this.txtAllowProduceTo.ResetInputPromptDataNextTime = false;
            this.txtAllowProduceTo.SelectionStart = 0;
            this.txtAllowProduceTo.Size = new System.Drawing.Size(192, 22);
            this.txtAllowProduceTo.TabIndex = 23;
            this.txtAllowProduceTo.Text = "";
            this.txtAllowProduceTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            // 
            // txtAllowProduceFrom
            // 
            this.txtAllowProduceFrom.CanBeEmpty = true;
            this.txtAllowProduceFrom.Caption = "";
            this.txtAllowProduceFrom.FormatString = "yyyy-MM-dd";
            this.txtAllowProduceFrom.IncludeNCodeForbidden = false;
            this.txtAllowProduceFrom.Location = new System.Drawing.Point(3, 87);
            this.txtAllowProduceFrom.Name = "txtAllowProduceFrom";
            this.txtAllowProduceFrom.NCodeClassID = 0;
            this.txtAllowProduceFrom.PromptBizObjID = 0;
            this.txtAllowProduceFrom.ResetInputPromptDataNextTime = false;
            this.txtAllowProduceFrom.SelectionStart = 0;
            this.txtAllowProduceFrom.Size = new System.Drawing.Size(192, 19);
            this.txtAllowProduceFrom.TabIndex = 22;
            this.txtAllowProduceFrom.Text = "";
            this.txtAllowProduceFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            // 
            // txtPlanProduceStartTo
            // 
            this.txtPlanProduceStartTo.CanBeEmpty = true;
            this.txtPlanProduceStartTo.Caption = "";
            this.txtPlanProduceStartTo.FormatString = "yyyy-MM-dd";
            this.txtPlanProduceStartTo.IncludeNCodeForbidden = false;
            this.txtPlanProduceStartTo.Location = new System.Drawing.Point(3, 165);
            this.txtPlanProduceStartTo.Name = "txtPlanProduceStartTo";
            this.txtPlanProduceStartTo.NCodeClassID = 0;
            this.txtPlanProduceStartTo.PromptBizObjID = 0;
            this.txtPlanProduceStartTo.ResetInputPromptDataNextTime = false;
            this.txtPlanProduceStartTo.SelectionStart = 0;
            this.txtPlanProduceStartTo.Size = new System.Drawing.Size(192, 22);
            this.txtPlanProduceStartTo.TabIndex = 25;
            this.txtPlanProduceStartTo.Text = "";
            this.txtPlanProduceStartTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            // 
            // txtPlanProduceStartFrom
            // 
            this.txtPlanProduceStartFrom.CanBeEmpty = true;
            this.txtPlanProduceStartFrom.Caption = "";
            this.txtPlanProduceStartFrom.FormatString = "yyyy-MM-dd";
            this.txtPlanProduceStartFrom.IncludeNCodeForbidden = false;
            this.txtPlanProduceStartFrom.Location = new System.Drawing.Point(3, 140);
            this.txtPlanProduceStartFrom.Name = "txtPlanProduceStartFrom";
            this.txtPlanProduceStartFrom.NCodeClassID = 0;
            this.txtPlanProduceStartFrom.PromptBizObjID = 0;
            this.txtPlanProduceStartFrom.ResetInputPromptDataNextTime = false;
            this.txtPlanProduceStartFrom.SelectionStart = 0;
            this.txtPlanProduceStartFrom.Size = new System.Drawing.Size(192, 19);
            this.txtPlanProduceStartFrom.TabIndex = 24;
            this.txtPlanProduceStartFrom.Text = "";
            this.txtPlanProduceStartFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            // 
            // txtPlanProduceEndTo
            // 
            this.txtPlanProduceEndTo.CanBeEmpty = true;
            this.txtPlanProduceEndTo.Caption = "";
            this.txtPlanProduceEndTo.FormatString = "yyyy-MM-dd";
            this.txtPlanProduceEndTo.IncludeNCodeForbidden = false;
            this.txtPlanProduceEndTo.Location = new System.Drawing.Point(3, 218);
            this.txtPlanProduceEndTo.Name = "txtPlanProduceEndTo";
            this.txtPlanProduceEndTo.NCodeClassID = 0;
            this.txtPlanProduceEndTo.PromptBizObjID = 0;
            this.txtPlanProduceEndTo.ResetInputPromptDataNextTime = false;
            this.txtPlanProduceEndTo.SelectionStart = 0;
            this.txtPlanProduceEndTo.Size = new System.Drawing.Size(192, 22);
            this.txtPlanProduceEndTo.TabIndex = 27;
            this.txtPlanProduceEndTo.Text = "";
            this.txtPlanProduceEndTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            // 
            // txtPlanProduceEndFrom
            // 
            this.txtPlanProduceEndFrom.CanBeEmpty = true;
            this.txtPlanProduceEndFrom.Caption = "";
            this.txtPlanProduceEndFrom.FormatString = "yyyy-MM-dd";
            this.txtPlanProduceEndFrom.IncludeNCodeForbidden = false;
            this.txtPlanProduceEndFrom.Location = new System.Drawing.Point(3, 193);
            this.txtPlanProduceEndFrom.Name = "txtPlanProduceEndFrom";
            this.txtPlanProduceEndFrom.NCodeClassID = 0;
            this.txtPlanProduceEndFrom.PromptBizObjID = 0;
            this.txtPlanProduceEndFrom.ResetInputPromptDataNextTime = false;
            this.txtPlanProduceEndFrom.SelectionStart = 0;
            this.txtPlanProduceEndFrom.Size = new System.Drawing.Size(192, 19);
            this.txtPlanProduceEndFrom.TabIndex = 26;
            this.txtPlanProduceEndFrom.Text = "";
            this.txtPlanProduceEndFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCriteria);
            this.panel1.Controls.Add(this.btnQuickFilter);
            this.panel1.Controls.Add(this.txtAllowProduceFrom);
            this.panel1.Controls.Add(this.txtPlanProduceEndTo);
            this.panel1.Controls.Add(this.txtCustomer);
            this.panel1.Controls.Add(this.txtPlanProduceEndFrom);
            this.panel1.Controls.Add(this.txtDetailCoding);
            this.panel1.Controls.Add(this.txtPlanProduceStartTo);
            this.panel1.Controls.Add(this.txtInvoiceName);
            this.panel1.Controls.Add(this.txtPlanProduceStartFrom);
            this.panel1.Controls.Add(this.txtAllowProduceTo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(208, 280);
            this.panel1.TabIndex = 28;
            // 
            // gbCustomer
            // 
            this.gbCustomer.Controls.Add(this.lvList);
            this.gbCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCustomer.Location = new System.Drawing.Point(0, 280);
            this.gbCustomer.Name = "gbCustomer";
            this.gbCustomer.Size = new System.Drawing.Size(208, 327);
            this.gbCustomer.TabIndex = 29;
            this.gbCustomer.TabStop = false;
            this.gbCustomer.Text = "";
            // 
            // lvList
            // 
            this.lvList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvList.Location = new System.Drawing.Point(3, 17);
            this.lvList.Name = "lvList";
            this.lvList.Size = new System.Drawing.Size(202, 307);
            this.lvList.TabIndex = 1;
            this.lvList.UseCompatibleStateImageBehavior = false;
            // 
            // btnQuickFilter
            // 
            this.btnQuickFilter.Location = new System.Drawing.Point(21, 251);
            this.btnQuickFilter.Name = "btnQuickFilter";
            this.btnQuickFilter.Size = new System.Drawing.Size(75, 23);
            this.btnQuickFilter.TabIndex = 28;
            this.btnQuickFilter.Text = "快速查询";
            this.btnQuickFilter.UseVisualStyleBackColor = true;
            this.btnQuickFilter.Click += new EventHandler(this.BtnQuery_Click);
            // 
            // btnCriteria
            // 
            this.btnCriteria.Location = new System.Drawing.Point(120, 251);
            this.btnCriteria.Name = "btnCriteria";
            this.btnCriteria.Size = new System.Drawing.Size(75, 23);
            this.btnCriteria.TabIndex = 29;
            this.btnCriteria.Text = "查询条件…";
            this.btnCriteria.UseVisualStyleBackColor = true;
            this.btnCriteria.Click += new EventHandler(this.BtnCriteria_Click);
            // 
            // CtlFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbCustomer);
            this.Controls.Add(this.panel1);
            this.Name = "CtlFilter";
            this.Size = new System.Drawing.Size(208, 607);
            this.panel1.ResumeLayout(false);
            this.gbCustomer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// This is the background thread started by StartBackgroundLoad to run FillListView.
        /// </summary>
        private System.Threading.Thread ts;
        private System.ComponentModel.IContainer components;
        private ITSEditorNew txtCustomer;
        /// <summary>
        /// The date and text editors are public so the host can read or preset them; only the
        /// customer editor is private.
        /// </summary>
        public TSEditor txtInvoiceName;
        public TSEditor txtDetailCoding;
        public TSEditor txtAllowProduceTo;
        public TSEditor txtAllowProduceFrom;
        public TSEditor txtPlanProduceStartTo;
        public TSEditor txtPlanProduceStartFrom;
        public TSEditor txtPlanProduceEndTo;
        public TSEditor txtPlanProduceEndFrom;
        private Panel panel1;
        private GroupBox gbCustomer;
        /// <summary>
        /// Filled by FillListView with one row per distinct customer. The Tag of each item is its
        /// DataRow.
        /// </summary>
        private ListView lvList;
        private Button btnQuickFilter;
        private Button btnCriteria;
    }
}
