/*
 * Turns per-colour stock rows into a pivot grid for a query page, with one output row per item and
 * rounded ItemAttrib1 value, and four columns for each colour. The caller supplies the stock rows
 * through DVDataSource and DisplayZeroStock. OnPerformQuery clears the cached colour list and
 * gives the base query a criterion that is false for every row. OnHandleQueryResult then filters
 * the supplied rows, adds the colour columns to the result schema and fills a clone of that
 * schema. OnGetResultConfigData adds or adjusts grid field settings for the same four column
 * families, using the colour list that MakeSPFunction fetches once and caches until the next
 * OnPerformQuery, while MakeListPageBySPParmTable packs the page's filter values into a one-row
 * parameter table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.IM.Presentation
{
    public partial class IMStockBillManagerMeterialTwain_Query : PresentationQueryPerm
    {
        public IMStockBillManagerMeterialTwain_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Cached colour list from MakeSPFunction; OnPerformQuery resets it to null so the next
        /// MakeSPFunction call runs the procedure again.
        /// </summary>
        private DataView dvPDtSNCode;
        /// <summary>
        /// Stock rows the result grid is built from; OnHandleQueryResult reads it without a null
        /// check, so it must be assigned through DVDataSource before a result is handled.
        /// </summary>
        private DataView dvDataSource;
        private bool displayZeroStock;

        /// <summary>
        /// Write-only; the view's RowFilter is overwritten on every result, so any filter the
        /// caller set on it is lost.
        /// </summary>
        public DataView DVDataSource
        {
            set { dvDataSource = value; }
        }

        public bool DisplayZeroStock
        {
            set { displayZeroStock = value; }
        }

        /// <summary>
        /// Resetting the cache here makes OnGetResultConfigData fetch a fresh colour list after the
        /// next query.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            dvPDtSNCode = null;
            // This comparison is false for every row; the grid's rows are rebuilt from
            // dvDataSource in OnHandleQueryResult, and only the schema of the query result is
            // used.
            e.FieldsCriteria = "1<>1";

            base.OnPerformQuery(e);
        }

        /// <summary>
        /// Rebuilds the result: filters dvDataSource, gathers distinct items and colours, adds four
        /// columns per colour to the result schema, then merges rows that share an item and rounded
        /// ItemAttrib1 into one output row.
        /// </summary>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);
            DataView dvResultData = args.ResultData;
            DataView dvSPOutData = args.SPOutData;
            int toPageIndex = args.ToPageIndex;
            int totalPageCount = args.PageTotalCount;
            List<DataColumn> lstAddColumns = args.AggregateAddColumns;
            // Reset on every call so the colour columns reflect only the rows of this result.
            LstColorColumn = new List<string>();
            Dictionary<string, List<DataRow>> dicRowsGroup = new Dictionary<string, List<DataRow>>();

            // When true, a row is hidden only if both balances are zero; when false, any earlier
            // filter is cleared.
            if (displayZeroStock)
            {
                dvDataSource.RowFilter = "PureQtyBal<>0 or SndPureQtyBal<>0";
            }
            else
            {
                dvDataSource.RowFilter = "";
            }

            // Each recognised status value replaces the filter set above instead of combining with
            // it; any other value leaves the zero-stock filter in place.
            string inTransitValue = StockStatusFilter;
            if (inTransitValue == "0")
            {
                // "0" keeps rows whose low limits are both set and whose two balances are both
                // below them.
                dvDataSource.RowFilter = "LowStorage<>0 and SndLowStorage<>0 and PureQtyBal<LowStorage and SndPureQtyBal<SndLowStorage";
            }
            else if (inTransitValue == "1")
            {
                dvDataSource.RowFilter = "SaftyStorage<>0 and SndSaftyStorage<>0 and PureQtyBal<SaftyStorage and SndPureQtyBal<SndSaftyStorage";
            }
            else if (inTransitValue == "2")
            {
                // "2" keeps rows strictly between the low and safety limits on both balances, with
                // all four limits nonzero.
                dvDataSource.RowFilter = "LowStorage<>0 and SndLowStorage<>0 and SaftyStorage<>0 and SndSaftyStorage<>0 and PureQtyBal>LowStorage and SndPureQtyBal>SndLowStorage and PureQtyBal<SaftyStorage and SndPureQtyBal<SndSaftyStorage";
            }
            else if (inTransitValue == "3")
            {
                // "3" keeps rows above both nonzero high limits; "4" below keeps rows with
                // positive in-transit quantities on both measures.
                dvDataSource.RowFilter = "HightStorage<>0 and SndHightStorage<>0 and PureQtyBal>HightStorage and SndPureQtyBal>SndHightStorage";
            }
            else if (inTransitValue == "4")
            {
                dvDataSource.RowFilter = "InTransitQty>0 and SndInTransitQty>0";
            }

            // ToTable copies only the rows that pass the current RowFilter.
            DataTable dtStock = dvDataSource.ToTable();
            List<string> LstItemNCodeIDStr = new List<string>();
            // Comma-joined distinct ids in first-seen order, e.g. rows with ids 15, 22, 15 give
            // "15,22".
            string str1 = "";
            foreach (DataRow drStock in dtStock.Rows)
            {
                string itemNCodeIDStr = drStock["ItemNCodeID"].ToString();
                if (!LstItemNCodeIDStr.Contains(itemNCodeIDStr))
                {
                    LstItemNCodeIDStr.Add(itemNCodeIDStr);
                    if (str1 != "")
                    {
                        str1 += ",";
                    }
                    str1 += itemNCodeIDStr;
                }
                // Trailing blanks are trimmed, so "Red  " and "Red" become one colour; an empty
                // value also counts as a colour.
                string strStockColor = drStock["ItemAttrib4"].ToString().TrimEnd();
                if (!LstColorColumn.Contains(strStockColor))
                {
                    LstColorColumn.Add(strStockColor);
                }
            }

            // Every row adds a colour, so this branch runs only when no stock rows passed the
            // filter, and str1 is then empty.
            if (LstColorColumn.Count == 0)
            {
                foreach (DataRowView drvColor in MakeSPFunctionView(str1))
                {
                    LstColorColumn.Add(drvColor["NCodeName"].ToString().TrimEnd());
                }
            }

            if (lstAddColumns == null)
            {
                lstAddColumns = new List<DataColumn>();
            }

            // For a colour "Red" this yields Color(支)_Red (int), Color(KG)_Red (decimal),
            // StockStatus_Red (int) and InTransit_Red (int).
            if (LstColorColumn != null && LstColorColumn.Count > 0)
            {
                DataColumnCollection resultColumns = dvResultData.Table.Columns;
                foreach (string dwrs in LstColorColumn)
                {
                    string columnName = "Color(支)_" + dwrs;
                    // Reusing a column that is already there avoids the DuplicateNameException
                    // that Columns.Add throws for a repeated name.
                    if (resultColumns.Contains(columnName))
                        lstAddColumns.Add(resultColumns[columnName]);
                    else
                        lstAddColumns.Add(resultColumns.Add(columnName, typeof(int)));

                    columnName = "Color(KG)_" + dwrs;
                    if (resultColumns.Contains(columnName))
                        lstAddColumns.Add(resultColumns[columnName]);
                    else
                        lstAddColumns.Add(resultColumns.Add(columnName, typeof(decimal)));

                    columnName = "StockStatus_" + dwrs;
                    if (resultColumns.Contains(columnName))
                        lstAddColumns.Add(resultColumns[columnName]);
                    else
                        lstAddColumns.Add(resultColumns.Add(columnName, typeof(int)));

                    columnName = "InTransit_" + dwrs;
                    if (resultColumns.Contains(columnName))
                        lstAddColumns.Add(resultColumns[columnName]);
                    else
                        lstAddColumns.Add(resultColumns.Add(columnName, typeof(int)));
                }
            }

            // Groups rows by id plus ItemAttrib1 rounded to an integer: id 15 with 2.6 gives key
            // "15,3", and 3.4 also gives "15,3", so both merge; a null or empty ItemAttrib1 gives
            // "15,0".
            foreach (DataRow drSPOMoveRow in dtStock.Rows)
            {
                long itemNCodeId = Convert.ToInt64(drSPOMoveRow["ItemNCodeID"]);
                string strAttrib1 = (drSPOMoveRow["ItemAttrib1"] != DBNull.Value && drSPOMoveRow["ItemAttrib1"].ToString() != "" ? Convert.ToDecimal(drSPOMoveRow["ItemAttrib1"]).ToString("0") : "0");
                string dickey = itemNCodeId + "," + strAttrib1;
                if (!dicRowsGroup.ContainsKey(dickey))
                {
                    dicRowsGroup.Add(dickey, new List<DataRow>());
                }
                dicRowsGroup[dickey].Add(drSPOMoveRow);
            }

            // Cloned after the colour columns were added, so dtOrg has them; the rows of the query
            // result are not copied.
            DataTable dtOrg = dvResultData.Table.Clone();

            foreach (var detailValue in dicRowsGroup)
            {
                // An exception on any row ends that group silently; a row already added for the
                // group stays with the cells filled so far, and the next group continues.
                try
                {
                    for (int i = 0; i < detailValue.Value.Count; i++)
                    {
                        DataRow drUpdate = detailValue.Value[i];
                        long itemNCodeId = Convert.ToInt64(drUpdate["ItemNCodeID"]);
                        string strColor = drUpdate["ItemAttrib4"].ToString().TrimEnd();
                        // Convert.ToDecimal throws on DBNull here, which lands in the empty catch.
                        decimal PureQtyBal = Convert.ToDecimal(drUpdate["PureQtyBal"]);
                        decimal SndPureQtyBal = Convert.ToDecimal(drUpdate["SndPureQtyBal"]);
                        bool IsInTransit = drUpdate["IsExistsInTransit"] != DBNull.Value && Convert.ToBoolean(drUpdate["IsExistsInTransit"]);
                        bool IsLessLowStorage = drUpdate["LessLowStorage"] != DBNull.Value && Convert.ToBoolean(drUpdate["LessLowStorage"]);
                        bool IsSuperaHightStorage = drUpdate["SuperaHightStorage"] != DBNull.Value && Convert.ToBoolean(drUpdate["SuperaHightStorage"]);
                        bool IsLessSaftyStotage = drUpdate["LessSaftyStorage"] != DBNull.Value && Convert.ToBoolean(drUpdate["LessSaftyStorage"]);
                        // Checks run in order low, safety, high, so a row both below low and below
                        // safety gets 1; a row with no flag set gets 0.
                        int storageStatus = (IsLessLowStorage) ? 1 :
                                                ((IsLessSaftyStotage) ? 2 :
                                                    ((IsSuperaHightStorage) ? 3 : 0)
                                            );
                        int isInTransit = (IsInTransit) ? 1 : 0;

                        // The first row of a group creates its output row; later rows update the
                        // last row of dtOrg, which is this group's row because each group appends
                        // at most one row before the next begins.
                        if (i == 0)
                        {
                            DataRow dr = dtOrg.NewRow();
                            dr["ItemNCodeID"] = itemNCodeId;
                            dr["MeterialSeriesNCodeName"] = drUpdate["MeterialSeriesNCodeName"];
                            dr["ItemNCodeName"] = drUpdate["ItemNCodeName"];
                            dr["ItemNCode"] = drUpdate["ItemNCode"];
                            dr["ItemAttrib1"] = drUpdate["ItemAttrib1"];
                            dr["WallThickness"] = drUpdate["WallThickness"];
                            // SndPureQtyBal is rounded to text, e.g. 12.5 becomes "13", and the
                            // DataRow converts it into the int column.
                            dr["Color(支)_" + strColor] = SndPureQtyBal.ToString("0");
                            dr["Color(KG)_" + strColor] = PureQtyBal;
                            dr["StockStatus_" + strColor] = storageStatus;
                            dr["InTransit_" + strColor] = isInTransit;
                            dtOrg.Rows.Add(dr);
                        }
                        else
                        {
                            // A later row with the same colour overwrites that colour's cells, so
                            // the last row wins and values are not summed; the descriptive fields
                            // are also overwritten by each later row.
                            DataRow drUpdatetarget = dtOrg.Rows[dtOrg.Rows.Count - 1];
                            drUpdatetarget["ItemNCodeID"] = itemNCodeId;
                            drUpdatetarget["MeterialSeriesNCodeName"] = drUpdate["MeterialSeriesNCodeName"];
                            drUpdatetarget["ItemNCodeName"] = drUpdate["ItemNCodeName"];
                            drUpdatetarget["ItemNCode"] = drUpdate["ItemNCode"];
                            drUpdatetarget["ItemAttrib1"] = drUpdate["ItemAttrib1"];
                            drUpdatetarget["WallThickness"] = drUpdate["WallThickness"];
                            drUpdatetarget["Color(支)_" + strColor] = SndPureQtyBal.ToString("0");
                            drUpdatetarget["Color(KG)_" + strColor] = PureQtyBal;
                            drUpdatetarget["StockStatus_" + strColor] = storageStatus;
                            drUpdatetarget["InTransit_" + strColor] = isInTransit;
                        }
                    }
                }
                catch
                {
                }
            }

            // The rebuilt table replaces the query result; the other arguments are written back
            // unchanged.
            dvResultData = dtOrg.DefaultView;
            args.ResultData = dvResultData;
            args.SPOutData = dvSPOutData;
            args.ToPageIndex = toPageIndex;
            args.PageTotalCount = totalPageCount;
        }

        /// <summary>
        /// Adds or updates grid config rows for the four colour column families, taking colour
        /// names from MakeSPFunction.
        /// </summary>
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            DataView dvColor = MakeSPFunction();
            if (dvColor.Count <= 0)
                return;

            // Only the first colour is probed: if its field is missing, rows are added for every
            // colour, otherwise existing rows for all colours are updated.
            DataRowView drvColor = dvColor[0];
            string name = drvColor["NCodeName"].ToString().TrimEnd();
            string fieldName = "Color(支)_" + name;
            DataTable dtConfigData = args.ResultConfigData;
            DataRow drConfig = null;

            //处理具体的字段显示、隐藏、只读等 Start..................................
            DataRow[] drItemNCodeID = dtConfigData.Select("FieldName='" + fieldName + "'");
            if (drItemNCodeID.Length == 0)
            {
                int showSeq = 0;
                // Reads the first row of the sorted view, so at least one config row with
                // Visible<>0 must exist; e.g. a highest visible ShowSeq of 40 with three colours
                // numbers the new rows 41, 42 and 43.
                using (DataView dvShowSeq = new DataView(dtConfigData))
                {
                    dvShowSeq.RowFilter = "Visible<>0";
                    dvShowSeq.Sort = "ShowSeq desc";
                    showSeq = Convert.ToInt32(dvShowSeq[0]["ShowSeq"]);
                }
                for (int nw = 0; nw < dvColor.Count; nw++)
                {
                    drvColor = dvColor[nw];
                    name = drvColor["NCodeName"].ToString().TrimEnd();
                    fieldName = "Color(支)_" + name;
                    showSeq++;
                    drConfig = dtConfigData.NewRow();
                    drConfig["FieldName"] = fieldName;
                    drConfig["FieldCaption"] = name + "(支)";
                    drConfig["ShowSeq"] = showSeq;
                    // New count columns start with Visible 0 while Visibility is 1.
                    drConfig["Visible"] = 0;
                    drConfig["Visibility"] = 1;
                    drConfig["DataType"] = "t_ID";
                    drConfig["ColumnNeedSum"] = 1;
                    drConfig["Frozen"] = 0;
                    drConfig["CanBeEmpty"] = 1;
                    drConfig["ReadOnly"] = 1;
                    drConfig["ReadOnly_VersionDone"] = 1;
                    drConfig["ReadOnly_Approved"] = 1;
                    drConfig["ReadOnly_Completed"] = 1;
                    drConfig["ReadOnly_Canceled"] = 1;
                    drConfig["TextBoxReadOnly"] = 1;
                    drConfig["IsAlternatingColumn"] = 0;
                    drConfig["AlternatingSameHide"] = 0;
                    drConfig["PrintDisplay"] = 0;
                    drConfig["IsTotalTextField"] = 0;
                    drConfig["IsGroupField"] = 0;
                    drConfig["HasPrompt"] = 0;
                    drConfig["Width"] = 60;
                    dtConfigData.Rows.Add(drConfig);
                }
            }
            else
            {
                // This return leaves the whole method, so the KG, status and in-transit families
                // are not processed once a typed count field exists.
                if (drItemNCodeID[0]["DataType"].ToString().TrimEnd() != "")
                    return;
                // Inside this loop, fieldName and name are updated per row, so each pass
                // updates that colour's field.
                using (DataView dvRows = new DataView(dvColor.Table))
                {
                    foreach (DataRowView drv in dvRows)
                    {
                        name = drv["NCodeName"].ToString().TrimEnd();
                        fieldName = "Color(支)_" + name;
                        DataRow[] drFound = dtConfigData.Select("FieldName='" + fieldName + "'");
                        if (drFound.Length == 0)
                            continue;
                        drFound[0]["FieldCaption"] = name + "(支)";
                        drFound[0]["DataType"] = "t_ID";
                    }
                }
            }

            // drvColor holds whatever the previous block left: the last colour after the add loop,
            // otherwise the first colour, so the probe below may use either name.
            name = drvColor["NCodeName"].ToString().TrimEnd();
            fieldName = "Color(KG)_" + name;
            drItemNCodeID = dtConfigData.Select("FieldName='" + fieldName + "'");
            if (drItemNCodeID.Length == 0)
            {
                // The count rows just added have Visible 0 and are filtered out here, so with a
                // highest visible ShowSeq of 40 the KG rows again get 41, 42 and 43.
                int showSeq = 0;
                using (DataView dvShowSeq = new DataView(dtConfigData))
                {
                    dvShowSeq.RowFilter = "Visible<>0";
                    dvShowSeq.Sort = "ShowSeq desc";
                    showSeq = Convert.ToInt32(dvShowSeq[0]["ShowSeq"]);
                }
                for (int nw = 0; nw < dvColor.Count; nw++)
                {
                    drvColor = dvColor[nw];
                    name = drvColor["NCodeName"].ToString().TrimEnd();
                    fieldName = "Color(KG)_" + name;
                    showSeq++;
                    drConfig = dtConfigData.NewRow();
                    drConfig["FieldName"] = fieldName;
                    drConfig["FieldCaption"] = name + "(KG)";
                    drConfig["ShowSeq"] = showSeq;
                    drConfig["Visible"] = 0;
                    drConfig["Visibility"] = 1;
                    drConfig["DataType"] = "t_nDesc";
                    drConfig["ColumnNeedSum"] = 1;
                    drConfig["Frozen"] = 0;
                    drConfig["CanBeEmpty"] = 1;
                    drConfig["ReadOnly"] = 1;
                    drConfig["ReadOnly_VersionDone"] = 1;
                    drConfig["ReadOnly_Approved"] = 1;
                    drConfig["ReadOnly_Completed"] = 1;
                    drConfig["ReadOnly_Canceled"] = 1;
                    drConfig["TextBoxReadOnly"] = 1;
                    drConfig["IsAlternatingColumn"] = 0;
                    drConfig["AlternatingSameHide"] = 0;
                    drConfig["PrintDisplay"] = 0;
                    drConfig["IsTotalTextField"] = 0;
                    drConfig["IsGroupField"] = 0;
                    drConfig["HasPrompt"] = 0;
                    drConfig["Width"] = 60;
                    dtConfigData.Rows.Add(drConfig);
                }
            }
            else
            {
                // Also returns from the whole method, skipping the status and in-transit families.
                if (drItemNCodeID[0]["DataType"].ToString().TrimEnd() != "")
                    return;
                using (DataView dvRows = new DataView(dvColor.Table))
                {
                    foreach (DataRowView drv in dvRows)
                    {
                        name = drv["NCodeName"].ToString().TrimEnd();
                        fieldName = "Color(KG)_" + name;
                        DataRow[] drFound = dtConfigData.Select("FieldName='" + fieldName + "'");
                        if (drFound.Length == 0)
                            continue;
                        drFound[0]["FieldCaption"] = name + "(KG)";
                        drFound[0]["DataType"] = "t_nDesc";
                    }
                }
            }

            name = drvColor["NCodeName"].ToString().TrimEnd();
            fieldName = "StockStatus_" + name;
            drItemNCodeID = dtConfigData.Select("FieldName = '" + fieldName + "'");
            // Status columns are added hidden, with Visibility 0, and with no caption or ShowSeq.
            if (drItemNCodeID.Length == 0)
            {
                for (int nw = 0; nw < dvColor.Count; nw++)
                {
                    drvColor = dvColor[nw];
                    name = drvColor["NCodeName"].ToString().TrimEnd();
                    fieldName = "StockStatus_" + name;
                    drConfig = dtConfigData.NewRow();
                    drConfig["FieldName"] = fieldName;
                    drConfig["Visible"] = 0;
                    drConfig["Visibility"] = 0;
                    drConfig["DataType"] = "t_ID";
                    drConfig["ColumnNeedSum"] = 0;
                    drConfig["Frozen"] = 0;
                    drConfig["CanBeEmpty"] = 1;
                    drConfig["ReadOnly"] = 1;
                    drConfig["ReadOnly_VersionDone"] = 1;
                    drConfig["ReadOnly_Approved"] = 1;
                    drConfig["ReadOnly_Completed"] = 1;
                    drConfig["ReadOnly_Canceled"] = 1;
                    drConfig["TextBoxReadOnly"] = 1;
                    drConfig["IsAlternatingColumn"] = 0;
                    drConfig["AlternatingSameHide"] = 0;
                    drConfig["PrintDisplay"] = 0;
                    drConfig["IsTotalTextField"] = 0;
                    drConfig["IsGroupField"] = 0;
                    drConfig["HasPrompt"] = 0;
                    drConfig["Width"] = 60;
                    dtConfigData.Rows.Add(drConfig);
                }
            }
            else
            {
                // These flags are set on the probed row even when the DataType check below returns
                // early.
                drItemNCodeID[0]["Visible"] = 0;
                drItemNCodeID[0]["Visibility"] = 0;
                if (drItemNCodeID[0]["DataType"].ToString().TrimEnd() != "")
                    return;
                using (DataView dvRows = new DataView(dvColor.Table))
                {
                    foreach (DataRowView drv in dvRows)
                    {
                        name = drv["NCodeName"].ToString().TrimEnd();
                        fieldName = "StockStatus_" + name;
                        DataRow[] drFound = dtConfigData.Select("FieldName='" + fieldName + "'");
                        if (drFound.Length == 0)
                            continue;
                        drFound[0]["Visible"] = 0;
                        drFound[0]["DataType"] = "t_ID";
                    }
                }
            }

            name = drvColor["NCodeName"].ToString().TrimEnd();
            fieldName = "InTransit_" + name;
            drItemNCodeID = dtConfigData.Select("FieldName = '" + fieldName + "'");
            if (drItemNCodeID.Length == 0)
            {
                for (int nw = 0; nw < dvColor.Count; nw++)
                {
                    drvColor = dvColor[nw];
                    name = drvColor["NCodeName"].ToString().TrimEnd();
                    fieldName = "InTransit_" + name;
                    drConfig = dtConfigData.NewRow();
                    drConfig["FieldName"] = fieldName;
                    drConfig["Visible"] = 0;
                    drConfig["Visibility"] = 0;
                    drConfig["DataType"] = "t_ID";
                    drConfig["ColumnNeedSum"] = 0;
                    drConfig["Frozen"] = 0;
                    drConfig["CanBeEmpty"] = 1;
                    drConfig["ReadOnly"] = 1;
                    drConfig["ReadOnly_VersionDone"] = 1;
                    drConfig["ReadOnly_Approved"] = 1;
                    drConfig["ReadOnly_Completed"] = 1;
                    drConfig["ReadOnly_Canceled"] = 1;
                    drConfig["TextBoxReadOnly"] = 1;
                    drConfig["IsAlternatingColumn"] = 0;
                    drConfig["AlternatingSameHide"] = 0;
                    drConfig["PrintDisplay"] = 0;
                    drConfig["IsTotalTextField"] = 0;
                    drConfig["IsGroupField"] = 0;
                    drConfig["HasPrompt"] = 0;
                    drConfig["Width"] = 60;
                    dtConfigData.Rows.Add(drConfig);
                }
            }
            else
            {
                // Writing Forbidden requires the config table to have that column.
                drItemNCodeID[0]["Visible"] = 0;
                drItemNCodeID[0]["Forbidden"] = 1;
                if (drItemNCodeID[0]["DataType"].ToString().TrimEnd() != "")
                    return;
                using (DataView dvRows = new DataView(dvColor.Table))
                {
                    foreach (DataRowView drv in dvRows)
                    {
                        name = drv["NCodeName"].ToString().TrimEnd();
                        fieldName = "InTransit_" + name;
                        DataRow[] drFound = dtConfigData.Select("FieldName='" + fieldName + "'");
                        if (drFound.Length == 0)
                            continue;
                        drFound[0]["Visible"] = 0;
                        drFound[0]["DataType"] = "t_ID";
                    }
                }
            }
            //处理具体的字段显示、隐藏、只读等 End  ............................................
        }

        /// <summary>
        /// Builds the one-row parameter table for the list query; ItemType is always 1 and the
        /// other values come from the page's filter members.
        /// </summary>
        protected override DataTable MakeListPageBySPParmTable()
        {
            DataTable dtSPParameter = new DataTable("OUT");
            dtSPParameter.Columns.Add("ItemType", typeof(byte));
            dtSPParameter.Columns.Add("ItemNCodeNameFilter", typeof(string));
            dtSPParameter.Columns.Add("ItemNCodeFilter", typeof(string));
            dtSPParameter.Columns.Add("ItemAttrib1Filter", typeof(decimal));
            dtSPParameter.Columns.Add("ItemAttrib2Filter", typeof(decimal));
            dtSPParameter.Columns.Add("ItemAttrib3Filter", typeof(decimal));
            dtSPParameter.Columns.Add("ItemAttrib4Filter", typeof(string));
            dtSPParameter.Columns.Add("ItemAttrib6Filter", typeof(string));
            dtSPParameter.Columns.Add("ItemModelFilter", typeof(string));

            dtSPParameter.Columns.Add("MeterialSeriesNCodeNameFilter", typeof(string));
            dtSPParameter.Columns.Add("StockStatusFilter", typeof(string));
            


            DataRow SPParametersrow = dtSPParameter.NewRow();

            SPParametersrow["ItemType"] = 1;
            SPParametersrow["ItemNCodeNameFilter"] = ItemNCodeNameFilter;
            SPParametersrow["ItemNCodeFilter"] = ItemNCodeFilter;
            // An empty text sends 0; any other text goes through Convert.ToDecimal, which throws
            // FormatException for non-numeric input.
            SPParametersrow["ItemAttrib1Filter"] = ItemAttrib1Filter == "" ? 0 : Convert.ToDecimal(ItemAttrib1Filter);
            SPParametersrow["ItemAttrib2Filter"] = ItemAttrib2Filter == "" ? 0 : Convert.ToDecimal(ItemAttrib2Filter);
            SPParametersrow["ItemAttrib3Filter"] = ItemAttrib3Filter == "" ? 0 : Convert.ToDecimal(ItemAttrib3Filter);
            SPParametersrow["ItemAttrib4Filter"] = ItemAttrib4Filter;
            SPParametersrow["ItemAttrib6Filter"] = ItemAttrib6Filter;
            SPParametersrow["ItemModelFilter"] = ItemModelFilter;
            SPParametersrow["MeterialSeriesNCodeNameFilter"] = MeterialSeriesNCodeNameFilter;
            SPParametersrow["StockStatusFilter"] = StockStatusFilter;
           
            dtSPParameter.Rows.Add(SPParametersrow);
            // AcceptChanges marks the row Unchanged before the table is handed back.
            dtSPParameter.AcceptChanges();
            return dtSPParameter;
        }
        /// <summary>
        /// Runs procedure 1014501 at most once between resets and returns the cached view, which
        /// has an NCodeName column read by both callers.
        /// </summary>
        private DataView MakeSPFunction()
        {
            if (dvPDtSNCode == null)
            {
                DataTable dtSPParameter = new DataTable();
                // The parameter table has no columns; it carries a single empty row.
                DataRow SPParametersrow = dtSPParameter.NewRow();
                dtSPParameter.Rows.Add(SPParametersrow);
                DataView tempdv = null;
                DataSet dsPDtSNCode = null;

                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1014501, dtSPParameter, ref tempdv, ref dsPDtSNCode);
                dvPDtSNCode = tempdv;
            }
            return dvPDtSNCode;
        }

        /// <summary>
        /// Runs procedure 1014502 with the comma-joined item ids on every call; unlike
        /// MakeSPFunction, its result is not cached.
        /// </summary>
        private DataView MakeSPFunctionView(string itemNCodeIDStr)
        {
            DataTable dtSPParameter = new DataTable();
            dtSPParameter.Columns.Add("ItemNCodeIDStr", typeof(string));
            DataRow SPParametersrow = dtSPParameter.NewRow();
            DataView tempdv = null;
            DataSet ds = null;

            SPParametersrow["ItemNCodeIDStr"] = itemNCodeIDStr;

            dtSPParameter.Rows.Add(SPParametersrow);


            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1014502, dtSPParameter, ref tempdv, ref ds);
            return tempdv;
        }


    }
}
