/*
 * Drives the material-detail grid of a purchase order on top of the base detail result. When the
 * IsSelectedNCodeClassForBOM flag is set, it narrows the item-code prompt to warehouses whose name
 * lacks 备料 and adds two stock columns to the prompt list. Edits to the color or tare cell are
 * written back into the bound DataRow: a supplier color is looked up, or SndPurchaseQty is
 * recomputed. If the grid query returns no rows but PageParms holds an ImportItemInfo string, rows
 * are built from that string before the base class binds them. Before save, rows whose item is
 * flagged IsRestrainBill must match an attribute preset, or the user confirms continuing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ZalveZa.Controls;
using ZalveZa.AppConfig;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ItemData;

namespace ZalveZa.PM.Adapter
{
    /// <summary>
    /// 物料明细Adapter
    /// </summary>
    public partial class PurchaseOrderDetailMeterial_Result : PurchaseOrderDetail_Result
    {

        /// <summary>
        /// Only ItemNCode prompts are changed, and only when the flag is set. A missing
        /// CustomCriteria key gets the bare condition. Otherwise the condition is appended in
        /// parentheses, so "A=1" becomes "A=1 and ( WarehouseNCodeName not like '%备料%' )" and an
        /// empty value becomes "( ... )".
        /// </summary>
        private void grdMain_SpecialCellPromptNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName == "ItemNCode")
                {
                    if (!IsSelectedNCodeClassForBOM)
                    {
                        return;
                    }

                    // string.Format has no arguments here, so the result is just the literal
                    // condition.
                    string strCriteria = string.Format(" WarehouseNCodeName not like '%备料%'");

                    if (!e.PageParms.ContainsKey("CustomCriteria"))
                    {
                        e.PageParms.Add("CustomCriteria", strCriteria);
                        return;
                    }

                    string sCustomCriteria = e.PageParms["CustomCriteria"];
                    sCustomCriteria += sCustomCriteria == "" ? "" : " and ";
                    sCustomCriteria = sCustomCriteria + "( " + strCriteria + " )";

                    e.PageParms["CustomCriteria"] = sCustomCriteria; // 修改业务对象可用数据范围

                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Expects base.CreateGridColumn to have created an ItemNCode column of type
        /// TSDataGridViewTextBoxColumn; otherwise the cast yields null and Clear throws.
        /// </summary>
        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            base.CreateGridColumn(args);

            TSDataGridViewTextBoxColumn columnFabColor = this.grdMain.Columns["ItemNCode"] as TSDataGridViewTextBoxColumn;
            // Clearing first means the prompt list holds exactly these columns, with the two stock
            // columns added only in BOM mode.
            columnFabColor.ListColumns.Clear();
            columnFabColor.ListColumns.Add("ItemNCode");
            columnFabColor.ListColumns.Add("NCodeName");
            columnFabColor.ListColumns.Add("ItemSndUOMRate");
            columnFabColor.ListColumns.Add("ItemAttrib1");
            columnFabColor.ListColumns.Add("ItemAttrib4");

            if (IsSelectedNCodeClassForBOM)
            {
                columnFabColor.ListColumns.Add("SndPureQtyBal");
                columnFabColor.ListColumns.Add("ItemSndInTransitQty");
            }
        }

        /// <summary>
        /// The handler unhooks itself so its own writes to the row do not re-enter it. The finally
        /// block re-hooks it on every path, including early returns and caught errors.
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(this.grdMain_CellValueChanged);
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                // Reads the header field through the parent edit presentation; it supplies
                // SupplierNCodeID. A different presentation chain makes these casts throw, which
                // the catch reports.
                PurchaseOrderDetail_Field dr = ((PresentationEdit)((PresentationQuery)this.Presentation).ParentPresentation).AdapterField as PurchaseOrderDetail_Field;

                string sColumnName = this.grdMain.Columns[e.ColumnIndex].Name;

                DataRow ActiveRow = (this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView).Row;

                // Columns are matched by Name, while the prompt handlers match by
                // DataPropertyName.
                if (sColumnName == "ItemAttrib4")
                {
                    string sSourceColor = this.grdMain["ItemAttrib4", e.RowIndex].Value.ToString().TrimEnd();

                    long lSupplierNCodeID = dr.SupplierNCodeID;

                    // The lookup runs only for a non-empty color and a chosen supplier. Otherwise,
                    // or when no mapping row exists, SupplierColor receives the source color
                    // itself, for example "Red" stays "Red".
                    if (sSourceColor != "" && lSupplierNCodeID > 0)
                    {
                        // Single quotes are doubled so the color stays one literal inside the
                        // filter string.
                        DataView dvResult = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1103100, "SupplierNCodeID=" + lSupplierNCodeID + " and SourceColorNCodeName='" + sSourceColor.Replace("'", "''") + "'");
                        if (dvResult.Count > 0)
                        {
                            sSourceColor = dvResult[0]["SupplierColor"].ToString();
                        }
                    }
                    ActiveRow["SupplierColor"] = sSourceColor;
                }
                else if (sColumnName == "CustomerTare")
                {
                    // The tare rule needs a CubeRate column; without one the edit is ignored.
                    if (!ActiveRow.Table.Columns.Contains("CubeRate"))
                    {
                        return;
                    }
                    // DBNull counts as 0. Tare 3 with CubeRate 4 gives SndPurchaseQty 12, and tare
                    // 0 forces 0. CubeRate 0 leaves the previous quantity untouched.
                    // Convert.ToInt32 rounds decimals to the nearest even integer, so 2.5 becomes
                    // 2.
                    int iTare = (ActiveRow["CustomerTare"] == DBNull.Value) ? 0 : Convert.ToInt32(ActiveRow["CustomerTare"]);
                    if (iTare == 0)
                    {
                        ActiveRow["SndPurchaseQty"] = 0;
                    }
                    else
                    {
                        int iUnitVolume = (ActiveRow["CubeRate"] == DBNull.Value) ? 0 : Convert.ToInt32(ActiveRow["CubeRate"]);
                        if (iUnitVolume != 0)
                        {
                            int SndPurchaseQty = iTare * iUnitVolume;
                            ActiveRow["SndPurchaseQty"] = SndPurchaseQty;
                        }
                    }
                    // After the quantity changes, the row's dependent column expressions are
                    // recalculated.
                    this.CalColumnExpressionOneRow(this.grdMain, "SndPurchaseQty", e.RowIndex);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(this.grdMain_CellValueChanged);
            }
        }

        /// <summary>
        /// Batch form of the color lookup: one query for all colors, then a per-row RowFilter on
        /// that result. A row without a mapping falls back to its ItemAttrib4 value. Nothing
        /// changes when no row has a color or when the supplier ID is 0 or less.
        /// </summary>
        public void ReloadSupplierColor(long lSupplierNCodeID)
        {
            string FilterItemAttrib4 = "";

            foreach (DataGridViewRow dr in this.grdMain.Rows)
            {
                string sSourceColor = dr.Cells["ItemAttrib4"].Value.ToString().TrimEnd();
                if (sSourceColor != "")
                {
                    // Builds a quoted IN list without removing duplicates: "'A'", then "'A' ,
                    // 'B'".
                    FilterItemAttrib4 = FilterItemAttrib4 == "" ? "" : (FilterItemAttrib4 + " , ");
                    FilterItemAttrib4 += "'" + sSourceColor.Replace("'", "''") + "'";
                }
            }

            if (FilterItemAttrib4 != "" && lSupplierNCodeID > 0)
            {
                DataView dvResult = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1103100, "SupplierNCodeID=" + lSupplierNCodeID + " and SourceColorNCodeName in (" + FilterItemAttrib4 + ")");

                foreach (DataGridViewRow dr in this.grdMain.Rows)
                {
                    string sSourceColor = dr.Cells["ItemAttrib4"].Value.ToString().TrimEnd();

                    // Each pass reuses the same result view and replaces its RowFilter, so there
                    // is no further round trip per row.
                    dvResult.RowFilter = "SourceColorNCodeName='" + sSourceColor.Replace("'", "''") + "'";
                    if (dvResult.Count > 0)
                    {
                        dr.Cells["SupplierColor"].Value = dvResult[0]["SupplierColor"];
                    }
                    else
                    {
                        dr.Cells["SupplierColor"].Value = dr.Cells["ItemAttrib4"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces any earlier CriteriaCustomer with ItemType=1 for ItemNCode prompts. In BOM mode
        /// it also adds the same warehouse exclusion that the prompt handler uses.
        /// </summary>
        private void grdMain_CreatedBizObj_Cell(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName == "ItemNCode")
                {
                    e.CriteriaCustomer = "ItemType=1";
                    if (this.IsSelectedNCodeClassForBOM)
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
        /// <summary>
        /// The view is reformatted first so the base binds either the original view or the imported
        /// table.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            ReFormatDataView(ref dvResult);

            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        /// <summary>
        /// Acts only when the query returned zero rows and PageParms holds a non-empty
        /// ImportItemInfo; in every other case dvResult is left unchanged. There is no catch, so a
        /// parse or conversion error propagates to the caller.
        /// </summary>
        private void ReFormatDataView(ref DataView dvResult)
        {
            bool blZero = false;

            ItemRecord obj;
            string ssss = "";

            if (dvResult.Count != 0)
            {
                return;
            }

            if (!(this.PageParms.ContainsKey("ImportItemInfo")))
            {
                return;
            }

            List<ItemRecord> lst = new List<ItemRecord>();

            ssss = this.PageParms["ImportItemInfo"];

            if (ssss == "")
            {
                return;
            }

            // Lines are split on '\r' only, so a following '\n' stays at the front of field 0.
            // Convert.ToInt64 accepts leading white space, so the value still parses.
            var sdssss = ssss.Split('\r');

            for (int i = 0; i < sdssss.Length; i++)
            {
                string[] s = sdssss[i].Split('\t');

                // Fields 0–6 are mandatory, and field 0 is the item ID. A line with fewer than
                // seven tab-separated fields throws IndexOutOfRangeException. Fields 7–16 are
                // optional and are read by position.
                obj = new ItemRecord(Convert.ToInt64(s[0]), s[1], s[2], s[3], s[4], s[5], s[6]);

                if (s.Length > 7)
                {
                    obj.SetCode(s[7]);
                }
                if (s.Length > 8)
                {
                    obj.InvoiceName = s[8];

                }
                if (s.Length > 9)
                {
                    obj.CustomBrand = s[9];

                }
                if (s.Length > 10)
                {
                    obj.BOMCustomerAutoID = Convert.ToInt64(s[10]);

                }
                if (s.Length > 11)
                {
                    // An empty field 11 is stored as -1.
                    obj.MaterialClassType = Convert.ToInt32((s[11] == "") ? "-1" : s[11]);

                }
                if (s.Length > 12)
                {
                    obj.BOMDoorStructNCodeName = s[12];

                }
                if (s.Length > 13)
                {
                    obj.Description = s[13];
                }

                if (s.Length > 14)
                {
                    obj.ItemDescription = s[14];
                }

                if (s.Length > 15)
                {
                    obj.CustomerNCodeName = s[15];
                }

                // Field 16 is also skipped when empty, so SetAmount only receives a real number.
                if (s.Length > 16 && s[16] != "")
                {
                    obj.SetAmount(Convert.ToDecimal(s[16]));
                }


                lst.Add(obj);
            }

            // Joins the IDs as "12,15,12"; duplicates are kept. There is always at least one ID,
            // because a non-empty string yields at least one line.
            string sWhere = "";

            for (int i = 0; i < lst.Count; i++)
            {
                if (sWhere != "")
                {
                    sWhere += ",";
                }
                sWhere += lst[i].ItemNCodeID;
            }

            DataView dvItem = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID in (" + sWhere + ")");
            DataColumnCollection cols = dvItem.Table.Columns;

            // Renames the item columns to the grid's names, unless a column with the target name
            // already exists.
            foreach (DataColumn c in cols)
            {
                if (c.ColumnName.Equals("NCodeItemID") && !cols.Contains("ItemNCodeID"))
                {
                    c.ColumnName = "ItemNCodeID";
                }
                if (c.ColumnName.Equals("NCode") && !cols.Contains("ItemNCode"))
                {
                    c.ColumnName = "ItemNCode";
                }
                if (c.ColumnName.Equals("NCodeName") && !cols.Contains("ItemNCodeName"))
                {
                    c.ColumnName = "ItemNCodeName";
                }
                if (c.ColumnName.Equals("UOMGroupBaseUOMID") && !cols.Contains("UOMID"))
                {
                    c.ColumnName = "UOMID";
                }
            }

            // IsLockRate and every result-view column missing from the item table are added, so
            // the item rows can hold every value later copied into the grid row.
            if (!cols.Contains("IsLockRate"))
            {
                cols.Add("IsLockRate", typeof(bool));
            }

            foreach (DataColumn c in dvResult.Table.Columns)
            {
                if (cols.Contains(c.ColumnName))
                {
                    continue;
                }

                cols.Add(c.ColumnName, c.DataType);
            }

            // For each import record, the first item row with that ID is copied and overridden.
            // Records whose ID is not found are dropped, and a repeated ID yields one row per
            // record.
            DataTable dtItem = dvItem.Table.Clone();

            foreach (ItemRecord i in lst)
            {
                dvItem.RowFilter = "ItemNCodeID=" + i.ItemNCodeID;
                if (dvItem.Count <= 0)
                {
                    continue;
                }

                dtItem.ImportRow(dvItem[0].Row);
                DataRow drItem = dtItem.Rows[dtItem.Rows.Count - 1];

                drItem["ItemNCodeID"] = i.ItemNCodeID;
                drItem["ItemAttrib1"] = i.ItemAttrib1;
                drItem["ItemAttrib4"] = i.ItemAttrib4;
                drItem["SndPurchaseQty"] = i.GetCode();

                // The labels are appended with comma separators. Description "X" with InvoiceName
                // "A1" and CustomBrand "B2" becomes "X,订单编号:A1,生产单号:B2".
                if (i.InvoiceName != null && i.InvoiceName != "")
                {
                    if (!drItem["Description"].ToString().Equals(""))
                    {
                        drItem["Description"] = drItem["Description"].ToString() + ",";
                    }
                    drItem["Description"] = drItem["Description"].ToString() + "订单编号:" + i.InvoiceName;
                }

                if (i.CustomBrand != null && i.CustomBrand != "")
                {
                    if (!drItem["Description"].ToString().Equals(""))
                    {
                        drItem["Description"] = drItem["Description"].ToString() + ",";
                    }
                    drItem["Description"] = drItem["Description"].ToString() + "生产单号:" + i.CustomBrand;
                }

                drItem["InvoiceName"] = i.InvoiceName;
                drItem["CustomBrand"] = i.CustomBrand;
            }

            // The output table takes the grid's schema plus OriginalBillPrice, which holds the
            // price used in the total below.
            DataTable dtAll = dvResult.Table.Clone();
            dtAll.Rows.Clear();

            if (!dtAll.Columns.Contains("OriginalBillPrice"))
            {
                dtAll.Columns.Add("OriginalBillPrice", typeof(decimal));
            }

            // blZero starts false and is passed by reference to be filled from the
            // TSStockReadCurrentPrice setting. It controls whether the last material price is
            // fetched.
            Settings.GetConfigValue("TSStockReadCurrentPrice", ref blZero);

            foreach (DataRow drSrc in dtItem.Rows)
            {
                DataRow drDst = dtAll.NewRow();

                // Only columns present in both tables are copied. All other grid columns stay at
                // their defaults.
                foreach (DataColumn c in dvResult.Table.Columns)
                {
                    if (!dtItem.Columns.Contains(c.ColumnName))
                    {
                        continue;
                    }

                    drDst[c.ColumnName] = drSrc[c.ColumnName];
                }
                drDst["ItemBatch"] = "";
                drDst["IsLockRate"] = 1;
                // The preset rate is tried first. If SndUOMRate is still DBNull afterwards, it
                // falls back to the item's ItemSndUOMRate.
                this.ReadItemUOMRate(drDst);
                if (drDst["SndUOMRate"] == DBNull.Value)
                {
                    drDst["SndUOMRate"] = drSrc["ItemSndUOMRate"];
                }

                // Both quantities are SndUOMRate × SndPurchaseQty, for example 2.5 × 4 = 10.
                if (drDst["SndPurchaseQty"] != DBNull.Value && drDst["SndPurchaseQty"].ToString() != "")
                {
                    drDst["PurchaseQty"] = Convert.ToDecimal(drDst["SndUOMRate"]) * Convert.ToDecimal(drDst["SndPurchaseQty"]);
                    drDst["CommonQty"] = Convert.ToDecimal(drDst["SndUOMRate"]) * Convert.ToDecimal(drDst["SndPurchaseQty"]);
                }

                if (blZero)
                {
                    drDst["OriginalBillPrice"] = CommonHelper.GetLastMaterialPrice(Convert.ToInt64(drSrc["ItemNCodeID"]), Convert.ToDecimal(drSrc["ItemAttrib1"]), drSrc["ItemAttrib4"].ToString());
                }

                // A missing quantity or price counts as 0; quantity 10 at price 3 gives 30. The
                // total keeps that product even though the price column is set to 0 straight
                // afterwards.
                drDst["OriginalTotalAmount"] = (drDst["CommonQty"] == DBNull.Value ? 0 : Convert.ToDecimal(drDst["CommonQty"])) * ((drDst["OriginalBillPrice"] == DBNull.Value) ? 0 : Convert.ToDecimal(drDst["OriginalBillPrice"]));
                drDst["OriginalBillPrice"] = 0;
                dtAll.Rows.Add(drDst);

            }

            // Because dvResult is a ref parameter, the caller's variable now points at the
            // imported table's view.
            dvResult = dtAll.DefaultView;
        }

        /// <summary>
        /// 读取物料转化系数
        /// </summary>
        /// <param name="dr"></param>
        public void ReadItemUOMRate(DataRow dr)
        {
            // Looks up a preset matching the item ID, ItemAttrib1 (DBNull treated as 0) and the
            // trimmed ItemAttrib4. A match copies both rates. Without a match, SndUOMRate =
            // ItemAttrib1 / 1000 × ItemSndUOMRate; for example 1500 / 1000 × 2 = 3. In that case a
            // DBNull ItemAttrib1 makes Convert.ToDecimal throw.
            Int64 lItemNCodeID;
            decimal fBomUsedWidth;
            string sSourceColorNCodeName;
            DataView dvResult;

            lItemNCodeID = Convert.ToInt64(dr["ItemNCodeID"]);
        
            fBomUsedWidth = dr["ItemAttrib1"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["ItemAttrib1"]);
            sSourceColorNCodeName = dr["ItemAttrib4"].ToString().TrimEnd();

            dvResult = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(40501, "ItemNCodeID=" + lItemNCodeID + " and isnull(ItemAttrib1,0)=" + fBomUsedWidth + " and isnull(ItemAttrib4,'')='" + sSourceColorNCodeName.Replace("'", "''") + "'");
            if (dvResult.Count > 0)
            {
                dr["ItemSndUOMRate"] = dvResult[0]["ItemSndUOMRate"];
                dr["SndUOMRate"] = dvResult[0]["SndUOMRate"];
            }
            else
            {
                dr["SndUOMRate"] = Convert.ToDecimal(dr["ItemAttrib1"]) / 1000 * Convert.ToDecimal(dr["ItemSndUOMRate"]);
            }
        }

        /// <summary>
        /// 检查输入数据
        /// </summary>
        /// <param name="bInputNotEmpty"></param>
        /// <returns></returns>
        public override bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            // Base validation runs first; if it fails, its result is returned without the preset
            // check.
            bool b = base.ValidateMultiInput(out bInputNotEmpty);

            if (!b)
            {
                return b;
            }

            Dictionary<int, string> rownos = new Dictionary<int, string>();

            // Rows without an item ID are skipped. For an item flagged IsRestrainBill=1, a preset
            // must exist matching the item ID and all six attributes; otherwise a message is
            // stored under the row index.
            for (int i = 0; i < this.grdMain.Rows.Count; i++)
            {
                DataGridViewRow dr = this.grdMain.Rows[i];

                if (dr.Cells["ItemNCodeID"].Value == DBNull.Value)
                {
                    continue;
                }

                var itemNcodeId = Convert.ToInt64(dr.Cells["ItemNCodeID"].Value);

                // Empty attributes 1–3 are compared as 0, matching the isnull(...,0) in the
                // filter.
                string length = string.IsNullOrEmpty(dr.Cells["ItemAttrib1"].Value.ToString()) ? "0" : dr.Cells["ItemAttrib1"].Value.ToString();
                string sWidth = string.IsNullOrEmpty(dr.Cells["ItemAttrib2"].Value.ToString()) ? "0" : dr.Cells["ItemAttrib2"].Value.ToString();
                string sCW = string.IsNullOrEmpty(dr.Cells["ItemAttrib3"].Value.ToString()) ? "0" : dr.Cells["ItemAttrib3"].Value.ToString();
                string sColorNcode = dr.Cells["ItemAttrib4"].Value.ToString();
                string sStru = dr.Cells["ItemAttrib5"].Value.ToString();
                string sSource = dr.Cells["ItemAttrib6"].Value.ToString();

                decimal dLength = Convert.ToDecimal(length);
                decimal dWidth = Convert.ToDecimal(sWidth);
                decimal dCW = Convert.ToDecimal(sCW);

                DataView dvResult = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID=" + itemNcodeId + " and IsRestrainBill=1");

                if (dvResult.Count != 0)
                {
                    string sFilter = "isnull(ItemAttrib1,0)=" + dLength + " and isnull(ItemAttrib2,0)=" + dWidth + " and isnull(ItemAttrib3,0)=" + dCW + " and isnull(ItemAttrib4,'')='" + sColorNcode.Replace("'", "''") + "' and isnull(ItemAttrib5,'')='" + sStru.Replace("'", "''") + "' and isnull(ItemAttrib6,'')='" + sSource.Replace("'", "''") + "' and ItemNCodeID=" + itemNcodeId;
                    if (ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(40501, sFilter).Count == 0)
                    {
                        // The message quotes only the item name, length and color, even though all
                        // six attributes are compared.
                        rownos.Add(i, string.Concat("[", dvResult[0]["NCodeName"].ToString(), "]中不存在长度为[", length, "]颜色为[", sColorNcode, "]的物料预设"));
                    }
                }
            }

            if (rownos.Keys.Count <= 0)
            {
                return b;
            }

            // All messages are joined with newlines into one confirmation prompt.
            string sErrorRow = "";
            foreach (System.Collections.Generic.KeyValuePair<int, string> kvpError in rownos)
            {
                if (sErrorRow != "")
                {
                    sErrorRow += "\n";
                }
                sErrorRow += kvpError.Value;
            }

            // Answering Yes keeps the result true and saves. Any other answer sets it false and
            // writes each stored message to its row's ErrorText.
            if (WinFunction.ShowConfirmMessage(sErrorRow + "\n是否继续？") == DialogResult.Yes)
            {
                return b;
            }

            b = false;
            for (int i = 0; i < this.grdMain.Rows.Count; i++)
            {
                if (rownos.ContainsKey(i))
                {
                    this.grdMain.Rows[i].ErrorText = rownos[i];
                }
            }
            return b;
        }
    }
}
