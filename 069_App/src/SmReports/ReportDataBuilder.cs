/*
 * Builds the data for a printed report of sales order sub-material details. It starts from the
 * first table of the report arguments' data set, which holds invoice detail rows. It drops detail
 * rows that have no InvoiceDetailID, adds computed columns, and collects the distinct BOM header
 * IDs and the invoice detail IDs. It then queries the BOM rows, glass settings and fan details for
 * those IDs, and registers the results both as report data sources and as tables in the data set.
 * BOM rows are split into up to five parts, and worker threads copy the detail header values into
 * each part; the parts are then merged back with a per-header child index. The small internal
 * static helpers cast plain object arguments to framework types, so a wrongly typed argument fails
 * at the cast.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.SM_Rpt.FRReportPrepare;
using ZalveZa.SM_Rpt.Function;
using Reporting2;

namespace SmReports
{
    ///<summary>
    ///销售订单子物料明细套打
    ///</summary>
    internal partial class ReportDataBuilder
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void RegisterInstance(object instance) { }
        /// <summary>
        /// Entry point for one report request; e is cast to RequestReportArgs by every args helper
        /// below. The order of steps matters: detail rows must be cleaned and their ID lists built
        /// before the BOM, glass and fan queries use them. BuildDataSource runs before the extra
        /// tables are added to the data set.
        /// </summary>
        public static void BuildReport(object e)
        {
            // The flag is set before any query, so it is already true even if the method later
            // throws because the user declined the preview.
            SetHandled(e, true);
            GetPageTitle(e);
            BuildParameters(e);

            // Only the first table is used; the DataTableCollection indexer throws if the data set
            // has no tables.
            DataTable data69110 = (DataTable)GetTableAt(GetTables(GetDataSource(e)), 0);
            // Select returns a separate array of rows, so rows can be removed from the table in
            // the loop below without breaking an enumeration over the table's own Rows collection.
            DataRow[] drs = (DataRow[])SelectRows(data69110, "InvoiceDetailID is null");
            for (int i = 0; i < drs.Length; i++)
            {
                RemoveRow(GetRows(data69110), drs[i]);
            }

            // The confirm is shown only when no rows remain after the removal, with the second
            // button as default. Declining throws an exception with an empty message, so nothing
            // after this point runs.
            if (GetCount(GetRows(data69110)) == 0
                && DialogResult.No == ConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2))
            {
                throw new Exception("");
            }

            // Each computed column is added only when it is absent, because
            // DataColumnCollection.Add throws on a duplicate name when the data set already
            // carries it.
            if (!ColumnExists(GetColumns(data69110), "WPTotalActivityArea"))
            {
                AddColumn(GetColumns(data69110), "WPTotalActivityArea", typeof(decimal));
            }

            if (!ColumnExists(GetColumns(data69110), "WPTotalFixArea"))
            {
                AddColumn(GetColumns(data69110), "WPTotalFixArea", typeof(decimal));
            }

            if (!ColumnExists(GetColumns(data69110), "WPTotalArea"))
            {
                AddColumn(GetColumns(data69110), "WPTotalArea", typeof(decimal));
            }

            // One ParmDescFunction instance is reused for the GlassStyleDescription lookup of
            // every detail row.
            ParmDescFunction pdf = new ParmDescFunction();
            if (!ColumnExists(GetColumns(data69110), "GlassStyleDescription"))
            {
                AddColumn(GetColumns(data69110), "GlassStyleDescription", typeof(string));
            }

            if (!ColumnExists(GetColumns(data69110), "InvoiceDetailWPDoorInfoID"))
            {
                AddColumn(GetColumns(data69110), "InvoiceDetailWPDoorInfoID", typeof(long));
            }

            // BOMDoor gathers distinct BOM header IDs as a comma-separated list, later placed
            // inside a SQL IN clause. BOMDI gathers invoice detail IDs the same way but without
            // removing duplicates.
            string BOMDoor = "";
            string BOMDI = "";
            // Maps a door info ID to its WindowParmInfo text. Only the first text seen for each ID
            // is kept, and the whole map is passed to GetWPFanSize after the loop.
            Dictionary<long, string> windowInfoMapping = new Dictionary<long, string>();
            DataView vBOMDoorParm = (DataView)GetBomDoorParm();
            // Only the first row left by this filter is read inside the loop, and its ColumnName
            // names the detail column that holds the glass style code.
            SetRowFilter(vBOMDoorParm, "ParmCodeContent = 15");
            foreach (DataRow drDetail in (DataRowCollection)GetRows(data69110))
            {
                // The trimmed description is written back into the detail table, which later
                // becomes part of the report data.
                SetRowValue(drDetail, "DetailDescription", TrimValue(GetRowValue(drDetail, "DetailDescription").ToString()));
                // TrimEnd with an empty char array removes trailing white space only. A DBNull
                // value gives an empty string through ToString.
                string strBOMHeaderID = (string)TrimTrailing(GetRowValue(drDetail, "BOMHeaderID").ToString(), new char[0]);
                string strInvoiceDetailID = (string)TrimTrailing(GetRowValue(drDetail, "InvoiceDetailID").ToString(), new char[0]);
                TrimTrailing(GetRowValue(drDetail, "ItemNCodeID").ToString(), new char[0]);

                long lBOMHeaderID;
                // Only values that parse as long enter the list. Both sides are wrapped in commas
                // so that an ID is matched whole: with BOMDoor "112,5", the check ",112,5,"
                // contains ",12," is false, so 12 is still added.
                if (IsNotEqual(strBOMHeaderID, "")
                    && long.TryParse(strBOMHeaderID, out lBOMHeaderID)
                    && !ContainsText(string.Concat(",", BOMDoor, ","), string.Concat(",", strBOMHeaderID, ",")))
                {
                    if (IsNotEqual(BOMDoor, ""))
                    {
                        BOMDoor = (string)ConcatStrings(BOMDoor, ",");
                    }
                    BOMDoor = (string)ConcatStrings(BOMDoor, strBOMHeaderID);
                }

                long lInvoiceDetailID;
                // Every row with a numeric ID appends to BOMDI, so two rows with the same ID put
                // it in the IN list twice.
                if (IsNotEqual(strInvoiceDetailID, "") && long.TryParse(strInvoiceDetailID, out lInvoiceDetailID))
                {
                    if (IsNotEqual(BOMDI, ""))
                    {
                        BOMDI = (string)ConcatStrings(BOMDI, ",");
                    }
                    BOMDI = (string)ConcatStrings(BOMDI, strInvoiceDetailID);

                    int iCount = 0;
                    enDataProxyError enError = enDataProxyError.None;
                    string strMessage = "";
                    int iPageCount = 0;
                    // One query runs per detail row. The parsed long is what gets concatenated
                    // into the SQL. The row count, error code, message and page count come back
                    // through the ref arguments.
                    DataView vDoorInfo = WSSynCaller.DirectQuery((string)ConcatStrings("\r\nselect sdw.*\r\nfrom SMInvoiceDetailWPDoorInfo sdw\r\ninner join SMInvoiceDetail sd on \r\nsdw.InvoiceDetailWPDoorInfoID = sd.InvoiceDetailWPDoorInfoID\r\nwhere sd.InvoiceDetailID=", lInvoiceDetailID.ToString()), (string)null, ref iCount, ref enError, ref strMessage, ref iPageCount);
                    // Only the first returned row is used, and the door info ID is written to the
                    // detail row even when no window text is stored.
                    if (GetViewCount(vDoorInfo) > 0)
                    {
                        long lDoorInfoID = 0L;
                        // If the value does not parse, TryParse leaves lDoorInfoID at 0, and 0 is
                        // what gets written to the row.
                        long.TryParse(GetViewRowValue(GetViewRow(vDoorInfo, 0), "InvoiceDetailWPDoorInfoID").ToString(), out lDoorInfoID);
                        SetRowValue(drDetail, "InvoiceDetailWPDoorInfoID", lDoorInfoID);
                        // The map gets an entry only when the result has a WindowParmInfo column,
                        // the ID is positive, and the ID has not been seen before in this build.
                        if (ColumnExists(GetColumns(GetViewTable(vDoorInfo)), "WindowParmInfo")
                            && lDoorInfoID > 0L
                            && !windowInfoMapping.ContainsKey(lDoorInfoID))
                        {
                            windowInfoMapping.Add(lDoorInfoID, (string)TrimTrailing(GetViewRowValue(GetViewRow(vDoorInfo, 0), "WindowParmInfo").ToString(), new char[0]));
                        }
                    }
                }

                // These continue statements sit after the ID and door info steps, so those steps
                // run for every row even when no glass style description can be filled.
                if (GetViewCount(vBOMDoorParm) <= 0)
                {
                    continue;
                }

                // The parameter row names a detail column. If the detail table lacks that column,
                // GlassStyleDescription stays empty for the row.
                string strColumnName = (string)TrimTrailing(GetViewRowValue(GetViewRow(vBOMDoorParm, 0), "ColumnName").ToString(), new char[0]);
                if (!ColumnExists(GetColumns(data69110), strColumnName))
                {
                    continue;
                }

                string strParmCode = (string)TrimTrailing(GetRowValue(drDetail, strColumnName).ToString(), new char[0]);
                // The description is looked up through pdf, using the fixed class ID and the code
                // read from the named column.
                SetRowValue(drDetail, "GlassStyleDescription", (string)GetParmDescription7(pdf, 2017, strParmCode));
            }

            DataView data55300 = null;
            DataTable dtBOM = null;
            // "0" keeps the IN list non-empty, so the BOM filter stays valid SQL when no detail
            // row had a numeric header ID.
            if (IsBlank(BOMDoor))
            {
                BOMDoor = "0";
            }

            data55300 = (DataView)GetBomHeaderViewFor(BOMDoor);
            SetSort(data55300, "BOMDoorFormulaType asc");
            if (data55300 != null)
            {
                dtBOM = (DataTable)GetViewTable(data55300);
                // Simulated rows are filled in only when the query returned nothing, no template
                // config is present, and the business object ID equals the fixed value.
                if (GetCount(GetRows(dtBOM)) == 0 && GetTemplateConfig(e) == null && GetBizObjId(e) == 99999)
                {
                    SimulatedDataFiller.FillFromSimulation(2, ref dtBOM);
                }

                // Every detail column missing from the BOM table is added with the same type.
                // ApplyHeaderValues copies only columns present in both tables, so this step
                // decides which header values reach the BOM rows.
                foreach (DataColumn dcDetail in (DataColumnCollection)GetColumns(data69110))
                {
                    if (ColumnExists(GetColumns(dtBOM), GetColumnName(dcDetail)))
                    {
                        continue;
                    }
                    AddColumn(GetColumns(dtBOM), GetColumnName(dcDetail), GetColumnType(dcDetail));
                }

                if (!ColumnExists(GetColumns(dtBOM), "ChildItemDescription"))
                {
                    AddColumn(GetColumns(dtBOM), "ChildItemDescription", typeof(string));
                }

                if (!ColumnExists(GetColumns(dtBOM), "ChildItemIndex"))
                {
                    // ChildItemIndex stays empty until the merge loop below numbers the rows.
                    AddColumn(GetColumns(dtBOM), "ChildItemIndex", typeof(int));
                }

                // Maps a BOM header ID to the first detail row that has it, and later detail rows
                // with the same ID are ignored. Rows with an empty header ID share the key "",
                // which ApplyHeaderValues never looks up.
                Dictionary<string, DataRow> infoHeaderMapping = new Dictionary<string, DataRow>();
                foreach (DataRow drDetail in (DataRowCollection)GetRows(data69110))
                {
                    string strBOMHeaderID = (string)TrimTrailing(GetRowValue(drDetail, "BOMHeaderID").ToString(), new char[0]);
                    if (infoHeaderMapping.ContainsKey(strBOMHeaderID))
                    {
                        continue;
                    }
                    infoHeaderMapping.Add(strBOMHeaderID, drDetail);
                }

                // Clone copies only the schema, so each part starts empty but has every column
                // added above.
                DataTable data10121 = (DataTable)CloneTable(dtBOM);
                DataTable data10122 = (DataTable)CloneTable(dtBOM);
                DataTable data10123 = (DataTable)CloneTable(dtBOM);
                DataTable data10124 = (DataTable)CloneTable(dtBOM);
                DataTable data10125 = (DataTable)CloneTable(dtBOM);
                // Each part gets ceil(n/5) rows. For example, 12 BOM rows give 2.4, which rounds
                // up to 3: rows 1–3 go to part 1, 4–6 to part 2, 7–9 to part 3, 10–12 to part 4,
                // and part 5 stays empty. Because 5·ceil(n/5) ≥ n, every row lands in a part.
                int countForAdd = ToInt(CeilingDecimal(DivideDecimal(ToDecimal(GetCount(GetRows(dtBOM))), 5m)));
                int iRowsCount = 1;
                foreach (DataRow drBOM in (DataRowCollection)GetRows(dtBOM))
                {
                    if (iRowsCount <= countForAdd)
                    {
                        // ImportRow copies the row's values into the part. The rows in dtBOM are
                        // left untouched until the table is cleared after the joins.
                        ImportRow7(data10121, drBOM);
                    }
                    else if (iRowsCount <= countForAdd * 2)
                    {
                        ImportRow7(data10122, drBOM);
                    }
                    else if (iRowsCount <= countForAdd * 3)
                    {
                        ImportRow7(data10123, drBOM);
                    }
                    else if (iRowsCount <= countForAdd * 4)
                    {
                        ImportRow7(data10124, drBOM);
                    }
                    else if (iRowsCount <= countForAdd * 5)
                    {
                        ImportRow7(data10125, drBOM);
                    }
                    iRowsCount++;
                }

                Thread threadPart1 = null;
                Thread threadPart2 = null;
                Thread threadPart3 = null;
                Thread threadPart4 = null;
                Thread threadPart5 = null;
                // A thread is started only for a non-empty part. Each thread writes only to rows
                // of its own part table, while all threads read the same infoHeaderMapping, which
                // is not changed after it is built.
                if (GetCount(GetRows(data10121)) > 0)
                {
                    ThreadObject tobjPart1 = new ThreadObject(data10121, infoHeaderMapping);
                    threadPart1 = new Thread(new ParameterizedThreadStart(ApplyHeaderValues));
                    StartThread(threadPart1, tobjPart1);
                }

                if (GetCount(GetRows(data10122)) > 0)
                {
                    ThreadObject tobjPart2 = new ThreadObject(data10122, infoHeaderMapping);
                    threadPart2 = new Thread(new ParameterizedThreadStart(ApplyHeaderValues));
                    StartThread(threadPart2, tobjPart2);
                }

                if (GetCount(GetRows(data10123)) > 0)
                {
                    ThreadObject tobjPart3 = new ThreadObject(data10123, infoHeaderMapping);
                    threadPart3 = new Thread(new ParameterizedThreadStart(ApplyHeaderValues));
                    StartThread(threadPart3, tobjPart3);
                }

                if (GetCount(GetRows(data10124)) > 0)
                {
                    ThreadObject tobjPart4 = new ThreadObject(data10124, infoHeaderMapping);
                    threadPart4 = new Thread(new ParameterizedThreadStart(ApplyHeaderValues));
                    StartThread(threadPart4, tobjPart4);
                }

                if (GetCount(GetRows(data10125)) > 0)
                {
                    ThreadObject tobjPart5 = new ThreadObject(data10125, infoHeaderMapping);
                    threadPart5 = new Thread(new ParameterizedThreadStart(ApplyHeaderValues));
                    StartThread(threadPart5, tobjPart5);
                }

                // All started threads are joined before the merge, so every part has its header
                // values before the rows are copied back. Null checks skip parts that never got a
                // thread.
                if (threadPart1 != null)
                {
                    JoinThread(threadPart1);
                }

                if (threadPart2 != null)
                {
                    JoinThread(threadPart2);
                }

                if (threadPart3 != null)
                {
                    JoinThread(threadPart3);
                }

                if (threadPart4 != null)
                {
                    JoinThread(threadPart4);
                }

                if (threadPart5 != null)
                {
                    JoinThread(threadPart5);
                }

                // The view's table is dtBOM itself, so this clears the original rows. The parts
                // are then imported back in order 1 to 5, which keeps the original row order.
                ClearRows(GetRows(GetViewTable(data55300)));
                // Counts rows per BOM header ID so that ChildItemIndex runs 1, 2, 3 and so on
                // within each header. For example, header IDs A, A, B, A get 1, 2, 1, 3.
                Dictionary<string, int> dictBOM = new Dictionary<string, int>();
                foreach (DataTable dtPart in new DataTable[] { data10121, data10122, data10123, data10124, data10125 })
                {
                    foreach (DataRow drBOM in (DataRowCollection)GetRows(dtPart))
                    {
                        string strBOMHeaderID = (string)TrimTrailing(GetRowValue(drBOM, "BOMHeaderID").ToString(), new char[0]);
                        if (dictBOM.ContainsKey(strBOMHeaderID))
                        {
                            int iChildItemIndex = dictBOM[strBOMHeaderID] + 1;
                            dictBOM[strBOMHeaderID] = iChildItemIndex;
                            SetRowValue(drBOM, "ChildItemIndex", iChildItemIndex);
                        }
                        else
                        {
                            dictBOM.Add(strBOMHeaderID, 1);
                            SetRowValue(drBOM, "ChildItemIndex", 1);
                        }

                        ImportRow7(GetViewTable(data55300), drBOM);
                    }
                }

                // The sort is set again after the table was cleared and refilled.
                SetSort(data55300, "BOMDoorFormulaType asc");
            }

            //窗扇尺寸设置
            DataTable dtWPFanSize = ZalveZa.SM_Rpt.TSCommonData.GetWPFanSize(windowInfoMapping);
            // Same fallback as for BOMDoor: the IN clauses in the queries below need at least one
            // value.
            if (IsEqual(BOMDI, ""))
            {
                BOMDI = "0";
            }

            //窗型信息
            DataView vWinFixedPriceTable = (DataView)ExecuteView(1026200, ConcatThree("InvoiceDetailID in (", BOMDI, ")"));

            //玻璃相关
            int iGlassCount = 0;
            enDataProxyError enGlassError = enDataProxyError.None;
            string strGlassMessage = "";
            int iGlassPageCount = 0;
            // {0} is replaced by the BOMDI list. Each result row is one district, joined to its
            // door name and to the names and codes of its inner, outer, double glass and fitting
            // items.
            DataView vGlassSetting = WSSynCaller.DirectQuery((string)FormatText(
                "select d.InvoiceDetailWPDistrictID, d.InvoiceDetailWPDoorID, d.WPDistrictName, d.InvoiceDetailID,\r\n" +
                "    d.DistrictLength, d.DistrictWidth, d.DistrictArea, d.DoorComputePriceQty, d.DoorComputePrice,\r\n" +
                "    d.DoorComputeAmount, d.IsContainScreenWindow, d.CellConvertType, d.IsContainAgainstLine, \r\n" +
                "    d.GlassInstallType, d.IsContainLayer, d.WPUnitType, d.FittingBOMDoorHeaderID, do.WPDoorName,\r\n" +
                "    d.WPInnerGlassNCodeID, bdi.NCode as WPInnerGlassNCode, bdi.NCodeName as WPInnerGlassNCodeName,\r\n" +
                "    d.WPOuterGlassNCodeID, bdo.NCode as WPOuterGlassNCode, bdo.NCodeName as WPOuterGlassNCodeName,\r\n" +
                "    d.WPDoubleGlassNCodeID, bdd.NCode as WPDoubleGlassNCode, bdd.NCodeName as WPDoubleGlassNCodeName,\r\n" +
                "    d.FittingPackageProjectID, d.FittingPutModeID, d.FittingPutModePictureID ,d.GlassDescription,\r\n" +
                "    d.FittingPackageProjectIsChanged,d.GlassSpaceWidth, d.IsWPDoubleGlass,d.FittingItemNCodeID,\r\n" +
                "    ni.NCode as FittingItemNCode, ni.NCodeName as FittingItemNCodeName,isnull(d.ActivityGlassCount,0) as ActivityGlassCount,\r\n" +
                "    isnull(d.ActivityGauzeCount,0) as ActivityGauzeCount, ni.StuffStyle as FittingStuffStyle\r\n" +
                "from dbo.SMInvoiceDetailWPDistrict d\r\n" +
                "left join dbo.SMInvoiceDetailWPDoor do on\r\n" +
                "    d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID\r\n" +
                "left join MMItemBase bdi on\r\n" +
                "\td.WPInnerGlassNCodeID = bdi.NCodeItemID\r\n" +
                "left join MMItemBase bdo on\r\n" +
                "\td.WPOuterGlassNCodeID = bdo.NCodeItemID\r\n" +
                "left join MMItemBase bdd on\r\n" +
                "\td.WPDoubleGlassNCodeID = bdd.NCodeItemID\r\n" +
                "left outer join MMItemBase ni on\r\n" +
                "    ni.NCodeItemID = d.FittingItemNCodeID\r\n" +
                "where\r\n" +
                "do.InvoiceDetailID in ({0})", BOMDI), (string)null, ref iGlassCount, ref enGlassError, ref strGlassMessage, ref iGlassPageCount);

            // The area totals are filled only when the glass query returned a view. Otherwise the
            // three area columns stay empty.
            if (vGlassSetting != null)
            {
                //计算fixed和activity和
                foreach (DataRow drDetail in (DataRowCollection)GetRows(data69110))
                {
                    string strInvoiceDetailID = (string)TrimValue(GetRowValue(drDetail, "InvoiceDetailID").ToString());
                    if (IsEqual(strInvoiceDetailID, ""))
                    {
                        continue;
                    }

                    // Compute returns DBNull when no district matches. The sums split districts by
                    // the first letter of their name: 'F' counts toward the fixed area and 'A'
                    // toward the activity area.
                    object objFixArea = ComputeAggregate(GetViewTable(vGlassSetting), "sum(DistrictArea)", ConcatStrings("WPDistrictName like 'F%' and InvoiceDetailID=", strInvoiceDetailID));
                    SetRowValue(drDetail, "WPTotalFixArea", objFixArea);
                    object objActivityArea = ComputeAggregate(GetViewTable(vGlassSetting), "sum(DistrictArea)", ConcatStrings("WPDistrictName like 'A%' and InvoiceDetailID=", strInvoiceDetailID));
                    SetRowValue(drDetail, "WPTotalActivityArea", objActivityArea);
                    // DBNull counts as 0, and each sum is converted to long separately before
                    // adding. For example, a fixed sum of DBNull and an activity sum of 3 give a
                    // total of 3.
                    long lTotalArea = ToLong(objFixArea == DBNull.Value ? (object)0 : objFixArea) + ToLong(objActivityArea == DBNull.Value ? (object)0 : objActivityArea);
                    SetRowValue(drDetail, "WPTotalArea", lTotalArea);
                }
            }

            int iFanCount = 0;
            enDataProxyError enFanError = enDataProxyError.None;
            string strFanMessage = "";
            int iFanPageCount = 0;
            // Reads the fan rows of every district that belongs to a door of the collected invoice
            // details, using the same IN list as the glass query.
            DataView vFanInfo = WSSynCaller.DirectQuery((string)FormatText(
                "\r\nselect df.InvoiceDetailWPDistrictID,df.FanName,\r\n" +
                "df.FanType,df.FanWidth,df.FanHeight,df.FanLeafType,df.FanOpen\r\n" +
                "from SMInvoiceDetailWPDistrictFan df\r\n" +
                "left join dbo.SMInvoiceDetailWPDistrict d on\r\n" +
                "  d.InvoiceDetailWPDistrictID = df.InvoiceDetailWPDistrictID\r\n" +
                "left join dbo.SMInvoiceDetailWPDoor do on\r\n" +
                "  d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID\r\n" +
                "where\r\n" +
                "do.InvoiceDetailID in ({0})", BOMDI), (string)null, ref iFanCount, ref enFanError, ref strFanMessage, ref iFanPageCount);

            // Runs before the extra tables are added, so the tables added below come after
            // whatever this call puts into the data set.
            BuildDataSource(e);
            // Each extra result is registered by name with the report parameters and also added to
            // the data set. ToTable creates a new table, so the view's own table is not added a
            // second time.
            if (vWinFixedPriceTable != null)
            {
                ((ZalveZa.BaseType.IReportParms)GetReportParms(e)).AddDataSource("窗型固定活动价格表", (string)null, (DataTable)GetViewTable(vWinFixedPriceTable), (Dictionary<string, string>)null);
                // The name is set before ToTable, so the new table that goes into the data set
                // carries it.
                SetTableName(GetViewTable(vWinFixedPriceTable), "窗型固定活动价格表");
                AddTable(GetTables(GetDataSource(e)), ConvertViewToTable(vWinFixedPriceTable));
            }

            if (data55300 != null)
            {
                ((ZalveZa.BaseType.IReportParms)GetReportParms(e)).AddDataSource("DataSet_10027_销售订单子物料明细", (string)null, dtBOM, (Dictionary<string, string>)null);
                // The name is cleared before Copy. DataTableCollection.Add then gives the copy a
                // default name, because a table with an empty name cannot be looked up by name.
                SetTableName(dtBOM, "");
                AddTable(GetTables(GetDataSource(e)), CopyTable(dtBOM));
            }

            // The window fan sizes are registered only as a report data source and are not added
            // to the data set.
            if (dtWPFanSize != null)
            {
                ((ZalveZa.BaseType.IReportParms)GetReportParms(e)).AddDataSource("窗扇尺寸", (string)null, dtWPFanSize, (Dictionary<string, string>)null);
            }

            if (vGlassSetting != null)
            {
                ((ZalveZa.BaseType.IReportParms)GetReportParms(e)).AddDataSource("玻璃设置", (string)null, (DataTable)GetViewTable(vGlassSetting), (Dictionary<string, string>)null);
                SetTableName(GetViewTable(vGlassSetting), "玻璃设置");
                AddTable(GetTables(GetDataSource(e)), ConvertViewToTable(vGlassSetting));
            }

            if (vFanInfo != null)
            {
                ((ZalveZa.BaseType.IReportParms)GetReportParms(e)).AddDataSource("扇信息", (string)null, (DataTable)GetViewTable(vFanInfo), (Dictionary<string, string>)null);
                // The data set table is named differently from the data source name registered on
                // the line above.
                SetTableName(GetViewTable(vFanInfo), "扇主要信息");
                AddTable(GetTables(GetDataSource(e)), ConvertViewToTable(vFanInfo));
            }
        }

        /// <summary>
        /// Thread body for one part. For each BOM row whose header ID is in the map, it copies the
        /// row's own Description into ChildItemDescription first. It then copies every column of
        /// the matching detail row that the part table also has. If the detail table also has a
        /// Description column, that copy overwrites Description, and the earlier step is what keeps
        /// the BOM value.
        /// </summary>
        private static void ApplyHeaderValues(object e)
        {
            ThreadObject tobj = e as ThreadObject;
            DataTable dt = tobj.LstDetailCustom;
            Dictionary<string, DataRow> infoHeaderMapping = tobj.DictInvoiceDetail;
            foreach (DataRow drBOM in (DataRowCollection)GetRows(dt))
            {
                string strBOMHeaderID = (string)TrimTrailing(GetRowValue(drBOM, "BOMHeaderID").ToString(), new char[0]);
                if (IsNotEqual(strBOMHeaderID, "") && infoHeaderMapping.ContainsKey(strBOMHeaderID))
                {
                    DataRow drHeader = infoHeaderMapping[strBOMHeaderID];
                    SetRowValue(drBOM, "ChildItemDescription", GetRowValue(drBOM, "Description"));
                    foreach (DataColumn dcHeader in (DataColumnCollection)GetColumns(GetRowTable(drHeader)))
                    {
                        if (!ColumnExists(GetColumns(GetRowTable(drBOM)), GetColumnName(dcHeader)))
                        {
                            continue;
                        }
                        SetRowValue(drBOM, GetColumnName(dcHeader), GetRowValue(drHeader, GetColumnName(dcHeader)));
                    }
                }
            }
        }

        /// <summary>
        /// Reads one page of the BOM view filtered by the given comma-separated header IDs. The row
        /// count, error code and message are handed to ParseDbReturn before the view is returned.
        /// </summary>
        private static DataView QueryBomByHeaderIds(object headerIds)
        {
            int iCount = 0;
            enDataProxyError enError = enDataProxyError.None;
            string strMessage = "";
            DataView dv = WSSynCaller.GetOnePage(false, 55300, (string)ConcatThree("BOMHeaderID in( ", headerIds, ")"), ref iCount, ref enError, ref strMessage);
            ParseDbReturn(iCount, enError, strMessage);
            return dv;
        }

        /// <summary>
        /// Looks up one accessory row by bill ID, the fixed bill type 0 and the file name. It
        /// returns null when no row matches, otherwise the first row's AccessoryContent as a
        /// string.
        /// </summary>
        public static string GetAccessoryContent(long accessoryBillId, object fileName)
        {
            byte AccessoryBillTypeWindowDetail = 0;
            int iCount = 0;
            enDataProxyError enError = enDataProxyError.None;
            string strMessage = "";
            // Single quotes are doubled because the name is placed inside a quoted SQL literal.
            // For example, a'b.txt becomes a''b.txt.
            string strFileName = Convert.ToString(fileName).Replace("'", "''");
            DataView dvAccessory = WSSynCaller.GetOnePage(false, 49802, (string)ConcatObjects(new object[] { "AccessoryBillID= ", accessoryBillId, " and AccessoryBillType =", AccessoryBillTypeWindowDetail, " and AccessoryFileName = '", strFileName, "'" }), ref iCount, ref enError, ref strMessage);
            ParseDbReturn(iCount, enError, strMessage);
            if (GetViewCount(dvAccessory) == 0)
            {
                return null;
            }
            return GetViewRowValue(GetViewRow(dvAccessory, 0), "AccessoryContent").ToString();
        }

        /// <summary>
        /// Runs the startup initializer before passing the new instance to RegisterInstance.
        /// </summary>
        public ReportDataBuilder()
        {
            InitializeDependencies();
            RegisterInstance(this);
        }

        /// <summary>
        /// This and the other args helpers cast to RequestReportArgs, so any other argument type
        /// throws InvalidCastException.
        /// </summary>
        internal static void SetHandled(object args, bool handled)
        {
            ((ZalveZa.BaseType.RequestReportArgs)args).Handled = handled;
        }

        internal static object GetPageTitle(object args)
        {
            return ((ZalveZa.BaseType.RequestReportArgs)args).PageTitle;
        }

        internal static void BuildParameters(object args)
        {
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs((ZalveZa.BaseType.RequestReportArgs)args);
        }

        internal static DateTime GetCurrentTime()
        {
            return System.DateTime.Now;
        }

        internal static object GetDataSource(object args)
        {
            return ((ZalveZa.BaseType.RequestReportArgs)args).DataSource;
        }

        internal static object GetTables(object dataSet)
        {
            return ((System.Data.DataSet)dataSet).Tables;
        }

        internal static object GetTableAt(object tables, int index)
        {
            return ((System.Data.DataTableCollection)tables)[index];
        }

        internal static object SelectRows(object table, object filter)
        {
            return ((System.Data.DataTable)table).Select((string)filter);
        }

        internal static object GetRows(object table)
        {
            return ((System.Data.DataTable)table).Rows;
        }

        internal static void RemoveRow(object rows, object row)
        {
            ((System.Data.DataRowCollection)rows).Remove((System.Data.DataRow)row);
        }

        /// <summary>
        /// Takes the common base class of the row and column collections, so the same helper counts
        /// both.
        /// </summary>
        internal static int GetCount(object collection)
        {
            return ((System.Data.InternalDataCollectionBase)collection).Count;
        }

        internal static System.Windows.Forms.DialogResult ConfirmMessage(object message, System.Windows.Forms.MessageBoxDefaultButton defaultButton)
        {
            return ZalveZa.Helper.WinFunction.ShowConfirmMessage((string)message, defaultButton);
        }

        internal static object GetColumns(object table)
        {
            return ((System.Data.DataTable)table).Columns;
        }

        internal static bool ColumnExists(object columns, object name)
        {
            return ((System.Data.DataColumnCollection)columns).Contains((string)name);
        }

        internal static System.Type TypeFromHandle(System.RuntimeTypeHandle handle)
        {
            return System.Type.GetTypeFromHandle(handle);
        }

        internal static object AddColumn(object columns, object name, System.Type type)
        {
            return ((System.Data.DataColumnCollection)columns).Add((string)name, type);
        }

        internal static object GetBomDoorParm()
        {
            return ZalveZa.SM_Rpt.Function.SMCommonFunction.BOMDoorParm();
        }

        internal static void SetRowFilter(object view, object filter)
        {
            ((System.Data.DataView)view).RowFilter = (string)filter;
        }

        internal static object GetRowEnumerator(object collection)
        {
            return ((System.Data.InternalDataCollectionBase)collection).GetEnumerator();
        }

        internal static object GetCurrent(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }

        internal static object GetRowValue(object row, object column)
        {
            return ((System.Data.DataRow)row)[(string)column];
        }

        internal static object TrimValue(object text)
        {
            return ((string)text).Trim();
        }

        internal static void SetRowValue(object row, object column, object value)
        {
            ((System.Data.DataRow)row)[(string)column] = value;
        }

        /// <summary>
        /// An empty trim array makes TrimEnd remove trailing white space.
        /// </summary>
        internal static object TrimTrailing(object text, object trimChars)
        {
            return ((string)text).TrimEnd((char[])trimChars);
        }

        /// <summary>
        /// String equality compares values, so a null string and "" are not equal here.
        /// </summary>
        internal static bool IsNotEqual(object left, object right)
        {
            return (string)left != (string)right;
        }

        internal static bool ContainsText(object text, object value)
        {
            return ((string)text).Contains((string)value);
        }

        /// <summary>
        /// string.Concat treats a null argument as an empty string.
        /// </summary>
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        internal static int GetViewCount(object view)
        {
            return ((System.Data.DataView)view).Count;
        }

        internal static object GetViewRow(object view, int index)
        {
            return ((System.Data.DataView)view)[index];
        }

        internal static object GetViewRowValue(object rowView, object column)
        {
            return ((System.Data.DataRowView)rowView)[(string)column];
        }

        internal static object GetViewTable(object view)
        {
            return ((System.Data.DataView)view).Table;
        }

        internal static object GetParmDescription7(object parmDescFunction, int iNCodeClassID, object parmCode)
        {
            return ((ZalveZa.SM_Rpt.Function.ParmDescFunction)parmDescFunction).GetParmDescription(iNCodeClassID, (string)parmCode);
        }

        internal static bool AdvanceEnumerator(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        internal static void DisposeObject(object disposable)
        {
            ((System.IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// Unlike IsEqual with "", this is also true for null and for strings of white space only.
        /// </summary>
        internal static bool IsBlank(object text)
        {
            return string.IsNullOrWhiteSpace((string)text);
        }

        internal static object GetBomHeaderViewFor(object headerIds)
        {
            return QueryBomByHeaderIds(headerIds);
        }

        internal static void SetSort(object view, object sort)
        {
            ((System.Data.DataView)view).Sort = (string)sort;
        }

        internal static object GetTemplateConfig(object args)
        {
            return ((ZalveZa.BaseType.RequestReportArgs)args).ReportTemplateConfig;
        }

        internal static int GetBizObjId(object args)
        {
            return ((ZalveZa.BaseType.RequestReportArgs)args).BizObjID;
        }

        internal static object GetColumnName(object column)
        {
            return ((System.Data.DataColumn)column).ColumnName;
        }

        internal static System.Type GetColumnType(object column)
        {
            return ((System.Data.DataColumn)column).DataType;
        }

        internal static object CloneTable(object table)
        {
            return ((System.Data.DataTable)table).Clone();
        }

        internal static decimal ToDecimal(int value)
        {
            return (decimal)value;
        }

        internal static decimal DivideDecimal(decimal dividend, decimal divisor)
        {
            return dividend / divisor;
        }

        internal static decimal CeilingDecimal(decimal value)
        {
            return System.Math.Ceiling(value);
        }

        internal static int ToInt(decimal value)
        {
            return (int)value;
        }

        /// <summary>
        /// ImportRow copies the row's values and row state into the target table, and the source
        /// row stays in its own table.
        /// </summary>
        internal static void ImportRow7(object table, object row)
        {
            ((System.Data.DataTable)table).ImportRow((System.Data.DataRow)row);
        }

        internal static void StartThread(object thread, object parameter)
        {
            ((System.Threading.Thread)thread).Start(parameter);
        }

        internal static void JoinThread(object thread)
        {
            ((System.Threading.Thread)thread).Join();
        }

        internal static void ClearRows(object rows)
        {
            ((System.Data.DataRowCollection)rows).Clear();
        }

        internal static bool IsEqual(object left, object right)
        {
            return (string)left == (string)right;
        }

        internal static object ConcatThree(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static object ExecuteView(int viewId, object condition)
        {
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(viewId, (string)condition);
        }

        internal static object FormatText(object format, object arg)
        {
            return string.Format((string)format, arg);
        }

        /// <summary>
        /// Evaluates the aggregate expression over the rows that match the filter, and returns
        /// DBNull when no row matches a sum.
        /// </summary>
        internal static object ComputeAggregate(object table, object expression, object filter)
        {
            return ((System.Data.DataTable)table).Compute((string)expression, (string)filter);
        }

        /// <summary>
        /// Convert.ToInt64 throws on a value that is not numeric. Callers replace DBNull before
        /// calling.
        /// </summary>
        internal static long ToLong(object value)
        {
            return System.Convert.ToInt64(value);
        }

        internal static void BuildDataSource(object args)
        {
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs((ZalveZa.BaseType.RequestReportArgs)args);
        }

        internal static object GetReportParms(object args)
        {
            return ((ZalveZa.BaseType.RequestReportArgs)args).ReportParms;
        }

        internal static void SetTableName(object table, object name)
        {
            ((System.Data.DataTable)table).TableName = (string)name;
        }

        /// <summary>
        /// ToTable builds a new table with the view's rows and the source table's name.
        /// </summary>
        internal static object ConvertViewToTable(object view)
        {
            return ((System.Data.DataView)view).ToTable();
        }

        internal static void AddTable(object tables, object table)
        {
            ((System.Data.DataTableCollection)tables).Add((System.Data.DataTable)table);
        }

        /// <summary>
        /// Copy duplicates both the schema and the rows, so the data set gets its own copy of
        /// dtBOM.
        /// </summary>
        internal static object CopyTable(object table)
        {
            return ((System.Data.DataTable)table).Copy();
        }

        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        internal static object GetRowTable(object row)
        {
            return ((System.Data.DataRow)row).Table;
        }

        /// <summary>
        /// Passes the query's count, error code and message to the shared parsing helper after each
        /// paged query in this class.
        /// </summary>
        internal static void ParseDbReturn(int count, CYSAREX.Data.Contants.enDataProxyError error, object message)
        {
            ZalveZa.Helper.WinFunction.ParseDBReturn(count, error, (string)message);
        }

        /// <summary>
        /// string.Concat over an object array joins each element's ToString result, and null
        /// elements add nothing.
        /// </summary>
        internal static object ConcatObjects(object values)
        {
            return string.Concat((object[])values);
        }

        /// <summary>
        /// Called first in the constructor, before the instance is registered.
        /// </summary>
        internal static void InitializeDependencies()
        {
            Startup.ReportInitializer.Initialize();
        }
    }
}
