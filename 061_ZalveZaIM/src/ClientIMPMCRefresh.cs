/*
 * Refreshes the client's stock, sales and purchase monitoring data by asking a stored procedure
 * for new tables and sorting the returned rows into PMCData groups. GetPMCTables sends the three
 * static version numbers and a refresh flag. It hands back only the tables whose version changed,
 * or every table when a refresh is forced, and updates the stored versions as it goes. DealPMCData
 * then splits stock and sales rows into low, high, safety and normal groups, and purchase rows
 * into not-approved, not-delivered and due groups, counting and keeping rows by item type through
 * AddByItemType. Sales rows also build an or-joined filter expression per item type through
 * AppendFilter, JoinFilter and BuildFilter. The versions are static and shared, so each call
 * changes what the next call receives.
 */
using System;
using System.Collections.Generic;

namespace ZalveZa.IM
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using ZalveZa.IM.PMC;

    /// <summary>
    /// 对内销存监控数据进行刷新
    /// </summary>
    internal class ClientIMPMCRefresh
    {
        /// <summary>
        /// 采购单汇总表在客户端本地查询版本号
        /// </summary>
        internal static long ClientPMCPurchaseVersion = 0;
        
        /// <summary>
        /// 销售单汇总表在客户端本地查询版本号
        /// </summary>
        internal static long ClientPMCSMBillVersion = 0;

        /// <summary>
        /// 库存信息在客户的查询版本号
        /// </summary>
        internal static long ClientPMCStockVersion = 0;

        /// <summary>
        /// 获取数据，版本号未变化且不刷新时对应的表为null
        /// </summary>
        private static void GetPMCTables(bool isReflesh, out DataTable stockTable, out DataTable smTable, out DataTable smDetailTable, out DataTable purchaseTable)
        {
            #region 获取数据
            // All four outputs start null, and a table is filled only when its version moved or
            // isReflesh is true, so null tells the caller that area did not change.
            stockTable = null;
            smTable = null;
            purchaseTable = null;
            smDetailTable = null;

            // This is a one-row parameter table holding the current client versions and the
            // refresh flag; the New* and ObjLstDataOut columns are left empty here.
            DataTable ObjLstOut = new DataTable();
            ObjLstOut.Columns.Add("ClientPMCStockVersion", typeof(long));
            ObjLstOut.Columns.Add("ClientPMCSMBillVersion", typeof(long));
            ObjLstOut.Columns.Add("ClientPMCPurchseVersion", typeof(long));
            ObjLstOut.Columns.Add("NewPMCStockVersion", typeof(long));
            ObjLstOut.Columns.Add("NewPMCSMBillVersion", typeof(long));
            ObjLstOut.Columns.Add("NewPMCPurchseVersion", typeof(long));
            ObjLstOut.Columns.Add("ObjLstDataOut", typeof(object));
            ObjLstOut.Columns.Add("IsReflesh", typeof(bool));
            DataRow dataRow = ObjLstOut.NewRow();
            dataRow["ClientPMCStockVersion"] = ClientPMCStockVersion;
            dataRow["ClientPMCSMBillVersion"] = ClientPMCSMBillVersion;
            dataRow["ClientPMCPurchseVersion"] = ClientPMCPurchaseVersion;
            dataRow["IsReflesh"] = isReflesh;
            ObjLstOut.Rows.Add(dataRow);
            ObjLstOut.AcceptChanges();
            DataView dv = null;
            DataSet objData = null;
            // Procedure 1020800 receives the parameter table, and its result row is read below
            // under the same column names prefixed with @.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1020800, ObjLstOut, ref dv, ref objData);
            // With no result row every output stays null and the stored versions are kept, so the
            // next call asks again with the same versions.
            if (objData.Tables.Count <= 0 || objData.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            DataRow resultRow = objData.Tables[0].Rows[0];
            long newPMCStockVersion = Convert.ToInt64(resultRow["@NewPMCStockVersion"]);
            long newPMCSMBillVersion = Convert.ToInt64(resultRow["@NewPMCSMBillVersion"]);
            long newPMCPurchseVersion = Convert.ToInt64(resultRow["@NewPMCPurchseVersion"]);
            // The tables come back as one list in a fixed order: 0 stock, 1 sales summary, 2 sales
            // detail, 3 purchase. Anything that is not a List<DataTable> ends the call with all
            // outputs null.
            List<DataTable> dt = resultRow["@ObjLstDataOut"] as List<DataTable>;
            if (dt == null)
            {
                return;
            }
            #endregion

            //修改本地采购单汇总表、销售单汇总表、客户端库存的版本号
            if (ClientPMCStockVersion != newPMCStockVersion || isReflesh == true)
            {
                // The version is advanced only when the table is taken. Example: stored version 5
                // and server version 6 give stockTable = dt[0] and a stored version of 6; a later
                // call that returns 6 without refresh leaves stockTable null.
                stockTable = dt[0];
                ClientPMCStockVersion = newPMCStockVersion;
            }

            if (ClientPMCSMBillVersion != newPMCSMBillVersion || isReflesh == true)
            {
                // Sales summary and sales detail share one version, so they are always handed out
                // together.
                smTable = dt[1];
                smDetailTable = dt[2];
                ClientPMCSMBillVersion = newPMCSMBillVersion;
            }

            if (ClientPMCPurchaseVersion != newPMCPurchseVersion || isReflesh == true)
            {
                purchaseTable = dt[3];
                ClientPMCPurchaseVersion = newPMCPurchseVersion;
            }
        }
        
        /// <summary>
        /// 处理数据
        /// </summary>
        /// <param name="isReflesh">刷新标记</param>
        internal static void DealPMCData(bool isReflesh,
            out PMCData stockHighData, out PMCData stockNormalData, out PMCData stockSafetyData, out PMCData stockLowData,
            out PMCData smHighData, out PMCData smNormalData, out PMCData smSafetyData, out PMCData smLowData,
            out PMCData purchaseNotApprovedData, out PMCData purchaseNotDeliveredData, out PMCData purchaseDueData,
            out DataTable ModelInfoTable)
        {
            // Each group stays null when its source table was not returned, which matches the
            // null-means-unchanged rule of GetPMCTables.
            stockHighData = null;
            stockNormalData = null;
            stockSafetyData = null;
            stockLowData = null;
            smHighData = null;
            smNormalData = null;
            smSafetyData = null;
            smLowData = null;
            purchaseNotApprovedData = null;
            purchaseNotDeliveredData = null;
            purchaseDueData = null;

            DataTable stockTable;
            DataTable smTable;
            DataTable purchaseTable;
            // The sales detail table from GetPMCTables is passed straight out as ModelInfoTable.
            GetPMCTables(isReflesh, out stockTable, out smTable, out ModelInfoTable, out purchaseTable);

            #region 包装库存数据
            if (stockTable != null)
            {
                stockHighData = new PMCData();
                stockNormalData = new PMCData();
                stockSafetyData = new PMCData();
                stockLowData = new PMCData();
                foreach (DataRow drBillDetailInfo in stockTable.Rows)
                {
                    int lessLowStorage = Convert.ToInt32(drBillDetailInfo["LessLowStorage"]);
                    int superaHightStorage = Convert.ToInt32(drBillDetailInfo["SuperaHightStorage"]);
                    int lessSaftyStorage = Convert.ToInt32(drBillDetailInfo["LessSaftyStorage"]);
                    int typeType = Convert.ToInt32(drBillDetailInfo["ItemType"]);

                    // The order of the checks sets precedence: low beats high, high beats safety,
                    // and a row counts as normal only when none of the three flags equals 1.
                    // Example: a row with LessLowStorage 1 and SuperaHightStorage 1 lands only in
                    // stockLowData.
                    if (lessLowStorage == 1)
                    {
                        AddByItemType(stockLowData, typeType, drBillDetailInfo);
                        continue;
                    }

                    if (superaHightStorage == 1)
                    {
                        AddByItemType(stockHighData, typeType, drBillDetailInfo);
                        continue;
                    }
                    if (lessSaftyStorage == 1)
                    {
                        AddByItemType(stockSafetyData, typeType, drBillDetailInfo);
                        continue;
                    }

                    AddByItemType(stockNormalData, typeType, drBillDetailInfo);
                }
            }
            #endregion

            #region 包装销售数据
            if (smTable != null)
            {
                smHighData = new PMCData();
                smNormalData = new PMCData();
                smSafetyData = new PMCData();
                smLowData = new PMCData();
                foreach (DataRow dataRowSale in smTable.Rows)
                {
                    int lessLowStorage = Convert.ToInt32(dataRowSale["LessLowStorage"]);
                    int superaHightStorage = Convert.ToInt32(dataRowSale["SuperaHightStorage"]);
                    int lessSaftyStorage = Convert.ToInt32(dataRowSale["LessSaftyStorage"]);
                    int typeType = Convert.ToInt32(dataRowSale["ItemType"]);

                    PMCData target;
                    // The precedence is the same as for stock rows; the chosen group both counts
                    // the row and gains its filter condition.
                    if (lessLowStorage == 1)
                    {
                        target = smLowData;
                    }
                    else if (superaHightStorage == 1)
                    {
                        target = smHighData;
                    }
                    else if (lessSaftyStorage == 1)
                    {
                        target = smSafetyData;
                    }
                    else
                    {
                        target = smNormalData;
                    }

                    AddByItemType(target, typeType, dataRowSale);
                    // Only sales rows build filter strings; the stock and purchase groups get
                    // counts and rows only.
                    AppendFilter(target, typeType, dataRowSale);
                }

                foreach (DataRow dataRowModel in ModelInfoTable.Rows)
                {
                    Convert.ToInt32(dataRowModel["ItemType"]);
                }
            }
            #endregion

            #region 包装采购数据
            if (purchaseTable != null)
            {
                purchaseNotApprovedData = new PMCData();
                purchaseNotDeliveredData = new PMCData();
                purchaseDueData = new PMCData();
                foreach (DataRow dataRowPurchase in purchaseTable.Rows)
                {
                    int typeType = Convert.ToInt32(dataRowPurchase["ItemType"]);
                    int status = Convert.ToInt32(dataRowPurchase["ApproveStatus"]);
                    if (dataRowPurchase["PurchaseQty"] != DBNull.Value)
                    {
                        Convert.ToDecimal(dataRowPurchase["PurchaseQty"]);
                    }
                    // A missing ordered or received quantity counts as zero, so a row with no
                    // SndPurchaseQty is never judged undelivered.
                    decimal sndPurchaseQty = dataRowPurchase["SndPurchaseQty"] != DBNull.Value
                        ? Convert.ToDecimal(dataRowPurchase["SndPurchaseQty"])
                        : decimal.Zero;
                    if (dataRowPurchase["ReceivedQty"] != DBNull.Value)
                    {
                        Convert.ToDecimal(dataRowPurchase["ReceivedQty"]);
                    }
                    decimal sndReceivedQty = dataRowPurchase["SndReceivedQty"] != DBNull.Value
                        ? Convert.ToDecimal(dataRowPurchase["SndReceivedQty"])
                        : decimal.Zero;
                    // A missing PromiseDate becomes the current time, which leaves no positive
                    // remaining hours at the check below, so such a row normally joins no due
                    // list.
                    DateTime promiseDate = dataRowPurchase["PromiseDate"] != DBNull.Value
                        ? Convert.ToDateTime(dataRowPurchase["PromiseDate"])
                        : DateTime.Now;

                    // Status 0 goes to not approved first, whatever the quantities or date.
                    if (status == 0)
                    {
                        AddByItemType(purchaseNotApprovedData, typeType, dataRowPurchase);
                        continue;
                    }

                    // Example: status 2 with SndPurchaseQty 10 and SndReceivedQty 4 is not
                    // delivered; with 10 received, the row falls through to the date check.
                    if (status == 2 && sndPurchaseQty > sndReceivedQty)
                    {
                        AddByItemType(purchaseNotDeliveredData, typeType, dataRowPurchase);
                        continue;
                    }

                    // Rows that reach this point are due only while the promise date is still
                    // ahead; a date already passed adds the row to no group.
                    TimeSpan remain = promiseDate.Subtract(DateTime.Now);
                    if (remain.TotalHours > 0)
                    {
                        AddByItemType(purchaseDueData, typeType, dataRowPurchase);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 按商品类型累计件数并保存数据行
        /// </summary>
        private static void AddByItemType(PMCData data, int itemType, DataRow row)
        {
            // Each item type has its own count and row list, and types other than 1, 2 and 3 are
            // neither counted nor kept. Counts are stored as strings, so each add parses and
            // rewrites them, and Convert.ToInt32 reads a null count as 0.
            if (itemType == 1)
            {
                data.JobLength = (Convert.ToInt32(data.JobLength) + 1).ToString();
                data.LstData.Add(row);
            }
            else if (itemType == 2)
            {
                data.GlassLength = (Convert.ToInt32(data.GlassLength) + 1).ToString();
                data.LstDataGlass.Add(row);
            }
            else if (itemType == 3)
            {
                data.FittingLength = (Convert.ToInt32(data.FittingLength) + 1).ToString();
                data.LstDataAcc.Add(row);
            }
        }

        /// <summary>
        /// 按商品类型追加过滤条件
        /// </summary>
        private static void AppendFilter(PMCData data, int itemType, DataRow row)
        {
            // Uses the same item-type split as AddByItemType, but extends the group's filter
            // string instead of counting.
            if (itemType == 1)
            {
                data.StockStatus = JoinFilter(data.StockStatus, BuildFilter(row, itemType));
            }
            else if (itemType == 2)
            {
                data.StockStatusGlass = JoinFilter(data.StockStatusGlass, BuildFilter(row, itemType));
            }
            else if (itemType == 3)
            {
                data.StockStatusAcc = JoinFilter(data.StockStatusAcc, BuildFilter(row, itemType));
            }
        }

        private static string JoinFilter(string filter, string condition)
        {
            // An empty condition leaves the filter as it is; otherwise the condition is joined
            // with " or ". Example: "" then "(A)" gives "(A)", and adding "(B)" gives "(A) or
            // (B)".
            if (condition != "")
            {
                if (filter != "")
                {
                    filter += " or ";
                }
                filter += condition;
            }
            return filter;
        }

        /// <summary>
        /// 生成单个商品的过滤条件
        /// </summary>
        private static string BuildFilter(DataRow row, int itemType)
        {
            // ItemNCodeID is read for every item type, so each condition is keyed on
            // ChildItemNCodeID.
            long itemNCodeID = Convert.ToInt64(row["ItemNCodeID"]);
            if (itemType == 1)
            {
                // Trailing spaces are trimmed and single quotes are doubled, so the value stays
                // inside the quoted literal of the expression.
                string itemAttrib4 = row["ItemAttrib4"].ToString().TrimEnd().Replace("'", "''");
                // Type 1 matches the code with the same ItemAttrib4Value, or with no
                // ItemAttrib4Value set.
                return "(ChildItemNCodeID = " + itemNCodeID + " and (isnull(ItemAttrib4Value,'')='" + itemAttrib4 + "' or isnull(ItemAttrib4Value,'')= ''))";
            }
            if (itemType == 2)
            {
                // Type 2 matches the code, ItemAttrib3Value and ItemAttrib6Value together.
                // ItemAttrib3 is written with two decimals (for example 2.5 becomes 2.50), and a
                // missing value becomes 0.
                string itemAttrib3 = row["ItemAttrib3"] != DBNull.Value
                    ? Convert.ToDecimal(row["ItemAttrib3"]).ToString("0.00")
                    : "0";
                string itemAttrib6 = row["ItemAttrib6"].ToString().TrimEnd().Replace("'", "''");
                return "(ChildItemNCodeID = " + itemNCodeID + " and isnull(ItemAttrib3Value,0)=" + itemAttrib3 + " and isnull(ItemAttrib6Value,'')='" + itemAttrib6 + "')";
            }
            if (itemType == 3)
            {
                // Type 3 matches on the code alone.
                return "(ChildItemNCodeID = " + itemNCodeID + ")";
            }
            // Other types yield an empty condition, which JoinFilter ignores.
            return "";
        }
    }
}
