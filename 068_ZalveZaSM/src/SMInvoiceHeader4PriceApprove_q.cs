/*
 * Builds a query page on UIQueryPerm: the overrides hand the base page its query, result, criteria
 * and button types and keep each created instance in a field. Init reads the child buttons of
 * several commands from the button adapter and copies them onto the toolbar image buttons as
 * drop-down items. It also records each child list in ParmDict under the command name. A drop-down
 * click is routed back through ParmDict to the matching child button, while plain clicks call
 * PerformAction on the query by action name. Init needs m_oButton already set, and the click
 * handlers need m_oQuery.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.WP;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Presentation;
using ZalveZa.Controls;
using ZalveZa.AppConfig;
using ZalveZa.Adapter;


namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4PriceApprove_q : UIQueryPerm
    {

        /// <summary>
        /// Filled by OnGetAdapterButton; Init reads commands and child buttons from it, so Init
        /// must not run before the button adapter is created.
        /// </summary>
        private SMInvoiceHeader4PriceApprove_Button m_oButton = null;
        /// <summary>
        /// Filled by OnGetAdapterResult; created over grdMain with m_oCriteria and this page.
        /// </summary>
        private SMInvoiceHeader4PriceApprove_Result m_oResult = null;
        /// <summary>
        /// Filled by OnGetPresentationQuery; every click handler below sends its action through
        /// this object.
        /// </summary>
        private SMInvoiceHeader4PriceApprove_Query m_oQuery = null;
        /// <summary>
        /// Passed into the result adapter as it stands when OnGetAdapterResult runs.
        /// </summary>
        private SMInvoiceHeader4PriceApprove_Criteria m_oCriteria = null;

        //菜单按钮名称前缀与其子按钮的对应关系
        private Dictionary<string, List<IERPButton>> ParmDict = new Dictionary<string, List<IERPButton>>();

        //工具栏中连续预览、连续打印、连续传真按钮的名称
        private string m_sPreviewContinuouslyName;
        /// <summary>
        /// Each of these three names is set only by the fallback search in Init, which finds a
        /// command in tsCommand by a partial name match. OnPreviewContinuouslyClick,
        /// OnPrintContinuouslyClick and OnFaxContinuouslyClick send this full item name to
        /// PerformAction.
        /// </summary>
        private string m_sPrintContinuouslyName;
        private string m_sFaxContinuouslyName;

        /// <summary>
        /// Gap in pixels that ReListView adds after each visible toolbar control and once more at
        /// the end when it totals their widths.
        /// </summary>
        private int iRowSpace;

		#region 重载方法和属性

        /// <summary>
        /// These four type overrides tell UIQueryPerm which query, result, criteria and button
        /// classes belong to this page.
        /// </summary>
        protected override Type PresentationQueryType
        {
            get { return typeof(SMInvoiceHeader4PriceApprove_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(SMInvoiceHeader4PriceApprove_Result); }
        }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(SMInvoiceHeader4PriceApprove_Criteria); }
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(SMInvoiceHeader4PriceApprove_Button); }
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // The new result is kept in m_oResult as well as returned, so the page keeps a
            // reference to the instance the base class uses.
            m_oResult = new SMInvoiceHeader4PriceApprove_Result(grdMain, m_oCriteria, this);

            return m_oResult;
        }

        protected override PresentationQuery OnGetPresentationQuery()
        {
            // The query gets the page parameters and this page's control collection. All later
            // PerformAction and PerformQuery calls go through m_oQuery.
            m_oQuery = new SMInvoiceHeader4PriceApprove_Query(PageParms, Controls, this);

            return m_oQuery;
        }

        protected override IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // The base class creates the adapter, and the as-cast keeps it only if it is a
            // SMInvoiceHeader4PriceApprove_Button; for any other type both m_oButton and the
            // return value are null.
            m_oButton = base.OnGetAdapterButton(e) as SMInvoiceHeader4PriceApprove_Button;

            return m_oButton;
        }

        #endregion

        #region 页面控件事主
        
		//页面就绪时初始化菜单按钮

        private void OnPageReady(object sender, UIReadyEventArgs e)
        {
            // Init can throw if the button adapter is missing; any exception is passed to
            // WinFunction.DealWithError so the page still opens.
            try
            {
                Init();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void InitMenuButtons()
        {
            // Init replaces the Items of the image buttons first; the three resets run afterwards
            // so they act on the new lists. Only the preview, fax and print buttons are reset, not
            // the continuous ones or the report configuration button.
            Init();

            #region 菜单项事件

            btnPreviewNew.ResetDropDownItem();
            btnFaxNew.ResetDropDownItem();
            btnPrintNew.ResetDropDownItem();

            #endregion
        }


        private void Init()
        {
            Dictionary<IERPButton, List<IERPButton>> dictChildButtons = new Dictionary<IERPButton, List<IERPButton>>();
            // The empty dictionary created just above is replaced at once by the adapter's map
            // from each command button to its child buttons.
            dictChildButtons = m_oButton.GetDictChildButtons;

            /***打印所用到的菜单项***/
            //直接打印的快捷链接
            IERPButton DirectPrint = m_oButton.GetButtonInAll("DirectPrint");
            // When DirectPrint is absent the print button is left as the designer made it. When
            // DirectPrint exists but has no children, its drop-down is turned off.
            if (DirectPrint != null)
            {
                if (dictChildButtons.ContainsKey(DirectPrint))
                {
                    List<IERPButton> lstButtons = dictChildButtons[DirectPrint];

                    // ParmDict is updated in place rather than added to, so calling Init again
                    // (from InitMenuButtons) does not throw on a duplicate key.
                    if (ParmDict.ContainsKey("DirectPrint"))
                    {
                        ParmDict["DirectPrint"] = lstButtons;
                    }
                    else
                    {
                        ParmDict.Add("DirectPrint", lstButtons);
                    }

                    ToolStripButton[] items = new ToolStripButton[lstButtons.Count];
                    // One ToolStripButton is made per child, in child order. For example, children
                    // with texts A and B give items named DirectPrint_A and DirectPrint_B.
                    int iRow = lstButtons.Count;

                    for (int i = 0; i < iRow; i++)
                    {
                        string sText = lstButtons[i].Text;

                        ToolStripButton item = new ToolStripButton(sText);
                        // The name has the form prefix_text. ToolStripButton_Click splits it at
                        // the first underscore to find the ParmDict key and the child text, so the
                        // prefix must equal the ParmDict key.
                        item.Name = "DirectPrint_" + sText;
                        // Width is the text width measured in the item's font on this control's
                        // window, cut to whole pixels; reading Handle creates the window if it
                        // does not exist yet.
                        item.Width = (int)Graphics.FromHwnd(this.Handle).MeasureString(sText, item.Font).Width;
                        item.Click += new EventHandler(ToolStripButton_Click);

                        items[i] = item;
                    }

                    //为打印按扭添加菜单项
                    btnPrintNew.Items = items;
                }
                else
                {
                    btnPrintNew.DropDown = false;
                }
            }

            /***预览所用到的菜单项***/
            //预览列表报表的快捷链接
            IERPButton PreviewReport = m_oButton.GetButtonInAll("PreviewReport");
            // Same steps as the print block, for the PreviewReport command and btnPreviewNew.
            if (PreviewReport != null)
            {
                if (dictChildButtons.ContainsKey(PreviewReport))
                {
                    List<IERPButton> lstButtons = dictChildButtons[PreviewReport];

                    if (ParmDict.ContainsKey("PreviewReport"))
                    {
                        ParmDict["PreviewReport"] = lstButtons;
                    }
                    else
                    {
                        ParmDict.Add("PreviewReport", lstButtons);
                    }

                    ToolStripButton[] items = new ToolStripButton[lstButtons.Count];
                    int iRow = lstButtons.Count;

                    for (int i = 0; i < iRow; i++)
                    {
                        string sText = lstButtons[i].Text;

                        ToolStripButton item = new ToolStripButton(sText);
                        item.Name = "PreviewReport_" + sText;
                        item.Width = (int)Graphics.FromHwnd(this.Handle).MeasureString(sText, item.Font).Width;
                        item.Click += new EventHandler(ToolStripButton_Click);

                        items[i] = item;
                    }

                    //为预览按扭添加菜单项
                    btnPreviewNew.Items = items;
                }
                else
                {
                    btnPreviewNew.DropDown = false;
                }
            }

            /***传真单据所用到的菜单***/
            //传真单据的快捷链接
            IERPButton DirectFax = m_oButton.GetButtonInAll("DirectFax");
            // Same steps again for DirectFax, except that with no children the fax button also
            // gets a direct click handler that runs the DirectFax action.
            if (DirectFax != null)
            {
                if (dictChildButtons.ContainsKey(DirectFax))
                {
                    List<IERPButton> lstButtons = dictChildButtons[DirectFax];

                    if (ParmDict.ContainsKey("DirectFax"))
                    {
                        ParmDict["DirectFax"] = lstButtons;
                    }
                    else
                    {
                        ParmDict.Add("DirectFax", lstButtons);
                    }

                    ToolStripButton[] items = new ToolStripButton[lstButtons.Count];
                    int iRow = lstButtons.Count;

                    for (int i = 0; i < iRow; i++)
                    {
                        string sText = lstButtons[i].Text;

                        ToolStripButton item = new ToolStripButton(sText);
                        item.Name = "DirectFax_" + sText;
                        item.Width = (int)Graphics.FromHwnd(this.Handle).MeasureString(sText, item.Font).Width;
                        item.Click += new EventHandler(ToolStripButton_Click);

                        items[i] = item;
                    }

                    //为传真按扭添加菜单项
                    btnFaxNew.Items = items;
                }
                else
                {
                    btnFaxNew.DropDown = false;
                    // Each Init call that reaches this branch subscribes OnFaxClick once more.
                    btnFaxNew.Click += new EventHandler(OnFaxClick);
                }
            }

            //连续预览的快捷链接
            IERPButton PreviewContinuously = m_oButton.GetButtonInAll("PreviewContinuously");
            // When the command is not found by its exact name, the first tsCommand item whose name
            // contains PreviewContinuously is used. Its full name is stored for
            // OnPreviewContinuouslyClick. When the command is found directly, that field is not
            // set here.
            if (PreviewContinuously == null)
            {
                foreach (ToolStripItem tsItem in m_oButton.tsCommand.Items)
                {
                    if (tsItem.Name.Contains("PreviewContinuously"))
                    {
                        // If the matched item is not an IERPButton the cast gives null. The loop
                        // still stops, so the block below is skipped.
                        PreviewContinuously = tsItem as IERPButton;
                        m_sPreviewContinuouslyName = tsItem.Name;
                        break;
                    }
                }
            }
            if (PreviewContinuously != null)
            {
                if (dictChildButtons.ContainsKey(PreviewContinuously))
                {
                    List<IERPButton> lstButtons = dictChildButtons[PreviewContinuously];

                    if (ParmDict.ContainsKey("PreviewContinuously"))
                    {
                        ParmDict["PreviewContinuously"] = lstButtons;
                    }
                    else
                    {
                        ParmDict.Add("PreviewContinuously", lstButtons);
                    }

                    ToolStripButton[] items = new ToolStripButton[lstButtons.Count];
                    int iRow = lstButtons.Count;

                    for (int i = 0; i < iRow; i++)
                    {
                        string sText = lstButtons[i].Text;

                        ToolStripButton item = new ToolStripButton(sText);
                        // The prefix is the fixed key PreviewContinuously even when the command
                        // was found under a longer tool strip name, so ParmDict lookups still
                        // match.
                        item.Name = "PreviewContinuously_" + sText;
                        item.Width = (int)Graphics.FromHwnd(this.Handle).MeasureString(sText, item.Font).Width;
                        item.Click += new EventHandler(ToolStripButton_Click);

                        items[i] = item;
                    }

                    //为连续预览按扭添加菜单项
                    btnPreviewContinuouslyNew.Items = items;
                }
                else
                {
                    btnPreviewContinuouslyNew.DropDown = false;
                    // With no child buttons, clicking runs the continuous preview action under the
                    // name stored by the fallback search.
                    btnPreviewContinuouslyNew.Click += new EventHandler(OnPreviewContinuouslyClick);
                }
            }

            //连续打印的快捷链接
            IERPButton PrintContinuously = m_oButton.GetButtonInAll("PrintContinuously");
            // Same fallback search and drop-down build as for continuous preview, here for
            // PrintContinuously and btnPrintContinuouslyNew.
            if (PrintContinuously == null)
            {
                foreach (ToolStripItem tsItem in m_oButton.tsCommand.Items)
                {
                    if (tsItem.Name.Contains("PrintContinuously"))
                    {
                        PrintContinuously = tsItem as IERPButton;
                        m_sPrintContinuouslyName = tsItem.Name;
                        break;
                    }
                }
            }
            if (PrintContinuously != null)
            {
                if (dictChildButtons.ContainsKey(PrintContinuously))
                {
                    List<IERPButton> lstButtons = dictChildButtons[PrintContinuously];

                    if (ParmDict.ContainsKey("PrintContinuously"))
                    {
                        ParmDict["PrintContinuously"] = lstButtons;
                    }
                    else
                    {
                        ParmDict.Add("PrintContinuously", lstButtons);
                    }

                    ToolStripButton[] items = new ToolStripButton[lstButtons.Count];
                    int iRow = lstButtons.Count;

                    for (int i = 0; i < iRow; i++)
                    {
                        string sText = lstButtons[i].Text;

                        ToolStripButton item = new ToolStripButton(sText);
                        item.Name = "PrintContinuously_" + sText;
                        item.Width = (int)Graphics.FromHwnd(this.Handle).MeasureString(sText, item.Font).Width;
                        item.Click += new EventHandler(ToolStripButton_Click);

                        items[i] = item;
                    }

                    //为连续打印按扭添加菜单项
                    btnPrintContinuouslyNew.Items = items;
                }
                else
                {
                    btnPrintContinuouslyNew.DropDown = false;
                    btnPrintContinuouslyNew.Click += new EventHandler(OnPrintContinuouslyClick);
                }
            }

            //连续传真的快捷链接
            IERPButton FaxContinuously = m_oButton.GetButtonInAll("FaxContinuously");
            // Same again for FaxContinuously and btnFaxContinuouslyNew.
            if (FaxContinuously == null)
            {
                foreach (ToolStripItem tsItem in m_oButton.tsCommand.Items)
                {
                    if (tsItem.Name.Contains("FaxContinuously"))
                    {
                        FaxContinuously = tsItem as IERPButton;
                        m_sFaxContinuouslyName = tsItem.Name;
                        break;
                    }
                }
            }
            if (FaxContinuously != null)
            {
                if (dictChildButtons.ContainsKey(FaxContinuously))
                {
                    List<IERPButton> lstButtons = dictChildButtons[FaxContinuously];

                    if (ParmDict.ContainsKey("FaxContinuously"))
                    {
                        ParmDict["FaxContinuously"] = lstButtons;
                    }
                    else
                    {
                        ParmDict.Add("FaxContinuously", lstButtons);
                    }

                    ToolStripButton[] items = new ToolStripButton[lstButtons.Count];
                    int iRow = lstButtons.Count;

                    for (int i = 0; i < iRow; i++)
                    {
                        string sText = lstButtons[i].Text;

                        ToolStripButton item = new ToolStripButton(sText);
                        item.Name = "FaxContinuously_" + sText;
                        item.Width = (int)Graphics.FromHwnd(this.Handle).MeasureString(sText, item.Font).Width;
                        item.Click += new EventHandler(ToolStripButton_Click);

                        items[i] = item;
                    }

                    //为连续传真按扭添加菜单项
                    btnFaxContinuouslyNew.Items = items;
                }
                else
                {
                    btnFaxContinuouslyNew.DropDown = false;
                    btnFaxContinuouslyNew.Click += new EventHandler(OnFaxContinuouslyClick);
                }
            }

            /***生成报表模板所用到的菜单***/
            IERPButton GenReportTemp = m_oButton.GetButtonInAll("GenReportTemp");
            // Unlike the blocks above, a missing command and a command without children are both
            // skipped, and btnReportConfigNew is left as it is.
            if (GenReportTemp != null && dictChildButtons.ContainsKey(GenReportTemp))
            {
                List<IERPButton> lstButtons = dictChildButtons[GenReportTemp];

                if (ParmDict.ContainsKey("GenReportTemp"))
                {
                    ParmDict["GenReportTemp"] = lstButtons;
                }
                else
                {
                    ParmDict.Add("GenReportTemp", lstButtons);
                }

                // An empty child list is still stored in ParmDict, but no menu is built.
                if (lstButtons.Count > 0)
                {
                    // Items is cleared because this button gets its entries through ItemCollection
                    // instead.
                    btnReportConfigNew.Items = null;

                    ERPToolStripDropDownButton tsDDB = new ERPToolStripDropDownButton();
                    tsDDB.Name = "erpTSDDBGenReportTemp";
                    tsDDB.Size = new Size(23, 23);
                    tsDDB.Text = "";

                    int iRow = lstButtons.Count;

                    for (int i = 0; i < iRow; i++)
                    {
                        string sText = lstButtons[i].Text;

                        ToolStripButton item = new ToolStripButton(sText);
                        item.Name = "GenReportTemp_" + sText;
                        item.Width = (int)Graphics.FromHwnd(this.Handle).MeasureString(sText, item.Font).Width;
                        item.Click += new EventHandler(ToolStripButton_Click);

                        tsDDB.DropDownItems.Add(item);
                    }

                    //为生成报表模板菜单添加菜单项
                    ToolStripItem[] tsItems = new ToolStripItem[1];
                    tsItems[0] = tsDDB;
                    // The single drop-down button holds every child item. It is wrapped in a
                    // collection owned by a new ToolStrip, because a ToolStripItemCollection needs
                    // an owner.
                    btnReportConfigNew.ItemCollection = new ToolStripItemCollection(new ToolStrip(), tsItems);
                }
            }
        }

        private void ToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                string sButtonName = ((sender as ToolStripButton).Name);
                // IndexOf finds the first underscore, so child texts that contain underscores stay
                // whole. For example, PrintContinuously_A_B gives the key PrintContinuously and
                // the text A_B.
                int iIndex = sButtonName.IndexOf("_");

                //如果菜单按钮名字里面存在“_”的话则证明是需要执行的菜单项，不然不调用
                if (iIndex >= 0)
                {
                    string sPreName = sButtonName.Substring(0, iIndex);
                    string sLatName = sButtonName.Substring(iIndex + 1);

                    if (ParmDict.ContainsKey(sPreName))
                    {
                        // The first child whose Text matches is clicked. When two children share a
                        // text, only the first runs, and an unknown key or text does nothing.
                        foreach (IERPButton item in ParmDict[sPreName])
                        {
                            if (item.Text == sLatName)
                            {
                                item.PerformClick();
                                break;
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
           
        }

        private void OnFaxContinuouslyClick(object sender, EventArgs e)
        {
            try
            {
                //调用菜单中连续传真操作
                m_oQuery.PerformAction(m_sFaxContinuouslyName);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void OnPrintContinuouslyClick(object sender, EventArgs e)
        {
            try
            {
                //调用菜单中连续打印操作
                m_oQuery.PerformAction(m_sPrintContinuouslyName);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void OnPreviewContinuouslyClick(object sender, EventArgs e)
        {
            try
            {
                //调用菜单中连续预览操作
                m_oQuery.PerformAction(m_sPreviewContinuouslyName);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void OnFaxClick(object sender, EventArgs e)
        {
            try
            {
                //调用菜单中传真操作
                m_oQuery.PerformAction("DirectFax");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void OnPreviewClick(object sender, EventArgs e)
        {
            try
            {
                //调用菜单中预览操作
                m_oQuery.PerformAction("PreviewReport");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void OnPrintClick(object sender, EventArgs e)
        {
            try
            {
                //调用菜单中打印操作
                m_oQuery.PerformAction("DirectPrint");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #region 操作动作

        /// <summary>
        /// 过滤选择器
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                m_oQuery.PerformAction("btnFilter");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                m_oQuery.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 排序选择器
        /// </summary>
        private void btnTaxis_Click(object sender, EventArgs e)
        {
            try
            {
                m_oQuery.PerformAction("btnTaxis");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 选择字段
        /// </summary>
        private void btnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                m_oQuery.PerformAction("btnFieldShow");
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
                m_oQuery.PerformAction("btnSubmit");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 根据审批条件来选择取消审批模式
        /// </summary>
        private void btnAppUnApprove1_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts at 0, so if GetConfigValue leaves the value unchanged, neither branch
                // runs.
                long sApproveOption = 0;

                // TSApproveOption picks the cancel mode. A value of 3 runs btnAppUnApprove1 and 2
                // runs btnAppUnApprove0. Any other value, such as 1 or 0, does nothing.
                Settings.GetConfigValue("TSApproveOption", ref sApproveOption);

                //当审批条件勾选“检查是否是同一审批人”的选项时
                if (sApproveOption == 3)
                {
                    m_oQuery.PerformAction("btnAppUnApprove1");
                }
                //当审批条件勾选不需要检查审批人选项时
                else if (sApproveOption == 2)
                {
                    m_oQuery.PerformAction("btnAppUnApprove0");
                }
                
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        #endregion

         #region 布局函数

        /// <summary>
        /// 隐藏更多按钮区域
        /// </summary>
        private void btnMore_Click(object sender, EventArgs e)
        {
            try
            {
                // Hiding the panel removes its width from the next ReListView total, because
                // ReListView skips controls that are not visible.
                pnlMore.Visible = false;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 根据按钮区域的宽度来重新定位按钮区域内控件的摆放位置
        /// </summary>
        private void ReListView(object sender, EventArgs e)
        {
            try
            {
                //水平摆放方式
                int iTotalWidth = 0;
                // Starts at 9999 so the first visible control's X always replaces it. If no
                // control counts, it stays 9999 and the later shift moves every non-turn control
                // far to the left.
                int iFirstControlX = 9999;
                //按钮区域内通过循环来计算控件的总宽度和最左侧的位置
                foreach (Control c in pnlButtonNew.Controls)
                {
                    if (!c.Visible)
                    {
                        continue;
                    }
                    // The two turn buttons are left out of both the width total and the leftmost
                    // X.
                    if (c.GetType().Equals(typeof(TSTurnButton)))
                    {
                        continue;
                    }

                    iTotalWidth = iTotalWidth + c.Width + iRowSpace;

                    if (iFirstControlX > c.Location.X)
                    {
                        iFirstControlX = c.Location.X;
                    }
                }
                
                iTotalWidth += iRowSpace;
                
                // Example with the designer sizes and a row space of 0: the six panels total
                // 174+419+252+151+54+54 = 1104. At a panel width of 1194 they fit, and the else
                // branch shifts them by 0 - 15 = -15. At a width of 1000 the turn buttons appear,
                // and the shift is 12 + 0 - 15 = -3.
                if (iTotalWidth > pnlButtonNew.Width)
                {
                    //开启方向按扭
                    btnTurnLeft.Visible = true;
                    btnTurnRight.Visible = true;

                    btnTurnLeft.BringToFront();
                    btnTurnRight.BringToFront();

                    //调整方向按扭的X坐标
                    btnTurnRight.Location = new System.Drawing.Point(pnlButtonNew.Width - btnTurnRight.Width, 0);

                    //调整控件的排序
                    int iTempX = btnTurnLeft.Width + iRowSpace - iFirstControlX;

                    foreach (Control c in pnlButtonNew.Controls)
                    {
                        if (!(c.GetType().Equals(typeof(TSTurnButton))))
                        {
                            c.Location = new System.Drawing.Point(c.Location.X + iTempX, c.Location.Y);
                        }
                    }
                }
                else
                {
                    //关闭方向按扭
                    btnTurnLeft.Visible = false;
                    btnTurnRight.Visible = false;

                    //恢复排序
                    int iTempX = iRowSpace - iFirstControlX;

                    foreach (Control c in pnlButtonNew.Controls)
                    {
                        if (!c.GetType().Equals(typeof(TSTurnButton)))
                        {
                            // Exceptions during the layout pass fall into the empty catch below
                            // and are ignored, so a resize never shows an error.
                            c.Location = new System.Drawing.Point(c.Location.X + iTempX, c.Location.Y);
                        }
                    }
                }
                
            }
            catch
            {
            }
        }

        #endregion

        #endregion
    }
}
