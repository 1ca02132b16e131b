/*
 * Runs the toolbar for a screen with a header grid and a detail grid. Most button handlers pass a
 * named action string to headerQueryPage, so that object must exist (see OnGetPresentationQuery)
 * before any click arrives. pnlButton_SizeChanged lays the button panels out again to fit the
 * width, and turns on scroll arrows when they overflow. InitializeData opens a second query for
 * the detail rows and supplies its result adapter through the UIOpenResult event.
 * WinFormGetRegionLVConfig loads a customer list filtered by data permission and describes two
 * columns to show it.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using ZalveZa.UIBase_Perm;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.AppShop;
using ZalveZa.AppConfig;

using ZalveZa.SM.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Controls;

using CYSAREX.Data.Contants;
using ZalveZa.Data;

namespace ZalveZa.SM
{
    /// <summary>
    ///  单据的预览打印传真等等功能在这里都实现了,主页面直接显示明细的信息。
    /// </summary>
    public partial class SMInvoiceHeader4ManagerApprove_q : UIQueryPerm
    {
        #region 按钮事件后台代码 共享方法


        /// <summary>
        /// Runs the header query with the current criteria; like the other handlers, it reports any
        /// exception through WinFunction.DealWithError so the exception does not escape the event
        /// handler.
        /// </summary>
        private void tsbtnSearchKey_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.headerQueryPage.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFilter_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.headerQueryPage.PerformAction("btnFilter");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        private void tsbtnGenReportTemp_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.headerQueryPage.PerformAction("btnTaxis");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFieldShow_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.headerQueryPage.PerformAction("btnFieldShow");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 审核
        /// </summary>
        private void btnApproveNew_Click(object sender, System.EventArgs e)
        {
            // Stays 0 unless GetConfigValue writes a value; 0 and every value other than 1 or 3
            // match no case, so the click then does nothing.
            long longApproveOption = 0;
            try
            {
                ZalveZa.AppConfig.Settings.GetConfigValue("TSApproveOption", ref longApproveOption);
                // For example, TSApproveOption = 1 sends "btnAppApproveFinal" and TSApproveOption
                // = 3 sends "btnAppApprove2".
                switch (longApproveOption)
                {
                    case 1:
                        this.headerQueryPage.PerformAction("btnAppApproveFinal");
                        break;

                    case 3:
                        this.headerQueryPage.PerformAction("btnAppApprove2");
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 新按钮 反审核
        /// </summary>
        private void btnUnApproveNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.headerQueryPage.PerformAction("btnAppUnApprove1");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 隐藏更多菜单
        /// </summary>
        private void btnFaxLogNew_Click(object sender, EventArgs e)
        {
            try
            {
                pnlMore.Visible = false;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 按钮区域宽度变化时调整按钮位置
        /// </summary>
        private void pnlButton_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // btnWSum totals the width each visible panel needs, spacing included; maxPnlWidth
                // starts at 9999 as a sentinel and ends up holding the smallest (leftmost) X among
                // those panels.
                int btnWSum = 0;
                int maxPnlWidth = 9999;
                int locX;
                foreach (Control ctr in this.pnlButtonNew.Controls)
                {
                    // Hidden controls and the two arrow buttons take no room in the row, so they
                    // are left out of both the width total and the leftmost-X search.
                    if (ctr.Visible == false) { continue; }
                    if (ctr.GetType() == typeof(TSTurnButton)) { continue; }
                    btnWSum += ctr.Width + buttonSpacing;
                    locX = ctr.Location.X;
                    if (maxPnlWidth > locX) { maxPnlWidth = locX; }
                }
                // Adds the trailing gap. With the designer widths 174+419+252+151+54+54 = 1104
                // and, say, buttonSpacing 3, the total is 1104+7*3 = 1125, which fits in 1194, so
                // the arrows stay hidden.
                btnWSum += buttonSpacing;
                if (btnWSum > this.pnlButtonNew.Width)
                {
                    // The arrows are brought to the front so they draw above the panels they
                    // overlap, and the right arrow is pinned to the panel's right edge.
                    this.btnTurnLeft.Visible = true;
                    this.btnTurnRight.Visible = true;
                    this.btnTurnLeft.BringToFront();
                    this.btnTurnRight.BringToFront();
                    this.btnTurnRight.Location = new Point(pnlButtonNew.Width - btnTurnRight.Width, 0);
                    // Shifts the leftmost visible panel so it starts just past the left arrow plus
                    // one gap. For example, with leftmost X 15, arrow width 12 and spacing 3, the
                    // shift is 0; hidden controls are moved by the same amount.
                    int MoveLeftX = btnTurnLeft.Width + buttonSpacing - maxPnlWidth;
                    foreach (Control ctr in this.pnlButtonNew.Controls)
                    {
                        if (ctr.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }
                        ctr.Location = new Point(ctr.Location.X + MoveLeftX, ctr.Location.Y);
                    }
                }
                else
                {
                    this.btnTurnLeft.Visible = false;
                    this.btnTurnRight.Visible = false;
                    // Without arrows, the leftmost visible panel starts at X = buttonSpacing; with
                    // leftmost X 15 and spacing 3, every non-arrow control moves 12 pixels left.
                    // If no panel is visible, maxPnlWidth stays 9999 and the shift is about that
                    // large.
                    int MoveLeftX = buttonSpacing - maxPnlWidth;
                    foreach (Control ctr in this.pnlButtonNew.Controls)
                    {
                        if (ctr.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }

                        ctr.Location = new Point(ctr.Location.X + MoveLeftX, ctr.Location.Y);
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        #region 区域选择框
        /// <summary>
        /// Returns the column layout for a customer picker and passes back the rows to show through
        /// dtshow. The rows are filtered by the current user's customer, employee and region
        /// permissions.
        /// </summary>
        private List<Controls.CustomerListViewModel.ListViewColumns> WinFormGetRegionLVConfig(out DataTable dtshow)
        {
            string WhereStr = "";

            // When this permission switch is off, WhereStr stays empty and only the NCodeForbidden
            // = 0 condition filters the rows.
            if (ApplicationPermission.App_CustomerDataPermission)
            {
                string customerIDs = null;
                bool allCustomers = false;
                string employeeIDs = "";
                bool allEmployees = false;
                string regionIDs = "";
                bool allRegions = false;
                string permissionWhere = string.Empty;

                CustomerDataPermission.CDP4CustomerData_Get(default(DataPermissionType), out customerIDs, out allCustomers);
                EmployeeDataPermission.CDP4EmployeeData_Get(out employeeIDs, out allEmployees);
                RegionDataPermission.CDP4RegionData_Get(out regionIDs, out allRegions);

                // Each condition is added only when the user lacks full access and has a non-empty
                // ID list, and the conditions are joined with " and ". For example, customers
                // "1,2", employee "5" and all regions give "NCodeItemID in (1,2) and
                // CustomerEmpNCodeID in (5)".
                if (!allCustomers && customerIDs != "")
                {
                    if (permissionWhere != "")
                    {
                        permissionWhere = "(" + permissionWhere + ") and ";
                    }
                    permissionWhere = permissionWhere + "NCodeItemID in (" + customerIDs + ")";
                }
                if (!allEmployees && employeeIDs != "")
                {
                    if (permissionWhere != "")
                    {
                        permissionWhere += " and ";
                    }
                    permissionWhere = permissionWhere + " CustomerEmpNCodeID in (" + employeeIDs + ")";
                }
                if (!allRegions && !string.IsNullOrWhiteSpace(regionIDs))
                {
                    if (permissionWhere != "")
                    {
                        permissionWhere += " and ";
                    }
                    permissionWhere = permissionWhere + " RegionNCodeID in (" + regionIDs + ")";
                }
                if (!string.IsNullOrWhiteSpace(permissionWhere))
                {
                    WhereStr = permissionWhere;
                }
            }

            int SqlResult = 0;
            CYSAREX.Data.Contants.enDataProxyError Errout = default(CYSAREX.Data.Contants.enDataProxyError);
            string RetMsg = "";
            // Rows with a nonzero NCodeForbidden are excluded in every case, and the permission
            // filter is appended only when it is non-empty. ParseDBReturn then checks the result
            // code, the error value and the message from the call.
            System.Data.DataView AllResultSections = ZalveZa.Data.WSSynCaller.GetOnePage(false, 31100, "NCodeForbidden = 0" + ((WhereStr != "") ? (" and " + WhereStr) : ""), ref SqlResult, ref Errout, ref RetMsg);
            WinFunction.ParseDBReturn(SqlResult, Errout, RetMsg);

            // Copies the view's rows into a new DataTable for the caller.
            dtshow = AllResultSections.ToTable();

            List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns> lvcols = new List<Controls.CustomerListViewModel.ListViewColumns>();

            // Each column entry is built from a field name in the returned rows. The two entries
            // get fixed widths of 75 and 100 and left alignment.
            Controls.CustomerListViewModel.ListViewColumns lvcolItem = new ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            lvcolItem.ColumnName = "客户区域";
            lvcolItem.Width = 75;
            lvcolItem.Alignment = HorizontalAlignment.Left;
            lvcols.Add(lvcolItem);

            lvcolItem = new ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            lvcolItem.ColumnName = "客户";
            lvcolItem.Width = 100;
            lvcolItem.Alignment = HorizontalAlignment.Left;
            lvcols.Add(lvcolItem);

            return lvcols;
        }
        #endregion

        private void InitializeData()
        {
            StringDict PageParmsOut = new StringDict();
            PageParmsOut.Add("_BizObjID", "10221");
            PageParmsOut.Add("_PageStatus", "_Edit");
            PageParmsOut.Add("_PKeyValue", "0");
            // Builds a separate query object for the detail rows, stored in queryPage apart from
            // headerQueryPage.
            this.queryPage = new ZalveZa.SM.Presentation.SMInvoiceDetail4ManagerApprove_Query(PageParmsOut, this.Controls);
            // The handler is attached before OpenByConfig, so that if the open raises
            // UIOpenResult, queryPage_UIOpenResult is already in place to supply the adapter.
            this.queryPage.UIOpenResult += new UIOpenResultEventHandler(queryPage_UIOpenResult);
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                // The developer configuration menu is attached only to detailGrid, and only when
                // AllowDevConfig is set.
                this.queryPage.CreateDevConfigMenu(new Control[] { detailGrid });
            }
            this.queryPage.OpenByConfig();
        }

        private void queryPage_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Assigning e.ResultAdapter is how the detail query receives its adapter; the same
                // object is kept in resultPage, bound to detailGrid and detailListView.
                resultPage = new ZalveZa.SM.Adapter.SMInvoiceDetail4ManagerApprove_Result(detailGrid, detailListView);
                e.ResultAdapter = resultPage;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        internal string GetCriterialFilterString()
        {
            // Gives other classes in the same assembly the filter string currently held by the
            // header list view.
            return dataListView.CriterialFilterString;
        }
    }
}
