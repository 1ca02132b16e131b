/*
 * Extends the stock-bill detail grid for aluminium profile rows, in which ItemAttrib1 holds the
 * length and ItemAttrib4 the color, as the code's own messages show. Grid handlers refill the
 * material price and cost price when the item, length or color changes, and derive SndPureQty from
 * CustomerTare. They also stop color edits on rows whose GenType is 5 and narrow the item lookup.
 * When an empty bill carries an ImportItemInfo page parameter, 初始化铝材信息 builds priced rows from
 * tab-separated text before the base binds the view. ValidateMultiInput and ValidateMinusStockQty
 * return false when the user declines to continue past weight, preset or stock-balance problems.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.Data;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.IM.IEventArgs;
using ZalveZa.IM.Enums;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;

using ZalveZa.AppConfig;

using ZalveZa.CommonUIPublicCommon;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 这个类主要是专为 “单据明细-物料信息格式” 服务的，
    /// 根据实际情况重用，主要是编辑界面会经常用到。
    /// </summary>
    public partial class StockBillDetailMeterial_Result : StockBillDetail_Result
    {
        /// <summary>
        /// 对应的型材分类类型。
        /// </summary>
        public DimenType EDimenType
        {
            // Write-only property: the value is stored in m_DimenType, and this class has no
            // getter for reading it back.
            set { this.m_DimenType = value; }
        }

        /// <summary>
        /// 包装生成的行（GenType=5）不允许编辑颜色。
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void grdMain_CellBeginEdit(object e, DataGridViewCellCancelEventArgs m)
        {
            // Runs when a cell enters edit mode and blocks editing of the color cell (ItemAttrib4)
            // on rows generated by packaging. If the GenType column is absent or its value is
            // DBNull, iGenType stays 0, so the edit is allowed. Any exception is handed to
            // WinFunction.DealWithError, so it does not escape the grid event.
            int iGenType;
            try
            {
                // Header cells report a negative row or column index and have no data cell to
                // check.
                if (m.RowIndex < 0 || m.ColumnIndex < 0)
                    return;

                // The match uses the column's DataPropertyName rather than its grid name, so the
                // rule follows the bound field even if the column is renamed.
                if (this.grdMain.Columns[m.ColumnIndex].DataPropertyName.Equals("ItemAttrib4"))
                {
                    iGenType = 0;
                    if (this.grdMain.Columns.Contains("GenType"))
                    {
                        iGenType = (this.grdMain["GenType", m.RowIndex].Value == DBNull.Value) ? 0 : Convert.ToInt32(this.grdMain["GenType", m.RowIndex].Value);
                    }
                    if (iGenType == 5)
                    {
                        // Setting Cancel keeps the cell read-only for this one edit attempt only;
                        // the check runs again on every later attempt.
                        m.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 创建列，并设置物料编码下拉显示的列。
        /// </summary>
        /// <param name="args">创建的参数类。</param>
        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            // The base must have created an ItemNCode column of type TSDataGridViewTextBoxColumn
            // first. If it has not, the as-cast yields null and the next line throws.
            base.CreateGridColumn(args);

            TSDataGridViewTextBoxColumn colItemNCode = this.grdMain.Columns["ItemNCode"] as TSDataGridViewTextBoxColumn;
            // The base's dropdown columns are cleared so that the lookup always shows exactly
            // code, name, length and color, in that order.
            colItemNCode.ListColumns.Clear();
            colItemNCode.ListColumns.Add("ItemNCode");
            colItemNCode.ListColumns.Add("NCodeName");
            colItemNCode.ListColumns.Add("ItemAttrib1");
            colItemNCode.ListColumns.Add("ItemAttrib4");

            // SndPureQtyBal is added only for business object "10149" on a new transaction.
            // grdMain_CellPromptBizObjCreated uses the same condition to filter the lookup to
            // items with a nonzero secondary balance, so the extra column shows the value being
            // filtered on.
            if (this.PageParms.ContainsKey("_BizObjID") && this.PageParms["_BizObjID"] == "10149" && this.IsNewTran)
            {
                colItemNCode.ListColumns.Add("SndPureQtyBal");
            }
        }

        #region 分割重写方法

        /// <summary>
        /// 物料、长度、颜色变动时读取价格并检查在库数量；客户支数变动时计算辅助数量。
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void grdMain_CellValueChanged(object e, DataGridViewCellEventArgs m)
        {
            // The handler unsubscribes itself first, because it writes MateriaPrice, CostPrice and
            // SndPureQty back into the grid. Each of those writes would otherwise raise
            // CellValueChanged again and re-enter this method. The finally block re-subscribes on
            // every exit path, including the early return and exceptions.
            this.grdMain.CellValueChanged -= this.grdMain_CellValueChanged;
            string strColumnProperty;
            decimal dclItemSndUOMRate;
            decimal dclGoodColorPrice;
            decimal dclBaseMeterialPrice;
            decimal dclChargePrice;
            int tmpCurBDBillClassID;
            DataView dvChkRestrainMaterial;
            bool bReadCurrentPrice = false;
            long lPickingStockReadCurrentPriceType = 0;
            try
            {
                if (m.ColumnIndex >= 0 && m.RowIndex >= 0)
                {
                    strColumnProperty = this.grdMain.Columns[m.ColumnIndex].DataPropertyName;

                    // Path one handles a change to item, length or color: it reprices the row and
                    // then warns about negative stock. Any other column falls through to path two,
                    // which only reacts to CustomerTare.
                    if (strColumnProperty.Equals("ItemNCodeID") 
                        || strColumnProperty.Equals("ItemAttrib1")
                        || strColumnProperty.Equals("ItemAttrib4"))
                    {
                        // Pricing needs all three keys: the item and the length must be non-null,
                        // and the color must be non-blank after trimming. A partly filled row is
                        // therefore left alone until its last key is entered.
                        if (this.grdMain["ItemNCodeID", m.RowIndex].Value != DBNull.Value && this.grdMain["ItemAttrib1", m.RowIndex].Value != DBNull.Value && this.grdMain["ItemAttrib4", m.RowIndex].Value.ToString().TrimEnd() != "")
                        {
                            // The material price has three parts. The first is a global surcharge,
                            // scaled down by 1000. Example: a setting of 600 gives 0.6.
                            dclGoodColorPrice = ZalveZa.PageCommon.CommonHelper.GetMeterialPrice() / 1000;  //1000个单位的加成情况。如:225系列 600/1000，就是1米
                            dclBaseMeterialPrice = 0;
                            dclChargePrice = 0;

                            dclItemSndUOMRate = ((this.grdMain["SndUOMRate", m.RowIndex].Value == DBNull.Value) ? 0 : Convert.ToDecimal(this.grdMain["SndUOMRate", m.RowIndex].Value));

                            string str4 = this.grdMain["ItemAttrib4", m.RowIndex].Value.ToString().TrimEnd();
                            // Color surcharge, looked up by the color text as NCodeName. Single
                            // quotes are doubled so that the color can sit inside the quoted
                            // filter. If no row is found, the value stays 0.
                            DataView dvGoodColorPrice = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1025500, "ColorPrice", "NCodeName='" + str4.Replace("'", "''") + "'");
                            if (dvGoodColorPrice.Count > 0)
                            {
                                dclBaseMeterialPrice = Convert.ToDecimal(dvGoodColorPrice[0]["ColorPrice"]);
                            }

                            // Per-item charge, looked up by NCodeItemID; if no row is found, it
                            // stays 0. Example: 0.6 + color 2 + charge 1.5 writes 4.1 into
                            // MateriaPrice. ReadCharge computes the same sum for imported rows.
                            DataView dvGoodCharge = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "ChargeAmount", "NCodeItemID=" + Convert.ToInt64(this.grdMain["ItemNCodeID", m.RowIndex].Value).ToString());
                            if (dvGoodCharge.Count > 0)
                            {
                                dclChargePrice = Convert.ToDecimal(dvGoodCharge[0]["ChargeAmount"]);
                            }

                            if (this.grdMain.Columns.Contains("MateriaPrice"))
                            {
                                this.grdMain["MateriaPrice", m.RowIndex].Value = dclGoodColorPrice + dclBaseMeterialPrice + dclChargePrice;
                            }

                            // The cost price source depends on the parent bill class and two
                            // configuration switches. Class 102 with TSStockReadCurrentPrice uses
                            // the latest material price. Class 121 with
                            // TSPickingStockReadCurrentPriceType equal to 1 uses the latest price
                            // for bill class "121". Every other case falls back to
                            // GetMeterialPrice.
                            tmpCurBDBillClassID = this.Presentation.ParentPresentation.BDBillClassID;
                            // Both variables start with defaults (false and 0), which
                            // GetConfigValue updates by ref. So when a setting is missing, the
                            // default decides which branch runs.
                            ZalveZa.AppConfig.Settings.GetConfigValue("TSStockReadCurrentPrice", ref bReadCurrentPrice);
                            ZalveZa.AppConfig.Settings.GetConfigValue("TSPickingStockReadCurrentPriceType", ref lPickingStockReadCurrentPriceType);
                            if (tmpCurBDBillClassID == 102 && bReadCurrentPrice) //扫描更改 铝锭入库单的最新价格
                            {
                                if (((this.grdMain["ItemNCodeID", m.RowIndex].Value == DBNull.Value) ? ((long) 0) : Convert.ToInt64(this.grdMain["ItemNCodeID", m.RowIndex].Value)) > 0)
                                {
                                    this.grdMain["CostPrice", m.RowIndex].Value = ZalveZa.PageCommon.CommonHelper.GetLastMaterialPrice(Convert.ToInt64(this.grdMain["ItemNCodeID", m.RowIndex].Value), Convert.ToDecimal(this.grdMain["ItemAttrib1", m.RowIndex].Value), this.grdMain["ItemAttrib4", m.RowIndex].Value.ToString().TrimEnd());
                                }
                            }
                            else if (tmpCurBDBillClassID == 121 && lPickingStockReadCurrentPriceType == 1) //扫描更改 扫库位确认入库
                            {
                                if (((this.grdMain["ItemNCodeID", m.RowIndex].Value == DBNull.Value) ? ((long) 0) : Convert.ToInt64(this.grdMain["ItemNCodeID", m.RowIndex].Value)) > 0)
                                {
                                    this.grdMain["CostPrice", m.RowIndex].Value = ZalveZa.PageCommon.CommonHelper.GetLastMaterialPriceByBDBillClassID(Convert.ToInt64(this.grdMain["ItemNCodeID", m.RowIndex].Value), Convert.ToDecimal(this.grdMain["ItemAttrib1", m.RowIndex].Value), this.grdMain["ItemAttrib4", m.RowIndex].Value.ToString().TrimEnd(), "121");
                                }
                            }
                            else if (this.grdMain["ItemNCodeID", m.RowIndex].Value != DBNull.Value) //铝材原料价格
                            {
                                // In the fallback branch, CostPrice is overwritten only when the
                                // price is not the text "0". A zero lookup therefore keeps a price
                                // the user has already entered.
                                if (ZalveZa.PageCommon.CommonHelper.GetMeterialPrice(Convert.ToInt64(this.grdMain["ItemNCodeID", m.RowIndex].Value), Convert.ToDecimal(this.grdMain["ItemAttrib1", m.RowIndex].Value), this.grdMain["ItemAttrib4", m.RowIndex].Value.ToString().TrimEnd()).ToString() != "0")
                                {
                                    this.grdMain["CostPrice", m.RowIndex].Value = ZalveZa.PageCommon.CommonHelper.GetMeterialPrice(Convert.ToInt64(this.grdMain["ItemNCodeID", m.RowIndex].Value), Convert.ToDecimal(this.grdMain["ItemAttrib1", m.RowIndex].Value), this.grdMain["ItemAttrib4", m.RowIndex].Value.ToString().TrimEnd());
                                }
                            }

                            // The filter matches the row on item ID, length and color text. It
                            // checks the stored balance for that exact combination.
                            string sqlWhere = "ItemNCodeID=" + Convert.ToInt64(grdMain["ItemNCodeID", m.RowIndex].Value).ToString() 
                                            + "and ItemAttrib1=" + Convert.ToDecimal(grdMain["ItemAttrib1", m.RowIndex].Value).ToString()
                                            + "and ItemAttrib4='" + grdMain["ItemAttrib4", m.RowIndex].Value.ToString().Replace("'", "''") + "'";
                            dvChkRestrainMaterial = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1014600, "PureQtyBal,SndPureQtyBal", sqlWhere);
                            // The stock check only informs the user and never cancels the edit. If
                            // both balances are negative, the two labels are joined with 以及 into a
                            // single message. If no balance row is found, no message is shown.
                            if (dvChkRestrainMaterial != null && dvChkRestrainMaterial.Count > 0)
                            {
                                decimal PureQtyBal = (string.IsNullOrEmpty(dvChkRestrainMaterial[0]["PureQtyBal"].ToString()) == true) ? 0 : Convert.ToDecimal(dvChkRestrainMaterial[0]["PureQtyBal"].ToString());
                                decimal SndPureQtyBal = (string.IsNullOrEmpty(dvChkRestrainMaterial[0]["SndPureQtyBal"].ToString()) == true) ? 0 : Convert.ToDecimal(dvChkRestrainMaterial[0]["SndPureQtyBal"].ToString());
                                string strErrMessage = "";
                                if (PureQtyBal < 0)
                                {
                                    strErrMessage = strErrMessage + "主数量（重量）";
                                }
                                if (SndPureQtyBal < 0)
                                {
                                    if (string.IsNullOrEmpty(strErrMessage) == false)
                                        strErrMessage = strErrMessage + "以及";
                                    strErrMessage = strErrMessage + "辅助数量（支数）";
                                }
                                if (string.IsNullOrEmpty(strErrMessage) == false)
                                {
                                    strErrMessage = "该行 " + strErrMessage + " 在库数量小于0！";
                                    WinFunction.ShowNormalMessage(strErrMessage);
                                }
                            }
                        }
                    }
                    else
                    {
                        // CustomerTare is converted into the secondary quantity. Example: tare 12
                        // with CubeRate 5 gives SndPureQty 60. Tare 0 or DBNull clears SndPureQty
                        // to 0. A CubeRate of 0 or DBNull leaves SndPureQty unchanged.
                        if (strColumnProperty == "CustomerTare")
                        {
                            // The value is read from the bound DataRow rather than from grid
                            // cells, so CubeRate counts even when it has no visible column. If the
                            // table has no CubeRate column, the method returns early, and the
                            // finally block still re-subscribes the handler.
                            DataRow row = (this.grdMain.Rows[m.RowIndex].DataBoundItem as DataRowView).Row;
                            if (!row.Table.Columns.Contains("CubeRate"))
                                return;
                            int tare = row["CustomerTare"] == DBNull.Value ? 0 : Convert.ToInt32(row["CustomerTare"]);
                            if (tare == 0)
                            {
                                row["SndPureQty"] = 0;
                            }
                            else
                            {
                                int rate = row["CubeRate"] == DBNull.Value ? 0 : Convert.ToInt32(row["CubeRate"]);
                                if (rate != 0)
                                {
                                    int num = tare * rate;
                                    row["SndPureQty"] = num;
                                }
                            }

                            /* 在这里计算 目标列：[辅助数量] */
                            this.CalColumnExpressionOneRow(this.grdMain, "SndPureQty", m.RowIndex);
                        }
                    }
                }
                return;
            }
            catch (Exception exception)
            {
                // Errors are reported through DealWithError instead of being rethrown, so a failed
                // price lookup leaves the row as it was and editing can go on.
                WinFunction.DealWithError(exception);
                return;
            }
            finally
            {
                this.grdMain.CellValueChanged += this.grdMain_CellValueChanged;
            }
        }


        /// <summary>
        /// 物料编码选择时，设置查询条件。
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void grdMain_CellPromptBizObjCreated(object e, CellPromptBizObjCreatedArgs m)
        {
            try
            {
                // Runs when the lookup for a cell is opened. Only the ItemNCode column gets
                // criteria; other lookups keep whatever criteria the caller set.
                if (this.grdMain.Columns[m.ColumnIndex].DataPropertyName.Equals("ItemNCode"))
                {
                    // The criteria are replaced, not appended to, so the lookup always starts from
                    // ItemType=1.
                    m.CriteriaCustomer = "ItemType=1";
                    if (this.PageParms.ContainsKey("_BizObjID") && this.PageParms["_BizObjID"] == "10149" && this.IsNewTran)
                    {
                        if (!string.IsNullOrWhiteSpace(m.CriteriaCustomer))
                        {
                            m.CriteriaCustomer = m.CriteriaCustomer + " and ";
                        }
                        // With the business object and new-transaction condition met, the final
                        // criteria read "ItemType=1 and  SndPureQtyBal <> 0 ". CreateGridColumn
                        // matches this by showing SndPureQtyBal in the dropdown.
                        m.CriteriaCustomer = m.CriteriaCustomer + " SndPureQtyBal <> 0 ";
                    }
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        #endregion

        /// <summary>
        /// Forwards the import to the base unchanged. Imported row construction for this grid
        /// happens in 初始化铝材信息, which OnGridSetDataSource calls.
        /// </summary>
        protected override void OnImportMultiInputData(ImportMultiInputDataEventArgs args)
        {
            base.OnImportMultiInputData(args);
        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // The order matters. The import step may replace dvResult through ref with generated
            // rows, and it must do so before the base binds the view, or the grid would show the
            // empty original.
            this.初始化铝材信息(ref dvResult);
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            // isInitMeterialInfo acts as a one-shot flag. It is cleared before the whole-column
            // recalculation, so SndPureQty is recomputed for every row on the first data-source
            // set only, and only after binding, because the calculation works on grid rows.
            if (this.isInitMeterialInfo)
            {
                //计算辅助数量
                this.isInitMeterialInfo = false;
                this.CalColumnExpressionAllRows("SndPureQty");
            }
        }

        /// <summary>
        /// 对处于编辑状态下的 铝材类型的初始化 列 [米重][辅助数量][型材表面历史价格][理论支重]
        /// </summary>
        /// <param name="e"></param>
        private void 初始化铝材信息(ref DataView e)
        {
            // There are two independent cases. An empty view together with an ImportItemInfo page
            // parameter is replaced with newly built rows. A non-empty view for bill class 128 has
            // its cost prices and totals recomputed in place. In any other case the view is left
            // untouched.
            List<ItemInfo> lstItemInfo;
            string importInfo;
            string[] lines;
            string[] fields;
            ItemInfo itemInfo;
            decimal dclQty;
            string strItemIDs;
            DataView dvItem;
            DataTable dtItem;
            DataRow itemRow;
            string strDescriptionInfo;
            DataTable dtNew;
            DataRow newRow;
            int curBDBillClassID;
            bool bIsReadCurrentPrice = false;
            long lPickingStockReadCurrentPriceType = 0;

            if (e.Count == 0 && this.PageParms.ContainsKey("ImportItemInfo"))
            {
                lstItemInfo = new List<ItemInfo>();
                importInfo = this.PageParms["ImportItemInfo"];
                // An empty import string returns early, so the original empty view is bound.
                if (importInfo == "")
                    return;

                // Lines are split on carriage return only. With CRLF text, each later line keeps a
                // leading line feed, which Trim removes for the empty check. The ID parse also
                // accepts it as leading whitespace.
                lines = importInfo.Split(new char[] { '\r' });
                for (int i = 0; i < lines.Length; i++)
                {
                    // Fields are tab-separated. Field 0 is the item ID, and fields 1 to 6 go
                    // straight into the ItemInfo constructor, so a non-empty line with fewer than
                    // seven fields throws. Fields 7 to 17 are optional and are read only when the
                    // line is long enough.
                    fields = lines[i].Split(new char[] { '\t' });
                    if (fields[0].Trim() == string.Empty)
                        continue;

                    itemInfo = new ItemInfo(Convert.ToInt64(fields[0]), fields[1], fields[2], fields[3], fields[4], fields[5], fields[6], 0, 0);
                    if (fields.Length > 7)
                    {
                        dclQty = 0;
                        // A quantity that fails to parse silently becomes 0, because TryParse
                        // writes 0 on failure.
                        decimal.TryParse(fields[7], out dclQty);
                        itemInfo.Qty = dclQty;
                    }
                    if (fields.Length > 8)
                        itemInfo.InvoiceName = fields[8];
                    if (fields.Length > 9)
                        itemInfo.CustomBrand = fields[9];
                    if (fields.Length > 10)
                        itemInfo.InvoiceNo = Convert.ToInt64(fields[10] == "" ? "-1" : fields[10]);
                    if (fields.Length > 11)
                        itemInfo.InvoiceDetailID = Convert.ToInt64(fields[11] == "" ? "-1" : fields[11]);
                    if (fields.Length > 12)
                        itemInfo.BOMCustomerAutoID = Convert.ToInt64(fields[12] == "" ? "-1" : fields[12]);
                    if (fields.Length > 13)
                        itemInfo.MaterialClassType = Convert.ToInt32(fields[13] == "" ? "-1" : fields[13]);
                    if (fields.Length > 14)
                        itemInfo.BOMDoorStructNCodeName = fields[14];
                    if (fields.Length > 15)
                        itemInfo.ItemDescription = fields[15];
                    if (fields.Length > 16)
                        itemInfo.CustomerNCodeName = fields[16];
                    if (fields.Length > 17)
                        itemInfo.Description = fields[17];

                    lstItemInfo.Add(itemInfo);
                }

                // Builds a comma-separated ID list for one catalog query. Example: IDs 11, 12 and
                // 11 produce "11,12,11"; the repeated ID still matches its catalog row only once.
                strItemIDs = "";
                foreach (ItemInfo info in lstItemInfo)
                {
                    if (strItemIDs != "")
                        strItemIDs = strItemIDs + ",";
                    strItemIDs = strItemIDs + info.ItemNCodeID;
                }
                dvItem = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID in (" + strItemIDs + ")");

                // Catalog column names are renamed to the detail grid's names, such as NCodeItemID
                // to ItemNCodeID. This lets later code and the column-by-column copy address both
                // tables the same way. A rename is skipped when the target name already exists, to
                // avoid a duplicate-name exception.
                foreach (DataColumn dc in dvItem.Table.Columns)
                {
                    if (dc.ColumnName.Equals("NCodeItemID") && !dvItem.Table.Columns.Contains("ItemNCodeID"))
                        dc.ColumnName = "ItemNCodeID";
                    if (dc.ColumnName.Equals("NCode") && !dvItem.Table.Columns.Contains("ItemNCode"))
                        dc.ColumnName = "ItemNCode";
                    if (dc.ColumnName.Equals("NCodeName") && !dvItem.Table.Columns.Contains("ItemNCodeName"))
                        dc.ColumnName = "ItemNCodeName";
                    if (dc.ColumnName.Equals("UOMGroupBaseUOMID") && !dvItem.Table.Columns.Contains("UOMID"))
                        dc.ColumnName = "UOMID";
                }

                if (!dvItem.Table.Columns.Contains("IsLockRate"))
                    dvItem.Table.Columns.Add("IsLockRate", typeof(bool));
                if (!dvItem.Table.Columns.Contains("SndPureQty"))
                    dvItem.Table.Columns.Add("SndPureQty", typeof(long));
                if (!dvItem.Table.Columns.Contains("CustomBrand"))
                    dvItem.Table.Columns.Add("CustomBrand", typeof(string));

                // Every column of the detail view that the catalog lacks is added. The cloned
                // dtItem can then hold each target field, and the copy loop below finds every
                // detail column.
                foreach (DataColumn dc in e.Table.Columns)
                {
                    if (dvItem.Table.Columns.Contains(dc.ColumnName))
                        continue;
                    dvItem.Table.Columns.Add(dc.ColumnName, dc.DataType);
                }

                dtItem = dvItem.Table.Clone();
                foreach (ItemInfo info in lstItemInfo)
                {
                    // Each import line filters the catalog to its own item and imports the first
                    // match. Lines are therefore kept in input order, a repeated item yields
                    // repeated rows, and an item missing from the catalog is dropped without any
                    // message.
                    dvItem.RowFilter = "ItemNCodeID=" + info.ItemNCodeID;
                    if (dvItem.Count <= 0)
                        continue;

                    dtItem.ImportRow(dvItem[0].Row);
                    itemRow = dtItem.Rows[dtItem.Rows.Count - 1];
                    itemRow["ItemNCodeID"] = info.ItemNCodeID;
                    itemRow["ItemAttrib1"] = info.ItemAttrib1;
                    itemRow["ItemAttrib4"] = info.ItemAttrib4;
                    itemRow["SndPureQty"] = info.Qty;
                    itemRow["CustomBrand"] = info.CustomBrand;
                    if (itemRow.Table.Columns.Contains("SndPurchaseQty"))
                        itemRow["SndPurchaseQty"] = info.Qty;

                    // Description, order number (InvoiceName) and production number (CustomBrand)
                    // are appended with comma separators. Example: an existing "A" with order X1
                    // becomes "A, 订单编号:X1".
                    if (info.Description != null && info.Description != "")
                    {
                        if (!itemRow["Description"].ToString().Equals(""))
                            itemRow["Description"] = itemRow["Description"].ToString() + ",";
                        itemRow["Description"] = itemRow["Description"].ToString() + info.Description;
                    }
                    if (info.InvoiceName != null && info.InvoiceName != "")
                    {
                        if (!itemRow["Description"].ToString().Equals(""))
                            itemRow["Description"] = itemRow["Description"].ToString() + ",";
                        itemRow["Description"] = itemRow["Description"].ToString() + " 订单编号:" + info.InvoiceName;
                    }
                    if (info.CustomBrand != null && info.CustomBrand != "")
                    {
                        if (!itemRow["Description"].ToString().Equals(""))
                            itemRow["Description"] = itemRow["Description"].ToString() + ",";
                        itemRow["Description"] = itemRow["Description"].ToString() + " 生产单号:" + info.CustomBrand;
                    }

                    if (info.InvoiceNo != -1)
                        itemRow["InvoiceNo"] = info.InvoiceNo;
                    if (info.InvoiceDetailID != -1)
                        itemRow["InvoiceDetailID"] = info.InvoiceDetailID;
                    if (info.BOMCustomerAutoID != -1)
                        itemRow["BOMCustomerAutoID"] = info.BOMCustomerAutoID;
                    if (info.MaterialClassType != -1)
                        itemRow["MaterialClassType"] = info.MaterialClassType;

                    itemRow["BOMDoorStructNCodeName"] = info.BOMDoorStructNCodeName;
                    itemRow["Description"] = info.Description;
                    itemRow["ItemDescription"] = info.ItemDescription;
                    itemRow["CustomerNCodeName"] = info.CustomerNCodeName;
                    itemRow["InvoiceName"] = info.InvoiceName;
                    if (itemRow.Table.Columns.Contains("SMDetailCustomBrand"))
                        itemRow["SMDetailCustomBrand"] = info.CustomBrand;
                }

                strDescriptionInfo = string.Empty;
                // The "generated by profile optimisation" suffix is added only when the parent
                // page's MeterialOptimize parameter is "1" and the one-shot init flag is still
                // set.
                if (this.Presentation.ParentPresentation.PageParms.ContainsKey("MeterialOptimize")
                    && this.Presentation.ParentPresentation.PageParms["MeterialOptimize"] == "1"
                    && this.isInitMeterialInfo)
                {
                    strDescriptionInfo = " 由型材优化生成。";
                }

                // The result table copies the detail view's schema. Columns the pricing steps
                // write to are added if they are missing.
                dtNew = e.Table.Clone();
                dtNew.Rows.Clear();
                if (!dtNew.Columns.Contains("SalePriceType"))
                    dtNew.Columns.Add("SalePriceType", typeof(long));
                if (!dtNew.Columns.Contains("CostPrice"))
                    dtNew.Columns.Add("CostPrice", typeof(long));
                if (!dtNew.Columns.Contains("SndPureQty"))
                    dtNew.Columns.Add("SndPureQty", typeof(long));

                curBDBillClassID = this.Presentation.ParentPresentation.BDBillClassID;
                // The same configuration switches and bill-class choice as
                // grdMain_CellValueChanged decide the cost price here. They are read once, before
                // the loop, rather than once per row.
                ZalveZa.AppConfig.Settings.GetConfigValue("TSStockReadCurrentPrice", ref bIsReadCurrentPrice);
                ZalveZa.AppConfig.Settings.GetConfigValue("TSPickingStockReadCurrentPriceType", ref lPickingStockReadCurrentPriceType);
                foreach (DataRow srcRow in dtItem.Rows)
                {
                    //全列初始化
                    newRow = dtNew.NewRow();

                    // Only columns present in the detail view are copied. Because dtItem was given
                    // every detail column above, each of them is carried over.
                    foreach (DataColumn dc in e.Table.Columns)
                    {
                        if (!dtItem.Columns.Contains(dc.ColumnName))
                            continue;
                        newRow[dc.ColumnName] = srcRow[dc.ColumnName];
                    }

                    newRow["Description"] = newRow["Description"].ToString() + strDescriptionInfo;
                    newRow["SalePriceType"] = 0;
                    newRow["IsLockRate"] = 1;

                    //这部分是特殊情况，因为有铝棒的加权平均成本
                    if (curBDBillClassID == 102 && bIsReadCurrentPrice)
                    {
                        newRow["CostPrice"] = ZalveZa.PageCommon.CommonHelper.GetLastMaterialPrice(Convert.ToInt64(srcRow["ItemNCodeID"]), Convert.ToDecimal(srcRow["ItemAttrib1"]), srcRow["ItemAttrib4"].ToString());
                    }
                    else if (curBDBillClassID == 121 && lPickingStockReadCurrentPriceType == 1)
                    {
                        newRow["CostPrice"] = ZalveZa.PageCommon.CommonHelper.GetLastMaterialPriceByBDBillClassID(Convert.ToInt64(srcRow["ItemNCodeID"]), Convert.ToDecimal(srcRow["ItemAttrib1"]), srcRow["ItemAttrib4"].ToString(), "121");
                    }
                    else
                    {
                        newRow["CostPrice"] = ZalveZa.PageCommon.CommonHelper.GetMeterialPrice(Convert.ToInt64(srcRow["ItemNCodeID"]), Convert.ToDecimal(srcRow["ItemAttrib1"]), srcRow["ItemAttrib4"].ToString());
                    }

                    // Fills ItemSndUOMRate and SndUOMRate before the quantities are derived from
                    // them, so this call must stay ahead of the PureQty step.
                    ReadItemUOMRate(newRow);

                    //数量
                    if (newRow["SndPureQty"] != DBNull.Value && newRow["SndPureQty"].ToString() != "")
                    {
                        // The primary quantity is the rate times the secondary quantity, with
                        // DBNull treated as a rate of 1. Example: rate 7.2 and 10 pieces give
                        // PureQty 72, and CommonQty gets the same value.
                        newRow["PureQty"] = (Convert.ToDecimal(((newRow["SndUOMRate"] == DBNull.Value) ? 1 : newRow["SndUOMRate"])) * Convert.ToDecimal(newRow["SndPureQty"]));

                        newRow["CommonQty"] = (Convert.ToDecimal(((newRow["SndUOMRate"] == DBNull.Value) ? 1 : newRow["SndUOMRate"])) * Convert.ToDecimal(newRow["SndPureQty"]));
                    }

                    if (newRow.Table.Columns.Contains("SndPurchaseQty") && newRow["SndPurchaseQty"] != DBNull.Value && newRow["SndPurchaseQty"].ToString() != "")
                    {
                        newRow["PurchaseQty"] = (Convert.ToDecimal(((newRow["SndUOMRate"] == DBNull.Value) ? 1 : newRow["SndUOMRate"])) * Convert.ToDecimal(newRow["SndPurchaseQty"]));
                    }

                    //原料价格
                    if (newRow.Table.Columns.Contains("MateriaPrice") == true)
                    {
                        // ReadCharge returns the same three-part material price that the cell
                        // handler writes when a key column changes.
                        newRow["MateriaPrice"] = (this.ReadCharge(newRow["ItemAttrib4"].ToString(), newRow["ItemNCodeID"].ToString()));
                    }
                    //总金额
                    newRow["TotalAmount"] = newRow["CommonQty"] == DBNull.Value ? 0 : (Convert.ToDecimal(newRow["CommonQty"]) * (newRow["CostPrice"] == DBNull.Value ? 0 : Convert.ToDecimal(newRow["CostPrice"])));

                    //日志类型
                    int iLogClassType = 0;
                    // A numeric GenType page parameter is stamped on every generated row. A value
                    // of 5 makes grdMain_CellBeginEdit lock the color cell on those rows.
                    if (this.PageParms.ContainsKey("GenType") && newRow.Table.Columns.Contains("GenType") && int.TryParse(this.PageParms["GenType"], out iLogClassType))
                    {
                        newRow["GenType"] = iLogClassType;
                    }
                    dtNew.Rows.Add(newRow);
                }
                // Replaces the caller's view through ref, so OnGridSetDataSource binds the
                // generated rows rather than the empty original.
                e = dtNew.DefaultView;
                return;
            }

            // For bill class 128, existing rows are repriced from GetMeterialPrice on each load,
            // replacing any stored CostPrice, and TotalAmount is recomputed the same way as for
            // imported rows.
            if (e.Count > 0 && this.Presentation.ParentPresentation.BDBillClassID == 128)
            {
                if (!e.Table.Columns.Contains("CostPrice"))
                    e.Table.Columns.Add("CostPrice", typeof(decimal));

                foreach (DataRow row in e.Table.Rows)
                {
                    row["CostPrice"] = ZalveZa.PageCommon.CommonHelper.GetMeterialPrice(Convert.ToInt64(row["ItemNCodeID"]), Convert.ToDecimal(row["ItemAttrib1"]), row["ItemAttrib4"].ToString());
                    //总金额
                    row["TotalAmount"] = row["CommonQty"] == DBNull.Value ? 0 : (Convert.ToDecimal(row["CommonQty"]) * (row["CostPrice"] == DBNull.Value ? 0 : Convert.ToDecimal(row["CostPrice"])));
                }
            }
        }

        /// <summary>
        /// 读取铝材费用
        /// </summary>
        /// <param name="attrib4"></param>
        /// <param name="itemNCodeID"></param>
        /// <returns></returns>
        private decimal ReadCharge(string attrib4, string itemNCodeID)
        {
            // Same sum as in grdMain_CellValueChanged: the global surcharge divided by 1000, plus
            // the color price found by color text, plus the item charge. A lookup that finds no
            // row contributes 0. itemNCodeID must parse as a long, or Convert.ToInt64 throws.
            decimal dclGoodColorPrice = ZalveZa.PageCommon.CommonHelper.GetMeterialPrice() / 1000;  //1000个单位的加成情况。如:225系列 600/1000，就是1米
            decimal dclBaseMeterialPrice = 0;
            decimal dclChargePrice = 0;
            DataView dvGoodColorPrice = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1025500, "ColorPrice", "NCodeName='" + attrib4.Replace("'", "''") + "'");
            if (dvGoodColorPrice.Count > 0)
            {
                dclBaseMeterialPrice = Convert.ToDecimal(dvGoodColorPrice[0]["ColorPrice"]);
            }

            DataView dvGoodCharge = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "ChargeAmount", "NCodeItemID=" + Convert.ToInt64(itemNCodeID).ToString());
            if (dvGoodCharge.Count > 0)
            {
                dclChargePrice = Convert.ToDecimal(dvGoodCharge[0]["ChargeAmount"]);
            }

            return (dclGoodColorPrice + dclBaseMeterialPrice + dclChargePrice);
        }

        /// <summary>
        /// 读取物料的辅助单位换算率。
        /// </summary>
        /// <param name="dr"></param>
        public void ReadItemUOMRate(DataRow dr)
        {
            // The row must have an ItemNCodeID that converts to long. A DBNull length is treated
            // as 0, and the color is trimmed, to match the isnull defaults in the filter.
            Int64 curItemNCodeID = Convert.ToInt64(dr["ItemNCodeID"]);
            DataView dvItem;
            decimal curItemAttrib1;
            string curItemAttrib4;

            if (dr["ItemAttrib1"] != DBNull.Value)
                curItemAttrib1 = Convert.ToDecimal(dr["ItemAttrib1"]);
            else
                curItemAttrib1 = 0;
            curItemAttrib4 = dr["ItemAttrib4"].ToString().TrimEnd();

            // Looks for a preset rate for this exact item, length and color. isnull makes a stored
            // null length or color match a row whose value is 0 or empty.
            dvItem = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(40501, 
                "ItemNCodeID=" + curItemNCodeID + 
                " and isnull(ItemAttrib1,0)=" + curItemAttrib1 + 
                " and isnull(ItemAttrib4,'')='" + curItemAttrib4.Replace("'", "''") + "'");

            if (dvItem.Count > 0)
            {
                // A preset match copies both the item's per-unit rate and the row rate from the
                // preset.
                dr["ItemSndUOMRate"] = dvItem[0]["ItemSndUOMRate"];
                dr["SndUOMRate"] = dvItem[0]["SndUOMRate"];
            }
            else
            {
                //*是以千米为单位的，因此要除1000。
                dr["SndUOMRate"] = ((curItemAttrib1 / 1000) * Convert.ToDecimal((dr["ItemSndUOMRate"] == DBNull.Value) ? 0 : dr["ItemSndUOMRate"]));
            }
        }

        public override bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            bool bContinue;
            Dictionary<int, string> errorRows;
            string errorsMsg;
            decimal itemPackWeight;
            int axisWeight;
            decimal packWeight;

            // Two checks run in sequence, and the second runs only if the base validation and the
            // first check both pass. Each check collects row messages, asks the user once to
            // continue, and on refusal marks every offending row with ErrorText and returns false.
            bContinue = base.ValidateMultiInput(out bInputNotEmpty);
            errorRows = new Dictionary<int, string>();
            if (bContinue)
            {
                for (int i = 0, intRowCount = this.grdMain.Rows.Count; i < intRowCount; i++)
                {
                    itemPackWeight = (this.grdMain.Rows[i].Cells["ItemSndUOMRate"].Value == DBNull.Value) ? 0 : Convert.ToDecimal(this.grdMain.Rows[i].Cells["ItemSndUOMRate"].Value);
                    axisWeight = (this.grdMain.Rows[i].Cells["ItemAttrib1"].Value == DBNull.Value) ? 0 : Convert.ToInt32(this.grdMain.Rows[i].Cells["ItemAttrib1"].Value);
                    packWeight = (this.grdMain.Rows[i].Cells["SndUOMRate"].Value == DBNull.Value) ? 0 : Convert.ToDecimal(this.grdMain.Rows[i].Cells["SndUOMRate"].Value);

                    // The theoretical piece weight is ItemSndUOMRate × length / 1000. Example: 1.2
                    // × 6000 / 1000 = 7.2 kg. An actual SndUOMRate of 7.0 falls below that and is
                    // reported, while an equal or heavier weight passes.
                    if ((itemPackWeight * axisWeight / 1000) > packWeight)
                    {
                        errorRows.Add(i, string.Format("第{0}行：实际支重为 {1}KG,而理论支重为{2}KG,实际支重少于理论支重！"
                            , (i + 1).ToString()
                            , packWeight.ToString("0.00")
                            , (itemPackWeight * axisWeight / 1000).ToString("0.00"))
                            );
                    }
                }

                if (errorRows.Keys.Count > 0)
                {
                    errorsMsg = "";
                    foreach (KeyValuePair<int, string> keyValue in errorRows)
                    {
                        if (errorsMsg != "")
                            errorsMsg = errorsMsg + "\n";
                        errorsMsg = errorsMsg + keyValue.Value;
                    }

                    // Any answer other than Yes stops here. Row ErrorText is set only when the
                    // user declines, so accepted warnings leave the grid unmarked.
                    if (WinFunction.ShowConfirmMessage(errorsMsg + "\n是否继续？") != DialogResult.Yes)
                    {
                        bContinue = false;
                        for (int i = 0, intRowCount = this.grdMain.Rows.Count; i < intRowCount; i++)
                        {
                            if (errorRows.ContainsKey(i))
                                this.grdMain.Rows[i].ErrorText = errorRows[i];
                        }
                    }
                }
            }

            if (!bContinue)
                return bContinue;

            //受限物料检查
            errorRows = new Dictionary<int, string>();
            for (int i = 0, intRowCount = this.grdMain.Rows.Count; i < intRowCount; i++)
            {
                DataGridViewRow dgvRow = this.grdMain.Rows[i];
                if (dgvRow.Cells["ItemNCodeID"].Value == DBNull.Value)
                    continue;

                long lItemNCodeID = Convert.ToInt64(dgvRow.Cells["ItemNCodeID"].Value);
                // An empty numeric attribute is sent as 0, which matches the isnull(...,0)
                // comparison in the preset filter below.
                string strItemAttrib1 = string.IsNullOrEmpty(dgvRow.Cells["ItemAttrib1"].Value.ToString()) ? "0" : Convert.ToDecimal(dgvRow.Cells["ItemAttrib1"].Value).ToString();
                string strItemAttrib2 = string.IsNullOrEmpty(dgvRow.Cells["ItemAttrib2"].Value.ToString()) ? "0" : Convert.ToDecimal(dgvRow.Cells["ItemAttrib2"].Value).ToString();
                string strItemAttrib3 = string.IsNullOrEmpty(dgvRow.Cells["ItemAttrib3"].Value.ToString()) ? "0" : Convert.ToDecimal(dgvRow.Cells["ItemAttrib3"].Value).ToString();
                string strItemAttrib4 = dgvRow.Cells["ItemAttrib4"].Value.ToString();
                string strItemAttrib5 = dgvRow.Cells["ItemAttrib5"].Value.ToString();
                string strItemAttrib6 = dgvRow.Cells["ItemAttrib6"].Value.ToString();

                // Only items flagged IsRestrainBill=1 in the catalog query are checked. Every
                // other item skips the preset lookup entirely.
                DataView dvRestrainItem = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID=" + lItemNCodeID + " and IsRestrainBill=1");
                if (dvRestrainItem.Count == 0)
                    continue;

                string strItemWhere = "isnull(ItemAttrib1,0)=" + strItemAttrib1
                    + " and isnull(ItemAttrib2,0)=" + strItemAttrib2
                    + " and isnull(ItemAttrib3,0)=" + strItemAttrib3
                    + " and isnull(ItemAttrib4,'')='" + strItemAttrib4.Replace("'", "''")
                    + "' and isnull(ItemAttrib5,'')='" + strItemAttrib5.Replace("'", "''")
                    + "' and isnull(ItemAttrib6,'')='" + strItemAttrib6.Replace("'", "''")
                    + "' and ItemNCodeID=" + lItemNCodeID;
                // A restricted item passes only when a preset exists that matches all six
                // attributes. The message names only the length and the color, but the match also
                // requires attributes 2, 3, 5 and 6.
                if (ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(40501, strItemWhere).Count != 0)
                    continue;

                errorRows.Add(i, "[" + dvRestrainItem[0]["NCodeName"].ToString() + "]中不存在长度为[" + strItemAttrib1 + "]颜色为[" + strItemAttrib4 + "]的物料预设");
            }

            if (errorRows.Keys.Count > 0)
            {
                errorsMsg = "";
                foreach (KeyValuePair<int, string> keyValue in errorRows)
                {
                    if (errorsMsg != "")
                        errorsMsg = errorsMsg + "\n";
                    errorsMsg = errorsMsg + keyValue.Value;
                }

                if (WinFunction.ShowConfirmMessage(errorsMsg + "\n是否继续？") != DialogResult.Yes)
                {
                    bContinue = false;
                    for (int i = 0, intRowCount = this.grdMain.Rows.Count; i < intRowCount; i++)
                    {
                        if (errorRows.ContainsKey(i))
                            this.grdMain.Rows[i].ErrorText = errorRows[i];
                    }
                }
            }

            return bContinue;
        }


        /// <summary>
        /// Which bill classes are checked depends on the stage. With IsGoingToApprove set, classes
        /// 121, 129, 122 and 128 are checked; otherwise 102, 109 and 108. Any other class returns
        /// true without querying anything.
        /// </summary>
        public bool ValidateMinusStockQty(bool IsGoingToApprove)
        {
            bool bContinue; //return
            int curBDBillClassID;
            bool bNeedCheck;
            StringBuilder sbMsg;
            string strSqlWhere;
            string strSndSqlWhere;
            string strRowWhere;
            string strSndRowWhere;
            DataView dvWarehouse;
            DataView dvStock;
            long lItemNCodeID;
            decimal decAttrib1;
            string strAttrib4;
            decimal decPureQty;
            decimal decSndPureQty;
            string strItemNCodeName;
            string rowCondition; //一行匹配条件式
            bool bAllowMinusBal;
            bool bPromptMinusBal;

            bContinue = true;
            curBDBillClassID = this.Presentation.ParentPresentation.BDBillClassID;
            bNeedCheck = false;
            if (IsGoingToApprove)
            {
                bNeedCheck = curBDBillClassID == 121 || curBDBillClassID == 129 || curBDBillClassID == 122 || curBDBillClassID == 128;
            }
            else
            {
                bNeedCheck = curBDBillClassID == 102 || curBDBillClassID == 109 || curBDBillClassID == 108;
            }
            if (!bNeedCheck)
                return bContinue;

            sbMsg = new StringBuilder();
            strSqlWhere = "";
            strSndSqlWhere = "";
            foreach (DataGridViewRow dgvRow in this.grdMain.Rows)
            {
                // Rows without an item (ID 0 or DBNull) are skipped. They add nothing to either
                // filter and are not reported.
                lItemNCodeID = (dgvRow.Cells["ItemNCodeID"].Value != DBNull.Value) ? Convert.ToInt64(dgvRow.Cells["ItemNCodeID"].Value) : 0L;
                decAttrib1 = (dgvRow.Cells["ItemAttrib1"].Value != DBNull.Value) ? Convert.ToDecimal(dgvRow.Cells["ItemAttrib1"].Value) : 0;
                strAttrib4 = dgvRow.Cells["ItemAttrib4"].Value.ToString().TrimEnd();
                decPureQty = (dgvRow.Cells["PureQty"].Value != DBNull.Value) ? Convert.ToDecimal(dgvRow.Cells["PureQty"].Value) : 0;
                decSndPureQty = (dgvRow.Cells["SndPureQty"].Value != DBNull.Value) ? Convert.ToDecimal(dgvRow.Cells["SndPureQty"].Value) : 0;
                if (lItemNCodeID <= 0)
                    continue;

                // Each row adds an OR'd condition on item, length, color and a balance at least
                // equal to the row's quantity. Example: item 5, length 6000, color "A", 10 pieces
                // gives "...isnull(SndRealPureQtyBal,0)>=10".
                strRowWhere = string.Format("ItemNCodeID={0} and isnull(ItemAttrib1,0)={1} and isnull(ItemAttrib4,'')='{2}' and\r\n                                    isnull(RealPureQtyBal,0)>={3} ", lItemNCodeID, decAttrib1, strAttrib4.Replace("'", "''"), decPureQty);
                strSndRowWhere = string.Format("ItemNCodeID={0} and isnull(ItemAttrib1,0)={1} and isnull(ItemAttrib4,'')='{2}'  and isnull(SndRealPureQtyBal,0)>={3}", lItemNCodeID, decAttrib1, strAttrib4.Replace("'", "''"), decSndPureQty);

                if (strSqlWhere != "")
                    strSqlWhere = strSqlWhere + " or ";
                strSqlWhere = strSqlWhere + strRowWhere;

                if (strSndSqlWhere != "")
                    strSndSqlWhere = strSndSqlWhere + " or ";
                strSndSqlWhere = strSndSqlWhere + strSndRowWhere;
            }

            // The primary-quantity filter is used only to detect that no row has an item. Only the
            // secondary-quantity filter is applied to the warehouse view below.
            if (string.IsNullOrEmpty(strSqlWhere))
                return bContinue;

            dvWarehouse = this.GetWarehouseOuterQuery();
            dvWarehouse.RowFilter = strSndSqlWhere;
            // The filtered rows are copied into a new table, so the per-row RowFilter below
            // searches only the balances that already passed the quantity condition, instead of
            // replacing that filter.
            dvStock = new DataView(dvWarehouse.ToTable());

            foreach (DataGridViewRow dgvRow in this.grdMain.Rows)
            {
                lItemNCodeID = (dgvRow.Cells["ItemNCodeID"].Value != DBNull.Value) ? Convert.ToInt64(dgvRow.Cells["ItemNCodeID"].Value) : 0L;
                decAttrib1 = (dgvRow.Cells["ItemAttrib1"].Value != DBNull.Value) ? Convert.ToDecimal(dgvRow.Cells["ItemAttrib1"].Value) : 0;
                strAttrib4 = dgvRow.Cells["ItemAttrib4"].Value.ToString().TrimEnd();
                strItemNCodeName = dgvRow.Cells["ItemNCodeName"].Value.ToString().TrimEnd();
                if (lItemNCodeID <= 0)
                    continue;

                rowCondition = string.Format("ItemNCodeID={0} and isnull(ItemAttrib1,0)={1} and isnull(ItemAttrib4,'')='{2}'", lItemNCodeID, decAttrib1, strAttrib4.Replace("'", "''"));
                dvStock.RowFilter = rowCondition;
                // A grid row with no surviving balance row for its item, length and color is
                // reported as short on secondary stock. Several rows for the same key are each
                // judged against the same balance, not against their sum.
                if (dvStock.Count == 0)
                {
                    sbMsg.AppendLine("铝材[" + strItemNCodeName + "],长度[" + decAttrib1.ToString("0") + "],颜色[" + strAttrib4 + "]-库存辅助数量不足！");
                }
            }

            // Both settings default to true when the configuration has no value. Allowed with
            // prompt asks the user, and only an explicit No blocks. Allowed without prompt passes
            // without any message. Not allowed shows the message and returns false.
            bAllowMinusBal = true;
            ZalveZa.AppConfig.Settings.GetConfigValue("IMAllowMinusBal", ref bAllowMinusBal);
            bPromptMinusBal = true;
            ZalveZa.AppConfig.Settings.GetConfigValue("IMPromptMinusBal", ref bPromptMinusBal);

            if (sbMsg.ToString() != "")
            {
                if (bAllowMinusBal)
                {
                    if (bPromptMinusBal)
                    {
                        if (IsGoingToApprove)
                            sbMsg.AppendLine("");
                        else
                            sbMsg.AppendLine("");

                        if (WinFunction.ShowConfirmMessage(sbMsg.ToString()) == DialogResult.No)
                        {
                            bContinue = false;
                        }
                    }
                }
                else
                {
                    sbMsg.AppendLine("");
                    WinFunction.ShowNormalMessage(sbMsg.ToString());
                    bContinue = false;
                }
            }

            return bContinue;
        }

        private DataView GetOuterQuery()
        {
            // The parent key value is taken as the stock bill number. An empty or non-numeric
            // value ends up as 0 through TryParse.
            string itemData = this.PageParms["_ParentPKeyValue"];
            // Sums item-level balances, joined on all six attributes with isnull matching, for
            // each distinct line key of the bill. The HAVING clause keeps a key when the bill's
            // total primary or secondary quantity does not exceed the balance.
            string exceSql = "\r\nselect  d.ItemNCodeID,\r\n\tnullif(d.ItemAttrib1,0) as ItemAttrib1,\r\n\tnullif(d.ItemAttrib2,0) as ItemAttrib2,\r\n\tnullif(d.ItemAttrib3,0) as ItemAttrib3,\r\n\tnullif(d.ItemAttrib4,'') as ItemAttrib4,\r\n\tnullif(d.ItemAttrib5,'') as ItemAttrib5,\r\n\tnullif(d.ItemAttrib6,'') as ItemAttrib6,\r\n"
                + "    sum(bi.RealPureQtyBal) as RealPureQtyBal,\r\n    sum(bi.SndRealPureQtyBal) as SndRealPureQtyBal\r\n"
                + "from IMStockBillDetail d\r\nleft outer join IMBalItem bi on\r\n\tbi.ItemNCodeID=d.ItemNCodeID\r\n"
                + "\tand isnull(bi.ItemAttrib1,0) = isnull(d.ItemAttrib1,0)\r\n\tand isnull(bi.ItemAttrib2,0) = isnull(d.ItemAttrib2,0)\r\n\tand isnull(bi.ItemAttrib3,0) = isnull(d.ItemAttrib3,0)\r\n"
                + "\tand isnull(bi.ItemAttrib4,'') = isnull(d.ItemAttrib4,'')\r\n\tand isnull(bi.ItemAttrib5,'') = isnull(d.ItemAttrib5,'')\r\n\tand isnull(bi.ItemAttrib6,'') = isnull(d.ItemAttrib6,'')\r\n"
                + "where StockBillNo = {0}\r\n"
                + "group by d.ItemNCodeID,nullif(d.ItemAttrib1,0),nullif(d.ItemAttrib2,0),nullif(d.ItemAttrib3,0),\r\n\tnullif(d.ItemAttrib4,''),nullif(d.ItemAttrib5,''),nullif(d.ItemAttrib6,''), bi.RealPureQtyBal,bi.SndRealPureQtyBal\r\n"
                + "having (sum(d.PureQty) <= bi.RealPureQtyBal or sum(d.SndPureQty)<=bi.SndRealPureQtyBal) \r\n";

            itemData = string.IsNullOrEmpty(itemData) || itemData == null ? "0" : itemData;

            long lStockBillNo;
            long.TryParse(itemData, out lStockBillNo);
            // Only the parsed long is formatted into the SQL text, so the query carries just a
            // number from the parent key.
            string exceClient = string.Format(exceSql, lStockBillNo);

            int errorNumber = 0;
            enDataProxyError proxyError = enDataProxyError.None;
            string errorText = "";
            int affectRows = 0;
            DataView dvResult = WSSynCaller.DirectQuery(exceClient, "", ref errorNumber, ref proxyError, ref errorText, ref affectRows);
            // Error number, proxy error and text from DirectQuery go to WinFunction.ParseDBReturn
            // before the view is returned.
            WinFunction.ParseDBReturn(errorNumber, proxyError, errorText);
            return dvResult;
        }

        
        private DataView GetWarehouseOuterQuery()
        {
            string itemData = this.PageParms["_ParentPKeyValue"];
            // The warehouse comes from the parent form's WarehouseNCodeID editor, with null
            // treated as 0. The query is limited to that warehouse's balances.
            long lWarehoutNCode = this.Presentation.ParentPresentation.AdapterField.GetEditorValue("WarehouseNCodeID") == null ? 0 : Convert.ToInt64(this.Presentation.ParentPresentation.AdapterField.GetEditorValue("WarehouseNCodeID"));
            // Same shape as GetOuterQuery, but read from warehouse balances. PureQtyBal and
            // SndPureQtyBal are aliased as RealPureQtyBal and SndRealPureQtyBal, so the filter
            // strings built in ValidateMinusStockQty match this result.
            string strSql = "\r\nselect  d.ItemNCodeID,\r\n\tnullif(d.ItemAttrib1,0) as ItemAttrib1,\r\n\tnullif(d.ItemAttrib2,0) as ItemAttrib2,\r\n\tnullif(d.ItemAttrib3,0) as ItemAttrib3,\r\n\tnullif(d.ItemAttrib4,'') as ItemAttrib4,\r\n\tnullif(d.ItemAttrib5,'') as ItemAttrib5,\r\n\tnullif(d.ItemAttrib6,'') as ItemAttrib6,\r\n"
                + "    sum(bi.PureQtyBal) as RealPureQtyBal,\r\n    sum(bi.SndPureQtyBal) as SndRealPureQtyBal\r\n"
                + "from IMStockBillDetail d\r\nleft outer join IMBalWarehouse bi on\r\n\tbi.ItemNCodeID=d.ItemNCodeID\r\n"
                + "\tand isnull(bi.ItemAttrib1,0) = isnull(d.ItemAttrib1,0)\r\n\tand isnull(bi.ItemAttrib2,0) = isnull(d.ItemAttrib2,0)\r\n\tand isnull(bi.ItemAttrib3,0) = isnull(d.ItemAttrib3,0)\r\n"
                + "\tand isnull(bi.ItemAttrib4,'') = isnull(d.ItemAttrib4,'')\r\n\tand isnull(bi.ItemAttrib5,'') = isnull(d.ItemAttrib5,'')\r\n\tand isnull(bi.ItemAttrib6,'') = isnull(d.ItemAttrib6,'')\r\n"
                + "where StockBillNo = {0} and bi.WarehouseNCodeID = {1}\r\n"
                + "group by d.ItemNCodeID,nullif(d.ItemAttrib1,0),nullif(d.ItemAttrib2,0),nullif(d.ItemAttrib3,0),\r\n\tnullif(d.ItemAttrib4,''),nullif(d.ItemAttrib5,''),nullif(d.ItemAttrib6,''), bi.PureQtyBal,bi.SndPureQtyBal\r\n"
                + "having (sum(d.PureQty) <= bi.PureQtyBal or sum(d.SndPureQty)<=bi.SndPureQtyBal) \r\n";

            itemData = string.IsNullOrEmpty(itemData) || itemData == null ? "0" : itemData;

            long lStockBillNo;
            long.TryParse(itemData, out lStockBillNo);
            // Both placeholders receive parsed longs, the bill number and the warehouse ID.
            string exceClient = string.Format(strSql, lStockBillNo, lWarehoutNCode);

            int errorNumber = 0;
            enDataProxyError proxyError = enDataProxyError.None;
            string errorText = "";
            int affectRows = 0;
            DataView dvResult = WSSynCaller.DirectQuery(exceClient, "", ref errorNumber, ref proxyError, ref errorText, ref affectRows);
            // Database errors are passed to WinFunction.ParseDBReturn before the result view is
            // returned to ValidateMinusStockQty.
            WinFunction.ParseDBReturn(errorNumber, proxyError, errorText);
            return dvResult;
        }

    }
}
