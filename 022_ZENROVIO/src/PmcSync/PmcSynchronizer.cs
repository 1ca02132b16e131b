/*
 * Keeps a per-assembly cache of PMC tables in the static Managers dictionary, so the data survives
 * between calls. Synchronize first loads the account info and returns early unless the database
 * monitor is running. It then gets or creates the cached PMCManager and reads three version
 * numbers from the first row of a fetched table. It reloads only the stock, item/child and
 * purchase sections whose version differs from the cached one, or all of them when ForceRefresh is
 * set. The item table is built by turning child rows into RowFilter expressions over a merged
 * barcode table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using App.DatabaseMonitoring;
using c;
using DbConnectionHelpers;
using ZENROVIO.BLLIM.Factory;
using ZENROVIO.BLLIM.PMC;

namespace PmcSync
{
    class PmcSynchronizer
    {
        /// <summary>
        /// Shared by all synchronizer instances and keyed by assembly ID, so versions and tables
        /// loaded by one call are compared against on the next.
        /// </summary>
        internal static Dictionary<int, PMCManager> Managers = new Dictionary<int, PMCManager>();
        int _assemblyID;
        /// <summary>
        /// Set only when the try block runs to its end, including when the fetched table has no
        /// rows; an exception leaves it false.
        /// </summary>
        internal bool Completed = false;
        public bool ForceRefresh = false;

        public PmcSynchronizer(int AssemblyID)
        {
            _assemblyID = AssemblyID;
        }

        public void Synchronize()
        {
            DBInfo di = (DBInfo)DbInfoLoader.LoadDBAccountInfo(_assemblyID);
            // Returning here happens before Managers is touched, so no cache entry is created and
            // Completed stays false.
            if (!DatabaseMonitor.IsRunning)
                return;
            PMCManager pmcm = new PMCManager();
            // A newly created manager starts with all versions at 0, so its first run reloads
            // every section whose stored version is nonzero.
            if (Managers.ContainsKey(_assemblyID))
                pmcm = Managers[_assemblyID];
            else
                Managers.Add(_assemblyID, pmcm);
            try
            {
                using (DataTable dt = (DataTable)TableLoader.FetchTable(di))
                {
                    // With no rows there are no versions to compare, so nothing is logged or
                    // reloaded.
                    if (dt.Rows.Count > 0)
                    {
                        DateTime startTime = DateTime.Now;
                        ZENROVIO.Setting.DWLog.LogAutoProcessStart(AssemblyStart.InvokeID, 1, startTime);
                        DataRow dr = dt.Rows[0];
                        // Convert.ToInt64 throws on DBNull, and the catch then leaves the cache
                        // unchanged from this point and Completed false.
                        long stockVersion = Convert.ToInt64(dr["PMCStockVersion"]);
                        long smBillVersion = Convert.ToInt64(dr["PMCSMBillVersion"]);
                        long purchseVersion = Convert.ToInt64(dr["PMCPurchseVersion"]);
                        // The merged barcode table feeds both the stock and item sections, so it
                        // is built when either of their versions changed.
                        if (pmcm.StockVersion != stockVersion || pmcm.SmBillVersion != smBillVersion || ForceRefresh)
                        {
                            DataTable dtBarcode = (DataTable)TableLoader.LoadDataTable(di, 1);
                            DataTable dtStockAdjust = (DataTable)TableLoader.LoadDataTable(di, 2);
                            DataTable dtSMBillImport = (DataTable)TableLoader.LoadDataTable(di, 3);
                            // ImportRow adds the stock-adjust and bill-import rows into the
                            // barcode table's schema; their values land only in columns that exist
                            // there.
                            DataTable allBarcodeTable = dtBarcode.Copy();
                            if (dtStockAdjust != null)
                                foreach (DataRow dr1 in dtStockAdjust.Rows)
                                    allBarcodeTable.ImportRow(dr1);
                            if (dtSMBillImport != null)
                                foreach (DataRow dr1 in dtSMBillImport.Rows)
                                    allBarcodeTable.ImportRow(dr1);

                            if (pmcm.StockVersion != stockVersion || ForceRefresh)
                            {
                                pmcm.StockVersion = stockVersion;
                                // The stored copy is a separate table, so the RowFilter changes
                                // made below on allBarcodeTable's DefaultView do not touch it.
                                pmcm.StockTable = allBarcodeTable.Copy();
                            }
                            if (pmcm.SmBillVersion != smBillVersion || ForceRefresh)
                            {
                                DataTable childTable = (DataTable)TableLoader.LoadChildTable(di);
                                // Clone copies the schema only; rows arrive through the filter
                                // matches below.
                                pmcm.ItemTable = allBarcodeTable.Clone();
                                string filterStr = "";
                                // DataRow does not override equality, so this set tracks imported
                                // rows by reference.
                                HashSet<DataRow> importedRows = new HashSet<DataRow>();
                                foreach (DataRow dr1 in childTable.Rows)
                                {
                                    // A missing child ID stays 0, so that row adds no clause.
                                    long childItemNCodeID = 0;
                                    if (dr1["ChildItemNCodeID"] != DBNull.Value)
                                        childItemNCodeID = Convert.ToInt64(dr1["ChildItemNCodeID"]);
                                    if (dr1["ItemAttrib1Value"] != DBNull.Value)
                                        Convert.ToDecimal(dr1["ItemAttrib1Value"]);
                                    if (dr1["ItemAttrib2Value"] != DBNull.Value)
                                        Convert.ToDecimal(dr1["ItemAttrib2Value"]);
                                    decimal stdPrice = 0;
                                    if (dr1["ItemAttrib3Value"] != DBNull.Value)
                                        stdPrice = Convert.ToDecimal(dr1["ItemAttrib3Value"]);
                                    string color = dr1["ItemAttrib4Value"].ToString().TrimEnd();
                                    dr1["ItemAttrib5Value"].ToString().TrimEnd();
                                    string barcode = dr1["ItemAttrib6Value"].ToString().TrimEnd();
                                    // ItemType picks the clause: 1 matches item and color, 2
                                    // matches item plus an optional barcode and price, 3 matches
                                    // item only, and any other value adds nothing.
                                    int itemType = dr1["ItemType"] == DBNull.Value ? 0 : Convert.ToInt32(dr1["ItemType"]);
                                    if (childItemNCodeID > 0)
                                    {
                                        if (itemType == 1)
                                        {
                                            if (filterStr != "")
                                                filterStr += " or ";
                                            // Example: ID 42 with color Red gives (ItemNCodeID=42
                                            // and isnull(ItemAttrib4,'')='Red'), with single
                                            // quotes doubled so they stay inside the literal.
                                            filterStr += "(ItemNCodeID=" + childItemNCodeID + (color == "" ? ")" : " and isnull(ItemAttrib4,'')='" + color.Replace("'", "''") + "')");
                                        }
                                        if (itemType == 2)
                                        {
                                            if (filterStr != "")
                                                filterStr += " or ";
                                            // Example: ID 7 with no barcode and price 12.5 gives
                                            // (ItemNCodeID=7 and isnull(ItemAttrib3,0)=12.5).
                                            filterStr += "(ItemNCodeID=" + childItemNCodeID + (barcode == "" ? "" : " and isnull(ItemAttrib6,'')='" + barcode.Replace("'", "''") + "'") + (stdPrice == decimal.Zero ? "" : " and isnull(ItemAttrib3,0)=" + stdPrice.ToString()) + ")";
                                        }
                                        if (itemType == 3)
                                        {
                                            if (filterStr != "")
                                                filterStr += " or ";
                                            filterStr += "(ItemNCodeID=" + childItemNCodeID + ")";
                                        }
                                        // The filter is flushed in batches once it passes 200
                                        // characters, which keeps each RowFilter expression short.
                                        // A row matched by clauses in two batches is imported
                                        // once.
                                        if (filterStr.Length > 200)
                                        {
                                            allBarcodeTable.DefaultView.RowFilter = filterStr;
                                            foreach (DataRowView drv in allBarcodeTable.DefaultView)
                                                if (importedRows.Add(drv.Row))
                                                    pmcm.ItemTable.ImportRow(drv.Row);
                                            filterStr = "";
                                        }
                                    }
                                }
                                // An empty RowFilter would show every row, so an always-false
                                // expression is used when no clauses are left to flush.
                                if (filterStr == "")
                                    filterStr = "1<>1";
                                allBarcodeTable.DefaultView.RowFilter = filterStr;
                                foreach (DataRowView drv in allBarcodeTable.DefaultView)
                                    if (importedRows.Add(drv.Row))
                                        pmcm.ItemTable.ImportRow(drv.Row);
                                // The version is stored only after the item table is built, so an
                                // exception before this point leaves the old version and the next
                                // run rebuilds.
                                pmcm.ChildTable = childTable.Copy();
                                pmcm.SmBillVersion = smBillVersion;
                            }
                        }
                        if (pmcm.PurchaseVersion != purchseVersion || ForceRefresh)
                        {
                            DataTable ptTable = (DataTable)TableLoader.LoadSecondaryTable(di);
                            pmcm.PurchaseVersion = purchseVersion;
                            pmcm.PurchaseTable = ptTable;
                        }
                        // Milliseconds elapsed since the start log entry.
                        int executeMS = (int)(DateTime.Now.Subtract(startTime).TotalMilliseconds);
                        ZENROVIO.Setting.DWLog.LogAutoProcessEnd(AssemblyStart.InvokeID, DateTime.Now, executeMS);
                        // Incremented after the end entry so the next run logs under a new ID.
                        AssemblyStart.InvokeID++;
                    }
                }
                Completed = true;
            }
            catch (Exception ex)
            {
            }
        }
    }
}
