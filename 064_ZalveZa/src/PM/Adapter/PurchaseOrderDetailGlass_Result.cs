/*
 * Customizes the glass purchase-order detail grid on top of PurchaseOrderDetail_Result. When the
 * grid gets an empty result and the page has an ImportItemInfo parameter,
 * ConvertViewForStockExchang parses the tab-separated import text and loads matching item rows
 * from query view 30800. It then overrides their dimensions and amounts and derives rates,
 * quantities and prices before the base class binds the grid. ReadItemUOMRate and
 * GetItemMinComputePrice supply each row's rate and minimum pricing area, and the cell-change
 * handler reuses GetItemMinComputePrice when SndUOMRate is edited. EnableUIAuthority narrows the
 * item prompts, and ValidateMultiInput checks restrained items against attribute presets in view
 * 40501.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using ItemData;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Enums;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;

namespace ZalveZa.PM.Adapter
{
    /// <summary>
    /// 物料处理
    /// </summary>
    public partial class PurchaseOrderDetailGlass_Result : PurchaseOrderDetail_Result
    {
        /// <summary>
        /// Prompt-parameter handler for the ItemNCode column; when EnableUIAuthority is on it adds
        /// the warehouse-name exclusion to CustomCriteria, and other columns are left untouched.
        /// </summary>
        private void OnImportGridCellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName == "ItemNCode")
                {
                    if (EnableUIAuthority)
                    {
                        string whereInfo = " WarehouseNCodeName not like '%备料%'";
                        // string.Format with no arguments returns the text unchanged as long as it
                        // contains no braces.
                        string strfilterexpression = string.Format(whereInfo);
                        // An existing criteria is kept and the new filter is appended in
                        // parentheses after " and "; an empty existing value gets the
                        // parenthesized filter alone, so no leading " and " appears.
                        if (e.PageParms.ContainsKey("CustomCriteria"))
                        {
                            string criteria = e.PageParms["CustomCriteria"];
                            if (criteria != "")
                            {
                                criteria += " and ";
                            }
                            criteria += "( " + strfilterexpression + " )";
                            e.PageParms["CustomCriteria"] = criteria;
                        }
                        else
                        {
                            e.PageParms.Add("CustomCriteria", strfilterexpression);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go to the shared handler instead of escaping the grid event.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Recomputes MinComputePriceArea for one row whenever that row's SndUOMRate cell changes.
        /// </summary>
        private void OnGridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Negative indexes come from header cells, which have no bound row.
                if (e.RowIndex < 0)
                {
                    return;
                }
                if (e.ColumnIndex < 0)
                {
                    return;
                }
                string columnName = grdMain.Columns[e.ColumnIndex].Name;

                DataRowView drUp = grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (!columnName.Equals("SndUOMRate"))
                {
                    return;
                }
                // Rows without an item have nothing to price, and the return also keeps
                // Convert.ToInt64 from meeting DBNull.
                if (grdMain.Rows[e.RowIndex].Cells["ItemNCodeID"].Value == DBNull.Value)
                {
                    return;
                }
                long itemNCodeID = Convert.ToInt64(drUp["ItemNCodeID"]);
                decimal length = drUp["ItemAttrib1"] != DBNull.Value ? Convert.ToDecimal(drUp["ItemAttrib1"]) : Decimal.Zero;
                decimal width = drUp["ItemAttrib2"] != DBNull.Value ? Convert.ToDecimal(drUp["ItemAttrib2"]) : Decimal.Zero;
                decimal sndQty = drUp["SndPurchaseQty"] != DBNull.Value ? Convert.ToDecimal(drUp["SndPurchaseQty"]) : Decimal.Zero;
                decimal guid;
                // A missing rate counts as zero; GetItemMinComputePrice then falls back to that
                // zero when the procedure returns zero.
                if (drUp["SndUOMRate"] != DBNull.Value)
                {
                    guid = Convert.ToDecimal(drUp["SndUOMRate"]);
                }
                else
                {
                    guid = Decimal.Zero;
                }
                decimal rate = guid;
                decimal minPrice = GetItemMinComputePrice(itemNCodeID, rate);
                // After the cell is written, column expressions are recalculated for this row
                // only, so dependent computed cells follow the new area.
                grdMain.Rows[e.RowIndex].Cells["MinComputePriceArea"].Value = minPrice;
                CalColumnExpressionOneRow(grdMain, "MinComputePriceArea", e.RowIndex);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Sets the item prompt's business-object criteria to ItemType=2, adding the same
        /// warehouse-name exclusion as OnImportGridCellPromptParmsNeed when EnableUIAuthority is
        /// on.
        /// </summary>
        private void OnReadAdapterResultWhenNeed(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemNCode"))
                {
                    e.CriteriaCustomer = "ItemType=2";
                    if (EnableUIAuthority)
                    {
                        e.CriteriaCustomer = e.CriteriaCustomer + " and WarehouseNCodeName not like '%备料%'";
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            TSDataGridViewTextBoxColumn tscolumn;
            // The base creates the columns first; ItemNCode must exist as a
            // TSDataGridViewTextBoxColumn here or the cast yields null.
            base.CreateGridColumn(args);
            tscolumn = this.grdMain.Columns["ItemNCode"] as TSDataGridViewTextBoxColumn;
            // The drop-down list columns are replaced, not extended: code, name and attributes 1,
            // 2, 3 and 6, plus balance and in-transit quantity when authority is enabled.
            tscolumn.ListColumns.Clear();
            tscolumn.ListColumns.Add("ItemNCode");
            tscolumn.ListColumns.Add("NCodeName");
            tscolumn.ListColumns.Add("ItemAttrib1");
            tscolumn.ListColumns.Add("ItemAttrib2");
            tscolumn.ListColumns.Add("ItemAttrib3");
            tscolumn.ListColumns.Add("ItemAttrib6");
            if (EnableUIAuthority)
            {
                tscolumn.ListColumns.Add("SndPureQtyBal");
                tscolumn.ListColumns.Add("ItemSndInTransitQty");
            }
        }
        /// <summary>
        /// 可修改物料
        /// </summary>
        /// <param name="dvResult"></param>
        /// <param name="iToPageIndex"></param>
        /// <param name="iPageTotalCount"></param>
        /// <param name="lstAggregateAddColumns"></param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // Conversion must run before the base binds, because it may replace dvResult with the
            // imported rows.
            ConvertViewForStockExchang(ref dvResult);
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        /// <summary>
        /// 玻璃信息转换
        /// </summary>
        /// <param name="e"></param>
        private void ConvertViewForStockExchang(ref System.Data.DataView e)
        {
            // Import runs only for an empty view; a view with rows is left as is, as it is when
            // ImportItemInfo is missing or empty.
            if (e.Count != 0)
            {
                return;
            }
            if (!PageParms.ContainsKey("ImportItemInfo"))
            {
                return;
            }
            List<ItemRecord> items = new List<ItemRecord>();
            string ImportItem = PageParms["ImportItemInfo"];
            if (ImportItem == "")
            {
                return;
            }

            string[] cols;
            ItemRecord item;
            // Each '\r'-separated line is one item with tab-separated fields. The first seven (ID
            // plus six values) are required, and later ones are optional by position.
            string[] linePart = ImportItem.Split('\r');
            for (int i = 0; i < linePart.Length; i++)
            {
                cols = linePart[i].Split('\t');
                item = new ItemRecord(Convert.ToInt64(cols[0]), cols[1], cols[2], cols[3], cols[4], cols[5], cols[6]);
                if (cols.Length > 7)
                {
                    item.SetCode(cols[7]);
                }
                if (cols.Length > 8)
                {
                    item.InvoiceName = cols[8];
                }
                if (cols.Length > 9)
                {
                    item.CustomBrand = cols[9];
                }
                if (cols.Length > 10)
                {
                    // An empty column 10 or 11 becomes -1, which later means the row keeps the
                    // queried value for that column.
                    item.BOMCustomerAutoID = Convert.ToInt64(cols[10] == "" ? "-1" : cols[10]);
                }
                if (cols.Length > 11)
                {
                    item.MaterialClassType = Convert.ToInt32(cols[11] == "" ? "-1" : cols[11]);
                }
                if (cols.Length > 12)
                {
                    item.BOMDoorStructNCodeName = cols[12];
                }
                if (cols.Length > 13)
                {
                    item.Description = cols[13];
                }
                if (cols.Length > 14)
                {
                    item.ItemDescription = cols[14];
                }
                if (cols.Length > 15)
                {
                    item.CustomerNCodeName = cols[15];
                }
                if (cols.Length > 16)
                {
                    // Column 16 must parse as a decimal; an empty string leaves the amount at its
                    // default.
                    if (cols[16] != "")
                    {
                        item.SetAmount(Convert.ToDecimal(cols[16]));
                    }
                }
                items.Add(item);
            }

            // Builds a comma-separated ID list for one IN query on view 30800; for example, IDs 5,
            // 5 and 9 give "5,5,9".
            string whereold = "";
            foreach (ItemRecord it in items)
            {
                if (whereold != "")
                {
                    whereold += ",";
                }
                whereold += it.ItemNCodeID;
            }
            DataView oldview = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID in (" + whereold + ")");

            // Renames query columns to the order's field names only when the target name is not
            // already present, so no duplicate column names arise.
            foreach (DataColumn dc in oldview.Table.Columns)
            {
                if (dc.ColumnName.Equals("NCodeItemID") && !oldview.Table.Columns.Contains("ItemNCodeID"))
                {
                    dc.ColumnName = "ItemNCodeID";
                }
                if (dc.ColumnName.Equals("NCode") && !oldview.Table.Columns.Contains("ItemNCode"))
                {
                    dc.ColumnName = "ItemNCode";
                }
                if (dc.ColumnName.Equals("NCodeName") && !oldview.Table.Columns.Contains("ItemNCodeName"))
                {
                    dc.ColumnName = "ItemNCodeName";
                }
                if (dc.ColumnName.Equals("UOMGroupBaseUOMID") && !oldview.Table.Columns.Contains("UOMID"))
                {
                    dc.ColumnName = "UOMID";
                }
            }
            if (!oldview.Table.Columns.Contains("IsLockRate"))
            {
                oldview.Table.Columns.Add("IsLockRate", typeof(bool));
            }
            // Adds each order column the query lacks, so the cloned itemTable can hold every value
            // later copied into the result.
            foreach (DataColumn dc in e.Table.Columns)
            {
                if (!oldview.Table.Columns.Contains(dc.ColumnName))
                {
                    oldview.Table.Columns.Add(dc.ColumnName, dc.DataType);
                }
            }

            DataTable itemTable = oldview.Table.Clone();
            DataRow orow;
            // Import lines are processed in order. An ID with no query row is skipped, and a
            // repeated ID gives one row per line, each with its own dimensions.
            foreach (ItemRecord it in items)
            {
                oldview.RowFilter = "ItemNCodeID=" + it.ItemNCodeID;
                if (oldview.Count <= 0)
                {
                    continue;
                }
                // ImportRow copies the first matching row into itemTable; it becomes the last row,
                // which is then overwritten with the imported values.
                itemTable.ImportRow(oldview[0].Row);
                orow = itemTable.Rows[itemTable.Rows.Count - 1];

                orow["ItemNCodeID"] = it.ItemNCodeID;
                orow["ItemAttrib1"] = it.ItemAttrib1;
                orow["ItemAttrib2"] = it.ItemAttrib2;
                if (it.ItemAttrib3 != "")
                {
                    orow["ItemAttrib3"] = it.ItemAttrib3;
                }
                orow["ItemAttrib5"] = it.ItemAttrib5;
                orow["ItemAttrib6"] = it.ItemAttrib6;
                // SndPurchaseQty takes the value stored by SetCode from column 7.
                orow["SndPurchaseQty"] = it.GetCode();
                orow["SMDetailCustomBrand"] = it.CustomBrand;
                if (it.BOMCustomerAutoID != -1)
                {
                    orow["BOMCustomerAutoID"] = it.BOMCustomerAutoID;
                }
                if (it.MaterialClassType != -1)
                {
                    orow["MaterialClassType"] = it.MaterialClassType;
                }
                orow["BOMDoorStructNCodeName"] = it.BOMDoorStructNCodeName;
                orow["Description"] = it.Description;
                orow["ItemDescription"] = it.ItemDescription;
                orow["CustomerNCodeName"] = it.CustomerNCodeName;
                orow["OriginalBillPrice"] = it.GetAmount();
                orow["InvoiceName"] = it.InvoiceName;
                orow["CustomBrand"] = it.CustomBrand;
            }

            // OriginalBillPrice is added as decimal only when the order table lacks it, so a
            // fractional latest glass price keeps its fraction.
            DataTable resultTable = e.Table.Clone();
            resultTable.Rows.Clear();
            if (!resultTable.Columns.Contains("OriginalBillPrice"))
            {
                resultTable.Columns.Add("OriginalBillPrice", typeof(decimal));
            }
            if (!resultTable.Columns.Contains("MinComputePriceArea"))
            {
                resultTable.Columns.Add("MinComputePriceArea", typeof(decimal));
            }

            // When TSStockReadCurrentPrice is set, the bill price is replaced by the latest glass
            // price for the item's attributes; otherwise the copied value stays.
            bool bGetBillItemPriceByRealTimeStockPrice = false;
            ZalveZa.AppConfig.Settings.GetConfigValue("TSStockReadCurrentPrice", ref bGetBillItemPriceByRealTimeStockPrice);
            foreach (DataRow drImport in itemTable.Rows)
            {
                DataRow dr = resultTable.NewRow();
                // Only order columns that also exist in itemTable are copied; the others stay
                // DBNull.
                foreach (DataColumn dc in e.Table.Columns)
                {
                    if (itemTable.Columns.Contains(dc.ColumnName))
                    {
                        dr[dc.ColumnName] = drImport[dc.ColumnName];
                    }
                }

                decimal rate;

                dr["IsLockRate"] = true;
                dr["ItemBatch"] = "";
                // ReadItemUOMRate overwrites this ItemSndUOMRate value on the next line with a
                // rate derived from length and width.
                dr["SndUOMRate"] = drImport["ItemSndUOMRate"];
                ReadItemUOMRate(dr);

                rate = GetItemMinComputePrice(Convert.ToInt64(dr["ItemNCodeID"]), Convert.ToDecimal(dr["SndUOMRate"]));
                // Zero here means the area itself was zero, since GetItemMinComputePrice otherwise
                // falls back to the rate; in that case the column stays DBNull.
                if (rate != Decimal.Zero)
                {
                    dr["MinComputePriceArea"] = rate;
                }

                if (dr["SndPurchaseQty"] != DBNull.Value
                    && !dr["SndPurchaseQty"].ToString().Equals(""))
                {
                    // Both quantities are rate times secondary quantity; for example, rate 3 and
                    // SndPurchaseQty 4 give 12.
                    dr["PurchaseQty"] = Convert.ToDecimal(dr["SndUOMRate"]) * Convert.ToDecimal(dr["SndPurchaseQty"]);
                    dr["CommonQty"] = Convert.ToDecimal(dr["SndUOMRate"]) * Convert.ToDecimal(dr["SndPurchaseQty"]);
                }

                if (bGetBillItemPriceByRealTimeStockPrice)
                {
                    dr["OriginalBillPrice"] = CommonHelper.GetLastGlassPrice(Convert.ToInt64(dr["ItemNCodeID"]), Convert.ToDecimal(dr["ItemAttrib1"]), Convert.ToDecimal(dr["ItemAttrib2"]), Convert.ToDecimal(dr["ItemAttrib3"]), dr["ItemAttrib5"].ToString(), dr["ItemAttrib6"].ToString());
                }
                // The total is CommonQty times OriginalBillPrice, with either missing counting as
                // zero; for example, 12 × 25 gives 300.
                dr["OriginalTotalAmount"] = dr["CommonQty"] == DBNull.Value ? Decimal.Zero : Convert.ToDecimal(dr["CommonQty"]) * (dr["OriginalBillPrice"] == DBNull.Value ? Decimal.Zero : Convert.ToDecimal(dr["OriginalBillPrice"]));

                resultTable.Rows.Add(dr);
            }
            // Replacing the ref argument hands the new view to the base binding in
            // OnGridSetDataSource.
            e = resultTable.DefaultView;
        }
        /// <summary>
        /// 读取物料单位换算
        /// </summary>
        /// <param name="dr"></param>
        public void ReadItemUOMRate(DataRow dr)
        {
            long itemNCodeID = Convert.ToInt64(dr["ItemNCodeID"]);

            // The rate is length times width divided by 1,000,000; for example, 2000 and 1500 give
            // 3. Both attributes must be numeric, because Convert.ToDecimal throws on DBNull.
            dr["SndUOMRate"] = Convert.ToDecimal(dr["ItemAttrib1"]) * Convert.ToDecimal(dr["ItemAttrib2"]) / new decimal(1000000);
        }
        /// <summary>
        /// 多行选择校验
        /// </summary>
        /// <param name="bInputNotEmpty"></param>
        /// <returns></returns>
        public override bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            // Base validation runs first, and its failure is returned without the preset check.
            bool res = base.ValidateMultiInput(out bInputNotEmpty);
            if (!res)
            {
                return res;
            }
            Dictionary<int, string> dictError = new Dictionary<int, string>();
            int growcount = grdMain.Rows.Count;
            DataView dvdef;
            for (int i = 0; i < growcount; i++)
            {
                DataGridViewRow dr = this.grdMain.Rows[i];
                if (dr.Cells["ItemNCodeID"].Value == DBNull.Value)
                {
                    continue;
                }
                long itemnncodeid = Convert.ToInt64(dr.Cells["ItemNCodeID"].Value);
                // Empty dimensions become "0" and are normalized by ToFilterNumber, while
                // attributes 4 to 6 are compared as quoted text.
                string lengths = string.IsNullOrEmpty(dr.Cells["ItemAttrib1"].Value.ToString()) ? "0" : dr.Cells["ItemAttrib1"].Value.ToString();
                string width = string.IsNullOrEmpty(dr.Cells["ItemAttrib2"].Value.ToString()) ? "0" : dr.Cells["ItemAttrib2"].Value.ToString();
                string height = string.IsNullOrEmpty(dr.Cells["ItemAttrib3"].Value.ToString()) ? "0" : dr.Cells["ItemAttrib3"].Value.ToString();
                string width1 = dr.Cells["ItemAttrib4"].Value.ToString();
                string width2 = dr.Cells["ItemAttrib5"].Value.ToString();
                string width3 = dr.Cells["ItemAttrib6"].Value.ToString();
                // Only items flagged IsRestrainBill in view 30800 are checked; all others are
                // skipped.
                dvdef = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID=" + itemnncodeid + " and IsRestrainBill=1");
                if (dvdef.Count == 0)
                {
                    continue;
                }
                string filter = "isnull(ItemAttrib1,0)=" + ToFilterNumber(lengths) + " and isnull(ItemAttrib2,0)=" + ToFilterNumber(width) + " and isnull(ItemAttrib3,0)=" + ToFilterNumber(height) + " and isnull(ItemAttrib4,'')='" + ToFilterText(width1) + "' and isnull(ItemAttrib5,'')='" + ToFilterText(width2) + "' and isnull(ItemAttrib6,'')='" + ToFilterText(width3) + "' and ItemNCodeID=" + itemnncodeid;
                // A restrained item needs a preset in view 40501 that matches all six attributes
                // exactly; with no match, an error is recorded under that grid row index.
                if (ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(40501, filter).Count == 0)
                {
                    dictError.Add(i, "[" + dvdef[0]["NCodeName"].ToString() + "]" + "中不存在长度为[" + lengths + "]宽度为[" + width + "]厚度为[" + height + "]材质为[" + width3 + "]的物料预设");
                }
            }
            if (dictError.Keys.Count > 0)
            {
                string errorinfo;
                errorinfo = "";
                foreach (KeyValuePair<int, string> infos in dictError)
                {
                    if (errorinfo != "")
                    {
                        errorinfo += "\n";
                    }
                    errorinfo += infos.Value;
                }
                // Answering Yes accepts the rows as they are. Otherwise validation fails, and each
                // offending row shows its message as ErrorText.
                if (WinFunction.ShowConfirmMessage(errorinfo + "\n是否继续？") == DialogResult.Yes)
                {
                    return res;
                }
                res = false;
                int rowCount = grdMain.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    if (dictError.ContainsKey(i))
                    {
                        grdMain.Rows[i].ErrorText = dictError[i];
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Parses with the current culture and writes with the invariant one, so "12,5" under a
        /// comma-decimal culture becomes "12.5"; unparsable text becomes "0".
        /// </summary>
        private static string ToFilterNumber(string value)
        {
            decimal number;
            if (decimal.TryParse(value, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return "0";
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside its quoted filter literal; for example,
        /// "a'b" becomes "a''b", and null becomes empty.
        /// </summary>
        private static string ToFilterText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 读取物料最小计价面积
        /// </summary>
        /// <param name="itemNCodeID"></param>
        /// <param name="rate"></param>
        private decimal GetItemMinComputePrice(long itemNCodeID, decimal rate)
        {
            // Sends a one-row table named IN, holding the item ID with AreaQty set to rate, to
            // procedure 1001911. It reads @MinComputePriceArea from the first row of the first
            // returned table.
            decimal minPrice = 0;
            DataTable inTable = new DataTable("IN");
            inTable.Columns.Add("NCodeItemID", typeof(long));
            inTable.Columns.Add("AreaQty", typeof(decimal));
            inTable.Columns.Add("MinComputePriceArea", typeof(decimal));
            DataRow dr = inTable.NewRow();
            dr["NCodeItemID"] = itemNCodeID;
            dr["AreaQty"] = rate;
            inTable.Rows.Add(dr);
            inTable.AcceptChanges();
            DataView outView = null;
            DataSet ds = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001911, inTable, ref outView, ref ds);
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    minPrice = Convert.ToDecimal(ds.Tables[0].Rows[0]["@MinComputePriceArea"]);
                }
            }
            // A zero result falls back to the rate; for example, a procedure result of 0 with rate
            // 3 gives 3. The result is therefore zero only when rate is zero too.
            if (minPrice == Decimal.Zero)
            {
                minPrice = rate;
            }
            return minPrice;
        }
    }
}
