/*
 * Handles the create action of an outer-order edit page. On the btnCreateOutOrder action it takes
 * the page's input rows and splits them by the order's material type. It builds detail tables and
 * passes a one-row header table, with those tables nested in its columns, to a stored procedure.
 * Type 1 (colour division) takes rows without child items, resolves their colours to ids and
 * builds an issue detail; type 4 (threading) takes rows with both child items and builds receipt
 * and issue details. Each detail builder fills rows, collects distinct item ids, fetches unit data
 * in one query and derives quantities from the secondary quantity and rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZalveZa.Presentation;
using System.Data;
using ZalveZa.PT.Adapter;
using ZalveZa.Helper;
using ZalveZa.BaseType;

namespace ZalveZa.PT.Presentation
{
    public partial class PTCreateOuterOrderDefine_Edit : PresentationEdit
    {
        /// <summary>
        /// Typed view of AdapterField, set lazily on the first CustomAction. If AdapterField is not
        /// this field type the cast yields null and the next use throws.
        /// </summary>
        private PTCreateOuterOrderDefine_Field outerOrderField;

        /// <summary>
        /// Runs for every page action: the input rows are fetched and the base action runs before
        /// the button check. On the create button, a successful create opens the new order in a
        /// dialog and then closes this page. Every failure path returns before CloseUIPage, so the
        /// page stays open.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            // Cast once, then reused by later actions and by CreateOutStockDetail, which reads the
            // material type from it.
            if (this.outerOrderField == null)
            {
                this.outerOrderField = this.AdapterField as PTCreateOuterOrderDefine_Field;
            }
            // Input grid rows. Both branches below filter this table on the child item code
            // columns.
            DataTable dtPTGJTb = (DataTable)this.outerOrderField.AddInputColumns();

            base.CustomAction(strAction);

            if (strAction == "btnCreateOutOrder")
            {
                #region WSIN 创建WSIN用的表结构
                // One-row header table for the stored procedure: scalar header fields plus three
                // DataTable-typed columns for the colour config, receipt detail and issue detail.
                // Columns never assigned, such as the header number, name and warehouse, go as
                // DBNull.
                DataTable dtDWSIN = new DataTable("WSIN");
                dtDWSIN.Columns.Add("OuterOrderHeaderNo", typeof(Int64));
                dtDWSIN.Columns.Add("PTOuterOrderName", typeof(string));
                dtDWSIN.Columns.Add("SupplierNCodeID", typeof(Int64));
                dtDWSIN.Columns.Add("Description", typeof(string));
                dtDWSIN.Columns.Add("BillDate", typeof(DateTime));
                dtDWSIN.Columns.Add("DispatchAddress", typeof(string));
                dtDWSIN.Columns.Add("OuterOrderMaterialType", typeof(int));
                dtDWSIN.Columns.Add("WarehouseNCodeID", typeof(Int64));
                dtDWSIN.Columns.Add("PutMeterialHeaderNo", typeof(Int64));
                dtDWSIN.Columns.Add("BDBillClassID", typeof(Int64));
                dtDWSIN.Columns.Add("DTColorConfig", typeof(DataTable));
                dtDWSIN.Columns.Add("DTInStockDetail", typeof(DataTable));
                dtDWSIN.Columns.Add("DTOutStockDetail", typeof(DataTable));

                // Header values come from the page's bound field. The nested table columns are
                // filled later, per branch.
                DataRow drdWSIN = dtDWSIN.NewRow();
                drdWSIN["SupplierNCodeID"] = this.outerOrderField.SupplierNCodeID;
                drdWSIN["BillDate"] = this.outerOrderField.BillDate;
                drdWSIN["DispatchAddress"] = this.outerOrderField.DispatchAddress;
                drdWSIN["OuterOrderMaterialType"] = this.outerOrderField.OuterOrderMaterialType;
                drdWSIN["Description"] = this.outerOrderField.Description;
                // Fixed bill class id, sent with every header whatever the material type.
                drdWSIN["BDBillClassID"] = 37;
                #endregion

                //分色
                if (this.outerOrderField.OuterOrderMaterialType == 1)
                {
                    // Colour division takes rows whose two child codes are both empty strings or
                    // both null.
                    DataRow[] drArr = dtPTGJTb.Select("(ChildAItemNCode = '' and ChildBItemNCode = '') or (ChildAItemNCode is null and ChildBItemNCode is  null)");
                    // Nothing to divide: returns before any database call is made.
                    if (drArr.Length == 0)
                    {
                        WinFunction.ShowNormalMessage("没有需要分色的物料");
                        return;
                    }

                    // Comes back with no rows when none of the selected colours (ItemAttrib4)
                    // matches a colour record. That stops the order here, before the issue detail
                    // is built.
                    DataTable dtColorConfig = CreateOuterOrderByDivideColor(drArr);
                    if (dtColorConfig.Rows.Count == 0)
                    {
                        WinFunction.ShowNormalMessage("物料颜色不存在,不允许生成委外分色单");
                        return;
                    }

                    DataTable dtOutStock = CreateOutStockDetail(drArr);
                    drdWSIN["DTColorConfig"] = dtColorConfig;
                    drdWSIN["DTOutStockDetail"] = dtOutStock;

                    #region 生成WSIN单
                    // The row is added only now, after its nested tables are set. AcceptChanges
                    // leaves it Unchanged before it is handed to the procedure.
                    dtDWSIN.Rows.Add(drdWSIN);
                    dtDWSIN.AcceptChanges();

                    DataView dvpagestru = null;
                    DataSet dsExecData = null;
                    // Procedure 2003113 creates the colour-division order. dsExecData comes back
                    // through the ref parameter; a null result or an empty first table counts as
                    // failure.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(2003113, dtDWSIN, ref dvpagestru, ref dsExecData);
                    if (dsExecData == null || dsExecData.Tables[0].Rows.Count == 0)
                    {
                        WinFunction.ShowNormalMessage("生成委外分色单失败");
                        return;
                    }

                    // The new key is read from a column named after the procedure's output
                    // parameter and is passed on as text.
                    string pkey = dsExecData.Tables[0].Rows[0]["@OuterOrderHeaderNo"].ToString();
                    // Page parameters: a leading value followed by name/value pairs for business
                    // object, page status (edit) and primary key value.
                    string[] oa = new string[7];
                    oa[0] = 36008.ToString();
                    oa[1] = "_BizObjID";
                    oa[2] = "20031";
                    oa[3] = "_PageStatus";
                    oa[4] = "_Edit";
                    oa[5] = "_PKeyValue";
                    oa[6] = pkey;
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(oa));
                    #endregion
                }
                //穿胶条
                else if (this.outerOrderField.OuterOrderMaterialType == 4)
                {
                    // Threading takes rows where both child codes are non-null and non-empty.
                    DataRow[] drArr = dtPTGJTb.Select("(ChildAItemNCode is not null and ChildBItemNCode is not null) and (ChildAItemNCode <> '' and ChildBItemNCode <> '')");
                    // No rows with both child codes: returns without building details or calling
                    // the procedure.
                    if (drArr.Length == 0)
                    {
                        WinFunction.ShowNormalMessage("没有需要穿胶条的物料");
                        return;
                    }

                    // The issue detail is built before the receipt detail. Both read the same
                    // selected rows, and neither uses the other's result.
                    DataTable dtOutStock = CreateOutStockDetail(drArr);
                    DataTable dtInStock = CreateOuterOrderByPTGJ(drArr);
                    drdWSIN["DTInStockDetail"] = dtInStock;
                    drdWSIN["DTOutStockDetail"] = dtOutStock;

                    #region 生成WSIN单
                    dtDWSIN.Rows.Add(drdWSIN);
                    dtDWSIN.AcceptChanges();

                    DataView dvpagestru = null;
                    DataSet dsExecData = null;
                    // Same flow as the colour branch, but with procedure 2003114; the dialog below
                    // opens a different page and business object.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(2003114, dtDWSIN, ref dvpagestru, ref dsExecData);
                    if (dsExecData == null || dsExecData.Tables[0].Rows.Count == 0)
                    {
                        WinFunction.ShowNormalMessage("生成委外穿胶条单失败");
                        return;
                    }

                    string pkey = dsExecData.Tables[0].Rows[0]["@OuterOrderHeaderNo"].ToString();
                    string[] oa = new string[7];
                    oa[0] = 36010.ToString();
                    oa[1] = "_BizObjID";
                    oa[2] = "20034";
                    oa[3] = "_PageStatus";
                    oa[4] = "_Edit";
                    oa[5] = "_PKeyValue";
                    oa[6] = pkey;
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(oa));
                    #endregion
                }

                // Reached after the dialog call. It is also reached for any material type other
                // than 1 or 4, which creates nothing and just closes the page.
                this.CloseUIPage();
            }
        }

        /// <summary>
        /// 按穿胶条 生成委外入库明细
        /// 通过 ItemNCodeID 获取单位信息
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        private DataTable CreateOuterOrderByPTGJ(DataRow[] rows)
        {
            // Builds one receipt row per selected input row, copying every column whose name the
            // input table also has. It then derives the quantities from SndPutMeterialQty and the
            // unit data of each item.
            DataTable dt = new DataTable();

            //生成临时表在组合物料
            dt.Columns.Add("ItemNCodeID", typeof(long));
            dt.Columns.Add("UOMID", typeof(int));
            dt.Columns.Add("OrderQty", typeof(decimal));
            dt.Columns.Add("SndUOMID", typeof(int));
            dt.Columns.Add("SndUOMRate", typeof(float));
            dt.Columns.Add("SndOrderQty", typeof(decimal));
            dt.Columns.Add("ItemAttrib1", typeof(int));
            dt.Columns.Add("ItemAttrib2", typeof(int));
            dt.Columns.Add("ItemAttrib3", typeof(int));
            dt.Columns.Add("ItemAttrib4", typeof(string));
            dt.Columns.Add("ItemAttrib5", typeof(string));
            dt.Columns.Add("ItemAttrib6", typeof(string));
            dt.Columns.Add("CustomerRequireDate", typeof(DateTime));
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("IsLockRate", typeof(bool));
            dt.Columns.Add("CommonQty", typeof(int));
            dt.Columns.Add("StockBillUOMID", typeof(long));
            dt.Columns.Add("MachiningPrice", typeof(decimal));
            dt.Columns.Add("MachiningAmount", typeof(decimal));
            dt.Columns.Add("InputIndex", typeof(int));
            dt.Columns.Add("InputMode", typeof(byte));
            dt.Columns.Add("ChildAItemColor", typeof(string));
            dt.Columns.Add("ChildBItemColor", typeof(string));

            // Read from the first row, so rows must not be empty; the caller returns earlier when
            // nothing matches. All rows come from one table, so a single column set serves them
            // all.
            DataColumnCollection columnCollection = rows[0].Table.Columns;
            foreach (DataRow row in rows)
            {
                DataRow drPOTable = dt.NewRow();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Columns the input lacks, such as UOMID (filled later), stay DBNull in the
                    // new row.
                    if (columnCollection.Contains(dc.ColumnName))
                    {
                        drPOTable[dc.ColumnName] = row[dc.ColumnName];
                    }
                }
                drPOTable["SndOrderQty"] = row["SndPutMeterialQty"];

                // The secondary quantity is rounded to a whole number before it is multiplied by
                // the rate; a zero rate is treated as 1. The direction is applied below once the
                // unit record is known.
                decimal ORateQty = Convert.ToInt32(drPOTable["SndOrderQty"]);
                decimal RateQty = Convert.ToDecimal(drPOTable["SndUOMRate"]);
                if (RateQty == decimal.Zero)
                {
                    RateQty = decimal.One;
                }
                // This first pass always multiplies, and rows whose item has no unit record below
                // keep this product. Example: SndOrderQty 12.4 with rate 2.5 gives 12 × 2.5 = 30.
                // A value of 12.5 rounds to 12, since Convert.ToInt32 rounds ties to even.
                drPOTable["CommonQty"] = ORateQty * RateQty;
                drPOTable["OrderQty"] = ORateQty * RateQty;
                dt.Rows.Add(drPOTable);
            }

            // Distinct item ids. Field<long> throws if any row's ItemNCodeID is DBNull.
            List<long> lstNCodeItemID = dt.AsEnumerable().GroupBy(p => p.Field<long>("ItemNCodeID")).Select(c => c.Key).ToList();
            string strItems = GetNCodeItemIDsStr(lstNCodeItemID);

            // One query fetches unit data for all items; the loop then narrows the view per row
            // with RowFilter instead of querying each item.
            DataView dvOrderItemInfo = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, string.Format("NCodeItemID in ({0})", strItems));
            foreach (DataRow row in dt.Rows)
            {
                dvOrderItemInfo.RowFilter = string.Format("ItemNCodeID = {0}", row["ItemNCodeID"].ToString());
                if (dvOrderItemInfo.Count > 0)
                {
                    // If several unit records match an item, only the first in the view is used.
                    DataRowView drv = dvOrderItemInfo[0];
                    row["UOMID"] = drv["UOMID"];
                    row["SndUOMID"] = drv["SndUOMID"];
                    row["StockBillUOMID"] = drv["StockBillUOMID"];
                    row["IsLockRate"] = drv["IsLockRate"];
                    decimal ORateQty = Convert.ToInt32(row["SndOrderQty"]);
                    decimal RateQty = Convert.ToDecimal(row["SndUOMRate"]);
                    if (RateQty == decimal.Zero)
                    {
                        RateQty = decimal.One;
                    }
                    // A nonzero direction flag multiplies and zero divides. With SndOrderQty 12
                    // and rate 2.5, nonzero gives 30 and zero gives 4.8.
                    if (Convert.ToInt32(drv["STConvertRateDirect"]) != 0)
                    {
                        row["CommonQty"] = ORateQty * RateQty;
                        row["OrderQty"] = ORateQty * RateQty;
                    }
                    else
                    {
                        row["CommonQty"] = ORateQty / RateQty;
                        row["OrderQty"] = ORateQty / RateQty;
                    }
                }
            }
            // Leaves the rows Unchanged before the table is nested into the header row.
            dt.AcceptChanges();

            return dt;
        }

        /// <summary>
        /// 生成委外发料明细
        /// 分色按原物料，穿胶条按内外档子件
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        private DataTable CreateOutStockDetail(DataRow[] rows)
        {
            // Type 1 maps each input row to one issue row with the same item and attributes. Type
            // 4 makes up to four rows per input row, one for each non-blank child item column, and
            // looks up each child's rate by item and colour. Both paths then share the unit lookup
            // and quantity calculation below.
            DataTable dt = new DataTable();

            dt.Columns.Add("ItemNCodeID", typeof(long));
            dt.Columns.Add("UOMID", typeof(int));
            dt.Columns.Add("OrderQty", typeof(decimal));
            dt.Columns.Add("SndUOMID", typeof(int));
            dt.Columns.Add("SndUOMRate", typeof(float));
            dt.Columns.Add("SndOrderQty", typeof(decimal));
            dt.Columns.Add("ItemAttrib1", typeof(int));
            dt.Columns.Add("ItemAttrib2", typeof(int));
            dt.Columns.Add("ItemAttrib3", typeof(int));
            dt.Columns.Add("ItemAttrib4", typeof(string));
            dt.Columns.Add("ItemAttrib5", typeof(string));
            dt.Columns.Add("ItemAttrib6", typeof(string));
            dt.Columns.Add("CustomerRequireDate", typeof(DateTime));
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("IsLockRate", typeof(bool));
            dt.Columns.Add("CommonQty", typeof(int));
            dt.Columns.Add("StockBillUOMID", typeof(long));
            dt.Columns.Add("StockBillDetailID", typeof(long));
            dt.Columns.Add("StockBillNo", typeof(long));
            dt.Columns.Add("OuterOrdeInStockDetailID", typeof(long));
            dt.Columns.Add("DisconnectType", typeof(string));
            dt.Columns.Add("DivideColor", typeof(string));
            dt.Columns.Add("InputIndex", typeof(int));
            dt.Columns.Add("InputMode", typeof(byte));
            dt.Columns.Add("PurchaseOrderDetailID", typeof(long));
            dt.Columns.Add("PurchaseOrderNo", typeof(long));
            dt.Columns.Add("MachiningPrice", typeof(decimal));
            dt.Columns.Add("MachiningAmount", typeof(decimal));

            // strItems stays empty unless the type is 1 or 4; callers only reach this method
            // inside those two branches.
            List<long> lstNCodeItemID = new List<long>();
            string strItems = string.Empty;

            if (this.outerOrderField.OuterOrderMaterialType == 1)
            {
                foreach (DataRow row in rows)
                {
                    DataRow drPOTable = dt.NewRow();
                    drPOTable["ItemNCodeID"] = row["ItemNCodeID"];
                    drPOTable["SndOrderQty"] = row["SndPutMeterialQty"];
                    // OrderQty starts as the input's PutMeterialQty and is replaced only when a
                    // unit record is found below.
                    drPOTable["OrderQty"] = row["PutMeterialQty"];
                    drPOTable["ItemAttrib1"] = row["ItemAttrib1"];
                    drPOTable["ItemAttrib2"] = row["ItemAttrib2"];
                    drPOTable["ItemAttrib3"] = row["ItemAttrib3"];
                    drPOTable["ItemAttrib4"] = row["ItemAttrib4"];
                    drPOTable["ItemAttrib5"] = row["ItemAttrib5"];
                    drPOTable["ItemAttrib6"] = row["ItemAttrib6"];
                    drPOTable["SndUOMRate"] = row["SndUOMRate"];
                    dt.Rows.Add(drPOTable);
                }

                lstNCodeItemID = dt.AsEnumerable().GroupBy(p => p.Field<long>("ItemNCodeID")).Select(c => c.Key).ToList();
                strItems = GetNCodeItemIDsStr(lstNCodeItemID);
            }
            else if (this.outerOrderField.OuterOrderMaterialType == 4)
            {
                foreach (DataRow row in rows)
                {
                    //内档
                    if (!string.IsNullOrWhiteSpace(row["ChildAItemNCodeID"].ToString()))
                    {
                        AddChildItemRow(dt, row, "ChildAItemNCodeID", "ChildAItemColor");
                    }
                    //外档
                    if (!string.IsNullOrWhiteSpace(row["ChildBItemNCodeID"].ToString()))
                    {
                        AddChildItemRow(dt, row, "ChildBItemNCodeID", "ChildBItemColor");
                    }
                    // The A2 and B2 children reuse the colours of A and B respectively.
                    if (!string.IsNullOrWhiteSpace(row["ChildA2ItemNCodeID"].ToString()))
                    {
                        AddChildItemRow(dt, row, "ChildA2ItemNCodeID", "ChildAItemColor");
                    }
                    if (!string.IsNullOrWhiteSpace(row["ChildB2ItemNCodeID"].ToString()))
                    {
                        AddChildItemRow(dt, row, "ChildB2ItemNCodeID", "ChildBItemColor");
                    }
                }

                lstNCodeItemID = dt.AsEnumerable().GroupBy(p => p.Field<long>("ItemNCodeID")).Select(c => c.Key).ToList();
                // Distinct colours. Null colours group together and are dropped by GetPTGJs.
                List<string> lstPTGJ_All = dt.AsEnumerable().GroupBy(c => c.Field<string>("ItemAttrib4")).Select(p => p.Key).ToList();
                string strPTGJs = GetPTGJs(lstPTGJ_All);
                strItems = GetNCodeItemIDsStr(lstNCodeItemID);

                // Rate query 40501 returns only the three named columns, for all items and colours
                // at once.
                DataView dvRate = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(40501, "SndUOMRate,ItemNCodeID,ItemAttrib4",
                    string.Format("ItemNCodeID in ({0}) and ItemAttrib4 in ({1})", strItems, strPTGJs));
                foreach (DataRow row in dt.Rows)
                {
                    // The rate query is filtered by both item and colour, and here the match is on
                    // both item and colour as well.
                    dvRate.RowFilter = string.Format("ItemNCodeID = {0} and ItemAttrib4 = '{1}'", row["ItemNCodeID"].ToString(), row["ItemAttrib4"].ToString().Replace("'", "''"));
                    if (dvRate.Count > 0)
                    {
                        DataRowView drv = dvRate[0];
                        row["SndUOMRate"] = drv["SndUOMRate"];
                    }
                    else
                    {
                        // No rate record gives 0, which the calculation below treats as a rate of
                        // 1. OrderQty then equals the rounded secondary quantity.
                        row["SndUOMRate"] = 0;
                    }
                }
                dt.AcceptChanges();
            }

            // Shared by both types. Rows with no unit record are skipped and keep their copied
            // OrderQty, with empty unit fields.
            DataView dvOrderItemInfo = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, string.Format("NCodeItemID in ({0})", strItems));
            foreach (DataRow row in dt.Rows)
            {
                dvOrderItemInfo.RowFilter = string.Format("ItemNCodeID = {0}", row["ItemNCodeID"].ToString());
                if (dvOrderItemInfo.Count <= 0)
                {
                    continue;
                }

                DataRowView drv = dvOrderItemInfo[0];
                row["UOMID"] = drv["UOMID"];
                row["SndUOMID"] = drv["SndUOMID"];
                row["IsLockRate"] = drv["IsLockRate"];
                row["StockBillUOMID"] = drv["StockBillUOMID"];

                // Example: SndOrderQty 7.5 rounds to 8 (ties go to even). With rate 4, a nonzero
                // direction gives OrderQty 32 and a zero direction gives 2.
                int convertRateDirect = Convert.ToInt32(drv["STConvertRateDirect"]);
                decimal ORateQty = Convert.ToInt32(row["SndOrderQty"]);
                decimal RateQty = Convert.ToDecimal(row["SndUOMRate"]);
                if (RateQty == decimal.Zero)
                {
                    RateQty = decimal.One;
                }
                if (convertRateDirect != 0)
                {
                    row["CommonQty"] = ORateQty * RateQty;
                    row["OrderQty"] = ORateQty * RateQty;
                }
                else
                {
                    row["CommonQty"] = ORateQty / RateQty;
                    row["OrderQty"] = ORateQty / RateQty;
                }
            }
            dt.AcceptChanges();

            return dt;
        }

        /// <summary>
        /// 按子件添加一行发料明细
        /// </summary>
        private void AddChildItemRow(DataTable dt, DataRow row, string itemColumn, string colorColumn)
        {
            // Adds one issue row for a single child item: itemColumn supplies the item id and
            // colorColumn the colour stored as ItemAttrib4. Quantities, input position and
            // ItemAttrib1 come from the parent row, and other attributes stay DBNull. The rate is
            // left for the caller to fill.
            DataRow drPOTable = dt.NewRow();
            drPOTable["ItemNCodeID"] = row[itemColumn];
            drPOTable["InputIndex"] = row["InputIndex"];
            drPOTable["InputMode"] = row["InputMode"];
            drPOTable["SndOrderQty"] = row["SndPutMeterialQty"];
            drPOTable["OrderQty"] = row["PutMeterialQty"];
            drPOTable["ItemAttrib1"] = row["ItemAttrib1"];
            drPOTable["ItemAttrib4"] = row[colorColumn];
            dt.Rows.Add(drPOTable);
        }

        /// <summary>
        /// 按分色 取物料颜色对应的物料ID
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        private DataTable CreateOuterOrderByDivideColor(DataRow[] rows)
        {
            // Turns the distinct colour names of the selected rows into ids of matching BDNCode
            // records (NCodeClassID 1008). It returns them as one comma-joined string in a
            // single-row table.
            DataTable dt = new DataTable();
            dt.Columns.Add("NCodeItemIDstr", typeof(string));

            List<string> lstPTGJ = rows.GroupBy(c => c.Field<string>("ItemAttrib4")).Select(p => p.Key).ToList();
            string strPTGJs = GetPTGJs(lstPTGJ);

            // The colour list is quoted and escaped by GetPTGJs before it goes into the SQL text.
            // A list with no usable colour becomes '0'.
            DataTable dtLST = ((DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(
                            string.Format("select NCodeItemID from BDNCode where NCodeClassID = 1008 and NCodeName in ({0})", strPTGJs))).ToTable();
            if (dtLST.Rows.Count == 0)
            {
                // Returns a table with no columns; the caller only checks its row count.
                return new DataTable();
            }

            List<long> lstNCodeItemID = dtLST.AsEnumerable().GroupBy(p => p.Field<long>("NCodeItemID")).Select(c => c.Key).ToList();
            string strItems = GetNCodeItemIDsStr(lstNCodeItemID);

            DataRow dr = dt.NewRow();
            // Example: colours matching ids 501 and 502 give "501,502" in the single row.
            dr["NCodeItemIDstr"] = strItems;
            dt.Rows.Add(dr);
            dt.AcceptChanges();

            return dt;
        }

        /// <summary>
        /// 拼装分色所用物料ID
        /// </summary>
        /// <param name="lst"></param>
        /// <returns></returns>
        private string GetNCodeItemIDsStr(List<long> lst)
        {
            // Joins ids for an SQL IN list, keeping list order. For example, [12, 34] gives
            // "12,34" once the trailing comma is trimmed. An empty list yields "0", so the IN
            // clause is never empty.
            StringBuilder sb = new StringBuilder();
            foreach (long L in lst)
            {
                if (!string.IsNullOrWhiteSpace(L.ToString()))
                {
                    sb.Append(L.ToString() + ",");
                }
            }
            if (string.IsNullOrWhiteSpace(sb.ToString()))
            {
                sb.Append("0");
            }
            return sb.ToString().TrimEnd(new char[] { ',' });
        }

        /// <summary>
        /// 拼装分色所用物料列表
        /// </summary>
        /// <param name="lst"></param>
        /// <returns></returns>
        private string GetPTGJs(List<string> lst)
        {
            // Wraps each non-blank string in single quotes, doubles any inner quotes and joins
            // them with commas. For example, ["Red", "Sky's", null] gives 'Red','Sky''s'. If
            // nothing is left, it returns '0' so the IN clause is never empty.
            StringBuilder sb = new StringBuilder();
            foreach (string str in lst)
            {
                if (!string.IsNullOrWhiteSpace(str))
                {
                    sb.Append(string.Format("'{0}',", str.Replace("'", "''")));
                }
            }
            if (string.IsNullOrWhiteSpace(sb.ToString()))
            {
                sb.Append("'0'");
            }
            return sb.ToString().TrimEnd(new char[] { ',' });
        }
    }
}
