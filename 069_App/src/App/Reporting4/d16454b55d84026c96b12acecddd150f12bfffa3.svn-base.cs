/*
 * Builds the report data for a report request. It reads the first table of the request's data set
 * and keeps the rows that have an InvoiceDetailID. It collects comma-separated lists of invoice
 * detail and BOM header ids and uses them to query barcode rows, BOM child rows, district, door,
 * fan-size and material data. The main table and the BOM child rows are enriched with the results.
 * BuildReport then registers each result table with the request's report parameters and also adds
 * copies of some of them to the request's data set. The other internal static methods are one-line
 * wrappers that cast their object arguments to framework or library types, so passing an object of
 * the wrong type throws InvalidCastException.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.TableMapping;
using Reporting2;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.SM_Rpt;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace App.Reporting4
{
    internal partial class ReportBuilder
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void InitializeInstance(object instance) { }
        /// <summary>
        /// Entry point; e must be a RequestReportArgs because every helper casts it. The method
        /// returns nothing and works only through side effects on e: its ReportParms gain data
        /// sources, and its DataSource gains table copies. It throws an Exception with an empty
        /// message when the user declines to preview all data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildReport(object e)
        {
            DataTable sourceTable, mainTable;
            string invoiceDetailIds, bomHeaderIds;
            DataView snView, bomView;
            DataTable childTable;
            DataTable districtTable, doorInfoTable, fanSizeTable;
            DataView materialView, districtView;
            IEnumerator rows;
            IDisposable disposable;

            // The request is flagged as handled before any query runs, so the flag stays set even
            // if a later step throws.
            SetReportHandled(e, true);
            GetPageTitle(e);
            // Report parameters are built from the request before its data source is read.
            BuildParametersFromArgs(e);
            // Only the first table of the data set is used. Indexing an empty DataTableCollection
            // throws IndexOutOfRangeException.
            sourceTable = (DataTable)GetTableAt(GetDataSetTables(GetReportDataSource(e)), 0);

            // ToTable produces a new table. Columns added later therefore go to this filtered copy
            // and leave sourceTable untouched, except in the fallback below, where mainTable
            // becomes sourceTable itself.
            DataView filterView = new DataView(sourceTable);
            SetViewFilter(filterView, "InvoiceDetailID is not null");
            mainTable = (DataTable)ViewToTable(filterView);
            SetViewFilter(GetDefaultView(mainTable), "InvoiceDetailID is not null");
            mainTable = (DataTable)ViewToTable(GetDefaultView(mainTable));

            // With no InvoiceDetailID rows, the user is asked whether to continue with all data.
            // The second button is the default.
            if (GetCollectionCount(GetTableRows(mainTable)) == 0)
            {
                if (DialogResult.No == ShowConfirmMessage(@"没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？",
                    MessageBoxDefaultButton.Button2))
                {
                    // Declining aborts the whole report build. Nothing has been added to the
                    // report parameters at this point.
                    throw new Exception(@"");
                }
                // In the fallback, every column added from here on is added to the data set's own
                // first table.
                mainTable = sourceTable;
            }

            // The three area columns are decimal and are added only when missing. They receive
            // values only if the district query below returns a view.
            if (!ColumnExists(GetTableColumns(mainTable), "WPTotalActivityArea"))
            {
                AddColumn(GetTableColumns(mainTable), @"WPTotalActivityArea", ResolveType(typeof(decimal).TypeHandle));
            }
            if (!ColumnExists(GetTableColumns(mainTable), "WPTotalFixArea"))
            {
                AddColumn(GetTableColumns(mainTable), "WPTotalFixArea", ResolveType(typeof(decimal).TypeHandle));
            }
            if (!ColumnExists(GetTableColumns(mainTable), "WPTotalArea"))
            {
                AddColumn(GetTableColumns(mainTable), "WPTotalArea", ResolveType(typeof(decimal).TypeHandle));
            }

            // Both id lists start empty and grow as "id,id,…". For example, rows with
            // InvoiceDetailID 15, DBNull and 22 give "15,22". An empty list later marks that no
            // row had that id.
            invoiceDetailIds = "";
            bomHeaderIds = "";
            // This loop, like every enumerator loop in the method, disposes its enumerator in a
            // finally block when it implements IDisposable.
            rows = (IEnumerator)GetRowEnumerator(GetTableRows(mainTable));
            try
            {
                while (MoveNext6(rows))
                {
                    DataRow row = (DataRow)GetCurrentItem(rows);
                    if (GetRowValue(row, "InvoiceDetailID") != DBNull.Value)
                    {
                        if (NotEquals(invoiceDetailIds, ""))
                        {
                            invoiceDetailIds = (string)ConcatStrings(invoiceDetailIds, ",");
                        }
                        // Each id goes through Convert.ToInt64 before ToString, so a numeric value
                        // such as 15.0 is written as "15". A non-numeric value throws.
                        invoiceDetailIds = (string)ConcatStrings(invoiceDetailIds, ToInt64(GetRowValue(row, "InvoiceDetailID")).ToString());
                    }
                    if (GetRowValue(row, "BOMHeaderID") != DBNull.Value)
                    {
                        if (NotEquals(bomHeaderIds, ""))
                        {
                            bomHeaderIds = (string)ConcatStrings(bomHeaderIds, ",");
                        }
                        bomHeaderIds = (string)ConcatStrings(bomHeaderIds, ToInt64(GetRowValue(row, "BOMHeaderID")).ToString());
                    }
                }
            }
            finally
            {
                disposable = rows as IDisposable;
                if (disposable != null)
                    DisposeObject(disposable);
            }

            // Fetches barcode rows for all collected details in one query. When no ids were
            // collected, the placeholder "0" keeps the filter well formed, giving "InvoiceDetailID
            // in (0)".
            snView = (DataView)ExecuteViewQuery(1013300,
                ConcatThreeStrings("InvoiceDetailID in (", IsStringEqual(invoiceDetailIds, "") ? "0" : invoiceDetailIds, ")"));

            // The seven description columns are added only when at least one id was collected.
            // Rows whose detail has no barcode rows keep DBNull in all seven. Rows with barcode
            // rows get "" in the categories that had no entries.
            if (NotEquals(invoiceDetailIds, ""))
            {
                AddColumn(GetTableColumns(mainTable), @"SN_FrameDesc", ResolveType(typeof(string).TypeHandle));
                AddColumn(GetTableColumns(mainTable), @"SN_FanDesc", ResolveType(typeof(string).TypeHandle));
                AddColumn(GetTableColumns(mainTable), @"SN_GlassDesc", ResolveType(typeof(string).TypeHandle));
                AddColumn(GetTableColumns(mainTable), @"SN_WaistDesc", ResolveType(typeof(string).TypeHandle));
                AddColumn(GetTableColumns(mainTable), @"SN_BoardDesc", ResolveType(typeof(string).TypeHandle));
                AddColumn(GetTableColumns(mainTable), @"SN_FittingsDesc", ResolveType(typeof(string).TypeHandle));
                AddColumn(GetTableColumns(mainTable), @"SN_OtherDesc", ResolveType(typeof(string).TypeHandle));

                rows = (IEnumerator)GetRowEnumerator(GetTableRows(mainTable));
                try
                {
                    while (MoveNext6(rows))
                    {
                        DataRow row = (DataRow)GetCurrentItem(rows);
                        // DBNull.ToString() returns "", so rows without an InvoiceDetailID are
                        // skipped.
                        string detailId = GetRowValue(row, "InvoiceDetailID").ToString();
                        if (!NotEquals(detailId, ""))
                        {
                            continue;
                        }

                        string frameDesc = "";
                        string fanDesc = "";
                        string glassDesc = "";
                        string waistDesc = "";
                        string boardDesc = "";
                        string fittingsDesc = "";
                        string otherDesc = "";

                        // The one snView is reused, with its RowFilter replaced for each main row.
                        // The filter is cleared again before the view is published.
                        SetViewFilter(snView, ConcatStrings("InvoiceDetailID=", detailId));
                        if (GetViewCount(snView) <= 0)
                        {
                            continue;
                        }

                        IEnumerator snRows = (IEnumerator)GetViewEnumerator(snView);
                        try
                        {
                            while (MoveNext6(snRows))
                            {
                                DataRowView snRow = (DataRowView)GetCurrentItem(snRows);
                                // SNCodeType selects the target column. Values outside 0 to 6
                                // match no case, so that barcode row is ignored.
                                int snCodeType = ToInt16(GetRowViewValue(snRow, "SNCodeType"));
                                string snName = GetRowViewValue(snRow, "SNName").ToString();
                                string location = GetRowViewValue(snRow, "ItemLocationNCodeName").ToString();
                                switch (snCodeType)
                                {
                                    case 0:
                                        if (NotEquals(frameDesc, ""))
                                            frameDesc = (string)ConcatStrings(frameDesc, "\n");
                                        // Each entry is "name-location", and entries of one
                                        // category are joined by a newline. For example, two frame
                                        // rows with names N1 and N2 and locations L1 and L2 give
                                        // "N1-L1\nN2-L2".
                                        frameDesc = (string)ConcatFourStrings(frameDesc, snName, "-", location);
                                        break;
                                    case 1:
                                        if (NotEquals(fanDesc, ""))
                                            fanDesc = (string)ConcatStrings(fanDesc, "\n");
                                        fanDesc = (string)ConcatFourStrings(fanDesc, snName, "-", location);
                                        break;
                                    case 2:
                                        if (NotEquals(glassDesc, ""))
                                            glassDesc = (string)ConcatStrings(glassDesc, "\n");
                                        glassDesc = (string)ConcatFourStrings(glassDesc, snName, "-", location);
                                        break;
                                    case 3:
                                        if (NotEquals(waistDesc, ""))
                                            waistDesc = (string)ConcatStrings(waistDesc, "\n");
                                        waistDesc = (string)ConcatFourStrings(waistDesc, snName, "-", location);
                                        break;
                                    case 4:
                                        if (NotEquals(boardDesc, ""))
                                            boardDesc = (string)ConcatStrings(boardDesc, "\n");
                                        boardDesc = (string)ConcatFourStrings(boardDesc, snName, "-", location);
                                        break;
                                    case 5:
                                        if (NotEquals(fittingsDesc, ""))
                                            fittingsDesc = (string)ConcatStrings(fittingsDesc, "\n");
                                        fittingsDesc = (string)ConcatFourStrings(fittingsDesc, snName, "-", location);
                                        break;
                                    case 6:
                                        if (NotEquals(otherDesc, ""))
                                            otherDesc = (string)ConcatStrings(otherDesc, "\n");
                                        otherDesc = (string)ConcatFourStrings(otherDesc, snName, "-", location);
                                        break;
                                }
                            }
                        }
                        finally
                        {
                            disposable = snRows as IDisposable;
                            if (disposable != null)
                                DisposeObject(disposable);
                        }

                        // All seven values are written, including empty strings, once the detail
                        // has at least one barcode row.
                        SetRowValue(row, "SN_FrameDesc", frameDesc);
                        SetRowValue(row, "SN_FanDesc", fanDesc);
                        SetRowValue(row, "SN_GlassDesc", glassDesc);
                        SetRowValue(row, "SN_WaistDesc", waistDesc);
                        SetRowValue(row, "SN_BoardDesc", boardDesc);
                        SetRowValue(row, "SN_FittingsDesc", fittingsDesc);
                        SetRowValue(row, "SN_OtherDesc", otherDesc);
                    }
                }
                finally
                {
                    disposable = rows as IDisposable;
                    if (disposable != null)
                        DisposeObject(disposable);
                }
            }

            bomView = null;
            childTable = null;
            // IsNullOrWhiteSpace catches the empty list. The "0" placeholder makes the BOM filter
            // read "BOMHeaderID in( 0)".
            if (IsNullOrBlank(bomHeaderIds))
            {
                bomHeaderIds = "0";
            }
            // LoadBomView calls QueryBomView, which hands the query's count, error and message to
            // WinFunction.ParseDBReturn before returning the view.
            bomView = (DataView)LoadBomView(bomHeaderIds);
            if (bomView != null)
            {
                childTable = (DataTable)GetViewTable(bomView);
                // Simulated child rows are used only when the query returned no rows, the request
                // has no report template config, and its BizObjID is 99999. All three conditions
                // must hold.
                if (GetCollectionCount(GetTableRows(childTable)) == 0 &&
                    GetReportTemplateConfig(e) == null &&
                    GetBizObjectId(e) == 99999)
                {
                    // childTable is passed by ref, so the call can replace the table reference
                    // that is later published as the child data source.
                    SimulatedDataFiller.FillFromSimulation(2, ref childTable);
                }

                // Every main-table column missing from the child table is added with the same name
                // and type. This lets the per-row copy below write each main value into the child
                // rows.
                rows = (IEnumerator)GetRowEnumerator(GetTableColumns(mainTable));
                try
                {
                    while (MoveNext6(rows))
                    {
                        DataColumn column = (DataColumn)GetCurrentItem(rows);
                        if (!ColumnExists(GetTableColumns(childTable), GetColumnName(column)))
                        {
                            AddColumn(GetTableColumns(childTable), GetColumnName(column), GetColumnType(column));
                        }
                    }
                }
                finally
                {
                    disposable = rows as IDisposable;
                    if (disposable != null)
                        DisposeObject(disposable);
                }

                // These three child columns are added only if absent. They are filled from UOM,
                // Description and the item image below.
                if (!ColumnExists(GetTableColumns(childTable), "ChildItemDescription"))
                {
                    AddColumn(GetTableColumns(childTable), @"ChildItemDescription", ResolveType(typeof(string).TypeHandle));
                }
                if (!ColumnExists(GetTableColumns(childTable), "ChildItemImage"))
                {
                    AddColumn(GetTableColumns(childTable), @"ChildItemImage", ResolveType(typeof(byte[]).TypeHandle));
                }
                if (!ColumnExists(GetTableColumns(childTable), "ChildUOM"))
                {
                    AddColumn(GetTableColumns(childTable), @"ChildUOM", ResolveType(typeof(string).TypeHandle));
                }

                rows = (IEnumerator)GetRowEnumerator(GetTableRows(mainTable));
                try
                {
                    while (MoveNext6(rows))
                    {
                        DataRow row = (DataRow)GetCurrentItem(rows);
                        // TrimEnd with an empty character array trims trailing white space. DBNull
                        // becomes "", so rows without a BOMHeaderID are skipped.
                        string bomHeaderId = (string)TrimEndChars(GetRowValue(row, "BOMHeaderID").ToString(), new char[0]);
                        if (!NotEquals(bomHeaderId, ""))
                        {
                            continue;
                        }

                        // Child rows are matched to the main row by BOMHeaderID. If two main rows
                        // share a BOMHeaderID, the later row's values overwrite those copied from
                        // the earlier one.
                        SetViewFilter(bomView, ConcatStrings("BOMHeaderID = ", bomHeaderId));
                        IEnumerator childRows = (IEnumerator)GetViewEnumerator(bomView);
                        try
                        {
                            while (MoveNext6(childRows))
                            {
                                DataRowView childRow = (DataRowView)GetCurrentItem(childRows);
                                // The child rows must expose UOM and Description columns. A
                                // DataRowView indexer with an unknown column name throws
                                // ArgumentException.
                                SetRowViewValue(childRow, "ChildUOM", GetRowViewValue(childRow, "UOM"));
                                SetRowViewValue(childRow, "ChildItemDescription", GetRowViewValue(childRow, "Description"));

                                IEnumerator columns = (IEnumerator)GetRowEnumerator(GetTableColumns(mainTable));
                                try
                                {
                                    while (MoveNext6(columns))
                                    {
                                        DataColumn column = (DataColumn)GetCurrentItem(columns);
                                        // Main columns whose names already existed in the child
                                        // table also overwrite the child row's own value for that
                                        // name.
                                        if (ColumnExists(GetTableColumns(childTable), GetColumnName(column)))
                                        {
                                            SetRowViewValue(childRow, GetColumnName(column), GetRowValue(row, GetColumnName(column)));
                                        }
                                    }
                                }
                                finally
                                {
                                    disposable = columns as IDisposable;
                                    if (disposable != null)
                                        DisposeObject(disposable);
                                }
                            }
                        }
                        finally
                        {
                            disposable = childRows as IDisposable;
                            if (disposable != null)
                                DisposeObject(disposable);
                        }
                    }
                }
                finally
                {
                    disposable = rows as IDisposable;
                    if (disposable != null)
                        DisposeObject(disposable);
                }

                // This loop covers every row of childTable, not only the rows matched above. Rows
                // whose ChildItemNCodeID is DBNull or 0 get no image.
                rows = (IEnumerator)GetRowEnumerator(GetTableRows(childTable));
                try
                {
                    while (MoveNext6(rows))
                    {
                        DataRow childRow = (DataRow)GetCurrentItem(rows);
                        long itemId = GetRowValue(childRow, "ChildItemNCodeID") == DBNull.Value ? 0L : ToInt64(GetRowValue(childRow, "ChildItemNCodeID"));
                        if (itemId != 0L)
                        {
                            try
                            {
                                // The accessory image is wrapped in a new Bitmap and encoded as
                                // GIF bytes. Any exception while loading or encoding is swallowed,
                                // so that row's ChildItemImage stays as it was.
                                byte[] imageBytes = (byte[])ToImageBytes(new Bitmap((Image)GetAccessoryImage(itemId, eAccessoryBillType.NCodeImg, "")));
                                SetRowValue(childRow, "ChildItemImage", imageBytes);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                finally
                {
                    disposable = rows as IDisposable;
                    if (disposable != null)
                        DisposeObject(disposable);
                }
            }

            // These locals receive the count, error, message and page count that DirectQuery
            // returns through its ref parameters.
            int materialCount = 0;
            enDataProxyError materialError = default(enDataProxyError);
            string materialMessage = "";
            int materialPageCount = 0;
            // The district and door tables are fetched with the raw id list, which can be an empty
            // string. The fan-size table is derived from the door table, so the door table is
            // fetched first.
            districtTable = (DataTable)GetWPDistrictTable(invoiceDetailIds);
            doorInfoTable = (DataTable)GetWPDoorInfoTable(invoiceDetailIds);
            fanSizeTable = (DataTable)GetWPFanSizeTable(doorInfoTable);

            materialView = null;
            // Selects the parameter-value rows of each detail's BOM header, joined through
            // SMInvoiceDetail on BOMHeaderID, with item, unit and door-structure names from left
            // joins. Amount is computed in SQL as PureQty times Price. The "0" placeholder applies
            // when no ids were collected.
            materialView = WSSynCaller.DirectQuery((string)ConcatThreeStrings(
                "\r\nselect  p.NCodeItemID, p.NCode, p.NCodeName, v.PureQty, v.Price, u.UOM, v.PureQty* v.Price as Amount,\r\n" +
                "        v.Description, \r\n" +
                "        v.ItemAttrib1, v.ItemAttrib2, v.ItemAttrib3, v.ItemAttrib4, v.ItemAttrib5, v.ItemAttrib6,\r\n" +
                "        v.SndPureQty, u2.UOM as SndUOM,n.NCodeName as BOMDoorStructNCodeName,d.InvoiceDetailID\r\n" +
                "from MMBOMHeaderParmValueList v\r\n" +
                "    inner join dbo.SMInvoiceDetail d on\r\n" +
                "        d.BOMHeaderID = v.BOMHeaderID\r\n" +
                "    left outer join dbo.BDNCode p on\r\n" +
                "\t\tp.NCodeItemID = v.NCodeItemID and\r\n" +
                "        p.NCodeClassID = 3 and \r\n" +
                "        p.NCodeIsLeaf = 1 and \r\n" +
                "        p.NCodeForbidden= 0\r\n" +
                "    left outer join dbo.MMItemBase i on\r\n" +
                "        v.NCodeItemID = i.NCodeItemID\r\n" +
                "\tleft outer join dbo.MMUOMGroup g on\r\n" +
                "\t\ti.UOMGroupID = g.UOMGroupID\r\n" +
                "    left outer join dbo.MMUOM u on\r\n" +
                "        g.UOMGroupBaseUOMID = u.UOMID\r\n" +
                "    left outer join dbo.MMUOM u2 on\r\n" +
                "        i.SndUOMID = u2.UOMID\r\n" +
                "    left outer join dbo.BDNCode n on\r\n" +
                "        n.NCodeItemID = v.BOMDoorStructID\r\n" +
                "where   d.InvoiceDetailID in (",
                IsStringEqual(invoiceDetailIds, "") ? "0" : invoiceDetailIds, ")"),
                null, ref materialCount, ref materialError, ref materialMessage, ref materialPageCount);

            int districtCount = 0;
            enDataProxyError districtError = default(enDataProxyError);
            string districtMessage = "";
            int districtPageCount = 0;
            districtView = null;
            // string.Format inserts the id list at {0}. The resulting view's table is the source
            // for the area sums below.
            districtView = WSSynCaller.DirectQuery((string)FormatSql(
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
                "do.InvoiceDetailID in ({0})", invoiceDetailIds),
                null, ref districtCount, ref districtError, ref districtMessage, ref districtPageCount);

            // The area columns are filled only when the district query returned a view. Otherwise
            // they stay DBNull.
            if (districtView != null)
            {
                rows = (IEnumerator)GetRowEnumerator(GetTableRows(mainTable));
                try
                {
                    while (MoveNext6(rows))
                    {
                        DataRow row = (DataRow)GetCurrentItem(rows);
                        // Trim removes surrounding white space, and rows with an empty id are
                        // skipped.
                        string detailId = (string)TrimString(GetRowValue(row, "InvoiceDetailID").ToString());
                        if (IsStringEqual(detailId, ""))
                        {
                            continue;
                        }
                        // Sums DistrictArea for this detail's districts whose name starts with F
                        // (fixed area) or A (activity area). DataTable.Compute returns DBNull when
                        // no district matches, and that DBNull is stored in the row as is.
                        object fixArea = ComputeAggregate(GetViewTable(districtView), "sum(DistrictArea)",
                            ConcatStrings("WPDistrictName like 'F%' and InvoiceDetailID=", detailId));
                        SetRowValue(row, "WPTotalFixArea", fixArea);
                        object activityArea = ComputeAggregate(GetViewTable(districtView), "sum(DistrictArea)",
                            ConcatStrings("WPDistrictName like 'A%' and InvoiceDetailID=", detailId));
                        SetRowValue(row, "WPTotalActivityArea", activityArea);
                        // Each sum is converted with Convert.ToInt64, which rounds to the nearest
                        // integer and sends halves to even, before adding. For example, a fixed
                        // area of 2.5 and an activity area of 3.6 give 2 + 4 = 6. A DBNull sum
                        // counts as 0.
                        long totalArea = ToInt64(fixArea == DBNull.Value ? (object)0 : fixArea) +
                            ToInt64(activityArea == DBNull.Value ? (object)0 : activityArea);
                        SetRowValue(row, "WPTotalArea", totalArea);
                    }
                }
                finally
                {
                    disposable = rows as IDisposable;
                    if (disposable != null)
                        DisposeObject(disposable);
                }
            }

            int fanCount = 0;
            enDataProxyError fanError = default(enDataProxyError);
            string fanMessage = "";
            int fanPageCount = 0;
            WSSynCaller.DirectQuery((string)FormatSql(
                "\r\nselect df.InvoiceDetailWPDistrictID,df.FanName,\r\n" +
                "df.FanType,df.FanWidth,df.FanHeight,df.FanLeafType,df.FanOpen\r\n" +
                "from SMInvoiceDetailWPDistrictFan df\r\n" +
                "left join dbo.SMInvoiceDetailWPDistrict d on\r\n" +
                "  d.InvoiceDetailWPDistrictID = df.InvoiceDetailWPDistrictID\r\n" +
                "left join dbo.SMInvoiceDetailWPDoor do on\r\n" +
                "  d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID\r\n" +
                "where\r\n" +
                "do.InvoiceDetailID in ({0})", invoiceDetailIds),
                null, ref fanCount, ref fanError, ref fanMessage, ref fanPageCount);

            // The report's data sources are built from the request first. The main table is then
            // registered under the name the report parameters hold at index 0.
            BuildDataSourceByArgs(e);
            ((IReportParms)GetReportParms(e)).AddDataSource(
                (string)GetDataSourceName(GetReportParms(e), 0), null, mainTable, null);
            // The request and the finished main table are passed to
            // TableBizObjMapper.EnsureTableBizObj.
            InvokeRecordProcessor(e, mainTable);

            if (snView != null)
            {
                // Clearing the filter publishes every fetched barcode row, not just the last main
                // row's.
                SetViewFilter(snView, "");
                ((IReportParms)GetReportParms(e)).AddDataSource(@"条码清单", null, snView, null);
                SetTableName(GetViewTable(snView), @"条码清单");
                // A copy of the renamed table is added to the data set. DataTableCollection.Add
                // throws DuplicateNameException if the set already holds a table with that name.
                AddTableToSet(GetDataSetTables(GetReportDataSource(e)), CopyTable(GetViewTable(snView)));
            }

            // The null check is on bomView, while the table registered is childTable, which may be
            // the simulated replacement.
            if (bomView != null)
            {
                ((IReportParms)GetReportParms(e)).AddDataSource(@"DataSet_10027_销售订单子物料明细", null, childTable, null);
                SetTableName(childTable, @"DataSet_10027_销售订单子物料明细");
                AddTableToSet(GetDataSetTables(GetReportDataSource(e)), CopyTable(childTable));
            }

            // The district, door and fan-size tables are registered only with the report
            // parameters and are not added to the data set.
            if (districtTable != null)
            {
                ((IReportParms)GetReportParms(e)).AddDataSource(@"窗型区域信息", null, districtTable, null);
            }

            if (doorInfoTable != null)
            {
                ((IReportParms)GetReportParms(e)).AddDataSource(@"窗型信息", null, doorInfoTable, null);
            }

            if (materialView != null)
            {
                ((IReportParms)GetReportParms(e)).AddDataSource(@"多选材料清单", null, (DataTable)GetViewTable(materialView), null);
                SetTableName(GetViewTable(materialView), @"多选材料清单");
                // The view has no filter, so ToTable adds a new table with all of the view's rows.
                // The table registered above is the view's own table.
                AddTableToSet(GetDataSetTables(GetReportDataSource(e)), ViewToTable(materialView));
            }

            if (fanSizeTable != null)
            {
                ((IReportParms)GetReportParms(e)).AddDataSource(@"窗扇尺寸", null, fanSizeTable, null);
            }
        }

        /// <summary>
        /// e is the comma-separated BOM header id list, inserted into the filter "BOMHeaderID in( …
        /// )".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DataView QueryBomView(object e)
        {
            int count = 0;
            string message = "";
            enDataProxyError error = default(enDataProxyError);

            DataView view = WSSynCaller.GetOnePage(false, 55300, (string)ConcatThreeStrings("BOMHeaderID in( ", e, ")"), ref count, ref error, ref message);

            // The query's count, error and message are handed to WinFunction.ParseDBReturn before
            // the view is returned.
            ParseDbReturn(count, error, message);

            return view;
        }

        /// <summary>
        /// Encodes an Image as GIF into a MemoryStream and returns its bytes. The stream is closed
        /// in the finally block, whether encoding succeeds or fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] ConvertImageToBytes(object e)
        {
            MemoryStream stream = null;
            try
            {
                stream = new MemoryStream();
                // Image.Save throws when the image cannot be encoded. ArgumentNullException is
                // caught and thrown again, and other exceptions pass through unchanged.
                SaveImage(e, stream, GetGifFormat());
                return (byte[])ToByteArray(stream);
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
            finally
            {
                CloseStream(stream);
            }
        }

        /// <summary>
        /// The report initializer runs before the per-instance hook.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportBuilder()
        {
            InitializeDependencies();
            InitializeInstance(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportHandled(object e, bool o)
        {
            ((RequestReportArgs)e).Handled = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageTitle(object e)
        {
            return ((RequestReportArgs)e).PageTitle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BuildParametersFromArgs(object e)
        {
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs((RequestReportArgs)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportDataSource(object e)
        {
            return ((RequestReportArgs)e).DataSource;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataSetTables(object e)
        {
            return ((DataSet)e).Tables;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableAt(object e, int o)
        {
            return ((DataTableCollection)e)[o];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetViewFilter(object e, object o)
        {
            ((DataView)e).RowFilter = (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ViewToTable(object e)
        {
            return ((DataView)e).ToTable();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultView(object e)
        {
            return ((DataTable)e).DefaultView;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableRows(object e)
        {
            return ((DataTable)e).Rows;
        }

        /// <summary>
        /// InternalDataCollectionBase is the shared base of DataRowCollection, DataColumnCollection
        /// and DataTableCollection, so this helper counts rows or columns alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object e)
        {
            return ((InternalDataCollectionBase)e)
                .Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowConfirmMessage(object e, MessageBoxDefaultButton o)
        {
            return WinFunction.ShowConfirmMessage(
                (string)e, o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableColumns(object e)
        {
            return ((DataTable)e).Columns;
        }

        /// <summary>
        /// DataColumnCollection.Contains matches column names case-insensitively.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ColumnExists(object e, object o)
        {
            return ((DataColumnCollection)e).Contains(
                (string)o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ResolveType(RuntimeTypeHandle e)
        {
            return Type.GetTypeFromHandle(e);
        }

        /// <summary>
        /// DataColumnCollection.Add throws DuplicateNameException when the name already exists,
        /// which is why most additions are guarded by ColumnExists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddColumn(object e, object o, Type p)
        {
            return ((DataColumnCollection)e).Add(
                (string)o, p);
        }

        /// <summary>
        /// This helper is used for both row and column collections. Modifying the collection while
        /// enumerating it invalidates the enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowEnumerator(object e)
        {
            return ((InternalDataCollectionBase)e)
                .GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentItem(object e)
        {
            return ((IEnumerator)e).Current;
        }

        /// <summary>
        /// The DataRow indexer throws ArgumentException for a column name the table lacks. A null
        /// field comes back as DBNull.Value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object e, object o)
        {
            return ((DataRow)e)[(string)o];
        }

        /// <summary>
        /// String comparison is by value. A null string differs from "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool NotEquals(object e, object o)
        {
            return (string)e != (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object e, object o)
        {
            return (string)e + (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNext6(object e)
        {
            return ((IEnumerator)e).MoveNext();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object e)
        {
            ((IDisposable)e).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsStringEqual(object e, object o)
        {
            return (string)e == (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object e, object o, object p)
        {
            return (string)e + (string)o + (string)p;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExecuteViewQuery(int e, object o)
        {
            return PageCommonHelper.ClientExcuteSQL
                .ExecuteViewQuery(e, (string)o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetViewCount(object e)
        {
            return ((DataView)e).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewEnumerator(object e)
        {
            return ((DataView)e).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowViewValue(object e, object o)
        {
            return ((DataRowView)e)[(string)o];
        }

        /// <summary>
        /// Convert.ToInt16 returns 0 for null, throws InvalidCastException for DBNull, and throws
        /// OverflowException outside the Int16 range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static short ToInt16(object e)
        {
            return System.Convert.ToInt16(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatFourStrings(object e, object o, object p, object q)
        {
            return (string)e + (string)o +
                (string)p + (string)q;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowValue(object e, object o, object p)
        {
            ((DataRow)e)[(string)o] = p;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrBlank(object e)
        {
            return string.IsNullOrWhiteSpace(
                (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadBomView(object e)
        {
            return QueryBomView(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewTable(object e)
        {
            return ((DataView)e).Table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportTemplateConfig(object e)
        {
            return ((RequestReportArgs)e)
                .ReportTemplateConfig;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBizObjectId(object e)
        {
            return ((RequestReportArgs)e).BizObjID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnName(object e)
        {
            return ((DataColumn)e)
                .ColumnName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetColumnType(object e)
        {
            return ((DataColumn)e).DataType;
        }

        /// <summary>
        /// An empty character array makes TrimEnd remove trailing white space.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimEndChars(object e, object o)
        {
            return ((string)e).TrimEnd(
                (char[])o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowViewValue(object e, object o, object p)
        {
            ((DataRowView)e)[(string)o] = p;
        }

        /// <summary>
        /// Convert.ToInt64 rounds fractional values to the nearest integer, with halves going to
        /// the even neighbour, and throws InvalidCastException for DBNull.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long ToInt64(object e)
        {
            return System.Convert.ToInt64(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAccessoryImage(long e, eAccessoryBillType o, object p)
        {
            return CommonHelper
                .GetImgFromAccessory(e, o, (string)p);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToImageBytes(object e)
        {
            return ConvertImageToBytes(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWPDistrictTable(object e)
        {
            return TSCommonData.GetWPDistrict(
                (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWPDoorInfoTable(object e)
        {
            return TSCommonData.GetWPDoorInfo(
                (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWPFanSizeTable(object e)
        {
            return TSCommonData.GetWPFanSize(
                (DataTable)e);
        }

        /// <summary>
        /// The id list replaces {0}. Any other literal brace in the format text would have to be
        /// doubled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatSql(object e, object o)
        {
            return string.Format((string)e, o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimString(object e)
        {
            return ((string)e).Trim();
        }

        /// <summary>
        /// DataTable.Compute applies the filter, then the aggregate. A sum over no matching rows
        /// yields DBNull.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ComputeAggregate(object e, object o, object p)
        {
            return ((DataTable)e).Compute(
                (string)o, (string)p);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BuildDataSourceByArgs(object e)
        {
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(
                (RequestReportArgs)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportParms(object e)
        {
            return ((RequestReportArgs)e).ReportParms;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataSourceName(object e, int o)
        {
            return ((IReportParms)e)
                .GetDataName(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeRecordProcessor(object e, object o)
        {
            TableBizObjMapper.EnsureTableBizObj(e, o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTableName(object e, object o)
        {
            ((DataTable)e).TableName = (string)o;
        }

        /// <summary>
        /// DataTable.Copy duplicates both the structure and the data and keeps the table name,
        /// which is why tables are renamed before being copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CopyTable(object e)
        {
            return ((DataTable)e).Copy();
        }

        /// <summary>
        /// The set rejects a second table with the same name by throwing DuplicateNameException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTableToSet(object e, object o)
        {
            ((DataTableCollection)e).Add(
                (DataTable)o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ParseDbReturn(int e, enDataProxyError o, object p)
        {
            WinFunction.ParseDBReturn(e, o, (string)p);
        }

        /// <summary>
        /// Every image stored in ChildItemImage is encoded in this format.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGifFormat()
        {
            return ImageFormat.Gif;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveImage(object e, object o, object p)
        {
            ((Image)e).Save((Stream)o, (ImageFormat)p);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToByteArray(object e)
        {
            return ((MemoryStream)e).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object e)
        {
            ((Stream)e).Close();
        }

        /// <summary>
        /// Called from the constructor before the per-instance hook.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeDependencies()
        {
            Startup.ReportInitializer.Initialize();
        }
    }
}
