/*
 * Builds a query form's toolbar drop-down menus from the permission button adapter and sends
 * clicks on those menu items back to the matching child buttons. It also supplies the query and
 * result types and lists the columns for a customer picker. InitMenu reads the adapter's
 * parent-to-children button map and stores each child list in mDictChildButtons under its
 * permission mark. It then fills the drop-downs using CreateMenuItem, which names each item
 * "mark_caption" and hooks ERPMenuItemMouseClick. The click handler splits that name to find the
 * list and the child with the same caption, then clicks it. InitMenu uses mAdapterButton, which is
 * assigned in OnGetAdapterButton, so the adapter must exist before the menus are built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.AppConfig;
using ZalveZa.Base;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Controls;
using ZalveZa.SM.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM
{
    /// <summary>
    /// 堆花单查询
    /// </summary>
    public partial class SMInvoiceHeader4Simple_q : UIQueryPerm
    {
        /// <summary>
        /// 业务控制类核心方法，初始化菜单
        /// </summary>
        private void InitMenu()
        {
            // vGreenHelp stays null unless web registration is enabled, and a null value means the
            // print and preview entries are not filtered.
            ZalveZa.PageCommon.RENVATORGreenHelp.RENVATORGreenReportHelp vGreenHelp = null;
            if (AppConfig.Settings.NeedWebRegister)
                vGreenHelp = new ZalveZa.PageCommon.RENVATORGreenHelp.RENVATORGreenReportHelp();

            #region 取得父按钮与子按钮的对应关系
            Dictionary<IERPButton, List<IERPButton>> vDictChildButtons = new Dictionary<IERPButton, List<IERPButton>>();
            // Maps each parent button to its child buttons. The ContainsKey lookups below use the
            // button instances returned by GetButtonByPermMark as keys.
            vDictChildButtons = ((AdapterButtonBase)mAdapterButton).GetDictChildButtons;
            #endregion

            #region 直接打印
            IERPButton vPrintPreview = mAdapterButton.GetButtonByPermMark("DirectPrint");
            if (vPrintPreview != null)
            {
                if (vDictChildButtons.ContainsKey(vPrintPreview))
                {
                    List<IERPButton> vPrintList = vDictChildButtons[vPrintPreview];
                    // The list is stored under the permission mark so ERPMenuItemMouseClick can
                    // find it from the prefix of a menu item's name.
                    this.mDictChildButtons["DirectPrint"] = vPrintList;
                    List<ToolStripButton> vItems = new List<ToolStripButton>();
                    foreach (IERPButton item in vPrintList)
                    {
                        // When web registration is on, any child whose caption is not a green
                        // report is skipped. For example, three children of which one passes give
                        // a single menu item.
                        if (vGreenHelp != null && !vGreenHelp.IsGreenReport(item.CaptionGlobal))
                            continue;
                        vItems.Add(CreateMenuItem("DirectPrint", item.CaptionGlobal));
                    }
                    // An empty result sets the drop-down to null rather than to an empty array.
                    this.btnPrintPreview.DropDownButtons = vItems.Count != 0 ? vItems.ToArray() : null;
                }
                else
                {
                    // A parent with no children is hidden. If the parent itself is absent (null),
                    // the button's visibility is left unchanged.
                    this.btnPrintPreview.Visible = false;
                }
            }
            #endregion

            #region 预览报表
            IERPButton vPreviewReport = mAdapterButton.GetButtonByPermMark("PreviewReport");
            if (vPreviewReport != null)
            {
                if (vDictChildButtons.ContainsKey(vPreviewReport))
                {
                    List<IERPButton> vPreviewList = vDictChildButtons[vPreviewReport];
                    this.mDictChildButtons["PreviewReport"] = vPreviewList;
                    List<ToolStripButton> vItems = new List<ToolStripButton>();
                    foreach (IERPButton item in vPreviewList)
                    {
                        if (vGreenHelp != null && !vGreenHelp.IsGreenReport(item.CaptionGlobal))
                            continue;
                        vItems.Add(CreateMenuItem("PreviewReport", item.CaptionGlobal));
                    }
                    this.btnPreviewReport.DropDownButtons = vItems.Count != 0 ? vItems.ToArray() : null;
                }
                else
                {
                    this.btnPreviewReport.Visible = false;
                }
            }
            #endregion

            #region 报表
            IERPButton vReport = mAdapterButton.GetButtonByPermMark("GenReportTemp");
            // Unlike the two regions above, this one applies no green-report filter and never
            // hides the button. It nests the children in a drop-down placed ahead of the two fixed
            // report menu items.
            if (vReport != null && vDictChildButtons.ContainsKey(vReport))
            {
                List<IERPButton> vReportList = vDictChildButtons[vReport];
                this.mDictChildButtons["GenReportTemp"] = vReportList;
                // With zero children, btnReport keeps the items it already has.
                if (vReportList.Count > 0)
                {
                    this.btnReport.DropDownButtons = null;
                    ERPToolStripDropDownButton vDropDown = new ERPToolStripDropDownButton();
                    vDropDown.Name = "erpTSDDBGenReportTemp";
                    vDropDown.Size = new Size(23, 23);
                    vDropDown.Text = "";
                    foreach (IERPButton item in vReportList)
                    {
                        vDropDown.DropDownItems.Add(CreateMenuItem("GenReportTemp", item.CaptionGlobal));
                    }
                    ToolStripItem[] vItems = new ToolStripItem[] { vDropDown, this.reportMenuItem1, this.reportMenuItem2 };
                    this.btnReport.DropDownItems = new ToolStripItemCollection(new ToolStrip(), vItems);
                }
            }
            #endregion

            #region 连续打印
            IERPButton vContinuousPrintPreview = mAdapterButton.GetButtonByPermMark("PreviewContinuously");
            // If no button carries this permission mark, the command strip is searched by item
            // name instead. mContinuousPrintButtonName is set only on this fallback path.
            if (vContinuousPrintPreview == null)
            {
                foreach (ToolStripItem item in mAdapterButton.tsCommand.Items)
                {
                    if (item.Name == "PreviewContinuously")
                    {
                        // The as cast gives null when the found item is not an IERPButton, and the
                        // method then returns at the next check.
                        vContinuousPrintPreview = item as IERPButton;
                        this.mContinuousPrintButtonName = item.Name;
                        break;
                    }
                }
            }
            if (vContinuousPrintPreview == null)
                return;
            if (!vDictChildButtons.ContainsKey(vContinuousPrintPreview))
            {
                // The button is hidden but still gets a click handler.
                this.btnContinuousPrintPreview.Visible = false;
                this.btnContinuousPrintPreview.Click += new EventHandler(btnContinuousPrintPreview_Click);
                return;
            }
            List<IERPButton> vContinuousList = vDictChildButtons[vContinuousPrintPreview];
            this.mDictChildButtons["PreviewContinuously"] = vContinuousList;
            // No green-report filter is applied here: each child gets one entry, in list order.
            // Zero children give an empty array rather than null.
            ToolStripButton[] vButtons = new ToolStripButton[vContinuousList.Count];
            for (int i = 0; i < vButtons.Length; i++)
            {
                vButtons[i] = CreateMenuItem("PreviewContinuously", vContinuousList[i].CaptionGlobal);
            }
            this.btnContinuousPrintPreview.DropDownButtons = vButtons;
            #endregion
        }

        /// <summary>
        /// 创建下拉菜单项，名称为“父按钮名_标题”
        /// </summary>
        private ToolStripButton CreateMenuItem(string menuName, string caption)
        {
            ToolStripButton vItem = new ToolStripButton(caption);
            // The permission marks used in this class contain no underscore, so splitting at the
            // first underscore recovers the mark even when the caption itself contains
            // underscores.
            vItem.Name = menuName + "_" + caption;
            // The width is measured from the caption in the item's font, using a Graphics object
            // for the form's window handle.
            SizeF vSize = Graphics.FromHwnd(this.Handle).MeasureString(caption, vItem.Font);
            vItem.Width = (int)vSize.Width;
            vItem.Click += new EventHandler(ERPMenuItemMouseClick);
            return vItem;
        }

        private void ERPMenuItemMouseClick(object sender, EventArgs e)
        {
            try
            {
                var menuItem = sender as ToolStripButton;
                string name = menuItem.Name;
                // Example: "DirectPrint_A_B" gives menuName "DirectPrint" and itemName "A_B". A
                // name without an underscore does nothing.
                int idx = name.IndexOf("_");
                if (idx >= 0)
                {
                    string menuName = name.Substring(0, idx);
                    string itemName = name.Substring(idx + 1);

                    List<IERPButton> vMenuItems = null;
                    if (mDictChildButtons.ContainsKey(menuName))
                    {
                        vMenuItems = mDictChildButtons[menuName];
                        foreach (var item in vMenuItems)
                        {
                            // Only the first child whose caption matches is clicked, so if two
                            // children share a caption, the second can never be reached from the
                            // menu.
                            if (item.CaptionGlobal == itemName)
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
                // Any exception from the lookup or from the child's click handler is passed to
                // ExceptionNotify instead of escaping the event.
                ExceptionPublish.ExceptionNotify(ex);
            }
        }

        internal string ResultInfoText
        {
            get { return this.lblResultInfo.Text; }
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(SMInvoiceHeader4Simple_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(SMInvoiceHeader4Simple_Result); }
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // The result adapter is bound to the main grid and the result label that
            // ResultInfoText reads.
            return new SMInvoiceHeader4Simple_Result(this.grdMain, this.lblResultInfo);
        }

        protected override IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // The as cast leaves mAdapterButton null if the base returns another adapter type.
            // InitMenu relies on this field.
            mAdapterButton = base.OnGetAdapterButton(e) as AdapterButtonToolStrip;
            return mAdapterButton;
        }

        protected override PresentationQuery OnGetPresentationQuery()
        {
            // The query presentation is kept in mPresentationQuery as well as returned.
            mPresentationQuery = new SMInvoiceHeader4Simple_Query(this.LanguageDict, this.Controls, this);
            return mPresentationQuery;
        }

        private void SetQAdapter()
        {
        }

        void pnlEx1_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                var s = this.ucCUSTOMERNCodeID1.Value.ToString();
            }
            catch (Exception ex)
            {
                ExceptionPublish.ExceptionNotify(ex);
            }
        }

        public System.DateTime GetWeekone(System.DateTime dt, System.DayOfWeek weekday, int Number) //获取下周/上周 指定的星期日期
        {
            //dt时间 日期几（自定义，Sunday，Monday，Tuesday，Wednesday，Thursday，Friday，Saturday） Number:下周上周的数字(+1,-1);
            int intVs;
            int intWs;
            // DayOfWeek values run from Sunday = 0 to Saturday = 6. Example: dt is a Wednesday
            // (3), weekday is Monday (1) and Number is 1, giving 7 - 3 + 1 = 5 days ahead, the
            // next Monday. With Number -1 the offset is -9 days. If dt already falls on weekday,
            // the result is exactly 7 * Number days away.
            intVs = (int)dt.DayOfWeek;
            intWs = (int)weekday;
            if (intVs == intWs)
                return dt.AddDays(7 * Number);
            else
                return dt.AddDays(7 * Number - intVs + intWs);
        }

        void pnlEx1_VisibleChanged(object sender, PaintEventArgs e)
        {
        }

        private List<Controls.CustomerListViewModel.ListViewColumns> GetCustomerListViewColumns(out DataTable dt)
        {
            // strCDP stays empty unless customer data permission is enabled, and in that case no
            // permission clause is added.
            string strCDP = "";
            if (AppShop.ApplicationPermission.App_CustomerDataPermission)
            {
                #region 过滤查询的数据
                string sqlFilter = String.Empty;
                //数据制单权限
                string cdpCustomerData = null;
                bool cdpCustomerData_IgnoreAssignCDP = false;
                CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.ByEmployee, out cdpCustomerData, out cdpCustomerData_IgnoreAssignCDP);
                //客户销售员资料
                string cdpEmpData = "";
                bool cdpEmpData_Ignore = false;
                EmployeeDataPermission.CDP4EmployeeData_Get(out cdpEmpData, out cdpEmpData_Ignore);
                //制单权限过滤
                if (!cdpCustomerData_IgnoreAssignCDP && cdpCustomerData != "")
                {
                    if (sqlFilter != "") sqlFilter = "(" + sqlFilter + ") and ";
                    sqlFilter += "NCodeItemID in (" + cdpCustomerData + ")";
                }
                //销售员资料过滤
                if (!cdpEmpData_Ignore && cdpEmpData != "")
                {
                    // Example: both lists present give "NCodeItemID in (1,2) and
                    // CustomerEmpNCodeID in (5)".
                    if (sqlFilter != "") sqlFilter += " and ";
                    sqlFilter += " CustomerEmpNCodeID in (" + cdpEmpData + ")";
                }
                //赋值filtr
                if (!string.IsNullOrWhiteSpace(sqlFilter))
                {
                    strCDP = sqlFilter;
                }
                #endregion
            }

            int rc = 0;
            enDataProxyError err = enDataProxyError.None;
            string en = "";
            // Rows with NCodeForbidden set are always excluded. Any permission filter is appended
            // to this condition with "and".
            string sqlWhere = "NCodeForbidden = 0";
            if (strCDP != "")
            {
                if (sqlWhere != "") sqlWhere += " and ";
                sqlWhere += strCDP;
            }
            // The where clause is passed to GetOnePage, and the returned code, error and message
            // are then handed to ParseDBReturn.
            DataView dv = WSSynCaller.GetOnePage(false, 31100, sqlWhere, ref rc, ref err, ref en);
            WinFunction.ParseDBReturn(rc, err, en);
            // The out table is filled from the fetched view so the caller receives the rows
            // together with the column definitions.
            dt = dv.ToTable();

            List<Controls.CustomerListViewModel.ListViewColumns> vList = new List<Controls.CustomerListViewModel.ListViewColumns>();
            // The constructor argument names the data field and ColumnName is the header shown.
            // There are two left-aligned columns: region at 75 wide and customer at 100 wide.
            Controls.CustomerListViewModel.ListViewColumns customerColumns = new Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            customerColumns.ColumnName = "客户区域";
            customerColumns.Width = 75;
            customerColumns.Alignment = HorizontalAlignment.Left;
            vList.Add(customerColumns);
            customerColumns = new Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            customerColumns.ColumnName = "客户";
            customerColumns.Width = 100;
            customerColumns.Alignment = HorizontalAlignment.Left;
            vList.Add(customerColumns);
            return vList;
        }

        void pnlEx1_VisibleChanged1(object sender, EventArgs e)
        {
        }

        void pnlEx1_VisibleChanged2(object sender, EventArgs e)
        {
        }
    }
}
