/*
 * Runs the purchase-order list page: a query view whose grid is hosted in a docking container,
 * with a left panel of quick-filter criteria and supplier details and a top toolbar of grouped
 * image buttons. Most toolbar clicks forward a fixed action name to the PurchaseOrderHeader_Query
 * presentation object, while the three new-order buttons open a bill page and refresh this list
 * when that page reports changed data. On page ready, BuildButton turns adapter button definitions
 * into drop-down menus for print, preview, fax, their batch variants and report templates, and
 * remembers each child list in buttonGroups so one shared handler can map a clicked menu item back
 * to its adapter button. BuildMoreButton fills the extra menu from the button configuration table,
 * and both builders depend on the presentation and adapter-button objects that the base class
 * obtains through the overrides below.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.IUI;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.PM.Adapter;
using ZalveZa.PM.IEventArgs;
using ZalveZa.Presentation;
using ZalveZa.PM.Presentation;
using ZalveZa.UIBase_Perm;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.IAdapter;
using ZalveZa.PM.Controls;
using ZalveZa.Controls;

namespace ZalveZa.PM
{
    /// <summary>
    /// 此页面不需要编码人员自行编辑修改
    /// </summary>
    public partial class PurchaseOrderHeader_q : UIQuery
    {
        /// <summary>
        /// Captured in OnGetPresentationQuery; every click handler below calls into it, so those
        /// handlers assume the base class has already asked for the presentation query.
        /// </summary>
        private PurchaseOrderHeader_Query presentationQuery;
        /// <summary>
        /// Captured in OnGetAdapterButton. BuildButton reads it with no null check, while
        /// BuildMoreButton returns early when it is still null.
        /// </summary>
        private PurchaseOrderHeader_Button adapterButton;
        /// <summary>
        /// Horizontal spacing used by the toolbar reflow in panel1_SizeChanged, both between button
        /// groups and before the first group.
        /// </summary>
        private int toolbarGap = TSButtonPanel.ButtonDistance;
        /// <summary>
        /// Maps a group key such as "DirectPrint" or "PreviewContinuously" to the adapter child
        /// buttons behind that drop-down. BuildButton overwrites entries on each rebuild, and
        /// ctsmWebReportBatchPrint_Click looks the key up from the prefix of the clicked item's
        /// name.
        /// </summary>
        private Dictionary<string, List<IERPButton>> buttonGroups = new Dictionary<string, List<IERPButton>>();
        /// <summary>
        /// Filled only by the fallback name scan in BuildButton, and later passed as the action
        /// name by the matching batch-preview click handler; the two fields below work the same way
        /// for batch print and batch fax.
        /// </summary>
        private string previewContinuouslyName;
        private string printContinuouslyName;
        private string faxContinuouslyName;

        #region private method
        #region Page-Control Event

        /// <summary>
        /// Colours a row's cell red when the time left before the promised date has shrunk to the
        /// item's warning threshold. The days left are the promised date minus (bill date plus
        /// purchase periods); for example, a bill on day 0 with 5 purchase periods and a promise on
        /// day 12 leaves 7 days, which is at or below a warning of 10, so the cell turns IndianRed.
        /// </summary>
        private void grdMain_CellFormatting(object e, DataGridViewCellFormattingEventArgs o)
        {
            try
            {
                grdMain.Columns[o.ColumnIndex].Name.TrimEnd();
                #region 检查采购警告值全标红色
                // The checks run in order and short-circuit: both columns must exist, both values
                // must be non-blank (a DBNull value turns into an empty string here), and the
                // warning must be positive, so a zero or negative warning never colours anything.
                if (grdMain.Columns.Contains("ItemPurchaseWarnDay")
                    && grdMain.Columns.Contains("PromiseDate")
                    && !string.IsNullOrWhiteSpace(grdMain["ItemPurchaseWarnDay", o.RowIndex].Value.ToString())
                    && !string.IsNullOrWhiteSpace(grdMain["PromiseDate", o.RowIndex].Value.ToString())
                    && Convert.ToInt32(grdMain["ItemPurchaseWarnDay", o.RowIndex].Value) > 0)
                {
                    int warnday = Convert.ToInt32(grdMain["ItemPurchaseWarnDay", o.RowIndex].Value);
                    int purchasePeriods = 0;
                    // A blank purchase period counts as 0, so the comparison then uses the bill
                    // date itself.
                    if (!string.IsNullOrWhiteSpace(grdMain["PurchasePeriods", o.RowIndex].Value.ToString()))
                    {
                        purchasePeriods = Convert.ToInt32(grdMain["PurchasePeriods", o.RowIndex].Value);
                    }
                    // BillDate and PurchasePeriods are read without checking that the columns
                    // exist; any conversion or lookup exception falls through to DealWithError
                    // below.
                    DateTime billDate = Convert.ToDateTime(grdMain["BillDate", o.RowIndex].Value);

                    // TimeSpan.Days is the whole-day part, truncated toward zero, so a gap of 6
                    // days and 23 hours counts as 6.
                    TimeSpan Days = Convert.ToDateTime(grdMain["PromiseDate", o.RowIndex].Value) - billDate.AddDays(purchasePeriods);  //获得两个时间的具体差值
                    if (Days.Days <= warnday)
                    {
                        o.CellStyle.BackColor = Color.IndianRed;
                    }
                }
                #endregion
            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
            }
        }
        /// <summary>
        /// This handler and the sorting one below pass a fixed action name to the presentation
        /// query, which decides what the action does.
        /// </summary>
        private void btnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                this.presentationQuery.PerformAction("btnFieldShow");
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
                this.presentationQuery.PerformAction("btnTaxis");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 页面本身事件

        /// <summary>
        /// Reflows the toolbar when its width changes. If the visible groups no longer fit, it
        /// shows the two scroll buttons and moves every group so the leftmost one starts just right
        /// of the left scroll button; otherwise it hides them and moves the groups so the leftmost
        /// starts one gap from the edge.
        /// </summary>
        private void panel1_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                //获取控件原始宽度
                int nFixWidth = 0;
                // Starts high so the first visible group sets the minimum; it ends as the X
                // position of the leftmost visible group.
                int nBillWidth = 9999;
                foreach (Control ct in pnlButtonNew.Controls)
                {
                    if (!ct.Visible)
                    {
                        continue;
                    }
                    // Scroll buttons are skipped both when measuring and when moving, so their own
                    // width and position never count as toolbar content.
                    if (ct.GetType() == typeof(TSTurnButton))
                    {
                        continue;
                    }
                    // Each visible group adds its width plus one gap, and the extra gap after the
                    // loop covers the left margin, so four groups of width 100 with a gap of 3
                    // need 4*103+3 = 415 pixels.
                    nFixWidth += ct.Width + toolbarGap;
                    if (nBillWidth > ct.Location.X)
                    {
                        nBillWidth = ct.Location.X;
                    }
                }
                nFixWidth += toolbarGap;

                // When the content is wider than the panel, scrolling is switched on. The scroll
                // buttons are brought to the front so they draw over the groups they overlap.
                if (nFixWidth > pnlButtonNew.Width)
                {
                    btnTurnLeft.Visible = true;
                    btnTurnRight.Visible = true;
                    btnTurnLeft.BringToFront();
                    btnTurnRight.BringToFront();
                    // Pins the right scroll button to the right edge, since its designer position
                    // belongs to the designed panel width.
                    btnTurnRight.Location = new Point(pnlButtonNew.Width - btnTurnRight.Width, 0);
                    // For example, with a left scroll button 12 wide, a gap of 3 and the leftmost
                    // group at X 15, the shift is 12+3-15 = 0, so the groups stay put.
                    int changeX = btnTurnLeft.Width + toolbarGap - nBillWidth;
                    //将后面的菜单移动到前面

                    foreach (Control ctrl in pnlButtonNew.Controls)
                    {
                        if (ctrl.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }
                        
                        // Every non-scroll control moves by the same amount, hidden ones too, so
                        // the groups keep their spacing relative to each other.
                        ctrl.Location = new Point(ctrl.Location.X + changeX, ctrl.Location.Y);

                    }
                }
                else  //恢复
                {
                    btnTurnLeft.Visible = false;
                    btnTurnRight.Visible = false;

                    // With the same numbers, restoring gives 3-15 = -12, which brings the leftmost
                    // group back to X 3.
                    int changeX = toolbarGap - nBillWidth;
                    foreach (Control ctrl in pnlButtonNew.Controls)
                    {
                        if (ctrl.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }
                        
                        ctrl.Location = new Point(ctrl.Location.X + changeX, ctrl.Location.Y);
                    }
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Builds the report drop-downs first and then the extra menu; both need adapterButton,
        /// which the base has set by the time the page is ready.
        /// </summary>
        private void PurchaseOrderHeader_q_PageReady(object sender, UIReadyEventArgs e)
        {
            try
            {
                BuildButton();
                BuildMoreButton();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion
        #region Adapter Button Process Event

        /// <summary>
        /// Batch buttons use the item name found by the scan in BuildButton as their action name,
        /// not a fixed string.
        /// </summary>
        private void btnFaxContinuouslyNew_Click(object sender, EventArgs e)
        {
            try
            {
                this.presentationQuery.PerformAction(faxContinuouslyName);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnPrintContinuouslyNew_Click(object sender, EventArgs e)
        {
            try
            {
                this.presentationQuery.PerformAction(printContinuouslyName);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnPreviewContinuouslyNew_Click(object sender, EventArgs e)
        {
            try
            {
                this.presentationQuery.PerformAction(previewContinuouslyName);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// This handler and the two below run when the matching report has no child buttons;
        /// BuildButton attaches them in that case instead of a drop-down.
        /// </summary>
        private void btnFaxNew_Click(object sender, EventArgs e)
        {
            try
            {
                this.presentationQuery.PerformAction("DirectFax");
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
                this.presentationQuery.PerformAction("PreviewReport");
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
                this.presentationQuery.PerformAction("DirectPrint");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// These handlers each map a button to one fixed action name on the presentation query; the
        /// name strings must match what PurchaseOrderHeader_Query recognises.
        /// </summary>
        private void tsbCreateStockBill_Click(object sender, EventArgs e)
        {
            try
            {
                this.presentationQuery.PerformAction("btnCreateStockBill");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnBatchDelete_Click(object sender, EventArgs e)
        {
            try
            {
                this.presentationQuery.PerformAction("btnDelete");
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
                this.presentationQuery.PerformAction("btnApprove");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnUnApprove_Click(object sender, EventArgs e)
        {
            try
            {
                this.presentationQuery.PerformAction("btnUnApprove");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                this.presentationQuery.PerformAction("btnFilter");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Refresh runs the full query rather than a named action.
        /// </summary>
        private void tsmQuery_Click(object sender, EventArgs e)
        {
            try
            {
                this.presentationQuery.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Opens a new purchase bill page in add mode and links it back to this list. The module
        /// log comes from this page's parameters, or starts empty when the key is absent, and gets
        /// a fixed suffix for this bill type.
        /// </summary>
        private void btnNewAluPurchaseOrder_Click(object sender, EventArgs e)
        {

            string moduleLog = "";
            try
            {
                if (!this.PageParms.ContainsKey("_ModuleLog"))
                {
                    moduleLog = "";
                }
                else
                {
                    moduleLog = this.PageParms["_ModuleLog"];
                }

                moduleLog = moduleLog + "_型材采购单";
                // The permission check runs before the bill page is requested, so a failure never
                // leaves a half-opened page.
                PerformVerifyPermission.VerifyPermissionByOptCode("A7400_AddPurchaseBill");
                // Parameters after the first value are name/value pairs; this variant also sends a
                // PurchaseBillType pair, which the glass and fitting variants below leave out.
                UIBill page = (UIBill)ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] { 39003.ToString(), "_PageStatus", "_Add", "_BizObjID", "10168", "_ModuleLog", moduleLog, "PurchaseBillType", "1" });
                // When the new bill page marks its data as changed, BaseQuery_PageDataDirty reruns
                // this list's query so the new order shows up.
                page.PageDataDirty += new EventHandler(BaseQuery_PageDataDirty);
                SettingHelper.ShowPage4TabApp(page);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Works like the handler above, with its own page number, business object id and log
        /// suffix, and no bill type pair.
        /// </summary>
        private void btnNewGlassPurchaseOrder_Click(object sender, EventArgs e)
        {

            string moduleLog = "";
            try
            {
                if (!this.PageParms.ContainsKey("_ModuleLog"))
                {
                    moduleLog = "";
                }
                else
                {
                    moduleLog = this.PageParms["_ModuleLog"];
                }

                moduleLog = moduleLog + "_玻璃采购单";
                PerformVerifyPermission.VerifyPermissionByOptCode("A7400_AddPurchaseBill");
                UIBill page = (UIBill)ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] { 39004.ToString(), "_PageStatus", "_Add", "_BizObjID", "10171", "_ModuleLog", moduleLog });
                page.PageDataDirty += new EventHandler(BaseQuery_PageDataDirty);
                SettingHelper.ShowPage4TabApp(page);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Same sequence once more for the third bill type: build the log, check the shared add
        /// permission, open the page, subscribe to its dirty event.
        /// </summary>
        private void btnNewAccessPurchaseOrder_Click(object sender, EventArgs e)
        {
            string moduleLog = "";
            try
            {
                if (!this.PageParms.ContainsKey("_ModuleLog"))
                {
                    moduleLog = "";
                }
                else
                {
                    moduleLog = this.PageParms["_ModuleLog"];
                }

                moduleLog = moduleLog + "_配件采购单";
                PerformVerifyPermission.VerifyPermissionByOptCode("A7400_AddPurchaseBill"); 
                UIBill page = (UIBill)ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] { 39005.ToString(), "_PageStatus", "_Add", "_BizObjID", "10173", "_ModuleLog", moduleLog });
                page.PageDataDirty += new EventHandler(BaseQuery_PageDataDirty);
                SettingHelper.ShowPage4TabApp(page);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Called by any bill page opened from this list; it has no try/catch, so an error in the
        /// refresh surfaces at the bill page that raised the event.
        /// </summary>
        private void BaseQuery_PageDataDirty(object sender, EventArgs e)
        { 
            this.presentationQuery.PerformQuery4Refresh();
        }

        /// <summary>
        /// After a template action, ChangeLayout rebuilds the report menus, since the template set
        /// behind the drop-downs may have changed.
        /// </summary>
        private void tsmLayoutSetup_Click(object sender, EventArgs e)
        {
            try
            {
                this.presentationQuery.PerformAction("ReportTemplateConfig2");
                ChangeLayout();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsmHeadLayoutSetup_Click(object sender, EventArgs e)
        {
            try
            {
                this.presentationQuery.PerformAction("ReportTemplateConfig1");
                ChangeLayout();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsmGenReportTemp_Click(object sender, EventArgs e)
        {
            try
            {
                this.presentationQuery.PerformAction("GenReportTemp");
                ChangeLayout();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region FrameWork Process Method

        /// <summary>
        /// Only defers to the base class; the button menus are built in the PageReady handler
        /// instead.
        /// </summary>
        protected override void OnPageReady(UIReadyEventArgs args)
        {
            base.OnPageReady(args);
        }

        /// <summary>
        /// The UIQuery base is given the concrete criteria, query, button and result types here;
        /// the two overrides below cast what the base creates back to these types.
        /// </summary>
        protected override Type AdapterCriteriaType { get { return typeof(PurchaseOrderHeader_Criteria); } }
        protected override Type PresentationQueryType { get { return typeof(PurchaseOrderHeader_Query); } }
        protected override Type AdapterButtonType { get { return typeof(PurchaseOrderHeader_Button); } }
        ///创建该单据显示控制对象
        protected override ZalveZa.Presentation.PresentationQuery OnGetPresentationQuery()
        {
            // If the base returns some other type, the as cast yields null and the subscription on
            // the next line throws.
            presentationQuery = base.OnGetPresentationQuery() as PurchaseOrderHeader_Query;

            //挂接到动态业务处理事件
            presentationQuery.UIFilterReady += new UIFilterReadyEventHandler(UIFilterReady);

            return presentationQuery;
        }
        /// <summary>
        /// When the query asks for its filter, the current quick-filter criteria from the left
        /// panel are copied in, so an ordinary query also honours them.
        /// </summary>
        private void UIFilterReady(object sender, UIFilterReadyEventArgs e)
        {
            presentationQuery.SetFilterValue(criteriaControl.GetCriteria());
        }

        ///得到该单据的按钮操作对象
        protected override ZalveZa.IAdapter.IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // Caches the adapter so BuildButton and BuildMoreButton can read its button
            // definitions and configuration table.
            adapterButton = base.OnGetAdapterButton(e) as PurchaseOrderHeader_Button;
            return adapterButton;
        }
        protected override Type AdapterResultType { get { return typeof(PurchaseOrderHeader_Result); } }
        #endregion
        #region Build-in Event Process Method


        /// <summary>
        /// Any state change of a docked form is answered by asking it to close.
        /// </summary>
        private void dockableForm1_StateChanged(object sender, ZalveZa.Jalnelia.Public.Docking.IEventArgs.FormEventArgs e)
        {
            e.Form.Close();
        }

        /// <summary>
        /// The close is always cancelled, so the grid form stays inside the dock container;
        /// GetFormInfo is called before the cancel is set.
        /// </summary>
        private void dockableForm1_FormClosing(object sender, ZalveZa.Jalnelia.Public.Docking.IEventArgs.DockableFormClosingEventArgs e)
        {
            this.dockContainer.GetFormInfo(e.Form);
            e.Cancel = true;
        }

        #endregion

        #endregion

        #region override frame method
        /// <summary>
        /// 添加后初始化
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, and then the grid is moved into the dock container.
            base.OnLoad(e);

            InitDockForm();
        }

        /// <summary>
        /// 查询条件发生改变
        /// 仅仅修改传入的区域条件，其他条件不动
        /// </summary>
        /// <param name="e"></param>
        private void ctlCriterial_QueryCirterialEvent(object e, QueryCirterialEventArgs o)
        {
            // Sets the criteria passed with the event and runs the query at once, so each change
            // in the quick-filter panel refreshes the list.
            try
            {
                this.presentationQuery.SetFilterValue(o.QueryCirterial);
                this.presentationQuery.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Shows the supplier of the first selected cell's row in the left panel. A negative row
        /// index, such as a header cell, is ignored, and the cast expects the grid to be bound
        /// through a DataView.
        /// </summary>
        private void grdMain_SelectionChanged(object sender, EventArgs e)
        {
            DataRow drSelected = null;
            try
            {
                if (grdMain.SelectedCells.Count > 0)
                {
                    int rowIndex = grdMain.SelectedCells[0].RowIndex;
                    if (rowIndex >= 0)
                    {
                        drSelected = ((DataRowView)grdMain.Rows[rowIndex].DataBoundItem).Row;
                        supplierInfoControl.LoadSupplier(drSelected);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region User-defined Method
        /// <summary>
        /// 重新构造按钮菜单
        /// </summary>
        private void ChangeLayout()
        {
            // The rebuild comes first so the three main report buttons get their new Items before
            // they reset their drop-down menus.
            BuildButton();
            btnPreviewNew.ResetDropDownItem();
            btnFaxNew.ResetDropDownItem();
            btnPrintNew.ResetDropDownItem();
        }

        /// <summary>
        /// Moves the main grid into a new form without a control box and docks that form to fill
        /// the container. Adding grdMain to the new form detaches it from its previous parent,
        /// since a WinForms control has only one parent. The fixed Guid gives the docked form the
        /// same identity on every load.
        /// </summary>
        private void InitDockForm()
        {
            Form form = new Form();
            form.ControlBox = false;
            form.Controls.Add(grdMain);
            ZalveZa.Jalnelia.Public.Docking.Helpers.DockableFormInfo formInfo = dockContainer.Add(form, ZalveZa.Jalnelia.Public.Docking.Enums.zAllowedDock.Fill, new Guid("3d8466c1-e406-4e47-b744-6915afe6e003"));
            dockContainer.DockForm(formInfo, DockStyle.Fill, ZalveZa.Jalnelia.Public.Docking.Enums.zDockMode.Inner);
            // Brought to the front so the container takes the fill area ahead of the other docked
            // controls.
            dockContainer.BringToFront();
        }

        /// <summary>
        /// For each report action it looks up the adapter button by name. If the adapter lists
        /// child buttons for it, each child becomes a drop-down item named "group_text" and routed
        /// to ctsmWebReportBatchPrint_Click; if not, the toolbar button becomes a plain button that
        /// runs its own click handler. Groups whose adapter button is absent are left as the
        /// designer set them.
        /// </summary>
        private void BuildButton()
        {
            // The adapter's map from a parent button to its children; a parent missing from the
            // map means a plain button.
            Dictionary<IERPButton, List<IERPButton>> dicChildButtons = adapterButton.GetDictChildButtons;
            List<IERPButton> dic = null;
            ToolStripButton tsbtn;

            #region 直接打印 DirectPrint
            IERPButton btnDirectPrint = adapterButton.GetButtonInAll("DirectPrint");
            if (btnDirectPrint != null)
            {
                if (dicChildButtons.ContainsKey(btnDirectPrint))
                {
                    dic = dicChildButtons[btnDirectPrint];
                    // Overwriting rather than adding keeps repeated calls from ChangeLayout from
                    // throwing on a key that is already present.
                    if (buttonGroups.ContainsKey("DirectPrint"))
                    {
                        buttonGroups["DirectPrint"] = dic;
                    }
                    else
                    {
                        buttonGroups.Add("DirectPrint", dic);
                    }

                    ToolStripButton[] items = new ToolStripButton[dic.Count];
                    for (int i = 0; i < dic.Count; i++)
                    {
                        string text = dic[i].Text;
                        // The item text is the child's text, and the name carries the group key
                        // before the first underscore, which is how the shared click handler finds
                        // the child again.
                        tsbtn = new ToolStripButton(text);
                        tsbtn.Name = "DirectPrint_" + text;

                        SizeF sizef;
                        // Each item's width is set to the measured width of its text in the item's
                        // font.
                        Graphics graphics = Graphics.FromHwnd(this.Handle);
                        sizef = graphics.MeasureString(text, tsbtn.Font);
                        tsbtn.Width = (int)sizef.Width;

                        tsbtn.Click += new EventHandler(ctsmWebReportBatchPrint_Click);
                        items[i] = tsbtn;
                    }
                    btnPrintNew.Items = items;
                }
                else
                {
                    btnPrintNew.DropDown = false;
                    // Removing before adding keeps one subscription when BuildButton runs again,
                    // because an equal delegate for the same method and target is what gets
                    // removed.
                    btnPrintNew.Click -= new EventHandler(btnPrintNew_Click);
                    btnPrintNew.Click += new EventHandler(btnPrintNew_Click);
                }
            }
            #endregion

            #region 预览 PreviewReport
            // Same pattern as the print group, for preview.
            IERPButton btnPreviewReport = adapterButton.GetButtonInAll("PreviewReport");
            if (btnPreviewReport != null)
            {
                if (dicChildButtons.ContainsKey(btnPreviewReport))
                {
                    dic = dicChildButtons[btnPreviewReport];
                    if (buttonGroups.ContainsKey("PreviewReport"))
                    {
                        buttonGroups["PreviewReport"] = dic;
                    }
                    else
                    {
                        buttonGroups.Add("PreviewReport", dic);
                    }

                    ToolStripButton[] items = new ToolStripButton[dic.Count];
                    for (int i = 0; i < dic.Count; i++)
                    {
                        string text = dic[i].Text;
                        tsbtn = new ToolStripButton(text);
                        tsbtn.Name = "PreviewReport_" + text;

                        SizeF sizef;
                        Graphics graphics = Graphics.FromHwnd(this.Handle);
                        sizef = graphics.MeasureString(text, tsbtn.Font);
                        tsbtn.Width = (int)sizef.Width;

                        tsbtn.Click += new EventHandler(ctsmWebReportBatchPrint_Click);
                        items[i] = tsbtn;
                    }
                    btnPreviewNew.Items = items;
                }
                else
                {
                    btnPreviewNew.DropDown = false;
                    btnPreviewNew.Click -= new EventHandler(btnPreviewNew_Click);
                    btnPreviewNew.Click += new EventHandler(btnPreviewNew_Click);
                }
            }
            #endregion

            #region 直接传真 DirectFax
            // Same pattern again, for fax.
            IERPButton btnDirectFax = adapterButton.GetButtonInAll("DirectFax");
            if (btnDirectFax != null)
            {
                if (dicChildButtons.ContainsKey(btnDirectFax))
                {
                    dic = dicChildButtons[btnDirectFax];
                    if (buttonGroups.ContainsKey("DirectFax"))
                    {
                        buttonGroups["DirectFax"] = dic;
                    }
                    else
                    {
                        buttonGroups.Add("DirectFax", dic);
                    }

                    ToolStripButton[] items = new ToolStripButton[dic.Count];
                    for (int i = 0; i < dic.Count; i++)
                    {
                        string text = dic[i].Text;
                        tsbtn = new ToolStripButton(text);
                        tsbtn.Name = "DirectFax_" + text;

                        SizeF sizef;
                        Graphics graphics = Graphics.FromHwnd(this.Handle);
                        sizef = graphics.MeasureString(text, tsbtn.Font);
                        tsbtn.Width = (int)sizef.Width;

                        tsbtn.Click += new EventHandler(ctsmWebReportBatchPrint_Click);
                        items[i] = tsbtn;
                    }
                    btnFaxNew.Items = items;
                }
                else
                {
                    btnFaxNew.DropDown = false;
                    btnFaxNew.Click -= new EventHandler(btnFaxNew_Click);
                    btnFaxNew.Click += new EventHandler(btnFaxNew_Click);
                }
            }
            #endregion

            #region 批量预览 btnPreviewContinuously
            // If no button has the exact name, the first command-strip item whose name contains
            // the text is used, and its full name is stored for the batch click handler.
            IERPButton btnPreviewBatchPrint = adapterButton.GetButtonInAll("PreviewContinuously");
            if (btnPreviewBatchPrint == null)
            {
                foreach (ToolStripItem item in adapterButton.tsCommand.Items)
                {
                    if (item.Name.Contains("PreviewContinuously"))
                    {
                        // The as cast gives null when that item does not implement IERPButton, and
                        // the group is then skipped by the null check below.
                        btnPreviewBatchPrint = item as IERPButton;
                        previewContinuouslyName = item.Name;
                        break;
                    }
                }
            }
            if (btnPreviewBatchPrint != null)
            {
                if (dicChildButtons.ContainsKey(btnPreviewBatchPrint))
                {
                    dic = dicChildButtons[btnPreviewBatchPrint];
                    if (buttonGroups.ContainsKey("PreviewContinuously"))
                    {
                        buttonGroups["PreviewContinuously"] = dic;
                    }
                    else
                    {
                        buttonGroups.Add("PreviewContinuously", dic);
                    }

                    ToolStripButton[] items = new ToolStripButton[dic.Count];
                    for (int i = 0; i < dic.Count; i++)
                    {
                        string text = dic[i].Text;
                        tsbtn = new ToolStripButton(text);
                        tsbtn.Name = "PreviewContinuously_" + text;

                        SizeF sizef;
                        Graphics graphics = Graphics.FromHwnd(this.Handle);
                        sizef = graphics.MeasureString(text, tsbtn.Font);
                        tsbtn.Width = (int)sizef.Width;

                        tsbtn.Click += new EventHandler(ctsmWebReportBatchPrint_Click);
                        items[i] = tsbtn;
                    }
                    btnPreviewContinuouslyNew.Items = items;
                }
                else
                {
                    btnPreviewContinuouslyNew.DropDown = false;
                    btnPreviewContinuouslyNew.Click -= new EventHandler(btnPreviewContinuouslyNew_Click);
                    btnPreviewContinuouslyNew.Click += new EventHandler(btnPreviewContinuouslyNew_Click);
                }
            }
            #endregion

            #region 批量打印 btnPrintContinuously
            // Same lookup and fallback for batch print; the found item name goes to
            // printContinuouslyName.
            IERPButton btnBatchPrint = adapterButton.GetButtonInAll("PrintContinuously");
            if (btnBatchPrint == null)
            {
                foreach (ToolStripItem item in adapterButton.tsCommand.Items)
                {
                    if (item.Name.Contains("PrintContinuously"))
                    {
                        btnBatchPrint = item as IERPButton;
                        printContinuouslyName = item.Name;
                        break;
                    }
                }
            }
            if (btnBatchPrint != null)
            {
                if (dicChildButtons.ContainsKey(btnBatchPrint))
                {
                    dic = dicChildButtons[btnBatchPrint];
                    if (buttonGroups.ContainsKey("PrintContinuously"))
                    {
                        buttonGroups["PrintContinuously"] = dic;
                    }
                    else
                    {
                        buttonGroups.Add("PrintContinuously", dic);
                    }

                    ToolStripButton[] items = new ToolStripButton[dic.Count];
                    for (int i = 0; i < dic.Count; i++)
                    {
                        string text = dic[i].Text;
                        tsbtn = new ToolStripButton(text);
                        tsbtn.Name = "PrintContinuously_" + text;

                        SizeF sizef;
                        Graphics graphics = Graphics.FromHwnd(this.Handle);
                        sizef = graphics.MeasureString(text, tsbtn.Font);
                        tsbtn.Width = (int)sizef.Width;

                        tsbtn.Click += new EventHandler(ctsmWebReportBatchPrint_Click);
                        items[i] = tsbtn;
                    }
                    btnPrintContinuouslyNew.Items = items;
                }
                else
                {
                    btnPrintContinuouslyNew.DropDown = false;
                    btnPrintContinuouslyNew.Click -= new EventHandler(btnPrintContinuouslyNew_Click);
                    btnPrintContinuouslyNew.Click += new EventHandler(btnPrintContinuouslyNew_Click);
                }
            }
            #endregion

            #region 传真批量打印 btnFaxContinuously
            // Same lookup and fallback for batch fax; the found item name goes to
            // faxContinuouslyName.
            IERPButton btnFaxContinuously = adapterButton.GetButtonInAll("FaxContinuously");
            if (btnFaxContinuously == null)
            {
                foreach (ToolStripItem item in adapterButton.tsCommand.Items)
                {
                    if (item.Name.Contains("FaxContinuously"))
                    {
                        btnFaxContinuously = item as IERPButton;
                        faxContinuouslyName = item.Name;
                        break;
                    }
                }
            }
            if (btnFaxContinuously != null)
            {
                if (dicChildButtons.ContainsKey(btnFaxContinuously))
                {
                    dic = dicChildButtons[btnFaxContinuously];
                    if (buttonGroups.ContainsKey("FaxContinuously"))
                    {
                        buttonGroups["FaxContinuously"] = dic;
                    }
                    else
                    {
                        buttonGroups.Add("FaxContinuously", dic);
                    }

                    ToolStripButton[] items = new ToolStripButton[dic.Count];
                    for (int i = 0; i < dic.Count; i++)
                    {
                        string text = dic[i].Text;
                        tsbtn = new ToolStripButton(text);
                        tsbtn.Name = "FaxContinuously_" + text;

                        SizeF sizef;
                        Graphics graphics = Graphics.FromHwnd(this.Handle);
                        sizef = graphics.MeasureString(text, tsbtn.Font);
                        tsbtn.Width = (int)sizef.Width;

                        tsbtn.Click += new EventHandler(ctsmWebReportBatchPrint_Click);
                        items[i] = tsbtn;
                    }
                    btnFaxContinuouslyNew.Items = items;
                }
                else
                {
                    btnFaxContinuouslyNew.DropDown = false;
                    btnFaxContinuouslyNew.Click -= new EventHandler(btnFaxContinuouslyNew_Click);
                    btnFaxContinuouslyNew.Click += new EventHandler(btnFaxContinuouslyNew_Click);
                }
            }
            #endregion

            #region 生成报表模板 btnGenReportTemp
            // Template generation is handled only when the button exists and has children, and the
            // menu is rebuilt only when there is at least one child.
            IERPButton btnbtnGenReportTemp = adapterButton.GetButtonInAll("GenReportTemp");
            if (btnbtnGenReportTemp != null && dicChildButtons.ContainsKey(btnbtnGenReportTemp))
            {
                dic = dicChildButtons[btnbtnGenReportTemp];
                if (buttonGroups.ContainsKey("GenReportTemp"))
                {
                    buttonGroups["GenReportTemp"] = dic;
                }
                else
                {
                    buttonGroups.Add("GenReportTemp", dic);
                }

                if (dic.Count > 0)
                {
                    // Clears the flat item list set in the designer, which held the three template
                    // buttons directly, before the nested collection is assigned below.
                    btnReportConfigNew.Items = null;

                    // One sub-menu gathers the template-generation children; its items use the
                    // same "group_text" naming as the other groups.
                    ERPToolStripDropDownButton ddbGenReportTemp = new ERPToolStripDropDownButton();
                    ddbGenReportTemp.Name = "erpTSDDBGenReportTemp";
                    ddbGenReportTemp.Size = new Size(23, 23);
                    ddbGenReportTemp.Text = "";

                    for (int i = 0; i < dic.Count; i++)
                    {
                        string text = dic[i].Text;
                        tsbtn = new ToolStripButton(text);
                        tsbtn.Name = "GenReportTemp_" + text;

                        SizeF sizef;
                        Graphics graphics = Graphics.FromHwnd(this.Handle);
                        sizef = graphics.MeasureString(text, tsbtn.Font);
                        tsbtn.Width = (int)sizef.Width;

                        tsbtn.Click += new EventHandler(ctsmWebReportBatchPrint_Click);
                        ddbGenReportTemp.DropDownItems.Add(tsbtn);
                    }

                    // The menu ends up with exactly three entries: the generation sub-menu and the
                    // two layout configuration buttons.
                    ToolStripItem[] items = new ToolStripItem[3];
                    items[0] = ddbGenReportTemp;
                    items[1] = this.tsbtnReportTemplateConfig1;
                    items[2] = this.tsbtnReportTemplateConfig2;

                    // The collection is owned by a new, otherwise unused ToolStrip.
                    btnReportConfigNew.ItemCollection = new ToolStripItemCollection(new ToolStrip(), items);
                }
            }
            #endregion
        }

        /// <summary>
        /// Fills the extra menu from the adapter's button configuration rows whose parent is
        /// btnMoreNew. Rows with a null or zero Visible value are dropped, as are those whose text
        /// matches the single-backslash pattern. When no row is left the extra group is hidden, and
        /// the toolbar reflow skips hidden groups when measuring.
        /// </summary>
        private void BuildMoreButton()
        {
            if (this.adapterButton == null)
            {
                return;
            }

            DataView dv = this.adapterButton.ButtonConfigTable.DefaultView;
            string strfilter;
            strfilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\' and MTButtonParent = 'btnMoreNew'";
            // The filter is set on the table's DefaultView and stays there after this method
            // returns.
            dv.RowFilter = strfilter;

            // ToTable copies only the rows that pass the filter, so the loop below sees just those
            // rows.
            DataTable dt = dv.ToTable();
            if (dt.Rows.Count <= 0)
            {
                this.pnlMore.Visible = false;
                return;
            }

            ToolStripButton[] tsstrip = new ToolStripButton[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string text = dr["MTButtonText"].ToString().TrimEnd();
                string action = dr["MTButtonAction"].ToString().TrimEnd();
                ToolStripButton tsbtn = new ToolStripButton(text);

                SizeF sizef;
                Graphics graphics = Graphics.FromHwnd(this.Handle);
                sizef = graphics.MeasureString(text, tsbtn.Font);
                tsbtn.Width = (int)sizef.Width;

                // The "Button_" prefix is exactly seven characters, which tsmMoreButton_Click
                // strips to recover the action.
                tsbtn.Name = "Button_" + action;
                tsbtn.Click += new EventHandler(tsmMoreButton_Click);
                tsstrip[i] = tsbtn;
            }
            this.pnlMore.Visible = true;
            btnMoreNew.Items = tsstrip;
        }

        private void tsmMoreButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Drops the first seven characters, so an item named "Button_Export" runs the
                // action "Export".
                string buttonName = (string)(sender as ToolStripButton).Name.Substring(7);

                this.presentationQuery.PerformAction(buttonName);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #region Events of report buttons


        /// <summary>
        /// Shared handler for every generated report item. It splits the item name at its first
        /// underscore into group key and child text, then clicks the first child in that group
        /// whose text matches; for example, "DirectPrint_A4" clicks the child of the DirectPrint
        /// group whose text is "A4". Names without an underscore, unknown groups and unmatched text
        /// do nothing.
        /// </summary>
        private void ctsmWebReportBatchPrint_Click(object sender, EventArgs e)
        {
            try
            {
                string name = (sender as ToolStripButton).Name as string;
                int index = name.IndexOf("_");
                if (index >= 0)
                {
                    // Splitting at the first underscore works even when the child text itself
                    // contains underscores, because none of the group keys do.
                    string para = name.Substring(0, index);
                    string checkedName = name.Substring(index + 1);

                    if (buttonGroups.ContainsKey(para))
                    {
                        foreach (IERPButton ierpbutton in buttonGroups[para])
                        {
                            if (ierpbutton.Text == checkedName)
                            {
                                ierpbutton.PerformClick();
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
        #endregion
    }
}
