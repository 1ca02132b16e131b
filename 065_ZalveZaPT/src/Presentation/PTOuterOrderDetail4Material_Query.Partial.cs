/*
 * Reshapes the material-detail query result for an outer-order edit page before the detail grid
 * shows it. OnHandleQueryResult adds helper columns and builds a map from each distinct code name
 * to a 1-based index. The code names come from the page, or are loaded by order header when the
 * page has none. For each index it adds four numbered columns and passes the map to the grid. It
 * then fills each result row from in-stock detail lookups, or, when import rows exist and a
 * FromType parameter is passed, replaces the result with one merged row per item code and
 * ItemAttrib1. OnGetResultConfigData sets prompt settings on three fields when PrintCustomerter is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.Data;
using ZalveZa.PageCommon;
using CYSAREX.Data.Contants;
using Grids.OuterOrderDetail;

namespace ZalveZa.PT.Presentation
{
	 public partial class PTOuterOrderDetail4Material_Query : PresentationQuery
	{
		/// <summary>
		/// Gives code elsewhere in the same assembly read access to the stateFlag field.
		/// </summary>
		internal bool GetStateFlag()
		{
			return stateFlag;
		}

		/// <summary>
		/// Gives code elsewhere in the same assembly write access to the stateFlag field.
		/// </summary>
		internal void SetStateFlag(bool value)
		{
			stateFlag = value;
		}
    
		protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
		{
			base.OnHandleQueryResult(args);
			// Both casts assume the base query left DataViews in ResultData and SPOutData; any
			// other type throws InvalidCastException here.
			System.Data.DataView dvResultDataItem = (System.Data.DataView)args.ResultData;
			System.Data.DataView dvIntoSPOut = (System.Data.DataView)args.SPOutData;
			int iPageIndex = args.ToPageIndex;
			int iPageTotalCount = args.PageTotalCount;
			#region AddCustomColumn
            // Each column is added only when absent, because DataColumnCollection.Add throws on a
            // duplicate name if this handler runs again on the same table.
            if (dvResultDataItem.Table.Columns.Contains("StockInItemNCodeID") == false)
            {
                dvResultDataItem.Table.Columns.Add("StockInItemNCodeID", typeof(long));
            }
            if (dvResultDataItem.Table.Columns.Contains("StockInItemNCode") == false)
            {
                dvResultDataItem.Table.Columns.Add("StockInItemNCode", typeof(string));
            }
            if (dvResultDataItem.Table.Columns.Contains("StockInItemNCodeName") == false)
            {
                dvResultDataItem.Table.Columns.Add("StockInItemNCodeName", typeof(string));
            }
            if (((System.Data.DataView)dvResultDataItem).Table.Columns.Contains("UnReSndInStockQty") == false)
            {
                dvResultDataItem.Table.Columns.Add("UnReSndInStockQty", typeof(decimal));
            }
            //添加额外列：用于记录每个外部订单物料明细内部分摊单ID(以逗号分隔字符串存储)
            if (((System.Data.DataView)dvResultDataItem).Table.Columns.Contains("_PutMeterialDetailDivideIDStr") == false)
            {
                dvResultDataItem.Table.Columns.Add("_PutMeterialDetailDivideIDStr", typeof(System.String));

            }
            if (dvResultDataItem.Table.Columns.Contains("TaxRate") == false)
            {
                dvResultDataItem.Table.Columns.Add("TaxRate", typeof(decimal));
            }
			
			#endregion
			#region PreProcessData
            // The page and grid are looked up once and kept in fields; the as casts leave them
            // null if the parent or adapter is of another type.
            if (outerOrderEditPage == null)
            {
                outerOrderEditPage = ParentPresentation as OuterOrderEdit.OuterOrderEditPage;
            }
            if (detailGrid == null)
            {
                detailGrid = AdapterResult as OuterOrderDetailGrid;
            }
            nCodeNames = outerOrderEditPage.GetNCodeNames();
            // When the page has no code names, it is asked again. If the result is still empty and
            // an order header number was passed, names are loaded from that header's details and
            // added to the dictionary the page returned.
            if (nCodeNames == null || nCodeNames.Count <= 0)
            {
                string strOuterOrderHeaderNoID = "";
                if (PageParms.ContainsKey("OuterOrderHeaderNo"))
                {
                    //外部订单
                    strOuterOrderHeaderNoID = PageParms["OuterOrderHeaderNo"].ToString().TrimEnd();
                }
                nCodeNames = outerOrderEditPage.GetNCodeNames();
                if (nCodeNames.Count <= 0 && strOuterOrderHeaderNoID != "")
                {
                    DataView dv = GetDataDetailByOuterOrderHeader(strOuterOrderHeaderNoID);
                    if (dv.Count > 0)
                    {
                        foreach (DataRowView drv in dv)
                        {
                            string strNCodeItemID = drv["NCodeItemID"].ToString().TrimEnd();
                            string strNCodeName = drv["NCodeName"].ToString().TrimEnd();
                            // Convert.ToInt64 throws if NCodeItemID is not numeric, so every
                            // detail row must carry a numeric ID.
                            long lNCodeItemID = Convert.ToInt64(strNCodeItemID);
                            // If an ID appears more than once, the first name read for it is kept.
                            if (nCodeNames.ContainsKey(lNCodeItemID) == false)
                            {
                                nCodeNames.Add(lNCodeItemID, strNCodeName);
                            }
                        }
                    }
                }
            }

            // Indexes go to distinct names, not IDs: names {101:"Red",102:"Blue",103:"Red"} give
            // Red=1 and Blue=2, so only Color_1..InStockQty_1 and Color_2..InStockQty_2 are
            // created.
            Dictionary<string, int> dColorCodeIDs = new Dictionary<string, int>();
            int index = 0;
            foreach (long lNCodeItemID in nCodeNames.Keys)
            {
                string strColorCode = nCodeNames[lNCodeItemID];
                if (dColorCodeIDs.ContainsKey(strColorCode) == false)
                {
                    index++;
                    dColorCodeIDs.Add(strColorCode, index);
                }
                else
                {
                    // A repeated name already has its index and columns, so nothing is added for
                    // it.
                    continue;
                }
                string strColorColumn = "Color_" + index.ToString();
                string strColorQtyColumn = "ColorQty_" + index.ToString();
                string strInStockIDColumn = "InStockID_" + index.ToString();
                string strInStockQtyColumn = "InStockQty_" + index.ToString();
                if (dvResultDataItem.Table.Columns.Contains(strColorColumn) == false)
                {
                    dvResultDataItem.Table.Columns.Add(strColorColumn, typeof(string));
                }
                if (dvResultDataItem.Table.Columns.Contains(strColorQtyColumn) == false)
                {
                    dvResultDataItem.Table.Columns.Add(strColorQtyColumn, typeof(decimal));
                }
                if (dvResultDataItem.Table.Columns.Contains(strInStockIDColumn) == false)
                {
                    dvResultDataItem.Table.Columns.Add(strInStockIDColumn, typeof(long));
                }
                if (dvResultDataItem.Table.Columns.Contains(strInStockQtyColumn) == false)
                {
                    dvResultDataItem.Table.Columns.Add(strInStockQtyColumn, typeof(decimal));
                }
            }
            // The grid gets the same name-to-index map used below to pick column suffixes, so its
            // columns line up with the ones filled here.
            detailGrid.SetColorColumnIndexes(dColorCodeIDs);
			#endregion
			
			#region AddCustomBodyHandle
			foreach (DataRowView drv in dvResultDataItem) 
			{
                // Only rows linked to an out-stock detail are filled; rows with a blank ID keep
                // the values the query returned.
                string strOutStockDetailID = drv["OuterOrdeOutStockDetailID"].ToString().TrimEnd();
                if (strOutStockDetailID != "")
                {
                    //计算已经安排出库数量
                    decimal decSndOrderQty = 0;
                    decimal decReSndInStockQty = 0;
                    // Null quantities count as zero: SndOrderQty 50 and ReSndInStockQty 20 give
                    // UnReSndInStockQty 30, and a null ReSndInStockQty gives 50.
                    decSndOrderQty = Convert.ToDecimal(drv["SndOrderQty"] == DBNull.Value ? "0" : drv["SndOrderQty"].ToString().TrimEnd());
                    decReSndInStockQty = Convert.ToDecimal(drv["ReSndInStockQty"] == DBNull.Value ? "0" : drv["ReSndInStockQty"].ToString().TrimEnd());
                    var UnReSndInStockQty = decSndOrderQty - decReSndInStockQty;
                    drv["UnReSndInStockQty"] = UnReSndInStockQty;

                    // Fetches the in-stock detail rows that point back to this out-stock detail; a
                    // non-numeric ID gives an empty view.
                    DataView dvInStockDetail = GetInStockDetailInfoByID(strOutStockDetailID);
                    if (dvInStockDetail.Count > 0)
                    {
                        // TaxRate is taken from the first in-stock row only.
                        drv["TaxRate"] = dvInStockDetail[0]["TaxRate"];
                        foreach (DataRowView drvInStock in dvInStockDetail)
                        {
                            string strColor = drvInStock["ItemAttrib4"].ToString().TrimEnd();
                            var decOrderQty = Convert.ToDecimal(drvInStock["SndOrderQty"] == DBNull.Value ? "0" : drvInStock["SndOrderQty"].ToString().TrimEnd());
                            var decSndInStockQty = Convert.ToDecimal(drvInStock["SndInStockQty"] == DBNull.Value ? "0" : drvInStock["SndInStockQty"].ToString().TrimEnd());
                            long lInStockID = Convert.ToInt64(drvInStock["OuterOrdeInStockDetailID"]);
                            //成衣物料
                            long lStockInItemNCodeID = Convert.ToInt64(drvInStock["ItemNCodeID"] == DBNull.Value ? "0" : drvInStock["ItemNCodeID"].ToString().TrimEnd());
                            string strStockInItemNCode = drvInStock["ItemNCode"].ToString().TrimEnd();
                            string strStockInItemNCodeName = drvInStock["ItemNCodeName"].ToString().TrimEnd();

                            // An in-stock row fills the numbered columns only if its quantity is
                            // nonzero and its color (ItemAttrib4) is in the map; other rows still
                            // update the item code columns below.
                            if (decOrderQty != 0 && dColorCodeIDs.ContainsKey(strColor))
                            {
                                int colorIndex = dColorCodeIDs[strColor];
                                string strColorColumn = "Color_" + colorIndex.ToString();
                                if (dvResultDataItem.Table.Columns.Contains(strColorColumn))
                                {
                                    drv[strColorColumn] = strColor;
                                }
                                string strColorQtyColumn = "ColorQty_" + colorIndex.ToString();
                                if (dvResultDataItem.Table.Columns.Contains(strColorQtyColumn))
                                {
                                    drv[strColorQtyColumn] = decOrderQty;
                                }
                                string strInStockIDColumn = "InStockID_" + colorIndex.ToString();
                                if (dvResultDataItem.Table.Columns.Contains(strInStockIDColumn))
                                {
                                    drv[strInStockIDColumn] = lInStockID;
                                }
                                string strInStockQtyColumn = "InStockQty_" + colorIndex.ToString();
                                if (dvResultDataItem.Table.Columns.Contains(strInStockIDColumn))
                                {
                                    drv[strInStockQtyColumn] = decSndInStockQty;
                                }
                            }
                            // These three are written for every in-stock row, so when there are
                            // several, the last row's item code wins.
                            drv["StockInItemNCodeID"] = lStockInItemNCodeID;
                            drv["StockInItemNCode"] = strStockInItemNCode;
                            drv["StockInItemNCodeName"] = strStockInItemNCodeName;
                        }
                    }
                    else
                    {
                        // With no in-stock rows, the row's own item code is used and TaxRate is
                        // set to 0.
                        drv["StockInItemNCodeID"] = drv["ItemNCodeID"];
                        drv["StockInItemNCode"] = drv["ItemNCode"];
                        drv["StockInItemNCodeName"] = drv["ItemNCodeName"];
                        drv["TaxRate"] = 0;
                    }
                    // Any color column still empty gets its color name, so every Color_n column
                    // shows a name even where no quantity was found.
                    foreach (string key in dColorCodeIDs.Keys) 
                    {
                        int colorIndex = dColorCodeIDs[key];
                        if (drv["Color_" + colorIndex] == DBNull.Value || drv["Color_" + colorIndex].ToString().TrimEnd() == "")
                        {
                            drv["Color_" + colorIndex] = key;
                        }
                    }
                }
			}
			#endregion

            //明细信息导入行
            if (PageParms.ContainsKey("FromType") && dvImports != null && dvImports.Count > 0)
            {
                #region Add Parameters
                // IsDivide is true only when the parameter is exactly "1"; it decides whether
                // divide IDs are collected into _PutMeterialDetailDivideIDStr.
                bool IsDivide = false;
                if (PageParms.ContainsKey("IsDivide"))
                {
                    IsDivide = PageParms["IsDivide"] == "1" ? true : false;
                }
                bool MinusShortLength = false;
                // The PTOutMinusShortLength setting defaults to false when GetConfigValue leaves
                // the ref value unchanged.
                ZalveZa.AppConfig.Settings.GetConfigValue("PTOutMinusShortLength", ref MinusShortLength);
                #endregion
                if (MinusShortLength)
                {
                    decimal decItemAttrib1 = 0;
                    decimal decLeftLength = 0;
                    decimal decAttrib1 = 0;
                    decimal decAttrib2 = 0;
                    decimal decAttrib3 = 0;
                    decimal decItemSndUOMRate = 0;
                    foreach (DataRowView drvImport in dvImports)
                    {
                        // The working values are reset for each import row so a null field never
                        // carries over the previous row's value.
                        decItemAttrib1 = 0;
                        decLeftLength = 0;
                        decAttrib1 = 0;
                        decAttrib2 = 0;
                        decAttrib3 = 0;
                        decItemSndUOMRate = 0;
                        if (drvImport["ItemAttrib1"] != DBNull.Value)
                        {
                            decItemAttrib1 = Convert.ToDecimal(drvImport["ItemAttrib1"]);
                        }
                        if (drvImport["MeterialLeftLength"] != DBNull.Value)
                        {
                            decLeftLength = Convert.ToDecimal(drvImport["MeterialLeftLength"]);
                        }
                        // Shortens ItemAttrib1 by the leftover length, with null as zero: 2.5 and
                        // 0.3 give 2.2. The rate below is computed from this reduced value.
                        drvImport["ItemAttrib1"] = decItemAttrib1 - decLeftLength;
                        if (drvImport["ItemAttrib1"] != DBNull.Value)
                        {
                            decAttrib1 = Convert.ToDecimal(drvImport["ItemAttrib1"]);
                        }
                        if (drvImport["ItemAttrib2"] != DBNull.Value)
                        {
                            decAttrib2 = Convert.ToDecimal(drvImport["ItemAttrib2"]);
                        }
                        if (drvImport["ItemAttrib3"] != DBNull.Value)
                        {
                            decAttrib3 = Convert.ToDecimal(drvImport["ItemAttrib3"]);
                        }
                        if (drvImport["ItemSndUOMRate"] != DBNull.Value)
                        {
                            decItemSndUOMRate = Convert.ToDecimal(drvImport["ItemSndUOMRate"]);
                        }
                        try
                        {
                            // The secondary unit rate is recomputed from the row's formula, its
                            // item rate and its attributes.
                            drvImport["SndUOMRate"] = UOMFormula.ComputeSndUOMRate(drvImport["ConvertRateFormula"].ToString().TrimEnd(), decItemSndUOMRate, decAttrib1, decAttrib2, decAttrib3,
                                drvImport["ItemAttrib4"].ToString().TrimEnd(), drvImport["ItemAttrib5"].ToString().TrimEnd(), drvImport["ItemAttrib6"].ToString().TrimEnd());
                        }
                        catch
                        {
                            // Any failure in the formula gives a rate of 0, so PutMeterialQty
                            // below becomes 0 rather than the handler failing.
                            drvImport["SndUOMRate"] = 0;
                        }
                        // Main quantity is rate times secondary quantity: rate 1.5 and
                        // SndPutMeterialQty 20 give PutMeterialQty 30.
                        drvImport["PutMeterialQty"] = Convert.ToDecimal(drvImport["SndUOMRate"]) * Convert.ToDecimal(drvImport["SndPutMeterialQty"]);
                    }
                }

                // Clone copies only the schema, including the added color columns, so the merged
                // rows start empty. FromType marks them as imported.
                DataTable dtPutMeterial = dvResultDataItem.Table.Clone();//物料信息表
                if (dtPutMeterial.Columns.Contains("FromType") == false)
                {
                    dtPutMeterial.Columns.Add("FromType", typeof(System.Int16));
                }
                // ToTable(true, ...) yields each distinct (ItemNCodeID, ItemAttrib1) pair once,
                // and one merged row is built per pair.
                foreach (DataRow drDistinct in dvImports.ToTable(true, new string[] { "ItemNCodeID", "ItemAttrib1" }).Rows)
                {
                    string strItemNCodeID = drDistinct["ItemNCodeID"].ToString();
                    if (string.IsNullOrWhiteSpace(strItemNCodeID))
                    {
                        continue;
                    }
                    string strItemAttrib1 = drDistinct["ItemAttrib1"].ToString();
                    DataRow drNew = dtPutMeterial.NewRow();
                    drNew["FromType"] = 1;
                    // A null ItemAttrib1 needs "is null", because "=" never matches null in a
                    // RowFilter. Other values are compared as quoted text.
                    dvImports.RowFilter = drDistinct["ItemAttrib1"] == DBNull.Value
                        ? string.Format("ItemNCodeID={0} and ItemAttrib1 is null", strItemNCodeID)
                        : string.Format("ItemNCodeID={0} and ItemAttrib1='{1}'", strItemNCodeID, strItemAttrib1);
                    // The filtered view has at least one row, because its pair was taken from
                    // these same rows; that first row supplies the shared columns.
                    DataRowView drvFirst = dvImports[0];
                    decimal decUnReSndInStockQty = 0;
                    decimal decSndOrderQty = 0;
                    decimal decReSndInStockQty = 0;
                    foreach (DataColumn dc in dtPutMeterial.Columns)
                    {
                        // Description is the only matching column not copied from the first row.
                        if (dvImports.Table.Columns.Contains(dc.ColumnName) && dc.ColumnName != "Description")
                        {
                            drNew[dc.ColumnName] = drvFirst[dc.ColumnName];
                        }
                    }
                    // Imported rows use their own item code as the stock-in item code.
                    drNew["StockInItemNCodeID"] = drvFirst["ItemNCodeID"];
                    drNew["StockInItemNCode"] = drvFirst["ItemNCode"];
                    drNew["StockInItemNCodeName"] = drvFirst["ItemNCodeName"];

                    StringBuilder sbDivideIDs = new StringBuilder();
                    decimal decPutMeterialQty = 0;
                    foreach (DataRowView drvImport in dvImports)
                    {
                        string strColor = drvImport["ItemAttrib4"].ToString().TrimEnd();
                        decimal decQty = Convert.ToDecimal(drvImport["SndPutMeterialQty"] == DBNull.Value ? "0" : drvImport["SndPutMeterialQty"].ToString().TrimEnd());
                        // PutMeterialQty is summed before the zero check, so rows with no
                        // secondary quantity still add to CommonQty and OrderQty.
                        decPutMeterialQty += Convert.ToDecimal(drvImport["PutMeterialQty"] == DBNull.Value ? "0" : drvImport["PutMeterialQty"].ToString().TrimEnd());
                        if (decQty == 0)
                        {
                            continue;
                        }
                        // Quantities add up per color. Red 10 and Red 4 in one group give ColorQty
                        // of 14 for Red, and the in-stock columns are cleared because the row has
                        // no in-stock record yet.
                        if (dColorCodeIDs.ContainsKey(strColor))
                        {
                            int colorIndex = dColorCodeIDs[strColor];
                            string strColorColumn = "Color_" + colorIndex.ToString();
                            if (dvResultDataItem.Table.Columns.Contains(strColorColumn))
                            {
                                drNew[strColorColumn] = strColor;
                            }
                            string strColorQtyColumn = "ColorQty_" + colorIndex.ToString();
                            if (dvResultDataItem.Table.Columns.Contains(strColorQtyColumn))
                            {
                                decimal decColorQty = drNew[strColorQtyColumn] == DBNull.Value ? 0 : Convert.ToDecimal(drNew[strColorQtyColumn]);
                                drNew[strColorQtyColumn] = decColorQty + decQty;
                            }
                            string strInStockIDColumn = "InStockID_" + colorIndex.ToString();
                            if (dvResultDataItem.Table.Columns.Contains(strInStockIDColumn))
                            {
                                drNew[strInStockIDColumn] = DBNull.Value;
                            }
                            string strInStockQtyColumn = "InStockQty_" + colorIndex.ToString();
                            if (dvResultDataItem.Table.Columns.Contains(strInStockIDColumn))
                            {
                                drNew[strInStockQtyColumn] = 0;
                            }
                            decReSndInStockQty += decQty;
                        }
                        decSndOrderQty += decQty;
                        // Divide IDs are joined with a trailing comma, for example "12,15,".
                        if (IsDivide && drvImport["PutMeterialDetailDivideID"] != DBNull.Value)
                        {
                            sbDivideIDs.AppendFormat("{0},", drvImport["PutMeterialDetailDivideID"]);
                        }
                    }
                    // Only quantities with a mapped color count toward ReSndInStockQty. Red 10 and
                    // an unmapped Green 5 give SndOrderQty 15, ReSndInStockQty 10 and
                    // UnReSndInStockQty 5.
                    decUnReSndInStockQty = decSndOrderQty - decReSndInStockQty;
                    drNew["ReSndInStockQty"] = decReSndInStockQty;
                    drNew["SndOrderQty"] = decSndOrderQty;
                    drNew["UnReSndInStockQty"] = decUnReSndInStockQty;
                    // CommonQty and OrderQty both take the summed main quantity, not the secondary
                    // total.
                    drNew["CommonQty"] = decPutMeterialQty;
                    drNew["OrderQty"] = decPutMeterialQty;
                    drNew["_PutMeterialDetailDivideIDStr"] = sbDivideIDs.ToString();
                    // As for query rows, empty color columns get their color name.
                    foreach (string key in dColorCodeIDs.Keys)
                    {
                        string strColorColumn = "Color_" + dColorCodeIDs[key].ToString();
                        if (drNew[strColorColumn] == DBNull.Value || drNew[strColorColumn].ToString().TrimEnd() == "")
                        {
                            drNew[strColorColumn] = key;
                        }
                    }
                    // ItemAttrib4 is cleared because one merged row can hold several colors.
                    drNew["ItemAttrib4"] = DBNull.Value;
                    dtPutMeterial.Rows.Add(drNew);
                }
                // The filter is cleared so later users of dvImports see all import rows again.
                dvImports.RowFilter = string.Empty;
                // In import mode the query's own rows are dropped and only the merged rows are
                // returned.
                dvResultDataItem = new DataView(dtPutMeterial);
            }

            // The page index and total count are written back unchanged; only the result view can
            // differ from what came in.
            args.ResultData = dvResultDataItem;
            args.SPOutData = dvIntoSPOut;
            args.ToPageIndex = iPageIndex;
            args.PageTotalCount = iPageTotalCount;
		}

        /// <summary>
        /// Fetches the detail rows for one outer order header by a single page query, which holds
        /// the code ID and name columns read above.
        /// </summary>
        private DataView GetDataDetailByOuterOrderHeader(string strOuterOrderHeaderNoID)
        {
            var iRecordsCount = 0;
            enDataProxyError error = default(enDataProxyError);
            var sQualityName = "";
            string strCondition = "";
            long lOuterOrderHeaderNo;
            // The header number is parsed so only a number goes into the condition; otherwise "1 =
            // 2" matches nothing and an empty view comes back.
            if (long.TryParse(strOuterOrderHeaderNoID, out lOuterOrderHeaderNo))
            {
                strCondition = string.Format(@"OuterOrderHeaderNo = {0}", lOuterOrderHeaderNo);
            }
            else
            {
                strCondition = "1 = 2";
            }
            var dpSPResult = WSSynCaller.GetOnePage(false, 2003302, strCondition, ref iRecordsCount, ref error, ref sQualityName);
            WinFunction.ParseDBReturn(iRecordsCount, error, sQualityName);
            return dpSPResult;

        }

        /// <summary>
        /// Fetches the in-stock detail rows whose ReOuterOrdeOutStockDetailID equals the given
        /// out-stock detail ID.
        /// </summary>
        private DataView GetInStockDetailInfoByID(string strOutStockDetailID)
        {
            var iRecordsCount = 0;
            enDataProxyError error = default(enDataProxyError);
            var sQualityName = "";
            string strCondition = "";
            long lOutStockDetailID;
            // As in the header lookup, a non-numeric ID turns into the always-false condition
            // instead of being placed in the query text.
            if (long.TryParse(strOutStockDetailID, out lOutStockDetailID))
            {
                strCondition = string.Format(@"ReOuterOrdeOutStockDetailID = {0}", lOutStockDetailID);
            }
            else
            {
                strCondition = "1 = 2";
            }
            var dpSPResult = WSSynCaller.GetOnePage(false, 2003600, strCondition, ref iRecordsCount, ref error, ref sQualityName);
            WinFunction.ParseDBReturn(iRecordsCount, error, sQualityName);
            return dpSPResult;
        }
		
		/// <summary>
		/// Changes the result field settings only when PrintCustomerter is set; otherwise the base
		/// settings stand.
		/// </summary>
		protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
		{
			base.OnGetResultConfigData(args);
			if(PrintCustomerter)
			{
				var datasource = args.ResultConfigData;
                // Select(...)[0] expects a config row for each of the three item code fields; if
                // one is missing, the index throws.
                datasource.Select("FieldName='ItemNCode'")[0]["PromptBizObjID"] = Convert.ToInt64(20014);
                datasource.Select("FieldName='ItemNCodeName'")[0]["PromptBizObjID"] = Convert.ToInt64(20014);
                datasource.Select("FieldName='ItemNCodeID'")[0]["PromptBizObjID"] = Convert.ToInt64(20014);
                // AcceptChanges commits the edited values so the three rows are no longer marked
                // as modified.
                datasource.AcceptChanges();
			}
		}
		
	}
}
