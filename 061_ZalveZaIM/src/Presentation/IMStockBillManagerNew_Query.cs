/*
 * Backs the stock balance query page: it adds a fixed filter to every query, appends in-transit
 * purchase and outer-order quantity columns to the retrieved grid table, and turns toolbar actions
 * into opened pages, dialogs or server calls. CustomAction reads the checked grid rows and the
 * WarehouseItemType editor value into ItemType, then dispatches by action name. Bill actions pass
 * the checked items as tab-separated text built by ReadSelectedStock, and record actions pass a
 * comma list from ReadSelectedStockIDs. Most opened pages are hooked to RefreshOnPageDataDirty, so
 * saving there re-runs this query. StockCriteria, which the in-transit filling reads, is assigned
 * in OnPerformQuery, while StockResult is filled lazily from AdapterResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Data;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.UIQueryLayout;
using ZalveZa.UIBase_Perm;
using ZalveZa.Session;
using ZalveZa.UIBase;
using CYSAREX.Enterprise.PC;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.IUI;
using ZalveZa.Core;
using System.IO;
using NPOI.HSSF.UserModel;

using System.Diagnostics;
using ZalveZa.IM.StockBillManager;
using ZalveZa.AppShop;
using ZalveZa.IM.ExcelImportStock;
using ZalveZa.UserAttrib;
using ZalveZa.PE;
using ZalveZa.TypeDefine;
using ZalveZa.IM.Adapter;
using ZalveZa.Adapter;
using CYSAREX.Data.Contants;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.IM.Presentation
{
    public partial class IMStockBillManagerNew_Query : PresentationQueryPerm
    {
        public IMStockBillManagerNew_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Intercepts every query so the result adapter's FixedFilter is always ANDed onto whatever
        /// the user typed into the grid filter. The field criteria and the paging flags pass
        /// through unchanged to the base query.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // StockCriteria is refreshed on every query and later read by FillIntransitColumns to
            // decide which in-transit columns to fill. The as-cast yields null if the criteria
            // adapter is of another type.
            StockCriteria = AdapterCriteria as IMStockBillManagerNew_Criteria;
            string FieldsCriteria = e.FieldsCriteria;
            string GridCriteria = e.GridCriteria;
            int ToPageIndex = e.ToPageIndex;
            bool ToFirstPage = e.ToFirstPage;
            bool ToLastPage = e.ToLastPage;
            // StockResult is cached on first use. CustomAction does the same check, so whichever
            // runs first fills it.
            if (StockResult == null)
            {
                StockResult = AdapterResult as IMStockBillManagerNew_Result;
            }

            //网格过滤条件与固定过滤条件合并
            if (!string.IsNullOrWhiteSpace(GridCriteria) && !string.IsNullOrWhiteSpace(StockResult.FixedFilter))
            {
                GridCriteria = GridCriteria + " and ";
            }
            // Worked example: grid "Qty>0" with fixed "IsHide=0" becomes "Qty>0 and IsHide=0". An
            // empty grid filter gives just "IsHide=0", and an empty fixed filter leaves "Qty>0"
            // with no dangling "and".
            GridCriteria = GridCriteria + StockResult.FixedFilter;

            // Fresh event arguments are built because only the merged grid criteria differs from
            // the incoming ones.
            base.OnPerformQuery(new PerformQueryEventArgs(FieldsCriteria, GridCriteria, ToPageIndex, ToFirstPage, ToLastPage));
        }
        /// <summary>
        /// Toolbar entry point: captures the checked rows and the warehouse type filter, lets the
        /// base class handle its own actions, then routes the action name to the matching handler
        /// below. Names with no case are ignored here.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            if (StockResult == null)
            {
                StockResult = AdapterResult as IMStockBillManagerNew_Result;
            }
            // The checked rows are read once, before any handler runs, so each handler sees the
            // same snapshot even if it triggers a refresh.
            List<DataRow> ReadSelectedCheckBoxResult = ((AdapterResultGrid)StockResult).ReadSelectedCheckBox();
            // ItemType is a shared field read by the bill handlers, the list pages and
            // ReadSelectedStock. It holds the raw editor text, which ReadSelectedStock expects to
            // be "0", "1" or "2".
            ItemType = AdapterCriteria.GetEditorValue("WarehouseItemType").ToString();
            // The base class gets the action first; the switch below then runs for the same name,
            // so an action handled in both places does both things.
            base.CustomAction(strAction);

            #region 增加权限验证
            // Two names differ from their handlers: "btnDelete" runs Delete and
            // "btnPurchaseRecord" runs btnJumpToPurchaseRecord. Handlers that take the checked
            // rows work on the snapshot from above; the others use only ItemType or nothing.
            switch (strAction)
            {
                case "btnStockCheckList":
                    btnStockCheckList();
                    break;
                case "btnStockCheck":
                    btnStockCheck();
                    break;
                case "btnExportExcel":
                    btnExportExcel(ReadSelectedCheckBoxResult);
                    break;
                case "btnPurchaseInStockList":
                    btnPurchaseInStockList();
                    break;
                case "btnProduceOutStockList":
                    btnProduceOutStockList();
                    break;
                case "btnFiscalPeriod":
                    btnFiscalPeriod();
                    break;
                case "btnStockBookDesk":
                    btnStockBookDesk();
                    break;
                case "btnItemInOutStock":
                    btnItemInOutStock();
                    break;
                case "btnItemInOutDailyReport":
                    btnItemInOutDailyReport();
                    break;
                case "btnInStockRecord":
                    btnInStockRecord(ReadSelectedCheckBoxResult);
                    break;
                case "btnSettleAccount":
                    btnSettleAccount();
                    break;
                case "btnPurchaseBill":
                    btnPurchaseBill(ReadSelectedCheckBoxResult);
                    break;
                case "btnPurchaseInStock":
                    btnPurchaseInStock(ReadSelectedCheckBoxResult);
                    break;
                case "btnProduceOutStock":
                    btnProduceOutStock(ReadSelectedCheckBoxResult);
                    break;
                case "btnOtherOutStock":
                    btnOtherOutStock(ReadSelectedCheckBoxResult);
                    break;
                case "btnSaleOutStock":
                    btnSaleOutStock(ReadSelectedCheckBoxResult);
                    break;
                case "btnOutStockRecord":
                    btnOutStockRecord(ReadSelectedCheckBoxResult);
                    break;
                case "btnHide":
                    btnHide(ReadSelectedCheckBoxResult);
                    break;
                case "btnDelete":
                    Delete(ReadSelectedCheckBoxResult);
                    break;
                case "btnClearZero":
                    btnClearZero();
                    break;
                case "btnHideList":
                    btnHideList();
                    break;
                case "btnPurchaseRecord":
                    btnJumpToPurchaseRecord(ReadSelectedCheckBoxResult);
                    break;
                case "btnMaterialInstall":
                    btnMaterialInstall();
                    break;
                case "btnOtherInStock":
                    btnOtherInStock(ReadSelectedCheckBoxResult);
                    break;
                default:
                    break;
            }
            #endregion
        }
        /// <summary>
        /// Opens a new purchase bill pre-filled with the checked items. It works either from a
        /// selection or, with nothing checked, from the warehouse type filter alone, in which case
        /// the bill opens empty but for the right stock type.
        /// </summary>
        void btnPurchaseBill(List<DataRow> ReadSelectedCheckBoxResult)
        {
            // The guard fails only when both are missing: no row checked and no warehouse type
            // filter. Either one alone is enough to continue.
            if (ReadSelectedCheckBoxResult.Count < 1 && string.IsNullOrWhiteSpace(ItemType))
            {
                WinFunction.ShowNormalMessage("请勾选需要采购的物料或者过滤仓库类型！");
                return;
            }
            // The permission check sits outside the try, so anything it throws leaves this method
            // without passing through DealWithError.
            ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7400_AddPurchaseBill");

            // These defaults are fallbacks for the switch below. ReadSelectedStock only ever sets
            // MaterialStock, GlassStock or FittingStock, so one of the three cases always
            // overwrites them.
            string BizObjID = "10168";
            string Item = "1";
            string pageStock = 38002.ToString();

            StockEnum StockType;
            // StockInfo is the tab-separated item text, or empty when nothing is checked.
            // StockType comes from the first checked row's WarehouseItemType, or from ItemType
            // when no row is checked.
            var StockInfo = ReadSelectedStock(ReadSelectedCheckBoxResult, out StockType);

            string ModuleLog = "";
            // Each stock type picks its own business object, page and Item code. Item runs one
            // higher than WarehouseItemType: warehouse type "1" gives GlassStock, which sends Item
            // "2". The module log gets a stock-specific suffix.
            switch (StockType)
            {
                case StockEnum.MaterialStock:
                    BizObjID = "10168";
                    pageStock = 39003.ToString();
                    Item = "1";
                    ModuleLog = ModuleLogPrefix + "_型材";
                    break;
                case StockEnum.GlassStock:
                    BizObjID = "10171";
                    pageStock = 39004.ToString();
                    Item = "2";
                    ModuleLog = ModuleLogPrefix + "_玻璃";
                    break;
                case StockEnum.FittingStock:
                    BizObjID = "10173";
                    pageStock = 39005.ToString();
                    Item = "3";
                    ModuleLog = ModuleLogPrefix + "_配件";
                    break;
                default:
                    break;
            }
            try
            {
                // The log text is the prefix, the stock suffix and the bill name joined without
                // separators.
                ModuleLog = ModuleLog + "采购单";
                // The first element is the page id; the rest are key/value pairs.
                // "_PageStatus"/"_Add" opens the bill in add mode, "ImportItemInfo" carries the
                // item text to pre-fill lines, and "ItemType" tells the bill which stock type
                // those lines belong to.
                string[] localVarParmsXZ = new string[] { pageStock, "_PageStatus", "_Add", "_BizObjID", BizObjID, "_ModuleLog", ModuleLog, "ImportItemInfo", StockInfo, "ItemType", Item };
                ZalveZa.IUI.IPageApp localPage = RequestPage.GetPageByURLParams(localVarParmsXZ);
                ((UIBill)localPage).PageDataDirty += new System.EventHandler(this.RefreshOnPageDataDirty);
                // The PageDataDirty handler is attached before the tab is shown, so a save on the
                // new bill re-runs this page's query.
                ZalveZa.PageCommon.SettingHelper.ShowPage4TabApp(localPage);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Same flow as btnPurchaseBill, but for a purchase receipt. Each stock type has two
        /// business object ids, chosen by ApplicationPermission.App_SimpleBill.
        /// </summary>
        void btnPurchaseInStock(List<DataRow> ReadSelectedCheckBoxResult)
        {
            if (ReadSelectedCheckBoxResult.Count < 1 && string.IsNullOrWhiteSpace(ItemType))
            {
                WinFunction.ShowNormalMessage("请勾需要采购入库的物料或者过滤仓库类型！");
                return;
            }

            ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_AddPurchaseInStock");

            string BizObjID = "10143";
            string Item = "1";
            string pageStock = 38002.ToString();

            StockEnum StockType;
            var StockInfo = ReadSelectedStock(ReadSelectedCheckBoxResult, out StockType);

            string ModuleLog = "";
            switch (StockType)
            {
                case StockEnum.MaterialStock:
                    // With App_SimpleBill on, the alternative business object is used; the page id
                    // and Item code stay the same either way.
                    if (ApplicationPermission.App_SimpleBill)
                    {
                        BizObjID = "12416";
                    }
                    else
                    {
                        BizObjID = "10143";
                    }
                    pageStock = 38002.ToString();
                    Item = "1";
                    ModuleLog = ModuleLogPrefix + "_型材";
                    break;
                case StockEnum.GlassStock:
                    if (ApplicationPermission.App_SimpleBill)
                    {
                        BizObjID = "12418";
                    }
                    else
                    {
                        BizObjID = "10150";
                    }
                    pageStock = 38003.ToString();
                    Item = "2";
                    ModuleLog = ModuleLogPrefix + "_玻璃";
                    break;
                case StockEnum.FittingStock:
                    if (ApplicationPermission.App_SimpleBill)
                    {
                        BizObjID = "12420";
                    }
                    else
                    {
                        BizObjID = "10164";
                    }
                    pageStock = 38005.ToString();
                    Item = "3";
                    ModuleLog = ModuleLogPrefix + "_配件";
                    break;
                default:
                    break;
            }
            try
            {
                ModuleLog = ModuleLog + "采购入库单";
                //生成界面和UIBill
                string[] localVarParms = { pageStock, "_PageStatus", "_Add", "_BizObjID", BizObjID, "_ModuleLog", ModuleLog, "ImportItemInfo", StockInfo, "ItemType", Item };
                ZalveZa.IUI.IPageApp localPage = RequestPage.GetPageByURLParams(localVarParms);
                ((UIBill)localPage).PageDataDirty += new System.EventHandler(this.RefreshOnPageDataDirty);
                ZalveZa.PageCommon.SettingHelper.ShowPage4TabApp(localPage);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Opens a new production picking bill for the checked items, with the same guard,
        /// stock-type switch and App_SimpleBill choice as btnPurchaseInStock, each with its own
        /// business object ids.
        /// </summary>
        void btnProduceOutStock(List<DataRow> ReadSelectedCheckBoxResult)
        {
            if (ReadSelectedCheckBoxResult.Count < 1 && string.IsNullOrWhiteSpace(ItemType))
            {
                WinFunction.ShowNormalMessage("请勾选需要生产领料的物料或者过滤仓库类型！");
                return;
            }

            ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_AddProduceStock");

            string BizObjID = "10148";
            string Item = "1";
            string pageStock = 38002.ToString();

            StockEnum StockType;
            var StockInfo = ReadSelectedStock(ReadSelectedCheckBoxResult, out StockType);

            string ModuleLog = "";
            switch (StockType)
            {
                case StockEnum.MaterialStock:
                    if (ApplicationPermission.App_SimpleBill)
                    {
                        BizObjID = "12423";
                    }
                    else
                    {
                        BizObjID = "10148";
                    }
                    pageStock = 38002.ToString();
                    Item = "1";
                    ModuleLog = ModuleLogPrefix + "_型材";
                    break;
                case StockEnum.GlassStock:
                    if (ApplicationPermission.App_SimpleBill)
                    {
                        BizObjID = "12425";
                    }
                    else
                    {
                        BizObjID = "10154";
                    }
                    pageStock = 38003.ToString();
                    Item = "2";
                    ModuleLog = ModuleLogPrefix + "_玻璃";
                    break;
                case StockEnum.FittingStock:
                    if (ApplicationPermission.App_SimpleBill)
                    {
                        BizObjID = "12427";
                    }
                    else
                    {
                        BizObjID = "10166";
                    }
                    pageStock = 38005.ToString();
                    Item = "3";
                    ModuleLog = ModuleLogPrefix + "_配件";
                    break;
                default:
                    break;
            }
            try
            {
                ModuleLog = ModuleLog + "生产领料单";
                //生成界面和UIBill
                string[] localVarParms = { pageStock, "_PageStatus", "_Add", "_BizObjID", BizObjID, "_ModuleLog", ModuleLog, "ImportItemInfo", StockInfo, "ItemType", Item };
                ZalveZa.IUI.IPageApp localPage = RequestPage.GetPageByURLParams(localVarParms);
                ((UIBill)localPage).PageDataDirty += new System.EventHandler(this.RefreshOnPageDataDirty);
                ZalveZa.PageCommon.SettingHelper.ShowPage4TabApp(localPage);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Opens a new other-outbound bill for the checked items. Unlike the receipt and picking
        /// bills, the business object depends only on the stock type, not on App_SimpleBill.
        /// </summary>
        void btnOtherOutStock(List<DataRow> ReadSelectedCheckBoxResult)
        {
            if (ReadSelectedCheckBoxResult.Count < 1 && string.IsNullOrWhiteSpace(ItemType))
            {
                WinFunction.ShowNormalMessage("请勾选需要其他出库的物料或者过滤仓库类型！");
                return;
            }

            ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_AddProduceStock");

            string BizObjID = "10183";
            string Item = "1";
            string pageStock = 38002.ToString();

            StockEnum StockType;
            var StockInfo = ReadSelectedStock(ReadSelectedCheckBoxResult, out StockType);

            string ModuleLog = "";
            switch (StockType)
            {
                case StockEnum.MaterialStock:
                    BizObjID = "10183";
                    pageStock = 38002.ToString();
                    Item = "1";
                    ModuleLog = ModuleLogPrefix + "_型材";
                    break;
                case StockEnum.GlassStock:
                    BizObjID = "10185";
                    pageStock = 38003.ToString();
                    Item = "2";
                    ModuleLog = ModuleLogPrefix + "_玻璃";
                    break;
                case StockEnum.FittingStock:
                    BizObjID = "10187";
                    pageStock = 38005.ToString();
                    Item = "3";
                    ModuleLog = ModuleLogPrefix + "_配件";
                    break;
                default:
                    break;
            }
            try
            {
                ModuleLog = ModuleLog + "其它出库单";
                //生成界面和UIBill
                string[] localVarParms = { pageStock, "_PageStatus", "_Add", "_BizObjID", BizObjID, "_ModuleLog", ModuleLog, "ImportItemInfo", StockInfo, "ItemType", Item };
                ZalveZa.IUI.IPageApp localPage = RequestPage.GetPageByURLParams(localVarParms);
                ((UIBill)localPage).PageDataDirty += new System.EventHandler(this.RefreshOnPageDataDirty);
                ZalveZa.PageCommon.SettingHelper.ShowPage4TabApp(localPage);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Opens a new sales outbound bill for the checked items, choosing page and business object
        /// by stock type only. It follows the same guard and parameter layout as the other bill
        /// openers.
        /// </summary>
        void btnSaleOutStock(List<DataRow> ReadSelectedCheckBoxResult)
        {
            if (ReadSelectedCheckBoxResult.Count < 1 && string.IsNullOrWhiteSpace(ItemType))
            {
                WinFunction.ShowNormalMessage("请勾选需要销售出库的物料或者过滤仓库类型！");
                return;
            }

            ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_AddProduceStock");

            string BizObjID = "11101";
            string Item = "1";
            string pageStock = 38002.ToString();

            StockEnum StockType;
            var StockInfo = ReadSelectedStock(ReadSelectedCheckBoxResult, out StockType);

            string ModuleLog = "";
            switch (StockType)
            {
                case StockEnum.MaterialStock:
                    BizObjID = "11101";
                    pageStock = 38002.ToString();
                    Item = "1";
                    ModuleLog = ModuleLogPrefix + "_型材";
                    break;
                case StockEnum.GlassStock:
                    BizObjID = "11103";
                    pageStock = 38003.ToString();
                    Item = "2";
                    ModuleLog = ModuleLogPrefix + "_玻璃";
                    break;
                case StockEnum.FittingStock:
                    BizObjID = "11105";
                    pageStock = 38005.ToString();
                    Item = "3";
                    ModuleLog = ModuleLogPrefix + "_配件";
                    break;
                default:
                    break;
            }
            try
            {
                ModuleLog = ModuleLog + "销售出库单";
                //生成界面和UIBill
                string[] localVarParms = { pageStock, "_PageStatus", "_Add", "_BizObjID", BizObjID, "_ModuleLog", ModuleLog, "ImportItemInfo", StockInfo, "ItemType", Item };
                ZalveZa.IUI.IPageApp localPage = RequestPage.GetPageByURLParams(localVarParms);
                ((UIBill)localPage).PageDataDirty += new System.EventHandler(this.RefreshOnPageDataDirty);
                ZalveZa.PageCommon.SettingHelper.ShowPage4TabApp(localPage);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Opens the inbound list as a tab, filtered to the current warehouse type. No selection is
        /// needed, and the permission check runs inside the try, so a failure there goes to
        /// DealWithError.
        /// </summary>
        void btnPurchaseInStockList()
        {
            string IMBizObjID = "";
            try
            {
                string moduellog = ModuleLogPrefix + "";
                IMBizObjID = "20054";
                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ViewInStockList");
                // "StockInOutMode" "1" marks the inbound direction; btnProduceOutStockList opens
                // the same page with "2". ItemType is passed as read from the editor, so an empty
                // filter passes an empty value.
                string[] localVarParmsxx = 
                    {
                        38004.ToString(),
                        "_BizObjID",IMBizObjID,
                        "_PageTitle","入库清单",
                        "_ModuleLog",moduellog,
                        "StockInOutMode","1",
                        "WarehouseItemType",ItemType
                    };
                IPageApp GridPageAppTable = RequestPage.GetPageByURLParams(localVarParmsxx);
                ((UIQuery)GridPageAppTable).PageDataDirty += new System.EventHandler(this.RefreshOnPageDataDirty);
                SettingHelper.ShowPage4TabApp(GridPageAppTable);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Opens the outbound list. It mirrors btnPurchaseInStockList and differs only in business
        /// object, title, permission code and StockInOutMode "2".
        /// </summary>
        void btnProduceOutStockList()
        {
            string IMBizObjID = "";

            try
            {
                string moduellog = ModuleLogPrefix + "";
                IMBizObjID = "20069";
                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ViewOutStockList");
                string[] localVarParmsxx = 
                    {
                        38004.ToString(),
                        "_BizObjID",IMBizObjID,
                        "_PageTitle","出库清单",
                        "_ModuleLog",moduellog,
                        "StockInOutMode","2",
                        "WarehouseItemType",ItemType
                    };
                IPageApp GridPageAppTable = RequestPage.GetPageByURLParams(localVarParmsxx);
                ((UIQuery)GridPageAppTable).PageDataDirty += new System.EventHandler(this.RefreshOnPageDataDirty);
                SettingHelper.ShowPage4TabApp(GridPageAppTable);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Opens the stock count list as a tab with an empty ButtonType. This page is not hooked to
        /// RefreshOnPageDataDirty, so changes made there do not refresh this grid.
        /// </summary>
        void btnStockCheckList()
        {
            try
            {
                string ButtonType = string.Empty;

                string moduellog = ModuleLogPrefix + "";
                string[] localVarParmsxx =
                {
                    38012.ToString(),
                    "_BizObjID",Convert.ToString(424),
                    "_ModuleLog", moduellog,"ButtonType",ButtonType
                };
                IPageApp GridPageAppTable = RequestPage.GetPageByURLParams(localVarParmsxx);
                SettingHelper.ShowPage4TabApp(GridPageAppTable);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Opens the stock count page as a modal dialog instead of a tab. Because the page is not
        /// subscribed to PageDataDirty, the grid is re-queried only if the page reports IsDataDirty
        /// after the dialog call returns.
        /// </summary>
        void btnStockCheck()
        {
            try
            {
                // StockType is fixed to MaterialStock here, so whenever IsQXTmod is true the inner
                // branch always applies and swaps in the alternative business object and page.
                var StockType = StockEnum.MaterialStock;
                string ButtonType = string.Empty;
                string libraryNO = "426";
                int pageID = 38011;
                string localQueryID = pageID.ToString();
                string moduellog = ModuleLogPrefix + "";

                if (IsQXTmod)
                {
                    if (StockType == StockEnum.MaterialStock)
                    {
                        libraryNO = "11133";
                        pageID = 38023;
                        localQueryID = pageID.ToString();
                    }
                }

                string[] localVarParmsxx =
                {
                    localQueryID,
                    "_BizObjID",libraryNO,
                    "_ModuleLog", moduellog,"ButtonType",ButtonType
                };
                IPageApp localPage = RequestPage.GetPageByURLParams(localVarParmsxx);
                // The dirty check reads the page state once ShowDialogPage has returned, so
                // refreshing depends on the dialog having finished its changes by then.
                RequestPage.ShowDialogPage(localPage);
                if (localPage.IsDataDirty)
                {
                    PerformQuery();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Writes an import template for stock counting to the desktop and fills it with the
        /// checked rows, one call per item type. With nothing checked, the template is written with
        /// an empty view. It then offers to open the file.
        /// </summary>
        void btnExportExcel(List<DataRow> ReadSelectedCheckBoxResult)
        {
            try
            {
                string filepath = string.Empty;
                // The file always goes to the current user's desktop; the name gets a number
                // suffix to avoid overwriting.
                string destopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                DataView temp = new DataView();
                string filename = "杜特库存盘点表Excel导入模板.xls";

                // The template is stored as Base64 text in the BDExportData column of the first
                // row the view query returns for that description.
                temp = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1103400, "Description='杜特库存盘点表Excel导入模板'");
                if (temp.Count > 0)
                {
                    string FileData = temp[0]["BDExportData"].ToString();
                    if (FileData != "")
                    {
                        // Picks the first free name: if the base name exists, it tries the same
                        // name with suffix 1, then 2, and so on. With the base name and the 1
                        // variant both present, the file gets suffix 2.
                        int index = 1;
                        while (File.Exists(destopPath + "\\" + filename))
                        {
                            filename = "杜特库存盘点表Excel导入模板" + index + ".xls";
                            index++;
                        }

                        //将二进制文件还原成文件模式
                        filepath = destopPath + "\\" + filename;
                        using (FileStream fservers = new FileStream(filepath, FileMode.Create))
                        using (BinaryWriter bw = new BinaryWriter(fservers))
                        {
                            // The stored Base64 text is decoded straight into the new file;
                            // FileMode.Create would replace a file, but the loop above already
                            // picked an unused name.
                            bw.Write(Convert.FromBase64String(FileData));
                        }
                    }
                    else
                    {
                        WinFunction.ShowNormalMessage("获取不到Excel模板，请与客服人员联系！");
                    }
                }
                else
                {
                    WinFunction.ShowNormalMessage("获取不到Excel模板，请与客服人员联系！");
                }

                //按仓库类型分组
                var ReadSelectedCheckBoxResultGroup = ReadSelectedCheckBoxResult.GroupBy(p => p["ItemType"] == DBNull.Value ? (byte?)null : Convert.ToByte(p["ItemType"])).Select(g => g.Key).ToList();

                //没有物料导出模板
                if (ReadSelectedCheckBoxResultGroup.Count == 0)
                {
                    // With no rows checked, the template is still filled once with an empty item
                    // type and an empty view.
                    IMImportExcelBD.NewStockCheckDataToExcel("", new DataView(), filepath);
                }
                else
                {
                    // This export groups by the "ItemType" column with values 1, 2 and 3, unlike
                    // the bill handlers, which read "WarehouseItemType" with values "0" to "2".
                    var WarehouseItemType = string.Empty;
                    foreach (var ItemTypeKey in ReadSelectedCheckBoxResultGroup)
                    {
                        byte ItemType = ItemTypeKey.Value;
                        // Maps the numeric item type to the Chinese sheet label the export routine
                        // receives: 1 is profiles, 2 glass, 3 fittings.
                        switch (ItemType)
                        {
                            case 1:
                                WarehouseItemType = "型材";
                                break;
                            case 2:
                                WarehouseItemType = "玻璃";
                                break;
                            case 3:
                                WarehouseItemType = "配件";
                                break;
                            default:
                                break;
                        }

                        // Rows whose ItemType is DBNull are excluded here, matching the null key
                        // produced by the grouping.
                        List<DataRow> rowlist = ReadSelectedCheckBoxResult.Where(p => p["ItemType"] != DBNull.Value && Convert.ToByte(p["ItemType"]) == ItemType).ToList();
                        if (rowlist.Count == 0)
                        {
                            return;
                        }
                        // Clone copies only the schema, so the new table has the grid's columns
                        // with no rows; the selected rows are then copied in by value.
                        DataTable GatheringDetailTable = rowlist[0].Table.Clone();

                        //给Datatable添加数据
                        foreach (DataRow row in rowlist)
                        {
                            DataRow newrow = GatheringDetailTable.NewRow();
                            // Copying ItemArray detaches the data from the grid's table, because a
                            // DataRow cannot belong to two tables.
                            newrow.ItemArray = row.ItemArray;
                            GatheringDetailTable.Rows.Add(newrow);
                        }

                        // All item types are written into the same filepath, one call per group,
                        // in the order the groups first appear among the checked rows.
                        IMImportExcelBD.NewStockCheckDataToExcel(WarehouseItemType, GatheringDetailTable.DefaultView, filepath);
                    }
                }

                // The path shown and opened is rebuilt from the desktop folder and the final file
                // name, so it matches what the loop above chose.
                if (WinFunction.ShowConfirmMessage("成功生成Excel模板文件！文件路径：\n" + destopPath + "\\" + filename + "\n是否现在打开该文件？") == DialogResult.Yes)
                {
                    Process.Start(destopPath + "\\" + filename);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Opens the monthly closing page as a tab after checking the stock-value permission. It
        /// passes no selection or filter.
        /// </summary>
        void btnFiscalPeriod()//月结
        {
            try
            {
                string moduellog = ModuleLogPrefix + "";
                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_BalStockValue");
                string[] localVarParmsxx =
                {
                    38016.ToString(),
                    "_BizObjID", "10257",
                    "_ModuleLog", moduellog
                };
                IPageApp GridPageAppTable = RequestPage.GetPageByURLParams(localVarParmsxx);
                SettingHelper.ShowPage4TabApp(GridPageAppTable);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Opens the stock ledger page as a tab after its permission check, with no selection or
        /// filter passed.
        /// </summary>
        void btnStockBookDesk()
        {
            try
            {
                string moduellog = ModuleLogPrefix + "";
                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_StockBook");
                string[] localVarParmsx =
                {
                    38006.ToString(),
                    "_BizObjID", "420",
                    "_ModuleLog",moduellog
                };
                IPageApp GridPageAppTablex = RequestPage.GetPageByURLParams(localVarParmsx);
                SettingHelper.ShowPage4TabApp(GridPageAppTablex);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Opens the inbound and outbound summary page as a tab after its permission check.
        /// </summary>
        void btnItemInOutStock()
        {
            try
            {
                string moduellog = ModuleLogPrefix + "";
                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_InOutStockCollection");
                string[] localVarParmsx =
                {
                    38009.ToString(),
                    "_BizObjID", "492",
                    "_ModuleLog",moduellog
                };
                IPageApp GridPageAppTable = RequestPage.GetPageByURLParams(localVarParmsx);
                SettingHelper.ShowPage4TabApp(GridPageAppTable);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Opens the daily inbound and outbound report as a tab after its permission check.
        /// </summary>
        void btnItemInOutDailyReport()
        {
            try
            {
                string moduellog = ModuleLogPrefix + "";
                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ItemInOutDailyReport");
                string[] localVarParmsx =
                {
                    38017.ToString(),
                    "_BizObjID", "423",
                    "_ModuleLog",moduellog
                };
                IPageApp GridPageAppTable = RequestPage.GetPageByURLParams(localVarParmsx);
                SettingHelper.ShowPage4TabApp(GridPageAppTable);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        void btnInStockRecord()
        {

        }
        /// <summary>
        /// Opens the fiscal period page with "FiscalPeriodOperation" set to "true" and an empty
        /// module log. Unlike the other openers it does not use ModuleLogPrefix.
        /// </summary>
        void btnSettleAccount()
        {
            try
            {
                string moduellog = "";
                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_FiscalPeriodOperation");
                string[] localVarParmsAA =
                {
                    38008.ToString(),
                    "_BizObjID", Convert.ToString(10201),
                    "_ModuleLog",moduellog,
                    "FiscalPeriodOperation", "true"
                };
                IPageApp PageApp = RequestPage.GetPageByURLParams(localVarParmsAA);
                SettingHelper.ShowPage4TabApp(PageApp);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Opens the inbound record list limited to the checked materials. At least one row must be
        /// checked; the items go as a comma-separated id list under "ItemNCodeInfo".
        /// </summary>
        void btnInStockRecord(List<DataRow> ReadSelectedCheckBoxResult)
        {
            if (ReadSelectedCheckBoxResult.Count < 1)
            {
                WinFunction.ShowNormalMessage("请勾选需要查看入库记录的物料");
                return;
            }
            string pagebizId = "";
            string moduelvalue = "1";
            StockEnum StockType;
            // Example: checked rows with material ids 105 and 207 give "105,207". Rows with an
            // empty id are skipped, and a mixed-warehouse selection gives an empty string.
            var StockInfo = ReadSelectedStockIDs(ReadSelectedCheckBoxResult, out StockType);
            string ModuleLog = "";
            try
            {
                switch (StockType)
                {
                    case StockEnum.MaterialStock:
                        // The business object depends on both stock type and App_SimpleBill;
                        // moduelvalue is the 1-to-3 item type the record page filters by.
                        pagebizId = ApplicationPermission.App_SimpleBill ? "12416" : "10158";
                        moduelvalue = "1";
                        ModuleLog = ModuleLogPrefix + "_型材";
                        break;
                    case StockEnum.GlassStock:
                        pagebizId = ApplicationPermission.App_SimpleBill ? "12418" : "11064";
                        moduelvalue = "2";
                        ModuleLog = ModuleLogPrefix + "_玻璃";
                        break;
                    case StockEnum.FittingStock:
                        pagebizId = ApplicationPermission.App_SimpleBill ? "12420" : "11065";
                        moduelvalue = "3";
                        ModuleLog = ModuleLogPrefix + "_配件";
                        break;
                    default:
                        break;
                }
                ModuleLog = ModuleLog + "入库记录";

                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ViewInStockList");
                // "FromViewDown" "1" and "StockInOutMode" "1" open the record list in inbound mode
                // from this page; btnOutStockRecord sends "2" for outbound.
                string[] localVarParmsXZ = new string[] { 38004.ToString(), "_BizObjID", pagebizId, "_ModuleLog", ModuleLog, "FromViewDown", "1", "ItemType", moduelvalue, "ItemNCodeInfo", StockInfo, "StockInOutMode", "1" };
                ZalveZa.IUI.IPageApp localPage = RequestPage.GetPageByURLParams(localVarParmsXZ);
                ((UIQuery)localPage).PageDataDirty += new System.EventHandler(this.RefreshOnPageDataDirty);
                ZalveZa.PageCommon.SettingHelper.ShowPage4TabApp(localPage);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Outbound counterpart of btnInStockRecord: same selection rule and id list, with outbound
        /// business objects, its own permission code and StockInOutMode "2".
        /// </summary>
        void btnOutStockRecord(List<DataRow> ReadSelectedCheckBoxResult)
        {
            if (ReadSelectedCheckBoxResult.Count < 1)
            {
                WinFunction.ShowNormalMessage("请勾选需要查看出库记录的物料");
                return;
            }
            string pagebizId = "";
            string moduelvalue = "1";
            StockEnum StockType;
            var StockInfo = ReadSelectedStockIDs(ReadSelectedCheckBoxResult, out StockType);
            string ModuleLog1 = "";
            try
            {
                switch (StockType)
                {
                    case StockEnum.MaterialStock:
                        pagebizId = ApplicationPermission.App_SimpleBill ? "12423" : "10159";
                        moduelvalue = "1";
                        ModuleLog1 = ModuleLogPrefix + "_型材";
                        break;
                    case StockEnum.GlassStock:
                        pagebizId = ApplicationPermission.App_SimpleBill ? "12425" : "11066";
                        moduelvalue = "2";
                        ModuleLog1 = ModuleLogPrefix + "_玻璃";
                        break;
                    case StockEnum.FittingStock:
                        pagebizId = ApplicationPermission.App_SimpleBill ? "12427" : "11067";
                        moduelvalue = "3";
                        ModuleLog1 = ModuleLogPrefix + "_配件";
                        break;
                    default:
                        break;
                }
                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ViewOutStockList");
                ModuleLog1 = ModuleLog1 + "出库记录";
                string[] localVarParmsXZ = new string[] { 38004.ToString(), "_BizObjID", pagebizId, "_ModuleLog", ModuleLog1, "FromViewDown", "1", "ItemType", moduelvalue, "ItemNCodeInfo", StockInfo, "StockInOutMode", "2" };
                ZalveZa.IUI.IPageApp localPage = RequestPage.GetPageByURLParams(localVarParmsXZ);
                ((UIQuery)localPage).PageDataDirty += new System.EventHandler(this.RefreshOnPageDataDirty);
                ZalveZa.PageCommon.SettingHelper.ShowPage4TabApp(localPage);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Hides the checked materials one at a time through a server procedure, then refreshes.
        /// All checked rows must share one WarehouseItemType, because a single item type is
        /// computed for the whole batch.
        /// </summary>
        void btnHide(List<DataRow> ReadSelectedCheckBoxResult)
        {
            if (ReadSelectedCheckBoxResult.Count < 1)
            {
                WinFunction.ShowNormalMessage("请勾选物料！");
                return;
            }
            // Grouping on the nullable byte treats DBNull rows as one group, so a mix of empty and
            // set warehouse types is also rejected.
            if (ReadSelectedCheckBoxResult.GroupBy(p => p.Field<byte?>("WarehouseItemType")).Count() > 1)
            {
                WinFunction.ShowNormalMessage("勾选了多个仓库的物料,请选择同一仓库的物料进行操作！");
                return;
            }
            // DBNull becomes "" and then falls through the mapping below, keeping the default item
            // type 1.
            string WarehouseItemType = ReadSelectedCheckBoxResult[0]["WarehouseItemType"] == DBNull.Value ? "" : ReadSelectedCheckBoxResult[0]["WarehouseItemType"].ToString();
            int spID = 1014503;
            int itemTypeValue = 1;
            DataTable HideTable = null;
            DataRow r = null;
            // Maps warehouse type to item type by adding one: "0" gives 1, "1" gives 2, "2" gives
            // 3.
            if (WarehouseItemType == "0")
            {
                itemTypeValue = 1;
            }
            else if (WarehouseItemType == "1")
            {
                itemTypeValue = 2;
            }
            else if (WarehouseItemType == "2")
            {
                itemTypeValue = 3;
            }

            // One reusable one-row table carries a single item per server call. Its columns are
            // the item id, item type, six attributes and a target table name.
            HideTable = new DataTable("IN");
            HideTable.Columns.Add("ItemNCodeID", typeof(int));
            HideTable.Columns.Add("ItemType", typeof(byte));
            HideTable.Columns.Add("ItemAttrib1", typeof(decimal));
            HideTable.Columns.Add("ItemAttrib2", typeof(decimal));
            HideTable.Columns.Add("ItemAttrib3", typeof(decimal));
            HideTable.Columns.Add("ItemAttrib4", typeof(string));
            HideTable.Columns.Add("ItemAttrib5", typeof(string));
            HideTable.Columns.Add("ItemAttrib6", typeof(string));
            HideTable.Columns.Add("TableName", typeof(string));

            foreach (DataRow row in ReadSelectedCheckBoxResult)
            {
                // Clearing first keeps exactly one row in the table for each call.
                HideTable.Clear();
                int j = 0;
                enDataProxyError result = 0;
                string errorMessage = "";
                int errorrefdetailsequce = 0;
                DataView v = null;
                DataSet st = null;

                // The id comes from MeterialItemNCodeID, not ItemNCodeID. The int conversion of
                // its text fails for an empty value.
                r = HideTable.NewRow();
                r["ItemNCodeID"] = Convert.ToInt32(row["MeterialItemNCodeID"].ToString());
                r["ItemType"] = itemTypeValue.ToString();
                // Missing numeric attributes are sent as 0, while the three text attributes are
                // copied as they are, DBNull included.
                r["ItemAttrib1"] = row["ItemAttrib1"] == DBNull.Value ? decimal.Zero : decimal.Parse(row["ItemAttrib1"].ToString());
                r["ItemAttrib2"] = row["ItemAttrib2"] == DBNull.Value ? decimal.Zero : decimal.Parse(row["ItemAttrib2"].ToString());
                r["ItemAttrib3"] = row["ItemAttrib3"] == DBNull.Value ? decimal.Zero : decimal.Parse(row["ItemAttrib3"].ToString());
                r["ItemAttrib4"] = row["ItemAttrib4"];
                r["ItemAttrib5"] = row["ItemAttrib5"];
                r["ItemAttrib6"] = row["ItemAttrib6"];
                // The first call targets "dbo.MMItemCompany". If the procedure reports a zero
                // "@counts", the same row is sent again with an empty table name.
                r["TableName"] = "dbo.MMItemCompany";
                HideTable.Rows.Add(r);
                HideTable.AcceptChanges();

                // All outputs come back through ref parameters; only errorMessage and the returned
                // DataSet st are read afterwards.
                ZalveZa.Data.WSSynCaller.Execute(spID, HideTable, "", ref v, ref st, ref j, ref result, ref errorMessage, ref errorrefdetailsequce);
                if (errorMessage != "")
                {
                    WinFunction.ShowErrorMessage(errorMessage);
                    continue;
                }
                // An error on the first call shows a message and skips to the next row, so the
                // second call runs only after a clean first call.
                if (int.Parse(st.Tables[0].Rows[0]["@counts"].ToString()) == 0)
                {
                    HideTable.Rows[0]["TableName"] = "";
                    HideTable.AcceptChanges();

                    ZalveZa.Data.WSSynCaller.Execute(spID, HideTable, "", ref v, ref st, ref j, ref result, ref errorMessage, ref errorrefdetailsequce);
                    if (errorMessage != "")
                    {
                        WinFunction.ShowErrorMessage(errorMessage);
                    }
                }
            }
            // A single refresh runs after all rows, whether or not some calls reported errors.
            PerformQuery4Refresh();
        }
        /// <summary>
        /// Opens the hidden materials list as a tab. Its PageDataDirty refreshes this grid, so
        /// items shown again there reappear here.
        /// </summary>
        void btnHideList()
        {
            try
            {
                string localQueryID = "20053";
                string moduellog = "";
                IPageApp localPage =
                    RequestPage.GetPageByURLParams(
                        new string[] { 38020.ToString(), "_BizObjID", localQueryID, "_ModuleLog", moduellog });
                ((UIQuery)localPage).PageDataDirty += new System.EventHandler(this.RefreshOnPageDataDirty);
                SettingHelper.ShowPage4TabApp(localPage);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Sends the checked rows to a server procedure as zero-quantity stock lines in one batch,
        /// then reports completion and refreshes. The prompt asks for rows with quantity zero, but
        /// the code does not check quantities.
        /// </summary>
        void Delete(List<DataRow> ReadSelectedCheckBoxResult)
        {
            try
            {
                if (ReadSelectedCheckBoxResult.Count < 1)
                {
                    WinFunction.ShowNormalMessage("请勾选数量为0的行！");
                    return;
                }
                // Columns are the warehouse, the item, six attributes and Qty. Each row sent
                // identifies one stock line by warehouse, item and attributes.
                DataTable DeleteTable = new DataTable();
                DeleteTable.Columns.Add("WarehouseNCodeID", typeof(int));
                DeleteTable.Columns.Add("ItemNCodeID", typeof(int));
                DeleteTable.Columns.Add("ItemAttrib1", typeof(decimal));
                DeleteTable.Columns.Add("ItemAttrib2", typeof(decimal));
                DeleteTable.Columns.Add("ItemAttrib3", typeof(decimal));
                DeleteTable.Columns.Add("ItemAttrib4", typeof(string));
                DeleteTable.Columns.Add("ItemAttrib5", typeof(string));
                DeleteTable.Columns.Add("ItemAttrib6", typeof(string));
                DeleteTable.Columns.Add("Qty", typeof(decimal));

                foreach (var row in ReadSelectedCheckBoxResult)
                {
                    // DBNull values become "", and an empty string then leaves the matching column
                    // at DBNull instead of a converted value.
                    string MMID = row["MeterialItemNCodeID"] == DBNull.Value ? "" : row["MeterialItemNCodeID"].ToString();
                    string ItemAttrib1 = row["ItemAttrib1"] == DBNull.Value ? "" : row["ItemAttrib1"].ToString();
                    string ItemAttrib2 = row["ItemAttrib2"] == DBNull.Value ? "" : row["ItemAttrib2"].ToString();
                    string ItemAttrib3 = row["ItemAttrib3"] == DBNull.Value ? "" : row["ItemAttrib3"].ToString();
                    string ItemAttrib4 = row["ItemAttrib4"] == DBNull.Value ? "" : row["ItemAttrib4"].ToString();
                    string ItemAttrib5 = row["ItemAttrib5"] == DBNull.Value ? "" : row["ItemAttrib5"].ToString();
                    string ItemAttrib6 = row["ItemAttrib6"] == DBNull.Value ? "" : row["ItemAttrib6"].ToString();

                    // Rows without a material id are dropped silently. If every row is dropped,
                    // the procedure still runs with an empty table.
                    if (MMID != "")
                    {
                        DataRow r = DeleteTable.NewRow();
                        r["WarehouseNCodeID"] = row["WarehouseNCodeID"];
                        if (MMID != "")
                        {
                            r["ItemNCodeID"] = Convert.ToInt32(MMID);
                        }
                        if (ItemAttrib1 != "")
                        {
                            r["ItemAttrib1"] = Convert.ToDecimal(ItemAttrib1);
                        }
                        if (ItemAttrib2 != "")
                        {
                            r["ItemAttrib2"] = Convert.ToDecimal(ItemAttrib2);
                        }
                        if (ItemAttrib3 != "")
                        {
                            r["ItemAttrib3"] = Convert.ToDecimal(ItemAttrib3);
                        }
                        if (ItemAttrib4 != "")
                        {
                            r["ItemAttrib4"] = ItemAttrib4;
                        }
                        if (ItemAttrib5 != "")
                        {
                            r["ItemAttrib5"] = ItemAttrib5;
                        }
                        if (ItemAttrib6 != "")
                        {
                            r["ItemAttrib6"] = ItemAttrib6;
                        }
                        // Qty is always zero, which is what the prompt asks the user to select.
                        r["Qty"] = Convert.ToDecimal(0);

                        DeleteTable.Rows.Add(r);
                    }
                }

                DeleteTable.AcceptChanges();

                DataView dv = null;
                DataSet ds = null;
                // One call sends the whole table; any exception from it skips the completion
                // message and the refresh and goes to DealWithError.
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(41001, DeleteTable, ref dv, ref ds);

                WinFunction.ShowNormalMessage("删除完成");

                PerformQuery4Refresh();

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// After confirmation, asks a server procedure to clear the current stock rows that no
        /// inbound or outbound bill or count sheet uses, for item types 1, 2 and 3 together. It
        /// then re-queries with PerformQuery rather than PerformQuery4Refresh.
        /// </summary>
        void btnClearZero()
        {
            DataRow row;
            try
            {
                if (WinFunction.ShowConfirmMessage("将清空所有仓库不存在【出入库单】【盘点表】的即时库存数据\n\n是否确认？") == DialogResult.Yes)
                {
                    // The table is a fixed list of the three item types, built the same way every
                    // time, so the whole clean-up covers all types regardless of the grid filter
                    // or the selection.
                    DataTable DataTable = new DataTable();
                    DataTable.Columns.Add("ItemType", typeof(int));


                    row = DataTable.NewRow();

                    row["ItemType"] = 1;
                    DataTable.Rows.Add(row);
                    row = DataTable.NewRow();
                    row["ItemType"] = 2;
                    DataTable.Rows.Add(row);
                    row = DataTable.NewRow();
                    row["ItemType"] = 3;
                    DataTable.Rows.Add(row);


                    DataView dv = null;
                    DataSet ds = null;

                    // The procedure gets all three item type rows in one call; the returned view
                    // and dataset are not read.
                    PageCommonHelper.ClientExcuteSQL.ExecuteSP(1014314, DataTable, ref dv, ref ds);

                    WinFunction.ShowNormalMessage("校对完成");
                    PerformQuery();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Opens the purchase record list for the checked materials as a comma id list under
        /// "NCodeItemIDstr". There is no selection check or try block here, so an empty selection
        /// sends an empty list and exceptions propagate.
        /// </summary>
        void btnJumpToPurchaseRecord(List<DataRow> ReadSelectedCheckBoxResult)
        {
            string pageStockMode = "20055";
            StockEnum StockType;
            string ModuleLog = "";
            // Only the id list is used; the returned StockType is ignored because the record page
            // takes no item type.
            var StockInfo = ReadSelectedStockIDs(ReadSelectedCheckBoxResult, out StockType);

            string[] localVarParms = { 39007.ToString(), "_BizObjID", pageStockMode, "_ModuleLog", ModuleLog, "NCodeItemIDstr", StockInfo };
            ZalveZa.IUI.IPageApp GridPageAppTable = RequestPage.GetPageByURLParams(localVarParms);
            ((UIQuery)GridPageAppTable).PageDataDirty += new System.EventHandler(this.RefreshOnPageDataDirty);
            SettingHelper.ShowPage4TabApp(GridPageAppTable);
        }
        /// <summary>
        /// Writes material settings for the selected profile rows through ExecuteNewLog. Each
        /// item's safety stock is set to its current pure balance in both units, and everything
        /// else except ItemAttrib1 is left empty. Non-profile rows in the selection are skipped.
        /// </summary>
        void btnMaterialInstall()
        {
            DataRow[] rows = null;

            System.Data.DataTable selectTable, dt, columnsMap;
            DataRow r, row;
            System.Data.DataView v = null;
            System.Data.DataSet st = null;
            string strModule, strIdentify, strKeyField, strMapKeyField;

            // This uses the grid's multi-select rows, not the checkbox snapshot taken in
            // CustomAction.
            selectTable = (DataTable)((AdapterResultGrid)StockResult).ReadMultiSelect();
            if (StockResult == null || selectTable == null)
            {
                WinFunction.ShowNormalMessage("请选择有效的数据行");
                return;
            }

            // ItemType 1 is the profile type in this grid, so only those rows continue; with none,
            // the user is told no other material needs this.
            rows = selectTable.Select("ItemType=1");
            if (rows.Length == 0)
            {
                WinFunction.ShowNormalMessage("只操作型材，其他物料无需进行物料设置！");
                return;
            }

            dt = new System.Data.DataTable();

            dt.Columns.Add("ItemNCodeID", typeof(System.Int64));
            dt.Columns.Add("ItemAttrib1", typeof(decimal));
            dt.Columns.Add("ItemAttrib2", typeof(decimal));
            dt.Columns.Add("ItemAttrib3", typeof(decimal));
            dt.Columns.Add("ItemAttrib4", typeof(string));
            dt.Columns.Add("ItemAttrib5", typeof(string));
            dt.Columns.Add("ItemAttrib6", typeof(string));
            dt.Columns.Add("LowStorage", typeof(decimal));
            dt.Columns.Add("HightStorage", typeof(decimal));
            dt.Columns.Add("SaftyStorage", typeof(decimal));
            dt.Columns.Add("SndUOMRate", typeof(decimal));
            dt.Columns.Add("IsLockRate", typeof(bool));
            dt.Columns.Add("SndLowStorage", typeof(decimal));
            dt.Columns.Add("SndHightStorage", typeof(decimal));
            dt.Columns.Add("SndSaftyStorage", typeof(decimal));
            dt.Columns.Add("ColorChargeAmount", typeof(decimal));
            dt.Columns.Add("SafetyFactor", typeof(decimal));
            dt.Columns.Add("CargoPosition", typeof(string));
            dt.Columns.Add("PurchasePrice", typeof(decimal));

            for (int i = 0; i < rows.Length; i++)
            {
                row = rows[i];
                r = dt.NewRow();
                r["ItemNCodeID"] = Convert.ToInt32(row["MeterialItemNCodeID"]);
                // DBNull.ToString() gives "", so a missing ItemAttrib1 becomes 0; ItemAttrib2 and
                // ItemAttrib3 are always sent as DBNull.
                r["ItemAttrib1"] = Convert.ToDecimal(row["ItemAttrib1"].ToString() == "" ? "0" : row["ItemAttrib1"]);
                r["ItemAttrib2"] = DBNull.Value;
                r["ItemAttrib3"] = DBNull.Value;
                r["ItemAttrib4"] = row["ItemAttrib4"];
                r["ItemAttrib5"] = row["ItemAttrib5"];
                r["ItemAttrib6"] = row["ItemAttrib6"];
                r["LowStorage"] = DBNull.Value;
                r["HightStorage"] = DBNull.Value;
                // SaftyStorage takes the current PureQtyBal and SndSaftyStorage takes
                // SndPureQtyBal, each defaulting to 0 when empty. All other setting columns are
                // sent as DBNull.
                r["SaftyStorage"] = Convert.ToDecimal(row["PureQtyBal"].ToString() == "" ? "0" : row["PureQtyBal"]);
                r["SndUOMRate"] = DBNull.Value;
                r["IsLockRate"] = DBNull.Value;
                r["SndLowStorage"] = DBNull.Value;
                r["SndHightStorage"] = DBNull.Value;
                r["SndSaftyStorage"] = Convert.ToDecimal(row["SndPureQtyBal"].ToString() == "" ? "0" : row["SndPureQtyBal"]);
                r["ColorChargeAmount"] = DBNull.Value;
                r["SafetyFactor"] = DBNull.Value;
                r["CargoPosition"] = DBNull.Value;
                r["PurchasePrice"] = DBNull.Value;
                dt.Rows.Add(r);
                dt.AcceptChanges();
            }

            if (dt.Rows.Count <= 0)
            {
                return;
            }

            // The confirmation shows how many profile rows will be sent; answering No cancels
            // before any server call.
            if (WinFunction.ShowConfirmMessage("已选择行" + dt.Rows.Count + "行型材，是否继续？") == DialogResult.No)
            {
                return;
            }

            strModule = "供应链";
            strIdentify = "仓库管理_生成型材物料设置";
            strKeyField = "ItemNCodeID";
            strMapKeyField = "ItemNCodeID";

            // The column map pairs the key field ItemNCodeID with its caption so the progress log
            // can label each processed row.
            columnsMap = new System.Data.DataTable();
            columnsMap.Columns.Add("FieldName", typeof(string));
            columnsMap.Columns.Add("FieldCaption", typeof(string));

            row = columnsMap.NewRow();
            row["FieldName"] = "ItemNCodeID";
            row["FieldCaption"] = "物料编码";
            columnsMap.Rows.Add(row);

            // The module name, identifier, key field and map key field all go with the table, so
            // the log records each row by ItemNCodeID.
            ExecuteProgress.ExecuteNewLog(20046, 1016003, dt, "", "", strModule, strIdentify, strKeyField, columnsMap, strMapKeyField, out st, out v);
        }

        #region 自定义方法
        /// <summary>
        /// 读取勾选的物料信息（物料、属性1-6、数量），并返回仓库类型
        /// </summary>
        private string ReadSelectedStock(List<DataRow> ReadSelectedCheckBoxResult, out StockEnum StockType)
        {
            // MaterialStock is the starting value; every path below either keeps it or replaces it
            // with GlassStock or FittingStock.
            StockType = StockEnum.MaterialStock;
            // With no row checked, the stock type comes from the ItemType filter ("0", "1" or "2")
            // and the item text is empty. Any other filter value keeps MaterialStock.
            if (ReadSelectedCheckBoxResult.Count < 1)
            {
                switch (ItemType)
                {
                    case "0":
                        StockType = StockEnum.MaterialStock;
                        break;
                    case "1":
                        StockType = StockEnum.GlassStock;
                        break;
                    case "2":
                        StockType = StockEnum.FittingStock;
                        break;
                }
                return string.Empty;
            }
            string StockInfo = string.Empty;
            string WarehouseItemType = string.Empty;
            try
            {
                // Grouping is on the raw column value, so DBNull and a set value count as two
                // different warehouses.
                if (ReadSelectedCheckBoxResult.GroupBy(p => p["WarehouseItemType"]).Count() > 1)
                {
                    WinFunction.ShowNormalMessage("勾选了多个仓库的物料,请选择同一仓库的物料进行操作！");
                    // This throw is caught by the catch at the end of this method, which calls
                    // DealWithError. The method still returns the empty StockInfo with StockType
                    // MaterialStock, so the calling handler goes on to open its page.
                    throw new Exception();
                }
                foreach (DataRow row in ReadSelectedCheckBoxResult)
                {
                    // Only the first row sets the stock type. The check above makes all rows
                    // agree, and any value other than "0" or "1", including an empty one, gives
                    // FittingStock.
                    if (WarehouseItemType == string.Empty)
                    {
                        WarehouseItemType = row["WarehouseItemType"].ToString();
                        if (WarehouseItemType == "0")
                        {
                            StockType = StockEnum.MaterialStock;
                        }
                        else if (WarehouseItemType == "1")
                        {
                            StockType = StockEnum.GlassStock;
                        }
                        else
                        {
                            StockType = StockEnum.FittingStock;
                        }
                    }
                    // Rows are joined with carriage returns, and each row's fields with tabs.
                    if (StockInfo != "")
                    {
                        StockInfo += "\r";
                    }
                    StockInfo = StockInfo + row["MeterialItemNCodeID"] + "\t";
                    StockInfo = StockInfo + row["ItemAttrib1"] + "\t";
                    StockInfo = StockInfo + row["ItemAttrib2"] + "\t";
                    StockInfo = StockInfo + row["ItemAttrib3"] + "\t";
                    StockInfo = StockInfo + row["ItemAttrib4"] + "\t";
                    StockInfo = StockInfo + row["ItemAttrib5"] + "\t";
                    StockInfo = StockInfo + row["ItemAttrib6"] + "\t";
                    // Each row ends with a fixed quantity of 1. Example: material 105 with
                    // ItemAttrib1 6000 and no other attributes gives "105\t6000\t\t\t\t\t\t1".
                    StockInfo += "1";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            return StockInfo;
        }

        /// <summary>
        /// 读取勾选的物料ID（逗号分隔），并返回仓库类型
        /// </summary>
        private string ReadSelectedStockIDs(List<DataRow> ReadSelectedCheckBoxResult, out StockEnum StockType)
        {
            // An empty list skips the loop and returns "" with MaterialStock; unlike
            // ReadSelectedStock, ItemType is not consulted.
            StockType = StockEnum.MaterialStock;
            string StockIDs = string.Empty;
            string WarehouseItemType = string.Empty;
            try
            {
                // A mixed-warehouse selection returns an empty list right away, with StockType
                // still MaterialStock.
                if (ReadSelectedCheckBoxResult.GroupBy(p => p["WarehouseItemType"]).Count() > 1)
                {
                    WinFunction.ShowNormalMessage("勾选了多个仓库的物料,请选择同一仓库的物料进行操作！");
                    return string.Empty;
                }
                foreach (DataRow row in ReadSelectedCheckBoxResult)
                {
                    if (WarehouseItemType == string.Empty)
                    {
                        WarehouseItemType = row["WarehouseItemType"].ToString();
                        if (WarehouseItemType == "0")
                        {
                            StockType = StockEnum.MaterialStock;
                        }
                        else if (WarehouseItemType == "1")
                        {
                            StockType = StockEnum.GlassStock;
                        }
                        else
                        {
                            StockType = StockEnum.FittingStock;
                        }
                    }
                    // Rows with an empty material id are skipped, so commas appear only between
                    // real ids.
                    if (row["MeterialItemNCodeID"].ToString() != "")
                    {
                        if (StockIDs != "")
                        {
                            StockIDs += ",";
                        }
                        StockIDs = StockIDs + row["MeterialItemNCodeID"];
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            return StockIDs;
        }

        /// <summary>
        /// Shared handler for opened pages: any PageDataDirty event re-runs this page's query
        /// through PerformQuery4Refresh.
        /// </summary>
        private void RefreshOnPageDataDirty(object sender, EventArgs e)
        {
            PerformQuery4Refresh();
        }

        /// <summary>
        /// 只保留数字ID，防止拼接到SQL中的内容被注入
        /// </summary>
        private static string ToSafeIDList(string strBalStockWarehouseID)
        {
            // Splits on commas and keeps only the parts that parse as a long after trimming spaces
            // and single quotes. Example: "12, '34',x" gives "12,34".
            List<string> ids = new List<string>();
            foreach (string part in (strBalStockWarehouseID ?? "").Split(','))
            {
                long id;
                if (long.TryParse(part.Trim().Trim('\''), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            // When no id survives, the SQL "''" is returned so that "in (...)" stays well formed
            // and matches nothing numeric.
            return ids.Count == 0 ? "''" : string.Join(",", ids);
        }

        /// <summary>
        /// Sums, per BalStockWarehouseID, the quantity still open on outer order lines that match
        /// the balance row's item and all six attributes. Missing numeric attributes compare as 0
        /// and missing text attributes as ''. Only lines with an open quantity in either unit, on
        /// headers with ApproveStatus 2 that are not canceled, are counted.
        /// </summary>
        public DataView GetAllOuterOrderIntransit(string strBalStockWarehouseID)
        {
            return (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(string.Format(@"select BalStockWarehouseID, 
sum(isnull(pd.OrderQty,0) - isnull(pd.InStockQty,0 )) as OuterOrderIntransitQty,
sum(isnull(pd.SndOrderQty,0) - isnull(pd.SndInStockQty,0 )) as SndOuterOrderIntransitQty
from IMBalWarehouse imb
	inner join PTOuterOrdeInStockDetail pd on 
		imb.ItemNCodeID=pd.ItemNCodeID and 
		isnull(imb.ItemAttrib1,0) = isnull(pd.ItemAttrib1,0) and
		isnull(imb.ItemAttrib2,0) = isnull(pd.ItemAttrib2,0) and
		isnull(imb.ItemAttrib3,0) = isnull(pd.ItemAttrib3,0) and
		isnull(imb.ItemAttrib4,'') = isnull(pd.ItemAttrib4,'') and
		isnull(imb.ItemAttrib5,'') = isnull(pd.ItemAttrib5,'') and
		isnull(imb.ItemAttrib6,'') = isnull(pd.ItemAttrib6,'')
	inner join PTOuterOrderHeader ph on ph.OuterOrderHeaderNo=pd.OuterOrderHeaderNo
where 
( isnull(pd.OrderQty,0) - isnull(pd.InStockQty,0 ) > 0 or
isnull(pd.SndOrderQty,0) - isnull(pd.SndInStockQty,0 ) > 0 ) and
	ph.ApproveStatus=2 and
    ph.IsCanceled=0 and
    BalStockWarehouseID in ({0})
group by BalStockWarehouseID
", ToSafeIDList(strBalStockWarehouseID)));
        }

        /// <summary>
        /// 获取所有在途采购数
        /// </summary>
        /// <param name="strBalStockWarehouseID">BalStockWarehouseID数组串</param>
        /// <returns></returns>
        public DataView GetAllPurchaseIntransit(string strBalStockWarehouseID)
        {
            // Purchase-order version of GetAllOuterOrderIntransit: sums PurchaseQty minus
            // ReceivedQty, and the Snd pair, per balance row, with the same attribute matching,
            // header conditions and id filtering.
            return (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(string.Format(@"select BalStockWarehouseID,
sum(isnull(pd.PurchaseQty,0) - isnull(pd.ReceivedQty,0 )) as PurchaseIntransitQty,
sum(isnull(pd.SndPurchaseQty,0) - isnull(pd.SndReceivedQty,0 )) as SndPurchaseIntransitQty
from IMBalWarehouse imb
	inner join PMPurchaseOrderDetail pd on 
		imb.ItemNCodeID=pd.ItemNCodeID and 
		isnull(imb.ItemAttrib1,0) = isnull(pd.ItemAttrib1,0) and
		isnull(imb.ItemAttrib2,0) = isnull(pd.ItemAttrib2,0) and
		isnull(imb.ItemAttrib3,0) = isnull(pd.ItemAttrib3,0) and
		isnull(imb.ItemAttrib4,'') = isnull(pd.ItemAttrib4,'') and
		isnull(imb.ItemAttrib5,'') = isnull(pd.ItemAttrib5,'') and
		isnull(imb.ItemAttrib6,'') = isnull(pd.ItemAttrib6,'')  
	inner join PMPurchaseOrderHeader ph on ph.PurchaseOrderNo=pd.PurchaseOrderNo
where 
( isnull(pd.SndPurchaseQty,0) - isnull(pd.SndReceivedQty,0 ) > 0 or
isnull(pd.PurchaseQty,0) - isnull(pd.ReceivedQty,0 ) > 0 ) and
    ph.ApproveStatus=2 and
    ph.IsCanceled=0 and
    BalStockWarehouseID in ({0})
group by BalStockWarehouseID
", ToSafeIDList(strBalStockWarehouseID)));
        }

        /// <summary>
        /// After the base loads the full table, the in-transit columns are added and filled, so
        /// every data path reaches the grid with them.
        /// </summary>
        protected override void OnRetrieveAllDataEvent(TSGetDataEventArgs e)
        {
            base.OnRetrieveAllDataEvent(e);
            DataTable rtn = (DataTable)e.ReturnTable;

            FillIntransitColumns(rtn);
        }

        /// <summary>
        /// The schema table gets the four in-transit columns so the grid knows them before any data
        /// arrives; it is not filled here.
        /// </summary>
        protected override void OnRetrieveSchemaDataEvent(TSGetDataEventArgs e)
        {
            base.OnRetrieveSchemaDataEvent(e);
            DataTable rtn = (DataTable)e.ReturnTable;
            if (rtn != null)
            {
                AddColumns(rtn);
            }
        }

        /// <summary>
        /// Page-by-page loading runs the same filling on each page's table, so the in-transit
        /// values are queried only for the rows on that page.
        /// </summary>
        protected override void OnRetrievePageDataEvent(TSGetPageDataEventArgs e)
        {
            base.OnRetrievePageDataEvent(e);
            DataTable rtn = (DataTable)e.PageTable;

            FillIntransitColumns(rtn);
        }

        /// <summary>
        /// Adds each in-transit column only if missing, so calling it on a table that already has
        /// them leaves it unchanged.
        /// </summary>
        private void AddColumns(DataTable rtn)
        {
            if (rtn.Columns.Contains("OuterOrderIntransitQty") == false)
            {
                rtn.Columns.Add("OuterOrderIntransitQty", typeof(decimal));
            }
            if (rtn.Columns.Contains("SndOuterOrderIntransitQty") == false)
            {
                rtn.Columns.Add("SndOuterOrderIntransitQty", typeof(decimal));
            }
            if (rtn.Columns.Contains("PurchaseIntransitQty") == false)
            {
                rtn.Columns.Add("PurchaseIntransitQty", typeof(decimal));
            }
            if (rtn.Columns.Contains("SndPurchaseIntransitQty") == false)
            {
                rtn.Columns.Add("SndPurchaseIntransitQty", typeof(decimal));
            }
        }

        /// <summary>
        /// Fills the four in-transit columns for the rows of one table. It runs at most two
        /// queries, one per enabled flag on StockCriteria, each covering every balance id in the
        /// table, then matches the results back row by row.
        /// </summary>
        private void FillIntransitColumns(DataTable rtn)
        {
            if (rtn == null)
            {
                return;
            }
            if (rtn.Rows.Count == 0)
            {
                return;
            }

            // Builds the id list from non-null BalStockWarehouseID values. Example: rows 11, 12
            // and null give "11,12".
            string strBalStockWarehouseID = string.Empty;
            for (int xyz = 0; xyz < rtn.Rows.Count; xyz++)
            {
                if (rtn.Rows[xyz]["BalStockWarehouseID"] == DBNull.Value)
                {
                    continue;
                }
                if (strBalStockWarehouseID != string.Empty)
                {
                    strBalStockWarehouseID = strBalStockWarehouseID + ",";
                }
                strBalStockWarehouseID = strBalStockWarehouseID + rtn.Rows[xyz]["BalStockWarehouseID"].ToString();
            }

            // Columns are ensured before filling, since the all-data and page-data tables may not
            // have passed through the schema step.
            AddColumns(rtn);

            DataView vPurchaseIntransit = null, vOutOrderIntransit = null;
            // Each kind of in-transit value is queried only when its flag is set; otherwise those
            // columns stay DBNull.
            if (StockCriteria.ShowPurchaseIntransit)
            {
                vPurchaseIntransit = GetAllPurchaseIntransit(strBalStockWarehouseID);
                if (vPurchaseIntransit != null && vPurchaseIntransit.Count > 0)
                {
                    foreach (DataRow r in rtn.Rows)
                    {
                        // The filter is reset for each grid row to find its total. A row with no
                        // open lines keeps DBNull rather than 0; with results only for 11, row 12
                        // stays empty.
                        vPurchaseIntransit.RowFilter = string.Format("BalStockWarehouseID={0}", r["BalStockWarehouseID"].ToString());
                        if (vPurchaseIntransit.Count > 0)
                        {
                            r["PurchaseIntransitQty"] = vPurchaseIntransit[0]["PurchaseIntransitQty"];
                            r["SndPurchaseIntransitQty"] = vPurchaseIntransit[0]["SndPurchaseIntransitQty"];
                        }
                    }
                }
            }
            if (StockCriteria.ShowOuterOrderIntransit)
            {
                vOutOrderIntransit = GetAllOuterOrderIntransit(strBalStockWarehouseID);
                if (vOutOrderIntransit != null && vOutOrderIntransit.Count > 0)
                {
                    foreach (DataRow r in rtn.Rows)
                    {
                        vOutOrderIntransit.RowFilter = string.Format("BalStockWarehouseID={0}", r["BalStockWarehouseID"].ToString());
                        if (vOutOrderIntransit.Count > 0)
                        {
                            r["OuterOrderIntransitQty"] = vOutOrderIntransit[0]["OuterOrderIntransitQty"];
                            r["SndOuterOrderIntransitQty"] = vOutOrderIntransit[0]["SndOuterOrderIntransitQty"];
                        }
                    }
                }
            }
            // Accepting changes makes the filled values part of the rows' original state, so they
            // do not show as pending edits.
            rtn.AcceptChanges();
        }
        #endregion

        /// <summary>
        /// Opens a new other-inbound bill for the checked items or the warehouse filter, choosing
        /// page and business object by stock type only. It follows the same guard, permission check
        /// before the try, and parameter layout as the other bill openers.
        /// </summary>
        void btnOtherInStock(List<DataRow> ReadSelectedCheckBoxResult)
        {
            if (ReadSelectedCheckBoxResult.Count < 1 && string.IsNullOrWhiteSpace(ItemType))
            {
                WinFunction.ShowNormalMessage("请勾需要采购入库的物料或者过滤仓库类型！");
                return;
            }

            ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("A7300_AddPurchaseInStock");

            string BizObjID = "10177";
            string Item = "1";
            string pageStock = 38002.ToString();

            StockEnum StockType;
            var StockInfo = ReadSelectedStock(ReadSelectedCheckBoxResult, out StockType);

            string ModuleLog = "";
            switch (StockType)
            {
                case StockEnum.MaterialStock:
                    BizObjID = "10177";
                    pageStock = 38002.ToString();
                    Item = "1";
                    ModuleLog = ModuleLogPrefix + "_型材";
                    break;
                case StockEnum.GlassStock:
                    BizObjID = "10179";
                    pageStock = 38003.ToString();
                    Item = "2";
                    ModuleLog = ModuleLogPrefix + "_玻璃";
                    break;
                case StockEnum.FittingStock:
                    BizObjID = "10181";
                    pageStock = 38005.ToString();
                    Item = "3";
                    ModuleLog = ModuleLogPrefix + "_配件";
                    break;
                default:
                    break;
            }
            try
            {
                ModuleLog = ModuleLog + "其他入库单";
                string[] localVarParmsXZ = new string[] { pageStock, "_PageStatus", "_Add", "_BizObjID", BizObjID, "_ModuleLog", ModuleLog, "ImportItemInfo", StockInfo, "ItemType", Item };
                ZalveZa.IUI.IPageApp localPage = RequestPage.GetPageByURLParams(localVarParmsXZ);
                ((UIBill)localPage).PageDataDirty += new System.EventHandler(this.RefreshOnPageDataDirty);
                ZalveZa.PageCommon.SettingHelper.ShowPage4TabApp(localPage);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
