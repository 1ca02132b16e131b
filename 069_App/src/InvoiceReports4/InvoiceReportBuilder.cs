/*
 * Prepares the data for a sales-order invoice report: BuildInvoiceReportData takes the DataSet in
 * the report request, widens its first table with summary text, image and door-hardware columns,
 * and registers it and a sub-item table with the report parameters. The work runs in fixed stages:
 * description totals, parameter images fetched in one service call, per-row accessory images and
 * glass descriptions, sub-items fetched by BOMHeaderID, and door parameters merged in from
 * LoadDoorParmData. The header table is changed in place, and each stage adds its columns before
 * filling them, so later stages see the columns that earlier ones added. The private helpers wrap
 * service calls and image conversion, while GetAccessoryFile and LoadDoorParmData are public and
 * can be called on their own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;
using ZalveZa.UIControl;

namespace InvoiceReports4
{
    /// <summary>
    /// 销售订单打印
    /// </summary>
    internal partial class InvoiceReportBuilder
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void AttachInstance(object instance) { }
        /// <summary>
        /// Runs the report initializer before handing the new instance to AttachInstance, which as
        /// declared here does nothing with it.
        /// </summary>
        public InvoiceReportBuilder()
        {
            Startup.ReportInitializer.Initialize();
            AttachInstance(this);
        }

        /// <summary>
        /// Entry point for a report request; the argument is typed object, so it must really be a
        /// RequestReportArgs or the cast below throws InvalidCastException.
        /// </summary>
        public static void BuildInvoiceReportData(object reportArgs)
        {
            RequestReportArgs args = (RequestReportArgs)reportArgs;
            // Marks the request handled before any work, so the flag is already set even if a
            // later step throws.
            args.Handled = true;

            ParmDescFunction parmDescFunction = new ParmDescFunction();
            DataSet dataSet = (DataSet)args.DataSource;
            // Every later step works on the first table of the DataSet, which is changed in place
            // and registered at the end, so DataSource must be a DataSet with at least one table.
            DataTable dataTable = dataSet.Tables[0];

            // These four strings gather one numbered line per detail row and are later copied into
            // every row, so the report can print the whole order's text from any single row.
            string detailDescriptionTotal = "";
            string descriptionAndAddMinusDescTotal = "";
            string doorPriceAddMinusDescTotal = "";
            string detailParmDescriptionTotal = "";

            // Each summary column is added only when missing, so a data source that already has
            // the column keeps its type and is simply overwritten.
            if (!dataTable.Columns.Contains("DetailDescription_Total"))
            {
                dataTable.Columns.Add("DetailDescription_Total", typeof(string));
            }
            if (!dataTable.Columns.Contains("DoorPriceAddMinusDesc_Total"))
            {
                dataTable.Columns.Add("DoorPriceAddMinusDesc_Total", typeof(string));
            }
            if (!dataTable.Columns.Contains("DescriptionAndAddMinusDesc_Total"))
            {
                dataTable.Columns.Add("DescriptionAndAddMinusDesc_Total", typeof(string));
            }
            if (!dataTable.Columns.Contains("DetailParmDescription_Total"))
            {
                dataTable.Columns.Add("DetailParmDescription_Total", typeof(string));
            }

            #region 汇总各行的描述
            // lineNo counts only rows that have an InvoiceDetailID, so skipped rows use up no
            // number.
            int lineNo = 1;
            foreach (DataRow row in dataTable.Rows)
            {
                string customBrand = row["CustomBrand"].ToString().TrimEnd();
                string invoiceDetailID = row["InvoiceDetailID"].ToString().TrimEnd();
                string description = row["Description"].ToString().TrimEnd();
                // Rows without an InvoiceDetailID add nothing to any total, yet they still receive
                // the totals in the loop after this one.
                if (invoiceDetailID == "")
                {
                    continue;
                }

                if (detailDescriptionTotal != "")
                {
                    detailDescriptionTotal += "\n";
                }
                // Lines are joined with a newline only after the first, so for two rows with
                // descriptions A and B the total is "1、 A\n2、 B" with no leading or trailing
                // break.
                detailDescriptionTotal += lineNo + "、 " + row["Description"].ToString().TrimEnd();

                if (doorPriceAddMinusDescTotal != "")
                {
                    doorPriceAddMinusDescTotal += "\n";
                }
                doorPriceAddMinusDescTotal += lineNo + "、 " + row["DoorPriceAddMinusDesc"].ToString().TrimEnd();

                if (descriptionAndAddMinusDescTotal != "")
                {
                    descriptionAndAddMinusDescTotal += "\n";
                }
                descriptionAndAddMinusDescTotal += lineNo + "、 " + row["DoorPriceAddMinusDesc"].ToString().TrimEnd()
                    + "；" + row["Description"].ToString().TrimEnd();

                // The parameter total takes a line only when the description or ParmDescription is
                // non-empty, yet lineNo still advances, so if only the second row qualifies its
                // line starts with "2、".
                if (description != "" || row["ParmDescription"].ToString().TrimEnd() != "")
                {
                    if (detailParmDescriptionTotal != "")
                    {
                        detailParmDescriptionTotal += "\n";
                    }
                    detailParmDescriptionTotal += lineNo + "、 " + customBrand + "：" + description + ";"
                        + row["ParmDescription"].ToString().TrimEnd();
                }

                lineNo++;
            }

            // Writes the same four totals into every row, including rows that the loop above
            // skipped.
            foreach (DataRow row in dataTable.Rows)
            {
                row["DetailParmDescription_Total"] = detailParmDescriptionTotal;
                row["DetailDescription_Total"] = detailDescriptionTotal;
                row["DoorPriceAddMinusDesc_Total"] = doorPriceAddMinusDescTotal;
                row["DescriptionAndAddMinusDesc_Total"] = descriptionAndAddMinusDescTotal;
            }
            #endregion

            // The report helper builds its parameters here, after the totals exist in the table
            // and before the empty-table check.
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            // An empty table has nothing to summarise, so the user is asked whether to go on, with
            // No as the default button.
            if (dataTable.Rows.Count == 0)
            {
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？",
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    // Answering No aborts the whole build by throwing, so none of the later
                    // columns or data sources are produced.
                    throw new Exception("");
                }
            }

            #region 图片列
            // The image columns hold byte arrays, filled later from encoded GIF images; rows with
            // no image keep DBNull.
            if (!dataTable.Columns.Contains("InvoiceDetailImage"))
            {
                dataTable.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            }
            if (!dataTable.Columns.Contains("InvoiceItemImage"))
            {
                dataTable.Columns.Add("InvoiceItemImage", typeof(byte[]));
            }
            if (!dataTable.Columns.Contains("InvoiceItemDrawImage"))
            {
                dataTable.Columns.Add("InvoiceItemDrawImage", typeof(byte[]));
            }
            if (!dataTable.Columns.Contains("InvoiceDetailGlassStyleImage"))
            {
                dataTable.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
            }
            if (!dataTable.Columns.Contains("GlassStyleDescription"))
            {
                dataTable.Columns.Add("GlassStyleDescription", typeof(string));
            }
            #endregion

            // TSCommonData.SetSteelImage gets the table once every fixed image column exists and
            // before the parameter images are added.
            TSCommonData.SetSteelImage(dataTable);

            #region 参数图片
            // parmImages first serves only as a set of "column-value" keys, so each distinct pair
            // is requested once; after a good reply it is replaced by the server's key-to-image
            // map.
            Dictionary<string, string> parmImages = new Dictionary<string, string>();
            DataTable parmInfoTable = new DataTable();
            parmInfoTable.Columns.Add("BOMParmName", typeof(string));
            parmInfoTable.Columns.Add("NCodeName", typeof(string));
            List<string> imageColumnNames = new List<string>();

            foreach (DataColumn column in dataTable.Columns)
            {
                string columnName = column.ColumnName;
                // Only columns whose names contain _C_ or _P_ are treated as parameter columns,
                // and each gets a byte-array companion named with the suffix _图.
                if (!columnName.Contains("_C_") && !columnName.Contains("_P_"))
                {
                    continue;
                }
                if (!imageColumnNames.Contains(columnName + "_图"))
                {
                    imageColumnNames.Add(columnName + "_图");
                }
                foreach (DataRow row in dataTable.Rows)
                {
                    string parmValue = row[columnName].ToString().TrimEnd();
                    if (parmValue == "")
                    {
                        continue;
                    }
                    // For a column X_C_Color holding Red, Red, Blue, only the keys X_C_Color-Red
                    // and X_C_Color-Blue are added, so the request table gets two rows.
                    if (parmImages.ContainsKey(columnName + "-" + parmValue))
                    {
                        continue;
                    }
                    parmImages.Add(columnName + "-" + parmValue, "");

                    DataRow parmInfoRow = parmInfoTable.NewRow();
                    parmInfoRow["BOMParmName"] = columnName;
                    parmInfoRow["NCodeName"] = parmValue;
                    parmInfoTable.Rows.Add(parmInfoRow);
                    parmInfoTable.AcceptChanges();
                }
            }

            foreach (string imageColumnName in imageColumnNames)
            {
                if (!dataTable.Columns.Contains(imageColumnName))
                {
                    dataTable.Columns.Add(imageColumnName, typeof(byte[]));
                }
            }

            // The service is called only when at least one non-empty parameter value was found,
            // and all distinct pairs go in one call, carried as a nested DataTable in the single
            // request row.
            if (parmInfoTable.Rows.Count > 0)
            {
                DataTable requestTable = new DataTable();
                requestTable.Columns.Add("DTParmInfo", typeof(DataTable));
                requestTable.Columns.Add("ParmImageValue", typeof(object));
                DataRow requestRow = requestTable.NewRow();
                requestRow["DTParmInfo"] = parmInfoTable;
                requestTable.Rows.Add(requestRow);
                requestTable.AcceptChanges();

                int returnCode = 0;
                enDataProxyError errorCode = default(enDataProxyError);
                string errorDescription = "";
                int nextNo = 0;
                DataView resultView = null;
                DataSet resultSet = null;
                requestTable.TableName = "";
                requestTable.AcceptChanges();
                string message = "";
                int pageNo = 0;

                // Operation 1001712 takes the request table; its status values are passed to
                // WinFunction.ParseDBReturn before the result is used.
                WSSynCaller.Execute(1001712, requestTable, "",
                    ref resultView, ref resultSet, ref returnCode, ref errorCode, ref errorDescription, ref nextNo);
                WinFunction.ParseDBReturn(returnCode, errorCode, errorDescription, nextNo, ref message, out pageNo);

                // Images are applied only when every status value is clean and the reply has a
                // row, so a failed call leaves all _图 columns at DBNull without throwing here.
                if (returnCode == 0 && errorCode == default(enDataProxyError) && errorDescription == ""
                    && resultSet != null && resultSet.Tables.Count > 0 && resultSet.Tables[0].Rows.Count > 0)
                {
                    object parmImageValue = resultSet.Tables[0].Rows[0]["@ParmImageValue"];
                    if (parmImageValue != null)
                    {
                        // The @ParmImageValue output is expected to be a Dictionary keyed by the
                        // same "column-value" text that was sent, with each value an encoded image
                        // string.
                        parmImages = parmImageValue as Dictionary<string, string>;

                        foreach (DataColumn column in dataTable.Columns)
                        {
                            string columnName = column.ColumnName;
                            if (!columnName.Contains("_C_") && !columnName.Contains("_P_"))
                            {
                                continue;
                            }
                            foreach (DataRow row in dataTable.Rows)
                            {
                                string parmValue = row[columnName].ToString().TrimEnd();
                                // Pairs the server has no entry for are skipped, and so are images
                                // that fail to decode at the next step.
                                if (parmValue == "" || !parmImages.ContainsKey(columnName + "-" + parmValue))
                                {
                                    continue;
                                }
                                Image parmImage = TSCommonData.GetImageFromValue4DBMsg(parmImages[columnName + "-" + parmValue]);
                                if (parmImage == null)
                                {
                                    continue;
                                }
                                // The image is copied into a new Bitmap and saved as GIF bytes
                                // into the _图 column for that row and parameter.
                                row[columnName + "_图"] = GetImageBytes(new Bitmap(parmImage));
                            }
                        }
                    }
                }
            }
            #endregion

            #region 附件图片及玻璃款式描述
            // bomHeaderIDs collects the distinct numeric BOMHeaderIDs as a comma list for the
            // sub-item query that follows.
            string bomHeaderIDs = "";
            foreach (DataRow row in dataTable.Rows)
            {
                string bomHeaderID = row["BOMHeaderID"].ToString().TrimEnd();
                string invoiceDetailID = row["InvoiceDetailID"].ToString().TrimEnd();
                string itemNCodeID = row["ItemNCodeID"].ToString().TrimEnd();

                string accessoryContent;
                byte[] accessoryData;
                Image accessoryImage;

                // InvoiceDetailID and ItemNCodeID must parse as Int64 when non-empty, or Convert
                // throws and the build stops.
                if (invoiceDetailID != "")
                {
                    long detailID = Convert.ToInt64(invoiceDetailID);

                    // A detail row looks up three accessories by file name: "2" fills
                    // InvoiceDetailImage, "3" fills InvoiceDetailGlassStyleImage and "4" fills
                    // InvoiceItemDrawImage.
                    GetAccessoryFile(detailID, "2", out accessoryContent, out accessoryData);
                    accessoryImage = GetAccessoryImage(accessoryContent, accessoryData);
                    if (accessoryImage != null)
                    {
                        row["InvoiceDetailImage"] = GetImageBytes(new Bitmap(accessoryImage));
                    }

                    GetAccessoryFile(detailID, "3", out accessoryContent, out accessoryData);
                    accessoryImage = GetAccessoryImage(accessoryContent, accessoryData);
                    if (accessoryImage != null)
                    {
                        row["InvoiceDetailGlassStyleImage"] = GetImageBytes(new Bitmap(accessoryImage));
                    }

                    GetAccessoryFile(detailID, "4", out accessoryContent, out accessoryData);
                    accessoryImage = GetAccessoryImage(accessoryContent, accessoryData);
                    if (accessoryImage != null)
                    {
                        row["InvoiceItemDrawImage"] = GetImageBytes(new Bitmap(accessoryImage));
                    }
                }

                // The item image comes from the accessory named "1" under the ItemNCodeID instead
                // of the detail ID.
                if (itemNCodeID != "")
                {
                    GetAccessoryFile(Convert.ToInt64(itemNCodeID), "1", out accessoryContent, out accessoryData);
                    accessoryImage = GetAccessoryImage(accessoryContent, accessoryData);
                    if (accessoryImage != null)
                    {
                        row["InvoiceItemImage"] = GetImageBytes(new Bitmap(accessoryImage));
                    }
                }

                // Both sides are wrapped in commas, so the test matches whole IDs only: with
                // "5,12", the ID 2 is checked as ",2," against ",5,12,", which fails, so 2 is
                // appended, where a plain Contains would have found "2" inside "12".
                if (bomHeaderID != "" && IsNumericText(bomHeaderID)
                    && !("," + bomHeaderIDs + ",").Contains("," + bomHeaderID + ","))
                {
                    if (bomHeaderIDs != "")
                    {
                        bomHeaderIDs += ",";
                    }
                    bomHeaderIDs += bomHeaderID;
                }

                // The glass step comes last in the loop body, so each continue here skips only the
                // glass description, never the image and ID steps above.
                DataView glassParmView = SMCommonFunction.BOMDoorParm();
                glassParmView.RowFilter = "ParmCodeContent = 15";
                if (glassParmView.Count <= 0)
                {
                    continue;
                }
                string glassColumnName = glassParmView[0]["ColumnName"].ToString().TrimEnd();
                if (!dataTable.Columns.Contains(glassColumnName))
                {
                    continue;
                }
                string glassValue = row[glassColumnName].ToString().TrimEnd();
                // The row's value in the column named by the first door parameter with
                // ParmCodeContent 15 becomes readable text through GetParmDescription with code
                // 2017.
                row["GlassStyleDescription"] = parmDescFunction.GetParmDescription(2017, glassValue);
            }
            #endregion

            #region 子物料明细
            // With no valid IDs the list becomes "0", so the IN clause is never empty.
            if (string.IsNullOrWhiteSpace(bomHeaderIDs))
            {
                bomHeaderIDs = "0";
            }
            DataView bomHeaderView = GetBomHeaderView(bomHeaderIDs);
            DataTable subItemTable = null;

            if (bomHeaderView != null)
            {
                subItemTable = bomHeaderView.Table;
                // Simulated sub-item rows are filled in only when the query found nothing, no
                // template config is set and BizObjID is 99999.
                if (subItemTable.Rows.Count == 0 && args.ReportTemplateConfig == null && args.BizObjID == 99999)
                {
                    Reporting2.SimulatedDataFiller.FillFromSimulation(2, ref subItemTable);
                }

                // The sub-item table gains every header column it lacks, so each sub-item row can
                // carry its order line's values; columns added to the header after this point do
                // not reach it.
                foreach (DataColumn column in dataTable.Columns)
                {
                    if (!subItemTable.Columns.Contains(column.ColumnName))
                    {
                        subItemTable.Columns.Add(column.ColumnName, column.DataType);
                    }
                }
                if (!subItemTable.Columns.Contains("ChildItemDescription"))
                {
                    subItemTable.Columns.Add("ChildItemDescription", typeof(string));
                }

                // Header rows without a BOMHeaderID get no sub-items, and the filter reuses the
                // one view, replaced for each header row.
                foreach (DataRow row in dataTable.Rows)
                {
                    string bomHeaderID = row["BOMHeaderID"].ToString().TrimEnd();
                    if (bomHeaderID == "")
                    {
                        continue;
                    }
                    bomHeaderView.RowFilter = "BOMHeaderID = " + bomHeaderID;
                    // Description is copied to ChildItemDescription first because the loop below
                    // copies the header's columns over any same-named sub-item columns,
                    // Description included, which would lose the sub-item's own text.
                    foreach (DataRowView subItem in bomHeaderView)
                    {
                        //子物料描述
                        subItem["ChildItemDescription"] = subItem["Description"];
                        foreach (DataColumn column in dataTable.Columns)
                        {
                            if (!subItemTable.Columns.Contains(column.ColumnName))
                            {
                                continue;
                            }
                            subItem[column.ColumnName] = row[column.ColumnName];
                        }
                    }
                }
            }
            #endregion

            #region 门小五金参数
            // Door parameters are merged only when no column starting with DoorParm_ is present
            // yet, so data that already has them is left as is.
            bool hasDoorParmColumn = false;
            foreach (DataColumn column in dataTable.Columns)
            {
                if (column.ColumnName.StartsWith("DoorParm_"))
                {
                    hasDoorParmColumn = true;
                    break;
                }
            }

            if (!hasDoorParmColumn)
            {
                List<string> doorBomHeaderIDs = new List<string>();
                // Every non-null BOMHeaderID is collected, duplicates included, and
                // LoadDoorParmData makes one row for each entry.
                int headerRowCount = dataTable.Rows.Count;
                for (int i = 0; i < headerRowCount; i++)
                {
                    DataRow headerRow = dataTable.Rows[i];
                    if (headerRow["BOMHeaderID"] != DBNull.Value)
                    {
                        doorBomHeaderIDs.Add(headerRow["BOMHeaderID"].ToString());
                    }
                }

                // The view is empty when the service returned no data, since the table then has no
                // rows, and in that case nothing is merged.
                DataView doorParmView = GetDoorParmView(doorBomHeaderIDs);
                if (doorParmView != null && doorParmView.Count > 0)
                {
                    int doorParmColumnCount = doorParmView.Table.Columns.Count;
                    for (int k = 0; k < doorParmColumnCount; k++)
                    {
                        DataColumn doorParmColumn = doorParmView.Table.Columns[k];
                        // Columns from the door table are added to the header only when missing;
                        // BOMHeaderID already exists there and keeps its own type.
                        if (!dataTable.Columns.Contains(doorParmColumn.ColumnName))
                        {
                            dataTable.Columns.Add(doorParmColumn.ColumnName, doorParmColumn.DataType);
                        }
                    }

                    // A single cursor walks the door view alongside the header rows and only moves
                    // forward, so matching relies on the view listing BOMHeaderIDs in the same
                    // order as the header rows.
                    int viewIndex = 0;
                    int viewBomHeaderID = Convert.ToInt32(doorParmView[viewIndex]["BOMHeaderID"]);
                    int detailRowCount = dataTable.Rows.Count;
                    for (int n = 0; n < detailRowCount; n++)
                    {
                        DataRow detailRow = dataTable.Rows[n];
                        if (detailRow["BOMHeaderID"] == DBNull.Value)
                        {
                            continue;
                        }
                        int rowBomHeaderID = Convert.ToInt32(detailRow["BOMHeaderID"]);
                        // The cursor advances until its BOMHeaderID equals the row's or the view
                        // ends; the check below then skips rows left unmatched, and the cursor
                        // stays where it stopped.
                        while (viewBomHeaderID != rowBomHeaderID && viewIndex + 1 < doorParmView.Count)
                        {
                            viewIndex++;
                            viewBomHeaderID = Convert.ToInt32(doorParmView[viewIndex]["BOMHeaderID"]);
                        }
                        if (rowBomHeaderID != viewBomHeaderID)
                        {
                            continue;
                        }

                        //门小五金的内容
                        DataRow doorParmRow = doorParmView[viewIndex].Row;
                        // All door columns, BOMHeaderID included, are copied into the header row;
                        // parameters without a value copy DBNull.
                        int copyColumnCount = doorParmView.Table.Columns.Count;
                        for (int m = 0; m < copyColumnCount; m++)
                        {
                            string copyColumnName = doorParmView.Table.Columns[m].ColumnName;
                            detailRow[copyColumnName] = doorParmRow[copyColumnName];
                        }
                    }
                }
            }
            #endregion

            // Data-source building runs only after all columns are filled, so it sees the final
            // header table.
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);

            IReportParms reportParms = (IReportParms)args.ReportParms;
            // The header table is registered under the first data name from the report parameters
            // and then mapped to its business object.
            reportParms.AddDataSource((string)reportParms.GetDataName(0), (string)null, dataTable, (Dictionary<string, string>)null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(args, dataTable);

            // The sub-item table is registered only when the query returned a view, under the
            // fixed name 销售订单子物料明细.
            if (bomHeaderView != null)
            {
                reportParms.AddDataSource("销售订单子物料明细", (string)null, subItemTable, (Dictionary<string, string>)null);
                // An emptied name on the copy lets the DataSet give it a default table name when
                // added, so it cannot clash with a table already in the set.
                subItemTable.TableName = "";
                dataSet.Tables.Add(subItemTable.Copy());
            }
        }

        /// <summary>
        /// Returns only the per-BOMHeaderID door table as a view and drops the per-ID parameter
        /// value tables.
        /// </summary>
        private static DataView GetDoorParmView(List<string> bomHeaderIDList)
        {
            DataTable doorParmTable;
            Dictionary<long, DataTable> parmValueTables;
            LoadDoorParmData(bomHeaderIDList, out doorParmTable, out parmValueTables);
            return doorParmTable.DefaultView;
        }

        /// <summary>
        /// Fetches one page from source 55300 filtered by an IN list, so the text passed in must be
        /// a comma list of numbers, which the caller ensures.
        /// </summary>
        private static DataView GetBomHeaderView(string bomHeaderIDs)
        {
            int returnCode = 0;
            enDataProxyError errorCode = default(enDataProxyError);
            string errorDescription = "";
            DataView bomHeaderView = WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + bomHeaderIDs + ")",
                ref returnCode, ref errorCode, ref errorDescription);
            WinFunction.ParseDBReturn(returnCode, errorCode, errorDescription);
            return bomHeaderView;
        }

        /// <summary>
        /// Only digits and a decimal point are accepted under the invariant culture, so "12.5"
        /// passes, while "-3", " 7" and "1,000" fail because signs, spaces and group separators are
        /// not allowed.
        /// </summary>
        private static bool IsNumericText(string text)
        {
            decimal value;
            return decimal.TryParse(text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// GetAccessoryFile fills either the binary data or the text content, so a null byte array
        /// means the image is decoded from the content string, and otherwise from the zipped bytes.
        /// </summary>
        private static Image GetAccessoryImage(string accessoryContent, byte[] accessoryData)
        {
            if (accessoryData == null)
            {
                return TSCommonData.GetImageFromValue4DBMsg(accessoryContent);
            }
            return CommonFuntion.GetImageFromZippedBytes(accessoryData);
        }

        /// <summary>
        /// Callers pass a fresh Bitmap; the image is written as GIF, which limits it to a
        /// 256-colour palette, and the stream's bytes are returned.
        /// </summary>
        private static byte[] GetImageBytes(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Gif);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// 读取附件：有二进制数据时返回数据，否则返回附件内容
        /// </summary>
        public static void GetAccessoryFile(long billID, object fileName, out string accessoryContent, out byte[] accessoryData)
        {
            // Both outputs are reset first, so when no record is found the caller gets null data
            // and empty content.
            accessoryData = null;
            accessoryContent = "";
            long accessoryBillID = billID;
            byte accessoryBillType = 0;
            int returnCode = 0;
            enDataProxyError errorCode = default(enDataProxyError);
            string errorDescription = "";

            // The filter fixes AccessoryBillType at 0 and doubles any single quote in the file
            // name, so a name such as O'Neil stays one quoted literal.
            DataView accessoryView = WSSynCaller.GetOnePage(false, 49802,
                "AccessoryBillID= " + accessoryBillID + " and AccessoryBillType =" + accessoryBillType
                + " and AccessoryFileName = '" + Convert.ToString(fileName).Replace("'", "''") + "'",
                ref returnCode, ref errorCode, ref errorDescription);
            WinFunction.ParseDBReturn(returnCode, errorCode, errorDescription);

            // Only the first matching record is read; further matches are ignored.
            if (accessoryView.Count <= 0)
            {
                return;
            }
            // Binary data takes priority over text, so exactly one of the two outputs is set when
            // a record exists.
            if (accessoryView[0]["AccessoryData"] != DBNull.Value)
            {
                accessoryData = accessoryView[0]["AccessoryData"] as byte[];
            }
            else
            {
                accessoryContent = accessoryView[0]["AccessoryContent"].ToString();
            }
        }

        /// <summary>
        /// 为子物料明细表赋值
        /// </summary>
        /// <param name="bomHeaderIDList"></param>
        /// <param name="returnDtSteelInnerValue">数据源的订单，key对应子物料</param>
        /// <param name="parmValueTables">每个BOMHeaderID对应的参数值</param>
        public static void LoadDoorParmData(List<string> bomHeaderIDList, out DataTable returnDtSteelInnerValue, out Dictionary<long, DataTable> parmValueTables)
        {
            // Both outputs are created up front, so when the reply is empty the caller gets a
            // table with no columns and an empty dictionary, not null.
            returnDtSteelInnerValue = new DataTable();
            parmValueTables = new Dictionary<long, DataTable>();

            #region 传入参数
            DataTable dtIn = new DataTable("IN");
            dtIn.Columns.Add("SessionID", typeof(long));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("BOMHeaderIDstr", typeof(string));
            dtIn.Columns.Add("DTAllParm", typeof(DataTable));
            dtIn.Columns.Add("DTParmValue", typeof(DataTable));

            // IDs are joined with commas, so ["5","9"] becomes "5,9" and an empty list becomes "".
            string strBOMHeaderIDs = "";
            for (int i = 0, j = bomHeaderIDList.Count; i < j; i++)
            {
                if (strBOMHeaderIDs != "")
                {
                    strBOMHeaderIDs += ",";
                }
                strBOMHeaderIDs += bomHeaderIDList[i];
            }

            // The request carries a single row, and only BOMHeaderIDstr is set; the other input
            // columns stay DBNull.
            DataRow drIN = dtIn.NewRow();
            drIN["BOMHeaderIDstr"] = strBOMHeaderIDs;
            dtIn.Rows.Add(drIN);
            dtIn.AcceptChanges();

            int beginNo = 0;
            CYSAREX.Data.Contants.enDataProxyError DBErrorCode = 0;
            string DBDescription = "";
            int nextNo = 0;

            DataView dataV = null;

            dtIn.TableName = "IN";
            dtIn.AcceptChanges();
            DataSet ds_wrs = null;

            string strMessage = "";
            int pageNo = 0;
            beginNo = 0;
            DBErrorCode = 0;
            DBDescription = "";
            //调用网络方法获取DataSet
            WSSynCaller.Execute(1000113, dtIn, "",
                ref dataV, ref ds_wrs, ref beginNo, ref DBErrorCode, ref DBDescription, ref nextNo);
            // Operation 1000113 is called; any non-zero code, error or description then throws
            // with the message that ParseDBReturn built.
            WinFunction.ParseDBReturn(beginNo, DBErrorCode, DBDescription, nextNo, ref strMessage, out pageNo);
            if (beginNo != 0 || DBErrorCode != 0 || DBDescription != "")
            {
                throw new Exception(strMessage);
            }
            #endregion

            //数据不为空
            if (ds_wrs != null && ds_wrs.Tables.Count > 0 && ds_wrs.Tables[0].Rows.Count > 0)
            {
                //门小五金的值
                DataTable dtAllParm = ds_wrs.Tables[0].Rows[0]["@DTAllParm"] as DataTable;
                // One DataView over the returned values is reused, and its RowFilter is changed
                // for each lookup below.
                DataView dvParmValue = new DataView(ds_wrs.Tables[0].Rows[0]["@DTParmValue"] as DataTable);

                //为了得到需要打印出来的参数
                DataRow[] drsDoriOnlyPrint = dtAllParm.Select("ParamType = 0 and IsDisplay <> 0");

                #region 1.创建了子物料顶头的列
                // Step 1 makes one row per ID in list order and stores a filtered copy of that
                // ID's values; for duplicate IDs only the first copy is kept.
                returnDtSteelInnerValue.Columns.Add("BOMHeaderID", typeof(long));
                //创建该参数在该订单中的明细表     
                foreach (string strBOMHeaderID in bomHeaderIDList)
                {
                    DataRow drAdd = returnDtSteelInnerValue.NewRow();
                    drAdd["BOMHeaderID"] = strBOMHeaderID;
                    returnDtSteelInnerValue.Rows.Add(drAdd);
                    dvParmValue.RowFilter = "BOMHeaderID = " + strBOMHeaderID;
                    if (!parmValueTables.ContainsKey(Convert.ToInt32(strBOMHeaderID)))
                    {
                        parmValueTables.Add(Convert.ToInt32(strBOMHeaderID), dvParmValue.ToTable());
                    }
                }
                returnDtSteelInnerValue.AcceptChanges();
                #endregion

                #region 2.创建了子物料下面的列的抬头
                // Step 2 adds one string column for each printable parameter, meaning ParamType 0
                // with IsDisplay non-zero; if several parameters share a ColumnName, only the
                // first one fills it.
                foreach (DataRow dr in drsDoriOnlyPrint)
                {
                    string strColumnName = dr["ColumnName"].ToString().TrimEnd();
                    long iBomDoorParmID = Convert.ToInt64(dr["BOMDoorParmID"]);
                    if (!returnDtSteelInnerValue.Columns.Contains(strColumnName))
                    {
                        returnDtSteelInnerValue.Columns.Add(strColumnName, typeof(string));
                        foreach (DataRow row2 in returnDtSteelInnerValue.Rows)
                        {
                            // Each cell takes the first value matching both the parameter and the
                            // row's BOMHeaderID, so with values for ID 5 only, the row for ID 9
                            // keeps DBNull in that column.
                            dvParmValue.RowFilter = "BOMDoorParmID=" + iBomDoorParmID
                                + " and BOMHeaderID=" + row2["BOMHeaderID"];
                            if (dvParmValue.Count > 0)
                            {
                                //门小五金的内容
                                row2[strColumnName] = dvParmValue[0]["BOMDoorParmValue"];
                            }
                        }
                    }
                }
                #endregion
            }
        }
    }
}
