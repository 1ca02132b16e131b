/*
 * Prepares invoice-detail report data before it reaches the base report handler, and holds helpers
 * that run server queries and stored procedures. The report handler gathers the numeric
 * InvoiceDetailID values from the report's first table and fetches their matching rows through
 * GetBomDetailItems. It adds those rows to the dataset as a second table and adds three summary
 * columns to the detail table. It then fills the summary columns in one of two ways, chosen by the
 * template file's extension. The stored-procedure helpers each build a one-row input table and
 * show any message the procedure returns in a message box.
 */
using System;
using System.Data;
using CYSAREX.Data.Contants;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using TS.Data;
using TS.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.Data;

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceDetailDoor_Bill : PresentationEditPerm
    {
        /// <summary>
        /// Runs before the base handler and changes args.DataSource in place. When the source is
        /// null, nothing is changed and only the base handler runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            DataSet reportSet = args.DataSource;
            if (reportSet != null)
            {
                // The detail rows come from the first table only, so the dataset must have at
                // least one table.
                DataTable tempTab = reportSet.Tables[0];
                string bomDetailIDs = "";
                foreach (DataRow drDetail in tempTab.Rows)
                {
                    string invoiceDetailID = drDetail["InvoiceDetailID"].ToString().TrimEnd();
                    long invoiceDetailValue;
                    // Values that are not whole numbers are skipped, so only digits reach the
                    // filter text. For example, "12", "abc" and "15" give "12,15".
                    if (!long.TryParse(invoiceDetailID, out invoiceDetailValue))
                    {
                        continue;
                    }
                    if (bomDetailIDs != "")
                    {
                        bomDetailIDs = bomDetailIDs + ",";
                    }
                    bomDetailIDs = bomDetailIDs + invoiceDetailID;
                }

                // The rows come back as a DataView, and its underlying Table is what gets added.
                // When no numeric ID was found, GetBomDetailItems queries with "0" instead of an
                // empty list.
                DataTable bomTab = GetBomDetailItems(bomDetailIDs).Table;
                bomTab.TableName = "窗计价结果";
                reportSet.Tables.Add(bomTab);

                // Each column is added only when it is missing, because adding a column whose name
                // already exists throws DuplicateNameException.
                if (!tempTab.Columns.Contains("DetailDescription_PageTotal"))
                {
                    tempTab.Columns.Add("DetailDescription_PageTotal", typeof(string));
                }
                if (!tempTab.Columns.Contains("DoorPriceAddMinusDesc_PageTotal"))
                {
                    tempTab.Columns.Add("DoorPriceAddMinusDesc_PageTotal", typeof(string));
                }
                if (!tempTab.Columns.Contains("isDisplayInReport"))
                {
                    // A byte flag that is set to 1 on the rows that carry summary text in the
                    // paged layout.
                    tempTab.Columns.Add("isDisplayInReport", typeof(byte));
                }

                // Without a template configuration row, the summary columns stay empty.
                DataRow drTemplate = args.ReportTemplateConfig;
                if (drTemplate != null)
                {
                    // Templates whose name ends in .tsrpt get per-page summaries. Every other
                    // template gets a single summary on the last row.
                    if (drTemplate["ReportTemplateNameExt"].ToString().Trim().EndsWith(".tsrpt", StringComparison.OrdinalIgnoreCase))
                    {
                        // The template's Description value is read as the number of rows per page.
                        // If the template table has no such column, this branch does nothing more.
                        if (drTemplate.Table.Columns.Contains("Description"))
                        {
                            int pageRows = 23;
                            try
                            {
                                // This pads the table with blank rows until it holds whole pages.
                                // With 50 rows and 23 per page: 50 % 23 = 4, then (23 - 4) % 23 =
                                // 19, so 19 rows are added, giving 69. With 46 rows: (23 - 0) % 23
                                // = 0, so nothing is added. A text that does not parse, or a value
                                // of 0 (which makes the modulo throw DivideByZeroException), lands
                                // in the catch, and then no padding is done.
                                pageRows = int.Parse(drTemplate["Description"].ToString().TrimEnd());
                                int appendCount = (pageRows - tempTab.Rows.Count % pageRows) % pageRows;
                                for (int m = 0; m < appendCount; m++)
                                {
                                    // Blank rows hold DBNull in the text columns, and DBNull's
                                    // ToString gives "". So these rows add nothing to the
                                    // summaries.
                                    DataRow drAppend = tempTab.NewRow();
                                    tempTab.Rows.Add(drAppend);
                                }
                            }
                            catch
                            {
                                pageRows = 23;
                            }

                            string itemDescs = "";
                            string priceDescs = "";
                            // The row count is read after padding, so the padded rows are part of
                            // the loop.
                            int rowCount = tempTab.Rows.Count;
                            for (int k = 0; k < rowCount; k++)
                            {
                                DataRow drDetail = tempTab.Rows[k];
                                // Within a page, rows whose 1-based position is a multiple of
                                // pageRows are the page's summary rows. They get the texts gathered
                                // from the page's rows, their own included. With 23 rows per page,
                                // rows at k = 22 and k = 45 are summary rows.
                                {
                                    string itmDesc = drDetail["Description"].ToString().Trim();
                                    if (itmDesc != "")
                                    {
                                        if (itemDescs != "")
                                        {
                                            itemDescs = itemDescs + "；";
                                        }
                                        // Entries are numbered by the row's position in the whole
                                        // table, not within its page. Entries are joined with a
                                        // full-width semicolon. For example, row k = 24 is written
                                        // as "25、 text ".
                                        itemDescs = itemDescs + (k + 1) + "、 " + itmDesc + " ";
                                    }

                                    // Only trailing spaces are removed from the price text, while
                                    // the description is trimmed on both ends.
                                    string itmSpec = drDetail["DoorPriceAddMinusDesc"].ToString().TrimEnd();
                                    if (itmSpec != "")
                                    {
                                        if (priceDescs != "")
                                        {
                                            priceDescs = priceDescs + "；";
                                        }
                                        priceDescs = priceDescs + (k + 1) + "、 " + itmSpec + " ";
                                    }
                                }
                                if ((k + 1) % pageRows == 0)
                                {
                                    tempTab.Rows[k]["DetailDescription_PageTotal"] = itemDescs;
                                    tempTab.Rows[k]["DoorPriceAddMinusDesc_PageTotal"] = priceDescs;
                                    tempTab.Rows[k]["isDisplayInReport"] = 1;
                                    // Clears both lists so each summary row shows only its own
                                    // page's descriptions.
                                    itemDescs = "";
                                    priceDescs = "";
                                }

                                // When padding succeeded, the last row is itself a summary row
                                // that has just cleared itemDescs, so this branch does not run. It
                                // runs when the catch kept the count from being padded. For
                                // example, 30 rows with pageRows reset to 23: rows 24 to 30 are
                                // written onto row k = 29. The branch is taken only when
                                // description text remains.
                                if (k == tempTab.Rows.Count - 1 && itemDescs != "")
                                {
                                    tempTab.Rows[k]["DetailDescription_PageTotal"] = itemDescs;
                                    tempTab.Rows[k]["DoorPriceAddMinusDesc_PageTotal"] = priceDescs;
                                    tempTab.Rows[k]["isDisplayInReport"] = 1;
                                    itemDescs = "";
                                }
                            }
                        }
                    }
                    else
                    {
                        // One list is built across all rows. Entries are joined with line breaks
                        // instead of semicolons, and isDisplayInReport is not set.
                        string itemDescs = "";
                        string priceDescs = "";
                        int rowCount = tempTab.Rows.Count;
                        for (int k = 0; k < rowCount; k++)
                        {
                            DataRow drDetail = tempTab.Rows[k];
                            string itmDesc = drDetail["Description"].ToString().Trim();
                            string itmSpec = drDetail["DoorPriceAddMinusDesc"].ToString().TrimEnd();

                            if (itmDesc != "")
                            {
                                if (itemDescs != "")
                                {
                                    itemDescs = itemDescs + Environment.NewLine;
                                }
                                itemDescs = itemDescs + (k + 1) + "、 " + itmDesc + " ";
                            }

                            if (itmSpec != "")
                            {
                                if (priceDescs != "")
                                {
                                    priceDescs = priceDescs + Environment.NewLine;
                                }
                                priceDescs = priceDescs + (k + 1) + "、 " + itmSpec + " ";
                            }

                            // The last row always gets both texts, even empty ones. An empty table
                            // skips the loop, so nothing is written.
                            if (k == tempTab.Rows.Count - 1)
                            {
                                tempTab.Rows[k]["DetailDescription_PageTotal"] = itemDescs;
                                tempTab.Rows[k]["DoorPriceAddMinusDesc_PageTotal"] = priceDescs;
                            }
                        }
                    }
                }
            }

            base.OnRequestReportArgsReady(args);
        }

        /// <summary>
        /// Builds the filter "InvoiceDetailID in ( ... )" from the comma list and fetches the
        /// matching rows with GetOnePage, using query number 1221001. Replacing an empty list with
        /// "0" keeps the IN clause from being empty. The row count and error codes are passed by
        /// ref and then handed to ToClientErrProc before the view is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataView GetBomDetailItems(string bomDetailIDs)
        {
            int icount;
            CYSAREX.Data.Contants.enDataProxyError perr;
            string ferr;

            if (bomDetailIDs == "")
            {
                bomDetailIDs = "0";
            }
            icount = 0;
            perr = enDataProxyError.None;
            ferr = "";

            DataView tableDV;
            tableDV = WSSynCaller.GetOnePage(false, 1221001, "InvoiceDetailID in ( " + bomDetailIDs + " ) ", ref icount, ref perr, ref ferr);
            ToClientErrProc(icount, perr, ferr);
            return tableDV;
        }
     
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsInputChanged()
        {
            // When PresentationIsInputChanged is true, this reports no change without asking the
            // base class. Otherwise the base decides.
            if (this.PresentationIsInputChanged) return false;
            return base.IsInputChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnUIClose()
        {
            base.OnUIClose();
        }

        /// <summary>
        /// Returns the ProgramID of the first row of master list 1220600 whose ItemNCodeID equals
        /// the argument. It returns "" when the argument is empty, is not a whole number, or
        /// matches no row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SubItemTypeToProgram(string itemNCodeID)
        {
            string ProgramCode;

            DataView foundrowsDV;

            ProgramCode = "";
            long itemNCodeValue;
            // Because of this numeric check, only digits are placed into the filter text below.
            if (itemNCodeID == "" || !long.TryParse(itemNCodeID, out itemNCodeValue))
            {
                return ProgramCode;
            }
            // The list comes through a cached query, so repeated lookups may be answered from the
            // client cache.
            foundrowsDV = cDataProxy.QueryMasterListWithCacheBeforeFill(1220600, " ItemNCodeID = " + itemNCodeID);
            if (foundrowsDV.Count > 0)
            {
                //子项型BOM的“编码归属程序”不为null，作为变量取出
                ProgramCode = foundrowsDV[0]["ProgramID"].ToString().TrimEnd();
                return ProgramCode;
            }
            else
            {
                return ProgramCode;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataView FindBOMHeaderBySource(long currWPID, long DetailIndex)
        {
            DataView oDV;
            DataSet outDataSet;
            DataTable inDataTable;
            DataRow find;

            inDataTable = new DataTable();

            inDataTable.Columns.Add("BOMHeaderID", typeof(long));
            inDataTable.Columns.Add("BOMDoorHeaderID", typeof(long));

            find = inDataTable.NewRow();

            find["BOMHeaderID"] = DetailIndex;
            find["BOMDoorHeaderID"] = currWPID;

            inDataTable.Rows.Add(find);
            // AcceptChanges marks the new row as Unchanged before the table is passed on. The same
            // step comes before each procedure call in this class.
            inDataTable.AcceptChanges();
            oDV = null;
            outDataSet = null;

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34904, inDataTable, ref oDV, ref outDataSet);
            return oDV;
        }

        /// <summary>
        /// Runs procedure 1221004 for one InvoiceDetailID. The returned view and dataset are not
        /// used, and only a non-empty message is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FindBOMBySource(long currWPD)
        {
            DataView oDV;
            DataSet outDataSet;
            DataTable inDataTable;
            DataRow find;
            string spMessage;

            inDataTable = new DataTable();
            inDataTable.Columns.Add("InvoiceDetailID", typeof(long));

            find = inDataTable.NewRow();
            find["InvoiceDetailID"] = currWPD;

            inDataTable.Rows.Add(find);
            inDataTable.AcceptChanges();
            oDV = null;
            outDataSet = null;
            spMessage = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1221004, inDataTable, ref oDV, ref outDataSet, ref spMessage);

            if (spMessage != null && spMessage != "")
            {
                MessageBox.Show(spMessage);
            }
        } ///END FUNCTION

        ////关联BOM内容
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddAndAppendLinkBOM(DataRowView drs)
        {
            DataView oDV;
            DataSet outDataSet;
            DataTable inDataTable;
            DataRow find;
            string spMessage;

            inDataTable = new DataTable();
            inDataTable.Columns.Add("InvoiceDetailID", typeof(long));
            inDataTable.Columns.Add("WPSubjectName", typeof(System.String));
            inDataTable.Columns.Add("WPSubjectType", typeof(System.Boolean));
            inDataTable.Columns.Add("SubjectFactQty", typeof(System.Decimal));
            inDataTable.Columns.Add("SubjectPriceQty", typeof(System.Decimal));
            inDataTable.Columns.Add("SubjectPrice", typeof(System.Decimal));
            inDataTable.Columns.Add("SubjectAmount", typeof(System.Decimal));
            inDataTable.Columns.Add("SubjectUOM", typeof(System.String));
            inDataTable.Columns.Add("ItemAttrib1", typeof(System.Decimal));
            inDataTable.Columns.Add("ItemAttrib2", typeof(System.Decimal));
            inDataTable.Columns.Add("ItemAttrib3", typeof(System.Decimal));
            inDataTable.Columns.Add("ItemAttrib4", typeof(System.String));
            inDataTable.Columns.Add("ItemAttrib5", typeof(System.String));
            inDataTable.Columns.Add("ItemAttrib6", typeof(System.String));
            inDataTable.Columns.Add("Description", typeof(System.String));
            inDataTable.Columns.Add("ItemNCodeID", typeof(long));
            inDataTable.Columns.Add("BOMDetailID", typeof(long));
            inDataTable.Columns.Add("SubjectDiscount", typeof(System.Decimal));
            inDataTable.Columns.Add("DetailIndex", typeof(System.Int32));

            find = inDataTable.NewRow();

            find["InvoiceDetailID"] = drs["InvoiceDetailID"];
            find["WPSubjectName"] = drs["WPSubjectName"];
            find["WPSubjectType"] = drs["WPSubjectType"];
            find["SubjectFactQty"] = drs["SubjectFactQty"];
            find["SubjectPriceQty"] = drs["SubjectPriceQty"];
            find["SubjectPrice"] = drs["SubjectPrice"];
            find["SubjectAmount"] = drs["SubjectAmount"];
            find["SubjectUOM"] = drs["SubjectUOM"];
            find["ItemAttrib1"] = drs["ItemAttrib1"];
            find["ItemAttrib2"] = drs["ItemAttrib2"];
            find["ItemAttrib3"] = drs["ItemAttrib3"];
            find["ItemAttrib4"] = drs["ItemAttrib4"];
            find["ItemAttrib5"] = drs["ItemAttrib5"];
            find["ItemAttrib6"] = drs["ItemAttrib6"];
            find["Description"] = drs["Description"];
            find["ItemNCodeID"] = drs["ItemNCodeID"];
            find["BOMDetailID"] = drs["BOMDetailID"];
            find["SubjectDiscount"] = drs["SubjectDiscount"];
            find["DetailIndex"] = drs["DetailIndex"];

            inDataTable.Rows.Add(find);
            inDataTable.AcceptChanges();
            oDV = null;
            outDataSet = null;
            spMessage = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1221001, inDataTable, ref oDV, ref outDataSet, ref spMessage);

            // Both null and "" count as no message, so the box appears only when the procedure
            // returned text.
            if (spMessage != null && spMessage != "")
            {
                MessageBox.Show(spMessage);
            }
        } ///END FUNCTION
    }
}
