/*
 * Drives a query page that lists invoice detail rows for label printing and production actions. It
 * builds the toolbar drop-downs from the button adapter's configuration, sends each button click
 * to the presentation object pqQuery as a named action, and lays out the button panels. On open,
 * Open_Core runs the toolbar, report and print set-up in a fixed order, and its last step may
 * start a background timer for listed users. Each tick of that timer reads labels not yet printed,
 * groups them by the report configured for their label type, prints each group and then marks each
 * printed label. The report drop-downs keep their real adapter buttons in dictChildButtons and
 * lstPreviewButtons, so a generated menu entry can later click the matching button by its text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Controls;
using ZalveZa.SM.Presentation;
using DBConst = CYSAREX.Data.Contants;

namespace ZalveZa.SM
{
    /// <summary>
    /// 打印查询
    /// </summary>
    public partial class SMInvoiceHeader4Print_q : UIQueryPerm
    {
        #region 成员变量

        /// <summary>
        /// 自动打印定时器
        /// </summary>
        private System.Timers.Timer tiTimerRefreshQuery;

        /// <summary>
        /// 客户列表
        /// </summary>
        private CustomerListView plnCusTomerData;

        /// <summary>
        /// 按钮适配器
        /// </summary>
        private AdapterButtonToolStrip atbToolStrip;

        /// <summary>
        /// 展现页
        /// </summary>
        private SMInvoiceHeader4Print_Query pqQuery;

        /// <summary>
        /// 结果适配器
        /// </summary>
        private SMInvoiceHeader4Print_Result adpResult;

        /// <summary>
        /// 按钮动作对应的子按钮
        /// </summary>
        private Dictionary<string, List<IERPButton>> dictChildButtons = new Dictionary<string, List<IERPButton>>();

        /// <summary>
        /// 预览子按钮
        /// </summary>
        private List<IERPButton> lstPreviewButtons = new List<IERPButton>();

        /// <summary>
        /// 按钮间距
        /// </summary>
        private int iButtonSpace;

        /// <summary>
        /// 允许自动打印标签的用户
        /// </summary>
        private List<string> lstAutoPrintUser = new List<string>();

        /// <summary>
        /// 标签类型对应的报表
        /// </summary>
        private Dictionary<int, string> dictBarcodeReport = new Dictionary<int, string>();

        #endregion

        #region 界面组件初始化、初始化参数
        /// <summary>
        /// 核心代码-初始化页面、参数
        /// </summary>
        private void Open_Core(object sender, ZalveZa.BaseType.UIReadyEventArgs e)
        {
            // The steps run in this order for two reasons: StartAutoPrint reads lstAutoPrintUser,
            // which InitPrintBandType fills, and the button steps read atbToolStrip, which
            // OnGetAdapterButton sets earlier. An exception in any step skips every later step, so
            // a failure while building report buttons, for example, leaves auto print unstarted.
            try
            {
                InitHelperButton();
                InitButtonDropCtrl_GenRPT();
                InitReportButton();
                InitMeterialButton();
                InitPrintBandType();
                StartAutoPrint();
            }
            catch (Exception ex)
            {
                // Errors go to the shared error handler and are not rethrown, so opening the page
                // continues even when set-up fails part-way.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 初始化UI-申请权限
        /// </summary>
        private string InitUI_Common_CustomerPerm()
        {
            // Returns an empty string when customer data permission is off or when every dimension
            // grants full access; otherwise it returns the limiting clauses joined by and.
            string strCustomerPerm = "";
            //客户，员工，区域
            if (ApplicationPermission.App_CustomerDataPermission == true)
            {
                string strEmpCondition = "";
                string strSqlCondition = string.Empty;
                string strCustomerRegion = "";
                string strCustomer = "";
                bool bAllCustomer = false;
                bool bAllEmp = false;
                bool bAllRegion = false;
                // Each of the three calls yields an ID list and an all-access flag; a dimension
                // adds a clause only when its flag is false and its list is non-empty.
                CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.CustomerNameByInvoice, out strCustomer, out bAllCustomer);
                EmployeeDataPermission.CDP4EmployeeData_Get(out strEmpCondition, out bAllEmp);
                RegionDataPermission.CDP4RegionData_Get(out strCustomerRegion, out bAllRegion);
                if (bAllCustomer == false && strCustomer != "")
                {
                    if (strSqlCondition != "")
                    {
                        strSqlCondition = "(" + strSqlCondition + ") and ";
                    }

                    // With customers 3,7 and no employee or region limit the result is NCodeItemID
                    // in (3,7); the ID lists are pasted into the text as returned, so they must
                    // already be valid SQL list contents.
                    strSqlCondition = strSqlCondition + "NCodeItemID in (" + strCustomer + ")";
                }

                if (bAllEmp == false && strEmpCondition != "")
                {
                    if (strSqlCondition != "")
                    {
                        // Each later clause is joined with and only when something comes before
                        // it, so a limit on region alone gives just RegionNCodeID in (...) with a
                        // leading space.
                        strSqlCondition = strSqlCondition + " and ";
                    }

                    strSqlCondition = strSqlCondition + " CustomerEmpNCodeID in (" + strEmpCondition + ")";
                }

                // The region list is checked with IsNullOrWhiteSpace, so a list of only spaces
                // adds no clause; the customer and employee checks only compare with an empty
                // string.
                if (bAllRegion == false && !String.IsNullOrWhiteSpace(strCustomerRegion))
                {
                    if (strSqlCondition != "")
                    {
                        strSqlCondition = strSqlCondition + " and ";
                    }

                    strSqlCondition = strSqlCondition + " RegionNCodeID in (" + strCustomerRegion + ")";
                }


                if (!string.IsNullOrWhiteSpace(strSqlCondition))
                {
                    strCustomerPerm = strSqlCondition;
                }
            }

            return strCustomerPerm;
        }

        /// <summary>
        /// 查询客户区域
        /// </summary>
        private List<Controls.CustomerListViewModel.ListViewColumns> Query_Region_Binding(out DataTable dtCust)
        {
            // The permission text is appended to a base condition that keeps only customers with
            // NCodeForbidden = 0, giving for instance NCodeForbidden = 0 and NCodeItemID in (3,7).
            string strCustomerPerm = InitUI_Common_CustomerPerm();

            //客户
            int iReturn = 0;
            DBConst.enDataProxyError eError = default(DBConst.enDataProxyError);
            string strReturnMessage = "";

            string strCustomerSQl = "NCodeForbidden = 0";
            if (strCustomerPerm != "")
            {
                if (strCustomerSQl != "")
                {
                    strCustomerSQl = strCustomerSQl + " and ";
                }

                strCustomerSQl = strCustomerSQl + strCustomerPerm;
            }

            // Fetches one page of rows from the data source identified by the numeric argument
            // under that condition; ParseDBReturn then checks the returned code, error and message
            // before the view is copied into the out table.
            DataView dvCust = WSSynCaller.GetOnePage(
                     false, 31100, strCustomerSQl, ref iReturn,
                     ref eError, ref strReturnMessage);
            WinFunction.ParseDBReturn(iReturn, eError, strReturnMessage);
            dtCust = dvCust.ToTable();

            // The column list tells the customer list view what to show: region name at 75 pixels,
            // then customer name at 100 pixels, both left aligned. The string given to each
            // constructor is the data field and ColumnName is the header.
            List<Controls.CustomerListViewModel.ListViewColumns> lstColumns = new List<Controls.CustomerListViewModel.ListViewColumns>();

            //客户区域
            Controls.CustomerListViewModel.ListViewColumns lvcRegion = new Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            lvcRegion.ColumnName = "客户区域";
            lvcRegion.Width = 75;
            lvcRegion.Alignment = HorizontalAlignment.Left;
            lstColumns.Add(lvcRegion);

            //客户
            Controls.CustomerListViewModel.ListViewColumns lvcCustomer = new Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            lvcCustomer.ColumnName = "客户";
            lvcCustomer.Width = 100;
            lvcCustomer.Alignment = HorizontalAlignment.Left;
            lstColumns.Add(lvcCustomer);
            return lstColumns;

        }

        /// <summary>
        /// 按允许生产且未计划的单据筛选客户
        /// </summary>
        private DataTable FilterCustomerByProduce(DataTable dtCustomer)
        {
            int iReturn = 0;
            DBConst.enDataProxyError eError = default(DBConst.enDataProxyError);
            string strReturnMessage = "";
            // Selects bills allowed for production and not yet planned; a null IsPlanned counts as
            // not planned.
            string strBillSQL = " IsAllowProduce = 1 and isnull(IsPlanned,0) = 0";

            DataView dvBill = WSSynCaller.GetOnePage(false, 1000000, strBillSQL, ref iReturn, ref eError, ref strReturnMessage);
            WinFunction.ParseDBReturn(iReturn, eError, strReturnMessage);
            DataTable dtBill = dvBill.ToTable();

            DataView dvCustomer = dtCustomer.DefaultView;
            string strCustomerIDs = "";
            int iCount = dtBill.Rows.Count;
            // Builds a comma list of customer IDs from those bills and skips null and blank IDs.
            // Duplicates are kept, which the IN filter tolerates.
            for (int i = 0; i < iCount; i++)
            {
                DataRow dr = dtBill.Rows[i];
                if (dr["CustomerNCodeID"] == DBNull.Value)
                {
                    continue;
                }

                if (dr["CustomerNCodeID"].ToString().TrimEnd() == "")
                {
                    continue;
                }

                if (strCustomerIDs != "")
                {
                    strCustomerIDs = strCustomerIDs + ",";
                }

                strCustomerIDs = strCustomerIDs + dr["CustomerNCodeID"].ToString().TrimEnd();
            }

            if (strCustomerIDs != "")
            {
                // The filter is set on the passed table's DefaultView, so that view keeps the
                // filter after the call; ToTable then copies only the matching rows, e.g. bills
                // for customers 3, 3 and 9 give NCodeItemID in (3,3,9).
                dvCustomer.RowFilter = "NCodeItemID in (" + strCustomerIDs + ")";
            }
            else
            {
                // When no bill names a customer, 1=2 matches nothing, so an empty table with the
                // same columns is returned instead of the unfiltered list.
                dvCustomer.RowFilter = "1=2";
            }

            dtCustomer = dvCustomer.ToTable();
            return dtCustomer;
        }

        /// <summary>
        /// 客户过滤条件
        /// </summary>
        internal string CustomerFilterString
        {
            get
            {
                // Returns the filter text held by the customer list control, so that control must
                // exist when this is read.
                return plnCusTomerData.CriterialFilterString;
            }
        }

        #endregion

        #region 重写基类函数

        /// <summary>
        /// 绑定展现页
        /// </summary>
        protected override Type PresentationQueryType
        {
            get
            {
                // The base class builds the presentation of this page from this type; it must
                // match the object created in OnGetPresentationQuery.
                return typeof(ZalveZa.SM.Presentation.SMInvoiceHeader4Print_Query);
            }
        }

        /// <summary>
        /// 绑定适配器
        /// </summary>
        protected override Type AdapterResultType
        {
            get
            {
                // The base class uses this type for the result adapter; it must match the object
                // created in OnGetAdapterResult.
                return typeof(ZalveZa.SM.Adapter.SMInvoiceHeader4Print_Result);
            }
        }

        /// <summary>
        /// 获取适配
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override IAdapterResult OnGetAdapterResult(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            // Keeps the result adapter in adpResult and gives it the main grid, the customer list
            // and this page so it can work with all three.
            adpResult = new SMInvoiceHeader4Print_Result(this.grdMain, plnCusTomerData, this);

            return adpResult;
        }

        /// <summary>
        /// 获取工作台
        /// </summary>
        /// <returns></returns>
        protected override PresentationQuery OnGetPresentationQuery()
        {
            // Stores the presentation in pqQuery, the target of every button handler and of auto
            // print; it is built from the page parameters and this page's controls.
            pqQuery = new SMInvoiceHeader4Print_Query((StringDict)this.PageParms, this.Controls, this);
            return pqQuery;
        }

        /// <summary>
        /// 按钮
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override IAdapterButton OnGetAdapterButton(ZalveZa.Presentation.UIOpenButtonEventArgs e)
        {
            // The base adapter is kept only when it is an AdapterButtonToolStrip. Any other type
            // leaves atbToolStrip null, which the More and material set-up methods check before
            // use.
            atbToolStrip = base.OnGetAdapterButton(e) as AdapterButtonToolStrip;
            return atbToolStrip;
        }

        /// <summary>
        /// 打开配置页面
        /// </summary>
        /// <param name="ipage"></param>
        public void ShowMainPage(IPageApp ipage)
        {
            // PreShowPage runs before the page is shown in the parent tab. The parent must be an
            // SMTab, because otherwise the as-cast gives null and the next call throws.
            ipage.PreShowPage();
            (this.Parent as SMTab).TSShowMainPage(ipage, true);
        }
        #endregion

        #region 私有函数

        #region 按钮布局
        /// <summary>
        /// 按钮区域大小变化时调整按钮位置
        /// </summary>
        private void pnlButtonNew_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Re-flows the button panels: it sums the widths of visible controls other than
                // the two turn buttons, adds iButtonSpace after each and once more, and compares
                // the total with the bar width.
                int iTotalWidth = 0;
                // 9999 starts the search for the leftmost visible panel, so any real X position
                // replaces it.
                int iMinLeft = 9999;
                foreach (Control ctl in pnlButtonNew.Controls)
                {
                    if (!ctl.Visible)
                    {
                        continue;
                    }

                    if (ctl.GetType() == typeof(TSTurnButton))
                    {
                        continue;
                    }

                    iTotalWidth += ctl.Width + iButtonSpace;
                    if (ctl.Location.X < iMinLeft)
                    {
                        iMinLeft = ctl.Location.X;
                    }
                }

                iTotalWidth += iButtonSpace;
                // Example with iButtonSpace 4 and the designer panels 206, 625, 164, 54 and 121
                // wide: 1170 plus six gaps of 4 is 1194, which fits a 1196 bar, so the turn
                // buttons hide and every panel moves by 4 - 15 = -11, which puts the leftmost at X
                // 4.
                if (iTotalWidth > pnlButtonNew.Width)
                {
                    btnTurnLeft.Visible = true;
                    btnTurnRight.Visible = true;
                    // On overflow the turn buttons are brought to the front so panels sliding
                    // under them do not cover them, and the right one is pinned to the right edge.
                    btnTurnLeft.BringToFront();
                    btnTurnRight.BringToFront();
                    btnTurnRight.Location = new Point(pnlButtonNew.Width - btnTurnRight.Width, 0);
                    // The offset places the leftmost panel one gap to the right of the left turn
                    // button. It is computed from the current leftmost X, so a second run at the
                    // same width leaves the panels where they are.
                    int iOffset = btnTurnLeft.Width + iButtonSpace - iMinLeft;
                    // This loop and the one below also move hidden panels, so every panel keeps
                    // its spacing relative to the others when it is shown again.
                    foreach (Control ctl in pnlButtonNew.Controls)
                    {
                        if (ctl.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }

                        ctl.Location = new Point(ctl.Location.X + iOffset, ctl.Location.Y);
                    }
                }
                else
                {
                    btnTurnLeft.Visible = false;
                    btnTurnRight.Visible = false;
                    int iOffset = iButtonSpace - iMinLeft;
                    foreach (Control ctl in pnlButtonNew.Controls)
                    {
                        if (ctl.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }

                        ctl.Location = new Point(ctl.Location.X + iOffset, ctl.Location.Y);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 隐藏更多按钮区域
        /// </summary>
        private void HideMorePanel_Click(object sender, EventArgs e)
        {
            try
            {
                // Only hides the panel; the drop-down items already assigned to btnMoreNew stay in
                // place.
                pnlMore.Visible = false;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 按钮事件
        private void btnBuildCoding_Click(object sender, EventArgs e)
        {
            try
            {
                // Each handler in this group sends its click to the presentation as a named action
                // string and routes any exception to the shared handler. The action strings are
                // what the presentation acts on, so renaming one breaks that link.
                pqQuery.PerformAction("btnBuildCoding");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnReplenishSNCode_Click(object sender, EventArgs e)
        {
            try
            {
                pqQuery.PerformAction("btnReplenishSNCode");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnUnPlanned_Click(object sender, EventArgs e)
        {
            try
            {
                // The action sent here is btnCancelPlan, not the button's own name; this is also
                // the one handler of this group attached in the designer file.
                pqQuery.PerformAction("btnCancelPlan");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnMeterialOptimize_Click(object sender, EventArgs e)
        {
            try
            {
                pqQuery.PerformAction("btnMeterialOptimize");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnMeterialOptimizeInventory_Click(object sender, EventArgs e)
        {
            try
            {
                pqQuery.PerformAction("btnMeterialOptimizeInventory");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnBuildSN_Click(object sender, EventArgs e)
        {
            try
            {
                pqQuery.PerformAction("btnBuildSN");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnMeterialNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Used only when no material drop-down entries are configured, because
                // InitMeterialButton attaches this handler only in that case.
                pqQuery.PerformAction("btnMeterial");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCanCelProNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Guard: when the customer list reports its selection as already dispatched, an
                // error message is shown and the action is not sent.
                if (plnCusTomerData.IsSelectedPlanned())
                {
                    WinFunction.ShowErrorMessage("所选明细行已派单，无法对明细行的订单进行取消允许生产！");
                    return;
                }

                pqQuery.PerformAction("btnCanCelPro");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnPlannedNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (plnCusTomerData.IsSelectedPlanned())
                {
                    WinFunction.ShowErrorMessage("所选明细行已派单，无法再次派单！");
                    return;
                }

                // Sends Planned, the same action name that InitButtonDropCtrl_GenRPT keeps out of
                // the More drop-down.
                pqQuery.PerformAction("Planned");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCalculateNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (plnCusTomerData.IsSelectedPlanned())
                {
                    WinFunction.ShowErrorMessage("所选明细行已派单，无法进行算料！");
                    return;
                }

                pqQuery.PerformAction("btnCalculate");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnSaveSN_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same planned-selection guard as the calculation and planning handlers
                // before sending SaveSN.
                if (plnCusTomerData.IsSelectedPlanned())
                {
                    WinFunction.ShowErrorMessage("所选明细行已派单，无法进行保存标签数！");
                    return;
                }

                pqQuery.PerformAction("SaveSN");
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
                pqQuery.PerformAction("btnFieldShow");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnBillTaxis_Click(object sender, EventArgs e)
        {
            try
            {
                // The sort button sends btnTaxis rather than its own name.
                pqQuery.PerformAction("btnTaxis");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsbtnReportTemplateConfig2_Click(object sender, EventArgs e)
        {
            try
            {
                pqQuery.PerformAction("ReportTemplateConfig2");
                // Template configuration can change which templates exist, so the report
                // drop-downs are rebuilt right after the action.
                RefreshReportButtons();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsbtnReportTemplateConfig1_Click(object sender, EventArgs e)
        {
            try
            {
                pqQuery.PerformAction("ReportTemplateConfig1");
                // Rebuilds the report drop-downs after the action, as the other template handlers
                // do.
                RefreshReportButtons();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsbtnGenReportTemp_Click(object sender, EventArgs e)
        {
            try
            {
                pqQuery.PerformAction("GenReportTemp");
                // The design action can add or rename templates, so the report menus are rebuilt
                // afterwards.
                RefreshReportButtons();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFilterNew_Click(object sender, EventArgs e)
        {
            try
            {
                pqQuery.PerformAction("btnFilter");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnRefreshNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Refresh runs the query directly instead of going through PerformAction.
                pqQuery.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnPreviewNew_Click(object sender, EventArgs e)
        {
            try
            {
                // A click on the main part of the preview and print buttons sends the parent
                // action whose children fill their drop-downs in InitReportButton.
                pqQuery.PerformAction("PreviewReport");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                pqQuery.PerformAction("DirectPrint");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCombiaoqian_Click(object sender, EventArgs e)
        {
            try
            {
                pqQuery.PerformAction("btnCombiaoqian");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 下拉子按钮点击
        /// </summary>
        private void MoreButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Item names are Button_ plus the configured action, set in
                // InitButtonDropCtrl_GenRPT and InitMeterialButton, so removing the first seven
                // characters gives the action back: Button_X becomes X. A sender of another type
                // makes the as-cast null, and the resulting exception goes to the error handler.
                string strAction = (sender as ToolStripButton).Name.Substring(7);
                pqQuery.PerformAction(strAction);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 报表子按钮点击
        /// </summary>
        private void ReportChildButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Item names are a key, an underscore and the child button's text, such as
                // DirectPrint_Label A, as built in InitReportButton.
                string strName = (sender as ToolStripButton).Name;
                // The name is split at its first underscore, so the key holds no underscore while
                // the text may: PreviewReport_A_B gives key PreviewReport and text A_B. A name
                // with no underscore is ignored.
                int iIndex = strName.IndexOf("_");
                if (iIndex >= 0)
                {
                    string strKey = strName.Substring(0, iIndex);
                    string strText = strName.Substring(iIndex + 1);
                    bool bFound = false;
                    // The cached list for the key is searched first and the first child whose Text
                    // matches is clicked, so two children with the same text always resolve to the
                    // earlier one.
                    if (dictChildButtons.ContainsKey(strKey))
                    {
                        foreach (IERPButton button in dictChildButtons[strKey])
                        {
                            if (button.Text == strText)
                            {
                                button.PerformClick();
                                bFound = true;
                                break;
                            }
                        }
                    }

                    // Children taken from nested preview drop-downs are not in the cached
                    // PreviewReport list, so they are found here through lstPreviewButtons.
                    if (!bFound)
                    {
                        foreach (IERPButton button in lstPreviewButtons)
                        {
                            if (button.Text == strText)
                            {
                                button.PerformClick();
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

        /// <summary>
        /// Empty handler; the designer file attaches it to pnlBillOperate.Paint, so removing it
        /// also means removing that hookup.
        /// </summary>
        private void pnlBillOperate_Paint(object sender, PaintEventArgs e)
        {
        }
        #endregion

        #region 按钮
        /// <summary>
        /// 初始化帮助按钮
        /// </summary>
        private void InitHelperButton()
        {
            // The menu items come from the video helper for the numeric key passed; the result is
            // cast to an ERPToolStripMenuItem array, which must match what the helper returns.
            ERPToolStripMenuItem[] arrMenuItems = (ERPToolStripMenuItem[])ZalveZa.PageCommon.HelperCenter.VideoHelper.GetChildToolStripButton(120000);
            btnHelperButton.MenuItems = arrMenuItems;
            // ResetDropDownItem follows the assignment, the same order RefreshReportButtons uses
            // after changing items.
            btnHelperButton.ResetDropDownItem();
        }

        /// <summary>
        /// 初始化更多按钮
        /// </summary>
        private void InitButtonDropCtrl_GenRPT()
        {
            if (atbToolStrip == null)
            {
                return;
            }

            // The filter is set on the shared DefaultView of the configuration table, so it stays
            // on that view until InitMeterialButton replaces it.
            DataView dvButtonConfig = atbToolStrip.ButtonConfigTable.DefaultView;
            // Keeps visible rows whose action is not among those listed, such as refresh, filter,
            // planning, report and material actions that have their own buttons here, so the More
            // drop-down shows only the rest.
            dvButtonConfig.RowFilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\' and ( MTButtonAction <> 'OpenView' and MTButtonAction <> 'btnRefresh' and MTButtonAction <> 'btnFilter' and MTButtonAction <> 'btnOpenAdd' and MTButtonAction <> 'btnCalculate' and MTButtonAction <> 'SaveSN' and MTButtonAction <> 'PageConfig' and MTButtonAction <> 'ReportTemplateConfig1' and MTButtonAction <> 'ReportTemplateConfig2' and MTButtonAction <> 'PreviewReport' and MTButtonAction <> 'GenReportTemp' and MTButtonAction <> 'DirectPrint' and MTButtonAction <> 'btnPreview' and MTButtonAction <> 'btnTaxis' and MTButtonAction <> 'btnFieldShow' and MTButtonAction <> 'Planned' and MTButtonAction <> 'btnMeterial' and MTButtonAction <> 'btnCanCelPro' and  MTButtonAction <> 'btnBuildSN' and MTButtonAction<>'btnCancelPlan' and MTButtonAction<>'btnMeterialOptimize' and MTButtonAction <> 'btnMaterialList' and MTButtonAction <> 'btnGlassList' and MTButtonAction <> 'btnFittingList') ";
            DataTable dtButtonConfig = dvButtonConfig.ToTable();

            if (dtButtonConfig.Rows.Count > 0)
            {
                // One item per remaining configuration row, in the order of the filtered view.
                ToolStripButton[] ddbDropDownItems = new ToolStripButton[dtButtonConfig.Rows.Count];
                int iCount = dtButtonConfig.Rows.Count;
                for (int i = 0; i < iCount; i++)
                {
                    DataRow dr = dtButtonConfig.Rows[i];
                    string strButtonText = dr["MTButtonText"].ToString().TrimEnd();
                    string strMTButtonAction = dr["MTButtonAction"].ToString().TrimEnd();

                    ToolStripButton rtbButton = new ToolStripButton(strButtonText);
                    // Each item's width is the measured text width in the item's font, cut to
                    // whole pixels.
                    SizeF sz = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(strButtonText, rtbButton.Font);
                    rtbButton.Width = (int)sz.Width;
                    // The Button_ prefix is what MoreButton_Click removes to recover the action.
                    rtbButton.Name = "Button_" + strMTButtonAction;
                    rtbButton.Click += new EventHandler(MoreButton_Click);
                    ddbDropDownItems[i] = rtbButton;
                }

                // The More panel is shown only when at least one entry remains; otherwise it is
                // hidden.
                pnlMore.Visible = true;
                btnMoreNew.Items = ddbDropDownItems;
            }
            else
            {
                pnlMore.Visible = false;
            }
        }

        /// <summary>
        /// 初始化算料按钮
        /// </summary>
        private void InitMeterialButton()
        {
            if (atbToolStrip == null)
            {
                return;
            }

            DataView dvButtonConfig = atbToolStrip.ButtonConfigTable.DefaultView;
            // Selects only the four material actions, the ones the More drop-down leaves out.
            dvButtonConfig.RowFilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\' and ( MTButtonAction ='btnMeterial' or MTButtonAction ='btnMaterialList' or MTButtonAction='btnGlassList' or MTButtonAction='btnFittingList') ";
            DataTable dtButtonConfig = dvButtonConfig.ToTable();

            if (dtButtonConfig.Rows.Count > 0)
            {
                ToolStripButton[] ddbDropDownItems = new ToolStripButton[dtButtonConfig.Rows.Count];
                int iCount = dtButtonConfig.Rows.Count;
                for (int i = 0; i < iCount; i++)
                {
                    DataRow dr = dtButtonConfig.Rows[i];
                    string strButtonText = dr["MTButtonText"].ToString().TrimEnd();
                    string strMTButtonAction = dr["MTButtonAction"].ToString().TrimEnd();

                    ToolStripButton rtbButton = new ToolStripButton(strButtonText);
                    SizeF sz = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(strButtonText, rtbButton.Font);
                    rtbButton.Width = (int)sz.Width;
                    rtbButton.Name = "Button_" + strMTButtonAction;
                    rtbButton.Click += new EventHandler(MoreButton_Click);
                    ddbDropDownItems[i] = rtbButton;
                }

                // With entries, the material button acts as a drop-down whose items send their own
                // actions through MoreButton_Click.
                btnMeterialNew.Items = ddbDropDownItems;
            }
            else
            {
                // Without entries, a plain click sends btnMeterial and the drop-down arrow is
                // turned off.
                btnMeterialNew.Click += new EventHandler(btnMeterialNew_Click);
                btnMeterialNew.DropDown = false;
            }
        }
        #endregion

        #region 报表
        /// <summary>
        /// 刷新报表按钮
        /// </summary>
        private void RefreshReportButtons()
        {
            // Rebuilds all three report menus from the adapter, then resets the preview and print
            // drop-downs so they show the new items.
            InitReportButton();
            btnPreviewNew.ResetDropDownItem();
            btnPrintNew.ResetDropDownItem();
        }

        /// <summary>
        /// 初始化报表按钮（直接打印、预览、设计）
        /// </summary>
        private void InitReportButton()
        {
            // Maps each adapter button to its child buttons. This method reads atbToolStrip
            // without a check, so it needs OnGetAdapterButton to have produced an
            // AdapterButtonToolStrip.
            Dictionary<IERPButton, List<IERPButton>> dictButtons = ((AdapterButtonBase)atbToolStrip).GetDictChildButtons;

            //直接打印
            IERPButton BTNDirectPrint = (IERPButton)atbToolStrip.GetButtonInAll("DirectPrint");
            if (BTNDirectPrint != null)
            {
                if (dictButtons.ContainsKey(BTNDirectPrint))
                {
                    List<IERPButton> lstChildButtons = dictButtons[BTNDirectPrint];
                    // The child list is stored under DirectPrint and replaces any earlier one, so
                    // ReportChildButton_Click always searches the list from the latest rebuild.
                    if (dictChildButtons.ContainsKey("DirectPrint"))
                    {
                        dictChildButtons["DirectPrint"] = lstChildButtons;
                    }
                    else
                    {
                        dictChildButtons.Add("DirectPrint", lstChildButtons);
                    }

                    // One menu item per child, named DirectPrint_ plus the child text, which is
                    // how a click finds its child again.
                    ToolStripButton[] arrPrintButtons = new ToolStripButton[lstChildButtons.Count];
                    int iCount = lstChildButtons.Count;
                    for (int i = 0; i < iCount; i++)
                    {
                        string strChildButtonText = lstChildButtons[i].Text;
                        string strDirectPrintButtonName = "DirectPrint_" + strChildButtonText;
                        ToolStripButton rtbButtonRR = new ToolStripButton(strChildButtonText);
                        rtbButtonRR.Name = strDirectPrintButtonName;
                        SizeF szRR = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(strChildButtonText, rtbButtonRR.Font);
                        rtbButtonRR.Width = (int)szRR.Width;
                        rtbButtonRR.Click += new EventHandler(ReportChildButton_Click);
                        arrPrintButtons[i] = rtbButtonRR;
                    }

                    btnPrintNew.Items = arrPrintButtons;
                }
                else
                {
                    // A print button with no children loses its drop-down and acts as a plain
                    // button.
                    btnPrintNew.DropDown = false;
                }
            }

            //预览
            IERPButton BTNReport = (IERPButton)atbToolStrip.GetButtonInAll("PreviewReport");
            if (BTNReport != null)
            {
                if (dictButtons.ContainsKey(BTNReport))
                {
                    List<IERPButton> lstChildButtons = dictButtons[BTNReport];
                    if (dictChildButtons.ContainsKey("PreviewReport"))
                    {
                        dictChildButtons["PreviewReport"] = lstChildButtons;
                    }
                    else
                    {
                        dictChildButtons.Add("PreviewReport", lstChildButtons);
                    }

                    List<ToolStripButton> lstPreviewItems = new List<ToolStripButton>();
                    List<ERPToolStripMenuItem> lstPreviewMenus = new List<ERPToolStripMenuItem>();
                    // Cleared on every rebuild so lookups never reach buttons from an earlier
                    // build.
                    lstPreviewButtons.Clear();

                    // Walks the real drop-down items of the preview button rather than the cached
                    // child list, because nested drop-downs must become submenus.
                    ToolStripItemCollection tsicItems = ((ERPToolStripDropDownButton)BTNReport).DropDownItems;
                    int iCount = tsicItems.Count;
                    for (int i = 0; i < iCount; i++)
                    {
                        IERPButton erpItem = (IERPButton)tsicItems[i];
                        // A nested drop-down becomes a menu item holding one button per child,
                        // while a plain item becomes a top-level button; both paths add the real
                        // ERP button to lstPreviewButtons.
                        if (erpItem is ERPToolStripDropDownButton)
                        {
                            string strMenuText = erpItem.Text;
                            ERPToolStripMenuItem resMenuItem = new ERPToolStripMenuItem();
                            resMenuItem.Name = "PreviewReport_" + strMenuText;
                            resMenuItem.Text = strMenuText;
                            resMenuItem.Width = (int)System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(strMenuText, resMenuItem.Font).Width;
                            lstPreviewMenus.Add(resMenuItem);

                            foreach (ToolStripItem tsiChild in ((ERPToolStripDropDownButton)erpItem).DropDownItems)
                            {
                                string strChildButtonText = tsiChild.Text;
                                ToolStripButton rtbButtonRR = new ToolStripButton(strChildButtonText);
                                // Submenu children use the same PreviewReport_ prefix, so their
                                // clicks reach the fallback search in ReportChildButton_Click.
                                rtbButtonRR.Name = "PreviewReport_" + strChildButtonText;
                                SizeF szRR = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(strChildButtonText, rtbButtonRR.Font);
                                rtbButtonRR.Width = (int)szRR.Width;
                                rtbButtonRR.Click += new EventHandler(ReportChildButton_Click);
                                resMenuItem.DropDownItems.Add(rtbButtonRR);
                                lstPreviewButtons.Add((IERPButton)tsiChild);
                            }
                        }
                        else
                        {
                            string strButtonText = erpItem.Text;
                            ToolStripButton rtbButton = new ToolStripButton(strButtonText);
                            rtbButton.Name = "PreviewReport_" + strButtonText;
                            SizeF sz = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(strButtonText, rtbButton.Font);
                            rtbButton.Width = (int)sz.Width;
                            rtbButton.Click += new EventHandler(ReportChildButton_Click);
                            lstPreviewItems.Add(rtbButton);
                            lstPreviewButtons.Add(erpItem);
                        }
                    }

                    // Top-level buttons and submenus are set separately, so a preview with only
                    // nested drop-downs gets an empty Items array and a filled MenuItems array.
                    btnPreviewNew.Items = lstPreviewItems.ToArray();
                    btnPreviewNew.MenuItems = lstPreviewMenus.ToArray();
                }
                else
                {
                    btnPreviewNew.DropDown = false;
                }
            }

            //设计
            IERPButton BTNGenReportTemp = (IERPButton)atbToolStrip.GetButtonInAll("GenReportTemp");
            // The design menu is rebuilt only when the design button exists and has at least one
            // child; otherwise the designer's three items stay as they are.
            if (BTNGenReportTemp != null && dictButtons.ContainsKey(BTNGenReportTemp))
            {
                List<IERPButton> lstChildButtons = dictButtons[BTNGenReportTemp];
                if (dictChildButtons.ContainsKey("GenReportTemp"))
                {
                    dictChildButtons["GenReportTemp"] = lstChildButtons;
                }
                else
                {
                    dictChildButtons.Add("GenReportTemp", lstChildButtons);
                }

                if (lstChildButtons.Count > 0)
                {
                    // Items is cleared and ItemCollection is filled instead. It holds a new
                    // drop-down of design entries followed by the two template configuration
                    // buttons from the designer file.
                    btnReportConfigNew.Items = null;
                    ERPToolStripDropDownButton erpTSDDBGenReportTemp = new ERPToolStripDropDownButton();
                    erpTSDDBGenReportTemp.Name = "erpTSDDBGenReportTemp";
                    erpTSDDBGenReportTemp.Size = new Size(23, 23);
                    erpTSDDBGenReportTemp.Text = "";

                    int iCount = lstChildButtons.Count;
                    for (int i = 0; i < iCount; i++)
                    {
                        string strDesignText = lstChildButtons[i].Text;
                        // Each design entry is named GenReportTemp_ plus its text, so
                        // ReportChildButton_Click can find it in the GenReportTemp list.
                        string strDesignActionName = "GenReportTemp_" + strDesignText;//报表模板设计
                        ToolStripButton resBtnDesign = new ToolStripButton(strDesignText);
                        resBtnDesign.Name = strDesignActionName;
                        SizeF sz = System.Drawing.Graphics.FromHwnd(this.Handle).MeasureString(strDesignText, resBtnDesign.Font);
                        resBtnDesign.Width = (int)sz.Width;
                        resBtnDesign.Click += new EventHandler(ReportChildButton_Click);
                        erpTSDDBGenReportTemp.DropDownItems.Add(resBtnDesign);
                    }

                    ToolStripItem[] res1 = new ToolStripItem[3];
                    res1[0] = erpTSDDBGenReportTemp;
                    res1[1] = tsbtnReportTemplateConfig1;
                    res1[2] = tsbtnReportTemplateConfig2;
                    // The three items go into a collection owned by a new ToolStrip that belongs
                    // to no other control.
                    btnReportConfigNew.ItemCollection = new ToolStripItemCollection(new ToolStrip(), res1);
                }
            }
        }
        #endregion

        #region 打印
        /// <summary>
        /// 初始化自动打印用户及标签报表
        /// </summary>
        private void InitPrintBandType()
        {
            // The user list is loaded only while it is empty, so a query that returns no row
            // leaves it empty and the query runs again on the next call.
            if (lstAutoPrintUser.Count == 0)
            {
                DataTable dtParam = new DataTable();
                dtParam.Columns.Add("SessionID", typeof(long));
                dtParam.Columns.Add("ConfigKey", typeof(string));
                dtParam.Columns.Add("ConfigValue", typeof(string));
                dtParam.Columns.Add("ConfigSort", typeof(int));
                DataRow drParam = dtParam.NewRow();
                // A one-row table carries the configuration key to the stored procedure identified
                // by the number passed; the other columns stay null.
                drParam["ConfigKey"] = "PTCustomBrandBarcodePrint";
                dtParam.Rows.Add(drParam);

                DataView dvResult = null;
                DataSet dsResult = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009811, dtParam, ref dvResult, ref dsResult);
                if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
                {
                    // The value is read from the @ConfigValue column of the first returned row and
                    // split on commas without trimming, so an entry of a space followed by 5 does
                    // not match user 5.
                    string strConfigValue = dsResult.Tables[0].Rows[0]["@ConfigValue"].ToString().TrimEnd();
                    lstAutoPrintUser = new List<string>(strConfigValue.Split(new char[] { ',' }));
                }
            }

            // The report map is loaded only once; after it holds any entry, later calls return
            // here.
            if (dictBarcodeReport.Count != 0)
            {
                return;
            }

            // Reads the seven barcode report keys from the view identified by the number passed.
            DataView dvConfig = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(5701, "ConfigKey in ( 'PTNeedPrintBarcodeReport_QT' ,'PTNeedPrintBarcodeReport_MS' ,'PTNeedPrintBarcodeReport_MK' ,\r\n                                                                        'PTNeedPrintBarcodeReport_YT','PTNeedPrintBarcodeReport_BL','PTNeedPrintBarcodeReport_BC',\r\n                                                                        'PTNeedPrintBarcodeReport_PJ')");
            if (dvConfig == null || dvConfig.Count <= 0)
            {
                return;
            }

            foreach (DataRowView drv in dvConfig)
            {
                string strConfigKey = drv["ConfigKey"] == DBNull.Value ? "" : drv["ConfigKey"].ToString().Trim();
                string strConfigValue = drv["ConfigValue"] == DBNull.Value ? "" : drv["ConfigValue"].ToString().Trim();

                // Each key maps to a fixed label type number that AutoPrintBarcode compares with
                // SNCodeType: MK 0, MS 1, BL 2, YT 3, BC 4, PJ 5, QT 6. A blank value adds
                // nothing, so labels of that type are never printed automatically.
                switch (strConfigKey)
                {
                    case "PTNeedPrintBarcodeReport_MK":
                        if (!string.IsNullOrWhiteSpace(strConfigValue))
                        {
                            dictBarcodeReport.Add(0, strConfigValue);
                        }
                        break;
                    case "PTNeedPrintBarcodeReport_MS":
                        if (!string.IsNullOrWhiteSpace(strConfigValue))
                        {
                            dictBarcodeReport.Add(1, strConfigValue);
                        }
                        break;
                    case "PTNeedPrintBarcodeReport_BL":
                        if (!string.IsNullOrWhiteSpace(strConfigValue))
                        {
                            dictBarcodeReport.Add(2, strConfigValue);
                        }
                        break;
                    case "PTNeedPrintBarcodeReport_YT":
                        if (!string.IsNullOrWhiteSpace(strConfigValue))
                        {
                            dictBarcodeReport.Add(3, strConfigValue);
                        }
                        break;
                    case "PTNeedPrintBarcodeReport_BC":
                        if (!string.IsNullOrWhiteSpace(strConfigValue))
                        {
                            dictBarcodeReport.Add(4, strConfigValue);
                        }
                        break;
                    case "PTNeedPrintBarcodeReport_PJ":
                        if (!string.IsNullOrWhiteSpace(strConfigValue))
                        {
                            dictBarcodeReport.Add(5, strConfigValue);
                        }
                        break;
                    case "PTNeedPrintBarcodeReport_QT":
                        if (!string.IsNullOrWhiteSpace(strConfigValue))
                        {
                            dictBarcodeReport.Add(6, strConfigValue);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 启动自动打印
        /// </summary>
        private void StartAutoPrint()
        {
            // Auto print runs only for a user whose ID, as text, is in the configured list; for
            // other users the timer is never created and tiTimerRefreshQuery stays null.
            if (!lstAutoPrintUser.Contains(ZalveZa.AppConfig.Settings.LoginUserID.ToString()))
            {
                return;
            }

            // The interval is 100 milliseconds with AutoReset. No SynchronizingObject is set, so
            // the Elapsed handler runs on a thread-pool thread.
            tiTimerRefreshQuery = new System.Timers.Timer(100d);
            tiTimerRefreshQuery.AutoReset = true;
            tiTimerRefreshQuery.Elapsed += new System.Timers.ElapsedEventHandler(tiTimerRefreshQuery_Elapsed);
            tiTimerRefreshQuery.Enabled = true;
        }

        /// <summary>
        /// 定时打印
        /// </summary>
        private void tiTimerRefreshQuery_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // bRestart decides in finally whether the timer runs again; it becomes false only when
            // the work throws.
            bool bRestart = true;
            try
            {
                if (RequestPage.AppMainForm == null)
                {
                    tiTimerRefreshQuery.Stop();
                    tiTimerRefreshQuery.Enabled = false;
                    return;
                }

                // The timer is stopped before printing so no tick starts while a print run is
                // still busy; finally starts it again once the run returns.
                tiTimerRefreshQuery.Stop();
                AutoPrintBarcode();
            }
            catch (Exception)
            {
                bRestart = false;
                // After an exception the timer stays stopped, and the user is told to restart the
                // program to resume printing.
                WinFunction.ShowNormalMessage("打印程序异常终止打印，请重启软件启用打印程序。");
            }
            finally
            {
                if (bRestart)
                {
                    tiTimerRefreshQuery.Start();
                }
            }
        }

        /// <summary>
        /// 自动打印未打印的标签
        /// </summary>
        private void AutoPrintBarcode()
        {
            // Returns while no label type has a report or before the presentation exists, because
            // printing needs both.
            if (dictBarcodeReport.Count == 0)
            {
                return;
            }

            if (pqQuery == null)
            {
                return;
            }

            // Reads labels whose SNStatus is from 2 up to but not including 4 and whose PrintCount
            // is 0, with their invoice detail, item name and the name of the code in the item's
            // ItemPropertyNCodeID01.
            DataTable dtSN = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery("\r\nselect d.InvoiceDetailID, d.InvoiceNo, n.SNID, n.SNCodeType, nc.NCodeName as ItemPropertyNCodeName, m.NCodeName\r\nfrom dbo.IMSN n\r\ninner join dbo.SMInvoiceDetail d on\r\n    n.InvoiceDetailID = d.InvoiceDetailID\r\nleft join dbo.MMItemBase m on \r\n    m.NCodeItemID = n.ItemNCodeID \r\nleft join dbo.BDNCode nc on\r\n    nc.NCodeItemID = m.ItemPropertyNCodeID01\r\nwhere n.SNStatus >= 2 and n.SNStatus < 4 and n.PrintCount = 0 ").ToTable();
            if (dtSN.Rows.Count == 0)
            {
                return;
            }

            //报表 -> 标签ID
            Dictionary<string, string> dictSNID = new Dictionary<string, string>();
            //报表 -> 明细ID
            Dictionary<string, string> dictInvoiceDetailID = new Dictionary<string, string>();
            string strReportNames = "";

            foreach (DataRow dr in dtSN.Rows)
            {
                // A null SNCodeType counts as 0, so such labels use the report stored for type 0.
                int iSNCodeType = Convert.ToInt32(dr["SNCodeType"] == DBNull.Value ? (object)0 : dr["SNCodeType"]);
                string strItemProperty = dr["ItemPropertyNCodeName"] == DBNull.Value ? "" : dr["ItemPropertyNCodeName"].ToString();
                string strSNID = dr["SNID"] == DBNull.Value ? "" : dr["SNID"].ToString();
                string strInvoiceDetailID = dr["InvoiceDetailID"] == DBNull.Value ? "" : dr["InvoiceDetailID"].ToString();
                string strItemName = dr["NCodeName"] == DBNull.Value ? "" : dr["NCodeName"].ToString();

                // A label is skipped when its type has no report or when its SNID or invoice
                // detail ID is missing, because both IDs are needed to print and mark it.
                if (!dictBarcodeReport.ContainsKey(iSNCodeType))
                {
                    continue;
                }

                if (string.IsNullOrWhiteSpace(strSNID))
                {
                    continue;
                }

                if (string.IsNullOrWhiteSpace(strInvoiceDetailID))
                {
                    continue;
                }

                // The configured report name is trimmed and lower-cased before use; an empty
                // result skips the label.
                string strReportName = dictBarcodeReport[iSNCodeType].Trim().ToLower();
                if (strReportName == "")
                {
                    continue;
                }

                // A name that starts with case is not used as a report name. It is sent as
                // ReportSQL, with the item property and item name, to the stored procedure
                // identified by the number passed, and the first returned ReportName is used
                // instead; no returned row skips the label.
                if (strReportName.StartsWith("case"))
                {
                    DataView dvReport = new DataView();
                    DataSet dsReport = new DataSet();
                    DataTable dtParam = new DataTable();
                    dtParam.Columns.Add("CPLB", typeof(string));
                    dtParam.Columns.Add("CPMC", typeof(string));
                    dtParam.Columns.Add("ReportSQL", typeof(string));
                    DataRow drParam = dtParam.NewRow();
                    drParam["CPLB"] = strItemProperty.ToString();
                    drParam["CPMC"] = strItemName.ToString();
                    drParam["ReportSQL"] = strReportName.ToString();
                    dtParam.Rows.Add(drParam);
                    dtParam.AcceptChanges();
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1013318, dtParam, ref dvReport, ref dsReport);
                    if (dvReport.Count == 0)
                    {
                        continue;
                    }

                    strReportName = dvReport[0].Row["ReportName"].ToString();
                }

                // Labels are grouped by report name into comma lists of SNIDs and invoice detail
                // IDs. Example: labels 11 and 12 on detail 5 with the same report r give r ->
                // 11,12 and r -> 5,5.
                if (!dictSNID.ContainsKey(strReportName))
                {
                    dictSNID.Add(strReportName, strSNID);
                }
                else
                {
                    string strSNIDs = dictSNID[strReportName];
                    strSNIDs = strSNIDs + (strSNIDs == "" ? "" : ",") + strSNID;
                    dictSNID[strReportName] = strSNIDs;
                }

                if (!dictInvoiceDetailID.ContainsKey(strReportName))
                {
                    dictInvoiceDetailID.Add(strReportName, strInvoiceDetailID);
                }
                else
                {
                    string strDetailIDs = dictInvoiceDetailID[strReportName];
                    strDetailIDs = strDetailIDs + (strDetailIDs == "" ? "" : ",") + strInvoiceDetailID;
                    dictInvoiceDetailID[strReportName] = strDetailIDs;
                }

                if (strReportName == "")
                {
                    continue;
                }

                // strReportNames gains one quoted name per label, with apostrophes doubled, so the
                // example above yields 'r','r'; the repeat does no harm inside IN.
                strReportNames = strReportNames + (strReportNames == "" ? "" : ",") + "'" + strReportName.Replace("'", "''") + "'";
            }

            if (strReportNames != "")
            {
                // Printing happens only when at least one label was grouped.
                PrintBarcodeReport(strReportNames, dtSN, dictSNID, dictInvoiceDetailID);
            }
        }

        /// <summary>
        /// 按报表打印标签
        /// </summary>
        private void PrintBarcodeReport(string strReportNames, DataTable dtSN, Dictionary<string, string> dictSNID, Dictionary<string, string> dictInvoiceDetailID)
        {
            // Loads all templates named in the list with one query; if none is found the run ends
            // and no label is marked printed.
            DataView dvTemplate = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(37901, string.Format(" ReportTemplateName in ({0})", strReportNames));
            if (dvTemplate.Count == 0)
            {
                return;
            }

            foreach (KeyValuePair<string, string> kvSNID in dictSNID)
            {
                try
                {
                    // On each pass the row filter narrows the same view to the current report; the
                    // name is escaped the same way as in the list.
                    dvTemplate.RowFilter = "ReportTemplateName = '" + kvSNID.Key.Replace("'", "''") + "'";
                    // Skips a report with no detail IDs, no matching template or no SNIDs.
                    if (string.IsNullOrWhiteSpace(dictInvoiceDetailID[kvSNID.Key]) || dvTemplate.Count == 0 || string.IsNullOrWhiteSpace(kvSNID.Value))
                    {
                        continue;
                    }

                    string strCondition = "InvoiceDetailID in ( " + dictInvoiceDetailID[kvSNID.Key] + ")";
                    // Loads the print data for all invoice details of this report through the view
                    // identified by the number passed.
                    DataTable dtData = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, strCondition).ToTable();
                    DataSet dsData = new DataSet();
                    dsData.Tables.Add(dtData);

                    // Only the first matching template row is used.
                    DataRow drTemplate = dvTemplate[0].Row;
                    int iReportTemplateTypeID = Convert.ToInt32(drTemplate["ReportTemplateTypeID"] == DBNull.Value ? (object)0 : drTemplate["ReportTemplateTypeID"]);
                    int iBizObjID = Convert.ToInt32(drTemplate["BizObjID"] == DBNull.Value ? (object)0 : drTemplate["BizObjID"]);

                    // The presentation builds the report arguments for a print request. The new
                    // data table then takes the name of the table in the built data source before
                    // replacing it, so the template's binding to that table name still finds its
                    // data.
                    RequestReportArgs rraArgs = ((PresentationQuery)pqQuery).BuildReportArgs(enRequestReportActionType.Print, iReportTemplateTypeID, drTemplate);
                    dtData.TableName = rraArgs.DataSource.Tables[0].TableName;
                    rraArgs.DataSource = dsData;

                    DataTable dtPrint = new DataTable();
                    dtPrint.Columns.Add("ReportPrintType", typeof(string));
                    dtPrint.Columns.Add("SNID", typeof(string));
                    DataRow drPrint = dtPrint.NewRow();
                    drPrint["ReportPrintType"] = "ReportPrintType";
                    // The record row passed to the report carries this report's comma list of
                    // SNIDs in its SNID column.
                    drPrint["SNID"] = kvSNID.Value;
                    rraArgs.MTRecordDR = drPrint;

                    pqQuery.SetPrintArgsInfo(rraArgs);
                    RequestReport.ShowReport(rraArgs);

                    // Print counts are updated only after ShowReport returns without throwing.
                    // Setting them takes the labels out of the PrintCount 0 query, so the next
                    // tick does not print them again.
                    List<string> lstSNID = new List<string>(kvSNID.Value.Split(new char[] { ',' }));
                    lstSNID.ForEach(UpdatePrintCount);
                }
                catch (Exception ex)
                {
                    // Each report has its own try, so a failure shows an error and the loop moves
                    // on to the next report.
                    WinFunction.DealWithError(ex);
                }
            }
        }

        /// <summary>
        /// 更新标签打印次数
        /// </summary>
        public void UpdatePrintCount(string strSNID)
        {
            // The SNID column is typed long, so the string is converted on assignment. A
            // non-numeric SNID throws there, before the try below, and the exception reaches the
            // caller's catch.
            DataTable dtParam = new DataTable();
            dtParam.Columns.Add("SNID", typeof(long));
            dtParam.Columns.Add("PrintCount", typeof(int));
            dtParam.Columns.Add("PrintBy", typeof(string));
            DataRow drParam = dtParam.NewRow();
            drParam["SNID"] = strSNID;
            // PrintCount is sent as 1 and PrintBy is left null; the stored procedure identified by
            // the number passed does the update.
            drParam["PrintCount"] = 1;
            dtParam.Rows.Add(drParam);
            dtParam.AcceptChanges();

            DataView dvResult = null;
            DataSet dsResult = null;
            try
            {
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1013305, dtParam, ref dvResult, ref dsResult);
            }
            catch (Exception ex)
            {
                // A failure of the procedure is shown as a message and not rethrown, so the
                // remaining SNIDs in the list are still processed.
                WinFunction.ShowErrorMessage(ex.ToString());
            }
        }

        #endregion
        #endregion

    }
}
