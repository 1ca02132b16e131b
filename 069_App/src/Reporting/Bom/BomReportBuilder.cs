/*
 * Prepares the data for a production BOM report from an RDL-based report request.
 * PopulateReportData first writes four numbered summary texts onto the master record. It then
 * copies the detail table and adds GIF-encoded images to each copied row: images for "_C_"/"_P_"
 * parameter values fetched by a server call, plus a detail image and a drawing read from accessory
 * records. It also adds a glass style text to each row. When the detail data has no "DoorParm_"
 * columns, it adds BOM parameter columns built by BuildBomParmTables and copies their values onto
 * rows by BOMHeaderID, then registers the copy as the report's first data source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using App.TableMapping;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Report;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;
using ZalveZa.UIControl;

namespace Reporting.Bom
{
    /// <summary>
    /// Holds only static members and keeps no state between calls, so each report request fetches
    /// its images and parameters again.
    /// </summary>
    internal class BomReportBuilder
    {
        #region 生产BOM
        /// <summary>
        /// Expects e to be a RequestReportArgs whose MTRecordDR is the master row and whose
        /// DataSource holds the detail rows in its first table; any other type throws
        /// InvalidCastException on the cast. The server and dialog steps run synchronously, so the
        /// report waits for every image and parameter lookup.
        /// </summary>
        public static void PopulateReportData(object e)
        {
            RequestReportArgs args = (RequestReportArgs)e;
            // Handled is set before any work, so it stays true even if a later step throws,
            // including the cancel path below.
            args.Handled = true;

            ParmDescFunction parmDescFunction = new ParmDescFunction();
            DataRow mtRecord = args.MTRecordDR;
            string detailDescription = "";
            string descriptionAndAddMinus = "";
            string doorPriceAddMinus = "";
            string detailParmDescription = "";

            // The summary columns are added to the master record's table only when missing, so a
            // second run on the same table reuses them instead of failing on a duplicate column
            // name.
            if (mtRecord.Table.Columns.Contains("DetailDescription_Total") == false)
            {
                mtRecord.Table.Columns.Add("DetailDescription_Total", typeof(string));
            }
            if (mtRecord.Table.Columns.Contains("DoorPriceAddMinusDesc_Total") == false)
            {
                mtRecord.Table.Columns.Add("DoorPriceAddMinusDesc_Total", typeof(string));
            }
            if (mtRecord.Table.Columns.Contains("DescriptionAndAddMinusDesc_Total") == false)
            {
                mtRecord.Table.Columns.Add("DescriptionAndAddMinusDesc_Total", typeof(string));
            }
            if (mtRecord.Table.Columns.Contains("DetailParmDescription_Total") == false)
            {
                mtRecord.Table.Columns.Add("DetailParmDescription_Total", typeof(string));
            }

            #region 汇总明细描述
            // index counts only rows that have an InvoiceDetailID, so all four lists share one
            // numbering; e.g. rows with IDs "", "7", "9" yield entries 1 and 2.
            int index = 1;
            foreach (DataRow row in args.DataSource.Tables[0].Rows)
            {
                string customBrand = row["CustomBrand"].ToString().TrimEnd();
                string invoiceDetailID = row["InvoiceDetailID"].ToString().TrimEnd();
                string description = row["Description"].ToString().TrimEnd();
                if (invoiceDetailID == "")
                {
                    continue;
                }

                // Each list is newline-separated with no trailing newline, because a separator is
                // added only once the text is non-empty.
                if (detailDescription != "")
                {
                    detailDescription += "\n";
                }
                detailDescription += " " + index + "、" + row["Description"].ToString().TrimEnd();

                if (doorPriceAddMinus != "")
                {
                    doorPriceAddMinus += "\n";
                }
                doorPriceAddMinus += " " + index + "、" + row["DoorPriceAddMinusDesc"].ToString().TrimEnd();

                if (descriptionAndAddMinus != "")
                {
                    descriptionAndAddMinus += "\n";
                }
                descriptionAndAddMinus += " " + index + "、" + row["DoorPriceAddMinusDesc"].ToString().TrimEnd() + "；" + row["Description"].ToString().TrimEnd();

                // This list gets an entry only when Description or ParmDescription has text, but
                // index still advances below, so its numbers can have gaps, e.g. 1 and 3 when the
                // second row has neither.
                if (description != "" || row["ParmDescription"].ToString().TrimEnd() != "")
                {
                    if (detailParmDescription != "")
                    {
                        detailParmDescription += "\n";
                    }
                    detailParmDescription += " " + index + "、" + customBrand + "：" + description + ";" + row["ParmDescription"].ToString().TrimEnd();
                }
                index++;
            }

            mtRecord["DetailParmDescription_Total"] = detailParmDescription;
            mtRecord["DetailDescription_Total"] = detailDescription;
            mtRecord["DoorPriceAddMinusDesc_Total"] = doorPriceAddMinus;
            mtRecord["DescriptionAndAddMinusDesc_Total"] = descriptionAndAddMinus;
            #endregion

            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            DataTable headerTable = args.DataSource.Tables[0];
            // ToTable copies the rows exposed by the default view into a new table, so the columns
            // and images added below go onto the copy rather than onto the request's table.
            DataTable sourceTable = new DataView(headerTable).ToTable();
            if (sourceTable.Rows.Count == 0)
            {
                // With no rows copied, the user is asked whether to go on. No throws an exception
                // with an empty message, which ends this method before any data source is
                // registered. Any other answer makes sourceTable the request's own table, so later
                // columns are added to it directly.
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
                sourceTable = headerTable;
            }

            // These three columns are filled per row in the detail loop below; rows without an
            // image keep DBNull.
            if (sourceTable.Columns.Contains("InvoiceDetailImage") == false)
            {
                sourceTable.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            }
            if (sourceTable.Columns.Contains("GlassStyleDescription") == false)
            {
                sourceTable.Columns.Add("GlassStyleDescription", typeof(string));
            }
            if (sourceTable.Columns.Contains("InvoiceItemDrawImage") == false)
            {
                sourceTable.Columns.Add("InvoiceItemDrawImage", typeof(byte[]));
            }

            #region 处理含生产BOM的图片
            // parmImages serves here as a set of "column-value" keys with empty values, so each
            // distinct non-empty value of a "_C_"/"_P_" column is sent to the server once; e.g.
            // two rows with A_C_1 = "X" give one key "A_C_1-X" and one parmTable row.
            Dictionary<string, string> parmImages = new Dictionary<string, string>();
            DataTable parmTable = new DataTable();
            parmTable.Columns.Add("BOMParmName", typeof(string));
            parmTable.Columns.Add("NCodeName", typeof(string));
            List<string> imageColumns = new List<string>();

            foreach (DataColumn column in sourceTable.Columns)
            {
                string columnName = column.ColumnName;
                if (columnName.Contains("_C_") || columnName.Contains("_P_"))
                {
                    if (imageColumns.Contains(columnName + "_图") == false)
                    {
                        imageColumns.Add(columnName + "_图");
                    }
                    foreach (DataRow row in sourceTable.Rows)
                    {
                        string value = row[columnName].ToString().TrimEnd();
                        if (value != "" && parmImages.ContainsKey(columnName + "-" + value) == false)
                        {
                            parmImages.Add(columnName + "-" + value, "");
                            DataRow parmRow = parmTable.NewRow();
                            parmRow["BOMParmName"] = columnName;
                            parmRow["NCodeName"] = value;
                            parmTable.Rows.Add(parmRow);
                            parmTable.AcceptChanges();
                        }
                    }
                }
            }

            // Image column names are gathered first and added after the loop, because adding to
            // sourceTable.Columns while enumerating it would throw InvalidOperationException.
            foreach (string imageColumn in imageColumns)
            {
                if (sourceTable.Columns.Contains(imageColumn) == false)
                {
                    sourceTable.Columns.Add(imageColumn, typeof(byte[]));
                }
            }

            // The server is called only when at least one parameter value exists; otherwise no
            // "_图" cell is filled.
            if (parmTable.Rows.Count > 0)
            {
                DataTable inTable = new DataTable();
                // The request row carries the distinct pairs as a nested DataTable; ParmImageValue
                // is left empty and is read back from the result as "@ParmImageValue".
                inTable.Columns.Add("DTParmInfo", typeof(DataTable));
                inTable.Columns.Add("ParmImageValue", typeof(object));
                DataRow inRow = inTable.NewRow();
                inRow["DTParmInfo"] = parmTable;
                inTable.Rows.Add(inRow);
                inTable.AcceptChanges();

                int iExecuteRow = 0;
                enDataProxyError dpErrorCode = enDataProxyError.None;
                string strError = "";
                int columnsCount = 0;
                DataView dvValue = null;
                DataSet dsData = null;
                inTable.TableName = "IN";
                inTable.AcceptChanges();
                string parsedError = "";
                int parsedCount = 0;

                // The result fields are passed by ref and handed to ParseDBReturn, but the check
                // below tests their raw values.
                WSSynCaller.Execute(1001712, inTable, "", ref dvValue, ref dsData, ref iExecuteRow, ref dpErrorCode, ref strError, ref columnsCount);
                WinFunction.ParseDBReturn(iExecuteRow, dpErrorCode, strError, columnsCount, ref parsedError, out parsedCount);

                // Images are applied only on a result with no error and at least one row;
                // otherwise this block is skipped without a message and the image columns stay
                // empty.
                if (iExecuteRow == 0 && dpErrorCode == enDataProxyError.None && strError == ""
                    && dsData != null && dsData.Tables.Count > 0 && dsData.Tables[0].Rows.Count > 0)
                {
                    object imageValue = dsData.Tables[0].Rows[0]["@ParmImageValue"];
                    if (imageValue is Dictionary<string, string>)
                    {
                        // The server's dictionary, which uses the same "column-value" keys,
                        // replaces the local one. Its values are the image texts. Any other
                        // returned object, DBNull included, is skipped by the check above.
                        parmImages = imageValue as Dictionary<string, string>;

                        // This second pass walks the same columns and rows as the first and looks
                        // up each cell's key in the returned dictionary.
                        foreach (DataColumn column in sourceTable.Columns)
                        {
                            string columnName = column.ColumnName;
                            if (columnName.Contains("_C_") || columnName.Contains("_P_"))
                            {
                                foreach (DataRow row in sourceTable.Rows)
                                {
                                    string value = row[columnName].ToString().TrimEnd();
                                    if (value != "" && parmImages.ContainsKey(columnName + "-" + value))
                                    {
                                        string imageText = parmImages[columnName + "-" + value];
                                        // Decoding runs per cell inside an empty catch, so a value
                                        // whose text cannot be turned into an image leaves only
                                        // that cell's "_图" column empty and the loop goes on.
                                        try
                                        {
                                            Image SteelImage = TSCommonData.GetImageFromValue4DBMsg(imageText);
                                            byte[] PaiImg = null;
                                            if (SteelImage != null)
                                            {
                                                // The decoded image is redrawn into a new Bitmap
                                                // before encoding, and both are disposed when the
                                                // using block ends, after the GIF bytes are taken.
                                                using (SteelImage)
                                                using (Bitmap steelBitmap = new Bitmap(SteelImage))
                                                {
                                                    PaiImg = ImageToGifBytes(steelBitmap);
                                                }
                                                row[columnName + "_图"] = PaiImg;
                                            }
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            TSCommonData.SetSteelImage(sourceTable);

            #region 明细图片与玻璃样式
            // Each row with an InvoiceDetailID gets two accessory lookups: file name "2" for the
            // detail image and "4" for the drawing. The ID must parse as Int64, otherwise
            // Convert.ToInt64 throws and the report build stops.
            foreach (DataRow row in sourceTable.Rows)
            {
                string invoiceDetailID = row["InvoiceDetailID"].ToString().TrimEnd();
                if (invoiceDetailID != "")
                {
                    long detailID = Convert.ToInt64(invoiceDetailID);
                    string imageContent = GetAccessoryContent(detailID, "2");
                    Image detailImage = TSCommonData.GetImageFromValue4DBMsg(imageContent);
                    byte[] imageBytes = null;
                    if (detailImage != null)
                    {
                        using (detailImage)
                        using (Bitmap detailBitmap = new Bitmap(detailImage))
                        {
                            imageBytes = ImageToGifBytes(detailBitmap);
                        }
                        row["InvoiceDetailImage"] = imageBytes;
                    }

                    byte[] imageData;
                    // GetAccessoryFile returns either binary data or text, not both, and it
                    // overwrites imageContent, so the text from the "2" lookup is replaced here.
                    GetAccessoryFile(detailID, "4", out imageContent, out imageData);
                    // Binary data is read as zipped image bytes. Without binary data the text is
                    // decoded instead, which also covers a missing record, where the text is
                    // empty.
                    if (imageData != null)
                    {
                        detailImage = CommonFuntion.GetImageFromZippedBytes(imageData);
                        if (detailImage != null)
                        {
                            using (detailImage)
                            using (Bitmap drawBitmap = new Bitmap(detailImage))
                            {
                                imageBytes = ImageToGifBytes(drawBitmap);
                            }
                            row["InvoiceItemDrawImage"] = imageBytes;
                        }
                    }
                    else
                    {
                        detailImage = TSCommonData.GetImageFromValue4DBMsg(imageContent);
                        imageBytes = null;
                        if (detailImage != null)
                        {
                            using (detailImage)
                            using (Bitmap drawBitmap = new Bitmap(detailImage))
                            {
                                imageBytes = ImageToGifBytes(drawBitmap);
                            }
                            row["InvoiceItemDrawImage"] = imageBytes;
                        }
                    }
                }

                // The door parameter view is fetched and filtered again for every row. If it has
                // no entry with ParmCodeContent 15, or its named column is absent from
                // sourceTable, continue skips only the glass description, since that is the last
                // step in the loop body.
                DataView doorParmView = SMCommonFunction.BOMDoorParm();
                doorParmView.RowFilter = "ParmCodeContent = 15";
                if (doorParmView.Count <= 0)
                {
                    continue;
                }
                string glassColumn = doorParmView[0]["ColumnName"].ToString().TrimEnd();
                if (sourceTable.Columns.Contains(glassColumn) == false)
                {
                    continue;
                }
                string glassValue = row[glassColumn].ToString().TrimEnd();
                row["GlassStyleDescription"] = parmDescFunction.GetParmDescription(2017, glassValue);
            }
            #endregion

            #region 合并BOM参数
            // BOM parameter columns are merged only when the request's table has no column
            // starting with "DoorParm_"; the check reads headerTable, not the copy.
            bool hasDoorParm = false;
            foreach (DataColumn column in headerTable.Columns)
            {
                if (column.ColumnName.StartsWith("DoorParm_"))
                {
                    hasDoorParm = true;
                    break;
                }
            }

            if (hasDoorParm == false)
            {
                // IDs are collected in row order, repeats included, so the parameter rows built
                // from them come back in the same order as sourceTable's non-null rows.
                List<string> bomHeaderIDs = new List<string>();
                int rowCount = sourceTable.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    DataRow row = sourceTable.Rows[i];
                    if (row["BOMHeaderID"] != DBNull.Value)
                    {
                        bomHeaderIDs.Add(row["BOMHeaderID"].ToString());
                    }
                }

                DataView parmView = GetBomParmView(bomHeaderIDs);
                // A null or empty view leaves sourceTable unchanged; BuildBomParmTables yields a
                // table without rows when the server returns no data.
                if (parmView != null && parmView.Count > 0)
                {
                    int parmColumnCount = parmView.Table.Columns.Count;
                    for (int i = 0; i < parmColumnCount; i++)
                    {
                        DataColumn parmColumn = parmView.Table.Columns[i];
                        // Missing columns are added with the parameter table's types. BOMHeaderID
                        // already exists and is skipped here, but it is still copied below.
                        if (sourceTable.Columns.Contains(parmColumn.ColumnName) == false)
                        {
                            sourceTable.Columns.Add(parmColumn.ColumnName, parmColumn.DataType);
                        }
                    }

                    // The merge is one forward scan: viewIndex only moves ahead and is never
                    // reset, which relies on both sequences having the same order. With source IDs
                    // 5, 5, 8 and view rows 5, 5, 8, the first two source rows match view row 0,
                    // and the third advances through rows 1 and 2 to reach 8.
                    int viewIndex = 0;
                    int viewHeaderID = Convert.ToInt32(parmView[viewIndex]["BOMHeaderID"]);
                    int sourceCount = sourceTable.Rows.Count;
                    for (int rowIndex = 0; rowIndex < sourceCount; rowIndex++)
                    {
                        DataRow row = sourceTable.Rows[rowIndex];
                        if (row["BOMHeaderID"] == DBNull.Value)
                        {
                            continue;
                        }
                        int rowHeaderID = Convert.ToInt32(row["BOMHeaderID"]);
                        while (viewHeaderID != rowHeaderID && viewIndex + 1 < parmView.Count)
                        {
                            viewIndex++;
                            viewHeaderID = Convert.ToInt32(parmView[viewIndex]["BOMHeaderID"]);
                        }
                        // If the scan reaches the last view row without a match, the row gets no
                        // parameter values and viewIndex stays at the end.
                        if (rowHeaderID != viewHeaderID)
                        {
                            continue;
                        }

                        DataRow parmRow = parmView[viewIndex].Row;
                        int columnCount = parmView.Table.Columns.Count;
                        for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
                        {
                            string columnName = parmView.Table.Columns[columnIndex].ColumnName;
                            row[columnName] = parmRow[columnName];
                        }
                    }
                }
            }
            #endregion

            // Both casts assume args.ReportParms is a ReportRdlParms that also implements
            // IReportParms. The table is added under the first data name after
            // BuildDataSourceByReportArgs has run.
            ReportRdlParms rdlParms = (ReportRdlParms)args.ReportParms;
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            IReportParms reportParms = (IReportParms)args.ReportParms;
            reportParms.AddDataSource(reportParms.GetDataName(0), (string)null, sourceTable, (Dictionary<string, string>)null);
            TableBizObjMapper.EnsureTableBizObj(args, sourceTable);

            if (rdlParms.ReportDataSources.Count > 0)
            {
                DataSetType dataSetType = rdlParms.DataSetsType[0];
                // The dataset type is copied into a local, passed by ref and stored back into
                // DataSetsType[0], so a value replaced by InitChineseName reaches the array.
                TSCommonData.InitChineseName(10001, sourceTable, ref dataSetType);
                rdlParms.DataSetsType[0] = dataSetType;
            }
        }
        #endregion

        /// <summary>
        /// Builds the parameter table through BuildBomParmTables and returns its default view,
        /// dropping the per-header value tables. Its rows follow bomHeaderIDs order, one per entry.
        /// </summary>
        private static DataView GetBomParmView(List<string> bomHeaderIDs)
        {
            DataTable parmTable;
            Dictionary<long, DataTable> parmValues;
            BuildBomParmTables(bomHeaderIDs, out parmTable, out parmValues);
            return parmTable.DefaultView;
        }

        /// <summary>
        /// Saves the image as GIF into a memory stream and returns the bytes. GIF holds at most 256
        /// colours, so richer images are reduced to a palette. The stream is closed in finally,
        /// whether or not Save succeeds.
        /// </summary>
        private static byte[] ImageToGifBytes(Image image)
        {
            System.IO.MemoryStream ms = null;
            try
            {
                ms = new System.IO.MemoryStream();
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
                return ms.ToArray();
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
            finally
            {
                ms.Close();
            }
        }

        /// <summary>
        /// Reads the AccessoryContent text of the first accessory record that matches the bill ID,
        /// bill type 0 and the file name, through GetOnePage. Returns null when no record matches,
        /// and an empty string when the content is DBNull.
        /// </summary>
        public static string GetAccessoryContent(long accessoryBillID, object accessoryFileName)
        {
            byte accessoryBillType = 0;
            int iExecuteRow = 0;
            enDataProxyError dpErrorCode = enDataProxyError.None;
            string strError = "";
            // Single quotes in the file name are doubled so it stays one quoted literal in the
            // filter; e.g. a'b becomes 'a''b'.
            string filter = "AccessoryBillID= " + accessoryBillID + " and AccessoryBillType =" + accessoryBillType + " and AccessoryFileName = '" + Convert.ToString(accessoryFileName).Replace("'", "''") + "'";
            DataView accessoryView = WSSynCaller.GetOnePage(false, 49802, filter, ref iExecuteRow, ref dpErrorCode, ref strError);
            WinFunction.ParseDBReturn(iExecuteRow, dpErrorCode, strError);
            if (accessoryView.Count == 0)
            {
                return null;
            }
            return accessoryView[0]["AccessoryContent"].ToString();
        }

        #region BOM参数
        /// <summary>
        /// Builds one row per entry of bomHeaderIDs, repeats included, with a BOMHeaderID column
        /// plus one string column per displayed parameter, and fills parmValues with each distinct
        /// header's value rows. Throws with the parsed error text when the server call reports an
        /// error. When the call returns no rows, parmTable stays without columns or rows and
        /// parmValues stays empty.
        /// </summary>
        public static void BuildBomParmTables(List<string> bomHeaderIDs, out DataTable parmTable, out Dictionary<long, DataTable> parmValues)
        {
            parmTable = new DataTable();
            parmValues = new Dictionary<long, DataTable>();
            string headerIDs = "";
            // IDs are joined with commas and no quoting; e.g. "5" and "8" become "5,8".
            for (int i = 0, count = bomHeaderIDs.Count; i < count; i++)
            {
                if (headerIDs != "")
                {
                    headerIDs += ",";
                }
                headerIDs += bomHeaderIDs[i];
            }

            // SessionID and LoginName stay unset in the request row. The two DataTable columns
            // receive the results, which are read back with an "@" prefix.
            DataTable inTable = new DataTable("IN");
            inTable.Columns.Add("SessionID", typeof(long));
            inTable.Columns.Add("LoginName", typeof(string));
            inTable.Columns.Add("BOMHeaderIDstr", typeof(string));
            inTable.Columns.Add("DTAllParm", typeof(DataTable));
            inTable.Columns.Add("DTParmValue", typeof(DataTable));
            DataRow inRow = inTable.NewRow();
            inRow["BOMHeaderIDstr"] = headerIDs;
            inTable.Rows.Add(inRow);
            inTable.AcceptChanges();
            inTable.TableName = "IN";
            inTable.AcceptChanges();

            int iExecuteRow = 0;
            enDataProxyError dpErrorCode = enDataProxyError.None;
            string strError = "";
            int columnsCount = 0;
            DataView dvValue = null;
            DataSet dsData = null;
            string parsedError = "";
            int parsedCount = 0;

            WSSynCaller.Execute(1000113, inTable, "", ref dvValue, ref dsData, ref iExecuteRow, ref dpErrorCode, ref strError, ref columnsCount);
            WinFunction.ParseDBReturn(iExecuteRow, dpErrorCode, strError, columnsCount, ref parsedError, out parsedCount);
            if (iExecuteRow != 0 || dpErrorCode != enDataProxyError.None || strError != "")
            {
                throw new Exception(parsedError);
            }

            if (dsData != null && dsData.Tables.Count > 0 && dsData.Tables[0].Rows.Count > 0)
            {
                DataTable allParm = dsData.Tables[0].Rows[0]["@DTAllParm"] as DataTable;
                DataView parmValueView = new DataView(dsData.Tables[0].Rows[0]["@DTParmValue"] as DataTable);
                // Only parameters with ParamType 0 and a non-zero IsDisplay become columns.
                DataRow[] displayParms = allParm.Select("ParamType = 0 and IsDisplay <> 0");

                parmTable.Columns.Add("BOMHeaderID", typeof(long));
                foreach (string bomHeaderID in bomHeaderIDs)
                {
                    DataRow headerRow = parmTable.NewRow();
                    // The column converts the string ID to long, and the filter below inserts it
                    // unquoted, so each ID must be numeric.
                    headerRow["BOMHeaderID"] = bomHeaderID;
                    parmTable.Rows.Add(headerRow);
                    parmValueView.RowFilter = "BOMHeaderID = " + bomHeaderID;
                    // A repeated ID adds another row to parmTable, but parmValues keeps only the
                    // first value table for it.
                    if (parmValues.ContainsKey(Convert.ToInt32(bomHeaderID)) == false)
                    {
                        parmValues.Add(Convert.ToInt32(bomHeaderID), parmValueView.ToTable());
                    }
                }
                parmTable.AcceptChanges();

                foreach (DataRow parmRow in displayParms)
                {
                    string columnName = parmRow["ColumnName"].ToString().TrimEnd();
                    long bomDoorParmID = Convert.ToInt64(parmRow["BOMDoorParmID"]);
                    // If two parameters share a ColumnName, the first one's values are kept and
                    // later duplicates are skipped.
                    if (parmTable.Columns.Contains(columnName) == false)
                    {
                        parmTable.Columns.Add(columnName, typeof(string));
                        foreach (DataRow headerRow in parmTable.Rows)
                        {
                            // Each header row takes the first BOMDoorParmValue that matches both
                            // the parameter and the header; rows without a match keep DBNull.
                            parmValueView.RowFilter = "BOMDoorParmID=" + bomDoorParmID.ToString() + " and BOMHeaderID=" + headerRow["BOMHeaderID"].ToString();
                            if (parmValueView.Count > 0)
                            {
                                headerRow[columnName] = parmValueView[0]["BOMDoorParmValue"];
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Looks up the same record as GetAccessoryContent and returns either its binary
        /// AccessoryData or, when that is DBNull, its AccessoryContent text. The outputs default to
        /// empty text and null data, which is what the caller gets when no record matches.
        /// </summary>
        public static void GetAccessoryFile(long accessoryBillID, object accessoryFileName, out string accessoryContent, out byte[] accessoryData)
        {
            accessoryData = null;
            accessoryContent = "";
            byte accessoryBillType = 0;
            int iExecuteRow = 0;
            enDataProxyError dpErrorCode = enDataProxyError.None;
            string strError = "";
            string filter = "AccessoryBillID= " + accessoryBillID + " and AccessoryBillType =" + accessoryBillType + " and AccessoryFileName = '" + Convert.ToString(accessoryFileName).Replace("'", "''") + "'";
            DataView accessoryView = WSSynCaller.GetOnePage(false, 49802, filter, ref iExecuteRow, ref dpErrorCode, ref strError);
            WinFunction.ParseDBReturn(iExecuteRow, dpErrorCode, strError);
            if (accessoryView.Count <= 0)
            {
                return;
            }
            if (accessoryView[0]["AccessoryData"] == DBNull.Value)
            {
                accessoryContent = accessoryView[0]["AccessoryContent"].ToString();
            }
            else
            {
                // If AccessoryData is not a byte array, the as cast yields null while
                // accessoryContent stays empty.
                accessoryData = accessoryView[0]["AccessoryData"] as byte[];
            }
        }
    }
}
