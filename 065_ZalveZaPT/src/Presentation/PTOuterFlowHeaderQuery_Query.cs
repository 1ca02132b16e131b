/*
 * Serves as a query list page for outsourced processing orders: toolbar actions open related
 * dialog pages, and most of them re-run the query when the dialog reports changed data. Two
 * actions turn the selected approved, uncompleted rows of a single supplier into a new stock-in or
 * stock-out bill. Each one queries a view for quantities not yet turned into stock, adds computed
 * quantity and price columns, and imports the table into the bill's first child presentation once
 * its UI is ready. Edit pages for business object 20075 are swapped according to the current row's
 * material type, and approve, unapprove and delete actions run a permission check chosen by each
 * selected row's material type. Material prices looked up for stock-out bills are kept in a
 * dictionary field that lives as long as the page instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.IPage;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using System.Data;
using ZalveZa.UIBase_Perm;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;


namespace ZalveZa.PT.Presentation
{
    /// <summary>
    /// 功能描述：穿条序时簿查询框架
    /// </summary>
    public partial class PTOuterFlowHeaderQuery_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Holds material prices keyed by item ID, attribute 1 and attribute 4 joined with
        /// underscores. Only CreateOuterOutStock fills it, and nothing clears it, so each key is
        /// looked up once for the life of this page instance and reused by later stock-out builds.
        /// </summary>
        private Dictionary<string, decimal> materialPriceCache = new Dictionary<string, decimal>();

        /// <summary>
        /// 执行查询时触发。
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // Delegates straight to the base query without adding any filter.
            base.OnPerformQuery(e);
        }

        /// <summary>
        /// 添加相关操作
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            // Each case builds its log label the same way: it appends a suffix to the caller's
            // _ModuleLog parameter, or uses a fixed default path when that parameter is absent.
            string moduleLog;
            switch (strAction)
            {
                // Opens a dialog page chosen by page ID and _BizObjID. After it closes, the list
                // is re-queried only if the dialog reports dirty data, so edits made there show up
                // in this list.
                case "btnGlue":
                    if (this.PageParms.ContainsKey("_ModuleLog"))
                        moduleLog = this.PageParms["_ModuleLog"] + "_穿胶条";
                    else
                        moduleLog = "供应链_委外管理_穿胶条";
                    IPageApp icn = RequestPage.GetPageByURLParams("36010",
                                                  "_BizObjID", "20034",
                                                  "_ModuleLog", moduleLog);
                    RequestPage.ShowDialogPage(icn);
                    if (icn.IsDataDirty)
                        PerformQuery4Refresh();
                    break;
                case "btnGlueList":
                    if (this.PageParms.ContainsKey("_ModuleLog"))
                        moduleLog = this.PageParms["_ModuleLog"] + "_穿胶条序时簿";
                    else
                        moduleLog = "供应链_委外管理_穿胶条序时簿";
                    IPageApp ict = RequestPage.GetPageByURLParams("36009",
                                                  "_BizObjID", "20034",
                                                  "_ModuleLog", moduleLog);
                    RequestPage.ShowDialogPage(ict);
                    if (ict.IsDataDirty)
                        this.PerformQuery4Refresh();
                    break;
                case "btnColor":
                    if (this.PageParms.ContainsKey("_ModuleLog"))
                        moduleLog = this.PageParms["_ModuleLog"] + "_分色单";
                    else
                        moduleLog = "供应链_委外管理_分色单";
                    IPageApp icl = RequestPage.GetPageByURLParams("36008",
                                                  "_BizObjID", "20031",
                                                  "_ModuleLog", moduleLog);
                    RequestPage.ShowDialogPage(icl);
                    if (icl.IsDataDirty)
                        PerformQuery4Refresh();
                    break;
                // No refresh follows this dialog or the stock-in summary below, so changes made in
                // them appear only after the next query here.
                case "btnColorList":
                    if (this.PageParms.ContainsKey("_ModuleLog"))
                        moduleLog = this.PageParms["_ModuleLog"] + "_分色单序时簿";
                    else
                        moduleLog = "供应链_委外管理_分色单序时簿";
                    IPageApp icls = RequestPage.GetPageByURLParams("36007",
                                                  "_BizObjID", "20031",
                                                  "_ModuleLog", moduleLog);
                    RequestPage.ShowDialogPage(icls);
                    break;
                case "btnStockInList":
                    if (this.PageParms.ContainsKey("_ModuleLog"))
                        moduleLog = this.PageParms["_ModuleLog"] + "_委外加工入库汇总序时簿";
                    else
                        moduleLog = "供应链_委外管理_委外加工入库汇总序时簿";
                    IPageApp iaa = RequestPage.GetPageByURLParams("36013",
                                                   "_BizObjID", "20060",
                                                   "_ModuleLog", moduleLog);
                    RequestPage.ShowDialogPage(iaa);
                    break;
                case "btnStockIn":
                    if (this.PageParms.ContainsKey("_ModuleLog"))
                        moduleLog = this.PageParms["_ModuleLog"] + "_型材委外入库处理";
                    else
                        moduleLog = "供应链_委外管理_型材委外入库处理";
                    IPageApp ON = RequestPage.GetPageByURLParams("36012",
                                                                 "_BizObjID", "20042",
                                                                 "_ModuleLog", moduleLog);
                    RequestPage.ShowDialogPage(ON);
                    if (ON.IsDataDirty)
                        this.PerformQuery4Refresh();
                    break;
                case "btnInStockList":
                    if (this.PageParms.ContainsKey("_ModuleLog"))
                        moduleLog = this.PageParms["_ModuleLog"] + "_型材委外加工入库序时簿";
                    else
                        moduleLog = "供应链_委外管理_型材委外加工入库序时簿";
                    // Both stock list cases open the same page ID and differ only in _BizObjID and
                    // BDBillClassID. The dialog's result is not checked.
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams("38031",
                                                  "_BizObjID", "447",
                                                  "WarehouseItemType", "0",
                                                  "BDBillClassID", "108",
                                                  "_ModuleLog", moduleLog));
                    break;
                case "btnOutStockList":
                    if (this.PageParms.ContainsKey("_ModuleLog"))
                        moduleLog = this.PageParms["_ModuleLog"] + "_型材委外加工出库序时簿";
                    else
                        moduleLog = "供应链_委外管理_型材委外加工出库序时簿";
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams("38031",
                                                  "_BizObjID", "446",
                                                  "WarehouseItemType", "0",
                                                  "BDBillClassID", "128",
                                                  "_ModuleLog", moduleLog));
                    break;
                // The two Create methods show a message and throw when the selection is invalid,
                // so the base call after the switch is skipped in that case.
                case "btnProduceOuterInStock":
                    CreateOuterInStock();
                    break;
                case "btnProduceOuterOutStock":
                    CreateOuterOutStock();
                    break;
            }
            // Runs for every action string, whether or not a case above matched, unless a Create
            // method threw first.
            base.CustomAction(strAction);
        }


        /// <summary>
        /// 生成委外加工入库单
        /// </summary>
        private void CreateOuterInStock()
        {
            // Builds a new stock-in bill from the selection. Qualifying rows give a comma list of
            // detail IDs, view 2007501 returns the details still having ungenerated secondary
            // quantity, price columns are filled from the machining price, and the table is handed
            // to a bill page opened in add mode for the chosen supplier.
            DataView dtView;
            DataTable dt;
            string strNo = string.Empty;
            string strSupplierNCodeID = "";
            bool isExit = false;
            // Returns the selected rows as a table; null is treated the same as an empty or
            // invalid selection.
            DataTable objSel = AdapterResult.ReadMultiSelect();
            strNo = "";
            strSupplierNCodeID = "";
            isExit = false;
            if (objSel == null)
            {
                WinFunction.ShowNormalMessage("请选择有效目标行(已审核未结单的单据)。");
                // The empty exception only aborts the action after the message has been shown.
                throw new Exception("");
            }
            // A row counts only if ApproveStatus is "2", the detail ID parses as a long, and
            // IsCompleted is "0"; other rows are skipped silently. Example: selecting qualifying
            // rows for supplier A, A, then B stops at B, while an unapproved row for B would
            // simply be skipped and cause no error.
            foreach (DataRow row in objSel.Rows)
            {
                if (row["ApproveStatus"].ToString().Trim() != "2")
                    continue;
                if (row["OuterOrdeInStockDetailID"] == DBNull.Value)
                    continue;
                long detailID;
                if (!long.TryParse(row["OuterOrdeInStockDetailID"].ToString().Trim(), out detailID))
                    continue;
                if (row["IsCompleted"].ToString().Trim() != "0")
                    continue;
                string supplierNCodeID = row["SupplierNCodeID"].ToString().Trim();
                // The first qualifying row fixes the supplier, and any later qualifying row with a
                // different supplier sets the flag and ends the loop. If that first supplier ID is
                // empty, the reference stays empty and the next row sets it.
                if (strSupplierNCodeID != "" && (supplierNCodeID != strSupplierNCodeID))
                {
                    isExit = true;
                    break;
                }
                if (strSupplierNCodeID == "")
                    strSupplierNCodeID = supplierNCodeID;
                // Because each ID went through long.TryParse, the list holds only digits and
                // commas. For example, IDs 15 and 22 give "15,22" for the IN filter below.
                strNo += (strNo == "" ? "" : ",") + detailID.ToString();
            }
            if (isExit)
            {
                WinFunction.ShowNormalMessage("请选择相同供应商的数据行操作。");
                throw new Exception("");
            }
            if (strNo == "")
            {
                WinFunction.ShowNormalMessage("请选择有效目标行(已审核未结单的单据)。");
                throw new Exception("");
            }

            // Keeps only the chosen details with UnGenedSndInStockQty above zero. An empty result
            // means every selected detail has already been turned into a stock bill.
            dtView = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(2007501, "UnGenedSndInStockQty>0 and OuterOrdeInStockDetailID in(" + strNo + ")");
            if (dtView.Count <= 0)
            {
                WinFunction.ShowNormalMessage("选择目标行已经生成库存单。");
                throw new Exception("");
            }
            dt = dtView.Table;
            // Each column is added only when the view lacks it, so a column already returned by
            // the view keeps its own type.
            if (!dt.Columns.Contains("PureQty"))
                dt.Columns.Add("PureQty", typeof(decimal));
            if (!dt.Columns.Contains("SndPureQty"))
                dt.Columns.Add("SndPureQty", typeof(decimal));
            if (!dt.Columns.Contains("CommonQty"))
                dt.Columns.Add("CommonQty", typeof(decimal));
            if (!dt.Columns.Contains("MateriaPrice"))
                dt.Columns.Add("MateriaPrice", typeof(decimal));
            if (!dt.Columns.Contains("MateriaAmount"))
                dt.Columns.Add("MateriaAmount", typeof(decimal));
            if (!dt.Columns.Contains("CostPrice"))
                dt.Columns.Add("CostPrice", typeof(decimal));
            if (!dt.Columns.Contains("TotalAmount"))
                dt.Columns.Add("TotalAmount", typeof(decimal));
            // The expressions make the three quantity columns mirror the ungenerated stock-in
            // quantities, so PureQty is the quantity still open for each row.
            dt.Columns["SndPureQty"].Expression = "UnGenedSndInStockQty";
            dt.Columns["PureQty"].Expression = "UnGenedInStockQty";
            dt.Columns["CommonQty"].Expression = "UnGenedInStockQty";

            foreach (DataRow item2 in dt.Rows)
            {
                // Moves the machining price into material and cost price, with the amount equal to
                // price times PureQty and null treated as 0. For example, price 3.5 with PureQty
                // 10 gives MateriaAmount and TotalAmount of 35. The machining fields are then
                // nulled, so the bill carries the value only as material cost.
                item2["MateriaPrice"] = item2["MachiningPrice"];
                item2["MateriaAmount"] = Convert.ToDecimal(item2["MachiningPrice"] == DBNull.Value ? (object)0 : item2["MachiningPrice"])
                                         * Convert.ToDecimal(item2["PureQty"] == DBNull.Value ? (object)0 : item2["PureQty"]);
                item2["CostPrice"] = item2["MateriaPrice"];
                item2["TotalAmount"] = item2["MateriaAmount"];
                item2["MachiningPrice"] = DBNull.Value;
                item2["MachiningAmount"] = DBNull.Value;
            }

            // Same label rule as in CustomAction, with its own suffix.
            string moduleLog = PageParms.ContainsKey("_ModuleLog") ? PageParms["_ModuleLog"] + "_生成入库单" : "供应链_委外管理_生成入库单";
            UIBill item = (UIBill)RequestPage.GetPageByURLParams("38002",
                                                                 "_PageStatus", "_Add",
                                                                 "_BizObjID", "447",
                                                                 "SupplierNCodeID", strSupplierNCodeID,
                                                                 "_ModuleLog", moduleLog);
            // The import happens in the UIReady handler, after the edit page's UI is built, and
            // goes into the first child presentation. It captures dt, so it receives the table as
            // prepared above.
            item.EditPresentation.UIReady += delegate(object sender, UIReadyEventArgs e)
            {
                ((PresentationEdit)sender).PresentationChildren[0].AdapterResult.ImportMultiInputData(dt);
            };
            // The list is refreshed only when the bill dialog reports saved changes.
            RequestPage.ShowDialogPage(item);
            if (item.IsDataDirty)
                PerformQuery4Refresh();
        }


        /// <summary>
        /// 生成委外加工出库单
        /// </summary>
        private void CreateOuterOutStock()
        {
            // Works like CreateOuterInStock with three differences: rows are keyed by
            // OuterOrderHeaderNo instead of detail ID, view 2003101 is filtered on
            // UnGenedSndDispatchQty, and prices come from a material price lookup instead of the
            // machining price.
            DataView dtView;
            DataTable dt;
            string strNo = string.Empty;
            string strSupplierNCodeID = "";
            bool isExit = false;
            DataTable objSel = this.AdapterResult.ReadMultiSelect();
            strNo = "";
            strSupplierNCodeID = "";
            isExit = false;
            if (objSel == null)
            {
                WinFunction.ShowNormalMessage("请选择有效目标行(已审核未结单的单据)。");
                throw new Exception("");

            }
            foreach (DataRow row in objSel.Rows)
            {
                if (row["ApproveStatus"].ToString().Trim() != "2")
                    continue;
                // A header number shared by several selected rows is simply repeated in the IN
                // list, which matches the same records again.
                if (row["OuterOrderHeaderNo"] == DBNull.Value)
                    continue;
                long headerNo;
                if (!long.TryParse(row["OuterOrderHeaderNo"].ToString().Trim(), out headerNo))
                    continue;
                if (row["IsCompleted"].ToString().Trim() != "0")
                    continue;
                string supplierNCodeID = row["SupplierNCodeID"].ToString().Trim();
                if (strSupplierNCodeID != "" && (supplierNCodeID != strSupplierNCodeID))
                {
                    isExit = true;
                    break;
                }
                if (strSupplierNCodeID == "")
                    strSupplierNCodeID = supplierNCodeID;
                strNo += (strNo == "" ? "" : ",") + headerNo.ToString();
            }
            if (isExit)
            {
                WinFunction.ShowNormalMessage("请选择相同供应商的数据行操作。");
                throw new Exception("");
            }
            if (strNo == "")
            {
                WinFunction.ShowNormalMessage("请选择有效目标行(已审核未结单的单据)。");
                throw new Exception("");
            }

            // Selects the headers that still have ungenerated secondary dispatch quantity. An
            // empty result is reported the same way as in the stock-in path.
            dtView = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(2003101, "UnGenedSndDispatchQty>0 and OuterOrderHeaderNo in(" + strNo + ")");
            if (dtView.Count <= 0)
            {
                WinFunction.ShowNormalMessage("选择目标行已经生成库存单。");
                throw new Exception("");
            }
            dt = dtView.Table;
            if (!dt.Columns.Contains("PureQty"))
                dt.Columns.Add("PureQty", typeof(decimal));
            if (!dt.Columns.Contains("SndPureQty"))
                dt.Columns.Add("SndPureQty", typeof(decimal));
            if (!dt.Columns.Contains("CommonQty"))
                dt.Columns.Add("CommonQty", typeof(decimal));
            if (!dt.Columns.Contains("CostPrice"))
                dt.Columns.Add("CostPrice", typeof(decimal));
            if (!dt.Columns.Contains("TotalAmount"))
                dt.Columns.Add("TotalAmount", typeof(decimal));
            // The quantity columns mirror the ungenerated dispatch quantities.
            dt.Columns["SndPureQty"].Expression = "UnGenedSndDispatchQty";
            dt.Columns["PureQty"].Expression = "UnGenedDispatchQty";
            dt.Columns["CommonQty"].Expression = "UnGenedDispatchQty";

            foreach (DataRow item2 in dt.Rows)
            {
                string ncodeid = item2["ItemNCodeID"].ToString();
                // Rows without an item ID leave CostPrice and TotalAmount null and skip the price
                // lookup.
                if (ncodeid == "")
                    continue;
                string itemAttrib4 = item2["ItemAttrib4"].ToString().Trim();
                decimal itemAttrib1 = Convert.ToDecimal(item2["ItemAttrib1"] == DBNull.Value ? (object)0 : item2["ItemAttrib1"]);
                // The key uses the decimal's ToString, which keeps its scale. So attribute 1
                // values of 6 and 6.00 give different keys, for example "1001_6_A" and
                // "1001_6.00_A", and two separate lookups.
                string priceKey = string.Concat(ncodeid, "_", itemAttrib1.ToString(), "_", itemAttrib4);
                decimal price;
                if (materialPriceCache.ContainsKey(priceKey))
                {
                    price = materialPriceCache[priceKey];
                }
                else
                {
                    // The item ID is converted to long here, so a non-numeric ID throws. A new
                    // price is cached before use so later rows and later calls reuse it.
                    price = CommonHelper.GetMeterialPrice(Convert.ToInt64(ncodeid), itemAttrib1, itemAttrib4);
                    materialPriceCache.Add(priceKey, price);
                }
                item2["CostPrice"] = price;
                // For example, a price of 12.5 with PureQty 4 (the ungenerated dispatch quantity)
                // gives a TotalAmount of 50.
                item2["TotalAmount"] = price * Convert.ToDecimal(item2["PureQty"] == DBNull.Value ? (object)0 : item2["PureQty"]);
            }

            string moduleLog = PageParms.ContainsKey("_ModuleLog") ? PageParms["_ModuleLog"] + "_生成出库单" : "供应链_委外管理_生成出库单";
            // Opens the same bill page as the stock-in path, but with _BizObjID 446 and the
            // supplier fixed by the selection.
            UIBill item3 = (UIBill)RequestPage.GetPageByURLParams("38002",
                                                                  "_PageStatus", "_Add",
                                                                  "_BizObjID", "446",
                                                                  "SupplierNCodeID", strSupplierNCodeID,
                                                                  "_ModuleLog", moduleLog);
            item3.EditPresentation.UIReady += delegate(object sender, UIReadyEventArgs e)
            {
                ((PresentationEdit)sender).PresentationChildren[0].AdapterResult.ImportMultiInputData(dt);
            };
            // The list is refreshed only when the bill dialog reports saved changes.
            RequestPage.ShowDialogPage(item3);
            if (item3.IsDataDirty)
                PerformQuery4Refresh();
        }

        protected override void OnUIShowEdit(UIShowEditEventArgs args)
        {
            // Every edit page opened from this list is shown as a dialog.
            args.ShowInDialog = true;
            base.OnUIShowEdit(args);
        }

        /// <summary>
        /// Only for business object 20075, the current row's OuterOrderMaterialType chooses the
        /// edit page. "4" opens page 36010 with object 20034, and any other value opens page 36008
        /// with object 20031; that includes the default "1" used when there is no current row. The
        /// caller's key, status, sequence and log parameters are passed on.
        /// </summary>
        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            string id;
            IPageApp app;
            if (base.BizObjID == 20075)
            {
                string materialType = "1";
                if ((AdapterResult != null) && (AdapterResult.CurrentRow != null))
                {
                    materialType = AdapterResult.CurrentRow["OuterOrderMaterialType"].ToString();
                }
                if (materialType == "4")
                {
                    id = "20034";
                    app = (IPageApp)RequestPage.GetPageByURLParams(new string[] { "36010", "_BizObjID", id, "_ParentBizObjID", args.PageParms["_ParentBizObjID"], "_PKeyValue", args.PageParms["_PKeyValue"], "_PageStatus", args.PageParms["_PageStatus"], "_PKeyValueSeq", args.PageParms["_PKeyValueSeq"], "_PKeyValueSeqIndex", args.PageParms["_PKeyValueSeqIndex"], "_ModuleLog", args.PageParms["_ModuleLog"] });
                }
                else
                {
                    id = "20031";
                    app = (IPageApp)RequestPage.GetPageByURLParams(new string[] { "36008", "_BizObjID", id, "_ParentBizObjID", args.PageParms["_ParentBizObjID"], "_PKeyValue", args.PageParms["_PKeyValue"], "_PageStatus", args.PageParms["_PageStatus"], "_PKeyValueSeq", args.PageParms["_PKeyValueSeq"], "_PKeyValueSeqIndex", args.PageParms["_PKeyValueSeqIndex"], "_ModuleLog", args.PageParms["_ModuleLog"] });
                }
                // The caller's _BizObjID is replaced only when the key is already present, so the
                // parameters match the page that is actually opened.
                if (args.PageParms.ContainsKey("_BizObjID"))
                {
                    args.PageParms["_BizObjID"] = id;
                }
                // Supplying the page and setting Handled lets the base call below use this page
                // instead of creating its own.
                args.EditPage = app;
                args.Handled = true;
            }
            base.OnUICreateEdit(args);
        }

        /// <summary>
        /// Runs the base check first, then verifies a permission code for each selected row
        /// according to its material type. IsCancel is set only by the base call.
        /// </summary>
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            List<DataRow> selectRow;
            base.BeforePerformAction(strAction, out IsCancel);
            // An empty selection means no permission check runs for any of the actions.
            selectRow = AdapterResult.ReadSelectedLine();
            switch (strAction)
            {
                case "btnApprove":
                    foreach (DataRow  dr in selectRow)
                    {
                        // Only types "1" and "4" trigger a check; rows of any other type pass with
                        // no extra permission required. The same split applies to unapprove and
                        // delete below.
                        string materialType = dr["OuterOrderMaterialType"].ToString().Trim();
                        if (materialType == "1")
                        {
                            PerformVerifyPermission.VerifyPermissionByOptCode("20075_ApproveColor");
                        }
                        else if (materialType == "4")
                        {
                            PerformVerifyPermission.VerifyPermissionByOptCode("20075_ApproveGlue");
                        }
                    }
                    break;
                case "btnUnApprove":
                    foreach (DataRow dr in selectRow)
                    {
                        string materialType = dr["OuterOrderMaterialType"].ToString().Trim();
                        if (materialType == "1")
                        {
                            PerformVerifyPermission.VerifyPermissionByOptCode("20075_UnApproveColor");
                        }
                        else if (materialType == "4")
                        {
                            PerformVerifyPermission.VerifyPermissionByOptCode("20075_UnApproveGlue");
                        }


                    }
                    break;
                 // Delete uses the same type-to-code split, with the delete codes.
                 case "btnDelete":
                    foreach (DataRow dr in selectRow)
                    {
                        string materialType = dr["OuterOrderMaterialType"].ToString().Trim();
                        if (materialType == "1")
                        {
                            PerformVerifyPermission.VerifyPermissionByOptCode("20075_DeleteColor");
                        }
                        else if (materialType == "4")
                        {
                            PerformVerifyPermission.VerifyPermissionByOptCode("20075_DeleteGlue");
                        }
                    }
                    break;
               
            }
        } 
    }
}
