/*
 * A stock-bill page that lays out a toolbar of item buttons, a docking container and a left-side
 * item page, and wires all of their events in the constructor. The constructor hides toolbar
 * panels and slides the remaining ones left, according to the simple-bill and purchase-manager
 * permission flags, so final panel positions depend on which flags are set. The button handlers
 * read the selected item type and selected rows from fFromMain. They then either pass a built
 * DataTable to ExecuteProgress.ExecuteNewLog or open a general bill sheet through
 * BillGeneralProcess. Exceptions in the handlers are caught and shown as error messages instead of
 * escaping the event.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.Controls;
using ZalveZa.Jalnelia.Public.Docking;
using ZalveZa.Jalnelia.Public.Docking.Helpers;
using ZalveZa.IM.Base;
using ZalveZa.IM.Enums;
using ZalveZa.IM.IEventArgs;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;

namespace ZalveZa.IM
{
    public partial class IMStockBillManager_q : UIPageBase
    {
        private frmRightOutStock fFromOut;
        private frmRightInTransit fFromIntransit;
        /// <summary>
        /// Supplies the selected item type and the selected rows that the toolbar handlers act on.
        /// </summary>
        private frmStockMain fFromMain;
        private frmRightInStock fFromIn;
        /// <summary>
        /// 当前布局
        /// </summary>
        DockStateSerializer layout;
        /// <summary>
        /// 页签多点时 右侧按钮偏移量
        /// </summary>
        private int ModuleBtnOffset;

        /// <summary>
        /// Set to an empty string in the constructor, together with the next two fields, so none of
        /// them starts out null.
        /// </summary>
        private string configKeyPath;

        private string Oldtabname;

        private string StockPageState;

        private string StockBatchNo;

        ///  <summary>
        ///  是否物料盘点时材料和玻璃校验库存
        ///  </summary>
        private bool issStockCheck;

        TSDataGridViewExt _dataGridView;
        int _rowIndex;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Left-side page whose item-type, display-type and per-config-control events are all
        /// subscribed in the constructor.
        /// </summary>
        private IMStockBillManagerLeftPage IMStockBillLeftPage1;

        /// <summary>
        /// Dock host for the child forms; the constructor binds the layout serializer, the preview
        /// renderer and the close events to it.
        /// </summary>
        private DockContainer stockDockContainer;

        /// <summary>
        /// Holds the module buttons; it is re-laid out on resize only when simple-bill mode is off.
        /// </summary>
        private System.Windows.Forms.Panel pnlItemList;

        /// <summary>
        /// Scroll arrow, shown with btnRollRight only when the visible buttons are wider than
        /// pnlItemList; the resize layout always skips TSTurnButton controls.
        /// </summary>
        private ZalveZa.Controls.TSTurnButton btnRollLeft;

        private ZalveZa.Controls.TSButtonPanel pnlInStandardButton;

        private ZalveZa.Controls.TSButtonPanel pnlWeightUnit;

        private ZalveZa.Controls.TSImageButtonNew tsbnOpenClientCalKernel;

        private ZalveZa.Controls.TSButtonPanel pnlWindManagement;

        private ZalveZa.Controls.TSImageButtonNew tsbnCreateMaterial;

        private System.Windows.Forms.Panel panelButton;

        private ZalveZa.Controls.TSImageButtonNew tsbnCreateGlass;

        private ZalveZa.Controls.TSImageButtonNew tsbnCreateFittings;

        private ZalveZa.Controls.TSImageButtonNew tsbnOpenWebCalKernel;

        private ZalveZa.Controls.TSButtonPanel pnlInStockButton;

        private ZalveZa.Controls.TSImageButtonNew tsbnNewNo;

        private ZalveZa.Controls.TSButtonPanel pnlGroupButton;

        private ZalveZa.Controls.TSImageButtonNew tsbnGroupSheet;

        private ZalveZa.Controls.TSButtonPanel pnlStorageButton;

        private ZalveZa.Controls.TSImageButtonNew tsbnInStock;

        private ZalveZa.Controls.TSImageButtonNew tsbnInWash;

        private ZalveZa.Controls.TSImageButtonNew tsbnOutStock;

        private ZalveZa.Controls.TSButtonPanel pnlTrafficButton;

        private ZalveZa.Controls.TSImageButtonNew tsbnIn;

        private ZalveZa.Controls.TSImageButtonNew tsbnOut;

        private ZalveZa.Controls.TSImageButtonNew tsbnOutIn;

        private ZalveZa.Controls.TSImageButtonNew tsbnAllocation;

        private ZalveZa.Controls.TSImageButtonNew tsbnOutStockForOne;

        private ZalveZa.Controls.TSTurnButton btnRollRight;

        private ZalveZa.Controls.TSImageButtonNew tsbnExportBillDetail;

        private ZalveZa.Controls.TSImageButtonNew tsbnMakeBill;

        private ZalveZa.Controls.TSImageButtonNew tsbnPreAccountant;

        private ZalveZa.Controls.TSImageButtonNew tsbnMaterilStatus;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IMStockBillManager_q()
        {
            // Must run first, because every later statement reads or changes designer-created
            // controls.
            InitializeComponent();
            // Gap in pixels placed before each counted button and once at the end by
            // pnlItemList_SizeChanged.
            ModuleBtnOffset = 3;
            configKeyPath = "";
            Oldtabname = "";
            StockPageState = "";
            StockBatchNo = "";
            PaneLines(this);
            DockActive();
            tsbnOpenClientCalKernel.Click += new System.EventHandler(OpenClientCalKernelClick);
            tsbnCreateGlass.Click += new System.EventHandler(CreateGlassClick);
            tsbnCreateFittings.Click += new System.EventHandler(CreateFittingsClick);
            tsbnOpenWebCalKernel.Click += new System.EventHandler(OpenWebCalKernelClick);
            tsbnNewNo.Click += new System.EventHandler(NewNoClick);
            // Simple-bill mode hides the stock, accounting, grouping and export buttons and moves
            // the later panels left by the widths that were hidden.
            if (ApplicationPermission.App_SimpleBill)
            {
                this.Text = "";
                tsbnNewNo.Visible = false;
                pnlInStockButton.Visible = false;
                tsbnOpenClientCalKernel.Text = "";
                tsbnPreAccountant.Visible = false;
                tsbnInWash.Visible = false;
                tsbnOutStock.Visible = false;
                tsbnInStock.Visible = false;
                tsbnOutIn.Visible = false;
                tsbnOutStockForOne.Visible = false;
                pnlStorageButton.Visible = false;
                tsbnGroupSheet.Visible = false;
                tsbnExportBillDetail.Visible = false;
                tsbnCreateGlass.Text = "";
                btnRollLeft.Visible = false;
                btnRollRight.Visible = false;
                // pnlWeightUnit loses tsbnOpenClientCalKernel.Width of its own width and moves
                // left by pnlInStockButton.Width.
                pnlWeightUnit.Size = new Size(pnlWeightUnit.Width - tsbnOpenClientCalKernel.Width, pnlWeightUnit.Height);
                pnlWeightUnit.Location = new Point(pnlWeightUnit.Location.X - pnlInStockButton.Width, pnlWeightUnit.Location.Y);
                pnlGroupButton.Size = new Size(pnlGroupButton.Width - (tsbnGroupSheet.Width + tsbnExportBillDetail.Width), pnlGroupButton.Height);
                // pnlGroupButton moves left by pnlInStockButton.Width plus
                // tsbnPreAccountant.Width; for example 200 + 60 gives 260 px.
                pnlGroupButton.Location = new Point(pnlGroupButton.Location.X - (pnlInStockButton.Width + tsbnPreAccountant.Width), pnlGroupButton.Location.Y);
                // These three panels move left by the same total of four widths; with widths 200,
                // 60, 60 and 60 that is 380 px.
                pnlInStandardButton.Location = new Point(pnlInStandardButton.Location.X - (pnlInStockButton.Width + tsbnPreAccountant.Width + tsbnGroupSheet.Width + tsbnExportBillDetail.Width), pnlInStandardButton.Location.Y);
                pnlTrafficButton.Location = new Point(pnlTrafficButton.Location.X - (pnlInStockButton.Width + tsbnPreAccountant.Width + tsbnGroupSheet.Width + tsbnExportBillDetail.Width), pnlTrafficButton.Location.Y);
                pnlStorageButton.Location = new Point(pnlStorageButton.Location.X - (pnlInStockButton.Width + tsbnPreAccountant.Width + tsbnGroupSheet.Width + tsbnExportBillDetail.Width), pnlStorageButton.Location.Y);
                // Puts the left page into its simple-bill mode so it matches the reduced toolbar.
                IMStockBillLeftPage1.PageMode = IMPageParam.SimpleBillPageMode;
            }
            tsbnPreAccountant.Click += new System.EventHandler(PreAccountantClick);
            tsbnGroupSheet.Click += new System.EventHandler(GroupSheetClick);
            tsbnExportBillDetail.Click += new System.EventHandler(ExportBillDetailClick);
            tsbnInWash.Click += new System.EventHandler(InWashClick);
            tsbnOutStock.Click += new System.EventHandler(OutStockClick);
            // The handler names differ from the button names: tsbnInStock opens the in/out
            // statistics sheet, tsbnOutIn opens the fiscal period sheet, and tsbnAllocation runs
            // the profile material setup.
            tsbnInStock.Click += new System.EventHandler(tsbnInOutStatistics_Click);
            tsbnIn.Click += new System.EventHandler(InClick);
            tsbnOut.Click += new System.EventHandler(OutClick);
            tsbnOutIn.Click += new System.EventHandler(OpenAccountantProcess);
            tsbnAllocation.Click += new System.EventHandler(tsbnCreateMaterialClick);
            tsbnOutStockForOne.Click += new System.EventHandler(OutStockForOneClick);
            // Simple-bill mode has already hidden both roll buttons, and it gets no resize
            // handler, so its button row is never shifted.
            if (!ApplicationPermission.App_SimpleBill)
            {
                pnlItemList.SizeChanged += new System.EventHandler(pnlItemList_SizeChanged);
            }
            // The serializer is created after InitializeComponent so that it binds to the real
            // dock container.
            layout = new DockStateSerializer(stockDockContainer);
            stockDockContainer.PreviewRenderer = new CustomPreviewRenderer();
            stockDockContainer.FormClosing += new System.EventHandler<ZalveZa.Jalnelia.Public.Docking.IEventArgs.DockableFormClosingEventArgs>(showFormClosing);
            stockDockContainer.FormClosed += new System.EventHandler<ZalveZa.Jalnelia.Public.Docking.IEventArgs.FormEventArgs>(showFormClosed);
            this.Load += new System.EventHandler(PageLoad);
            // Changes of item type and display type on the left page drive which panel and display
            // this page shows.
            IMStockBillLeftPage1.ItemTypeSelectionChanged += new ItemTypeSelectionHandler(DisplayPanelByItemType);
            IMStockBillLeftPage1.DisplayTypeChanged += new DisplayTypeChangedHandler(MaterialDisplayTypeChanged);
            IMStockBillLeftPage1.ctlFittingConfig.NewItemClick += new System.EventHandler(OpenNewFittings);
            IMStockBillLeftPage1.ctlGlassConfig.NewItemClick += new System.EventHandler(OpenNewGlass);
            IMStockBillLeftPage1.ctlMeterialConfig.NewItemClick += new System.EventHandler(OpenNewMeterial);
            IMStockBillLeftPage1.ctlFittingConfig.EditItemClick += new System.EventHandler(EditFittings);
            IMStockBillLeftPage1.ctlGlassConfig.EditItemClick += new System.EventHandler(EditGlass);
            IMStockBillLeftPage1.ctlMeterialConfig.EditItemClick += new System.EventHandler(EditMeterial);
            // The material, glass and fitting config controls each send ItemChanged, ItemSaved,
            // ItemDeleted and ItemRefreshed to the same four handlers.
            IMStockBillLeftPage1.ctlMeterialConfig.ItemChanged += new System.EventHandler(ConfigItemChanged);
            IMStockBillLeftPage1.ctlMeterialConfig.ItemSaved += new System.EventHandler(ConfigItemSaved);
            IMStockBillLeftPage1.ctlMeterialConfig.ItemDeleted += new System.EventHandler(ConfigItemDeleted);
            IMStockBillLeftPage1.ctlMeterialConfig.ItemRefreshed += new System.EventHandler(ConfigItemRefreshed);
            IMStockBillLeftPage1.ctlGlassConfig.ItemChanged += new System.EventHandler(ConfigItemChanged);
            IMStockBillLeftPage1.ctlGlassConfig.ItemSaved += new System.EventHandler(ConfigItemSaved);
            IMStockBillLeftPage1.ctlGlassConfig.ItemDeleted += new System.EventHandler(ConfigItemDeleted);
            IMStockBillLeftPage1.ctlGlassConfig.ItemRefreshed += new System.EventHandler(ConfigItemRefreshed);
            IMStockBillLeftPage1.ctlFittingConfig.ItemChanged += new System.EventHandler(ConfigItemChanged);
            IMStockBillLeftPage1.ctlFittingConfig.ItemSaved += new System.EventHandler(ConfigItemSaved);
            IMStockBillLeftPage1.ctlFittingConfig.ItemDeleted += new System.EventHandler(ConfigItemDeleted);
            IMStockBillLeftPage1.ctlFittingConfig.ItemRefreshed += new System.EventHandler(ConfigItemRefreshed);
            // Without purchase-manager permission, pnlInStockButton is hidden and five panels
            // slide left by its width. If simple-bill mode is also on, this shift is added to the
            // earlier one.
            if (!ApplicationPermission.App_PurchaseManager)
            {
                pnlInStockButton.Visible = false;
                pnlWeightUnit.Location = new Point(pnlWeightUnit.Location.X - pnlInStockButton.Width, pnlWeightUnit.Location.Y);
                pnlGroupButton.Location = new Point(pnlGroupButton.Location.X - pnlInStockButton.Width, pnlGroupButton.Location.Y);
                pnlInStandardButton.Location = new Point(pnlInStandardButton.Location.X - pnlInStockButton.Width, pnlInStandardButton.Location.Y);
                pnlTrafficButton.Location = new Point(pnlTrafficButton.Location.X - pnlInStockButton.Width, pnlTrafficButton.Location.Y);
                pnlStorageButton.Location = new Point(pnlStorageButton.Location.X - pnlInStockButton.Width, pnlStorageButton.Location.Y);
            }
            // Reads the IMMeterialStockCheck setting into issStockCheck by reference.
            ZalveZa.AppConfig.Settings.GetConfigValue("IMMeterialStockCheck", ref issStockCheck);
        }

        /// <summary>
        /// Builds one DataTable row per selected profile item, asks the user to confirm with the
        /// row count, and then hands the table to ExecuteProgress.ExecuteNewLog together with a
        /// one-row field/caption map. It works only for the material (profile) item type and needs
        /// at least one selected row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsbnCreateMaterialClick(object sender, EventArgs e)
        {
            DataView dvReturnView = null;
            DataSet returnData = null; // 返回参数DataSet
            try
            {
                // Glass and fitting selections are rejected with a message before any table is
                // built.
                if (fFromMain.SelectedItemType != ItemButtonType.MeterialItem)
                {
                    ShowErrMessage("只操作型材，其他物料无需进行物料设置");
                    return;
                }
                SelectionItemInfoArgs selItems;
                fFromMain.GetSelectedItems(out selItems);
                //选中物料行小于1,不进行物件数据导出
                if (selItems.LstItemInfo.Count < 1)
                {
                    ShowErrMessage("请选择有效物料行！");
                    return;
                }
                // The column set is fixed, but only ItemNCodeID, ItemAttrib1, ItemAttrib4 to 6,
                // SaftyStorage and SndSaftyStorage get values; every other column is set to
                // DBNull.
                var dt = new System.Data.DataTable();
                //从单据明细取所需字段数据
                dt.Columns.Add("ItemNCodeID", typeof(Int64));
                dt.Columns.Add("ItemAttrib1", typeof(Decimal));
                dt.Columns.Add("ItemAttrib2", typeof(Decimal));
                dt.Columns.Add("ItemAttrib3", typeof(Decimal));
                dt.Columns.Add("ItemAttrib4", typeof(String));
                dt.Columns.Add("ItemAttrib5", typeof(String));
                dt.Columns.Add("ItemAttrib6", typeof(String));
                dt.Columns.Add("LowStorage", typeof(Decimal));
                dt.Columns.Add("HightStorage", typeof(Decimal));
                dt.Columns.Add("SaftyStorage", typeof(Decimal));
                dt.Columns.Add("SndUOMRate", typeof(Decimal));
                dt.Columns.Add("IsLockRate", typeof(Boolean));
                dt.Columns.Add("SndLowStorage", typeof(Decimal));
                dt.Columns.Add("SndHightStorage", typeof(Decimal));
                dt.Columns.Add("SndSaftyStorage", typeof(Decimal));
                dt.Columns.Add("ColorChargeAmount", typeof(Decimal));
                dt.Columns.Add("SafetyFactor", typeof(Decimal));
                dt.Columns.Add("CargoPosition", typeof(String));
                dt.Columns.Add("PurchasePrice", typeof(Decimal));
                foreach (var it in selItems.LstItemInfo)
                {
                    var dr = dt.NewRow();
                    dr["ItemNCodeID"] = Convert.ToInt64(it.NCodeID);
                    // An empty ItemAttrib1 becomes 0, so "" gives 0m and "12.5" gives 12.5m; a
                    // non-numeric text throws, and the catch below shows that error.
                    dr["ItemAttrib1"] = Convert.ToDecimal(it.ItemAttrib1 == "" ? "0" : it.ItemAttrib1);
                    dr["ItemAttrib2"] = DBNull.Value;
                    dr["ItemAttrib3"] = DBNull.Value;
                    dr["ItemAttrib4"] = it.ItemAttrib4;
                    dr["ItemAttrib5"] = it.ItemAttrib5;
                    dr["ItemAttrib6"] = it.ItemAttrib6;
                    dr["LowStorage"] = DBNull.Value;
                    dr["HightStorage"] = DBNull.Value;
                    dr["SaftyStorage"] = (object)it.SaftyStorage;
                    dr["SndUOMRate"] = DBNull.Value;
                    dr["IsLockRate"] = DBNull.Value;
                    dr["SndLowStorage"] = DBNull.Value;
                    dr["SndHightStorage"] = DBNull.Value;
                    dr["SndSaftyStorage"] = (object)it.SndSaftyStorage;
                    dr["ColorChargeAmount"] = DBNull.Value;
                    dr["SafetyFactor"] = DBNull.Value;
                    dr["CargoPosition"] = DBNull.Value;
                    dr["PurchasePrice"] = DBNull.Value;
                    dt.Rows.Add(dr);
                    // Called after each Add, so every row is already in the Unchanged state when
                    // the table reaches ExecuteNewLog.
                    dt.AcceptChanges();
                }
                //提示是否确认生成
                if (MessageDxUtil.ShowAsk(string.Concat("已选择行", dt.Rows.Count, "行型材，是否继续？")) == DialogResult.No) return;
                var cador = "供应链";
                var menuId = "仓库管理_生成型材物料设置";
                var attr6 = "ItemNCodeID";
                var innerMutualName = "ItemNCodeID";
                // Field map with a single row that gives ItemNCodeID its display caption.
                var func = new System.Data.DataTable();
                func.Columns.Add("FieldName", typeof(string));
                func.Columns.Add("FieldCaption", typeof(string));
                var exp = func.NewRow();
                exp["FieldName"] = "ItemNCodeID";
                exp["FieldCaption"] = "物料编码";
                func.Rows.Add(exp);
                // returnData and dvReturnView are filled by reference, but this method does not
                // read them afterwards.
                ExecuteProgress.ExecuteNewLog(10145, 1016003, dt, "", "", cador, menuId, attr6, func, innerMutualName, ref returnData, ref dvReturnView);
            }
            catch (Exception ex)
            {
                ShowErrMessage(UIUtil.GetExceptionErrorMessage(ex));
            }
        }

        /// <summary>
        /// Packs the non-TSTurnButton controls of pnlItemList against the left edge, and shows the
        /// roll buttons when they do not fit. The width is the sum of each visible counted
        /// control's width plus ModuleBtnOffset, plus one final gap. For example, three 100 px
        /// buttons give 3 × 103 + 3 = 312 px, which overflows a 300 px panel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void pnlItemList_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                int totalWidth = 0;
                // Start value for the leftmost X; if no counted control is visible it stays 9999,
                // and the shift applied further down becomes 3 − 9999.
                int minX = 9999;
                foreach (Control ctl in pnlItemList.Controls)
                {
                    if (!ctl.Visible) continue;
                    // The test compares exact types, so only TSTurnButton itself is skipped, not
                    // types derived from it.
                    if (ctl.GetType() == typeof(ZalveZa.Controls.TSTurnButton)) continue;
                    totalWidth += ctl.Width + ModuleBtnOffset;
                    int x = ctl.Location.X;
                    if (minX > x) minX = x;
                }
                totalWidth += ModuleBtnOffset;
                // In the overflow case the right arrow is pinned to the right edge, and the
                // content starts just after the left arrow plus one gap.
                if (totalWidth > pnlItemList.Width)
                {
                    btnRollLeft.Visible = true;
                    btnRollRight.Visible = true;
                    btnRollLeft.BringToFront();
                    btnRollRight.BringToFront();
                    btnRollRight.Location = new Point(pnlItemList.Width - btnRollRight.Width, 0);
                    // With a 20 px left arrow and minX of 50, the offset is 20 + 3 − 50 = −27,
                    // which moves the leftmost counted button to x = 23.
                    int offset = btnRollLeft.Width + ModuleBtnOffset - minX;
                    // This loop and the one below also move hidden controls, so they keep their
                    // position relative to the visible ones.
                    foreach (Control control in pnlItemList.Controls)
                    {
                        if (control.GetType() == typeof(ZalveZa.Controls.TSTurnButton)) continue;
                        control.Location = new Point(control.Location.X + offset, control.Location.Y);
                    }
                    return;
                }
                btnRollLeft.Visible = false;
                btnRollRight.Visible = false;
                // With no overflow the leftmost counted button goes to x = ModuleBtnOffset; for
                // example, minX 26 gives a shift of −23.
                int shift = ModuleBtnOffset - minX;
                foreach (Control control in pnlItemList.Controls)
                {
                    if (control.GetType() == typeof(ZalveZa.Controls.TSTurnButton)) continue;
                    control.Location = new Point(control.Location.X + shift, control.Location.Y);
                }
            }
            catch (System.Exception ex)
            {
                ShowErrMessage(UIUtil.GetExceptionErrorMessage(ex));
            }

        }

        /// <summary>
        /// Logs the action and then opens general bill sheet 38009, filtered by the item type that
        /// fFromMain has selected. Material, glass and fitting each set their own item-type and
        /// NCode class filters and append a type to the module log text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsbnInOutStatistics_Click(object sender, EventArgs e)
        {
            try
            {
                LogService.Write(GetLogDefaultOption("A7300_InOutStockCollection"));

                string optr = "供应链_仓库管理";

                string ncodeFilter = "";

                string itemTypeFilter = "";

                // Any other item type leaves both filters empty and keeps the module log text
                // without an appended type.
                switch (fFromMain.SelectedItemType)
                {
                    case ItemButtonType.MeterialItem:
                        optr = (string)IMPageParam.GetAppendTypeByTag(optr, "");
                        itemTypeFilter = "1";
                        ncodeFilter = "2061";
                        break;
                    case ItemButtonType.GlassItem:
                        optr = (string)IMPageParam.GetAppendTypeByTag(optr, "");
                        itemTypeFilter = "2";
                        ncodeFilter = "2068";
                        break;
                    case ItemButtonType.FittingsItem:
                        optr = (string)IMPageParam.GetAppendTypeByTag(optr, "");
                        itemTypeFilter = "3";
                        ncodeFilter = "2067";
                        break;
                }

                // The first element is the sheet number; the remaining elements alternate as
                // parameter name and then value.
                BillGeneralProcess.OpenGeneralBillSheet(BillGeneralProcess.CreateParams(new string[]
                {
                    38009.ToString(),
                    "_BizObjID",
                    "492",
                    "_ModuleLog",
                    optr,
                    "NCodeClassID",
                    ncodeFilter,
                    "ItemType",
                    itemTypeFilter
                }));
            }
            catch (System.Exception ex)
            {
                ShowErrMessage(UIUtil.GetExceptionErrorMessage(ex));
            }
        }

        /// <summary>
        /// Wired to tsbnOutIn. It opens general bill sheet 38008 in fiscal-period mode, with a
        /// business object ID looked up through IMPageParam and the module log text after a type
        /// has been appended.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenAccountantProcess(object sender, EventArgs e)
        {
            try
            {
                string optr = "供应链_仓库管理";
                optr = (string)IMPageParam.GetAppendTypeByTag(optr, "");
                LogService.Write(GetLogDefaultOption("A7300_FiscalPeriodOperation"));

                // As in the statistics handler, the sheet number comes first and the remaining
                // elements are name/value pairs, ending with FiscalPeriodOperation set to "true".
                BillGeneralProcess.OpenGeneralBillSheet(BillGeneralProcess.CreateParams(new string[]
                {
                    38008.ToString(),
                    "_BizObjID",
                    (string)IMPageParam.GetBizObjectID(10201),
                    "_ModuleLog",
                    optr,
                    "FiscalPeriodOperation",
                    "true"
                }));
            }
            catch (System.Exception ex)
            {
                ShowErrMessage(UIUtil.GetExceptionErrorMessage(ex));
            }
        }
    }
}
