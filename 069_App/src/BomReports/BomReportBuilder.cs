/*
 * Builds the data for a bill-of-materials report from the invoice detail rows in a report request.
 * It loads the BOM rows for the headers found, scales child quantities by invoice quantity and
 * runs a cutting optimisation to get material lists. It then registers the detail, BOM and
 * material tables as report data sources. Before optimisation, invoice numbers are prefixed onto
 * child codes and ids, so that results for different orders stay apart; afterwards the prefixes
 * are stripped or split back out. The many small static members each wrap one cast and one
 * framework or platform call.
 */
namespace BomReports
{
    internal partial class BomReportBuilder
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void dkb(object instance) { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildBomReport(object e)
        {
            // The request is flagged as handled before anything else runs, including the
            // confirmation prompt that may end the method by throwing.
            SetHandled(e, true);
            GetPageTitle(e);
            BuildParameters(e);
            // Only the first table of the request's data set is read; the collection indexer
            // throws IndexOutOfRangeException if the set holds no tables.
            System.Data.DataTable sourceTable = (System.Data.DataTable)GetTableAt(GetTables(GetDataSource(e)), 0);
            System.Data.DataView detailView = new System.Data.DataView(sourceTable);
            // Keeps only rows that carry an invoice detail id; the copy made next holds just those
            // rows.
            SetRowFilter(detailView, "InvoiceDetailID is not null");
            // ToTable copies the visible rows into a new table, so the trimming and column
            // additions below leave the request's own table alone unless the fallback path is
            // taken.
            System.Data.DataTable detailTable = (System.Data.DataTable)ViewToTable(detailView);
            if (GetCount(GetRows(detailTable)) == 0)
            {
                // The second button, No, is the default. Answering No throws an exception with an
                // empty message, so no report data is built.
                if (System.Windows.Forms.DialogResult.No == ShowConfirm("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", System.Windows.Forms.MessageBoxDefaultButton.Button2))
                    throw new System.Exception("");
                // On this path detailTable is the request's own table, so the description trimming
                // and the added column below change it in place.
                detailTable = sourceTable;
            }

            // Added as a string column when absent; later loops copy every detail column into the
            // BOM and material tables, so this column travels with them.
            if (!HasColumn(GetColumns(detailTable), "GlassStyleDescription"))
                AddColumn(GetColumns(detailTable), "GlassStyleDescription", ResolveType(typeof(string).TypeHandle));

            // Comma-separated list of distinct BOM header ids in first-seen order, later placed
            // inside a SQL in-list.
            string bomHeaderIds = "";
            // Holds the first detail row seen for each invoice number, keyed by the number parsed
            // to long; the material step fills blank columns from it.
            System.Collections.Generic.Dictionary<long, System.Data.DataRow> invoiceRows = new System.Collections.Generic.Dictionary<long, System.Data.DataRow>();
            // Holds the invoice quantity of the first detail row for each BOM header id; that
            // value multiplies the header's child quantities.
            System.Collections.Generic.Dictionary<long, int> invoiceQuantities = new System.Collections.Generic.Dictionary<long, int>();

            // The enumerator, try block and dispose-if-IDisposable in finally match what a foreach
            // expands to; the same shape repeats for every loop below.
            System.Collections.IEnumerator enumerator = (System.Collections.IEnumerator)GetCollectionEnumerator(GetRows(detailTable));
            try
            {
                while (MoveNextItem(enumerator))
                {
                    System.Data.DataRow detailRow = (System.Data.DataRow)GetCurrent(enumerator);
                    // DBNull.ToString yields an empty string, so a null description becomes ""
                    // here and is written back to the row.
                    SetRowValue(detailRow, "DetailDescription", TrimString(GetRowValue(detailRow, "DetailDescription").ToString()));
                    // TrimEnd with an empty char array removes trailing white space only; the same
                    // call is used for every code and id in this file.
                    string bomHeaderId = (string)TrimEndChars(GetRowValue(detailRow, "BOMHeaderID").ToString(), new char[0]);
                    string invoiceNo = (string)TrimEndChars(GetRowValue(detailRow, "InvoiceNo").ToString(), new char[0]);
                    // Rows without a BOM header id add nothing to the quantity map, the id list or
                    // the invoice map.
                    if (!IsNotEqual(bomHeaderId, ""))
                        continue;

                    // Convert.ToInt32 throws on DBNull, so every row that has a header id must
                    // also have an invoice quantity.
                    int invoiceQty = ToInt(GetRowValue(detailRow, "InvoiceQty"));
                    // Only the first quantity per header is kept: rows (header 12, quantity 4)
                    // then (12, 6) leave 4.
                    if (!invoiceQuantities.ContainsKey(ToLongKey(bomHeaderId)))
                        invoiceQuantities.Add(ToLongKey(bomHeaderId), invoiceQty);

                    // Wrapping both sides in commas matches whole ids only. The list "12,5"
                    // becomes ",12,5," and the id "2" becomes ",2,", which is not found, while a
                    // plain Contains on "12,5" would find "2".
                    if (!StringContains(ConcatThree(",", bomHeaderIds, ","), ConcatThree(",", bomHeaderId, ",")))
                    {
                        // A comma goes in only between ids, so the list never starts with one:
                        // "12", then "12,5".
                        if (IsNotEqual(bomHeaderIds, ""))
                            bomHeaderIds = (string)ConcatStrings(bomHeaderIds, ",");
                        bomHeaderIds = (string)ConcatStrings(bomHeaderIds, bomHeaderId);
                    }

                    // InvoiceNo is parsed as Int64, so a non-numeric invoice number throws
                    // FormatException here.
                    if (!invoiceRows.ContainsKey(ToLongKey(invoiceNo)))
                        invoiceRows.Add(ToLongKey(invoiceNo), detailRow);
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null)
                    DisposeItem(disposable);
            }

            // With no header ids the list becomes "0", which keeps the in-list query valid; the
            // same "0" later tells the material step to skip.
            if (IsBlank(bomHeaderIds))
                bomHeaderIds = "0";

            // Runs the server query for all listed headers at once through QueryBomView.
            System.Data.DataView bomView = (System.Data.DataView)LoadBomView(bomHeaderIds);
            // From here on, every loop and every ToTable copy sees only rows whose
            // BOMDoorFormulaType is 0.
            SetRowFilter(bomView, "BOMDoorFormulaType=0");
            SetSort(bomView, "BOMDoorFormulaType asc");

            enumerator = (System.Collections.IEnumerator)GetViewEnumerator(bomView);
            try
            {
                while (MoveNextItem(enumerator))
                {
                    System.Data.DataRowView bomRow = (System.Data.DataRowView)GetCurrent(enumerator);
                    long bomHeaderKey = ToLong(GetViewValue(bomRow, "BOMHeaderID"));
                    // BOM rows whose header has no recorded quantity keep their per-unit quantity.
                    if (!invoiceQuantities.ContainsKey(bomHeaderKey))
                        continue;
                    // Per-unit child quantity times invoice quantity, for example 2.5 × 4 = 10.
                    // Convert.ToDecimal throws if ChildItemQty is DBNull.
                    SetViewValue(bomRow, "ChildItemQty", (object)MultiplyDecimal(ToDecimal(GetViewValue(bomRow, "ChildItemQty")), IntToDecimal(invoiceQuantities[bomHeaderKey])));
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null)
                    DisposeItem(disposable);
            }

            // RunOptimization later renames ChildItemNCodeName to ItemNCodeName in a copy of this
            // table. Renaming the parent column first avoids a name clash, which would make
            // DataColumnCollection throw DuplicateNameException.
            SetColumnName(GetColumn(GetColumns(GetViewTable(bomView)), "ItemNCodeName"), "ParentItemNCodeName");

            enumerator = (System.Collections.IEnumerator)GetViewEnumerator(bomView);
            try
            {
                while (MoveNextItem(enumerator))
                {
                    System.Data.DataRowView bomRow = (System.Data.DataRowView)GetCurrent(enumerator);
                    // Prefixes the invoice number and "&": invoice "1024" with code "A01" gives
                    // "1024&A01". The same child code under two orders therefore yields two
                    // distinct codes, and the material step can split them at "&".
                    if (IsNotEqual(TrimEndChars(GetViewValue(bomRow, "ChildItemNCode").ToString(), new char[0]), ""))
                        SetViewValue(bomRow, "ChildItemNCode", ConcatThree(GetViewValue(bomRow, "InvoiceNo").ToString(), "&", TrimEndChars(GetViewValue(bomRow, "ChildItemNCode").ToString(), new char[0])));
                    // A DBNull id is left as it is and gets no prefix.
                    if (GetViewValue(bomRow, "ChildItemNCodeID") == (object)System.DBNull.Value)
                        continue;
                    // The id takes the invoice number with no separator, "1024" + "77" giving
                    // "102477". Because of this, it is later stripped by the invoice number's
                    // length rather than split.
                    SetViewValue(bomRow, "ChildItemNCodeID", ConcatStrings(GetViewValue(bomRow, "InvoiceNo").ToString(), GetViewValue(bomRow, "ChildItemNCodeID").ToString()));
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null)
                    DisposeItem(disposable);
            }

            System.Data.DataTable materialWithOrderTable, materialTable, otherTable;
            // The ToTable copy is what RunOptimization renames and may pad with a placeholder row;
            // bomView keeps its original column names.
            RunOptimization(ViewToTable(bomView), out materialWithOrderTable, out materialTable, out otherTable);

            // Each detail column missing from materialTable is added with the same type, so the
            // fill step below can read and write every detail column by name.
            enumerator = (System.Collections.IEnumerator)GetCollectionEnumerator(GetColumns(detailTable));
            try
            {
                while (MoveNextItem(enumerator))
                {
                    System.Data.DataColumn column = (System.Data.DataColumn)GetCurrent(enumerator);
                    if (HasColumn(GetColumns(materialTable), GetColumnName(column)))
                        continue;
                    AddColumn(GetColumns(materialTable), GetColumnName(column), GetColumnType(column));
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null)
                    DisposeItem(disposable);
            }

            // Undoes the prefixes on the BOM view before it becomes the BOM report table: Replace
            // removes "1024&" from "1024&A01", leaving "A01".
            enumerator = (System.Collections.IEnumerator)GetViewEnumerator(bomView);
            try
            {
                while (MoveNextItem(enumerator))
                {
                    System.Data.DataRowView bomRow = (System.Data.DataRowView)GetCurrent(enumerator);
                    SetViewValue(bomRow, "ChildItemNCode", ReplaceString(TrimEndChars(GetViewValue(bomRow, "ChildItemNCode").ToString(), new char[0]), ConcatStrings(GetViewValue(bomRow, "InvoiceNo").ToString(), "&"), ""));
                    if (GetViewValue(bomRow, "ChildItemNCodeID") == (object)System.DBNull.Value)
                        continue;
                    // Drops as many leading characters as InvoiceNo has: "102477" with "1024"
                    // gives start 4 and length 6 − 4 = 2, which is "77".
                    SetViewValue(bomRow, "ChildItemNCodeID", SubstringAt(TrimEndChars(GetViewValue(bomRow, "ChildItemNCodeID").ToString(), new char[0]), GetLength(GetViewValue(bomRow, "InvoiceNo").ToString()), GetLength(GetViewValue(bomRow, "ChildItemNCodeID").ToString()) - GetLength(GetViewValue(bomRow, "InvoiceNo").ToString())));
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null)
                    DisposeItem(disposable);
            }

            // The material step runs only when at least one real header id was found.
            if (IsNotEqual(bomHeaderIds, "0"))
            {
                enumerator = (System.Collections.IEnumerator)GetCollectionEnumerator(GetRows(materialTable));
                try
                {
                    while (MoveNextItem(enumerator))
                    {
                        System.Data.DataRow materialRow = (System.Data.DataRow)GetCurrent(enumerator);
                        string itemCode = (string)TrimEndChars(GetRowValue(materialRow, "ItemNCode").ToString(), new char[0]);
                        if (!IsNotEqual(itemCode, ""))
                            continue;

                        // Splits at the first "&" added before optimisation: "1024&A01" gives
                        // index 4, so InvoiceNo is "1024" and ItemNCode starts at 5 with length 8
                        // − 4 − 1 = 3, which is "A01". Codes without "&" make IndexOf return −1,
                        // and Substring then throws.
                        int separatorIndex = IndexOfString(itemCode, "&");
                        SetRowValue(materialRow, "InvoiceNo", SubstringAt(itemCode, 0, separatorIndex));
                        SetRowValue(materialRow, "ItemNCode", SubstringAt(itemCode, separatorIndex + 1, GetLength(itemCode) - separatorIndex - 1));
                        // Parsed back to long so it matches the invoiceRows keys. Its text length
                        // strips the id prefix: "102477" with "1024" gives "77".
                        long invoiceNo = ToLong(GetRowValue(materialRow, "InvoiceNo"));
                        string itemId = GetRowValue(materialRow, "ItemNCodeID").ToString();
                        if (IsNotEqual(itemId, ""))
                            SetRowValue(materialRow, "ItemNCodeID", SubstringAt(TrimEndChars(itemId, new char[0]), GetLength(invoiceNo.ToString()), GetLength(itemId) - GetLength(invoiceNo.ToString())));
                        // Material rows whose invoice has no recorded detail row keep only the
                        // optimiser's values.
                        if (!invoiceRows.ContainsKey(invoiceNo))
                            continue;

                        System.Collections.IEnumerator columns = (System.Collections.IEnumerator)GetCollectionEnumerator(GetColumns(detailTable));
                        try
                        {
                            while (MoveNextItem(columns))
                            {
                                System.Data.DataColumn column = (System.Data.DataColumn)GetCurrent(columns);
                                // Only columns that are blank after trimming, DBNull included, are
                                // filled, so values from the optimiser win. The filler is the
                                // first detail row of that invoice.
                                if (!IsEqual(TrimEndChars(GetRowValue(materialRow, GetColumnName(column)).ToString(), new char[0]), ""))
                                    continue;
                                SetRowValue(materialRow, GetColumnName(column), GetRowValue(invoiceRows[invoiceNo], GetColumnName(column)));
                            }
                        }
                        finally
                        {
                            System.IDisposable disposable = columns as System.IDisposable;
                            if (disposable != null)
                                DisposeItem(disposable);
                        }
                    }
                }
                finally
                {
                    System.IDisposable disposable = enumerator as System.IDisposable;
                    if (disposable != null)
                        DisposeItem(disposable);
                }
            }

            // bomTable stays null only if the query returned no view; the method then registers
            // just the detail table.
            System.Data.DataTable bomTable = null;
            if (bomView != null)
            {
                // A standalone copy with a fresh view lets the per-header filter below work
                // without touching the queried view.
                bomTable = (System.Data.DataTable)ViewToTable(bomView);
                bomView = new System.Data.DataView(bomTable);

                // Adds each detail column to bomTable so every BOM row can carry the values of its
                // detail row.
                enumerator = (System.Collections.IEnumerator)GetCollectionEnumerator(GetColumns(detailTable));
                try
                {
                    while (MoveNextItem(enumerator))
                    {
                        System.Data.DataColumn column = (System.Data.DataColumn)GetCurrent(enumerator);
                        if (HasColumn(GetColumns(bomTable), GetColumnName(column)))
                            continue;
                        AddColumn(GetColumns(bomTable), GetColumnName(column), GetColumnType(column));
                    }
                }
                finally
                {
                    System.IDisposable disposable = enumerator as System.IDisposable;
                    if (disposable != null)
                        DisposeItem(disposable);
                }

                // ChildItemDescription is a string column and ChildItemIndex an int column, each
                // added only when absent.
                if (!HasColumn(GetColumns(bomTable), "ChildItemDescription"))
                    AddColumn(GetColumns(bomTable), "ChildItemDescription", ResolveType(typeof(string).TypeHandle));
                if (!HasColumn(GetColumns(bomTable), "ChildItemIndex"))
                    AddColumn(GetColumns(bomTable), "ChildItemIndex", ResolveType(typeof(int).TypeHandle));

                enumerator = (System.Collections.IEnumerator)GetCollectionEnumerator(GetRows(detailTable));
                try
                {
                    while (MoveNextItem(enumerator))
                    {
                        System.Data.DataRow detailRow = (System.Data.DataRow)GetCurrent(enumerator);
                        string bomHeaderId = (string)TrimEndChars(GetRowValue(detailRow, "BOMHeaderID").ToString(), new char[0]);
                        if (!IsNotEqual(bomHeaderId, ""))
                            continue;

                        // The id is placed in the filter without quotes, so it must be numeric
                        // text. Each detail row with a header id then sees only that BOM's rows.
                        SetRowFilter(bomView, ConcatStrings("BOMHeaderID = ", bomHeaderId));
                        // Numbering restarts at 1 for each detail row: three BOM rows get 1, 2 and
                        // 3. When several detail rows share a header, the same rows are visited
                        // again and end with the last detail row's values.
                        int childIndex = 1;
                        System.Collections.IEnumerator bomRows = (System.Collections.IEnumerator)GetViewEnumerator(bomView);
                        try
                        {
                            while (MoveNextItem(bomRows))
                            {
                                System.Data.DataRowView bomRow = (System.Data.DataRowView)GetCurrent(bomRows);
                                SetViewValue(bomRow, "ChildItemIndex", (object)childIndex);
                                childIndex++;
                                // Taken before any detail values are written, so the BOM row's own
                                // Description is kept even if a detail column of that name later
                                // overwrites it.
                                SetViewValue(bomRow, "ChildItemDescription", GetViewValue(bomRow, "Description"));

                                System.Collections.IEnumerator columns = (System.Collections.IEnumerator)GetCollectionEnumerator(GetColumns(detailTable));
                                try
                                {
                                    while (MoveNextItem(columns))
                                    {
                                        System.Data.DataColumn column = (System.Data.DataColumn)GetCurrent(columns);
                                        if (!HasColumn(GetColumns(bomTable), GetColumnName(column)))
                                            continue;
                                        // Any BOM column sharing a name with a detail column takes
                                        // the detail row's value.
                                        SetViewValue(bomRow, GetColumnName(column), GetRowValue(detailRow, GetColumnName(column)));
                                    }
                                }
                                finally
                                {
                                    System.IDisposable disposable = columns as System.IDisposable;
                                    if (disposable != null)
                                        DisposeItem(disposable);
                                }
                            }
                        }
                        finally
                        {
                            System.IDisposable disposable = bomRows as System.IDisposable;
                            if (disposable != null)
                                DisposeItem(disposable);
                        }
                    }
                }
                finally
                {
                    System.IDisposable disposable = enumerator as System.IDisposable;
                    if (disposable != null)
                        DisposeItem(disposable);
                }
            }

            // Data sources are built from the request first. The detail table then goes under the
            // report's first data name, and the same table is handed to the table mapper with the
            // request.
            BuildDataSources(e);
            ((ZalveZa.BaseType.IReportParms)GetReportParms(e)).AddDataSource((string)GetDataSourceName(GetReportParms(e), 0), (string)null, detailTable, (System.Collections.Generic.Dictionary<string, string>)null);
            ForwardDataSource(e, detailTable);
            // Without a queried view, only the detail source is registered. Otherwise the BOM,
            // material and per-order material tables are added under fixed names.
            if (bomView == null)
                return;

            ((ZalveZa.BaseType.IReportParms)GetReportParms(e)).AddDataSource("DataSet_10027_销售订单子物料明细", (string)null, bomTable, (System.Collections.Generic.Dictionary<string, string>)null);
            ((ZalveZa.BaseType.IReportParms)GetReportParms(e)).AddDataSource("DataSet_10027_领料清单", (string)null, materialTable, (System.Collections.Generic.Dictionary<string, string>)null);
            ((ZalveZa.BaseType.IReportParms)GetReportParms(e)).AddDataSource("DataSet_10027_领料清单(含生产号)", (string)null, materialWithOrderTable, (System.Collections.Generic.Dictionary<string, string>)null);
        }

        /// <summary>
        /// Sends the id list as a filter such as "BOMHeaderID in( 12,5)" to GetOnePage with query
        /// code 55300. ParseDbReturn checks the return code, error and message before the view is
        /// returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static System.Data.DataView QueryBomView(object bomHeaderIds)
        {
            int returnCode = 0;
            CYSAREX.Data.Contants.enDataProxyError error = default(CYSAREX.Data.Contants.enDataProxyError);
            string message = "";
            System.Data.DataView bomView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 55300, (string)ConcatThree("BOMHeaderID in( ", bomHeaderIds, ")"), ref returnCode, ref error, ref message);
            ParseDbReturn(returnCode, error, message);
            return bomView;
        }

