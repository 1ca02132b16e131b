/*
 * A WinForms query page that lays out a horizontal ribbon of button panels. It sends each button
 * click to a PresentationQuery as a named action, and can write a system log entry first. On page
 * ready it fills the help menu, builds a "more" dropdown from the adapter's button configuration
 * table, and builds the print, preview and template dropdowns from the adapter's child buttons.
 * Those child buttons are cached in AllButton so a dropdown click can be matched back to one and
 * clicked. OnGetAdapterButton and OnGetPresentationQuery must run before the handlers, because
 * they set solreliaButton and tsQuery, which everything else reads. Resizing shifts the ribbon and
 * shows the scroll arrows when the panels overflow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Adapter;
using ZalveZa.Data;
using ZalveZa.Presentation;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.SM.Presentation;
using ZalveZa.UIBase;
using ZalveZa.Controls;
using ZalveZa.PageCommon.HelperCenter;
using ZalveZa.UIBase_Perm;
using ZalveZa.IAdapter;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Controls;
using ZalveZa.PageCommon;
using ZalveZa.AppShop;

namespace ZalveZa.SM
{
    /// <summary>
    /// 所有订单
    /// </summary>
    public partial class SMInvoiceHeader4AllBill_q : UIQueryPerm
    {
        #region 构造函数

        //存放当前View_ 视图已加载的所有按钮的信息
        Dictionary<string, List<IERPButton>> AllButton = new Dictionary<string, List<IERPButton>>();

        /// <summary>
        /// These four fields hold the arguments for CommonHelper.SysLog; every logging handler
        /// overwrites them just before the call, and ts_ItemClicked overwrites only the ones its
        /// branch sets.
        /// </summary>
        private string CurrentOperateName;
        private string CurrentOperate;
        private string CurrentOperateID;
        private string CurrentParentOperate;

        /// <summary>
        /// Set by OnGetAdapterButton from the base adapter through an `as` cast, so it is null when
        /// the base returns another type; ResetButton checks for null and returns, while
        /// ResetToolStrip reads it directly.
        /// </summary>
        private AdapterButtonToolStrip solreliaButton;
        /// <summary>
        /// Set by OnGetPresentationQuery; every click handler in this class sends its action name
        /// through this object.
        /// </summary>
        private PresentationQuery tsQuery;

        /// <summary>
        ///初始化界面
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void SMInvoiceHeader4AllBill_q_PageReady(object e, UIReadyEventArgs o)
        {
            // The order is fixed: help menu, then the "more" items, then the print, preview and
            // template dropdowns. An exception in one step skips the later steps and goes to
            // WinFunction.DealWithError.
            try
            {
                InitHelperButton();
                ResetButton();
                ResetToolStrip();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 界面事件

        private void SMInvoiceHeader4AllBill_q_Load(object e, EventArgs o)
        {
            try
            {
                // pnlMore starts hidden; ResetButton makes it visible only when at least one
                // configured button passes its filter.
                pnlMore.Visible = false;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 界面大小调整事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SMInvoiceHeader4AllBill_q_SizeChanged(object e, EventArgs o)
        {
            try
            {
                // x starts at 9999 as a sentinel for the leftmost X of the visible buttons; if no
                // control is visible it stays 9999, and both shifts below then move everything far
                // to the left.
                int TotoalButtonWidth = 0;
                int x = 9999;
                //计算所有的按钮的总长
                foreach (Control item in pnlButtonNew.Controls)
                {
                    // Only visible controls that are not scroll arrows count. Each adds its width
                    // plus one spieceButton gap, and one more gap is added after the loop. Example
                    // with a gap of 2 and panels of 206, 560 and 115: 208 + 562 + 117 + 2 = 889.
                    if (item.Visible == true && item.GetType() != typeof(TSTurnButton))
                    {
                        TotoalButtonWidth += item.Width + spieceButton;

                        if (item.Location.X < x)
                            x = item.Location.X;
                    }
                }
                TotoalButtonWidth += spieceButton;

                //如果当前的按钮总长度大于面板宽度
                if (TotoalButtonWidth > pnlButtonNew.Width)
                {
                    // Overflow case: show both arrows and bring them in front of the panels so the
                    // shifted panels cannot cover them.
                    btnTurnLeft.Visible = true;
                    btnTurnRight.Visible = true;

                    btnTurnLeft.BringToFront();
                    btnTurnRight.BringToFront();
                    // Pins the right arrow to the panel's right edge so it stays in view as the
                    // width changes.
                    btnTurnRight.Location = new Point(pnlButtonNew.Width - btnTurnRight.Width, 0);

                    // Shifts every non-arrow control by the same amount, so the leftmost visible
                    // one starts just after the left arrow plus one gap. Example: arrow width 12,
                    // gap 2 and leftmost x 15 give a distance of -1. Hidden controls are shifted
                    // too.
                    int distance = btnTurnLeft.Width + spieceButton - x;
                    foreach (Control item in pnlButtonNew.Controls)
                    {
                        if (item.GetType() != typeof(TSTurnButton))
                        {
                            //向右偏移
                            item.Location = new Point(item.Location.X + distance, item.Location.Y);
                        }
                    }
                }
                else
                {
                    btnTurnLeft.Visible = false;
                    btnTurnRight.Visible = false;

                    // No overflow: hide the arrows and move the leftmost visible control to x =
                    // spieceButton, so a strip that had scrolled snaps back to the left.
                    int rightDistance = spieceButton - x;

                    foreach (Control item in pnlButtonNew.Controls)
                    {
                        if (item.GetType() != typeof(TSTurnButton))
                        {
                            //向右偏移
                            item.Location = new Point(item.Location.X + rightDistance, item.Location.Y);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 初始化帮助按钮的下拉菜单
        /// </summary>
        private void InitHelperButton()
        {
            // Asks VideoHelper for the help submenu items by the id shown and casts the array.
            // ResetDropDownItem must follow the MenuItems assignment so the dropdown is rebuilt
            // from the new items.
            ERPToolStripMenuItem[] helperItems = (ERPToolStripMenuItem[])VideoHelper.GetChildToolStripButton(120000);
            btnHelperButton.MenuItems = helperItems;
            btnHelperButton.ResetDropDownItem();
        }

        /// <summary>
        /// 根据按钮配置生成更多按钮的下拉项
        /// </summary>
        private void ResetButton()
        {
            // Without a toolstrip adapter there is no configuration table, so pnlMore stays hidden
            // from Load.
            if (solreliaButton == null)
                return;

            // The RowFilter is set on the table's shared DefaultView, so it stays on that view
            // after this method returns.
            DataView buttonView = solreliaButton.ButtonConfigTable.DefaultView;
            // Keeps only rows whose Visible is non-null and non-zero, whose text passes the like
            // test, and whose action is not one of those listed. The listed actions have their own
            // ribbon buttons or dropdowns; every remaining row becomes a "more" menu entry.
            buttonView.RowFilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\' and ( MTButtonAction <> 'OpenView' and MTButtonAction <> 'btnRefresh' and MTButtonAction <> 'btnFilter' and MTButtonAction <> 'btnOpenAdd' and MTButtonAction <> 'PageConfig' and MTButtonAction <> 'ReportTemplateConfig1' and MTButtonAction <> 'ReportTemplateConfig2' and MTButtonAction <> 'PreviewReport' and MTButtonAction <> 'GenReportTemp' and MTButtonAction <> 'DirectPrint' and MTButtonAction <> 'btnPreview' and MTButtonAction <> 'btnTaxis' and MTButtonAction <> 'btnFieldShow' and MTButtonAction <> 'btnAdd' and MTButtonAction <> 'btnDelete' and MTButtonAction <> 'btnSubmit' and MTButtonAction <> 'btnFaxList' and MTButtonAction <> 'btnUnSubmit' and MTButtonAction <> 'btnApprove' and MTButtonAction <> 'AllowProduce' and MTButtonAction <> 'btnCanCelApprove' and MTButtonAction <> 'btnCanCelPro' and MTButtonAction <> 'btnReveiceAmount' and MTButtonAction <> 'btnShowReceive' and MTButtonAction <> 'btnMeterial' ) ";
            // ToTable copies the filtered rows into a new table, so the index loop below reads
            // exactly the rows that passed the filter.
            DataTable buttonTable = buttonView.ToTable();

            // When nothing passes, the panel is hidden and btnMoreNew.Items keeps whatever it held
            // before.
            if (buttonTable.Rows.Count <= 0)
            {
                pnlMore.Visible = false;
                return;
            }

            ToolStripButton[] moreButtons = new ToolStripButton[buttonTable.Rows.Count];
            int rowCount = buttonTable.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                DataRow row = buttonTable.Rows[i];
                string strButtonText = row["MTButtonText"].ToString().TrimEnd();
                string strButtonAction = row["MTButtonAction"].ToString().TrimEnd();

                // Text and action are right-trimmed so padded database values do not end up in the
                // caption or the name.
                ToolStripButton ERPTsBtn = new ToolStripButton(strButtonText);
                // The width comes from measuring the caption in the button's own font, truncated
                // to an int.
                SizeF SF = Graphics.FromHwnd(this.Handle).MeasureString(strButtonText, ERPTsBtn.Font);
                ERPTsBtn.Width = (int)SF.Width;
                // The 7-character "Button_" prefix carries the action name to tsButton_Click,
                // which strips it with Substring(7). Example: action X gives the name "Button_X",
                // and the click performs X.
                ERPTsBtn.Name = "Button_" + strButtonAction;
                ERPTsBtn.Click += new EventHandler(tsButton_Click);
                moreButtons[i] = ERPTsBtn;
            }

            pnlMore.Visible = true;
            btnMoreNew.Items = moreButtons;
        }

        /// <summary>
        /// 为具有下拉文本框的按钮初始化下拉文本框菜单的方法
        /// </summary>
        private void ResetToolStrip()
        {
            // Maps each parent IERPButton to its child buttons; the lookups below use the parent
            // objects returned by GetButtonInAll as keys.
            Dictionary<IERPButton, List<IERPButton>> DictButton = ((AdapterButtonBase)solreliaButton).GetDictChildButtons;

            #region 打印
            // Print dropdown. If the adapter has a DirectPrint button with children, the children
            // are cached and one menu entry is built per child. If it has no children, the
            // dropdown arrow is switched off. If the button is absent, btnPrintNew is left
            // unchanged.
            IERPButton printButton = (IERPButton)solreliaButton.GetButtonInAll("DirectPrint");
            if (printButton != null)
            {
                if (DictButton.ContainsKey(printButton))
                {
                    List<IERPButton> printItems = DictButton[printButton];
                    // Overwrite-or-add lets ResetToolStrip run again from
                    // tsbtnReportTemplate_Click without a duplicate-key exception, and leaves the
                    // cache holding the latest child list.
                    if (AllButton.ContainsKey("DirectPrint"))
                        AllButton["DirectPrint"] = printItems;
                    else
                        AllButton.Add("DirectPrint", printItems);

                    ToolStripButton[] printButtons = new ToolStripButton[printItems.Count];
                    for (int i = 0; i < printItems.Count; i++)
                    {
                        string strButtonText = printItems[i].Text;
                        ToolStripButton ERPTsBtn = new ToolStripButton(strButtonText);
                        // The name is "DirectPrint_" plus the caption; ts_ItemClicked splits it at
                        // the first underscore to find the cached list and the child with that
                        // caption.
                        ERPTsBtn.Name = "DirectPrint_" + strButtonText;
                        SizeF SF = Graphics.FromHwnd(this.Handle).MeasureString(strButtonText, ERPTsBtn.Font);
                        ERPTsBtn.Width = (int)SF.Width;
                        ERPTsBtn.Click += new EventHandler(ts_ItemClicked);
                        printButtons[i] = ERPTsBtn;
                    }
                    btnPrintNew.Items = printButtons;
                }
                else
                {
                    btnPrintNew.DropDown = false;
                }
            }
            #endregion

            #region 预览
            // Preview dropdown, built the same way as print, under the key "PreviewReport".
            IERPButton previewButton = (IERPButton)solreliaButton.GetButtonInAll("PreviewReport");
            if (previewButton != null)
            {
                if (DictButton.ContainsKey(previewButton))
                {
                    List<IERPButton> previewItems = DictButton[previewButton];
                    if (AllButton.ContainsKey("PreviewReport"))
                        AllButton["PreviewReport"] = previewItems;
                    else
                        AllButton.Add("PreviewReport", previewItems);

                    ToolStripButton[] previewButtons = new ToolStripButton[previewItems.Count];
                    for (int i = 0; i < previewItems.Count; i++)
                    {
                        string strButtonText = previewItems[i].Text;
                        ToolStripButton ERPTsBtn = new ToolStripButton(strButtonText);
                        ERPTsBtn.Name = "PreviewReport_" + strButtonText;
                        SizeF SF = Graphics.FromHwnd(this.Handle).MeasureString(strButtonText, ERPTsBtn.Font);
                        ERPTsBtn.Width = (int)SF.Width;
                        ERPTsBtn.Click += new EventHandler(ts_ItemClicked);
                        previewButtons[i] = ERPTsBtn;
                    }
                    btnPreviewNew.Items = previewButtons;
                }
                else
                {
                    btnPreviewNew.DropDown = false;
                }
            }
            #endregion

            #region 生成模板
            IERPButton templateButton = (IERPButton)solreliaButton.GetButtonInAll("GenReportTemp");
            // Template menu. It needs both the button and an entry in DictButton; there is no else
            // branch, so btnReportConfigNew keeps its designer items when either is missing.
            if (templateButton != null && DictButton.ContainsKey(templateButton))
            {
                List<IERPButton> templateItems = DictButton[templateButton];
                if (AllButton.ContainsKey("GenReportTemp"))
                    AllButton["GenReportTemp"] = templateItems;
                else
                    AllButton.Add("GenReportTemp", templateItems);

                // An empty child list is still cached but leaves the menu as it is.
                if (templateItems.Count > 0)
                {
                    // Items is cleared before ItemCollection is assigned so the designer's three
                    // ToolStripButtons are not also shown.
                    btnReportConfigNew.Items = null;

                    // The template children go under one nested dropdown with no caption; it
                    // becomes the first entry, in place of the designer's tsbtnGenReportTemp.
                    ERPToolStripDropDownButton genReportButton = new ERPToolStripDropDownButton();
                    genReportButton.Name = "erpTSDDBGenReportTemp";
                    genReportButton.Size = new Size(23, 23);
                    genReportButton.Text = "";

                    for (int i = 0; i < templateItems.Count; i++)
                    {
                        string strButtonText = templateItems[i].Text;
                        ToolStripButton ERPTsBtn = new ToolStripButton(strButtonText);
                        ERPTsBtn.Name = "GenReportTemp_" + strButtonText;
                        SizeF SF = Graphics.FromHwnd(this.Handle).MeasureString(strButtonText, ERPTsBtn.Font);
                        ERPTsBtn.Width = (int)SF.Width;
                        ERPTsBtn.Click += new EventHandler(ts_ItemClicked);
                        genReportButton.DropDownItems.Add(ERPTsBtn);
                    }

                    // The new collection always has three entries: the nested dropdown, then the
                    // two template-config buttons reused from the designer.
                    ToolStripItem[] configItems = new ToolStripItem[3];
                    configItems[0] = genReportButton;
                    configItems[1] = tsbtnReportTemplateConfig1;
                    configItems[2] = tsbtnReportTemplateConfig2;
                    btnReportConfigNew.ItemCollection = new ToolStripItemCollection(new ToolStrip(), configItems);
                }
            }
            #endregion
        }

        /// <summary>
        /// 更多按钮中文本按钮的执行效果
        /// </summary>
        void tsButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The `as` cast gives null for any sender that is not a ToolStripButton; the next
                // line then throws, and the catch below handles it.
                ToolStripButton tenp = sender as ToolStripButton;
                string strName = tenp.Name;

                // Logging here, and in ts_ItemClicked, runs only when the inherited appCode equals
                // "10035".
                if (appCode == "10035")
                {
                    this.CurrentOperateName = "所有订单";
                    this.CurrentOperate = "操作";
                    this.CurrentOperateID = "订单流程_所有订单_更多";
                    this.CurrentParentOperate = string.Format("对订单流程所有订单界面中选中{0}的更多操作", tenp.Text);
                    CommonHelper.SysLog(this.CurrentOperateName, this.CurrentOperate, this.CurrentOperateID, this.CurrentParentOperate);
                }

                // Removes the "Button_" prefix set in ResetButton; a name shorter than 7
                // characters would throw ArgumentOutOfRangeException, which the catch below
                // handles.
                string action = strName.Substring(7);
                this.tsQuery.PerformAction(action);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        ///具有下拉文本框按钮的执行效果
        /// </summary>
        void ts_ItemClicked(object sender, EventArgs e)
        {
            try
            {
                ToolStripButton tenp = sender as ToolStripButton;
                string strName = tenp.Name;
                // Only the part before the first underscore picks the log text; the dispatch below
                // finds the same prefix separately with IndexOf.
                string NewOldAction = strName.Split(new char[] { '_' })[0];

                if (appCode == "10035")
                {
                    this.CurrentOperateName = "所有订单";
                    this.CurrentOperate = "操作";
                    if (NewOldAction == "DirectPrint")
                    {
                        this.CurrentOperateID = "订单流程_所有订单_打印";
                        this.CurrentParentOperate = string.Format("对订单流程所有订单界面中选中【打印】：{0}的选项操作", tenp.Text);
                    }
                    else if (NewOldAction == "PreviewReport")
                    {
                        this.CurrentOperateID = "订单流程_所有订单_预览";
                        this.CurrentParentOperate = string.Format("对订单流程所有订单界面中选中【预览】：{0}的选项操作", tenp.Text);
                    }
                    else if (NewOldAction == "GenReportTemp")
                    {
                        this.CurrentOperateID = "订单流程_所有订单_模板设置";
                        this.CurrentParentOperate = string.Format("对订单流程所有订单界面中选中【模板设置】：{0}的选项操作", tenp.Text);
                    }
                    // If the prefix matches none of the three branches, CurrentOperateID and
                    // CurrentParentOperate still hold the values from the previous log call.
                    CommonHelper.SysLog(this.CurrentOperateName, this.CurrentOperate, this.CurrentOperateID, this.CurrentParentOperate);
                }

                // Splits at the first underscore only, so a caption that contains underscores
                // stays whole. Example: "DirectPrint_A_B" gives action "DirectPrint" and text
                // "A_B". Only the first cached child with that exact text is clicked; if none
                // matches, nothing happens.
                int idx = strName.IndexOf("_");
                if (idx >= 0)
                {
                    string action = strName.Substring(0, idx);
                    string text = strName.Substring(idx + 1);
                    if (this.AllButton.ContainsKey(action))
                    {
                        foreach (IERPButton item in this.AllButton[action])
                        {
                            if (item.Text == text)
                            {
                                item.PerformClick();
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 属性

        /// <summary>
        /// Exposes customerListView's current criteria filter string to other code in the assembly.
        /// </summary>
        internal string CustomerContext { get { return customerListView.CriterialFilterString; } } //客户上下文环境属性

        #region 订单（销售订单）

        /// <summary>
        /// 确认标题与车间计划标题的重组属性
        /// </summary>
        private List<Controls.CustomerListViewModel.ListViewColumns> TitleTableNotConfirmEdit(out DataTable EmployeeTableTitle)
        {
            //设置客户权限
            string strContectCustomer = "";
            // Builds the customer permission clause only when customer data permission is on, and
            // only for the customer or employee IDs the user may not read in full. Those IDs are
            // placed unquoted into "in (...)" lists.
            if (ApplicationPermission.App_CustomerDataPermission)
            {
                string strEmployeeDataID = "";
                string strContect = string.Empty;
                string strCustomerDataID = "";
                bool isReadAllCustomerData = false;
                bool isReadAllEmployeeData = false;
                CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.Read, out strCustomerDataID, out isReadAllCustomerData);
                EmployeeDataPermission.CDP4EmployeeData_Get(out strEmployeeDataID, out isReadAllEmployeeData);

                // strContect is still empty here, so the bracket-and-"and" wrapping does not apply
                // and the clause is just the NCodeItemID list.
                if (!isReadAllCustomerData && strCustomerDataID != "")
                {
                    if (strContect != "")
                        strContect = "(" + strContect + ") and ";
                    strContect = strContect + "NCodeItemID in (" + strCustomerDataID + ")";
                }

                // Example: customer IDs "1,2" and employee IDs "5" give "NCodeItemID in (1,2) and
                // CustomerEmpNCodeID in (5)". The double space comes from the leading space of the
                // second clause.
                if (!isReadAllEmployeeData && strEmployeeDataID != "")
                {
                    if (strContect != "")
                        strContect = strContect + " and ";
                    strContect = strContect
                        + " CustomerEmpNCodeID in ("
                        + strEmployeeDataID + ")";
                }

                if (!string.IsNullOrWhiteSpace(strContect))
                {
                    strContectCustomer = strContect;
                }
            }

            int count = 0;
            enDataProxyError error = enDataProxyError.None;
            string strErrorLog = string.Empty;

            string filter = string.Empty;
            // The filter always starts with "NCodeForbidden = 0", so any permission clause is
            // joined with " and ". Example: "NCodeForbidden = 0 and NCodeItemID in (1,2)".
            filter = "NCodeForbidden = 0";
            if (strContectCustomer != "")
            {
                if (filter != "")
                    filter += " and ";
                filter += strContectCustomer;
            }

            //调用分页函数
            DataView EmployeeView = WSSynCaller.GetOnePage(false, 31100, filter, ref count, ref error, ref strErrorLog);
            // The return count, error code and error log from the paged call are checked before
            // the view is used.
            WinFunction.ParseDBReturn(count, error, strErrorLog);
            // The fetched rows go to the caller through the out parameter; the return value holds
            // only the two column definitions.
            EmployeeTableTitle = EmployeeView.ToTable();

            //初始化一个列项细节集合
            List<Controls.CustomerListViewModel.ListViewColumns> detailListTitle = new List<Controls.CustomerListViewModel.ListViewColumns>();

            //客户区域
            Controls.CustomerListViewModel.ListViewColumns detailsTitle = new Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            // Each column is built with its data field name; ColumnName is the header text, and
            // Width is the width in pixels.
            detailsTitle.ColumnName = "客户区域";
            detailsTitle.Width = 75;
            detailsTitle.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            detailListTitle.Add(detailsTitle);

            //客户
            detailsTitle = new Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            detailsTitle.ColumnName = "客户";
            detailsTitle.Width = 100;
            detailsTitle.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            detailListTitle.Add(detailsTitle);

            // The list holds the region column first, then the customer column, in the order
            // added.
            return detailListTitle;
        }

        #endregion

        /// <summary>
        /// 获取当前页面的数据集
        /// </summary>
        protected override Type PresentationQueryType { get { return typeof(SMInvoiceHeader4AllBill_Query); } }

        /// <summary>
        /// The framework gets the result type here and the instance from OnGetAdapterResult; both
        /// must name SMInvoiceHeader4AllBill_Result.
        /// </summary>
        protected override Type AdapterResultType { get { return typeof(SMInvoiceHeader4AllBill_Result); } }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // The result adapter is bound to grdMain and customerListView, so query results are
            // shown in those two controls.
            return new SMInvoiceHeader4AllBill_Result(this.grdMain, customerListView);
        }

        protected override Type AdapterCriteriaType { get { return typeof(SMInvoiceHeader4AllBill_Criteria); } }

        /// <summary>
        /// 获取当前页面的按钮集
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override ZalveZa.IAdapter.IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // The adapter is kept so ResetButton and ResetToolStrip can read its button table and
            // child buttons; the same object is returned to the framework.
            solreliaButton = base.OnGetAdapterButton(e) as AdapterButtonToolStrip;
            return solreliaButton;
        }

        protected override PresentationQuery OnGetPresentationQuery()
        {
            // The query is built over PageParms, this page's Controls collection and the page
            // itself, and kept so the click handlers can call PerformAction and PerformQuery.
            tsQuery = new SMInvoiceHeader4AllBill_Query(PageParms, this.Controls, this);
            return tsQuery;
        }
        #endregion

        #region 点击事件

        /// <summary>
        /// Each handler below sends one fixed action name to tsQuery and passes any exception to
        /// WinFunction.DealWithError.
        /// </summary>
        private void btnFaxList_Click(object sender, EventArgs e)
        {
            try
            {
                this.tsQuery.PerformAction("btnFaxList");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnShowReceive_Click(object sender, EventArgs e)
        {
            try
            {
                this.tsQuery.PerformAction("btnShowReceive");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnReveiceAmount_Click(object sender, EventArgs e)
        {
            try
            {
                this.tsQuery.PerformAction("btnReveiceAmount");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnMeterial_Click(object sender, EventArgs e)
        {
            try
            {
                this.tsQuery.PerformAction("btnMeterial");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCanCelPro_Click(object sender, EventArgs e)
        {
            try
            {
                this.tsQuery.PerformAction("btnCanCelPro");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCanCelApprove_Click(object sender, EventArgs e)
        {
            try
            {
                this.tsQuery.PerformAction("btnCanCelApprove");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnUnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                this.tsQuery.PerformAction("btnUnSubmit");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnAllowProduce_Click(object sender, EventArgs e)
        {
            try
            {
                // This action name has no "btn" prefix, and it matches the "AllowProduce" entry
                // that ResetButton leaves out of the "more" menu.
                this.tsQuery.PerformAction("AllowProduce");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnApprove_Click(object sender, EventArgs e)
        {
            try
            {
                this.tsQuery.PerformAction("btnApprove");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                this.tsQuery.PerformAction("btnSubmit");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                tsQuery.PerformAction("btnDelete");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Unlike tsButton_Click and ts_ItemClicked, this handler logs whatever appCode is, and it
        /// does so before the action runs.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // 记录系统日志
                this.CurrentOperateName = "所有订单";
                this.CurrentOperate = "操作";
                this.CurrentOperateID = "订单流程_所有订单_新增订单";
                this.CurrentParentOperate = "订单流程所有订单的新增订单界面";
                CommonHelper.SysLog(this.CurrentOperateName, this.CurrentOperate, this.CurrentOperateID, this.CurrentParentOperate);

                this.tsQuery.PerformAction("btnAdd");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                this.tsQuery.PerformAction("btnFieldShow");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnTaxis_Click(object sender, EventArgs e)
        {
            try
            {
                this.tsQuery.PerformAction("btnTaxis");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #region 按钮模板设置
        /// <summary> 
        /// 弹出模板设置界面
        /// </summary>
        private void tsbtnReportTemplateConfig2_Click(object sender, EventArgs e)
        {
            try
            {
                // The action runs first, so any template change it makes appears when the
                // dropdowns are rebuilt next.
                tsQuery.PerformAction("ReportTemplateConfig2");
                tsbtnReportTemplate_Click();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 弹出模板设置界面
        /// </summary>
        private void tsbtnReportTemplateConfig1_Click(object sender, EventArgs e)
        {
            try
            {
                tsQuery.PerformAction("ReportTemplateConfig1");
                tsbtnReportTemplate_Click();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary> 
        /// 生成模板
        /// </summary>
        private void tsbtnGenReportTemp_Click(object sender, EventArgs e)
        {
            try
            {
                this.tsQuery.PerformAction("GenReportTemp");
                tsbtnReportTemplate_Click();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 重新加载打印、预览、模板的下拉菜单
        /// </summary>
        private void tsbtnReportTemplate_Click()
        {
            // Rebuilds all three dropdowns from the adapter's current child buttons, then
            // refreshes the print and preview dropdowns; btnReportConfigNew gets its new
            // ItemCollection inside ResetToolStrip.
            ResetToolStrip();
            btnPreviewNew.ResetDropDownItem();
            btnPrintNew.ResetDropDownItem();
        }
        #endregion

        #region 重新审核
        private void btnReApproved_Click(object sender, EventArgs e)
        {
            try
            {
                this.tsQuery.PerformAction("btnReApproved");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnUnReApproved_Click(object sender, EventArgs e)
        {
            try
            {
                this.tsQuery.PerformAction("btnUnReApproved");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 筛选

        /// <summary>
        /// 打开筛选界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                this.tsQuery.PerformAction("btnFilter");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 刷新
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                this.CurrentOperateName = "所有订单";
                this.CurrentOperate = "操作";
                this.CurrentOperateID = "订单流程_所有订单_刷新";
                this.CurrentParentOperate = "订单流程所有订单的刷新界面";
                CommonHelper.SysLog(this.CurrentOperateName, this.CurrentOperate, this.CurrentOperateID, this.CurrentParentOperate);

                // Refresh calls PerformQuery directly rather than PerformAction, after logging on
                // every appCode.
                this.tsQuery.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 预览
        /// <summary>
        /// 预览事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                this.CurrentOperateName = "所有订单";
                this.CurrentOperate = "操作";
                this.CurrentOperateID = "订单流程_所有订单_预览";
                this.CurrentParentOperate = "订单流程所有订单的预览界面";
                CommonHelper.SysLog(this.CurrentOperateName, this.CurrentOperate, this.CurrentOperateID, this.CurrentParentOperate);

                // The toolbar preview logs its own entry, separate from ts_ItemClicked, and runs
                // the parent PreviewReport action, not a child.
                this.tsQuery.PerformAction("PreviewReport");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 打印
        /// <summary>
        /// 打印事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                this.CurrentOperateName = "所有订单";
                this.CurrentOperate = "操作";
                this.CurrentOperateID = "订单流程_所有订单_打印";
                this.CurrentParentOperate = "订单流程所有订单的打印界面";
                CommonHelper.SysLog(this.CurrentOperateName, this.CurrentOperate, this.CurrentOperateID, this.CurrentParentOperate);

                // Runs the parent DirectPrint action; single entries in the print dropdown go
                // through ts_ItemClicked instead.
                tsQuery.PerformAction("DirectPrint");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Attached to pnlTitle.Paint in InitializeComponent; its body is empty.
        /// </summary>
        private void Main_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// components is disposed only on an explicit dispose; base.Dispose runs last in both
        /// cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);

        }

        #region 界面布局

        /// <summary>
        /// Designer layout: builds the ribbon panels and buttons and sets their sizes and
        /// positions, with layout suspended until the end. The SetChildIndex calls at the end leave
        /// pnlButtonNew at the front, then pnlTitle, then pnlButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMInvoiceHeader4AllBill_q));
            this.pnlButtonNew = new TSAutoButtonPanel(this.components);
            this.pnlHelper = new TSButtonPanel();
            this.btnHelperButton = new TSImageButtonNew();
            this.pnlReveice = new TSButtonPanel();
            this.btnShowReceiveNew = new TSImageButtonNew();
            this.btnReveiceAmountNew = new TSImageButtonNew();
            this.btnTurnRight = new TSTurnButton();
            this.btnTurnLeft = new TSTurnButton();
            this.pnlMore = new TSButtonPanel();
            this.btnMoreNew = new TSImageButtonNew();
            this.pnlBillPrint = new TSButtonPanel();
            this.btnReportConfigNew = new TSImageButtonNew();
            this.tsbtnGenReportTemp = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig1 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig2 = new System.Windows.Forms.ToolStripButton();
            this.btnPreviewNew = new TSImageButtonNew();
            this.btnPrintNew = new TSImageButtonNew();
            this.pnlBillOperate = new TSButtonPanel();
            this.btnMeterialNew = new TSImageButtonNew();
            this.lineShape3 = new TSDoubleLineShape();
            this.btnCanCelProNew = new TSImageButtonNew();
            this.btnCanCelApproveNew = new TSImageButtonNew();
            this.lineShape2 = new TSDoubleLineShape();
            this.btnUnApproveNew = new TSImageButtonNew();
            this.btnAllowProduceNew = new TSImageButtonNew();
            this.btnConfirmNew = new TSImageButtonNew();
            this.btnDeleteNew = new TSImageButtonNew();
            this.btnApproveNew = new TSImageButtonNew();
            this.btnOpenAddNew = new TSImageButtonNew();
            this.pnlQuery = new TSButtonPanel();
            this.btnFieldShow = new TSImageButtonNew();
            this.btnBillTaxis = new TSImageButtonNew();
            this.lineShape1 = new TSDoubleLineShape();
            this.btnFilterNew = new TSImageButtonNew();
            this.btnRefreshNew = new TSImageButtonNew();
            this.btnUnReApproved = new TSImageButtonNew();
            this.btnReApproved = new TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlHelper.SuspendLayout();
            this.pnlReveice.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
            this.pnlBillOperate.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1351, 44);
            this.pnlTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.Main_Paint);
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(1351, 40);
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.pnlHelper);
            this.pnlButtonNew.Controls.Add(this.pnlReveice);
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlMore);
            this.pnlButtonNew.Controls.Add(this.pnlBillPrint);
            this.pnlButtonNew.Controls.Add(this.pnlBillOperate);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 84);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1351, 89);
            this.pnlButtonNew.TabIndex = 12;
            // 
            // pnlHelper
            // 
            this.pnlHelper.BackColor = System.Drawing.Color.Transparent;
            this.pnlHelper.Controls.Add(this.btnHelperButton);
            this.pnlHelper.IsMouseEnter = false;
            this.pnlHelper.Location = new System.Drawing.Point(1065, 2);
            this.pnlHelper.Name = "pnlHelper";
            this.pnlHelper.PanelText = "";
            this.pnlHelper.Size = new System.Drawing.Size(54, 81);
            this.pnlHelper.TabIndex = 11;
            // 
            // btnHelperButton
            // 
            this.btnHelperButton.BackColor = System.Drawing.Color.Transparent;
            this.btnHelperButton.ButtomText = "";
            this.btnHelperButton.ButtonStyle = 0;
            this.btnHelperButton.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnHelperButton.DropDown = true;
            this.btnHelperButton.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnHelperButton.Image = ((System.Drawing.Image)(resources.GetObject("btnHelperButton.Image")));
            this.btnHelperButton.ItemCollection = null;
            this.btnHelperButton.Items = null;
            this.btnHelperButton.Location = new System.Drawing.Point(0, 2);
            this.btnHelperButton.MenuItems = null;
            this.btnHelperButton.Size = new System.Drawing.Size(58, 58);
            this.btnHelperButton.TabIndex = 0;
            this.btnHelperButton.UseVisualStyleBackColor = true;
            // 
            // pnlReveice
            // 
            this.pnlReveice.BackColor = System.Drawing.Color.Transparent;
            this.pnlReveice.Controls.Add(this.btnShowReceiveNew);
            this.pnlReveice.Controls.Add(this.btnReveiceAmountNew);
            this.pnlReveice.IsMouseEnter = false;
            this.pnlReveice.Location = new System.Drawing.Point(786, 2);
            this.pnlReveice.Name = "pnlReveice";
            this.pnlReveice.PanelText = "";
            this.pnlReveice.Size = new System.Drawing.Size(115, 81);
            this.pnlReveice.TabIndex = 8;
            // 
            // btnShowReceiveNew
            // 
            this.btnShowReceiveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnShowReceiveNew.ButtomText = "";
            this.btnShowReceiveNew.ButtonStyle = 0;
            this.btnShowReceiveNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnShowReceiveNew.DropDown = false;
            this.btnShowReceiveNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnShowReceiveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnShowReceiveNew.Image")));
            this.btnShowReceiveNew.ItemCollection = null;
            this.btnShowReceiveNew.Items = null;
            this.btnShowReceiveNew.Location = new System.Drawing.Point(46, 2);
            this.btnShowReceiveNew.MenuItems = null;
            this.btnShowReceiveNew.Name = "btnShowReceiveNew";
            this.btnShowReceiveNew.Size = new System.Drawing.Size(70, 58);
            this.btnShowReceiveNew.TabIndex = 1;
            this.btnShowReceiveNew.Text = "tsImageButtonNew1";
            this.btnShowReceiveNew.UseVisualStyleBackColor = true;
            // 
            // btnReveiceAmountNew
            // 
            this.btnReveiceAmountNew.BackColor = System.Drawing.Color.Transparent;
            this.btnReveiceAmountNew.ButtomText = "";
            this.btnReveiceAmountNew.ButtonStyle = 0;
            this.btnReveiceAmountNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnReveiceAmountNew.DropDown = false;
            this.btnReveiceAmountNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnReveiceAmountNew.Image = ((System.Drawing.Image)(resources.GetObject("btnReveiceAmountNew.Image")));
            this.btnReveiceAmountNew.ItemCollection = null;
            this.btnReveiceAmountNew.Items = null;
            this.btnReveiceAmountNew.Location = new System.Drawing.Point(3, 2);
            this.btnReveiceAmountNew.MenuItems = null;
            this.btnReveiceAmountNew.Name = "btnReveiceAmountNew";
            this.btnReveiceAmountNew.Size = new System.Drawing.Size(48, 58);
            this.btnReveiceAmountNew.TabIndex = 0;
            this.btnReveiceAmountNew.Text = "tsImageButtonNew1";
            this.btnReveiceAmountNew.UseVisualStyleBackColor = true;
            // 
            // btnTurnRight
            // 
            this.btnTurnRight.Location = new System.Drawing.Point(1256, -1);
            this.btnTurnRight.Name = "btnTurnRight";
            this.btnTurnRight.Size = new System.Drawing.Size(12, 87);
            this.btnTurnRight.TabIndex = 7;
            this.btnTurnRight.TurnDirection = TurnDirection.Right;
            this.btnTurnRight.UseVisualStyleBackColor = true;
            // 
            // btnTurnLeft
            // 
            this.btnTurnLeft.Location = new System.Drawing.Point(0, 0);
            this.btnTurnLeft.Name = "btnTurnLeft";
            this.btnTurnLeft.Size = new System.Drawing.Size(12, 87);
            this.btnTurnLeft.TabIndex = 6;
            this.btnTurnLeft.Text = "tsTurnButton1";
            this.btnTurnLeft.TurnDirection = TurnDirection.Left;
            this.btnTurnLeft.UseVisualStyleBackColor = true;
            // 
            // pnlMore
            // 
            this.pnlMore.BackColor = System.Drawing.Color.Transparent;
            this.pnlMore.Controls.Add(this.btnReApproved);
            this.pnlMore.Controls.Add(this.btnUnReApproved);
            this.pnlMore.Controls.Add(this.btnMoreNew);
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new System.Drawing.Point(1120, 2);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelText = "";
            this.pnlMore.Size = new System.Drawing.Size(134, 81);
            this.pnlMore.TabIndex = 5;
            // 
            // btnMoreNew
            // 
            this.btnMoreNew.BackColor = System.Drawing.Color.Transparent;
            this.btnMoreNew.ButtomText = "";
            this.btnMoreNew.ButtonStyle = 0;
            this.btnMoreNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnMoreNew.DropDown = true;
            this.btnMoreNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnMoreNew.Image = ((System.Drawing.Image)(resources.GetObject("btnMoreNew.Image")));
            this.btnMoreNew.ItemCollection = null;
            this.btnMoreNew.Items = null;
            this.btnMoreNew.Location = new System.Drawing.Point(-1, 2);
            this.btnMoreNew.MenuItems = null;
            this.btnMoreNew.Name = "btnMoreNew";
            this.btnMoreNew.Size = new System.Drawing.Size(48, 58);
            this.btnMoreNew.TabIndex = 0;
            this.btnMoreNew.UseVisualStyleBackColor = true;
            // 
            // pnlBillPrint
            // 
            this.pnlBillPrint.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillPrint.Controls.Add(this.btnReportConfigNew);
            this.pnlBillPrint.Controls.Add(this.btnPreviewNew);
            this.pnlBillPrint.Controls.Add(this.btnPrintNew);
            this.pnlBillPrint.IsMouseEnter = false;
            this.pnlBillPrint.Location = new System.Drawing.Point(903, 2);
            this.pnlBillPrint.Name = "pnlBillPrint";
            this.pnlBillPrint.PanelText = "";
            this.pnlBillPrint.Size = new System.Drawing.Size(161, 81);
            this.pnlBillPrint.TabIndex = 3;
            // 
            // btnReportConfigNew
            // 
            this.btnReportConfigNew.BackColor = System.Drawing.Color.Transparent;
            this.btnReportConfigNew.ButtomText = "";
            this.btnReportConfigNew.ButtonStyle = 0;
            this.btnReportConfigNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnReportConfigNew.DropDown = true;
            this.btnReportConfigNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnReportConfigNew.Image = ((System.Drawing.Image)(resources.GetObject("btnReportConfigNew.Image")));
            this.btnReportConfigNew.ItemCollection = null;
            this.btnReportConfigNew.Items = new System.Windows.Forms.ToolStripButton[] {
                this.tsbtnGenReportTemp,
                this.tsbtnReportTemplateConfig1,
                this.tsbtnReportTemplateConfig2};
            this.btnReportConfigNew.Location = new System.Drawing.Point(97, 2);
            this.btnReportConfigNew.MenuItems = null;
            this.btnReportConfigNew.Name = "btnReportConfigNew";
            this.btnReportConfigNew.Size = new System.Drawing.Size(58, 58);
            this.btnReportConfigNew.TabIndex = 4;
            this.btnReportConfigNew.UseVisualStyleBackColor = true;
            // 
            // tsbtnGenReportTemp
            // 
            this.tsbtnGenReportTemp.Name = "tsbtnGenReportTemp";
            this.tsbtnGenReportTemp.Size = new System.Drawing.Size(23, 23);
            this.tsbtnGenReportTemp.Text = "";
            // 
            // tsbtnReportTemplateConfig1
            // 
            this.tsbtnReportTemplateConfig1.Name = "tsbtnReportTemplateConfig1";
            this.tsbtnReportTemplateConfig1.Size = new System.Drawing.Size(23, 23);
            this.tsbtnReportTemplateConfig1.Text = "";
            // 
            // tsbtnReportTemplateConfig2
            // 
            this.tsbtnReportTemplateConfig2.Name = "tsbtnReportTemplateConfig2";
            this.tsbtnReportTemplateConfig2.Size = new System.Drawing.Size(23, 23);
            this.tsbtnReportTemplateConfig2.Text = "";
            // 
            // btnPreviewNew
            // 
            this.btnPreviewNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPreviewNew.ButtomText = "";
            this.btnPreviewNew.ButtonStyle = 0;
            this.btnPreviewNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnPreviewNew.DropDown = true;
            this.btnPreviewNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnPreviewNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewNew.Image")));
            this.btnPreviewNew.ItemCollection = null;
            this.btnPreviewNew.Items = null;
            this.btnPreviewNew.Location = new System.Drawing.Point(48, 2);
            this.btnPreviewNew.MenuItems = null;
            this.btnPreviewNew.Name = "btnPreviewNew";
            this.btnPreviewNew.Size = new System.Drawing.Size(48, 58);
            this.btnPreviewNew.TabIndex = 1;
            this.btnPreviewNew.Text = "tsImageButtonNew1";
            this.btnPreviewNew.UseVisualStyleBackColor = true;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintNew.ButtomText = "";
            this.btnPrintNew.ButtonStyle = 0;
            this.btnPrintNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnPrintNew.DropDown = true;
            this.btnPrintNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnPrintNew.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintNew.Image")));
            this.btnPrintNew.ItemCollection = null;
            this.btnPrintNew.Items = null;
            this.btnPrintNew.Location = new System.Drawing.Point(3, 2);
            this.btnPrintNew.MenuItems = null;
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(48, 58);
            this.btnPrintNew.TabIndex = 0;
            this.btnPrintNew.UseVisualStyleBackColor = true;
            // 
            // pnlBillOperate
            // 
            this.pnlBillOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillOperate.Controls.Add(this.btnMeterialNew);
            this.pnlBillOperate.Controls.Add(this.lineShape3);
            this.pnlBillOperate.Controls.Add(this.btnCanCelProNew);
            this.pnlBillOperate.Controls.Add(this.btnCanCelApproveNew);
            this.pnlBillOperate.Controls.Add(this.lineShape2);
            this.pnlBillOperate.Controls.Add(this.btnUnApproveNew);
            this.pnlBillOperate.Controls.Add(this.btnAllowProduceNew);
            this.pnlBillOperate.Controls.Add(this.btnConfirmNew);
            this.pnlBillOperate.Controls.Add(this.btnDeleteNew);
            this.pnlBillOperate.Controls.Add(this.btnApproveNew);
            this.pnlBillOperate.Controls.Add(this.btnOpenAddNew);
            this.pnlBillOperate.IsMouseEnter = false;
            this.pnlBillOperate.Location = new System.Drawing.Point(222, 2);
            this.pnlBillOperate.Name = "pnlBillOperate";
            this.pnlBillOperate.PanelText = "";
            this.pnlBillOperate.Size = new System.Drawing.Size(560, 81);
            this.pnlBillOperate.TabIndex = 2;
            // 
            // btnMeterialNew
            // 
            this.btnMeterialNew.BackColor = System.Drawing.Color.Transparent;
            this.btnMeterialNew.ButtomText = "";
            this.btnMeterialNew.ButtonStyle = 0;
            this.btnMeterialNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnMeterialNew.DropDown = false;
            this.btnMeterialNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnMeterialNew.Image = ((System.Drawing.Image)(resources.GetObject("btnMeterialNew.Image")));
            this.btnMeterialNew.ItemCollection = null;
            this.btnMeterialNew.Items = null;
            this.btnMeterialNew.Location = new System.Drawing.Point(506, 2);
            this.btnMeterialNew.MenuItems = null;
            this.btnMeterialNew.Name = "btnMeterialNew";
            this.btnMeterialNew.Size = new System.Drawing.Size(58, 58);
            this.btnMeterialNew.TabIndex = 10;
            this.btnMeterialNew.Text = "tsImageButtonNew1";
            this.btnMeterialNew.UseVisualStyleBackColor = true;
            // 
            // lineShape3
            // 
            this.lineShape3.Line1Color = System.Drawing.Color.White;
            this.lineShape3.Line2Color = System.Drawing.Color.FromArgb(159, 189, 213);
            this.lineShape3.Location = new System.Drawing.Point(502, 5);
            this.lineShape3.Name = "lineShape3";
            this.lineShape3.Size = new System.Drawing.Size(2, 52);
            this.lineShape3.TabIndex = 9;
            this.lineShape3.Text = "tsDoubleLineShape2";
            // 
            // btnCanCelProNew
            // 
            this.btnCanCelProNew.BackColor = System.Drawing.Color.Transparent;
            this.btnCanCelProNew.ButtomText = "";
            this.btnCanCelProNew.ButtonStyle = 0;
            this.btnCanCelProNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnCanCelProNew.DropDown = false;
            this.btnCanCelProNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnCanCelProNew.Image = ((System.Drawing.Image)(resources.GetObject("btnCanCelProNew.Image")));
            this.btnCanCelProNew.ItemCollection = null;
            this.btnCanCelProNew.Items = null;
            this.btnCanCelProNew.Location = new System.Drawing.Point(422, 2);
            this.btnCanCelProNew.MenuItems = null;
            this.btnCanCelProNew.Name = "btnCanCelProNew";
            this.btnCanCelProNew.Size = new System.Drawing.Size(83, 58);
            this.btnCanCelProNew.TabIndex = 8;
            this.btnCanCelProNew.Text = "tsImageButtonNew1";
            this.btnCanCelProNew.UseVisualStyleBackColor = true;
            // 
            // btnCanCelApproveNew
            // 
            this.btnCanCelApproveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnCanCelApproveNew.ButtomText = "";
            this.btnCanCelApproveNew.ButtonStyle = 0;
            this.btnCanCelApproveNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnCanCelApproveNew.DropDown = false;
            this.btnCanCelApproveNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnCanCelApproveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnCanCelApproveNew.Image")));
            this.btnCanCelApproveNew.ItemCollection = null;
            this.btnCanCelApproveNew.Items = null;
            this.btnCanCelApproveNew.Location = new System.Drawing.Point(340, 2);
            this.btnCanCelApproveNew.MenuItems = null;
            this.btnCanCelApproveNew.Name = "btnCanCelApproveNew";
            this.btnCanCelApproveNew.Size = new System.Drawing.Size(83, 58);
            this.btnCanCelApproveNew.TabIndex = 7;
            this.btnCanCelApproveNew.Text = "tsImageButtonNew1";
            this.btnCanCelApproveNew.UseVisualStyleBackColor = true;
            // 
            // lineShape2
            // 
            this.lineShape2.Line1Color = System.Drawing.Color.White;
            this.lineShape2.Line2Color = System.Drawing.Color.FromArgb(159, 189, 213);
            this.lineShape2.Location = new System.Drawing.Point(279, 5);
            this.lineShape2.Name = "lineShape2";
            this.lineShape2.Size = new System.Drawing.Size(2, 52);
            this.lineShape2.TabIndex = 6;
            this.lineShape2.Text = "tsDoubleLineShape1";
            // 
            // btnUnApproveNew
            // 
            this.btnUnApproveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnUnApproveNew.ButtomText = "";
            this.btnUnApproveNew.ButtonStyle = 0;
            this.btnUnApproveNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnUnApproveNew.DropDown = false;
            this.btnUnApproveNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnUnApproveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnUnApproveNew.Image")));
            this.btnUnApproveNew.ItemCollection = null;
            this.btnUnApproveNew.Items = null;
            this.btnUnApproveNew.Location = new System.Drawing.Point(285, 2);
            this.btnUnApproveNew.MenuItems = null;
            this.btnUnApproveNew.Name = "btnUnApproveNew";
            this.btnUnApproveNew.Size = new System.Drawing.Size(58, 58);
            this.btnUnApproveNew.TabIndex = 5;
            this.btnUnApproveNew.Text = "tsImageButtonNew1";
            this.btnUnApproveNew.UseVisualStyleBackColor = true;
            // 
            // btnAllowProduceNew
            // 
            this.btnAllowProduceNew.BackColor = System.Drawing.Color.Transparent;
            this.btnAllowProduceNew.ButtomText = "";
            this.btnAllowProduceNew.ButtonStyle = 0;
            this.btnAllowProduceNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnAllowProduceNew.DropDown = false;
            this.btnAllowProduceNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnAllowProduceNew.Image = ((System.Drawing.Image)(resources.GetObject("btnAllowProduceNew.Image")));
            this.btnAllowProduceNew.ItemCollection = null;
            this.btnAllowProduceNew.Items = null;
            this.btnAllowProduceNew.Location = new System.Drawing.Point(224, 2);
            this.btnAllowProduceNew.MenuItems = null;
            this.btnAllowProduceNew.Name = "btnAllowProduceNew";
            this.btnAllowProduceNew.Size = new System.Drawing.Size(58, 58);
            this.btnAllowProduceNew.TabIndex = 4;
            this.btnAllowProduceNew.Text = "tsImageButtonNew1";
            this.btnAllowProduceNew.UseVisualStyleBackColor = true;
            // 
            // btnConfirmNew
            // 
            this.btnConfirmNew.BackColor = System.Drawing.Color.Transparent;
            this.btnConfirmNew.ButtomText = "";
            this.btnConfirmNew.ButtonStyle = 0;
            this.btnConfirmNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnConfirmNew.DropDown = false;
            this.btnConfirmNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnConfirmNew.Image = ((System.Drawing.Image)(resources.GetObject("btnConfirmNew.Image")));
            this.btnConfirmNew.ItemCollection = null;
            this.btnConfirmNew.Items = null;
            this.btnConfirmNew.Location = new System.Drawing.Point(164, 2);
            this.btnConfirmNew.MenuItems = null;
            this.btnConfirmNew.Name = "btnConfirmNew";
            this.btnConfirmNew.Size = new System.Drawing.Size(58, 58);
            this.btnConfirmNew.TabIndex = 3;
            this.btnConfirmNew.Text = "tsImageButtonNew1";
            this.btnConfirmNew.UseVisualStyleBackColor = true;
            // 
            // btnDeleteNew
            // 
            this.btnDeleteNew.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteNew.ButtomText = "";
            this.btnDeleteNew.ButtonStyle = 0;
            this.btnDeleteNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnDeleteNew.DropDown = false;
            this.btnDeleteNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnDeleteNew.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteNew.Image")));
            this.btnDeleteNew.ItemCollection = null;
            this.btnDeleteNew.Items = null;
            this.btnDeleteNew.Location = new System.Drawing.Point(58, 2);
            this.btnDeleteNew.MenuItems = null;
            this.btnDeleteNew.Name = "btnDeleteNew";
            this.btnDeleteNew.Size = new System.Drawing.Size(48, 58);
            this.btnDeleteNew.TabIndex = 2;
            this.btnDeleteNew.UseVisualStyleBackColor = true;
            // 
            // btnApproveNew
            // 
            this.btnApproveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnApproveNew.ButtomText = "";
            this.btnApproveNew.ButtonStyle = 0;
            this.btnApproveNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnApproveNew.DropDown = false;
            this.btnApproveNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnApproveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnApproveNew.Image")));
            this.btnApproveNew.ItemCollection = null;
            this.btnApproveNew.Items = null;
            this.btnApproveNew.Location = new System.Drawing.Point(105, 2);
            this.btnApproveNew.MenuItems = null;
            this.btnApproveNew.Name = "btnApproveNew";
            this.btnApproveNew.Size = new System.Drawing.Size(58, 58);
            this.btnApproveNew.TabIndex = 1;
            this.btnApproveNew.UseVisualStyleBackColor = true;
            // 
            // btnOpenAddNew
            // 
            this.btnOpenAddNew.BackColor = System.Drawing.Color.Transparent;
            this.btnOpenAddNew.ButtomText = "";
            this.btnOpenAddNew.ButtonStyle = 0;
            this.btnOpenAddNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnOpenAddNew.DropDown = false;
            this.btnOpenAddNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnOpenAddNew.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenAddNew.Image")));
            this.btnOpenAddNew.ItemCollection = null;
            this.btnOpenAddNew.Items = null;
            this.btnOpenAddNew.Location = new System.Drawing.Point(2, 2);
            this.btnOpenAddNew.MenuItems = null;
            this.btnOpenAddNew.Name = "btnOpenAddNew";
            this.btnOpenAddNew.Size = new System.Drawing.Size(58, 58);
            this.btnOpenAddNew.TabIndex = 0;
            this.btnOpenAddNew.UseVisualStyleBackColor = true;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnBillTaxis);
            this.pnlQuery.Controls.Add(this.lineShape1);
            this.pnlQuery.Controls.Add(this.btnFilterNew);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new System.Drawing.Size(206, 81);
            this.pnlQuery.TabIndex = 0;
            // 
            // btnFieldShow
            // 
            this.btnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.btnFieldShow.ButtomText = "";
            this.btnFieldShow.ButtonStyle = 1;
            this.btnFieldShow.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnFieldShow.DropDown = false;
            this.btnFieldShow.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnFieldShow.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldShow.Image")));
            this.btnFieldShow.ItemCollection = null;
            this.btnFieldShow.Items = null;
            this.btnFieldShow.Location = new System.Drawing.Point(118, 27);
            this.btnFieldShow.MenuItems = null;
            this.btnFieldShow.Name = "btnFieldShow";
            this.btnFieldShow.Size = new System.Drawing.Size(85, 22);
            this.btnFieldShow.TabIndex = 6;
            this.btnFieldShow.Text = "tsImageButtonNew2";
            this.btnFieldShow.UseVisualStyleBackColor = true;
            // 
            // btnBillTaxis
            // 
            this.btnBillTaxis.BackColor = System.Drawing.Color.Transparent;
            this.btnBillTaxis.ButtomText = "";
            this.btnBillTaxis.ButtonStyle = 1;
            this.btnBillTaxis.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnBillTaxis.DropDown = false;
            this.btnBillTaxis.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnBillTaxis.Image = ((System.Drawing.Image)(resources.GetObject("btnBillTaxis.Image")));
            this.btnBillTaxis.ItemCollection = null;
            this.btnBillTaxis.Items = null;
            this.btnBillTaxis.Location = new System.Drawing.Point(118, 2);
            this.btnBillTaxis.MenuItems = null;
            this.btnBillTaxis.Name = "btnBillTaxis";
            this.btnBillTaxis.Size = new System.Drawing.Size(85, 22);
            this.btnBillTaxis.TabIndex = 5;
            this.btnBillTaxis.Text = "tsImageButtonNew1";
            this.btnBillTaxis.UseVisualStyleBackColor = true;
            // 
            // lineShape1
            // 
            this.lineShape1.Line1Color = System.Drawing.Color.White;
            this.lineShape1.Line2Color = System.Drawing.Color.FromArgb(159, 189, 213);
            this.lineShape1.Location = new System.Drawing.Point(53, 5);
            this.lineShape1.Name = "lineShape1";
            this.lineShape1.Size = new System.Drawing.Size(2, 52);
            this.lineShape1.TabIndex = 4;
            this.lineShape1.Text = "tsDoubleLineShape1";
            // 
            // btnFilterNew
            // 
            this.btnFilterNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFilterNew.ButtomText = "";
            this.btnFilterNew.ButtonStyle = 0;
            this.btnFilterNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnFilterNew.DropDown = false;
            this.btnFilterNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnFilterNew.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterNew.Image")));
            this.btnFilterNew.ItemCollection = null;
            this.btnFilterNew.Items = null;
            this.btnFilterNew.Location = new System.Drawing.Point(57, 2);
            this.btnFilterNew.MenuItems = null;
            this.btnFilterNew.Name = "btnFilterNew";
            this.btnFilterNew.Size = new System.Drawing.Size(58, 58);
            this.btnFilterNew.TabIndex = 1;
            this.btnFilterNew.UseVisualStyleBackColor = true;
            // 
            // btnRefreshNew
            // 
            this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNew.ButtomText = "";
            this.btnRefreshNew.ButtonStyle = 0;
            this.btnRefreshNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnRefreshNew.DropDown = false;
            this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnRefreshNew.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.btnRefreshNew.ItemCollection = null;
            this.btnRefreshNew.Items = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(3, 2);
            this.btnRefreshNew.MenuItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(48, 58);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            // 
            // btnUnReApproved
            // 
            this.btnUnReApproved.BackColor = System.Drawing.Color.Transparent;
            this.btnUnReApproved.ButtomText = "";
            this.btnUnReApproved.ButtonStyle = 0;
            this.btnUnReApproved.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnUnReApproved.DropDown = false;
            this.btnUnReApproved.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnUnReApproved.Image = ((System.Drawing.Image)(resources.GetObject("btnUnReApproved.Image")));
            this.btnUnReApproved.ItemCollection = null;
            this.btnUnReApproved.Items = null;
            this.btnUnReApproved.Location = new System.Drawing.Point(82, 2);
            this.btnUnReApproved.MenuItems = null;
            this.btnUnReApproved.Name = "btnUnReApproved";
            this.btnUnReApproved.Size = new System.Drawing.Size(48, 58);
            this.btnUnReApproved.TabIndex = 12;
            this.btnUnReApproved.Text = "tsImageButtonNew1";
            this.btnUnReApproved.UseVisualStyleBackColor = true;
            // 
            // btnReApproved
            // 
            this.btnReApproved.BackColor = System.Drawing.Color.Transparent;
            this.btnReApproved.ButtomText = "";
            this.btnReApproved.ButtonStyle = 0;
            this.btnReApproved.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnReApproved.DropDown = false;
            this.btnReApproved.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnReApproved.Image = ((System.Drawing.Image)(resources.GetObject("btnReApproved.Image")));
            this.btnReApproved.ItemCollection = null;
            this.btnReApproved.Items = null;
            this.btnReApproved.Location = new System.Drawing.Point(39, 2);
            this.btnReApproved.MenuItems = null;
            this.btnReApproved.Name = "btnReApproved";
            this.btnReApproved.Size = new System.Drawing.Size(48, 58);
            this.btnReApproved.TabIndex = 13;
            this.btnReApproved.Text = "tsImageButtonNew1";
            this.btnReApproved.UseVisualStyleBackColor = true;
            // 
            // SMInvoiceHeader4AllBill_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "SMInvoiceHeader4AllBill_q";
            this.Size = new System.Drawing.Size(1351, 554);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlHelper.ResumeLayout(false);
            this.pnlReveice.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.pnlBillOperate.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Container created in InitializeComponent and passed to pnlButtonNew; Dispose disposes
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Host of all ribbon panels; SizeChanged adds up its visible children and shifts them
        /// horizontally.
        /// </summary>
        private TSAutoButtonPanel pnlButtonNew;
        private TSButtonPanel pnlHelper;
        private TSImageButtonNew btnHelperButton;
        private TSButtonPanel pnlReveice;
        private TSImageButtonNew btnShowReceiveNew;
        private TSImageButtonNew btnReveiceAmountNew;
        /// <summary>
        /// The scroll arrows; SizeChanged leaves them out of the width sum and the shift, and shows
        /// them only on overflow.
        /// </summary>
        private TSTurnButton btnTurnRight;
        private TSTurnButton btnTurnLeft;
        /// <summary>
        /// Starts hidden on Load; ResetButton shows it when configured "more" items exist.
        /// </summary>
        private TSButtonPanel pnlMore;
        private TSImageButtonNew btnMoreNew;
        private TSButtonPanel pnlBillPrint;
        private TSImageButtonNew btnReportConfigNew;
        /// <summary>
        /// One of btnReportConfigNew's designer items; ResetToolStrip replaces it with a nested
        /// dropdown when template children exist.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbtnGenReportTemp;
        /// <summary>
        /// Reused as the second and third entries of the collection that ResetToolStrip rebuilds.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig1;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig2;
        private TSImageButtonNew btnPreviewNew;
        private TSImageButtonNew btnPrintNew;
        private TSButtonPanel pnlBillOperate;
        private TSImageButtonNew btnMeterialNew;
        private TSDoubleLineShape lineShape3;
        private TSImageButtonNew btnCanCelProNew;
        private TSImageButtonNew btnCanCelApproveNew;
        private TSDoubleLineShape lineShape2;
        private TSImageButtonNew btnUnApproveNew;
        private TSImageButtonNew btnAllowProduceNew;
        private TSImageButtonNew btnConfirmNew;
        private TSImageButtonNew btnDeleteNew;
        private TSImageButtonNew btnApproveNew;
        private TSImageButtonNew btnOpenAddNew;
        private TSButtonPanel pnlQuery;
        private TSImageButtonNew btnFieldShow;
        private TSImageButtonNew btnBillTaxis;
        private TSDoubleLineShape lineShape1;
        private TSImageButtonNew btnFilterNew;
        private TSImageButtonNew btnRefreshNew;
        private TSImageButtonNew btnUnReApproved;
        private TSImageButtonNew btnReApproved;

        #endregion

    }
}
