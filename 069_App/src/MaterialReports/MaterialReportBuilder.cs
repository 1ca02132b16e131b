/*
 * Builds the data for a material report from the DataSet carried by a RequestReportArgs sender.
 * Material rows that share item code, ItemAttrib1 and color are merged, and each merged row is
 * priced as a base price plus a color price. Distinct InvoiceDetailID values from the first table
 * drive the invoice detail and totals queries, and the header number from an optional header table
 * drives the other-cost query. A combined cost sum and a management percent go into the totals
 * row, and four tables are then registered as report data sources after the connection helper
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.BaseType;

namespace MaterialReports
{
    internal class MaterialReportBuilder
    {
        /// <summary>
        /// The sender must be a RequestReportArgs whose DataSource is a DataSet with at least two
        /// tables: table 0 supplies InvoiceDetailID values and table 1 holds the material lines.
        /// </summary>
        static public void BuildMaterialReport(object sender)
        {
            ((RequestReportArgs)sender).Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs((RequestReportArgs)sender);

            DataTable dtscheme = ((DataSet)((RequestReportArgs)sender).DataSource).Tables[0];
            DataTable dt = ((DataSet)((RequestReportArgs)sender).DataSource).Tables[1];

            // This stays empty when the header table is absent or has no rows, and FetchOtherCosts
            // then queries with '0'.
            string PutMeterialHeaderNo = "";
            if (((DataSet)((RequestReportArgs)sender).DataSource).Tables.Contains("型材优化单头"))
            {
                DataTable meterial = ((DataSet)((RequestReportArgs)sender).DataSource).Tables["型材优化单头"];
                if (meterial.Rows.Count > 0)
                {
                    PutMeterialHeaderNo = meterial.Rows[0]["PutMeterialHeaderNo"].ToString();
                }
            }

            decimal bEncryption = GetBaseMeterialPrice();
            DataTable CommoditySource = GetColorPrices();

            DataTable dtnew = dt.Clone();
            foreach (DataRow dr in dt.Rows)
            {
                string ItemNCodeID = dr["ItemNCodeID"].ToString().Trim();
                string ItemAttrib1 = dr["ItemAttrib1"].ToString().Trim();
                string ItemAttrib4 = dr["ItemAttrib4"].ToString().Trim();
                // A DBNull quantity counts as 0, so the row adds nothing to length or quantity.
                decimal dSndQty = dr["SndPutMeterialQty"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["SndPutMeterialQty"]);
                // Leftover length is per piece, so it is scaled by the secondary quantity: 500 on
                // 3 pieces adds 1500.
                decimal dLeftLength = Convert.ToDecimal(dr["MeterialLeftLength"] == DBNull.Value ? 0 : dr["MeterialLeftLength"]) * dSndQty;
                // Quantity is secondary count × ItemAttrib1 / 1000 × UOM rate, so 3 pieces with
                // ItemAttrib1 "6000" and rate 1.2 give 21.6.
                decimal dQty = dSndQty * Convert.ToDecimal(ItemAttrib1 == "" ? "0" : ItemAttrib1) / 1000 * Convert.ToDecimal(dr["ItemSndUOMRate"] == DBNull.Value ? 0 : dr["ItemSndUOMRate"]);

                // Finds an already merged row with the same key. Item code and ItemAttrib1 are
                // compared unquoted, and ItemAttrib4 is compared as a quoted string.
                DataRow[] rows = dtnew.Select("ItemNCodeID=" + ItemNCodeID + " and ItemAttrib1=" + ItemAttrib1 + " and ItemAttrib4='" + ItemAttrib4 + "'");
                if (rows.Length > 0)
                {
                    // A match absorbs this row's totals, so dtnew ends with one row per key
                    // holding summed length, quantity and secondary quantity.
                    rows[0]["MeterialLeftLength"] = Convert.ToDecimal(rows[0]["MeterialLeftLength"]) + dLeftLength;
                    rows[0]["PutMeterialQty"] = Convert.ToDecimal(rows[0]["PutMeterialQty"]) + dQty;
                    rows[0]["SndPutMeterialQty"] = Convert.ToDecimal(rows[0]["SndPutMeterialQty"]) + dSndQty;
                    continue;
                }

                DataRow drOriginalNew = dtnew.NewRow();
                // Copies every column of the first row for a key, then replaces length and
                // quantity with the computed values, while SndPutMeterialQty keeps its source
                // value.
                drOriginalNew.ItemArray = dr.ItemArray;
                drOriginalNew["MeterialLeftLength"] = dLeftLength;
                drOriginalNew["PutMeterialQty"] = dQty;
                dtnew.Rows.Add(drOriginalNew);
            }

            // The price columns are added only when missing, so existing columns are reused and
            // overwritten below.
            if (dtnew.Columns.Contains("MeterialPrice") == false)
                dtnew.Columns.Add("MeterialPrice", typeof(decimal));
            if (dtnew.Columns.Contains("MeterialAmount") == false)
                dtnew.Columns.Add("MeterialAmount", typeof(decimal));
            foreach (DataRow dr in dtnew.Rows)
            {
                // Looks up the color price by ItemAttrib4 in the GetColorPrices table, taking the
                // first match or 0 when the color is not listed.
                decimal dColorPrice = Convert.ToDecimal(CommoditySource.Select(" ItemAttrib4='" + dr["ItemAttrib4"].ToString().Trim() + "'").Length > 0 ? CommoditySource.Select(" ItemAttrib4='" + dr["ItemAttrib4"].ToString().Trim() + "'")[0]["ColorPrice"] : 0);
                // The base price has already been divided by 1000. A base of 18 plus a color price
                // of 2 gives 20, so 21.6 units come to 432.
                decimal dMeterialPrice =  bEncryption +dColorPrice;

                dr["MeterialPrice"] = dMeterialPrice;
                dr["MeterialAmount"] = dMeterialPrice * Convert.ToDecimal(dr["PutMeterialQty"]);//领料数量*含税原价
            }

            // Builds a comma-separated list of distinct quoted IDs, such as 'A1','B2', which
            // serves as the IN list for both invoice queries.
            string InvoiceId = "";
            List<string> strlist = new List<string>();
            foreach (DataRow dr in dtscheme.Rows)
            {
                string mtid = dr["InvoiceDetailID"].ToString();
                if (!strlist.Contains(mtid))
                {
                    if (!InvoiceId.Equals(""))
                        InvoiceId += ",";
                    InvoiceId += QuoteSqlValue(mtid);
                    strlist.Add(mtid);
                }
            }
            DataTable dtResult = FetchInvoiceDetails(InvoiceId);
            DataTable dtOtherCost = FetchOtherCosts(PutMeterialHeaderNo);

            decimal dmPercent = 0;
            DataRow[] ddddd;

            // The management percent comes from the first other-cost row of type 1 and is 0 when
            // there is none.
            ddddd = dtOtherCost.Select("PutMeterialCostType=1");
            if (ddddd.Length > 0)
            {

                dmPercent = Convert.ToDecimal(ddddd[0]["CostManagePercent"]);
            }
            else
            {
                dmPercent = 0;

            }

            // Compute returns DBNull over no rows, so each sum falls back to 0 below.
            object objMeterialAmount = dtnew.Compute("sum(MeterialAmount)", "");
            // Only detail rows with a nonzero BOMDoorFormulaType count toward the evaluate amount.
            object obj = dtResult.Compute("sum(ChildItemEvaluateAmount)", "BOMDoorFormulaType<>0");
            object CostAmount = dtOtherCost.Compute("sum(CostAmount)", "");
            // The cost sum adds material amounts, the qualifying evaluate amounts and other costs.
            // The percent is stored beside it, not applied to it.
            decimal ddAmount = Convert.ToDecimal(objMeterialAmount == null || objMeterialAmount == DBNull.Value ? 0 : objMeterialAmount)
                + Convert.ToDecimal(obj == null || obj == DBNull.Value ? 0 : obj)
                + Convert.ToDecimal(CostAmount == null || CostAmount == DBNull.Value ? 0 : CostAmount);

            DataTable dtTotal = FetchInvoiceTotals(InvoiceId);
            dtTotal.Columns.Add("CostSumNoManager", typeof(decimal));
            dtTotal.Columns.Add("CostManagePercent", typeof(decimal));
            // Both new columns are filled only on the first totals row and stay null when the
            // query returned no rows.
            if (dtTotal.Rows.Count > 0)
            {
                dtTotal.Rows[0]["CostManagePercent"] = dmPercent;
                dtTotal.Rows[0]["CostSumNoManager"] = ddAmount;
            }

            //校正dll，默认添加连接
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(((RequestReportArgs)sender));

            // Only the merged material table gets a name; the other three are added with empty
            // names, in this order.
            dtnew.TableName = "ZB";
            ((RequestReportArgs)sender).ReportParms.AddDataSource(dtnew.TableName, null, dtnew, null);
            dtResult.TableName = "";
            ((RequestReportArgs)sender).ReportParms.AddDataSource(dtResult.TableName, null, dtResult, null);
            dtOtherCost.TableName = "";
            ((RequestReportArgs)sender).ReportParms.AddDataSource(dtOtherCost.TableName, null, dtOtherCost, null);
            dtTotal.TableName = "";
            ((RequestReportArgs)sender).ReportParms.AddDataSource(dtTotal.TableName, null, dtTotal, null);
        }

        /// <summary>
        /// Reads the first price flagged IsBasePrice = 1 and divides it by 1000, so a stored 18000
        /// becomes 18. Returns 0 when no such row exists.
        /// </summary>
        public static decimal GetBaseMeterialPrice()
        {
            decimal bEncryption = 0;
            DataView dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery("select MeterialPrice from MMItemBaseMeterialPrice where IsBasePrice = 1 ");
            if (dv.Count <= 0)
                return bEncryption;
            bEncryption = Convert.ToDecimal(dv[0]["MeterialPrice"]);
            bEncryption = bEncryption / 1000;
            return bEncryption;
        }

        /// <summary>
        /// The code name is aliased as ItemAttrib4 so it matches the material rows' color column,
        /// and a null price becomes 0.
        /// </summary>
        public static DataTable GetColorPrices()
        {
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery("\r\nselect isnull(p.ColorPrice,0) as ColorPrice, n.NCodeName as ItemAttrib4\r\nfrom MMItemBaseColorPrice p\r\n\tinner join BDNCode n  on n.NCodeItemID = p.NCodeItemID\r\nwhere n.NCodeClassID = 1008 ").Table;
        }

        private static DataTable FetchInvoiceTotals(string strInvoicedetailid)
        {
            // An empty list is replaced by 0 so the IN clause stays valid.
            if (strInvoicedetailid == "")
                strInvoicedetailid = "0";

            int iError = 0;
            CYSAREX.Data.Contants.enDataProxyError enumError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strDescription = string.Empty;
            int iCount = 0;

            DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(string.Format("\r\nselect sum(InvoiceQty) as InvoiceQty, sum(DoorComputePriceQty) as DoorComputePriceQty, sum(OriginalTotalAmount) as OriginalTotalAmount\r\nfrom SMInvoiceDetail\r\nwhere InvoiceDetailID in({0}) ", strInvoicedetailid), "", ref iError, ref enumError, ref strDescription, ref iCount);
            // The error outputs are handed to ParseDBReturn before the table is returned.
            ZalveZa.Helper.WinFunction.ParseDBReturn(iError, enumError, strDescription);
            return dv.Table;
        }

        private static DataTable FetchInvoiceDetails(string InvoiceId)
        {
            int iError = 0;
            CYSAREX.Data.Contants.enDataProxyError enumError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strDescription = string.Empty;

            if (InvoiceId == "")
                InvoiceId = "0";

            // The query is filtered by the same IN list, with an empty list replaced by 0 above.
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 55300, "InvoiceDetailID in( " + InvoiceId + ")", ref iError, ref enumError, ref strDescription);
            ZalveZa.Helper.WinFunction.ParseDBReturn(iError, enumError, strDescription);
            return dv.Table;
        }

        private static DataTable FetchOtherCosts(string PutMeterialHeaderNo)
        {
            // An empty header number becomes '0' once quoted.
            if (PutMeterialHeaderNo == "")
                PutMeterialHeaderNo = "0";

            int iError = 0;
            CYSAREX.Data.Contants.enDataProxyError enumError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strDescription = string.Empty;
            int iCount = 0;

            // CostAmount is computed per row as quantity × price, and BuildMaterialReport later
            // sums it.
            DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery("\r\nselect PutMeterialHeaderNo, CostText, CostQty, CostPrice, CostManagePercent, PutMeterialCostType, CostQty * CostPrice as CostAmount\r\nfrom PTPutMeterialOtherCost\r\nwhere PutMeterialHeaderNo = " + QuoteSqlValue(PutMeterialHeaderNo), "", ref iError, ref enumError, ref strDescription, ref iCount);
            ZalveZa.Helper.WinFunction.ParseDBReturn(iError, enumError, strDescription);
            return dv.Table;
        }

        /// <summary>
        /// Wraps a value in single quotes and doubles any inner quote, so ab'c becomes 'ab''c', and
        /// null gives ''.
        /// </summary>
        private static string QuoteSqlValue(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }
    }
}
