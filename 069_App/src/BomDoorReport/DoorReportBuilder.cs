/*
 * Prepares the data for a door BOM report before it is shown. PrepareReportData takes the report
 * request and keeps only the first source table's rows that have an invoice detail id, or all rows
 * if the user confirms. It adds images for parameter columns whose names contain "_C_" or "_P_",
 * using one batched service call. It adds per-row detail, item and glass-style images from
 * accessory records found by GetAccessoryContent, and fills per-structure columns from door
 * formula rows returned by QueryDoorFormulaRows. Every image is stored as GIF bytes produced by
 * ImageToBytes, and the enriched table, plus a fan-size table when one is returned, is registered
 * as a report data source.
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
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;

namespace BomDoorReport
{
    internal partial class DoorReportBuilder
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void erb(object instance) { }
        /// <summary>
        /// Runs InitializeBase before passing the new instance to erb, so that setup comes first on
        /// every construction.
        /// </summary>
        public DoorReportBuilder()
        {
            InitializeBase();
            erb(this);
        }

        /// <summary>
        /// Entry point for a report request; e must be a RequestReportArgs, or the cast throws.
        /// Setting Handled and building parameters come before any data work, and the data sources
        /// are registered only at the end, once detailTable is fully enriched.
        /// </summary>
        public static void PrepareReportData(object e)
        {
            RequestReportArgs args = (RequestReportArgs)e;
            int count = 0;
            enDataProxyError dbReturn = default(enDataProxyError);
            string message = "";
            int outRows = 0;
            DataView resultView = null;

            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            DataTable sourceTable = ((DataSet)args.DataSource).Tables[0];
            DataView detailView = new DataView(sourceTable);
            // ToTable copies the filtered rows, so the columns added below go onto the copy and
            // not onto sourceTable, unless the fallback below reuses sourceTable itself.
            detailView.RowFilter = "InvoiceDetailID is not null";
            DataTable detailTable = detailView.ToTable();

            if (detailTable.Rows.Count == 0)
            {
                // If no row has a detail id, the user must confirm. Answering No throws and aborts
                // the whole preparation, and answering Yes uses the unfiltered source table
                // directly.
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                    throw new Exception("");

                detailTable = sourceTable;
            }

            // The four image and description columns are added only when missing, so a source that
            // already has them keeps its own column types.
            if (!detailTable.Columns.Contains("InvoiceDetailGlassStyleImage"))
                detailTable.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
            if (!detailTable.Columns.Contains("InvoiceDetailImage"))
                detailTable.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            if (!detailTable.Columns.Contains("InvoiceItemImage"))
                detailTable.Columns.Add("InvoiceItemImage", typeof(byte[]));
            if (!detailTable.Columns.Contains("GlassStyleDescription"))
                detailTable.Columns.Add("GlassStyleDescription", typeof(string));

            // parmImageValues is used first as a set of "column-value" keys with empty placeholder
            // values. For example, column "A_C_B" with cell "12 " yields key "A_C_B-12". Each
            // distinct key adds one BOMParmName/NCodeName row to parmInfoTable, which is sent as
            // the request.
            Dictionary<string, string> parmImageValues = new Dictionary<string, string>();
            DataTable parmInfoTable = new DataTable();
            parmInfoTable.Columns.Add("BOMParmName", typeof(string));
            parmInfoTable.Columns.Add("NCodeName", typeof(string));
            List<string> parmImageColumns = new List<string>();

            foreach (DataColumn column in detailTable.Columns)
            {
                string columnName = column.ColumnName;
                // Only columns whose name contains "_C_" or "_P_" are treated as parameter
                // columns. All other columns are skipped in both the collection pass and the image
                // pass.
                if (!columnName.Contains("_C_") && !columnName.Contains("_P_"))
                    continue;

                if (!parmImageColumns.Contains(columnName + ""))
                    parmImageColumns.Add(columnName + "");

                foreach (DataRow row in detailTable.Rows)
                {
                    // Values are right-trimmed before building the key, so "12" and "12 " count as
                    // one key. Empty or whitespace-only cells never produce a request row.
                    string value = row[columnName].ToString().TrimEnd();
                    if (value == "")
                        continue;

                    string key = columnName + "-" + value;
                    if (parmImageValues.ContainsKey(key))
                        continue;

                    parmImageValues.Add(key, "");
                    DataRow parmRow = parmInfoTable.NewRow();
                    parmRow["BOMParmName"] = columnName;
                    parmRow["NCodeName"] = value;
                    parmInfoTable.Rows.Add(parmRow);
                    parmInfoTable.AcceptChanges();
                }
            }

            foreach (string imageColumn in parmImageColumns)
            {
                if (!detailTable.Columns.Contains(imageColumn))
                    detailTable.Columns.Add(imageColumn, typeof(byte[]));
            }

            // The service is called only when at least one parameter value was collected. The
            // request is a single-row table named "IN" that carries parmInfoTable in its
            // DTParmInfo column.
            if (parmInfoTable.Rows.Count > 0)
            {
                DataTable requestTable = new DataTable();
                requestTable.Columns.Add("DTParmInfo", typeof(DataTable));
                requestTable.Columns.Add("ParmImageValue", typeof(object));
                DataRow requestRow = requestTable.NewRow();
                requestRow["DTParmInfo"] = parmInfoTable;
                requestTable.Rows.Add(requestRow);
                requestTable.AcceptChanges();
                requestTable.TableName = "IN";
                requestTable.AcceptChanges();

                string parseMessage = "";
                int parseRows = 0;
                DataSet resultSet = null;
                count = 0;
                dbReturn = default(enDataProxyError);
                message = "";
                // The call number is passed as given. Its outcome comes back through the ref
                // values count, dbReturn and message, which ParseDBReturn then reports.
                WSSynCaller.Execute(1001712, requestTable, "", ref resultView, ref resultSet, ref count, ref dbReturn, ref message, ref outRows);
                WinFunction.ParseDBReturn(count, dbReturn, message, outRows, ref parseMessage, out parseRows);

                // Images are applied only on full success: count 0, the default error value, an
                // empty message, and at least one row in the first result table.
                if (count == 0 && dbReturn == default(enDataProxyError) && message == ""
                    && resultSet != null && resultSet.Tables.Count > 0 && resultSet.Tables[0].Rows.Count > 0)
                {
                    // The first result row's "@ParmImageValue" is expected to hold a dictionary
                    // keyed in the same "column-value" form, and it replaces the placeholder
                    // dictionary.
                    object imageValues = resultSet.Tables[0].Rows[0]["@ParmImageValue"];
                    if (imageValues != null)
                    {
                        parmImageValues = imageValues as Dictionary<string, string>;

                        foreach (DataColumn column in detailTable.Columns)
                        {
                            string columnName = column.ColumnName;
                            if (!columnName.Contains("_C_") && !columnName.Contains("_P_"))
                                continue;

                            foreach (DataRow row in detailTable.Rows)
                            {
                                string value = row[columnName].ToString().TrimEnd();
                                if (value == "")
                                    continue;

                                string key = columnName + "-" + value;
                                // Values with no image in the returned dictionary leave their cell
                                // unchanged.
                                if (!parmImageValues.ContainsKey(key))
                                    continue;

                                // The stored value is decoded to an Image and re-encoded as GIF
                                // bytes through a new Bitmap. The bytes are written into the same
                                // cell the value was read from.
                                Image image = (Image)TSCommonData.GetImageFromValue4DBMsg(parmImageValues[key]);
                                byte[] imageBytes = null;
                                if (image == null)
                                    continue;

                                imageBytes = ImageToBytes(new Bitmap(image));
                                row[columnName + ""] = imageBytes;
                            }
                        }
                    }
                }
            }

            ParmDescFunction parmDesc = new ParmDescFunction();
            string bomHeaderIds = "";
            string invoiceDetailIds = "";

            // For each row this trims DetailDescription, attaches three accessory images and the
            // glass-style description when the row has a detail id, and accumulates ids for the
            // fan-size and formula queries.
            foreach (DataRow row in detailTable.Rows)
            {
                row["DetailDescription"] = row["DetailDescription"].ToString().Trim();
                string bomHeaderId = row["BOMHeaderID"].ToString().TrimEnd();
                string invoiceDetailId = row["InvoiceDetailID"].ToString().TrimEnd();
                string itemNCodeIdText = row["ItemNCodeID"].ToString().TrimEnd();

                if (invoiceDetailId != "")
                {
                    // Rows with a detail id must also have a numeric ItemNCodeID, or
                    // Convert.ToInt64 throws.
                    long detailId = Convert.ToInt64(invoiceDetailId);
                    long itemNCodeId = Convert.ToInt64(itemNCodeIdText);

                    // Each image is looked up by an id and an accessory file name: the detail id
                    // with "2", the item id with "1", and the detail id with "3". A missing
                    // accessory or an undecodable value leaves the target column unchanged.
                    Image image = (Image)TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(detailId, "2"));
                    byte[] imageBytes = null;
                    if (image != null)
                    {
                        imageBytes = ImageToBytes(new Bitmap(image));
                        row["InvoiceDetailImage"] = imageBytes;
                    }

                    image = (Image)TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(itemNCodeId, "1"));
                    imageBytes = null;
                    if (image != null)
                    {
                        imageBytes = ImageToBytes(new Bitmap(image));
                        row["InvoiceItemImage"] = imageBytes;
                    }

                    image = (Image)TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(detailId, "3"));
                    imageBytes = null;
                    if (image != null)
                    {
                        imageBytes = ImageToBytes(new Bitmap(image));
                        row["InvoiceDetailGlassStyleImage"] = imageBytes;
                    }

                    // BOMDoorParm is fetched for every row. The first entry with ParmCodeContent
                    // 15 names the detail column whose value is passed to GetParmDescription with
                    // 2017 to get the glass-style text. If there is no such entry, or the column
                    // is absent, the description stays unset.
                    DataView doorParmView = (DataView)SMCommonFunction.BOMDoorParm();
                    doorParmView.RowFilter = "ParmCodeContent = 15";
                    if (doorParmView.Count > 0)
                    {
                        string parmColumnName = doorParmView[0]["ColumnName"].ToString().TrimEnd();
                        if (detailTable.Columns.Contains(parmColumnName))
                        {
                            string parmValue = row[parmColumnName].ToString().TrimEnd();
                            row["GlassStyleDescription"] = (string)parmDesc.GetParmDescription(2017, parmValue);
                        }
                    }
                }

                // Collects the BOM header ids that later go into the in( ) filter of
                // QueryDoorFormulaRows. A row with an empty header id adds nothing.
                if (bomHeaderId != "" && !bomHeaderIds.Contains(bomHeaderId))
                {
                    if (bomHeaderIds != "")
                        bomHeaderIds += "";
                    bomHeaderIds += bomHeaderId;
                }

                // Only rows with a detail id add to the id text passed to the door-info and
                // fan-size lookups.
                if (invoiceDetailId == "")
                    continue;

                if (invoiceDetailIds != "")
                    invoiceDetailIds += "";
                invoiceDetailIds += invoiceDetailId;
            }

            // The fan-size table is built from the door info for the collected detail ids. It may
            // be null, which is checked before it is registered.
            DataTable fanSizeTable = (DataTable)TSCommonData.GetWPFanSize((DataTable)TSCommonData.GetWPDoorInfo(invoiceDetailIds));

            string sql = "\r\nselect NCodeItemID,NCodeName\r\nfrom dbo.BDNCode\r\nwhere NCodeClassID = 1025\r\n";
            count = 0;
            dbReturn = default(enDataProxyError);
            message = "";
            outRows = 0;
            resultView = null;
            // Each structure name returned by this query gets five columns named with the same
            // prefix, the name and a suffix. Four are strings and the quantity column is an int,
            // and columns that already exist are kept.
            resultView = WSSynCaller.DirectQuery(sql, (string)null, ref count, ref dbReturn, ref message, ref outRows);

            foreach (DataRowView structRow in resultView)
            {
                string structName = structRow["NCodeName"].ToString().TrimEnd();

                if (!detailTable.Columns.Contains("结构描述_" + structName + "_长度"))
                    detailTable.Columns.Add("结构描述_" + structName + "_长度", typeof(string));
                if (!detailTable.Columns.Contains("结构描述_" + structName + "_宽"))
                    detailTable.Columns.Add("结构描述_" + structName + "_宽", typeof(string));
                if (!detailTable.Columns.Contains("结构描述_" + structName + "_颜色"))
                    detailTable.Columns.Add("结构描述_" + structName + "_颜色", typeof(string));
                if (!detailTable.Columns.Contains("结构描述_" + structName + "_玻璃材质"))
                    detailTable.Columns.Add("结构描述_" + structName + "_玻璃材质", typeof(string));
                if (!detailTable.Columns.Contains("结构描述_" + structName + "_数量"))
                    detailTable.Columns.Add("结构描述_" + structName + "_数量", typeof(int));
            }

            // The formula step is skipped entirely when no row has a BOM header id.
            if (bomHeaderIds != "")
            {
                Dictionary<long, List<DataRowView>> bomFormulaRows = new Dictionary<long, List<DataRowView>>();
                // Formula rows are grouped by BOMHeaderID so that each detail row looks up only
                // its own list. Rows sharing a header id are kept in query order.
                foreach (DataRowView formulaRow in QueryDoorFormulaRows(bomHeaderIds))
                {
                    long formulaBomHeaderId = Convert.ToInt64(formulaRow["BOMHeaderID"]);
                    if (bomFormulaRows.ContainsKey(formulaBomHeaderId))
                    {
                        bomFormulaRows[formulaBomHeaderId].Add(formulaRow);
                    }
                    else
                    {
                        List<DataRowView> formulaList = new List<DataRowView>();
                        formulaList.Add(formulaRow);
                        bomFormulaRows.Add(formulaBomHeaderId, formulaList);
                    }
                }

                foreach (DataRow row in detailTable.Rows)
                {
                    if (row["BOMHeaderID"].ToString().TrimEnd() == "")
                        continue;

                    long rowBomHeaderId = Convert.ToInt64(row["BOMHeaderID"]);
                    if (!bomFormulaRows.ContainsKey(rowBomHeaderId))
                        continue;

                    // Each formula row writes its structure's five columns on the detail row. A
                    // later row with the same structure name overwrites an earlier one, and names
                    // not returned by the structure query are skipped by the Contains checks.
                    foreach (DataRowView formulaRow in bomFormulaRows[rowBomHeaderId])
                    {
                        string structName = formulaRow["BOMDoorStructNCodeName"].ToString().TrimEnd();
                        // Length and width are rounded to whole numbers, for example 1234.6
                        // becomes "1235", and DBNull becomes "". A DBNull quantity is written as
                        // 0.
                        string length = formulaRow["ItemAttrib1Value"] == DBNull.Value ? "" : Convert.ToDecimal(formulaRow["ItemAttrib1Value"]).ToString("0");
                        string width = formulaRow["ItemAttrib2Value"] == DBNull.Value ? "" : Convert.ToDecimal(formulaRow["ItemAttrib2Value"]).ToString("0");
                        string color = formulaRow["ItemAttrib4Value"].ToString().TrimEnd();
                        string glassType = formulaRow["ItemAttrib6Value"].ToString().TrimEnd();
                        int qty = formulaRow["ChildItemQty"] == DBNull.Value ? 0 : Convert.ToInt32(formulaRow["ChildItemQty"]);

                        if (detailTable.Columns.Contains("结构描述_" + structName + "_长度"))
                            row["结构描述_" + structName + "_长度"] = length;
                        if (detailTable.Columns.Contains("结构描述_" + structName + "_宽"))
                            row["结构描述_" + structName + "_宽"] = width;
                        if (detailTable.Columns.Contains("结构描述_" + structName + "_颜色"))
                            row["结构描述_" + structName + "_颜色"] = color;
                        if (detailTable.Columns.Contains("结构描述_" + structName + "_玻璃材质"))
                            row["结构描述_" + structName + "_玻璃材质"] = glassType;
                        if (detailTable.Columns.Contains("结构描述_" + structName + "_数量"))
                            row["结构描述_" + structName + "_数量"] = qty;
                    }
                }
            }

            // The default data sources are built first. The enriched table is then registered
            // under the report's first data name and mapped with TableBizObjMapper.
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            IReportParms reportParms = (IReportParms)args.ReportParms;
            reportParms.AddDataSource((string)reportParms.GetDataName(0), (string)null, detailTable, (Dictionary<string, string>)null);
            TableBizObjMapper.EnsureTableBizObj(args, detailTable);

            if (fanSizeTable == null)
                return;

            // The fan-size table gets its own named data source, and only when the lookup returned
            // one.
            reportParms.AddDataSource("窗扇尺寸", (string)null, fanSizeTable, (Dictionary<string, string>)null);
        }

        /// <summary>
        /// Returns formula rows for the given header ids from page query 55300. Types 0, 1 and 2
        /// all need a null-as-zero ChildItemQty of at least 0, and type 0 also needs a null-as-zero
        /// ItemAttrib1Value above 0, so a type-0 row with a null length is excluded.
        /// </summary>
        private static DataView QueryDoorFormulaRows(object bomHeaderIds)
        {
            int count = 0;
            enDataProxyError dbReturn = default(enDataProxyError);
            string message = "";

            DataView formulaView = WSSynCaller.GetOnePage(false, 55300,
                "BOMHeaderID in( " + bomHeaderIds + ") and \r\n((BOMDoorFormulaType=0 and isnull(ItemAttrib1Value,0)>0 and isnull(ChildItemQty,0)>=0) or\r\n(BOMDoorFormulaType=1 and isnull(ChildItemQty,0)>=0) or\r\n(BOMDoorFormulaType=2 and isnull(ChildItemQty,0)>=0))",
                ref count, ref dbReturn, ref message);
            // Any error is reported by ParseDBReturn before the view is returned to the caller.
            WinFunction.ParseDBReturn(count, dbReturn, message);
            return formulaView;
        }

        /// <summary>
        /// Encodes the image as GIF into a memory stream and returns the stream's bytes. The stream
        /// is closed in finally on both the success path and the exception path.
        /// </summary>
        private static byte[] ImageToBytes(Image image)
        {
            MemoryStream stream = null;
            try
            {
                stream = new MemoryStream();
                image.Save(stream, ImageFormat.Gif);
                return stream.ToArray();
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Finds the accessory record for an id, bill type 0 and file name, and returns its
        /// AccessoryContent as text, or null when no record matches. Only the first match is used.
        /// </summary>
        public static string GetAccessoryContent(long accessoryBillId, object accessoryFileName)
        {
            byte accessoryBillType = 0;
            int count = 0;
            enDataProxyError dbReturn = default(enDataProxyError);
            string message = "";

            // Single quotes in the file name are doubled inside the quoted filter, so a'b is sent
            // as 'a''b'.
            DataView accessoryView = WSSynCaller.GetOnePage(false, 49802,
                "AccessoryBillID= " + accessoryBillId + " and AccessoryBillType =" + accessoryBillType + " and AccessoryFileName = '" + Convert.ToString(accessoryFileName).Replace("'", "''") + "'",
                ref count, ref dbReturn, ref message);
            WinFunction.ParseDBReturn(count, dbReturn, message);

            if (accessoryView.Count == 0)
                return null;

            return accessoryView[0]["AccessoryContent"].ToString();
        }

        /// <summary>
        /// Called by the constructor before erb on every new instance.
        /// </summary>
        internal static void InitializeBase()
        {
            Startup.ReportInitializer.gpj();
        }
    }
}
