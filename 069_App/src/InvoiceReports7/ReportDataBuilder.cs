/*
 * Prepares the data sources for an invoice report from an incoming report request. It narrows the
 * request's first table to detail rows, swaps part-code cells for base64 GIF images fetched in one
 * remote call, attaches a per-detail image, and pulls BOM child rows for the details' BOM headers.
 * It then splits those child rows into three padded tables by BOMDoorFormulaType and registers
 * them. BuildReportDataSources drives every step, while RequestHeader, RequestPageColumns and
 * GetAccessoryContent each wrap one WSSynCaller.GetOnePage query followed by
 * WinFunction.ParseDBReturn. The steps must run in this order because later ones read columns
 * added by earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using System.IO;

using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.Data;
using ZalveZa.Report;
using ZalveZa.ReportExt;
using ZalveZa.BaseType;
using ZalveZa.SM_Rpt;
using App.TableMapping;

namespace InvoiceReports7
{
    /// <summary>
    /// Holds only static members, so nothing is shared between calls except what passes through the
    /// arguments.
    /// </summary>
    internal class ReportDataBuilder
    {
        /// <summary>
        /// e must be a RequestReportArgs, or the cast throws InvalidCastException. The method marks
        /// the request handled and builds its parameters before it reads DataSource, whose first
        /// table is expected to hold the invoice rows.
        /// </summary>
        public static void BuildReportDataSources(object e)
        {
            RequestReportArgs args = (RequestReportArgs)e;
            args.Handled = true;
            args.BuildParametersByReportArgs();
            DataTable oInvoice = (DataTable)args.DataSource.Tables[0];

            DataTable oDataDetail = null;
            {
                // Filtering through a DataView and calling ToTable gives a separate table holding
                // only rows whose InvoiceDetailID is set, so later column additions and cell edits
                // do not touch oInvoice.
                DataView oRow = new DataView(oInvoice);
                oRow.RowFilter = "InvoiceDetailID is not null";
                oDataDetail = oRow.ToTable();
            }

            if (oDataDetail.Rows.Count == 0)
            {
                // Asks whether to continue with every row, with the second button (No) as the
                // default. Answering No throws an Exception with an empty message to stop the
                // build. Otherwise oDataDetail becomes oInvoice itself, so all later edits land on
                // the request's own table.
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
                oDataDetail = oInvoice;
            }

            // This column later receives the base64 image found for each detail row.
            if (!oDataDetail.Columns.Contains("InvoiceDetailImage"))
            {
                oDataDetail.Columns.Add("InvoiceDetailImage", typeof(string));
            }

            // Keys have the form column-value, so column X_C_1 holding A12 gives X_C_1-A12. A key
            // already present is skipped, which keeps each value pair to a single lookup row.
            Dictionary<string, string> ParmImageValue = new Dictionary<string, string>();

            // 设置物料类型表的物料类型的列
            DataTable dtItemType = new DataTable();
            dtItemType.Columns.Add("BOMParmName", typeof(string));
            dtItemType.Columns.Add("NCodeName", typeof(string));
            List<String> reportBodyNType = new List<String>(); // 报表体物料类型

            // Columns whose names contain _C_ or _P_ are treated as parameter columns. Each
            // distinct non-empty, right-trimmed value in them adds one BOMParmName/NCodeName row
            // to dtItemType.
            foreach (DataColumn col in oDataDetail.Columns)
            {
                string colName = col.ColumnName;
                if (colName.Contains("_C_") || colName.Contains("_P_"))
                {
                    if (!reportBodyNType.Contains(colName + ""))
                    {
                        reportBodyNType.Add(colName + "");
                    }
                    foreach (DataRow rowI in oDataDetail.Rows)
                    {
                        string itemValue = rowI[colName].ToString().TrimEnd();
                        if (itemValue == "")
                            continue;
                        string ImageKey = colName + "-" + itemValue;
                        if (ParmImageValue.ContainsKey(ImageKey))
                            continue;
                        ParmImageValue.Add(ImageKey, "");
                        DataRow dr = dtItemType.NewRow();
                        dr["BOMParmName"] = colName;
                        dr["NCodeName"] = itemValue;
                        dtItemType.Rows.Add(dr);
                        dtItemType.AcceptChanges();
                    }
                }
            }

            foreach (String itemType in reportBodyNType)
            {
                if (!oDataDetail.Columns.Contains(itemType))
                {
                    oDataDetail.Columns.Add(itemType, typeof(string));
                }
            }

            // The remote lookup runs only when at least one parameter value was found.
            if (dtItemType.Rows.Count > 0)
            {
                // The request is a one-row table named IN whose DTParmInfo cell carries
                // dtItemType. Its ParmImageValue cell is left unset in the request.
                DataTable dtParmInfo = new DataTable();
                dtParmInfo.Columns.Add("DTParmInfo", typeof(DataTable));
                dtParmInfo.Columns.Add("ParmImageValue", typeof(object));
                DataRow row = dtParmInfo.NewRow();
                row["DTParmInfo"] = dtItemType;
                dtParmInfo.Rows.Add(row);
                dtParmInfo.AcceptChanges();

                int nResult = 0;
                enDataProxyError oError = enDataProxyError.None;
                string eErrInfo = "";
                int nRecordCount = 0;
                DataView oResultView = null;
                DataSet oResult = null;
                string sMessage = "";
                int nMessageType = 0;

                dtParmInfo.TableName = "IN";
                dtParmInfo.AcceptChanges();

                // Results come back through the ref arguments. ParseDBReturn turns them into a
                // message text and type.
                ZalveZa.Data.WSSynCaller.Execute(1001712, dtParmInfo, "", ref oResultView, ref oResult,
                    ref nResult, ref oError, ref eErrInfo, ref nRecordCount);
                WinFunction.ParseDBReturn(nResult, oError, eErrInfo, nRecordCount, ref sMessage, out nMessageType);

                // Images are applied only when the call reports no error and returns at least one
                // row.
                if (nResult == 0 && oError == enDataProxyError.None && eErrInfo == ""
                    && oResult != null && oResult.Tables.Count > 0 && oResult.Tables[0].Rows.Count > 0)
                {
                    // The first result row's @ParmImageValue cell is expected to be a
                    // Dictionary<string, string> keyed in the same column-value form built above.
                    object oParmImages = oResult.Tables[0].Rows[0]["@ParmImageValue"];
                    if (oParmImages != null)
                    {
                        ParmImageValue = oParmImages as Dictionary<string, string>;

                        // A second pass rebuilds each key and, where the dictionary has it and the
                        // value decodes to an image, overwrites the cell with that image
                        // re-encoded as base64 GIF. Cells with no match keep their original code
                        // text.
                        foreach (DataColumn col in oDataDetail.Columns)
                        {
                            string colName = col.ColumnName;
                            if (colName.Contains("_C_") || colName.Contains("_P_"))
                            {
                                foreach (DataRow rowI in oDataDetail.Rows)
                                {
                                    string itemValue = rowI[colName].ToString().TrimEnd();
                                    if (itemValue == "")
                                        continue;
                                    string ImageKey = colName + "-" + itemValue;
                                    if (!ParmImageValue.ContainsKey(ImageKey))
                                        continue;
                                    Image img = (Image)TSCommonData.GetImageFromValue4DBMsg(ParmImageValue[ImageKey]);
                                    if (img == null)
                                        continue;
                                    rowI[colName + ""] = Convert.ToBase64String((byte[])ConvertImgToByte(new Bitmap(img)));
                                }
                            }
                        }
                    }
                }
            }

            // inString accumulates the non-empty BOMHeaderID values passed to RequestHeader,
            // skipping any already contained in the text.
            string inString = "";
            foreach (DataRow rowI in oDataDetail.Rows)
            {
                // DetailDescription is trimmed in place on every detail row.
                rowI["DetailDescription"] = rowI["DetailDescription"].ToString().Trim();
                string bomHeaderID = rowI["BOMHeaderID"].ToString().TrimEnd();
                string invoiceDetailID = rowI["InvoiceDetailID"].ToString().TrimEnd();
                string itemNCodeID = rowI["ItemNCodeID"].ToString().TrimEnd();
                string meigaimg = "";

                // An image is looked up only when both IDs are present, and Convert.ToInt64 throws
                // on non-numeric text. The attachment named 2 under the detail ID is tried first,
                // falling back to the one named 1 under the item code ID. A decoded image is
                // stored as base64 GIF in InvoiceDetailImage.
                if (invoiceDetailID != "" && itemNCodeID != "")
                {
                    long detailID = Convert.ToInt64(invoiceDetailID);
                    long nCodeID = Convert.ToInt64(itemNCodeID);
                    string annex = GetAccessoryContent(detailID, "2");
                    if (string.IsNullOrEmpty(annex))
                    {
                        annex = GetAccessoryContent(nCodeID, "1");
                    }
                    Image img = (Image)TSCommonData.GetImageFromValue4DBMsg(annex);
                    if (img != null)
                    {
                        meigaimg = Convert.ToBase64String((byte[])ConvertImgToByte(new Bitmap(img)));
                        rowI["InvoiceDetailImage"] = meigaimg;
                    }
                }

                if (bomHeaderID == "")
                    continue;
                if (inString.Contains(bomHeaderID))
                    continue;
                if (inString != "")
                {
                    inString = inString + "";
                }
                inString = inString + bomHeaderID;
            }

            // dataView stays null when no BOM header ID was collected or the query returned
            // nothing.
            DataView dataView = null;
            DataTable dtBody = null;
            if (inString != "")
            {
                dataView = RequestHeader(inString);
                if (dataView != null)
                {
                    // dtBody is the child-row table itself. Every detail column it lacks is added
                    // with the same type, plus ChildItemDescription, so detail values can be
                    // copied onto child rows.
                    dtBody = dataView.Table;
                    foreach (DataColumn col in oDataDetail.Columns)
                    {
                        if (!dtBody.Columns.Contains(col.ColumnName))
                        {
                            dtBody.Columns.Add(col.ColumnName, col.DataType);
                        }
                    }
                    if (!dtBody.Columns.Contains("ChildItemDescription"))
                    {
                        dtBody.Columns.Add("ChildItemDescription", typeof(string));
                    }

                    // For each detail with a BOM header, the view is filtered and every visible
                    // child row gets its Description copied into ChildItemDescription. Every
                    // column it shares with the detail table is then overwritten with that detail
                    // row's value. Writes through DataRowView land in dtBody.
                    foreach (DataRow rowI in oDataDetail.Rows)
                    {
                        string bomHeaderID = rowI["BOMHeaderID"].ToString().TrimEnd();
                        if (bomHeaderID != "")
                        {
                            dataView.RowFilter = "" + bomHeaderID;
                            foreach (DataRowView rowJ in dataView)
                            {
                                rowJ["ChildItemDescription"] = rowJ["Description"];
                                foreach (DataColumn col in oDataDetail.Columns)
                                {
                                    if (dtBody.Columns.Contains(col.ColumnName))
                                    {
                                        rowJ[col.ColumnName] = rowI[col.ColumnName];
                                    }
                                }
                            }
                        }
                    }
                }
            }

            ReportRdlParms reportParms = (ReportRdlParms)args.ReportParms;
            // RowIndex is added before cloning so that all three clones carry it.
            if (!dataView.Table.Columns.Contains("RowIndex"))
            {
                dataView.Table.Columns.Add("RowIndex", typeof(int));
            }

            // Clone copies only the schema, giving three empty tables with dtBody's columns.
            DataTable dtProfile = dataView.Table.Clone();
            DataTable dtGlass = dataView.Table.Clone();
            DataTable dtOther = dataView.Table.Clone();

            // Each detail row runs one pass per CustomBrand. Single quotes are doubled to form a
            // RowFilter literal, so O'Neil becomes 'O''Neil'.
            foreach (DataRow rowI in oDataDetail.Rows)
            {
                string customBrand = rowI["CustomBrand"].ToString().TrimEnd();
                string filterBrand = customBrand.Replace("'", "''");

                // Type 0 rows go to the profile table, numbered from 1, with RowIndex written on
                // the source row before ImportRow copies it. Blank rows carrying only RowIndex and
                // CustomBrand then pad the pass to 20. For example, 3 matches give RowIndex 1–3
                // plus 17 blanks numbered 4–20, and 25 matches get no padding.
                dataView.RowFilter = "BOMDoorFormulaType = 0 and CustomBrand='" + filterBrand + "'";
                int rowIndex = 1;
                foreach (DataRowView rowJ in dataView)
                {
                    rowJ.Row["RowIndex"] = rowIndex;
                    rowIndex++;
                    dtProfile.ImportRow(rowJ.Row);
                }
                for (int i = dataView.Count; i < 20; i++)
                {
                    DataRow dr = dtProfile.NewRow();
                    dr["RowIndex"] = rowIndex;
                    rowIndex++;
                    dr["CustomBrand"] = customBrand;
                    dtProfile.Rows.Add(dr);
                }

                // When no type 1 row exists for this brand, one placeholder row of type 1 is added
                // to dtBody for each detail row with the same brand, filled from the current
                // detail row's shared columns, so the glass table still gets data for the brand.
                dataView.RowFilter = "BOMDoorFormulaType = 1 and CustomBrand='" + filterBrand + "'";
                rowIndex = 1;
                if (dataView.Count == 0)
                {
                    foreach (DataRow rowK in oDataDetail.Select("CustomBrand='" + filterBrand + "'"))
                    {
                        DataRow dr = dataView.Table.NewRow();
                        foreach (DataColumn col in oDataDetail.Columns)
                        {
                            if (dtBody.Columns.Contains(col.ColumnName))
                            {
                                dr[col.ColumnName] = rowI[col.ColumnName];
                            }
                        }
                        dr["BOMDoorFormulaType"] = 1;
                        dataView.Table.Rows.Add(dr);
                    }
                }
                foreach (DataRowView rowJ in dataView)
                {
                    rowJ.Row["RowIndex"] = rowIndex;
                    rowIndex++;
                    dtGlass.ImportRow(rowJ.Row);
                }
                // nCount is the number of glass rows imported in this pass and drives the padding
                // below.
                int nCount = dataView.Count;
                // When the view is still empty, type 2 placeholder rows are added the same way, so
                // the other-items pass below can pick them up.
                if (dataView.Count == 0)
                {
                    foreach (DataRow rowK in oDataDetail.Select("CustomBrand='" + filterBrand + "'"))
                    {
                        DataRow dr = dataView.Table.NewRow();
                        foreach (DataColumn col in oDataDetail.Columns)
                        {
                            if (dtBody.Columns.Contains(col.ColumnName))
                            {
                                dr[col.ColumnName] = rowI[col.ColumnName];
                            }
                        }
                        dr["BOMDoorFormulaType"] = 2;
                        dataView.Table.Rows.Add(dr);
                    }
                }
                // Glass padding stops at 10 rows per pass. For example, 4 imported rows are
                // followed by 6 blanks numbered 5–10.
                for (int i = nCount; i < 10; i++)
                {
                    DataRow dr = dtGlass.NewRow();
                    dr["RowIndex"] = rowIndex;
                    rowIndex++;
                    dr["CustomBrand"] = customBrand;
                    dtGlass.Rows.Add(dr);
                }

                // Type 2 rows fill the other-items table, numbered from 1 and padded to 20 per
                // pass like the profile table.
                dataView.RowFilter = "BOMDoorFormulaType = 2 and CustomBrand='" + filterBrand + "'";
                rowIndex = 1;
                foreach (DataRowView rowJ in dataView)
                {
                    rowJ.Row["RowIndex"] = rowIndex;
                    rowIndex++;
                    dtOther.ImportRow(rowJ.Row);
                }
                for (int i = dataView.Count; i < 20; i++)
                {
                    DataRow dr = dtOther.NewRow();
                    dr["RowIndex"] = rowIndex;
                    rowIndex++;
                    dr["CustomBrand"] = customBrand;
                    dtOther.Rows.Add(dr);
                }
            }

            // The detail table is registered under the report's first data name and mapped to its
            // business object. The three split tables are registered under fixed names for the
            // profile, glass and other child items.
            args.BuildDataSourceByReportArgs();
            args.ReportParms.AddDataSource(args.ReportParms.GetDataName(0), null, oDataDetail, null);
            TableBizObjMapper.EnsureTableBizObj(args, oDataDetail);
            args.ReportParms.AddDataSource("DataSet_10027_销售订单子物料_型材", null, dtProfile, null);
            args.ReportParms.AddDataSource("DataSet_10027_销售订单子物料_玻璃", null, dtGlass, null);
            args.ReportParms.AddDataSource("DataSet_10027_销售订单子物料_其他", null, dtOther, null);

            // When ReportDataSources holds at most one entry, DataSetsType is left unchanged and
            // no field definitions are built.
            if (reportParms.ReportDataSources.Count <= 1)
            {
                return;
            }

            // Column settings for page 10027 are keyed by right-trimmed FieldName. A repeated
            // FieldName makes Dictionary.Add throw ArgumentException.
            DataView pageColumns = RequestPageColumns("10027");
            Dictionary<string, DataRowView> columnSettings = new Dictionary<string, DataRowView>();
            foreach (DataRowView rowJ in pageColumns)
            {
                columnSettings.Add(rowJ["FieldName"].ToString().TrimEnd(), rowJ);
            }
            Dictionary<string, string> fieldCaptions = new Dictionary<string, string>();

            // All three new data set definitions reuse the first data set's Query and start with
            // empty names.
            DataSetType dsProfile = new DataSetType();
            dsProfile.ChineseName = "";
            dsProfile.Name = "";
            dsProfile.Query = reportParms.DataSetsType[0].Query;

            DataSetType dsGlass = new DataSetType();
            dsGlass.ChineseName = "";
            dsGlass.Name = "";
            dsGlass.Query = reportParms.DataSetsType[0].Query;

            DataSetType dsOther = new DataSetType();
            dsOther.ChineseName = "";
            dsOther.Name = "";
            dsOther.Query = reportParms.DataSetsType[0].Query;

            DataSetType baseDataSet = reportParms.DataSetsType[0];

            // Captions are chosen in this order: HeaderText from the page settings, else their
            // FieldCaption. Next comes the ChineseName of the same field in the first data set. A
            // DoorParm_..._图 column takes its base field's ChineseName plus _图. Otherwise the
            // column name is used. A column whose caption ends up empty gets no field.
            foreach (DataColumn col in dtProfile.Columns)
            {
                string colName = col.ColumnName;
                if (dsProfile.Fields.GetByName(colName) == null)
                {
                    string caption = "";
                    if (columnSettings.ContainsKey(colName))
                    {
                        DataRowView setting = columnSettings[colName];
                        string headerText = setting["HeaderText"].ToString().TrimEnd();
                        if (headerText == "")
                            caption = setting["FieldCaption"].ToString().TrimEnd();
                        else
                            caption = headerText;
                    }
                    else if (baseDataSet.Fields.GetByName(colName) != null)
                    {
                        caption = baseDataSet.Fields.GetByName(colName).ChineseName;
                    }
                    else if (colName.StartsWith("DoorParm_") && colName.EndsWith("_图"))
                    {
                        string baseName = colName.Replace("_图", "");
                        if (baseDataSet.Fields.GetByName(baseName) != null)
                            caption = baseDataSet.Fields.GetByName(baseName).ChineseName + "_图";
                        else
                            caption = colName;
                    }
                    else
                    {
                        caption = colName;
                    }

                    if (caption == "")
                        continue;

                    // The same FieldType object is added to all three data sets, so each gets an
                    // identical field list.
                    FieldType field = new FieldType(col, caption);
                    dsProfile.Fields.Add(field);
                    dsGlass.Fields.Add(field);
                    dsOther.Fields.Add(field);
                    if (!fieldCaptions.ContainsKey(colName))
                    {
                        fieldCaptions.Add(colName, caption);
                    }
                }
                else
                {
                    // A field already present only has its ChineseName refreshed in all three
                    // sets, and only when the page settings or the first data set supply a
                    // caption.
                    string caption = "";
                    if (columnSettings.ContainsKey(colName))
                    {
                        DataRowView setting = columnSettings[colName];
                        string headerText = setting["HeaderText"].ToString().TrimEnd();
                        if (headerText == "")
                            caption = setting["FieldCaption"].ToString().TrimEnd();
                        else
                            caption = headerText;
                        dsProfile.Fields.GetByName(colName).ChineseName = caption;
                        dsGlass.Fields.GetByName(colName).ChineseName = caption;
                        dsOther.Fields.GetByName(colName).ChineseName = caption;
                    }
                    else if (baseDataSet.Fields.GetByName(colName) != null)
                    {
                        caption = baseDataSet.Fields.GetByName(colName).ChineseName;
                        dsProfile.Fields.GetByName(colName).ChineseName = caption;
                        dsGlass.Fields.GetByName(colName).ChineseName = caption;
                        dsOther.Fields.GetByName(colName).ChineseName = caption;
                    }
                    if (!fieldCaptions.ContainsKey(colName))
                    {
                        fieldCaptions.Add(colName, caption);
                    }
                }
            }

            // The three definitions are appended after the existing data set entries.
            reportParms.DataSetsType.Add(dsProfile);
            reportParms.DataSetsType.Add(dsGlass);
            reportParms.DataSetsType.Add(dsOther);
        }

        /// <summary>
        /// Runs query 55300 with a BOMHeaderID in(...) filter built from the collected IDs.
        /// ParseDBReturn reports any failure, and the view is returned as received, possibly null.
        /// </summary>
        private static DataView RequestHeader(string BOMIND)
        {
            int nRecordCount = 0;
            enDataProxyError oError = enDataProxyError.None;
            string eErrInfo = "";

            DataView oInvoice = ZalveZa.Data.WSSynCaller.GetOnePage(false,
                55300,
                "BOMHeaderID in( " + BOMIND + ")",
            ref nRecordCount, ref oError, ref eErrInfo);

            WinFunction.ParseDBReturn(nRecordCount, oError, eErrInfo);

            return oInvoice;
        }

        /// <summary>
        /// Runs query 19600 with a filter built from pageID and returns the view after
        /// ParseDBReturn.
        /// </summary>
        private static DataView RequestPageColumns(string pageID)
        {
            int nRecordCount = 0;
            enDataProxyError oError = enDataProxyError.None;
            string eErrInfo = "";

            DataView oColumns = ZalveZa.Data.WSSynCaller.GetOnePage(false,
                19600,
                "" + pageID,
            ref nRecordCount, ref oError, ref eErrInfo);

            WinFunction.ParseDBReturn(nRecordCount, oError, eErrInfo);

            return oColumns;
        }

        /// <summary>
        /// Saves the image as GIF into a memory stream and returns the stream's bytes. The finally
        /// block closes the stream once the array has been taken.
        /// </summary>
        private static byte[] ConvertImgToByte(Image Img)
        {
            System.IO.MemoryStream icomeStrem = null;
            try
            {
                icomeStrem = new System.IO.MemoryStream();
                Img.Save(icomeStrem, System.Drawing.Imaging.ImageFormat.Gif);
                byte[] _img = new byte[icomeStrem.Length];
                return _img = icomeStrem.ToArray();
            }
            catch (System.ArgumentNullException ex)
            {
                throw ex;
            }
            finally
            {
                icomeStrem.Close();
            }
        }

        /// <summary>
        /// 获取明细明细图片
        /// </summary>
        public static string GetAccessoryContent(Int64 AccessoryBillID, Object AccessoryFileName)
        {
            // Queries attachments matching the bill ID, a bill type of 0 and the given file name.
            // It returns the first row's AccessoryContent as text, or null when nothing matches,
            // and callers decode that text into an image.
            int nRecordCount = 0;
            enDataProxyError oError = enDataProxyError.None;
            string eErrInfo = "";

            byte AccessoryBillType = 0;

            DataView oInvoice = ZalveZa.Data.WSSynCaller.GetOnePage(false,
                49802,
                "AccessoryBillID= " + AccessoryBillID + " and AccessoryBillType =" +
                AccessoryBillType + " and AccessoryFileName = '" + AccessoryFileName + "'",
                ref nRecordCount, ref oError, ref eErrInfo);

            WinFunction.ParseDBReturn(nRecordCount, oError, eErrInfo);
            if (oInvoice.Count == 0)
                return null;

            return (oInvoice[0])["AccessoryContent"].ToString();
        }
    }
}
