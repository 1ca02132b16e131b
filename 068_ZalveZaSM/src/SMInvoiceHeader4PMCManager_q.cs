/*
 * Provides a WinForms query page built on UIQueryPerm: the page creates its presentation query and
 * result adapter through overrides, and most toolbar clicks forward a fixed action-name string to
 * the presentation query. Errors from those actions go to WinFunction.DealWithError. The print,
 * preview and report-configuration buttons get dropdown items built from the child buttons that
 * the button adapter holds for each parent key. Clicking one of those items finds the matching
 * child through m_MenuItemDictGenrPint and clicks it. The button adapter must exist before
 * InitReportMenu runs, and the presentation query must exist before any forwarding handler fires.
 * Two helpers build filtered DataTables from WSSynCaller.GetOnePage results, one of them applying
 * the customer, employee and region data permissions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.SM.Controls;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.BaseType;
using CYSAREX.Data.Contants;
using ZalveZa.Data;

namespace ZalveZa.SM
{
    /// <summary>
    /// 派工单管理查询界面
    /// </summary>
    public partial class SMInvoiceHeader4PMCManager_q : UIQueryPerm
    {
        #region 构造方法
        /// <summary>
        /// Only builds the designer controls; the query and result objects are created in the On…
        /// overrides below, not here.
        /// </summary>
        public SMInvoiceHeader4PMCManager_q()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must name the same type that OnGetPresentationQuery instantiates, so the declared type
        /// and the created object agree.
        /// </summary>
        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(ZalveZa.SM.Presentation.SMInvoiceHeader4PMCManager_Query);
            }
        }

        /// <summary>
        /// Must name the same type that OnGetAdapterResult instantiates.
        /// </summary>
        protected override Type AdapterResultType
        {
            get
            {
                return typeof(ZalveZa.SM.Adapter.SMInvoiceHeader4PMCManager_Result);
            }
        }
        #endregion

        #region 函数事件
        /// <summary>
        /// 创建结果集合器
        /// </summary>
        protected override ZalveZa.IAdapter.IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // The result adapter receives grdMain, listView and this page, which are the controls
            // it works with; the instance is also kept in m_adapterResult.
            m_adapterResult = new ZalveZa.SM.Adapter.SMInvoiceHeader4PMCManager_Result(grdMain, listView, this);
            return m_adapterResult;
        }

        /// <summary>
        /// 创建呈现对象
        /// </summary>
        protected override PresentationQuery OnGetPresentationQuery()
        {

            // Kept in m_presentationQuery, which the button handlers below dereference, so those
            // handlers only work after this override has run.
            m_presentationQuery = new ZalveZa.SM.Presentation.SMInvoiceHeader4PMCManager_Query(PageParms, Controls, this);
            return m_presentationQuery;
        }
        #endregion

        #region 创建相应按钮的执行动作
        /// <summary>
        /// 创建按钮结果集
        /// </summary>
        private ZalveZa.Adapter.AdapterButtonToolStrip m_adapterButton = null;
        /// <summary>
        /// Keeps the base button adapter as an AdapterButtonToolStrip; the `as` cast yields null
        /// when the base returns another type, and InitReportMenu reads this field for its
        /// child-button dictionary and lookups.
        /// </summary>
        protected override ZalveZa.IAdapter.IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            m_adapterButton = base.OnGetAdapterButton(e) as ZalveZa.Adapter.AdapterButtonToolStrip;
            return m_adapterButton;
        }
        /// <summary>
        /// 显示主页面
        /// </summary>
        public void ShowMainPage(ZalveZa.IUI.IPageApp ipage)
        {
            // The page is prepared with PreShowPage before it is handed to the tab for display.
            ipage.PreShowPage();
            // The page must be hosted directly in an SMTab, because the tab's TSShowMainPage does
            // the actual showing.
            SMTab sMTab = Parent as SMTab;
            sMTab.TSShowMainPage(ipage, true);
        }

        /// <summary>
        /// 当前过滤条件
        /// </summary>
        internal string CriterialFilterString
        {
            get
            {
                // Passes the list view's current filter string through unchanged; nothing is
                // cached on this page.
                return listView.CriterialFilterString;
            }
        }

        /// <summary>
        /// 生成组箱签
        /// </summary>
        private void btnCombiaoqian_Click(object sender, EventArgs e)
        {
            try
            {
                // The string is the key the presentation query dispatches on, so it must match an
                // action the query recognizes; the catch routes any failure to DealWithError so
                // the exception does not escape the click event.
                m_presentationQuery.PerformAction("btnCombiaoqian");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 材料优化
        /// </summary>
        private void btnMeterialOptimize_Click(object sender, EventArgs e)
        {
            try
            {
                m_presentationQuery.PerformAction("btnMeterialOptimize");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 生成生产单号
        /// </summary>
        private void btnBuildCoding_Click(object sender, EventArgs e)
        {
            try
            {
                m_presentationQuery.PerformAction("btnBuildCoding");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 允许生产
        /// </summary>
        private void AllowProduce_Click(object sender, EventArgs e)
        {
            try
            {
                // This key has no "btn" prefix, unlike most of the others; the keys do not follow
                // the control names and must be kept as written.
                m_presentationQuery.PerformAction("AllowProduce");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 材料
        /// </summary>
        private void Meterial_Click(object sender, EventArgs e)
        {
            try
            {
                // The key "btnMeterial" differs from the control name btnMeterialNew; the query
                // matches on this string, not on the control.
                m_presentationQuery.PerformAction("btnMeterial");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void SMInvoiceHeader4PMCManager_q_PageReady(object sender, BaseType.UIReadyEventArgs o)
        {
            try
            {
                // Builds the report dropdowns once the page signals ready; InitReportMenu reads
                // m_adapterButton, so it must run after OnGetAdapterButton.
                InitReportMenu();
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 调整按钮位置。
        /// </summary>
        private void turn_Click(object sender, EventArgs e)
        {
            try
            {
                // iWith accumulates the width of every visible non-arrow control plus one
                // iChildButtonSpan each; iMimDockWith finds the leftmost X, with 9999 as the
                // starting value.
                int iWith = 0;
                int iMimDockWith = 9999;
                foreach (Control item in pnlButtonNew.Controls)
                {
                    if (item.Visible == false)
                    {
                        continue;
                    }
                    // The type test is exact, so only controls whose runtime type is TSTurnButton
                    // itself are skipped as arrows.
                    if (item.GetType() == typeof(TSTurnButton)) continue;
                    iWith = iWith + item.Width + iChildButtonSpan;
                    Point location = item.Location;
                    if (iMimDockWith > location.X)
                    {
                        iMimDockWith = location.X;
                    }
                }
                // One extra span is added for the trailing gap, so the total is n widths plus n+1
                // spans.
                iWith = iWith + iChildButtonSpan;
                // Example: with pnlQuery at X 15 and the left arrow 12 wide, the overflow case
                // gives offset 12 + span − 15, which places pnlQuery just right of the arrow. The
                // fitting case gives offset span − 15, which places it at X = span.
                if (iWith > (pnlButtonNew.Width))
                {
                    turnButton.Visible = true;
                    turnButton1.Visible = true;
                    // BringToFront keeps both arrows painted above the panels that the loop below
                    // slides underneath them.
                    turnButton.BringToFront();
                    turnButton1.BringToFront();
                    // Pins the right arrow to the panel's right edge; with the designer sizes,
                    // 1196 − 12 puts it at X 1184.
                    turnButton1.Location = new Point(pnlButtonNew.Width - turnButton1.Width, 0);
                    int iOffset = turnButton.Width + iChildButtonSpan - iMimDockWith;
                    // Unlike the measuring loop, this shift also moves invisible controls, so
                    // hidden panels keep their relative positions.
                    foreach (Control item in pnlButtonNew.Controls)
                    {
                        if (item.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }
                        item.Location = new Point(item.Location.X + iOffset, item.Location.Y);
                    }
                }
                else
                {
                    turnButton.Visible = false;
                    turnButton1.Visible = false;
                    // With the arrows hidden, the left arrow's width is no longer reserved; only
                    // one span is kept before the leftmost control.
                    int iOffset = iChildButtonSpan - iMimDockWith;
                    foreach (Control item in pnlButtonNew.Controls)
                    {
                        if (item.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }
                        item.Location = new Point(item.Location.X + iOffset, item.Location.Y);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 生成SN
        /// </summary>
        private void btnBuildSN_Click(object sender, EventArgs e)
        {
            try
            {
                m_presentationQuery.PerformAction("btnBuildSN");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 取消计划
        /// </summary>
        private void btnCancelPlan_Click(object sender, EventArgs e)
        {
            try
            {
                m_presentationQuery.PerformAction("btnCancelPlan");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 补充SN编码
        /// </summary>
        private void btnReplenishSNCode_Click(object sender, EventArgs e)
        {
            try
            {
                m_presentationQuery.PerformAction("btnReplenishSNCode");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 过滤
        /// </summary>
        private void btnFilterNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The key is "btnFilter" while the control is btnFilterNew; the query matches on
                // this string.
                m_presentationQuery.PerformAction("btnFilter");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void btnRefreshNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Refresh runs PerformQuery, not PerformAction, so it reloads the data instead of
                // dispatching a named action.
                m_presentationQuery.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 计算材料
        /// </summary>
        private void btnCalculateNew_Click(object sender, EventArgs e)
        {
            try
            {
                // When listView.IsSelectedData() reports true, the page shows the error and
                // returns before the query sees the action.
                if (listView.IsSelectedData())
                {
                    WinFunction.ShowErrorMessage("所选明细行已派单，无法进行算料！");
                    return;
                }
                m_presentationQuery.PerformAction("btnCalculate");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 直接打印
        /// </summary>
        private void btnDirectPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                m_presentationQuery.PerformAction("DirectPrint");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }
        /// <summary>
        /// 保存标签数
        /// </summary>
        private void btnSaveSN_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same IsSelectedData guard as the calculate handler, applied before the
                // "SaveSN" action is dispatched.
                if (listView.IsSelectedData())
                {
                    WinFunction.ShowErrorMessage("所选明细行已派单，无法进行保存标签数！");
                    return;
                }
                m_presentationQuery.PerformAction("SaveSN");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 排序设置
        /// </summary>
        private void btnTaxisNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The key "btnTaxis" differs from the control name btnBillTaxis.
                m_presentationQuery.PerformAction("btnTaxis");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 报表事件
        /// <summary>
        ///生成模板
        /// </summary>
        private void MergeNodeTemplateToPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // After the action runs, LoadReportMenu rebuilds the dropdowns so they reflect the
                // button set as it stands after the action.
                m_presentationQuery.PerformAction("GenReportTemp");
                LoadReportMenu();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void 孔Express1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The configuration actions are followed by a menu reload, like GenReportTemp, so
                // the dropdowns are rebuilt from the current child buttons.
                m_presentationQuery.PerformAction("ReportTemplateConfig1");
                LoadReportMenu();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void 报表配置2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_presentationQuery.PerformAction("ReportTemplateConfig2");
                LoadReportMenu();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 预览
        /// </summary>
        private void PreviewReport_Click(object sender, EventArgs e)
        {
            try
            {
                // Preview has no reload step, unlike the template and configuration actions above.
                m_presentationQuery.PerformAction("PreviewReport");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 加载报表菜单
        /// </summary>
        private void LoadReportMenu()
        {
            // InitReportMenu replaces the print and preview item arrays; ResetDropDownItem is then
            // called on both. btnReportConfigNew is not reset here, because InitReportMenu
            // replaces its ItemCollection directly.
            InitReportMenu();
            btnPreviewNew.ResetDropDownItem();
            btnPrintNew.ResetDropDownItem();
        }

        /// <summary>
        /// 初始化报表菜单
        /// </summary>
        private void InitReportMenu()
        {
            // Maps each parent button to its child buttons; each section below reads the children
            // of one parent key.
            Dictionary<ZalveZa.BaseType.IERPButton, List<ZalveZa.BaseType.IERPButton>> dictChildButtons = m_adapterButton.GetDictChildButtons;

            IERPButton the_Button_ParentDircetPrint = null;

            // A null result means no button has this key, and the whole print section is skipped,
            // leaving btnPrintNew as it was.
            the_Button_ParentDircetPrint = m_adapterButton.GetButtonInAll("DirectPrint");
            if (the_Button_ParentDircetPrint != null)
            {
                if (dictChildButtons.ContainsKey(the_Button_ParentDircetPrint))
                {
                    List<ZalveZa.BaseType.IERPButton> lstChildChildButtons = dictChildButtons[the_Button_ParentDircetPrint];
                    // Add-or-replace keeps exactly one child list per parent key across repeated
                    // calls; menuItemSubChild_Click reads this list later.
                    if (!m_MenuItemDictGenrPint.ContainsKey("DirectPrint"))
                    {
                        m_MenuItemDictGenrPint.Add("DirectPrint", lstChildChildButtons);
                    }
                    else
                    {
                        m_MenuItemDictGenrPint["DirectPrint"] = lstChildChildButtons;
                    }

                    //按钮形式
                    ToolStripButton[] itemsButton = new ToolStripButton[lstChildChildButtons.Count];
                    for (int i = 0; i < lstChildChildButtons.Count; i++)
                    {
                        string strMenuName = lstChildChildButtons[i].Text as string;
                        // The name encodes "parent_childText"; menuItemSubChild_Click splits it at
                        // the first underscore, so parent keys must not contain "_" but child
                        // texts may. For example, "DirectPrint_A_B" yields the child text "A_B".
                        string strReportName = "DirectPrint" + "_" + strMenuName;
                        ToolStripButton toolSripItemButton = new ToolStripButton(strMenuName);
                        toolSripItemButton.Name = strReportName;
                        //尺寸调整
                        SizeF sizeF = Graphics.FromHwnd(this.Handle).MeasureString(strMenuName, toolSripItemButton.Font);
                        toolSripItemButton.Width = (int)sizeF.Width;
                        toolSripItemButton.Click += new EventHandler(menuItemSubChild_Click);
                        itemsButton[i] = toolSripItemButton;
                    }

                    // Replaces the whole Items array, so items from an earlier call are dropped.
                    this.btnPrintNew.Items = itemsButton;
                }
                else
                {
                    // A parent without any entry in the dictionary turns the dropdown arrow off.
                    btnPrintNew.DropDown = false;
                }
            }

            IERPButton the_Button_ParentPreviewReport = null;

            // Mirrors the print section for the preview button, using the key "PreviewReport".
            the_Button_ParentPreviewReport = m_adapterButton.GetButtonInAll("PreviewReport");
            if (the_Button_ParentPreviewReport != null)
            {
                if (dictChildButtons.ContainsKey(the_Button_ParentPreviewReport))
                {
                    List<ZalveZa.BaseType.IERPButton> lstChildChildButtons = dictChildButtons[the_Button_ParentPreviewReport];
                    if (!m_MenuItemDictGenrPint.ContainsKey("PreviewReport"))
                    {
                        m_MenuItemDictGenrPint.Add("PreviewReport", lstChildChildButtons);
                    }
                    else
                    {
                        m_MenuItemDictGenrPint["PreviewReport"] = lstChildChildButtons;
                    }

                    //按钮形式
                    ToolStripButton[] itemsButton = new ToolStripButton[lstChildChildButtons.Count];
                    for (int i = 0; i < lstChildChildButtons.Count; i++)
                    {
                        string strMenuName = lstChildChildButtons[i].Text as string;
                        string strReportName = "PreviewReport" + "_" + strMenuName;
                        ToolStripButton toolSripItemButton = new ToolStripButton(strMenuName);
                        toolSripItemButton.Name = strReportName;
                        //尺寸调整
                        SizeF sizeF = Graphics.FromHwnd(this.Handle).MeasureString(strMenuName, toolSripItemButton.Font);
                        toolSripItemButton.Width = (int)sizeF.Width;
                        toolSripItemButton.Click += new EventHandler(menuItemSubChild_Click);
                        itemsButton[i] = toolSripItemButton;
                    }

                    // Like the print section, this replaces the preview button's whole item array
                    // on each call.
                    this.btnPreviewNew.Items = itemsButton;
                }
                else
                {
                    btnPreviewNew.DropDown = false;
                }
            }

            IERPButton the_Button_Parent = null;
            // Template children become a nested dropdown inside the configuration button rather
            // than a flat list.
            the_Button_Parent = m_adapterButton.GetButtonInAll("GenReportTemp");
            if (the_Button_Parent != null)
            {
                if (dictChildButtons.ContainsKey(the_Button_Parent))
                {
                    List<IERPButton> lstChildChildButtons = dictChildButtons[the_Button_Parent];
                    if (!m_MenuItemDictGenrPint.ContainsKey("GenReportTemp"))
                    {
                        m_MenuItemDictGenrPint.Add("GenReportTemp", lstChildChildButtons);
                    }
                    else
                    {
                        m_MenuItemDictGenrPint["GenReportTemp"] = lstChildChildButtons;
                    }

                    // With an empty child list, the configuration button keeps whatever items it
                    // already had.
                    if (lstChildChildButtons.Count > 0)
                    {
                        // Items is cleared because the configuration button is given an
                        // ItemCollection below instead.
                        this.btnReportConfigNew.Items = null;

                        ERPToolStripDropDownButton toolStripDropDownButtonGenReportTemp = new ERPToolStripDropDownButton();
                        toolStripDropDownButtonGenReportTemp.Name = "erpTSDDBGenReportTemp";
                        toolStripDropDownButtonGenReportTemp.Size = new Size(23, 23);
                        toolStripDropDownButtonGenReportTemp.Text = "";

                        for (int i = 0; i < lstChildChildButtons.Count; i++)
                        {
                            string strMenuName = lstChildChildButtons[i].Text as string;
                            string strReportName = "GenReportTemp" + "_" + strMenuName;
                            ToolStripButton toolSripItemButton = new ToolStripButton(strMenuName);
                            toolSripItemButton.Name = strReportName;
                            SizeF sizeF = Graphics.FromHwnd(this.Handle).MeasureString(strMenuName, toolSripItemButton.Font);
                            toolSripItemButton.Width = (int)sizeF.Width;
                            toolSripItemButton.Click += new EventHandler(menuItemSubChild_Click);
                            // Each child item goes into the nested dropdown, and its click is
                            // routed by name through menuItemSubChild_Click like the flat lists.
                            toolStripDropDownButtonGenReportTemp.DropDownItems.Add(toolSripItemButton);
                        }

                        // The order is fixed: the generated-template dropdown first, then the two
                        // designer configuration buttons; tsbtnGenReportTemp is not included.
                        ToolStripItem[] itemsReportConfig = new ToolStripItem[3];
                        itemsReportConfig[0] = toolStripDropDownButtonGenReportTemp;
                        itemsReportConfig[1] = tsbtnReportTemplateConfig1;
                        itemsReportConfig[2] = tsbtnReportTemplateConfig2;
                        // ToolStripItemCollection needs an owning ToolStrip, so a new one is
                        // passed as the owner.
                        this.btnReportConfigNew.ItemCollection = new ToolStripItemCollection(new ToolStrip(), itemsReportConfig);
                    }
                }
            }
        }
        /// <summary>
        /// 子菜单触发事件
        /// </summary>
        private void menuItemSubChild_Click(object sender, EventArgs e)
        {
            try
            {
                // The sender must be a ToolStripButton; other senders fail the cast and end in
                // DealWithError.
                string strMenuItemName = (sender as ToolStripButton).Name;

                int itemIndex = strMenuItemName.IndexOf("_");

                // A name with no underscore does nothing.
                if (itemIndex >= 0)
                {
                    string strKeyParent = strMenuItemName.Substring(0, itemIndex);
                    string strKeyChild = strMenuItemName.Substring(itemIndex + 1);
                    if (m_MenuItemDictGenrPint.ContainsKey(strKeyParent))
                    {
                        // Only the first child whose Text matches is clicked; if none matches,
                        // nothing happens.
                        foreach (var item in m_MenuItemDictGenrPint[strKeyParent])
                        {
                            if (item.Text == strKeyChild)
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

        #region override
        private void perm_Click(object sender, EventArgs e)
        {
            try
            {
                // Drops the first seven characters of the button name to get the action key; for
                // example, seven prefix characters followed by "btnFilter" yield "btnFilter".
                // Shorter names throw, which ends in DealWithError.
                string strKey = (sender as ToolStripButton).Name.Substring(7);//获取按钮对应动作
                m_presentationQuery.PerformAction(strKey);//执行事件
            }
            catch (Exception exErr)
            {
                WinFunction.DealWithError(exErr);
            }
        }

        /// <summary>
        /// 按允许生产的客户过滤数据
        /// </summary>
        private DataTable FilterByAllowProduceCustomer(DataTable dataTable)
        {
            int iRow = 0;
            CYSAREX.Data.Contants.enDataProxyError error = CYSAREX.Data.Contants.enDataProxyError.None;
            string expMsg = "";
            // The server-side filter selects the customer rows whose CustomerNCodeID values are
            // then used to filter the caller's table.
            string strFilter = " BillVersionDone = 1 and ApproveStatus = 2 and isnull(IsAllowProduce,0) = 0";
            DataView dvCustomer = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1000000, strFilter, ref iRow, ref error, ref expMsg);
            // ParseDBReturn checks the row count, error code and message from the call before the
            // returned view is used.
            ZalveZa.Helper.WinFunction.ParseDBReturn(iRow, error, expMsg);
            DataTable dtCustomer = dvCustomer.ToTable();

            // This is the caller's DefaultView, so the RowFilter set below stays on the passed
            // table after return.
            DataView dv = dataTable.DefaultView;
            string strInNCodeItemID = "";
            int iCount = dtCustomer.Rows.Count;
            // Builds a comma list of trimmed, non-blank IDs; for example, rows "12 ", DBNull, ""
            // and "34" give "12,34".
            for (int i = 0; i < iCount; i++)
            {
                DataRow row = dtCustomer.Rows[i];
                if (row["CustomerNCodeID"] == DBNull.Value)
                {
                    continue;
                }
                if (row["CustomerNCodeID"].ToString().TrimEnd() == "")
                {
                    continue;
                }
                if (strInNCodeItemID != "")
                {
                    strInNCodeItemID = strInNCodeItemID + ",";
                }
                strInNCodeItemID = strInNCodeItemID + row["CustomerNCodeID"].ToString().TrimEnd();
            }
            if (strInNCodeItemID != "")
            {
                // The IDs are inserted as written, giving an expression such as "NCodeItemID in
                // (12,34)".
                dv.RowFilter = "NCodeItemID in (" + strInNCodeItemID + ")";
            }
            else
            {
                // With no IDs, "1=2" matches nothing, so the result is an empty table that keeps
                // the columns.
                dv.RowFilter = "1=2";
            }
            // ToTable copies only the rows that pass the filter into a new table; the input
            // table's rows are left as they are.
            dataTable = dv.ToTable();
            return dataTable;
        }

        /// <summary>
        /// Loads customer rows for a filter dialog through the out table and returns the two
        /// columns to display; permission restrictions are applied only when customer data
        /// permission is enabled.
        /// </summary>
        private List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns> listView_GetFilterCriteria_Columns(out DataTable dialogDataTable)
        {
            string strFilter = "";
            //权限过滤 ＋＋＋ begin
            {
                if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)//按客户权限
                {
                    string filter2 = strFilter;
                    #region 启用

                    DataPermissionType eCustomerDataPermissionType = ZalveZa.UIBase_Perm.DataPermissionType.ForSale;
                    string strInStrNCodeItemID = string.Empty;
                    string strInEmpNCodeItemID = string.Empty;
                    string strInRegionNCodeItemID = string.Empty;
                    bool isAll4Customer = false;
                    bool isAll4Emp = false;
                    bool isAll4Region = false;
                    // Each permission call returns a comma list of IDs and an "all" flag; a true
                    // flag means no restriction on that dimension.
                    ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(eCustomerDataPermissionType, out strInStrNCodeItemID, out isAll4Customer);
                    ZalveZa.UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(out strInEmpNCodeItemID, out isAll4Emp);
                    //区域
                    ZalveZa.UIBase_Perm.RegionDataPermission.CDP4RegionData_Get(out strInRegionNCodeItemID, out isAll4Region);

                    // A restriction is added only when the flag is false and the list is
                    // non-empty. For example, customers "1,2", employees "7" and an empty region
                    // list give "NCodeItemID in (1,2) and  CustomerEmpNCodeID in (7)".
                    if (!isAll4Customer && strInStrNCodeItemID != "")
                    {
                        if (filter2 != "")
                        {
                            filter2 = "(" + filter2 + ") and ";
                        }
                        filter2 = filter2 + "NCodeItemID in (" + strInStrNCodeItemID + ")";
                    }
                    if (!isAll4Emp && strInEmpNCodeItemID != "")
                    {
                        if (filter2 != "")
                        {
                            filter2 = filter2 + " and ";
                        }
                        filter2 = filter2 + " CustomerEmpNCodeID in (" + strInEmpNCodeItemID + ")";
                    }
                    // Region uses a whitespace check where the other two compare against "", so a
                    // blank region list adds no clause.
                    if (!isAll4Region && !string.IsNullOrWhiteSpace(strInRegionNCodeItemID))
                    {
                        if (!string.IsNullOrEmpty(filter2))
                        {
                            filter2 += " and ";
                        }
                        filter2 = filter2 + " RegionNCodeID in (" + strInRegionNCodeItemID + ")";
                    }
                    // strFilter is replaced only when some permission clause was built.
                    if (!string.IsNullOrWhiteSpace(filter2))
                    {
                        strFilter = filter2;
                    }
                    #endregion
                }
            }

            //权限过滤 +++ end
            int iRow = 0;
            CYSAREX.Data.Contants.enDataProxyError error = CYSAREX.Data.Contants.enDataProxyError.None;
            string expMsg = "";
            // Forbidden customers are excluded in every case; the permission clause, when present,
            // is joined with " and ".
            string strFilterString = "NCodeForbidden = 0";
            if (strFilter != "")
            {
                if (strFilterString != "")
                {
                    strFilterString += " and ";
                }
                strFilterString += strFilter;
            }
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 31100, strFilterString, ref iRow, ref error, ref expMsg);
            ZalveZa.Helper.WinFunction.ParseDBReturn(iRow, error, expMsg);
            // The out table is filled before the column list is built.
            dialogDataTable = dv.ToTable();

            List<Controls.CustomerListViewModel.ListViewColumns> arrcol = new List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns>();
            // Two columns are returned, region name at 75 pixels and then customer name at 100
            // pixels, in that display order.
            Controls.CustomerListViewModel.ListViewColumns col = new Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            col.ColumnName = "客户区域";
            col.Width = 75;
            col.Alignment = HorizontalAlignment.Left;
            arrcol.Add(col);
            col = new Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            col.ColumnName = "客户";
            col.Width = 100;
            col.Alignment = HorizontalAlignment.Left;
            arrcol.Add(col);
            return arrcol;
        }
        #endregion

        private void btnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                // Forwards the "btnFieldShow" action, with the same error handling as the other
                // toolbar buttons.
                m_presentationQuery.PerformAction("btnFieldShow");
            }
            catch (Exception exErr)
            {
                WinFunction.DealWithError(exErr);
            }
        }

        private void PMCLogo_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container when disposing, then lets the base class
            // release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Lays out pnlButtonNew with three button panels and two arrow buttons that turn_Click
        /// repositions. It also gives btnReportConfigNew three initial items, which InitReportMenu
        /// can replace.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMInvoiceHeader4PMCManager_q));
            this.pnlButtonNew = new ZalveZa.Controls.TSAutoButtonPanel(this.components);
            this.turnButton1 = new ZalveZa.Controls.TSTurnButton();
            this.pnlBillPrint = new ZalveZa.Controls.TSButtonPanel();
            this.btnReportConfigNew = new ZalveZa.Controls.TSImageButtonNew();
            this.tsbtnGenReportTemp = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig1 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReportTemplateConfig2 = new System.Windows.Forms.ToolStripButton();
            this.btnPreviewNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPrintNew = new ZalveZa.Controls.TSImageButtonNew();
            this.turnButton = new ZalveZa.Controls.TSTurnButton();
            this.pnlBillOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnCombiaoqian = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlSN = new System.Windows.Forms.Panel();
            this.btnReplenishSNCode = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBuildSN = new ZalveZa.Controls.TSImageButtonNew();
            this.btnMeterialOptimize = new ZalveZa.Controls.TSImageButtonNew();
            this.btnMeterialNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBuildCoding = new ZalveZa.Controls.TSImageButtonNew();
            this.btnAllowProduceNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnCalculateNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnBillTaxis = new ZalveZa.Controls.TSImageButtonNew();
            this.lineShape1 = new ZalveZa.Controls.TSDoubleLineShape();
            this.btnFilterNew = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
            this.pnlBillOperate.SuspendLayout();
            this.pnlSN.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1196, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(1196, 40);
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.turnButton1);
            this.pnlButtonNew.Controls.Add(this.pnlBillPrint);
            this.pnlButtonNew.Controls.Add(this.turnButton);
            this.pnlButtonNew.Controls.Add(this.pnlBillOperate);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 84);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1196, 89);
            this.pnlButtonNew.TabIndex = 12;
            // 
            // turnButton1
            // 
            this.turnButton1.Location = new System.Drawing.Point(1179, 0);
            this.turnButton1.Name = "btnTurnRight";
            this.turnButton1.Size = new System.Drawing.Size(12, 87);
            this.turnButton1.TabIndex = 7;
            this.turnButton1.TurnDirection = ZalveZa.Controls.TurnDirection.Right;
            this.turnButton1.UseVisualStyleBackColor = true;
            // 
            // pnlBillPrint
            // 
            this.pnlBillPrint.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillPrint.Controls.Add(this.btnReportConfigNew);
            this.pnlBillPrint.Controls.Add(this.btnPreviewNew);
            this.pnlBillPrint.Controls.Add(this.btnPrintNew);
            this.pnlBillPrint.IsMouseEnter = false;
            this.pnlBillPrint.Location = new System.Drawing.Point(715, 2);
            this.pnlBillPrint.Name = "pnlBillPrint";
            this.pnlBillPrint.PanelText = "";
            this.pnlBillPrint.Size = new System.Drawing.Size(164, 81);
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
            this.btnReportConfigNew.Location = new System.Drawing.Point(103, 2);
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
            this.btnPreviewNew.Location = new System.Drawing.Point(53, 2);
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
            // turnButton
            // 
            this.turnButton.Location = new System.Drawing.Point(0, 0);
            this.turnButton.Name = "btnTurnLeft";
            this.turnButton.Size = new System.Drawing.Size(12, 87);
            this.turnButton.TabIndex = 6;
            this.turnButton.Text = "tsTurnButton1";
            this.turnButton.TurnDirection = ZalveZa.Controls.TurnDirection.Left;
            this.turnButton.UseVisualStyleBackColor = true;
            // 
            // pnlBillOperate
            // 
            this.pnlBillOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillOperate.Controls.Add(this.btnCombiaoqian);
            this.pnlBillOperate.Controls.Add(this.pnlSN);
            this.pnlBillOperate.Controls.Add(this.btnMeterialOptimize);
            this.pnlBillOperate.Controls.Add(this.btnMeterialNew);
            this.pnlBillOperate.Controls.Add(this.btnBuildCoding);
            this.pnlBillOperate.Controls.Add(this.btnAllowProduceNew);
            this.pnlBillOperate.Controls.Add(this.btnCalculateNew);
            this.pnlBillOperate.IsMouseEnter = false;
            this.pnlBillOperate.Location = new System.Drawing.Point(224, 2);
            this.pnlBillOperate.Name = "pnlBillOperate";
            this.pnlBillOperate.PanelText = "";
            this.pnlBillOperate.Size = new System.Drawing.Size(487, 81);
            this.pnlBillOperate.TabIndex = 2;
            this.pnlBillOperate.Paint += new System.Windows.Forms.PaintEventHandler(this.PMCLogo_Paint);
            // 
            // btnCombiaoqian
            // 
            this.btnCombiaoqian.BackColor = System.Drawing.Color.Transparent;
            this.btnCombiaoqian.ButtomText = "";
            this.btnCombiaoqian.ButtonStyle = 0;
            this.btnCombiaoqian.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnCombiaoqian.DropDown = false;
            this.btnCombiaoqian.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnCombiaoqian.Image = ((System.Drawing.Image)(resources.GetObject("btnCombiaoqian.Image")));
            this.btnCombiaoqian.ItemCollection = null;
            this.btnCombiaoqian.Items = null;
            this.btnCombiaoqian.Location = new System.Drawing.Point(328, 2);
            this.btnCombiaoqian.MenuItems = null;
            this.btnCombiaoqian.Name = "btnCombiaoqian";
            this.btnCombiaoqian.Size = new System.Drawing.Size(58, 58);
            this.btnCombiaoqian.TabIndex = 19;
            this.btnCombiaoqian.UseVisualStyleBackColor = true;
            // 
            // pnlSN
            // 
            this.pnlSN.Controls.Add(this.btnReplenishSNCode);
            this.pnlSN.Controls.Add(this.btnBuildSN);
            this.pnlSN.Location = new System.Drawing.Point(390, 2);
            this.pnlSN.Name = "pnlSN";
            this.pnlSN.Size = new System.Drawing.Size(94, 59);
            this.pnlSN.TabIndex = 16;
            // 
            // btnReplenishSNCode
            // 
            this.btnReplenishSNCode.BackColor = System.Drawing.Color.Transparent;
            this.btnReplenishSNCode.ButtomText = "";
            this.btnReplenishSNCode.ButtonStyle = 1;
            this.btnReplenishSNCode.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnReplenishSNCode.DropDown = false;
            this.btnReplenishSNCode.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnReplenishSNCode.Image = ((System.Drawing.Image)(resources.GetObject("btnReplenishSNCode.Image")));
            this.btnReplenishSNCode.ItemCollection = null;
            this.btnReplenishSNCode.Items = null;
            this.btnReplenishSNCode.Location = new System.Drawing.Point(5, 32);
            this.btnReplenishSNCode.MenuItems = null;
            this.btnReplenishSNCode.Name = "btnReplenishSNCode";
            this.btnReplenishSNCode.Size = new System.Drawing.Size(85, 22);
            this.btnReplenishSNCode.TabIndex = 9;
            this.btnReplenishSNCode.Text = "tsImageButtonNew1";
            this.btnReplenishSNCode.UseVisualStyleBackColor = true;
            // 
            // btnBuildSN
            // 
            this.btnBuildSN.BackColor = System.Drawing.Color.Transparent;
            this.btnBuildSN.ButtomText = "";
            this.btnBuildSN.ButtonStyle = 1;
            this.btnBuildSN.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnBuildSN.DropDown = false;
            this.btnBuildSN.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnBuildSN.Image = ((System.Drawing.Image)(resources.GetObject("btnBuildSN.Image")));
            this.btnBuildSN.ItemCollection = null;
            this.btnBuildSN.Items = null;
            this.btnBuildSN.Location = new System.Drawing.Point(5, 5);
            this.btnBuildSN.MenuItems = null;
            this.btnBuildSN.Name = "btnBuildSN";
            this.btnBuildSN.Size = new System.Drawing.Size(85, 22);
            this.btnBuildSN.TabIndex = 6;
            this.btnBuildSN.Text = "tsImageButtonNew1";
            this.btnBuildSN.UseVisualStyleBackColor = true;
            // 
            // btnMeterialOptimize
            // 
            this.btnMeterialOptimize.BackColor = System.Drawing.Color.Transparent;
            this.btnMeterialOptimize.ButtomText = "";
            this.btnMeterialOptimize.ButtonStyle = 0;
            this.btnMeterialOptimize.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnMeterialOptimize.DropDown = false;
            this.btnMeterialOptimize.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnMeterialOptimize.Image = ((System.Drawing.Image)(resources.GetObject("btnMeterialOptimize.Image")));
            this.btnMeterialOptimize.ItemCollection = null;
            this.btnMeterialOptimize.Items = null;
            this.btnMeterialOptimize.Location = new System.Drawing.Point(266, 2);
            this.btnMeterialOptimize.MenuItems = null;
            this.btnMeterialOptimize.Name = "btnMeterialOptimize";
            this.btnMeterialOptimize.Size = new System.Drawing.Size(58, 58);
            this.btnMeterialOptimize.TabIndex = 18;
            this.btnMeterialOptimize.Text = "tsImageButtonNew1";
            this.btnMeterialOptimize.UseVisualStyleBackColor = true;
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
            this.btnMeterialNew.Location = new System.Drawing.Point(204, 2);
            this.btnMeterialNew.MenuItems = null;
            this.btnMeterialNew.Name = "btnMeterialNew";
            this.btnMeterialNew.Size = new System.Drawing.Size(58, 58);
            this.btnMeterialNew.TabIndex = 17;
            this.btnMeterialNew.Text = "tsImageButtonNew1";
            this.btnMeterialNew.UseVisualStyleBackColor = true;
            // 
            // btnBuildCoding
            // 
            this.btnBuildCoding.BackColor = System.Drawing.Color.Transparent;
            this.btnBuildCoding.ButtomText = "";
            this.btnBuildCoding.ButtonStyle = 0;
            this.btnBuildCoding.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnBuildCoding.DropDown = false;
            this.btnBuildCoding.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnBuildCoding.Image = ((System.Drawing.Image)(resources.GetObject("btnBuildCoding.Image")));
            this.btnBuildCoding.ItemCollection = null;
            this.btnBuildCoding.Items = null;
            this.btnBuildCoding.Location = new System.Drawing.Point(3, 2);
            this.btnBuildCoding.MenuItems = null;
            this.btnBuildCoding.Name = "btnBuildCoding";
            this.btnBuildCoding.Size = new System.Drawing.Size(83, 58);
            this.btnBuildCoding.TabIndex = 15;
            this.btnBuildCoding.Text = "生成生产单号";
            this.btnBuildCoding.UseVisualStyleBackColor = true;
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
            this.btnAllowProduceNew.Location = new System.Drawing.Point(142, 2);
            this.btnAllowProduceNew.MenuItems = null;
            this.btnAllowProduceNew.Name = "btnAllowProduceNew";
            this.btnAllowProduceNew.Size = new System.Drawing.Size(58, 58);
            this.btnAllowProduceNew.TabIndex = 5;
            this.btnAllowProduceNew.UseVisualStyleBackColor = true;
            // 
            // btnCalculateNew
            // 
            this.btnCalculateNew.BackColor = System.Drawing.Color.Transparent;
            this.btnCalculateNew.ButtomText = "";
            this.btnCalculateNew.ButtonStyle = 0;
            this.btnCalculateNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnCalculateNew.DropDown = false;
            this.btnCalculateNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnCalculateNew.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculateNew.Image")));
            this.btnCalculateNew.ItemCollection = null;
            this.btnCalculateNew.Items = null;
            this.btnCalculateNew.Location = new System.Drawing.Point(90, 2);
            this.btnCalculateNew.MenuItems = null;
            this.btnCalculateNew.Name = "btnCalculateNew";
            this.btnCalculateNew.Size = new System.Drawing.Size(48, 58);
            this.btnCalculateNew.TabIndex = 1;
            this.btnCalculateNew.Text = "tsImageButtonNew1";
            this.btnCalculateNew.UseVisualStyleBackColor = true;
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
            // SMInvoiceHeader4PMCManager_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "SMInvoiceHeader4PMCManager_q";
            this.Size = new System.Drawing.Size(1196, 565);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.pnlBillOperate.ResumeLayout(false);
            this.pnlSN.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        // The declarations of the designer controls InitializeComponent creates (the designer piece that held them is lost).
        private ZalveZa.Controls.TSAutoButtonPanel pnlButtonNew;
        /// <summary>
        /// The right-hand scroll arrow; turn_Click shows it and pins it to the panel's right edge
        /// when the buttons overflow.
        /// </summary>
        private ZalveZa.Controls.TSTurnButton turnButton1;
        private ZalveZa.Controls.TSButtonPanel pnlBillPrint;
        /// <summary>
        /// Starts with three designer items; InitReportMenu swaps in an ItemCollection once
        /// template child buttons exist.
        /// </summary>
        private ZalveZa.Controls.TSImageButtonNew btnReportConfigNew;
        /// <summary>
        /// Only listed in the designer Items; the rebuilt collection uses a generated dropdown in
        /// its place.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbtnGenReportTemp;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig1;
        private System.Windows.Forms.ToolStripButton tsbtnReportTemplateConfig2;
        /// <summary>
        /// Its dropdown items are replaced by the PreviewReport children in InitReportMenu.
        /// </summary>
        private ZalveZa.Controls.TSImageButtonNew btnPreviewNew;
        /// <summary>
        /// Its dropdown items are replaced by the DirectPrint children in InitReportMenu.
        /// </summary>
        private ZalveZa.Controls.TSImageButtonNew btnPrintNew;
        /// <summary>
        /// The left-hand scroll arrow; its width is the space turn_Click reserves before the first
        /// panel when the buttons overflow.
        /// </summary>
        private ZalveZa.Controls.TSTurnButton turnButton;
        private ZalveZa.Controls.TSButtonPanel pnlBillOperate;
        private ZalveZa.Controls.TSImageButtonNew btnCombiaoqian;
        /// <summary>
        /// A plain Panel holding the two small SN buttons stacked vertically at Y 5 and Y 32.
        /// </summary>
        private System.Windows.Forms.Panel pnlSN;
        private ZalveZa.Controls.TSImageButtonNew btnReplenishSNCode;
        private ZalveZa.Controls.TSImageButtonNew btnBuildSN;
        private ZalveZa.Controls.TSImageButtonNew btnMeterialOptimize;
        private ZalveZa.Controls.TSImageButtonNew btnMeterialNew;
        private ZalveZa.Controls.TSImageButtonNew btnBuildCoding;
        private ZalveZa.Controls.TSImageButtonNew btnAllowProduceNew;
        private ZalveZa.Controls.TSImageButtonNew btnCalculateNew;
        private ZalveZa.Controls.TSButtonPanel pnlQuery;
        private ZalveZa.Controls.TSImageButtonNew btnFieldShow;
        private ZalveZa.Controls.TSImageButtonNew btnBillTaxis;
        private ZalveZa.Controls.TSDoubleLineShape lineShape1;
        private ZalveZa.Controls.TSImageButtonNew btnFilterNew;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
    }
}
