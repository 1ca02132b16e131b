/*
 * Turns open outsourced-order lines into goods-receipt documents, one per supplier. The query hook
 * limits the grid to approved, open, uncancelled lines of material type 1. The result hooks add
 * the input columns and set display formats. CustomAction first copies the user's ticks and
 * entered quantities from the data source into the result table. It then groups the ticked lines
 * by supplier and picks a warehouse. InsertBizBill sends one input row per supplier, each with its
 * own detail table, to the server procedure in a single call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.PT.Adapter;

namespace ZalveZa.PT.Presentation {
    /// <summary>
    /// 委外订单反向处理查询
    /// </summary>
    public partial class PTOuterOrderInOutStock_Query : PresentationQueryPerm {
        #region 重写基类方法

        /// <summary>
        /// 执行查询之前
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e) {
            // The incoming criteria are copied into locals so they can be rewritten before a new
            // PerformQueryEventArgs is passed to the base class.
            string strFieldsCriteria = e.FieldsCriteria;
            string strDataFilter = e.GridCriteria;
            int pageIndex = e.ToPageIndex;
            bool firstPage = e.ToFirstPage;
            bool lastPage = e.ToLastPage;

            // The adapter result is resolved lazily because it may not be available yet when the
            // page is built; CustomAction repeats the same lookup.
            if (this._MyAdapterResult == null) {
                this._MyAdapterResult = this.AdapterResult as ZalveZa.PT.Adapter.PTOuterOrderInOutStock_Result;
            }

            // On the first query, or while _blnNotQuery is set, "1=0" makes the grid load empty.
            // Only _blnFirstQuery is cleared here, so _blnNotQuery keeps suppressing results until
            // something else resets it.
            if (this._blnNotQuery || this._blnFirstQuery) {
                this._blnFirstQuery = false;
                strDataFilter = "1=0";
            }
            else if (this._blnUseFixCriteria) {
                strDataFilter = "";
                strFieldsCriteria = "";
                if (this._MyAdapterResult != null && this._MyAdapterResult.mstrFixCriteria != "") {
                    strDataFilter = strDataFilter + (strDataFilter == "" ? "" : " and ") + "(" + this._MyAdapterResult.mstrFixCriteria + ")";
                }
                this._blnUseFixCriteria = false;
            }
            // The status condition is always appended, whichever branch ran above. For example,
            // with fixed criteria "X" the filter becomes "(X) and ( OuterOrderMaterialType = 1 ...
            // )", and on a first query it becomes "1=0 and ( ... )".
            strDataFilter = strDataFilter + (strDataFilter == "" ? "" : " and ") + 
                " ( OuterOrderMaterialType = 1 and ApproveStatus = 2 and IsCompleted = 0 and IsCanceled = 0 and IsLineClosed = 0 ) ";

            base.OnPerformQuery(new ZalveZa.Presentation.PerformQueryEventArgs(strFieldsCriteria, strDataFilter, pageIndex, firstPage, lastPage));
        }

        /// <summary>
        /// 处理数据集结果之前事件
        /// </summary>
        /// <param name="args">事件传入参数</param>
        protected override void OnHandleQueryResult(ZalveZa.Presentation.HandleQueryResultEventArgs args) {
            // The base handler runs first, so the columns below are added to the table it
            // produced.
            base.OnHandleQueryResult(args);
            DataView dv = (DataView)args.ResultData;
            DataView dvSpOut = (DataView)args.SPOutData;
            int ToPageIndex = args.ToPageIndex;
            int PageTotalCount = args.PageTotalCount;
            // These input columns hold quantities, price and tick order that the user enters on
            // the grid. Each is added only when missing, because DataColumnCollection.Add throws
            // for a name that already exists on a table that is reused.
            if (dv.Table.Columns.Contains("CurrentReceiveQty") == false) {
                dv.Table.Columns.Add("CurrentReceiveQty", typeof(decimal));
            }
            if (dv.Table.Columns.Contains("CurrentSndReceiveQty") == false) {
                dv.Table.Columns.Add("CurrentSndReceiveQty", typeof(decimal));
            }
            if (dv.Table.Columns.Contains("CurrentDiscardQty") == false) {
                dv.Table.Columns.Add("CurrentDiscardQty", typeof(decimal));
            }
            if (dv.Table.Columns.Contains("CurrentSndDiscardQty") == false) {
                dv.Table.Columns.Add("CurrentSndDiscardQty", typeof(decimal));
            }
            if (dv.Table.Columns.Contains("CurrentWantingQty") == false) {
                dv.Table.Columns.Add("CurrentWantingQty", typeof(decimal));
            }
            if (dv.Table.Columns.Contains("CurrentSndWantingQty") == false) {
                dv.Table.Columns.Add("CurrentSndWantingQty", typeof(decimal));
            }
            if (dv.Table.Columns.Contains("StockInMachiningPrice") == false) {
                dv.Table.Columns.Add("StockInMachiningPrice", typeof(decimal));
            }
            if (dv.Table.Columns.Contains("InputSeq") == false) {
                dv.Table.Columns.Add("InputSeq", typeof(int));
            }
            // The same objects and values read above are written back, so the event arguments are
            // unchanged apart from the added columns.
            args.ResultData = dv;
            args.SPOutData = dvSpOut;
            args.ToPageIndex = ToPageIndex;
            args.PageTotalCount = PageTotalCount;
        }

        /// <summary>
        /// 结果集配置处理之前执行
        /// </summary>
        /// <param name="args">事件传入参数</param>
        protected override void OnGetResultConfigData(ZalveZa.Presentation.GetResultConfigDataArgs args) {
            base.OnGetResultConfigData(args);
            DataTable dt = (DataTable)args.ResultConfigData;
            //需要特殊处理的字段控制
            foreach (DataRow row in dt.Rows) {
                string strFieldName = row["FieldName"].ToString().TrimEnd(new char[] { });
                if (strFieldName == "SndOrderQty") {
                    row["FormatString"] = "###,###,###,##0.##########";
                }
                else if (strFieldName == "GenedSndDispatchQty") {
                    row["FormatString"] = "###,###,###,##0.##########";
                }
                else if (strFieldName == "SndDispatchQty")
                {
                    row["FormatString"] = "###,###,###,##0.##########";
                }
                else if (strFieldName == "StockOutWantingQty")
                {
                    row["FormatString"] = "###,###,###,##0.##########";
                }
                else if (strFieldName.StartsWith("StockInItemAttrib")) {
                    string Seq = strFieldName.Substring(7);
                    row["FieldCaption"] = this._dicItemAttribConfig[Seq].ItemAttribCaption;
                    DataView dv = new DataView(dt);
                    dv.RowFilter = "FieldName = '" + Seq + "'";
                    if (dv.Count > 0) {
                        row["FormatString"] = dv[0]["FormatString"];
                        row["Width"] = dv[0]["Width"];
                    }
                }
            }
        }

        /// <summary>
        /// 自定义操作
        /// </summary>
        /// <param name="strAction"></param>
        protected override void CustomAction(string strAction) {
            // The base action runs first, and the shared adapter result is resolved here in case
            // no query has run yet.
            base.CustomAction(strAction);
            if (this._MyAdapterResult == null) {
                this._MyAdapterResult = this.AdapterResult as ZalveZa.PT.Adapter.PTOuterOrderInOutStock_Result;
            }

            #region" 将数据生成成入库单据"
            // Both receipt actions share one path. The only difference is the NeedApprove flag
            // passed to the server.
            if (strAction == "CreateStockBill" || strAction == "CreateAndApproveStockBill") {
                DataTable dt = (DataTable)this._MyAdapterResult.GetResultTable();
                // A new view over the data-source table is used so that changing its RowFilter
                // does not disturb the grid's own view.
                DataView dvSource = new DataView(((DataView)this._MyAdapterResult.ReadDataSource()).Table);
                foreach (DataRow row in dt.Rows) {
                    string Uid = row["OuterOrdeInStockDetailID"].ToString().TrimEnd(new char[] { });
                    string strSelect = row["Z_Select"].ToString().TrimEnd(new char[] { });
                    if (Uid == "") continue;
                    // The detail ID is put into the filter unquoted, so it is compared as a
                    // number. Rows without an ID, or with no matching source row, keep their
                    // current values.
                    dvSource.RowFilter = "OuterOrdeInStockDetailID = " + Uid;
                    if (dvSource.Count <= 0) continue;
                    // A line ticked in the source takes its tick, tick order and all entered
                    // quantities and price from there. A line ticked only in the result table is
                    // unticked and loses its order, so the result table follows the source.
                    if (dvSource[0]["Z_Select"].ToString().TrimEnd(new char[] { }) == "1") {
                        row["Z_Select"] = 1;
                        row["InputSeq"] = dvSource[0]["InputSeq"];
                        row["CurrentSndReceiveQty"] = dvSource[0]["CurrentSndReceiveQty"];
                        row["CurrentReceiveQty"] = dvSource[0]["CurrentReceiveQty"];
                        row["CurrentSndDiscardQty"] = dvSource[0]["CurrentSndDiscardQty"];
                        row["CurrentDiscardQty"] = dvSource[0]["CurrentDiscardQty"];
                        row["CurrentSndWantingQty"] = dvSource[0]["CurrentSndWantingQty"];
                        row["CurrentWantingQty"] = dvSource[0]["CurrentWantingQty"];
                        row["StockInMachiningPrice"] = dvSource[0]["StockInMachiningPrice"];
                    }
                    else if (strSelect == "1") {
                        row["Z_Select"] = 0;
                        row["InputSeq"] = DBNull.Value;
                    }
                }

                // dtSelected holds every ticked line in tick order, whatever its quantities.
                // InsertBizBill filters it again for each supplier.
                DataView dv = new DataView(dt);
                dv.RowFilter = "Z_Select = 1";
                dv.Sort = "InputSeq ASC";
                DataTable dtSelected = dv.ToTable();
                // Sorting by supplier makes lstSupplier fill in ascending supplier-ID order, and
                // so sets the order in which suppliers are sent to the server.
                dv.Sort = "SupplierNCodeID ASC, InputSeq ASC";

                List<long> lstSupplier = new List<long>();
                List<long> lstWarehouse = new List<long>();
                long lngSupplier = 0;
                long lngWarehouse = 0;
                long lngDetailID = 0;
                #region "统计选中的供应商及仓库"
                foreach (DataRowView drv in dv) {
                    lngSupplier = Convert.ToInt64(drv["SupplierNCodeID"]);
                    if (drv["WarehouseNCodeID"] != DBNull.Value)
                        lngWarehouse = Convert.ToInt64(drv["WarehouseNCodeID"]);
                    else
                        lngWarehouse = 0;
                    if (drv["OuterOrdeInStockDetailID"] != DBNull.Value)
                        lngDetailID = Convert.ToInt64(drv["OuterOrdeInStockDetailID"]);
                    else
                        lngDetailID = 0;
                    // Lines without a detail ID are skipped. A zero warehouse is kept out of
                    // lstWarehouse, so lines with no warehouse do not make the choice ambiguous.
                    if (lngDetailID == 0) continue;
                    if (lstSupplier.Contains(lngSupplier) == false)
                        lstSupplier.Add(lngSupplier);
                    if (lstWarehouse.Contains(lngWarehouse)) continue;
                    if (lngWarehouse == 0) continue;
                    lstWarehouse.Add(lngWarehouse);
                }
                #endregion

                // The view stays limited to ticked rows, because RowFilter replaces the earlier
                // filter and so repeats the tick condition. Only a non-zero secondary receive
                // quantity counts as input here.
                dv.RowFilter = "Z_Select = 1 and isnull(CurrentSndReceiveQty,0) <> 0";
                if (dv.Count <= 0) {
                    WinFunction.ShowNormalMessage("没有勾选或者填写任何收料，无法生成入库单据！");
                    return;
                }

                // A supplier counts towards the confirmation below if any of its lines is ticked,
                // even when all of that supplier's quantities are zero.
                bool NeedApprove = strAction == "CreateAndApproveStockBill";

                // 多个供应商入库
                if (lstSupplier.Count > 1) {
                    if (WinFunction.ShowConfirmMessage("所勾选委外订单中存在不同的供应商，将根据不同供应商生成各自的入库单据，是否继续？")
                        != DialogResult.Yes) {
                        return;
                    }
                }

                // 生成入库单
                if (lstWarehouse.Count == 1) {
                    InsertBizBill(lstSupplier, dtSelected, NeedApprove, lstWarehouse[0]);
                }
                else {
                    frmOuterOrderCreateStockBill frmOuterOrderCreateStockBill = new frmOuterOrderCreateStockBill();
                    frmOuterOrderCreateStockBill.ShowDialog();
                    if (frmOuterOrderCreateStockBill.WarehouseNCodeID == 0) {
                        frmOuterOrderCreateStockBill.Dispose();
                        return;
                    }
                    // The chosen IDs are read before Dispose so the form is released before the
                    // longer server call.
                    long lngWarehouseActionId = frmOuterOrderCreateStockBill.WarehouseNCodeID;
                    long lngDepartmentId = frmOuterOrderCreateStockBill.DepartmentNCodeID;
                    frmOuterOrderCreateStockBill.Dispose();
                    InsertBizBill(lstSupplier, dtSelected, NeedApprove, lngWarehouseActionId, lngDepartmentId);
                }

                #region" 刷新界面数据"
                // InsertBizBill handles its own exceptions, so the refresh runs whether or not the
                // receipt was created.
                this.PerformQuery4Refresh();
                #endregion
            }
            #endregion
            #region" 红字采购退货"
            else if (strAction == "CreateRedPurchaseBill") {
                // Here the same sync copies only the tick, tick order and the two wanting
                // quantities from the data source.
                DataTable dt = (DataTable)this._MyAdapterResult.GetResultTable();
                DataView dvZh = new DataView(((DataView)this._MyAdapterResult.ReadDataSource()).Table);
                foreach (DataRow row in dt.Rows) {
                    string Uid = row["OuterOrdeInStockDetailID"].ToString().TrimEnd(new char[] { });
                    string strSelect = row["Z_Select"].ToString().TrimEnd(new char[] { });
                    if (Uid != "") {
                        dvZh.RowFilter = "OuterOrdeInStockDetailID = " + Uid;
                        if (dvZh.Count > 0) {
                            if (dvZh[0]["Z_Select"].ToString().TrimEnd(new char[] { }) == "1") {
                                row["Z_Select"] = 1;
                                row["InputSeq"] = dvZh[0]["InputSeq"];
                                row["CurrentSndWantingQty"] = dvZh[0]["CurrentSndWantingQty"];
                                row["CurrentWantingQty"] = dvZh[0]["CurrentWantingQty"];
                            }
                            else if (strSelect == "1") {
                                row["Z_Select"] = 0;
                                row["InputSeq"] = DBNull.Value;
                            }
                        }
                    }
                }
                // This filter does not check the tick. If any row has a non-zero secondary wanting
                // quantity the method returns without a message; otherwise the user is told that
                // no shortage data was entered.
                DataView dv = new DataView(dt);
                dv.RowFilter = "isnull(CurrentSndWantingQty,0) <> 0";
                if (dv.Count > 0) {
                    return;
                }
                WinFunction.ShowNormalMessage("没有勾选或者填写任何欠料数据，无法生成红字采购发票！");
            }
            #endregion
        }
        /// <summary>
        /// 插入入库单
        /// </summary>
        /// <param name="lstSupplier">供应商列表</param>
        /// <param name="dv">数据源</param>
        /// <param name="NeedApprove">是否审核</param>
        /// <param name="lWarehouseActionId">仓库ID</param>
        /// <param name="lngDepartmentId">部门ID，为0时不指定部门</param>
        private void InsertBizBill(List<long> lstSupplier, DataTable dv, bool NeedApprove, long lWarehouseActionId, long lngDepartmentId = 0) {
            // An empty supplier list ends the method before the LocationNCodeID column is added or
            // any call is made.
            if (lstSupplier == null || lstSupplier.Count == 0) return;            
            string LogOperation = string.Empty;
            if (dv.Columns.Contains("LocationNCodeID") == false) {
                dv.Columns.Add("LocationNCodeID", typeof(long));
            }
            DataSet dsOut = null;
            DataView dvOut = null;
            try {
                // The default location is looked up once for the chosen warehouse and applied to
                // every line of every supplier. A result of 0 leaves the location as DBNull.
                long defaultLocalHouseID = GetMnanagerLocalHouse(lWarehouseActionId);
                // Each row of the "IN" table is one receipt request. The dtDataSource column
                // carries a whole DataTable of that supplier's lines, so the procedure receives
                // nested tables.
                DataTable dtIn = new DataTable("IN");
                dtIn.Columns.Add("SessionID", typeof(long));
                dtIn.Columns.Add("LoginName", typeof(string));
                dtIn.Columns.Add("SupplierNCodeID", typeof(long));
                dtIn.Columns.Add("DepartmentNCodeID", typeof(long));
                dtIn.Columns.Add("WarehouseNCodeID", typeof(long));
                dtIn.Columns.Add("dtDataSource", typeof(DataTable));
                dtIn.Columns.Add("NeedApprove", typeof(bool));
                foreach (long Supplier in lstSupplier) {
                    DataView dtView = new DataView(dv);
                    // Only lines with a non-zero secondary receive or discard quantity go into a
                    // supplier's receipt, in tick order. A supplier whose lines all fail this
                    // filter still gets an input row, with an empty detail table.
                    dtView.RowFilter = "SupplierNCodeID = " + Supplier.ToString() + " and ( isnull(CurrentSndReceiveQty,0) <> 0 or isnull(CurrentSndDiscardQty,0) <> 0 )";
                    dtView.Sort = "InputSeq ASC";
                    DataTable dtGroupBySupplier = dtView.ToTable();
                    foreach (DataRow row in dtGroupBySupplier.Rows) {
                        if (defaultLocalHouseID != 0) {
                            row["LocationNCodeID"] = defaultLocalHouseID;
                        }
                        else {
                            row["LocationNCodeID"] = DBNull.Value;
                        }
                    }
                    DataRow dataRow = dtIn.NewRow();
                    dataRow["SessionID"] = AppConfig.Settings.SessionID;
                    dataRow["LoginName"] = AppConfig.Settings.LoginName;
                    dataRow["SupplierNCodeID"] = Supplier;
                    // The department column stays DBNull when no department was chosen, which
                    // happens in the single-warehouse path.
                    if (lngDepartmentId != 0) {
                        dataRow["DepartmentNCodeID"] = lngDepartmentId;
                    }
                    dataRow["WarehouseNCodeID"] = lWarehouseActionId;
                    dataRow["dtDataSource"] = dtGroupBySupplier;
                    dataRow["NeedApprove"] = NeedApprove;
                    dtIn.Rows.Add(dataRow);
                    // AcceptChanges runs after every row, so all rows of the input table are in
                    // Unchanged state when it is sent.
                    dtIn.AcceptChanges();

                    string strMInmachine = string.Empty;
                    string strColor = string.Empty;
                    string strBatch = string.Empty;
                    string strID = string.Empty;
                    string strCurrentSndReceiveQty = string.Empty;
                    // The log text builds bracketed, comma-joined lists for each supplier and
                    // appends them across suppliers. ItemAttrib1 is converted to an integer before
                    // formatting, so the "0.###" format shows no decimals.
                    foreach (DataRowView drv in dtView) {
                        strID += "[" + drv["OuterOrdeOutStockDetailID"].ToString() + "],";
                        strMInmachine += "[" + drv["StockInItemNCode"].ToString() + "],";
                        strColor += "[" + (drv["ItemAttrib1"] == DBNull.Value ? "" : Convert.ToInt32(drv["ItemAttrib1"]).ToString("0.###")) + "],";
                        strBatch += "[" + drv["ItemAttrib4"].ToString() + "],";
                        strCurrentSndReceiveQty += "[" + drv["CurrentSndReceiveQty"].ToString() + "],";
                    }
                    LogOperation += string.Format("明细行号:[{0}]物料:[编码:{1}长/宽:{2}颜色:{3}支数:{4}]", strID, strMInmachine, strColor, strBatch, strCurrentSndReceiveQty);
                }
                // A "_ModuleLog" page parameter overrides the default module name. The module,
                // operation and value parts are joined with carriage returns into one parameter
                // string.
                string strModuleLog = PageParms.ContainsKey("_ModuleLog") ? PageParms["_ModuleLog"] : "供应链_委外管理_型材入库处理";
                string strOperationLog = this.PageTitle + "_型材入库处理";
                string strLogValue = LogOperation + (NeedApprove ? "生成并审核入库单" : "生成入库单");
                string logPara = "_ModuleLog=" + strModuleLog + "\r_OperationLog=" + strOperationLog + "\r"
                    + strLogValue;
                // All suppliers are sent in one procedure call through dtIn. The output view and
                // dataset are received but not read afterwards.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(this.BizObjID, 0, "", logPara, false, 1014315, dtIn, ref dvOut, ref dsOut);
            }
            catch (Exception ex) {
                // Errors are reported through WinFunction.DealWithError and not rethrown, so the
                // caller continues as if the call had succeeded.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 获取该物料物料管理信息档案默认入库仓
        /// </summary>
        /// <param name="lngMaterial"></param>
        /// <returns>如没有默认仓，则返回0</returns>
        private long GetMnanagerLocalHouse(long lngMaterial) {
            long result = 0;
            try {
                // The query asks view 30400 for DefaultLocationNCodeID, using lngMaterial as
                // NCodeItemID. A DBNull value and a failed query also leave the result at 0.
                DataView dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30400, "DefaultLocationNCodeID", "NCodeItemID = " + lngMaterial ?? "");
                // The first row of the view is read when present. An empty result returns 0.
                if (dv.Count > 0)
                    result = dv[0].Row["DefaultLocationNCodeID"] == DBNull.Value ? 0 : Convert.ToInt64(dv[0].Row["DefaultLocationNCodeID"]);
            }
            catch (Exception ex) {
                WinFunction.DealWithError(ex);
            }
            return result;
        }
        #endregion
    }
}