        /// <summary>
        /// Builds the filter "BizObjID =" followed by the id. ConcatStrings casts the id to string,
        /// so any other type throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static System.Data.DataView QueryBizObjView(object bizObjId)
        {
            int returnCode = 0;
            CYSAREX.Data.Contants.enDataProxyError error = default(CYSAREX.Data.Contants.enDataProxyError);
            string message = "";
            System.Data.DataView bizObjView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 19600, (string)ConcatStrings("BizObjID =", bizObjId), ref returnCode, ref error, ref message);
            ParseDbReturn(returnCode, error, message);
            return bizObjView;
        }

        /// <summary>
        /// Looks up an accessory by bill id, bill type 0 and file name. It returns null when no row
        /// matches and otherwise the first row's AccessoryContent as text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAccessoryContent(long billId, object fileName)
        {
            byte billType = 0;
            int returnCode = 0;
            CYSAREX.Data.Contants.enDataProxyError error = default(CYSAREX.Data.Contants.enDataProxyError);
            string message = "";
            // Single quotes in the file name are doubled, so "a'b.txt" becomes AccessoryFileName =
            // 'a''b.txt'. The numbers are rendered by string.Concat through ToString.
            System.Data.DataView accessoryView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, (string)ConcatObjects(new object[] { "AccessoryBillID= ", (object)billId, " and AccessoryBillType =", (object)billType, " and AccessoryFileName = '", System.Convert.ToString(fileName).Replace("'", "''"), "'" }), ref returnCode, ref error, ref message);
            ParseDbReturn(returnCode, error, message);
            if (GetViewCount(accessoryView) == 0)
                return null;
            return GetViewValue(GetViewRow(accessoryView, 0), "AccessoryContent").ToString();
        }

        /// <summary>
        /// Runs the cutting optimisation on the scaled BOM rows. If any step throws, the error is
        /// reported here and the caller is stopped without a second message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RunOptimization(object sourceTable, out System.Data.DataTable materialWithOrderTable, out System.Data.DataTable materialTable, out System.Data.DataTable otherTable)
        {
            long cuttingSew = default;
            string optimizeRange = default;
            long rejectLength = default, regularRuler = default;
            bool considerLenStep = default, considerStock = default;
            // Out parameters start as null, which meets the C# rule that they be assigned before a
            // normal return.
            materialWithOrderTable = null;
            materialTable = null;
            otherTable = null;
            try
            {
                // Six settings are read by key. The same key strings, TSRejectLenght included, are
                // used when the values are saved back below.
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSCuttingSew", out cuttingSew);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSOptimizeRange", out optimizeRange);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSRejectLenght", out rejectLength);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSRegularRuler", out regularRuler);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSConsiderLenStep", out considerLenStep);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSConsiderStock", out considerStock);
                ZalveZa.PageCommon.MTOptimize.OptimizeSet optimizeSet = new ZalveZa.PageCommon.MTOptimize.OptimizeSet();
                optimizeSet.CuttingSew = (int)cuttingSew;
                optimizeSet.ConsiderLenStep = considerLenStep;
                optimizeSet.OptimizeRange = optimizeRange;
                optimizeSet.RejectLenght = (int)rejectLength;
                optimizeSet.RegularRuler = (int)regularRuler;
                optimizeSet.ConsiderStock = considerStock;
                // Each value is written back under its key, with booleans stored as 1 or 0 and the
                // three lengths as the int values given to OptimizeSet.
                SaveSystemValue("TSCuttingSew", (object)optimizeSet.CuttingSew);
                SaveSystemValue("TSConsiderLenStep", (object)(optimizeSet.ConsiderLenStep ? 1 : 0));
                SaveSystemValue("TSOptimizeRange", optimizeSet.OptimizeRange);
                SaveSystemValue("TSRejectLenght", (object)optimizeSet.RejectLenght);
                SaveSystemValue("TSRegularRuler", (object)optimizeSet.RegularRuler);
                SaveSystemValue("TSConsiderStock", (object)(optimizeSet.ConsiderStock ? 1 : 0));
                // An empty view is passed as the optimiser's second view argument.
                System.Data.DataView emptyView = new System.Data.DataView();
                // After these renames, the table carries ItemNCodeID, ItemNCode, ItemNCodeName,
                // ItemAttrib1, ItemAttrib4 and ItemQty, the names written on the placeholder row
                // below.
                SetColumnName(GetColumn(GetColumns(sourceTable), "ChildItemNCodeID"), "ItemNCodeID");
                SetColumnName(GetColumn(GetColumns(sourceTable), "ChildItemNCode"), "ItemNCode");
                SetColumnName(GetColumn(GetColumns(sourceTable), "ChildItemNCodeName"), "ItemNCodeName");
                SetColumnName(GetColumn(GetColumns(sourceTable), "ItemAttrib1Value"), "ItemAttrib1");
                SetColumnName(GetColumn(GetColumns(sourceTable), "ItemAttrib4Value"), "ItemAttrib4");
                SetColumnName(GetColumn(GetColumns(sourceTable), "ChildItemQty"), "ItemQty");
                bool placeholderAdded = false;
                System.Data.DataRow placeholderRow;
                // An empty input gets one placeholder row with ids and codes 0, ItemAttrib1 100
                // and quantity 1, and the flag records that it must be cleared afterwards.
                if (GetCount(GetRows(sourceTable)) == 0)
                {
                    placeholderAdded = true;
                    placeholderRow = (System.Data.DataRow)NewDataRow(sourceTable);
                    SetRowValue(placeholderRow, "ItemNCodeID", (object)0);
                    SetRowValue(placeholderRow, "ItemNCode", (object)0);
                    SetRowValue(placeholderRow, "ItemNCodeName", (object)0);
                    SetRowValue(placeholderRow, "ItemAttrib1", (object)100);
                    SetRowValue(placeholderRow, "ItemQty", (object)1);
                    AddDataRow(GetRows(sourceTable), placeholderRow);
                }
                // The table's default view goes in. The outputs come back in the order material,
                // material with order and other, and "CustomBrand" is passed as the last argument.
                ZalveZa.PageCommon.MTOptimize.PerformOptimize.TSPerformOptimize(optimizeSet, (System.Data.DataView)GetDefaultView(sourceTable), emptyView, out materialTable, out materialWithOrderTable, out otherTable, "CustomBrand");
                if (placeholderAdded)
                {
                    // The per-order table, the material table and the input are cleared, so
                    // none of them keeps the dummy row's result.
                    ClearRows(GetRows(materialWithOrderTable));
                    ClearRows(GetRows(materialTable));
                    ClearRows(GetRows(sourceTable));
                }
                // Every per-order row gets the BOMHeaderID of the input's first row. After a
                // placeholder run, the per-order table is already empty, so the loop never reads
                // the cleared input.
                AddColumn(GetColumns(materialWithOrderTable), "BOMHeaderID", ResolveType(typeof(long).TypeHandle));
                System.Collections.IEnumerator rows = (System.Collections.IEnumerator)GetCollectionEnumerator(GetRows(materialWithOrderTable));
                try
                {
                    while (MoveNextItem(rows))
                    {
                        SetRowValue((System.Data.DataRow)GetCurrent(rows), "BOMHeaderID", GetRowValue(GetRowAt(GetRows(sourceTable), 0), "BOMHeaderID"));
                    }
                }
                finally
                {
                    System.IDisposable disposable = rows as System.IDisposable;
                    if (disposable != null)
                        DisposeItem(disposable);
                }
            }
            catch (System.Exception ex)
            {
                HandleError(ex);
                throw new System.Exception("");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BomReportBuilder()
        {
            // The startup initialiser runs before the instance hook receives the new object.
            InitializeDependencies();
            dkb(this);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetHandled(object e, bool o)
        {
            ((ZalveZa.BaseType.RequestReportArgs)e).Handled = o;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPageTitle(object e)
        {
            return ((ZalveZa.BaseType.RequestReportArgs)e).PageTitle;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BuildParameters(object e)
        {
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs((ZalveZa.BaseType.RequestReportArgs)e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSource(object e)
        {
            return ((ZalveZa.BaseType.RequestReportArgs)e).DataSource;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTables(object e)
        {
            return ((System.Data.DataSet)e).Tables;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableAt(object e, int o)
        {
            // The DataTableCollection indexer throws IndexOutOfRangeException for an index outside
            // the collection.
            return ((System.Data.DataTableCollection)e)[o];
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowFilter(object e, object o)
        {
            ((System.Data.DataView)e).RowFilter = (string)o;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ViewToTable(object e)
        {
            // ToTable copies the rows visible through the view's filter and sort into a new table
            // with the same columns.
            return ((System.Data.DataView)e).ToTable();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRows(object e)
        {
            return ((System.Data.DataTable)e).Rows;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCount(object e)
        {
            // DataRowCollection and DataColumnCollection both derive from
            // InternalDataCollectionBase, so this count serves rows and columns alike.
            return ((System.Data.InternalDataCollectionBase)e).Count;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowConfirm(object e, System.Windows.Forms.MessageBoxDefaultButton o)
        {
            return ZalveZa.Helper.WinFunction.ShowConfirmMessage((string)e, o);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetColumns(object e)
        {
            return ((System.Data.DataTable)e).Columns;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasColumn(object e, object o)
        {
            return ((System.Data.DataColumnCollection)e).Contains((string)o);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type ResolveType(System.RuntimeTypeHandle e)
        {
            return System.Type.GetTypeFromHandle(e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AddColumn(object e, object o, System.Type @as)
        {
            // Add throws DuplicateNameException for an existing name, which is why callers check
            // HasColumn first.
            return ((System.Data.DataColumnCollection)e).Add((string)o, @as);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object e)
        {
            return ((System.Data.InternalDataCollectionBase)e).GetEnumerator();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrent(object e)
        {
            return ((System.Collections.IEnumerator)e).Current;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object e, object o)
        {
            return ((System.Data.DataRow)e)[(string)o];
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TrimString(object e)
        {
            return ((string)e).Trim();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowValue(object e, object o, object @as)
        {
            ((System.Data.DataRow)e)[(string)o] = @as;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TrimEndChars(object e, object o)
        {
            // With an empty array, TrimEnd strips trailing white space.
            return ((string)e).TrimEnd((char[])o);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNotEqual(object e, object o)
        {
            // String inequality compares values ordinally, so null and "" count as different.
            return (string)e != (string)o;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ToInt(object e)
        {
            return System.Convert.ToInt32(e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long ToLongKey(object e)
        {
            // Convert.ToInt64 returns 0 for a null string and throws FormatException for
            // non-numeric text.
            return System.Convert.ToInt64((string)e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringContains(object e, object o)
        {
            return ((string)e).Contains((string)o);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object e, object o)
        {
            return string.Concat((string)e, (string)o);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveNextItem(object e)
        {
            return ((System.Collections.IEnumerator)e).MoveNext();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeItem(object e)
        {
            ((System.IDisposable)e).Dispose();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsBlank(object e)
        {
            // Returns true for null, empty or white-space-only text.
            return System.String.IsNullOrWhiteSpace((string)e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LoadBomView(object e)
        {
            return QueryBomView(e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSort(object e, object o)
        {
            ((System.Data.DataView)e).Sort = (string)o;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetViewEnumerator(object e)
        {
            return ((System.Data.DataView)e).GetEnumerator();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetViewValue(object e, object o)
        {
            return ((System.Data.DataRowView)e)[(string)o];
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long ToLong(object e)
        {
            // Convert.ToInt64 throws InvalidCastException on DBNull.
            return System.Convert.ToInt64(e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal ToDecimal(object e)
        {
            return System.Convert.ToDecimal(e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal IntToDecimal(int e)
        {
            return (decimal)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal MultiplyDecimal(decimal e, decimal o)
        {
            // Decimal multiplication throws OverflowException if the product is out of range.
            return e * o;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetViewValue(object e, object o, object @as)
        {
            ((System.Data.DataRowView)e)[(string)o] = @as;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetViewTable(object e)
        {
            return ((System.Data.DataView)e).Table;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetColumn(object e, object o)
        {
            // The name indexer returns null when no column has that name.
            return ((System.Data.DataColumnCollection)e)[(string)o];
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnName(object e, object o)
        {
            ((System.Data.DataColumn)e).ColumnName = (string)o;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object e, object o, object @as)
        {
            // string.Concat treats null parts as empty.
            return string.Concat((string)e, (string)o, (string)@as);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetColumnName(object e)
        {
            return ((System.Data.DataColumn)e).ColumnName;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetColumnType(object e)
        {
            return ((System.Data.DataColumn)e).DataType;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReplaceString(object e, object o, object @as)
        {
            return ((string)e).Replace((string)o, (string)@as);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetLength(object e)
        {
            return ((string)e).Length;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SubstringAt(object e, int o, int @as)
        {
            // Substring throws ArgumentOutOfRangeException for a negative start or length, or a
            // range past the end.
            return ((string)e).Substring(o, @as);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOfString(object e, object o)
        {
            // IndexOf with a string argument is culture-sensitive and returns −1 when the text is
            // absent.
            return ((string)e).IndexOf((string)o);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsEqual(object e, object o)
        {
            return (string)e == (string)o;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BuildDataSources(object e)
        {
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs((ZalveZa.BaseType.RequestReportArgs)e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetReportParms(object e)
        {
            return ((ZalveZa.BaseType.RequestReportArgs)e).ReportParms;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSourceName(object e, int o)
        {
            return ((ZalveZa.BaseType.IReportParms)e).GetDataName(o);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ForwardDataSource(object e, object o)
        {
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(e, o);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ParseDbReturn(int e, CYSAREX.Data.Contants.enDataProxyError o, object @as)
        {
            ZalveZa.Helper.WinFunction.ParseDBReturn(e, o, (string)@as);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object e)
        {
            // Each element is rendered through ToString, and null elements add nothing.
            return string.Concat((object[])e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetViewCount(object e)
        {
            return ((System.Data.DataView)e).Count;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetViewRow(object e, int o)
        {
            // Returns the DataRowView at that position in the view's filtered and sorted order.
            return ((System.Data.DataView)e)[o];
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SaveSystemValue(object e, object o)
        {
            ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Save((string)e, o);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object NewDataRow(object e)
        {
            // NewRow builds a detached row with the table's schema; it joins the table only
            // through AddDataRow.
            return ((System.Data.DataTable)e).NewRow();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddDataRow(object e, object o)
        {
            ((System.Data.DataRowCollection)e).Add((System.Data.DataRow)o);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDefaultView(object e)
        {
            return ((System.Data.DataTable)e).DefaultView;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearRows(object e)
        {
            ((System.Data.DataRowCollection)e).Clear();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object e, int o)
        {
            // Throws IndexOutOfRangeException when the collection is empty.
            return ((System.Data.DataRowCollection)e)[o];
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void HandleError(object e)
        {
            ZalveZa.Helper.WinFunction.DealWithError((System.Exception)e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeDependencies()
        {
            Startup.ReportInitializer.gpj();
        }
    }
}
