/*
 * Extends the stock bill detail grid for item lines. It narrows the ItemNCode lookup, fills
 * CostPrice whenever an item is chosen, warns when the chosen item's stored balance is negative,
 * builds rows from tab-separated import text when the grid would otherwise open empty, and checks
 * quantities against warehouse balances. CostPrice is picked by the same rule in the cell handler
 * and in the import path: BDBillClassID 102 with TSStockReadCurrentPrice on uses
 * GetLastFittingPrice; 121 with TSPickingStockReadCurrentPriceType equal to 1 uses
 * GetLastFittingPriceByBDBillClassID; every other case uses GetFittingPrice. Import runs from
 * OnGridSetDataSource, which swaps an empty view for the imported one before the base class binds
 * it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;

using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.AppShop;
using ZalveZa.AppConfig;
using ZalveZa.IM.IEventArgs;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.IM.Adapter
{
    public partial class StockBillDetailFitting_Result :  StockBillDetail_Result
    {
        #region 单据明细控件相关事件处理

        /// <summary>
        /// Handles lookup creation for grid cells; only the ItemNCode column gets criteria, and
        /// other columns leave e.CriteriaCustomer untouched. Errors go to WinFunction.DealWithError
        /// instead of propagating into the grid.
        /// </summary>
        private void OnCNCodeSelectCriteria(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemNCode"))
                {
                    // Overwrites any criteria already on the event. Because it is never empty
                    // afterwards, the " and " join below is always taken. Example: with _BizObjID
                    // "10167" and isShowPureQtyBal true, the result is "ItemType=3 and  PureQtyBal
                    // <> 0 ".
                    e.CriteriaCustomer = "ItemType=3";
                    if (this.PageParms.ContainsKey("_BizObjID"))
                    {
                        if (this.PageParms["_BizObjID"] == "10167" && this.isShowPureQtyBal)
                        {
                            if (!string.IsNullOrWhiteSpace(e.CriteriaCustomer))
                            {
                                e.CriteriaCustomer += " and ";
                            }
                            e.CriteriaCustomer += " PureQtyBal <> 0 ";
                        }
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// Runs for edits to ItemNCodeID, which sets CostPrice and then checks the balance, and to
        /// PureQty, which checks the balance only.
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Unsubscribes first because writing CostPrice raises CellValueChanged again. Without
            // this, the handler would re-enter itself. The finally block resubscribes even when an
            // exception is thrown.
            this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            try
            {
                // Negative indices come from header cells and carry no row data, so they are
                // ignored.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    string DataPropertyName = (string)this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    if (DataPropertyName.Equals("ItemNCodeID"))
                    {
                        // Both settings are read on every item change, so a changed configuration
                        // takes effect on the next edit.
                        int BDBillClassID = this.Presentation.ParentPresentation.BDBillClassID;
                        bool bFlag = false;
                        //刚性读取当前价格
                        Settings.GetConfigValue("TSStockReadCurrentPrice", ref bFlag);
                        long RStockReadCurrentPriceType = 0;
                        Settings.GetConfigValue("TSPickingStockReadCurrentPriceType", ref RStockReadCurrentPriceType);
                        //销售出库  刚性读取当前价格
                        if (BDBillClassID == 102 && bFlag)
                        {
                            // DBNull counts as 0, so the last-price lookup runs only for a
                            // positive item id.
                            if ((long)(this.grdMain["ItemNCodeID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(this.grdMain["ItemNCodeID", e.RowIndex].Value)) > 0)
                            {
                                this.grdMain["CostPrice", e.RowIndex].Value = CommonHelper.GetLastFittingPrice((long)Convert.ToInt64(this.grdMain["ItemNCodeID", e.RowIndex].Value));
                            }
                        }
                        else if (BDBillClassID == 121 && RStockReadCurrentPriceType == 1)
                        {
                            if ((long)(this.grdMain["ItemNCodeID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(this.grdMain["ItemNCodeID", e.RowIndex].Value)) > 0)
                            {
                                this.grdMain["CostPrice", e.RowIndex].Value = CommonHelper.GetLastFittingPriceByBDBillClassID((long)Convert.ToInt64(this.grdMain["ItemNCodeID", e.RowIndex].Value), "121");
                            }
                        }
                        else
                        {
                            // The fallback branch checks only for DBNull, so a zero id still
                            // reaches GetFittingPrice.
                            if (this.grdMain["ItemNCodeID", e.RowIndex].Value != DBNull.Value)
                            {
                                this.grdMain["CostPrice", e.RowIndex].Value = CommonHelper.GetFittingPrice((long)Convert.ToInt64(this.grdMain["ItemNCodeID", e.RowIndex].Value));
                            }
                        }
                    }
                    // The balance check does not compare against the row's PureQty. Only the sign
                    // of the stored balance decides whether the warning appears.
                    if (DataPropertyName.Equals("ItemNCodeID") || DataPropertyName.Equals("PureQty"))
                    {
                        if ((long)(this.grdMain["ItemNCodeID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(this.grdMain["ItemNCodeID", e.RowIndex].Value)) > 0)
                        {
                            // Reads PureQtyBal from view 1014600 for this one item id, and only
                            // the first returned row is used.
                            DataView dv = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1014600, "PureQtyBal", "ItemNCodeID=" + Convert.ToInt64(this.grdMain["ItemNCodeID", e.RowIndex].Value).ToString());
                            if (dv != null && dv.Count > 0)
                            {
                                // An empty balance counts as 0, so an item with no recorded
                                // balance never warns.
                                decimal dcBal = string.IsNullOrEmpty(dv[0]["PureQtyBal"].ToString()) ? 0 : Convert.ToDecimal(dv[0]["PureQtyBal"].ToString());
                                string text = "";
                                // The warning appears only for a strictly negative balance. It is
                                // informational, and the edit is kept.
                                if (dcBal < 0)
                                {
                                    text = text + "该行所选物料数量小于0！";
                                    WinFunction.ShowNormalMessage(text);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            { WinFunction.DealWithError(exp); }
            finally
            {
                this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            }
        }

        /// <summary>
        /// Delegates unchanged to the base class.
        /// </summary>
        protected override void OnImportMultiInputData(ImportMultiInputDataEventArgs args)
        {
            base.OnImportMultiInputData(args);
        }

        /// <summary>
        /// Delegates unchanged to the base class.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
        }

        /// <summary>
        /// 设置Grid数据源
        /// </summary>
        /// <param name="dvResult">数据视图</param>
        /// <param name="iToPageIndex">显示索引</param>
        /// <param name="iPageTotalCount">数据总行数</param>
        /// <param name="lstAggregateAddColumns">聚合列</param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // Import is attempted only when the query returned no rows, so a bill that already has
            // detail lines ignores ImportItemInfo.
            if (dvResult.Count == 0)
            {
                // Passed by ref so the method can replace the view with one built from the import
                // text.
                ReadDSMultiInput(ref dvResult);
            }
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        /// <summary>
        /// Parses PageParms["ImportItemInfo"] into ItemInfo records and fetches master rows for
        /// those items from view 30800. It renames master columns to the grid's names, overlays the
        /// imported values, then copies each row into a table shaped like the grid's with price and
        /// total filled in. It returns without change when the view is non-empty, the key is absent
        /// or the text is empty.
        /// </summary>
        private void ReadDSMultiInput(ref DataView zDataView)
        {
            if (zDataView.Count != 0)
            {
                return;
            }
            if (!this.PageParms.ContainsKey("ImportItemInfo"))
            {
                return;
            }
            List<ItemInfo> lstItemInfo = new List<ItemInfo>();
            string text = this.PageParms["ImportItemInfo"];
            if (text == "")
            {
                return;
            }
            // Records are split on carriage return only and fields on tab. A leading '\n' left
            // over from "\r\n" is tolerated by the Int64 parse of field 0, which allows
            // surrounding whitespace.
            string[] array3 = text.Split(new char[]
            {
                '\r'
            });
            int i = 0;
            while (i < array3.Length)
            {
                string[] dqdx = array3[i].Split(new char[]
                {
                    '\t'
                });
                // Fields 0 to 6 are positional and required. Field 0 is the item id, and a record
                // with fewer than seven fields throws. Quantity starts at 0.
                ItemInfo itemInfo = new ItemInfo(Convert.ToInt64(dqdx[0]), dqdx[1], dqdx[2], dqdx[3], dqdx[4], dqdx[5], dqdx[6], 0m, 0m);
                if (dqdx.Length > 7)
                {
                    decimal dc = default(decimal);
                    // An unparsable quantity stays 0 instead of failing the import.
                    decimal.TryParse(dqdx[7], out dc);
                    itemInfo.Qty = dc;
                }
                if (dqdx.Length > 8)
                {
                    itemInfo.InvoiceName = dqdx[8];
                }
                if (dqdx.Length > 9)
                {
                    itemInfo.CustomBrand = dqdx[9];
                }
                if (dqdx.Length > 10)
                {
                    // An empty id field becomes the sentinel -1, which later means "keep the
                    // master row's value". Example: "" becomes -1, "55" becomes 55, and
                    // non-numeric text throws.
                    itemInfo.InvoiceNo = Convert.ToInt64(dqdx[10] == "" ? "-1" : dqdx[10]);
                }
                if (dqdx.Length > 11)
                {
                    itemInfo.InvoiceDetailID = Convert.ToInt64(dqdx[11] == "" ? "-1" : dqdx[11]);
                }
                if (dqdx.Length > 12)
                {
                    itemInfo.BOMCustomerAutoID = Convert.ToInt64(dqdx[12] == "" ? "-1" : dqdx[12]);
                }
                if (dqdx.Length > 13)
                {
                    // The same -1 sentinel rule applies to the int field MaterialClassType.
                    itemInfo.MaterialClassType = Convert.ToInt32(dqdx[13] == "" ? "-1" : dqdx[13]);
                }
                if (dqdx.Length > 14)
                {
                    itemInfo.BOMDoorStructNCodeName = dqdx[14];
                }
                if (dqdx.Length > 15)
                {
                    itemInfo.ItemDescription = dqdx[15];
                }
                if (dqdx.Length > 16)
                {
                    itemInfo.CustomerNCodeName = dqdx[16];
                }
                if (dqdx.Length > 17)
                {
                    itemInfo.Description = dqdx[17];
                }

                lstItemInfo.Add(itemInfo);
                i++;
            }

            // Joins every record's item id with commas, duplicates included. Example: ids 5 and 9
            // give "NCodeItemID in (5,9)".
            string itemIDs = "";
            foreach (ItemInfo item in lstItemInfo)
            {
                if (itemIDs != "")
                {
                    itemIDs = itemIDs + ",";
                }
                itemIDs = itemIDs + item.ItemNCodeID;
            }
            DataView BatchDV = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID in (" + itemIDs + ")");

            // Renames master columns to the grid's names only when the target name is not already
            // present. A duplicate name would make the rename throw.
            foreach (DataColumn column in BatchDV.Table.Columns)
            {
                if (column.ColumnName == "NCodeItemID" && !BatchDV.Table.Columns.Contains("ItemNCodeID"))
                {
                    column.ColumnName = "ItemNCodeID";
                }
                if (column.ColumnName == "NCode" && !BatchDV.Table.Columns.Contains("ItemNCode"))
                {
                    column.ColumnName = "ItemNCode";
                }
                if (column.ColumnName == "NCodeName" && !BatchDV.Table.Columns.Contains("ItemNCodeName"))
                {
                    column.ColumnName = "ItemNCodeName";
                }
                if (column.ColumnName == "UOMGroupBaseUOMID" && !BatchDV.Table.Columns.Contains("UOMID"))
                {
                    column.ColumnName = "UOMID";
                }
            }
            // These columns are written later when filling rows, so they must exist even if the
            // master view lacks them.
            if (!BatchDV.Table.Columns.Contains("IsLockRate"))
            {
                BatchDV.Table.Columns.Add("IsLockRate", typeof(bool));
            }
            if (!BatchDV.Table.Columns.Contains("CustomBrand"))
            {
                BatchDV.Table.Columns.Add("CustomBrand", typeof(string));
            }
            if (!BatchDV.Table.Columns.Contains("ItemBatch"))
            {
                BatchDV.Table.Columns.Add("ItemBatch", typeof(string));
            }
            // Adds every grid column the master lacks, so the cloned table can hold all grid
            // fields and later writes such as CommonQty find their columns.
            foreach (DataColumn dc in zDataView.Table.Columns)
            {
                if (BatchDV.Table.Columns.Contains(dc.ColumnName))
                {
                    continue;
                }
                BatchDV.Table.Columns.Add(dc.ColumnName, dc.DataType);
            }
            // Clone copies the schema only; rows are imported one by one below.
            DataTable dt = BatchDV.Table.Clone();

            // Produces one row per import record in input order. Repeated ids give repeated rows,
            // and an id missing from the master is skipped silently.
            foreach (ItemInfo itemInfo2 in lstItemInfo)
            {
                // Filters the master view to this id and uses the first match.
                BatchDV.RowFilter = "ItemNCodeID=" + itemInfo2.ItemNCodeID;
                if (BatchDV.Count <= 0)
                {
                    continue;
                }
                // ImportRow appends a copy, so the last row of dt is the one just imported and can
                // be overlaid with import values.
                dt.ImportRow(BatchDV[0].Row);
                DataRow rowData = dt.Rows[dt.Rows.Count - 1];
                rowData["ItemNCodeID"] = itemInfo2.ItemNCodeID;
                // The imported quantity goes into both CommonQty and PureQty.
                rowData["CommonQty"] = itemInfo2.Qty;
                rowData["CustomBrand"] = itemInfo2.CustomBrand;
                rowData["PureQty"] = itemInfo2.Qty;
                if (!string.IsNullOrEmpty(itemInfo2.InvoiceName))
                {
                    if (rowData["Description"].ToString() != "")
                    {
                        rowData["Description"] = rowData["Description"].ToString() + ",";
                    }
                    rowData["Description"] = (rowData["Description"].ToString() + "订单编号:" + itemInfo2.InvoiceName);
                }
                if (!string.IsNullOrEmpty(itemInfo2.CustomBrand))
                {
                    if (rowData["Description"].ToString() != "")
                    {
                        rowData["Description"] = rowData["Description"].ToString() + ",";
                    }
                    rowData["Description"] = (rowData["Description"].ToString() + "生产单号:" + itemInfo2.CustomBrand);
                }
                // Sentinel -1 leaves the master row's value in place.
                if (itemInfo2.InvoiceNo != -1L)
                {
                    rowData["InvoiceNo"] = itemInfo2.InvoiceNo;
                }
                if (itemInfo2.InvoiceDetailID != -1L)
                {
                    rowData["InvoiceDetailID"] = itemInfo2.InvoiceDetailID;
                }
                if (itemInfo2.BOMCustomerAutoID != -1L)
                {
                    rowData["BOMCustomerAutoID"] = itemInfo2.BOMCustomerAutoID;
                }
                if (itemInfo2.MaterialClassType != -1)
                {
                    rowData["MaterialClassType"] = itemInfo2.MaterialClassType;
                }
                rowData["BOMDoorStructNCodeName"] = itemInfo2.BOMDoorStructNCodeName;
                rowData["Description"] = itemInfo2.Description;
                rowData["ItemDescription"] = itemInfo2.ItemDescription;
                rowData["CustomerNCodeName"] = itemInfo2.CustomerNCodeName;
                rowData["InvoiceName"] = itemInfo2.InvoiceName;
                // Written only when the merged schema has this column.
                if (rowData.Table.Columns.Contains("SMDetailCustomBrand"))
                {
                    rowData["SMDetailCustomBrand"] = itemInfo2.CustomBrand;
                }
            }

            // The output table takes the grid's own schema, so the base class receives the columns
            // it expects.
            DataTable dtResult = zDataView.Table.Clone();
            dtResult.Rows.Clear();
            // Price settings are read once per import and follow the same rule as the cell
            // handler.
            int BDBillClassID = this.Presentation.ParentPresentation.BDBillClassID;
            bool bFlag = false;
            //刚性读取当前价格
            Settings.GetConfigValue("TSStockReadCurrentPrice", ref bFlag);
            long RStockReadCurrentPriceType = 0;
            Settings.GetConfigValue("TSPickingStockReadCurrentPriceType", ref RStockReadCurrentPriceType);

            foreach (DataRow sourceRow in dt.Rows)
            {
                DataRow newRow = dtResult.NewRow();
                // Copies only columns present in both tables; grid-only columns stay at their
                // defaults.
                foreach (DataColumn column in zDataView.Table.Columns)
                {
                    if (dt.Columns.Contains(column.ColumnName))
                    {
                        newRow[column.ColumnName] = sourceRow[column.ColumnName];
                    }
                }
                // Fixed defaults for every imported row. These columns must exist in the grid
                // table, or the assignment throws.
                newRow["SalePriceType"] = 0;
                newRow["ItemBatch"] = "";
                //销售出库  刚性读取当前价格
                if (BDBillClassID == 102 && bFlag)
                {
                    // ItemNCodeID is always set for imported rows, so the conversion does not meet
                    // DBNull here.
                    newRow["CostPrice"] = CommonHelper.GetLastFittingPrice(Convert.ToInt64(newRow["ItemNCodeID"]));
                }
                else if (BDBillClassID == 121 && RStockReadCurrentPriceType == 1)
                {
                    newRow["CostPrice"] = CommonHelper.GetLastFittingPriceByBDBillClassID(Convert.ToInt64(newRow["ItemNCodeID"]), "121");
                }
                else
                {
                    newRow["CostPrice"] = CommonHelper.GetFittingPrice(Convert.ToInt64(newRow["ItemNCodeID"]));
                }
                // TotalAmount is CommonQty times CostPrice, with DBNull on either side counting as
                // 0 for that factor. Example: 4 × 12.5 gives 50.
                newRow["TotalAmount"] = (newRow["CommonQty"] == DBNull.Value) ? 0m : Convert.ToDecimal(newRow["CommonQty"]) * ((newRow["CostPrice"] == DBNull.Value) ? 0m : Convert.ToDecimal(newRow["CostPrice"]));
                dtResult.Rows.Add(newRow);
            }
            // Replaces the caller's view through the ref parameter.
            zDataView = dtResult.DefaultView;
        }

        /// <summary>
        /// Returns true to let the operation continue and false to block it. When approving, it
        /// checks bill classes 121, 129 and 122; otherwise it checks 102 and 109. Any other class
        /// returns true at once.
        /// </summary>
        public bool ValidateMinusStockQty(bool IsGoingToApprove)
        {
            bool rsBln = true;
            int BDBillClassID = this.Presentation.ParentPresentation.BDBillClassID;
            bool IsCheckBill = false;
            if (IsGoingToApprove)
            {
                IsCheckBill = BDBillClassID == 121 || BDBillClassID == 129 || BDBillClassID == 122;
            }
            else
            {
                IsCheckBill = BDBillClassID == 102 || BDBillClassID == 109;
            }
            if (!IsCheckBill)
            {
                return rsBln;
            }

            StringBuilder errorMess = new StringBuilder();
            long ClassID = 0;
            string Where = string.Empty;

            #region 配件开启负库存检测
            // If no row has a positive ItemNCodeID, Where stays empty and validation passes at the
            // check below.
            foreach (DataGridViewRow dr in grdMain.Rows)
            {
                ClassID = dr.Cells["ItemNCodeID"].Value == DBNull.Value ? 0 : Convert.ToInt64(dr.Cells["ItemNCodeID"].Value);
                decimal pureQty = dr.Cells["PureQty"].Value == DBNull.Value ? 0 : Convert.ToDecimal(dr.Cells["PureQty"].Value);
                decimal sndPureQty = dr.Cells["SndPureQty"].Value == DBNull.Value ? 0 : Convert.ToDecimal(dr.Cells["SndPureQty"].Value);
                if (ClassID <= 0)
                {
                    continue;
                }
                string condition = string.Format(@"ItemNCodeID={0} and
                                    isnull(RealPureQtyBal,0)>={1} and isnull(SndRealPureQtyBal,0)>={2}", ClassID, pureQty, sndPureQty);
                if (!string.IsNullOrEmpty(Where))
                {
                    Where = Where + " or ";
                }
                Where = Where + condition;
            }

            if (string.IsNullOrEmpty(Where))
            {
                return rsBln;
            }

            // The query works on the saved detail lines of the parent bill, not on unsaved grid
            // edits. It returns only item and attribute groups whose summed PureQty fits the
            // warehouse balance.
            DataView ThisDataView = ObtainProcedureMinusStockQty();
            foreach (DataGridViewRow dr in grdMain.Rows)
            {
                long itemNCodeID = dr.Cells["ItemNCodeID"].Value == DBNull.Value ? 0 : Convert.ToInt64(dr.Cells["ItemNCodeID"].Value);
                // Trimmed name, code and model are used only in the shortage message.
                string nCodeItemID = (dr.Cells["ItemNCodeName"].Value.ToString()).TrimEnd(new char[0]);
                string nCode = (dr.Cells["ItemNCode"].Value.ToString()).TrimEnd(new char[0]);
                string codeModel = (dr.Cells["ItemModel"].Value.ToString()).TrimEnd(new char[0]);
                if (itemNCodeID <= 0)
                {
                    continue;
                }
                // Any returned row for the item id counts as sufficient, whatever its attributes.
                // An item with no returned row is reported as short.
                ThisDataView.RowFilter = string.Format("ItemNCodeID={0}", itemNCodeID);
                if (ThisDataView.Count == 0)
                {
                    errorMess.AppendLine(string.Format(@"配件[{0}({1})],规格型号[{2}]-库存不足！", nCodeItemID, nCode, codeModel));
                }
            }

            // The outcome is decided as follows. With no shortage, it returns true. With
            // IMAllowMinusBal off, it shows the list and returns false. With IMPromptMinusBal on,
            // it asks for confirmation, and No returns false. Otherwise it returns true silently.
            bool IsAllowMinusBal = true;
            Settings.GetConfigValue("IMAllowMinusBal", ref IsAllowMinusBal); //是否允许负库存
            bool IsLockMinus = true;
            Settings.GetConfigValue("IMPromptMinusBal", ref IsLockMinus);//是否需要给提示
            if (errorMess.ToString() == "")
            {
                return rsBln;
            }
            if (!IsAllowMinusBal)
            {
                errorMess.AppendLine("");
                WinFunction.ShowNormalMessage(errorMess.ToString());
                return false;
            }
            if (IsLockMinus)
            {
                errorMess.AppendLine("");
                if (WinFunction.ShowConfirmMessage(errorMess.ToString()) == DialogResult.No)
                {
                    rsBln = false;
                }
            }
            #endregion
            return rsBln;
        }

        /// <summary>
        /// Groups the parent bill's saved detail lines by item and six attributes. nullif and
        /// isnull normalise zero, empty string and NULL so they match the same IMBalItem rows. The
        /// having clause keeps groups whose summed PureQty does not exceed RealPureQtyBal. A group
        /// with no balance row compares against NULL and is dropped.
        /// </summary>
        private DataView ObtainMinusStockQty()
        {
            string parentPKeyValue = this.PageParms["_ParentPKeyValue"];
            string text = @"
select  d.ItemNCodeID,
	nullif(d.ItemAttrib1,0) as ItemAttrib1,
	nullif(d.ItemAttrib2,0) as ItemAttrib2,
	nullif(d.ItemAttrib3,0) as ItemAttrib3,
	nullif(d.ItemAttrib4,'') as ItemAttrib4,
	nullif(d.ItemAttrib5,'') as ItemAttrib5,
	nullif(d.ItemAttrib6,'') as ItemAttrib6,
    sum(bi.RealPureQtyBal) as RealPureQtyBal,
    sum(bi.SndRealPureQtyBal) as SndRealPureQtyBal
from IMStockBillDetail d
left outer join IMBalItem bi on
	bi.ItemNCodeID=d.ItemNCodeID
	and isnull(bi.ItemAttrib1,0) = isnull(d.ItemAttrib1,0)
	and isnull(bi.ItemAttrib2,0) = isnull(d.ItemAttrib2,0)
	and isnull(bi.ItemAttrib3,0) = isnull(d.ItemAttrib3,0)
	and isnull(bi.ItemAttrib4,'') = isnull(d.ItemAttrib4,'')
	and isnull(bi.ItemAttrib5,'') = isnull(d.ItemAttrib5,'')
	and isnull(bi.ItemAttrib6,'') = isnull(d.ItemAttrib6,'')
where StockBillNo = {0}
group by d.ItemNCodeID,nullif(d.ItemAttrib1,0),nullif(d.ItemAttrib2,0),nullif(d.ItemAttrib3,0),
	nullif(d.ItemAttrib4,''),nullif(d.ItemAttrib5,''),nullif(d.ItemAttrib6,''), bi.RealPureQtyBal,bi.SndRealPureQtyBal
having (sum(d.PureQty) <= bi.RealPureQtyBal )--or sum(d.SndPureQty)<=bi.SndRealPureQtyBal) 
";
            // An empty or null key becomes "0", and a non-numeric key also parses to 0. Example:
            // "abc" produces StockBillNo = 0.
            parentPKeyValue = (parentPKeyValue == "" || parentPKeyValue == null) ? "0" : parentPKeyValue;
            long parentPKey = 0;
            long.TryParse(parentPKeyValue, out parentPKey);

            string SQL = string.Format(text, parentPKey);
            int DRows = 0;
            enDataProxyError DError = default(enDataProxyError);
            string DMessage = "";
            int EffectRows = 0;
            // ParseDBReturn handles the row count, error code and message returned by DirectQuery.
            DataView ThisDataView = WSSynCaller.DirectQuery(SQL, "", ref DRows, ref DError, ref DMessage, ref EffectRows);
            WinFunction.ParseDBReturn(DRows, DError, DMessage);
            return ThisDataView;
        }

        /// <summary>
        /// 查询负库存检查数据
        /// </summary>
        /// <returns></returns>
        private DataView ObtainProcedureMinusStockQty()
        {
            // Same grouping and having rule as ObtainMinusStockQty, but against IMBalWarehouse for
            // the header's warehouse only. Balances are aliased to RealPureQtyBal and
            // SndRealPureQtyBal so both queries return the same column names.
            string parentPKeyValue = this.PageParms["_ParentPKeyValue"];
            // The warehouse comes from the parent header's editor, and DBNull becomes 0.
            long WarehouseNCodeID = (this.Presentation.ParentPresentation.AdapterField.GetEditorValue("WarehouseNCodeID") == DBNull.Value) ? 0 : Convert.ToInt64(this.Presentation.ParentPresentation.AdapterField.GetEditorValue("WarehouseNCodeID"));
            // The filter on bi.WarehouseNCodeID drops lines with no balance row in that warehouse,
            // so they count as short in ValidateMinusStockQty.
            string text = @"
select  d.ItemNCodeID,
	nullif(d.ItemAttrib1,0) as ItemAttrib1,
	nullif(d.ItemAttrib2,0) as ItemAttrib2,
	nullif(d.ItemAttrib3,0) as ItemAttrib3,
	nullif(d.ItemAttrib4,'') as ItemAttrib4,
	nullif(d.ItemAttrib5,'') as ItemAttrib5,
	nullif(d.ItemAttrib6,'') as ItemAttrib6,
    sum(bi.PureQtyBal) as RealPureQtyBal,
    sum(bi.SndPureQtyBal) as SndRealPureQtyBal
from IMStockBillDetail d
left outer join IMBalWarehouse bi on
	bi.ItemNCodeID=d.ItemNCodeID
	and isnull(bi.ItemAttrib1,0) = isnull(d.ItemAttrib1,0)
	and isnull(bi.ItemAttrib2,0) = isnull(d.ItemAttrib2,0)
	and isnull(bi.ItemAttrib3,0) = isnull(d.ItemAttrib3,0)
	and isnull(bi.ItemAttrib4,'') = isnull(d.ItemAttrib4,'')
	and isnull(bi.ItemAttrib5,'') = isnull(d.ItemAttrib5,'')
	and isnull(bi.ItemAttrib6,'') = isnull(d.ItemAttrib6,'')
where StockBillNo = {0} and bi.WarehouseNCodeID = {1}
group by d.ItemNCodeID,nullif(d.ItemAttrib1,0),nullif(d.ItemAttrib2,0),nullif(d.ItemAttrib3,0),
	nullif(d.ItemAttrib4,''),nullif(d.ItemAttrib5,''),nullif(d.ItemAttrib6,''), bi.PureQtyBal,bi.SndPureQtyBal
having (sum(d.PureQty) <= bi.PureQtyBal )--or sum(d.SndPureQty)<=bi.SndRealPureQtyBal) 
";
            parentPKeyValue = (parentPKeyValue == "" || parentPKeyValue == null) ? "0" : parentPKeyValue;
            long parentPKey = 0;
            long.TryParse(parentPKeyValue, out parentPKey);

            // {0} takes the parsed bill key and {1} the warehouse id.
            string SQL = string.Format(text, parentPKey, WarehouseNCodeID);
            int DRows = 0;
            enDataProxyError DError = default(enDataProxyError);
            string DMessage = "";
            int EffectRows = 0;
            DataView ThisDataView = WSSynCaller.DirectQuery(SQL, "", ref DRows, ref DError, ref DMessage, ref EffectRows);
            WinFunction.ParseDBReturn(DRows, DError, DMessage);
            return ThisDataView;
        }

        /// <summary>
        /// 读取外部传入数据
        /// </summary>
        /// <param name="args"></param>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // Delegates unchanged to the base class.
            base.OnReadMultiInput(args);
        }
        #endregion

        /// <summary>
        /// After the base class builds the columns, it replaces the ItemNCode dropdown's list
        /// columns. PureQtyBal is shown under the same _BizObjID and isShowPureQtyBal condition
        /// that adds the PureQtyBal criterion in OnCNCodeSelectCriteria.
        /// </summary>
        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            TSDataGridViewTextBoxColumn txtNCode;
            base.CreateGridColumn(args);
            // The as cast yields null if ItemNCode is another column type, and the Clear call then
            // throws.
            txtNCode = grdMain.Columns["ItemNCode"] as TSDataGridViewTextBoxColumn;
            txtNCode.ListColumns.Clear();
            txtNCode.ListColumns.Add("ItemNCode");//配件编码
            txtNCode.ListColumns.Add("NCodeName");
            txtNCode.ListColumns.Add("ItemModel");//配件规格
            if (PageParms.ContainsKey("_BizObjID"))
            {
                if (PageParms["_BizObjID"] == "10167" && this.isShowPureQtyBal)
                {
                    txtNCode.ListColumns.Add("PureQtyBal");//配件库存
                }
            }
        }
    }
}
