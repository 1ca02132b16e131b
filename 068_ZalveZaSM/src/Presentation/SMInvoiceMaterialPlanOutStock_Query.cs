/*
 * Serves a query page over a material shipping plan and turns the checked plan rows into a new
 * profile or fitting stock-out bill. Each query appends the result's fixed filter to the grid
 * criteria. In CustomAction, the two buttons check the selected rows, choose a target warehouse
 * from the order type, look up that warehouse's id, and open a bill page. Before showing that page
 * they attach two handlers: UIReady copies the same selected rows into the bill's detail grid, and
 * PageDataDirty re-runs this query. The selected rows and the material type are stored on the
 * instance between the button click and the UIReady callback.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.IUI;
using ZalveZa.IAdapter;
using ZalveZa.SM.Adapter;
using ZalveZa;
namespace ZalveZa.SM.Presentation
{
    [Activate(5044505,"", "材料发货计划表", "材料发货计划")]
    [ActivateChild(20022,typeof(ZENROVIO.SM.UINewMortgageContractConfirm),"12.07.03","可发货订单","材料发货计划",true)]
    [ActivateChild(2002701, typeof(ZENROVIO.SM.UISMInvoiceMaterialPlanExported), "12.07.02", "发货计划管理", "材料发货计划", true)]
    public partial class SMInvoiceMaterialPlanOutStock_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Passes the page parameters and the host control collection straight to the base query
        /// presentation.
        /// </summary>
        public SMInvoiceMaterialPlanOutStock_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Rebuilds the query arguments so the grid criteria also carry the result's FixedFilter.
        /// Page index and the first and last flags pass through unchanged. Example: grid "A=1" with
        /// fixed "B=2" gives "A=1 and B=2"; an empty grid gives just "B=2".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {

            string strFieldCriteria = e.FieldsCriteria;
            string strGridCriteria = e.GridCriteria;
            int idxPage = e.ToPageIndex;

            bool isFirst = e.ToFirstPage, isLast = e.ToLastPage;

            // The typed result is cached on first use. The same lazy assignment also appears in
            // PerformAction and in both buttons, so whichever runs first sets it.
            if (m_PlanResult == null)
            {
                m_PlanResult = AdapterResult as SMInvoiceMaterialPlanOutStock_Result;
            }

            // " and " is added only when both parts have text, so an empty side never leaves a
            // dangling operator.
            if (!string.IsNullOrWhiteSpace(strGridCriteria) && !string.IsNullOrWhiteSpace(m_PlanResult.FixedFilter))
            {
                strGridCriteria = strGridCriteria + " and ";
            }
            // Concatenating a null or empty FixedFilter leaves the grid criteria as they were.
            strGridCriteria = strGridCriteria + m_PlanResult.FixedFilter;

            base.OnPerformQuery(new PerformQueryEventArgs(strFieldCriteria, strGridCriteria, idxPage, isFirst, isLast));
        }


        /// <summary>
        /// The base action runs first, so the adapter result it prepares is in place before the
        /// typed reference is cached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void PerformAction(string strAction)
        {
            base.PerformAction(strAction);
            if (m_PlanResult == null)
                m_PlanResult = AdapterResult as SMInvoiceMaterialPlanOutStock_Result;
        }


        #region 定制化实现

        /// <summary>
        /// The base handles its own actions first. Only the two stock-out button names get extra
        /// handling here; any other action name falls through with just the base work.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);

            // These locals are shared by both branches. lstCustomer never holds more than one id,
            // because only the first row adds to it and later rows must match that id.
            string strModuleLog = string.Empty;
            string strBillType = "";
            string strWarehouse = string.Empty;
            List<long> lstCustomer = new List<long>();
            decimal planQty = 0;
            string strPageID = string.Empty;
            string strBizObjID = string.Empty;
            StringBuilder sbIDs = new StringBuilder();
            string strWarehouseNCodeID = "";
            string strWarehouseItemType = "";
            string sWhere = "";
            DataView dv = new DataView();
            IPageApp ui;
            int pageID;

            #region 根据不同的按钮执行：新增型材/配件发货计划表

            // Profile branch: every selected row must be a profile material (type 1). All rows
            // must also share one order type, one customer and one non-blank sell warehouse.
            if (strAction == "btnCreateOutStockOrder")
            {
                if (m_PlanResult == null)
                    m_PlanResult = AdapterResult as SMInvoiceMaterialPlanOutStock_Result;

                // GenerateStockIn runs before the checked rows are read. m_SelectedRows keeps
                // those rows until GiveUIBill_UIReady copies them into the new bill.
                m_PlanResult.GenerateStockIn();
                m_SelectedRows = m_PlanResult.ReadSelectedCheckBox();
                // With nothing checked the action ends here, and no page is opened.
                if (m_SelectedRows.Count == 0)
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                    return;
                }

                // Stored on the instance so GiveUIBill_UIReady can skip rows of another material
                // type.
                m_MaterialItemType = 1;
                strBillType = "";
                string strSellWarehouse = "";

                // Any failed check shows a message and returns before a page opens. The first row
                // fixes the order type, the customer and the warehouse that later rows must match.
                foreach (DataRow dic in m_SelectedRows)
                {
                    string strPreference = dic["PreferenceBillMaterial"] == DBNull.Value ? "" : dic["PreferenceBillMaterial"].ToString();
                    // A blank order type sets nothing to compare against. Rows typed "", then "4"
                    // pass and leave "4". Rows typed "4", then "" stop, because "" differs from
                    // "4".
                    if (strBillType != "" && strBillType != strPreference)
                    {
                        WinFunction.ShowNormalMessage("所选订单的订单类型不一致，不允许同时发货，操作中断。请检查后再操作。");
                        return;
                    }
                    strBillType = strPreference;

                    // Convert.ToInt64 throws on DBNull, so every selected row needs a customer id.
                    long customerID = Convert.ToInt64(dic["CustomerNCodeID"]);
                    if (lstCustomer.Count > 0)
                    {
                        if (!lstCustomer.Contains(customerID))
                        {
                            WinFunction.ShowErrorMessage("相同客户才允许生成同一出库单！");
                            return;
                        }
                    }
                    else
                    {
                        lstCustomer.Add(customerID);
                    }

                    // A value that fails to parse leaves planQty at 0 and is rejected as zero.
                    // Negative quantities are rejected as well.
                    decimal.TryParse(dic["CurrentPlanQty"].ToString(), out planQty);
                    if (planQty <= 0)
                    {
                        WinFunction.ShowErrorMessage("本次计划数量须大于0");
                        return;
                    }

                    // Compared as text, so the column must hold exactly "1" for a profile row.
                    if (dic["MeterialItemType"].ToString() != m_MaterialItemType.ToString())
                    {
                        WinFunction.ShowErrorMessage("包含非型材的材料，操作取消。");
                        return;
                    }

                    // Blank warehouses are ignored here. Rows A, blank, A pass; rows A, B stop the
                    // action.
                    string strRowWarehouse = dic["WarehouseNCodeName"].ToString().Trim();
                    if (strRowWarehouse != "")
                    {
                        if (strSellWarehouse == "")
                        {
                            strSellWarehouse = strRowWarehouse;
                        }
                        else if (strSellWarehouse != strRowWarehouse)
                        {
                            WinFunction.ShowErrorMessage("有不同仓库，操作取消。");
                            return;
                        }
                    }

                    // IDs are collected with a trailing comma. Each later use trims that comma,
                    // giving for example "11,12".
                    sbIDs.Append(dic["InvoiceDetailID"] + ",");
                }

                // Order type "0" maps to a stock-preparation warehouse. A blank or generic profile
                // warehouse becomes "备料仓", and a name such as "X" becomes "X备料仓". Types other than
                // "0", "4" and "20" leave strWarehouse empty.
                if (strBillType == "0")
                {
                    if (strSellWarehouse == "型材仓" || strSellWarehouse == "")
                        strWarehouse = "备料仓";
                    else
                        strWarehouse = strSellWarehouse + "备料仓";
                }
                else if (strBillType == "4")
                {
                    // This is the default for type "4". It is replaced when an earlier class-101
                    // stock-out for these invoice details names a warehouse.
                    strWarehouse = "型材仓";
                    SetClassifyForStockOut(sbIDs.ToString().TrimEnd(new char[] { ',' }), ref strWarehouse, 101);
                }
                else if (strBillType == "20")
                {
                    // This is the default for type "20". It is replaced by the warehouse of an
                    // existing class-102 stock bill found through the linked purchase order
                    // details.
                    strWarehouse = "代发仓";
                    SetClassifyForStockOut2(sbIDs.ToString().TrimEnd(new char[] { ',' }), ref strWarehouse, 102);
                }

                pageID = 38002;
                strPageID = pageID.ToString();
                strBizObjID = "11101";
                // The warehouse name becomes a LIKE pattern. Single quotes are doubled so the name
                // stays inside the SQL literal.
                sWhere = "bd.NCodeName like '" + strWarehouse.Replace("'", "''") + "'";
                dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(@"
select iw.NCodeItemID,iw.DefaultLocationNCodeID,iw.WarehouseItemType 
from dbo.IMWarehouse iw inner join BDNCode bd on iw.NCodeItemID = bd.NCodeItemID 
where bd.NCodeForbidden = 0 and " + sWhere);
                // Only the first matching enabled warehouse is used. With no match, the id and
                // item type stay empty strings and go to the bill page that way.
                if (dv.Count > 0)
                {
                    strWarehouseItemType = dv.Table.Rows[0]["WarehouseItemType"] == DBNull.Value ? "" : dv.Table.Rows[0]["WarehouseItemType"].ToString();
                    strWarehouseNCodeID = dv.Table.Rows[0]["NCodeItemID"].ToString();
                }

                // The caller's module log name, if given, is extended with this action's label.
                // Otherwise a fixed label is used.
                if (PageParms.ContainsKey("_ModuleLog"))
                    strModuleLog = PageParms["_ModuleLog"] + "_生成型材出库单";
                else
                    strModuleLog = "型材贸易_可发货订单_生成型材出库单";

                // After the page id, the array holds name and value pairs. The customer comes from
                // the single list entry, and ItemType "1" tells the bill this is a profile
                // stock-out.
                ui = (IPageApp)RequestPage.GetPageByURLParams(new string[] { strPageID, "_PageStatus", "_Add", "_BizObjID", strBizObjID, "CustomerNCodeID", lstCustomer[0].ToString(), "InvoiceDetailID", sbIDs.ToString().TrimEnd(new char[] { ',' }), "SellWarehouseItemType", strWarehouseItemType, "ItemType", "1", "WarehouseNCodeID", strWarehouseNCodeID, "_ModuleLog", strModuleLog });
                // The casts to UIBill and PresentationEdit run inside the try. If the returned
                // page is another type, the error goes to DealWithError and the page is not shown.
                try
                {
                    ((PresentationEdit)((UIBill)ui).EditPresentation).UIReady += new UIReadyEventHandler(GiveUIBill_UIReady);
                    ((UIBill)ui).PageDataDirty += new EventHandler(UIBill_PageDataDirty);
                    SettingHelper.ShowPage4TabApp(ui);
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            }
            else if (strAction == "btnCreateOutFittingStockOrder")
            {
                // strBillType still holds "" from its declaration, so the first row again sets the
                // order type.
                if (m_PlanResult == null)
                    m_PlanResult = AdapterResult as SMInvoiceMaterialPlanOutStock_Result;

                m_PlanResult.GenerateStockIn();
                m_SelectedRows = m_PlanResult.ReadSelectedCheckBox();
                if (m_SelectedRows.Count == 0)
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                    return;
                }

                // Fitting rows carry type 3. GiveUIBill_UIReady later keeps only rows of this
                // type.
                m_MaterialItemType = 3;
                string strFittingWarehouse = "";

                foreach (DataRow dic in m_SelectedRows)
                {
                    string strPreference = dic["PreferenceBillMaterial"] == DBNull.Value ? "" : dic["PreferenceBillMaterial"].ToString();
                    if (strBillType != "" && strBillType != strPreference)
                    {
                        WinFunction.ShowNormalMessage("所选订单的订单类型不一致，不允许同时发货，操作中断。请检查后再操作。");
                        return;
                    }
                    strBillType = strPreference;

                    long customerID = Convert.ToInt64(dic["CustomerNCodeID"]);
                    if (lstCustomer.Count > 0)
                    {
                        if (!lstCustomer.Contains(customerID))
                        {
                            WinFunction.ShowErrorMessage("相同客户才允许生成同一出库单！");
                            return;
                        }
                    }
                    else
                    {
                        lstCustomer.Add(customerID);
                    }

                    decimal.TryParse(dic["CurrentPlanQty"].ToString(), out planQty);
                    if (planQty <= 0)
                    {
                        WinFunction.ShowErrorMessage("本次计划数量须大于0");
                        return;
                    }

                    if (dic["MeterialItemType"].ToString() != m_MaterialItemType.ToString())
                    {
                        WinFunction.ShowErrorMessage("包含非配件的材料，操作取消。");
                        return;
                    }

                    // The fitting warehouse column is checked the same way: blanks are skipped and
                    // two different names stop the action.
                    string strRowWarehouse = dic["FittingWarehouseNCodeName"].ToString().Trim();
                    if (strRowWarehouse != "")
                    {
                        if (strFittingWarehouse == "")
                        {
                            strFittingWarehouse = strRowWarehouse;
                        }
                        else if (strFittingWarehouse != strRowWarehouse)
                        {
                            WinFunction.ShowErrorMessage("有不同仓库，操作取消。");
                            return;
                        }
                    }

                    sbIDs.Append(dic["InvoiceDetailID"] + ",");
                }

                // This starts from the row warehouse. For type "0", a blank or generic fitting
                // warehouse becomes "配件仓" and another name gets the "备料仓" suffix. Types "4" and
                // "20" look up earlier stock-outs of class 101 or 102, and any other type keeps
                // the row warehouse.
                strWarehouse = strFittingWarehouse;
                if (strBillType == "0")
                {
                    if (strFittingWarehouse == "配件仓" || strFittingWarehouse == "")
                        strWarehouse = "配件仓";
                    else
                        strWarehouse = strFittingWarehouse + "备料仓";
                }
                else if (strBillType == "4")
                {
                    SetClassifyForStockOut(sbIDs.ToString().TrimEnd(new char[] { ',' }), ref strWarehouse, 101);
                }
                else if (strBillType == "20")
                {
                    SetClassifyForStockOut(sbIDs.ToString().TrimEnd(new char[] { ',' }), ref strWarehouse, 102);
                }

                pageID = 38005;
                strPageID = pageID.ToString();
                strBizObjID = "11105";
                // When no row and no earlier stock-out gave a warehouse, the general fitting
                // warehouse is used.
                if (strWarehouse == "")
                {
                    strWarehouse = "配件仓";
                }
                sWhere = "bd.NCodeName like '" + strWarehouse.Replace("'", "''") + "'";
                dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(@"
select iw.NCodeItemID,iw.DefaultLocationNCodeID,iw.WarehouseItemType 
from dbo.IMWarehouse iw inner join BDNCode bd on iw.NCodeItemID = bd.NCodeItemID 
where bd.NCodeForbidden = 0 and " + sWhere);
                // As in the profile branch, only the first lookup row sets the warehouse id and
                // item type.
                if (dv.Count > 0)
                {
                    strWarehouseItemType = dv.Table.Rows[0]["WarehouseItemType"] == DBNull.Value ? "" : dv.Table.Rows[0]["WarehouseItemType"].ToString();
                    strWarehouseNCodeID = dv.Table.Rows[0]["NCodeItemID"].ToString();
                }

                if (PageParms.ContainsKey("_ModuleLog"))
                    strModuleLog = PageParms["_ModuleLog"] + "_生成配件出库单";
                else
                    strModuleLog = "型材贸易_可发货订单_生成配件出库单";

                ui = (IPageApp)RequestPage.GetPageByURLParams(new string[] { strPageID, "_PageStatus", "_Add", "_BizObjID", strBizObjID, "CustomerNCodeID", lstCustomer[0].ToString(), "InvoiceDetailID", sbIDs.ToString().TrimEnd(new char[] { ',' }), "SellWarehouseItemType", strWarehouseItemType, "ItemType", "3", "WarehouseNCodeID", strWarehouseNCodeID, "_ModuleLog", strModuleLog });
                try
                {
                    ((PresentationEdit)((UIBill)ui).EditPresentation).UIReady += new UIReadyEventHandler(GiveUIBill_UIReady);
                    ((UIBill)ui).PageDataDirty += new EventHandler(UIBill_PageDataDirty);
                    SettingHelper.ShowPage4TabApp(ui);
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            }

            #endregion 根据不同的按钮执行：新增型材/配件发货计划表
        }
        #endregion 定制化实现


        /// <summary>
        /// Raised by the opened bill page. It re-runs this query so the shipping plan list reflects
        /// the new stock-out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UIBill_PageDataDirty(object sender, EventArgs e)
        {
            this.PerformQuery4Refresh();
        }


        /// <summary>
        /// Runs when the opened bill's edit presentation is ready. It builds rows with the same
        /// columns as the first child grid's data (Clone copies the schema only) and fills them
        /// from m_SelectedRows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GiveUIBill_UIReady(object sender, ZalveZa.BaseType.UIReadyEventArgs e)
        {
            IAdapterResult childResult = (IAdapterResult)((PresentationQuery)((PresentationEdit)sender).PresentationChildren[0]).AdapterResult;
            DataTable dtStock = childResult.ReadDataSource().Table.Clone();

            foreach (DataRow dic in m_SelectedRows)
            {
                // The new row is created before the skip checks. A skipped row is never added to
                // dtStock.
                DataRow drNew = dtStock.NewRow();
                //物料编号=[ItemNCodeID]
                string itemNCodeID = dic["ItemNCodeID"].ToString();
                // Rows without an item id, or of the other material type, are left out of the
                // bill.
                if (itemNCodeID == "")
                {
                    continue;
                }
                if (dic["MeterialItemType"].ToString() != m_MaterialItemType.ToString())
                {
                    continue;
                }

                string mItemAttrib4 = dic["ItemAttrib4"].ToString().Trim();
                // A null size becomes 0. The cache key joins item id, size and attribute 4, for
                // example "1001_2.5_A".
                decimal mItemAttrib1 = Convert.ToDecimal(dic["ItemAttrib1"] == DBNull.Value ? 0 : dic["ItemAttrib1"]);

                string costType = itemNCodeID + "_" + mItemAttrib1.ToString() + "_" + mItemAttrib4;
                decimal costPrice;

                // Prices are cached by key, so later rows with the same item, size and attribute
                // reuse a single GetMeterialPrice result.
                if (cbCostPrice.ContainsKey(costType))
                {
                    costPrice = cbCostPrice[costType];
                }
                else
                {
                    costPrice = CommonHelper.GetMeterialPrice(Convert.ToInt64(itemNCodeID), mItemAttrib1, mItemAttrib4);
                    cbCostPrice.Add(costType, costPrice);
                }


                drNew["CostPrice"] = costPrice;

                //合同金额=出库数量 * 成本价
                drNew["TotalAmount"] = costPrice * Convert.ToDecimal(dic["UnGenedDispatchQty"] == DBNull.Value ? 0 : dic["UnGenedDispatchQty"]);

                //生产备注=备注=[Description]
                drNew["Description"] = dic["DetailDescription"];
                //合同金额=计划发货合同金额=[CommonQty] [生成型材出库单复制突出的数量为库存量未生成出库单的可发货量]
                drNew["CommonQty"] = dic["UnGenedDispatchQty"];
                drNew["SalePrice"] = dic["OriginalBillPrice"];
                drNew["SaleAmount"] = dic["OriginalTotalAmount"];
                //产品开周岁数 装箱材料用到：发票明细带过来的
                drNew["CustomerTare"] = dic["AllCube"];
                drNew["InvoiceNo"] = dic["InvoiceNo"];
                drNew["InvoiceDetailID"] = dic["InvoiceDetailID"];
                //限制换算：发票明细带过来的
                drNew["IsLockRate"] = dic["ItemIsLockRate"];
                //屏幕尺寸;窗型=产品尺寸/尺寸=[ItemAttrib1] [应为复制单头所带]
                drNew["ItemAttrib1"] = dic["ItemAttrib1"];
                //开启方式=开启方式ID
                drNew["ItemAttrib2"] = dic["ItemAttrib2"];

                drNew["ItemAttrib3"] = dic["ItemAttrib3"];
                drNew["ItemAttrib4"] = dic["ItemAttrib4"];
                drNew["ItemAttrib5"] = dic["ItemAttrib5"];
                //型号=型号ID=[ItemAttrib6] [应为复制单头所带]
                drNew["ItemAttrib6"] = dic["ItemAttrib6"];
                //生产编码
                drNew["ItemNCode"] = dic["ItemNCode"];
                drNew["ItemNCodeID"] = dic["ItemNCodeID"];
                //材料名称=图号=[ItemNCodeName] [应为复制单头所带]
                drNew["ItemNCodeName"] = dic["ItemNCodeName"];
                //出库数量=合同数量=[PureQty]  修改是合同数量
                drNew["PureQty"] = dic["UnGenedDispatchQty"];
                //送货数量=送达数量=[SndPureQty]
                drNew["SndPureQty"] = dic["UnGenedSndDispatchQty"];
                //送达单位=[SndUOM]
                drNew["SndUOM"] = dic["SndUOM"];
                drNew["SndUOMID"] = dic["SndUOMID"];
                //送货转换比=送达比例=[SndUOMRate]
                drNew["SndUOMRate"] = dic["SndUOMRate"];
                //单位=合同单位=[UOM]
                drNew["StockBillUOMID"] = dic["UOMID"];
                drNew["UOM"] = dic["UOM"];
                drNew["UOMID"] = dic["UOMID"];
                //送木数
                drNew["ItemSndUOMRate"] = dic["ItemSndUOMRate"];
                //转换比=换算比例=[StockBillUOMRate]  此处当初是生成型材的时候才填写的，是因为送达比例是订行；现在到做出库的时候不知道用什么换算比例。。问过生产商了，就赋值就行
                drNew["StockBillUOMRate"] = dic["StockBillUOMRate"];
                //送达换算分子分母=送货比例换算算法=[STConvertRateType]
                drNew["STConvertRateType"] = dic["STConvertRateType"];
                //送货比例换算算法 同发票
                drNew["STConvertRateDirect"] = dic["STConvertRateDirect"];
                //换算算法=生产算法？=[ConvertRateFormula]
                drNew["ConvertRateFormula"] = dic["STConvertRateFormula"];
                // 换算方向：同发票明细带过来的
                drNew["ConvertRateDirect"] = dic["ConvertRateDirect"];
                //换算分子分母;换算算法=> 换算比例=[ConvertRateType]  生成型材的时候选择的是生产订行的
                drNew["ConvertRateType"] = dic["ConvertRateType"];
                dtStock.Rows.Add(drNew);
            }

            // Rows are marked unchanged before being handed to the child result's
            // ImportMultiInputData in one batch.
            dtStock.AcceptChanges();
            childResult.ImportMultiInputData(dtStock);
        }

        /// <summary>
        /// Sets the business object id to 20022, the same id as the first ActivateChild entry,
        /// before the base creates the edit page.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            args.PageParms["_BizObjID"] = "20022";//私有的业务类型
            base.OnUICreateEdit(args);
        }

        /// <summary>
        /// Outside tab-app style, the edit page opens as a dialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnUIShowEdit(UIShowEditEventArgs args)
        {
            if (!SettingHelper.TSUseTabAppStyle)
            {
                args.ShowInDialog = true;
            }

            // An edit page requested in _Add status from this query is switched to _View before it
            // is shown.
            if (args.PageParms.ContainsKey("_PageStatus")
                && args.PageParms["_PageStatus"] == "_Add")
            {
                args.PageParms["_PageStatus"] = "_View";
            }

            base.OnUIShowEdit(args);
        }

        #region 生成出库单归类设置
        /// <summary>
        /// 根据发票明细和单据类别查找已生成出库单的仓库名称
        /// </summary>
        private void SetClassifyForStockOut(string sIDs, ref string strUI, int btype)
        {
            // Reads view 2002701, the same id as the second ActivateChild page, for the given
            // invoice details and bill class. The first row's warehouse name overwrites strUI.
            // With no rows, the caller's default stays.
            System.Data.DataView dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(2002701, "WarehouseNCodeName", string.Format("InvoiceDetailID in ({0}) and BDBillClassID = {1}", sIDs, btype));
            if (dv.Count > 0)
            {
                strUI = dv[0]["WarehouseNCodeName"].ToString().Trim();
            }
        }


        /// <summary>
        /// 根据发票明细和单据类别查找已生成出库单的仓库名称
        /// </summary>
        private void SetClassifyForStockOut2(string sIDs, ref string strUI, int btype)
        {
            // The four locals receive the DirectCall status through ref parameters.
            int result = 0;
            CYSAREX.Data.Contants.enDataProxyError intError = 0;
            string err = "";
            int intExtra = 0;
            // Finds stock bills of the given class whose purchase order details link to these
            // invoice details. It returns the header warehouse name.
            System.Data.DataView dv = ZalveZa.Data.WSSynCaller.DirectCall((string)string.Format(@"
select w.NCodeName
from dbo.IMStockBillDetail id
inner join dbo.IMStockBillHeader ih on id.StockBillNo = ih.StockBillNo
left join dbo.IMWarehouse w on w.NCodeItemID = ih.WarehouseNCodeID 
left join dbo.PMPurchaseOrderDetail pd on pd.PurchaseOrderDetailID = id.PurchaseOrderDetailID
where  pd.InvoiceDetailID in ({0}) and ih.BDBillClassID = {1}", sIDs, btype), "", ref result, ref intError, ref err, ref intExtra);
            // The status code, error value and message go to ParseDBReturn before the view is
            // read.
            WinFunction.ParseDBReturn(result, intError, err);
            // As in SetClassifyForStockOut, only the first row is used, and the caller's default
            // stays when none match.
            if (dv.Count > 0)
            {
                strUI = dv[0]["NCodeName"].ToString().Trim();
            }
        }
        #endregion 生成出库单归类设置



        /// <summary>
        /// 报表参数设置
        /// </summary>
        /// <param name="args"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            // The base sets up the report arguments first, then SetPrintArgs is applied with 1.
            base.OnRequestReportArgsReady(args);

            base.SetPrintArgs(args, 1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnEndPrint(object sender, EventArgs e)
        {
            // After the base end-of-print handling, the print status is inserted first and then
            // set by invoice, in that order.
            base.OnEndPrint(sender, e);
            base.InsertPrintReportStatus();
            base.SetPrintReportStatusByInvoice();
        }


    }
}
