/*
 * Builds the data behind an invoice report from the rows in the report arguments' first table,
 * widening that table in place with summary text, image bytes, parameter images, a glass style
 * description and BOM parameter values. PopulateInvoiceReport runs these steps in a fixed order
 * and calls the private helpers for image lookup, child item loading and parameter tables, each of
 * which goes to the data service. Columns are added before any step writes to them, because every
 * later step assigns cells by column name. It ends by registering the main table and a child item
 * table as report data sources.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;
using ZalveZa.UIControl;

namespace BomReports9
{
    internal partial class InvoiceReportBuilder
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void InitializeInstance(object instance) { }
        /// <summary>
        /// Forwards the new instance to InitializeInstance and does nothing else.
        /// </summary>
        public InvoiceReportBuilder()
        {
            InitializeInstance(this);
        }

        /// <summary>
        /// Expects a RequestReportArgs whose DataSource is a DataSet with the invoice rows in its
        /// first table; setting Handled first marks the request as taken even if a later step
        /// throws.
        /// </summary>
        public static void PopulateInvoiceReport(object bindingSource)
        {
            RequestReportArgs args = (RequestReportArgs)bindingSource;
            args.Handled = true;

            ParmDescFunction parmDescFunction = new ParmDescFunction();
            DataTable dtData = ((DataSet)args.DataSource).Tables[0];

            #region 汇总明细描述
            string detailDescriptionTotal = "";
            string descriptionAndAddMinusDescTotal = "";
            string doorPriceAddMinusDescTotal = "";
            string detailParmDescriptionTotal = "";

            // The four summary columns are added only when absent, so a table that already carries
            // them is reused and its values are overwritten below.
            if (!dtData.Columns.Contains("DetailDescription_Total"))
            {
                dtData.Columns.Add("DetailDescription_Total", typeof(string));
            }
            if (!dtData.Columns.Contains("DoorPriceAddMinusDesc_Total"))
            {
                dtData.Columns.Add("DoorPriceAddMinusDesc_Total", typeof(string));
            }
            if (!dtData.Columns.Contains("DescriptionAndAddMinusDesc_Total"))
            {
                dtData.Columns.Add("DescriptionAndAddMinusDesc_Total", typeof(string));
            }
            if (!dtData.Columns.Contains("DetailParmDescription_Total"))
            {
                dtData.Columns.Add("DetailParmDescription_Total", typeof(string));
            }

            // The number is raised only for rows that have an InvoiceDetailID, so rows skipped by
            // the empty check use no number; two kept rows with descriptions A and B give "1、 A"
            // and "2、 B" joined by a newline.
            int index = 1;
            foreach (DataRow row in dtData.Rows)
            {
                string customBrand = row["CustomBrand"].ToString().TrimEnd();
                string invoiceDetailID = row["InvoiceDetailID"].ToString().TrimEnd();
                string description = row["Description"].ToString().TrimEnd();
                if (invoiceDetailID == "")
                {
                    continue;
                }

                string doorPriceAddMinusDesc = row["DoorPriceAddMinusDesc"].ToString().TrimEnd();

                if (detailDescriptionTotal != "")
                {
                    detailDescriptionTotal += "\n";
                }
                detailDescriptionTotal += index + "、 " + description;

                if (doorPriceAddMinusDescTotal != "")
                {
                    doorPriceAddMinusDescTotal += "\n";
                }
                doorPriceAddMinusDescTotal += index + "、 " + doorPriceAddMinusDesc;

                if (descriptionAndAddMinusDescTotal != "")
                {
                    descriptionAndAddMinusDescTotal += "\n";
                }
                descriptionAndAddMinusDescTotal += index + "、 " + doorPriceAddMinusDesc + "；" + description;

                string parmDescription = row["ParmDescription"].ToString().TrimEnd();
                // A row with both texts empty is left out of this summary but still uses up its
                // number, so the list can show 1 and 3 with no 2.
                if (description != "" || parmDescription != "")
                {
                    if (detailParmDescriptionTotal != "")
                    {
                        detailParmDescriptionTotal += "\n";
                    }
                    detailParmDescriptionTotal += index + "、 " + customBrand + "：" + description + ";" + parmDescription;
                }

                index++;
            }

            // Each row, including those skipped above, gets the same four complete totals, so any
            // one row can show the whole list.
            foreach (DataRow row in dtData.Rows)
            {
                row["DetailParmDescription_Total"] = detailParmDescriptionTotal;
                row["DetailDescription_Total"] = detailDescriptionTotal;
                row["DoorPriceAddMinusDesc_Total"] = doorPriceAddMinusDescTotal;
                row["DescriptionAndAddMinusDesc_Total"] = descriptionAndAddMinusDescTotal;
            }
            #endregion

            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            // With no rows the summary loops did nothing, and the user must confirm going on;
            // answering No throws to abort the build.
            if (dtData.Rows.Count == 0)
            {
                if (ZalveZa.Helper.WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
            }

            // These image and description columns must exist before the image steps and
            // SetSteelImage touch the table.
            if (!dtData.Columns.Contains("InvoiceDetailImage"))
            {
                dtData.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            }
            if (!dtData.Columns.Contains("InvoiceItemImage"))
            {
                dtData.Columns.Add("InvoiceItemImage", typeof(byte[]));
            }
            if (!dtData.Columns.Contains("InvoiceItemDrawImage"))
            {
                dtData.Columns.Add("InvoiceItemDrawImage", typeof(byte[]));
            }
            if (!dtData.Columns.Contains("InvoiceDetailGlassStyleImage"))
            {
                dtData.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
            }
            if (!dtData.Columns.Contains("GlassStyleDescription"))
            {
                dtData.Columns.Add("GlassStyleDescription", typeof(string));
            }

            TSCommonData.SetSteelImage(dtData);

            #region 处理参数图
            // Keys take the form column-value, so each distinct pair of parameter column and value
            // is sent once; a column with values A, A and B yields two rows in dtParms.
            Dictionary<string, string> dicImagesTemp = new Dictionary<string, string>();
            DataTable dtParms = new DataTable();
            dtParms.Columns.Add("BOMParmName", typeof(string));
            dtParms.Columns.Add("NCodeName", typeof(string));

            List<string> parms = new List<string>();
            foreach (DataColumn dc in dtData.Columns)
            {
                // Only columns whose names contain _C_ or _P_ are treated as parameter columns,
                // and each one gets a matching byte column named with the _图 suffix.
                if (dc.ColumnName.Contains("_C_") || dc.ColumnName.Contains("_P_"))
                {
                    if (!parms.Contains(dc.ColumnName + "_图"))
                    {
                        parms.Add(dc.ColumnName + "_图");
                    }

                    foreach (DataRow dr in dtData.Rows)
                    {
                        if (dr[dc.ColumnName].ToString().TrimEnd() == "")
                        {
                            continue;
                        }

                        if (!dicImagesTemp.ContainsKey(dc.ColumnName + "-" + dr[dc.ColumnName].ToString().TrimEnd()))
                        {
                            dicImagesTemp.Add(dc.ColumnName + "-" + dr[dc.ColumnName].ToString().TrimEnd(), "");

                            DataRow drNew = dtParms.NewRow();
                            drNew["BOMParmName"] = dc.ColumnName;
                            drNew["NCodeName"] = dr[dc.ColumnName].ToString().TrimEnd();
                            dtParms.Rows.Add(drNew);
                            // Changes are accepted after each new row, so dtParms holds no pending
                            // rows when it is passed on.
                            dtParms.AcceptChanges();
                        }
                    }
                }
            }

            // The _图 columns are added after the loop, because adding to dtData.Columns while it
            // is being enumerated would throw.
            foreach (string strParm in parms)
            {
                if (!dtData.Columns.Contains(strParm))
                {
                    dtData.Columns.Add(strParm, typeof(System.Byte[]));
                }
            }

            // The image service is called only when at least one parameter value was found.
            if (dtParms.Rows.Count > 0)
            {
                DataTable dtIn = new DataTable();
                dtIn.Columns.Add("DTParmInfo", typeof(DataTable));
                dtIn.Columns.Add("ParmImageValue", typeof(object));
                DataRow drIn = dtIn.NewRow();
                drIn["DTParmInfo"] = dtParms;
                dtIn.Rows.Add(drIn);
                dtIn.AcceptChanges();
                dtIn.TableName = "";
                dtIn.AcceptChanges();

                DataView dvOut = null;
                DataSet dsOut = null;
                int errorCode = 0;
                enDataProxyError dataError = default(enDataProxyError);
                string errorMessage = "";
                int rowCount = 0;
                string resultMessage = "";
                int resultCode = 0;

                ZalveZa.Data.WSSynCaller.Execute(1001712, dtIn, "", ref dvOut, ref dsOut, ref errorCode, ref dataError, ref errorMessage, ref rowCount);
                ZalveZa.Helper.WinFunction.ParseDBReturn(errorCode, dataError, errorMessage, rowCount, ref resultMessage, out resultCode);

                // The images are applied only if the call reports no error and returns at least
                // one row; otherwise the _图 columns keep no value.
                if (errorCode == 0 && dataError == default(enDataProxyError) && errorMessage == ""
                    && dsOut != null && dsOut.Tables.Count > 0 && dsOut.Tables[0].Rows.Count > 0)
                {
                    object parmImageValue = dsOut.Tables[0].Rows[0]["@ParmImageValue"];
                    if (parmImageValue != null)
                    {
                        // The returned dictionary replaces the local one, and its keys are read
                        // with the same column-value form that was built above.
                        dicImagesTemp = parmImageValue as Dictionary<string, string>;

                        foreach (DataColumn dc in dtData.Columns)
                        {
                            if (dc.ColumnName.Contains("_C_") || dc.ColumnName.Contains("_P_"))
                            {
                                foreach (DataRow dr in dtData.Rows)
                                {
                                    if (dr[dc.ColumnName].ToString().TrimEnd() == "")
                                    {
                                        continue;
                                    }

                                    if (!dicImagesTemp.ContainsKey(dc.ColumnName + "-" + dr[dc.ColumnName].ToString().TrimEnd()))
                                    {
                                        continue;
                                    }

                                    System.Drawing.Image imageTemp = TSCommonData.GetImageFromValue4DBMsg(dicImagesTemp[dc.ColumnName + "-" + dr[dc.ColumnName].ToString().TrimEnd()]);
                                    if (imageTemp != null)
                                    {
                                        // The decoded image is stored as GIF bytes in the row's _图
                                        // column that matches its parameter column.
                                        dr[dc.ColumnName + "_图"] = ImageToBytes(new Bitmap(imageTemp));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            #region 处理图
            // Gathers distinct BOMHeaderIDs into a comma list; rows with 5, 7 and 5 give "5,7",
            // and padding both sides with commas keeps 5 from matching inside 15.
            string bomHeaderIDs = "";
            foreach (DataRow dr in dtData.Rows)
            {
                string bomHeaderID = dr["BOMHeaderID"].ToString().TrimEnd();
                string invoiceDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                string itemNCodeID = dr["ItemNCodeID"].ToString().TrimEnd();

                if (invoiceDetailID != "")
                {
                    // A non-numeric InvoiceDetailID makes Convert.ToInt64 throw and ends the whole
                    // build.
                    long lngInvoiceDetailID = Convert.ToInt64(invoiceDetailID);
                    // The file names 2, 3 and 4 pick different accessories for the same invoice
                    // detail id, while the item image uses file name 1 with the ItemNCodeID.
                    SetRowImage(dr, "InvoiceDetailImage", lngInvoiceDetailID, "2");
                    SetRowImage(dr, "InvoiceDetailGlassStyleImage", lngInvoiceDetailID, "3");
                    SetRowImage(dr, "InvoiceItemDrawImage", lngInvoiceDetailID, "4");
                }

                if (itemNCodeID != "")
                {
                    SetRowImage(dr, "InvoiceItemImage", Convert.ToInt64(itemNCodeID), "1");
                }

                if (bomHeaderID != "" && !("," + bomHeaderIDs + ",").Contains("," + bomHeaderID + ","))
                {
                    if (bomHeaderIDs != "")
                    {
                        bomHeaderIDs += ",";
                    }
                    bomHeaderIDs += bomHeaderID;
                }

                // The ID gathering comes before this point, so these continues skip only the glass
                // style step; when no parameter has content 15 or its column is absent from
                // dtData, GlassStyleDescription stays empty for that row.
                DataView dvBOMDoorParmTemp = SMCommonFunction.BOMDoorParm();
                dvBOMDoorParmTemp.RowFilter = "ParmCodeContent = 15";
                if (dvBOMDoorParmTemp.Count <= 0)
                {
                    continue;
                }

                // Only the first matching parameter's ColumnName is used to read the row's glass
                // style value.
                string glassStyleColumn = dvBOMDoorParmTemp[0]["ColumnName"].ToString().TrimEnd();
                if (!dtData.Columns.Contains(glassStyleColumn))
                {
                    continue;
                }

                string glassStyleValue = dr[glassStyleColumn].ToString().TrimEnd();
                dr["GlassStyleDescription"] = parmDescFunction.GetParmDescription(2017, glassStyleValue);
            }
            #endregion

            #region 子物料明细
            // An empty list becomes 0 so the child query filter still has a value.
            if (string.IsNullOrWhiteSpace(bomHeaderIDs))
            {
                bomHeaderIDs = "0";
            }

            DataView dvChildItem = LoadChildItemView(bomHeaderIDs);
            DataTable dtChildItem = null;
            if (dvChildItem != null)
            {
                dtChildItem = dvChildItem.Table;
                // When the child query returns no rows, no template config is set and the BizObjID
                // is 99999, the table is filled from SimulatedDataFiller instead.
                if (dtChildItem.Rows.Count == 0 && args.ReportTemplateConfig == null && args.BizObjID == 99999)
                {
                    Reporting2.SimulatedDataFiller.FillFromSimulation(2, ref dtChildItem);
                }

                // Every dtData column missing from the child table is added with the same type, so
                // parent values can be copied into child rows.
                foreach (DataColumn dc in dtData.Columns)
                {
                    if (!dtChildItem.Columns.Contains(dc.ColumnName))
                    {
                        dtChildItem.Columns.Add(dc.ColumnName, dc.DataType);
                    }
                }

                if (!dtChildItem.Columns.Contains("ChildItemDescription"))
                {
                    dtChildItem.Columns.Add("ChildItemDescription", typeof(string));
                }

                // For each parent row the view is narrowed to its BOMHeaderID, so only that
                // parent's children receive its values.
                foreach (DataRow dr in dtData.Rows)
                {
                    string bomHeaderID = dr["BOMHeaderID"].ToString().TrimEnd();
                    if (bomHeaderID == "")
                    {
                        continue;
                    }

                    dvChildItem.RowFilter = "BOMHeaderID = " + bomHeaderID;
                    foreach (DataRowView drv in dvChildItem)
                    {
                        // The child's own Description is saved first, because the copy below
                        // writes the parent's Description over it; if several parents share a
                        // BOMHeaderID, the last one's values are kept.
                        drv["ChildItemDescription"] = drv["Description"];
                        foreach (DataColumn dc in dtData.Columns)
                        {
                            if (dtChildItem.Columns.Contains(dc.ColumnName))
                            {
                                drv[dc.ColumnName] = dr[dc.ColumnName];
                            }
                        }
                    }
                }
            }
            #endregion

            #region BOM参数
            // BOM parameters are fetched only when dtData has no DoorParm_ column.
            bool hasDoorParm = false;
            foreach (DataColumn dc in dtData.Columns)
            {
                if (dc.ColumnName.StartsWith("DoorParm_"))
                {
                    hasDoorParm = true;
                    break;
                }
            }

            if (!hasDoorParm)
            {
                // The list keeps one entry per row in row order, duplicates included, unlike the
                // comma list built earlier.
                List<string> listBOMHeaderID = new List<string>();
                for (int i = 0; i < dtData.Rows.Count; i++)
                {
                    DataRow dr = dtData.Rows[i];
                    if (dr["BOMHeaderID"] != System.DBNull.Value)
                    {
                        listBOMHeaderID.Add(dr["BOMHeaderID"].ToString());
                    }
                }

                DataView dvParm = GetBomParmView(listBOMHeaderID);
                // Every parameter column is added to dtData before any row is filled; a response
                // with no rows changes nothing.
                if (dvParm != null && dvParm.Count > 0)
                {
                    foreach (DataColumn dc in dvParm.Table.Columns)
                    {
                        if (!dtData.Columns.Contains(dc.ColumnName))
                        {
                            dtData.Columns.Add(dc.ColumnName, dc.DataType);
                        }
                    }

                    // A single forward cursor pairs rows with parameter rows, which works because
                    // the parameter rows are created in the same row order; for rows 5, 7 and 7,
                    // row 5 takes index 0, row 7 moves to index 1, and the repeat stays on it.
                    int parmIndex = 0;
                    int parmBOMHeaderID = Convert.ToInt32(dvParm[parmIndex]["BOMHeaderID"]);
                    foreach (DataRow dr in dtData.Rows)
                    {
                        if (dr["BOMHeaderID"] == System.DBNull.Value)
                        {
                            continue;
                        }

                        int rowBOMHeaderID = Convert.ToInt32(dr["BOMHeaderID"]);
                        while (parmBOMHeaderID != rowBOMHeaderID && parmIndex + 1 < dvParm.Count)
                        {
                            parmIndex++;
                            parmBOMHeaderID = Convert.ToInt32(dvParm[parmIndex]["BOMHeaderID"]);
                        }

                        // If the cursor reaches the last parameter row without a match, the row is
                        // left unfilled; the cursor never goes back, so earlier parameter rows are
                        // not matched again.
                        if (rowBOMHeaderID != parmBOMHeaderID)
                        {
                            continue;
                        }

                        DataRow drParm = dvParm[parmIndex].Row;
                        // All parameter columns are copied, BOMHeaderID included, and it holds the
                        // same value.
                        foreach (DataColumn dc in dvParm.Table.Columns)
                        {
                            dr[dc.ColumnName] = drParm[dc.ColumnName];
                        }
                    }
                }
            }
            #endregion

            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            // The widened dtData becomes the report's first named data source.
            args.ReportParms.AddDataSource(args.ReportParms.GetDataName(0), null, dtData, null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(args, dtData);

            // The child table is registered only if the child query returned a view; a copy is put
            // into the DataSet so the registered table stays out of it, since a DataTable can
            // belong to only one DataSet.
            if (dvChildItem != null)
            {
                args.ReportParms.AddDataSource("销售订单子物料明细", null, dtChildItem, null);
                dtChildItem.TableName = "";
                ((DataSet)args.DataSource).Tables.Add(dtChildItem.Copy());
            }
        }

        /// <summary>
        /// Prefers the accessory's byte data and decodes it as zipped bytes, and otherwise decodes
        /// the text value; if no image comes back the cell is left as it was.
        /// </summary>
        private static void SetRowImage(DataRow row, string columnName, long accessoryBillID, string fileName)
        {
            string imageValue;
            byte[] imageData;
            GetAccessoryFileData(accessoryBillID, fileName, out imageValue, out imageData);

            System.Drawing.Image image;
            if (imageData == null)
            {
                image = TSCommonData.GetImageFromValue4DBMsg(imageValue);
            }
            else
            {
                image = CommonFuntion.GetImageFromZippedBytes(imageData) as System.Drawing.Image;
            }

            if (image != null)
            {
                row[columnName] = ImageToBytes(new Bitmap(image));
            }
        }

        /// <summary>
        /// Only the parameter table is used and the per-BOM value tables are dropped; if the
        /// service returns no rows the table has no rows and the caller skips the merge.
        /// </summary>
        private static DataView GetBomParmView(List<string> listBOMHeaderID)
        {
            DataTable dtParmTable;
            Dictionary<long, DataTable> dicParmValues;
            BuildParmTables(listBOMHeaderID, out dtParmTable, out dicParmValues);
            return dtParmTable.DefaultView;
        }

        /// <summary>
        /// Each comma piece is parsed as a long and written back, so only digits reach the filter;
        /// "5, 7,x" becomes "5,7", and if nothing parses the filter uses 0.
        /// </summary>
        private static DataView LoadChildItemView(string bomHeaderIDs)
        {
            List<string> safeIDs = new List<string>();
            foreach (string id in bomHeaderIDs.Split(','))
            {
                long value;
                if (long.TryParse(id.Trim(), out value))
                {
                    safeIDs.Add(value.ToString());
                }
            }
            if (safeIDs.Count == 0)
            {
                safeIDs.Add("0");
            }

            int errorCode = 0;
            enDataProxyError dataError = default(enDataProxyError);
            string errorMessage = "";
            DataView dvChildItem = ZalveZa.Data.WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + string.Join(",", safeIDs) + ")", ref errorCode, ref dataError, ref errorMessage);
            ZalveZa.Helper.WinFunction.ParseDBReturn(errorCode, dataError, errorMessage);
            return dvChildItem;
        }

        /// <summary>
        /// Images are re-encoded as GIF, which keeps at most 256 colors, so photo-like images lose
        /// color depth.
        /// </summary>
        private static byte[] ImageToBytes(System.Drawing.Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Gif);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Both outputs start as an empty string and null, so when nothing matches the caller gets
        /// those values back.
        /// </summary>
        public static void GetAccessoryFileData(long accessoryBillID, object fileName, out string accessoryContent, out byte[] accessoryData)
        {
            accessoryData = null;
            accessoryContent = "";

            int errorCode = 0;
            enDataProxyError dataError = default(enDataProxyError);
            string errorMessage = "";
            // Quotes are doubled so the name stays inside the quoted literal; a'b becomes a''b.
            string safeFileName = Convert.ToString(fileName).Replace("'", "''");

            DataView dvAccessory = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802,
                "AccessoryBillID= " + accessoryBillID + " and AccessoryBillType =0 and AccessoryFileName = '" + safeFileName + "'",
                ref errorCode, ref dataError, ref errorMessage);
            ZalveZa.Helper.WinFunction.ParseDBReturn(errorCode, dataError, errorMessage);

            if (dvAccessory.Count <= 0)
            {
                return;
            }

            // Only the first matching accessory is read: a null AccessoryData means the content
            // comes from the text column, otherwise the bytes are returned and the text stays
            // empty.
            if (dvAccessory[0]["AccessoryData"] == System.DBNull.Value)
            {
                accessoryContent = dvAccessory[0]["AccessoryContent"].ToString();
            }
            else
            {
                accessoryData = dvAccessory[0]["AccessoryData"] as byte[];
            }
        }

        public static void BuildParmTables(List<string> listBOMHeaderID, out DataTable dtParmTable, out Dictionary<long, DataTable> dicParmValues)
        {
            dtParmTable = new DataTable();
            dicParmValues = new Dictionary<long, DataTable>();

            // The IDs are joined in list order with commas, duplicates included, and passed in the
            // BOMHeaderIDstr field; SessionID and LoginName are left unset.
            string bomHeaderIDs = "";
            for (int i = 0; i < listBOMHeaderID.Count; i++)
            {
                if (bomHeaderIDs != "")
                {
                    bomHeaderIDs += ",";
                }
                bomHeaderIDs += listBOMHeaderID[i];
            }

            DataTable dtIn = new DataTable("IN");
            dtIn.Columns.Add("SessionID", typeof(long));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("BOMHeaderIDstr", typeof(string));
            dtIn.Columns.Add("DTAllParm", typeof(DataTable));
            dtIn.Columns.Add("DTParmValue", typeof(DataTable));
            DataRow drIn = dtIn.NewRow();
            drIn["BOMHeaderIDstr"] = bomHeaderIDs;
            dtIn.Rows.Add(drIn);
            dtIn.AcceptChanges();
            dtIn.TableName = "IN";
            dtIn.AcceptChanges();

            DataView dvOut = null;
            DataSet dsOut = null;
            int errorCode = 0;
            enDataProxyError dataError = default(enDataProxyError);
            string errorMessage = "";
            int rowCount = 0;
            string resultMessage = "";
            int resultCode = 0;

            ZalveZa.Data.WSSynCaller.Execute(1000113, dtIn, "", ref dvOut, ref dsOut, ref errorCode, ref dataError, ref errorMessage, ref rowCount);
            ZalveZa.Helper.WinFunction.ParseDBReturn(errorCode, dataError, errorMessage, rowCount, ref resultMessage, out resultCode);
            // Any error reported by the call becomes an exception carrying the message from
            // ParseDBReturn.
            if (errorCode != 0 || dataError != default(enDataProxyError) || errorMessage != "")
            {
                throw new Exception(resultMessage);
            }

            if (dsOut != null && dsOut.Tables.Count > 0 && dsOut.Tables[0].Rows.Count > 0)
            {
                DataTable dtAllParm = dsOut.Tables[0].Rows[0]["@DTAllParm"] as DataTable;
                DataView dvParmValue = new DataView(dsOut.Tables[0].Rows[0]["@DTParmValue"] as DataTable);
                // Only parameters with ParamType 0 and a nonzero IsDisplay become columns.
                DataRow[] displayParms = dtAllParm.Select("ParamType = 0 and IsDisplay <> 0");

                dtParmTable.Columns.Add("BOMHeaderID", typeof(long));
                // One row is added for each list entry, so a repeated ID gives repeated rows,
                // which the cursor in PopulateInvoiceReport relies on to keep rows in step.
                foreach (string bomHeaderID in listBOMHeaderID)
                {
                    DataRow drNew = dtParmTable.NewRow();
                    drNew["BOMHeaderID"] = bomHeaderID;
                    dtParmTable.Rows.Add(drNew);

                    dvParmValue.RowFilter = "BOMHeaderID = " + bomHeaderID;
                    // The key check keeps a repeated ID from throwing on Add; the first filtered
                    // copy of its values is kept.
                    if (!dicParmValues.ContainsKey((long)Convert.ToInt32(bomHeaderID)))
                    {
                        dicParmValues.Add((long)Convert.ToInt32(bomHeaderID), dvParmValue.ToTable());
                    }
                }
                dtParmTable.AcceptChanges();

                foreach (DataRow drParm in displayParms)
                {
                    string columnName = drParm["ColumnName"].ToString().TrimEnd();
                    long bomDoorParmID = Convert.ToInt64(drParm["BOMDoorParmID"]);
                    // A column name that already exists, including BOMHeaderID, is skipped, so the
                    // first displayed parameter with that name wins.
                    if (dtParmTable.Columns.Contains(columnName))
                    {
                        continue;
                    }

                    dtParmTable.Columns.Add(columnName, typeof(string));
                    foreach (DataRow dr in dtParmTable.Rows)
                    {
                        // The filter is set again for each cell and replaces the one left by the
                        // loop above; when several value rows match, the first one's
                        // BOMDoorParmValue is used and a cell with no match stays empty.
                        dvParmValue.RowFilter = "BOMDoorParmID=" + bomDoorParmID.ToString() + " and BOMHeaderID=" + dr["BOMHeaderID"].ToString();
                        if (dvParmValue.Count > 0)
                        {
                            dr[columnName] = dvParmValue[0]["BOMDoorParmValue"];
                        }
                    }
                }
            }
        }
    }
}
