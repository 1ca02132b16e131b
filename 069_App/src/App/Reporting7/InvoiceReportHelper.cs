/*
 * Prepares the data behind an invoice-detail report before it is rendered.
 * PrepareInvoiceDetailSource edits the first table of the request's data set in place: it adds
 * summary and picture columns and fills them per row. The values come from accessory images
 * fetched through GetAccessoryContent, a joined door-info query and a parameter description
 * lookup, and the table is then registered as the report's data source. CollectReportParameters,
 * with AddColumnParameters and AddDefaultParameters, builds FastReport parameters from the edited
 * record and session settings, and uses ParameterExists to keep names unique regardless of case.
 * LoadBomParmData calls a server procedure and pivots its result into one row per BOM header with
 * one column per displayed parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using FastReport.Data;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;
using App.TableMapping;

namespace App.Reporting7
{
    internal partial class InvoiceReportHelper
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void fbe(object instance) { }
        /// <summary>
        /// Construction calls the startup initializer first and then hands the new instance to fbe,
        /// in that order.
        /// </summary>
        public InvoiceReportHelper()
        {
            Startup.ReportInitializer.gpj();
            fbe(this);
        }

        /// <summary>
        /// Expects e to be a RequestReportArgs whose DataSource is a DataSet; only its first table
        /// is used, and it is changed in place rather than copied before being registered with the
        /// report parameters.
        /// </summary>
        public static void PrepareInvoiceDetailSource(object e)
        {
            RequestReportArgs args = (RequestReportArgs)e;
            args.Handled = true;

            List<Parameter> parameters;
            CollectReportParameters(e, out parameters);

            ParmDescFunction parmDescFunction = new ParmDescFunction();
            DataTable sourceTable = ((DataSet)args.DataSource).Tables[0];

            // These four running texts, one per summary column, each grow by one numbered line per
            // detail row and are later copied into every row.
            string detailDescription = "";
            string descriptionAndAddMinusDesc = "";
            string doorPriceAddMinusDesc = "";
            string detailParmDescription = "";

            // Summary columns are added only when missing, so a second run on the same table keeps
            // the columns and just overwrites their values.
            if (!sourceTable.Columns.Contains("DetailDescription_Total"))
            {
                sourceTable.Columns.Add("DetailDescription_Total", typeof(string));
            }
            if (!sourceTable.Columns.Contains("DoorPriceAddMinusDesc_Total"))
            {
                sourceTable.Columns.Add("DoorPriceAddMinusDesc_Total", typeof(string));
            }
            if (!sourceTable.Columns.Contains("DescriptionAndAddMinusDesc_Total"))
            {
                sourceTable.Columns.Add("DescriptionAndAddMinusDesc_Total", typeof(string));
            }
            if (!sourceTable.Columns.Contains("DetailParmDescription_Total"))
            {
                sourceTable.Columns.Add("DetailParmDescription_Total", typeof(string));
            }

            int index = 1;
            foreach (DataRow row in sourceTable.Rows)
            {
                string customBrand = row["CustomBrand"].ToString().TrimEnd();
                string invoiceDetailId = row["InvoiceDetailID"].ToString().TrimEnd();
                string description = row["Description"].ToString().TrimEnd();
                if (invoiceDetailId == "")
                {
                    continue;
                }

                string doorPriceDesc = row["DoorPriceAddMinusDesc"].ToString().TrimEnd();

                // A newline goes before every entry except the first, so two descriptions Door and
                // Frame give the lines "1、 Door" and "2、 Frame".
                if (detailDescription != "")
                {
                    detailDescription += "\n";
                }
                detailDescription = string.Concat(new object[] { detailDescription, index, "、 ", description });

                if (doorPriceAddMinusDesc != "")
                {
                    doorPriceAddMinusDesc += "\n";
                }
                doorPriceAddMinusDesc = string.Concat(new object[] { doorPriceAddMinusDesc, index, "、 ", doorPriceDesc });

                if (descriptionAndAddMinusDesc != "")
                {
                    descriptionAndAddMinusDesc += "\n";
                }
                // This text puts the price add/minus text first, then a full-width semicolon, then
                // the description: "+50" and "Oak" give "1、 +50；Oak".
                descriptionAndAddMinusDesc = string.Concat(new object[] { descriptionAndAddMinusDesc, index, "、 ", doorPriceDesc, "；", row["Description"].ToString().TrimEnd() });

                // A parameter line is written only when the description or ParmDescription is
                // non-empty, but the index still advances below, so numbering here can skip: if
                // row 2 has both empty, the lines read 1 and 3.
                if (description != "" || row["ParmDescription"].ToString().TrimEnd() != "")
                {
                    if (detailParmDescription != "")
                    {
                        detailParmDescription += "\n";
                    }
                    detailParmDescription = string.Concat(new object[] { detailParmDescription, index, "、 ", customBrand, "：", description, ";", row["ParmDescription"].ToString().TrimEnd() });
                }

                index++;
            }

            // The second pass writes the finished texts into every row, including rows without an
            // InvoiceDetailID, so any row the report binds shows the whole list.
            foreach (DataRow row in sourceTable.Rows)
            {
                row["DetailParmDescription_Total"] = detailParmDescription;
                row["DetailDescription_Total"] = detailDescription;
                row["DoorPriceAddMinusDesc_Total"] = doorPriceAddMinusDesc;
                row["DescriptionAndAddMinusDesc_Total"] = descriptionAndAddMinusDesc;
            }

            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            DataTable reportTable = sourceTable;
            // On an empty table the user is asked to confirm; answering No throws an exception
            // with an empty message to stop preparation, and Yes continues with the same table.
            if (reportTable.Rows.Count == 0)
            {
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
                reportTable = sourceTable;
            }

            // The picture and glass columns are added only when missing; the WP columns get values
            // only when the door-info query below returns a row, and otherwise keep whatever they
            // held, DBNull for new columns.
            if (!reportTable.Columns.Contains("InvoiceDetailImage"))
            {
                reportTable.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            }
            if (!reportTable.Columns.Contains("InvoiceDetailGlassStyleImage"))
            {
                reportTable.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
            }
            if (!reportTable.Columns.Contains("GlassStyleDescription"))
            {
                reportTable.Columns.Add("GlassStyleDescription", typeof(string));
            }
            if (!reportTable.Columns.Contains("WmfWindowPic"))
            {
                reportTable.Columns.Add("WmfWindowPic", typeof(byte[]));
            }
            if (!reportTable.Columns.Contains("WmfWindowLockPic"))
            {
                reportTable.Columns.Add("WmfWindowLockPic", typeof(byte[]));
            }
            if (!reportTable.Columns.Contains("WmfVerticalViewPic"))
            {
                reportTable.Columns.Add("WmfVerticalViewPic", typeof(byte[]));
            }
            if (!reportTable.Columns.Contains("WPGlassDescription"))
            {
                reportTable.Columns.Add("WPGlassDescription", typeof(string));
            }
            if (!reportTable.Columns.Contains("WPGlassInstallType"))
            {
                reportTable.Columns.Add("WPGlassInstallType", typeof(int));
            }
            if (!reportTable.Columns.Contains("WPOuterGlassNCodeName"))
            {
                reportTable.Columns.Add("WPOuterGlassNCodeName", typeof(string));
            }
            if (!reportTable.Columns.Contains("WPInnerGlassNCodeName"))
            {
                reportTable.Columns.Add("WPInnerGlassNCodeName", typeof(string));
            }
            if (!reportTable.Columns.Contains("WPGlassSpaceWidth"))
            {
                reportTable.Columns.Add("WPGlassSpaceWidth", typeof(string));
            }

            TSCommonData.SetSteelImage(reportTable);

            string bomHeaderIds = "";
            foreach (DataRow row in reportTable.Rows)
            {
                string bomHeaderId = row["BOMHeaderID"].ToString().TrimEnd();
                string invoiceDetailId = row["InvoiceDetailID"].ToString().TrimEnd();

                // Accessory images are looked up only for rows with an InvoiceDetailID, and
                // Convert.ToInt64 throws when that text is not an integer.
                if (invoiceDetailId != "")
                {
                    long detailId = Convert.ToInt64(invoiceDetailId);
                    // The accessory named "2" becomes InvoiceDetailImage and "3" becomes
                    // InvoiceDetailGlassStyleImage: the stored content is turned into an Image,
                    // copied to a Bitmap and saved as GIF bytes, and when no image comes back the
                    // column keeps its previous value.
                    Image image = (Image)TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(detailId, "2"));
                    byte[] imageBytes = null;
                    if (image != null)
                    {
                        // Both the fetched image and its bitmap copy are disposed once the GIF
                        // bytes are taken, so only the byte array stays in the row.
                        using (image)
                        using (Bitmap bitmap = new Bitmap(image))
                        {
                            imageBytes = ImageToGifBytes(bitmap);
                        }
                        row["InvoiceDetailImage"] = imageBytes;
                    }

                    image = (Image)TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(detailId, "3"));
                    imageBytes = null;
                    if (image != null)
                    {
                        using (image)
                        using (Bitmap bitmap = new Bitmap(image))
                        {
                            imageBytes = ImageToGifBytes(bitmap);
                        }
                        row["InvoiceDetailGlassStyleImage"] = imageBytes;
                    }
                }

                // Builds a comma list of BOMHeaderID values, appending an id only when its text
                // does not already occur anywhere in the accumulated string.
                if (bomHeaderId != "" && !bomHeaderIds.Contains(bomHeaderId))
                {
                    if (bomHeaderIds != "")
                    {
                        bomHeaderIds += ",";
                    }
                    bomHeaderIds += bomHeaderId;
                }

                long queryDetailId;
                // Only text that parses as a long goes into the SQL; anything else becomes the
                // literal NULL, and since "= NULL" matches no row in SQL, the WP columns are then
                // left as they are.
                string detailIdLiteral = long.TryParse(row["InvoiceDetailID"].ToString().Trim(), out queryDetailId) ? queryDetailId.ToString() : "NULL";
                // Joins the door-info table to the invoice detail and resolves the outer and inner
                // glass item names with two correlated subselects on MMItemBase.
                string sql = "\r\nselect sdw.*,(select b.NCodeName from MMItemBase b where b.NCodeitemID=sdw.WPOuterGlassNCodeID) as WPOuterGlassNCodeName,\r\n(select b.NCodeName from MMItemBase b where b.NCodeitemID=sdw.WPinnerGlassNCodeID) as WPInnerGlassNCodeName\r\n from SMInvoiceDetailWPDoorInfo sdw\r\ninner join SMInvoiceDetail sd on \r\nsdw.InvoiceDetailWPDoorInfoID = sd.InvoiceDetailWPDoorInfoID\r\nwhere sd.InvoiceDetailID=\r\n" + detailIdLiteral;

                int returnValue = 0;
                enDataProxyError proxyError = default(enDataProxyError);
                string errorMessage = "";
                int extraCode = 0;
                DataView wpDoorView = WSSynCaller.DirectQuery(sql, (string)null, ref returnValue, ref proxyError, ref errorMessage, ref extraCode);
                WinFunction.ParseDBReturn(returnValue, proxyError, errorMessage);

                if (wpDoorView != null && wpDoorView.Count > 0)
                {
                    // Only the first returned row is used. A blank GlassInstallType is stored as
                    // DBNull; otherwise its text is assigned to the int column, which the DataRow
                    // converts, so non-numeric text throws there.
                    DataRowView wpDoorRow = wpDoorView[0];
                    row["WPGlassDescription"] = wpDoorRow["GlassDescription"].ToString();
                    row["WPGlassInstallType"] = wpDoorRow["GlassInstallType"].ToString().Trim() == "" ? (object)DBNull.Value : wpDoorRow["GlassInstallType"].ToString();
                    row["WPOuterGlassNCodeName"] = wpDoorRow["WPOuterGlassNCodeName"].ToString();
                    row["WPInnerGlassNCodeName"] = wpDoorRow["WPInnerGlassNCodeName"].ToString();
                    row["WPGlassSpaceWidth"] = wpDoorRow["GlassSpaceWidth"].ToString();
                }

                // GlassStyleDescription is filled only when the table has a DoorParm_C_15 column,
                // the name LoadBomParmData gives to parameters with code content 15; the value
                // goes with the number 2017 to GetParmDescription.
                if (reportTable.Columns.Contains("DoorParm_C_15"))
                {
                    string glassStyleParm = row["DoorParm_C_15"].ToString().TrimEnd();
                    row["GlassStyleDescription"] = parmDescFunction.GetParmDescription(2017, glassStyleParm);
                }
            }

            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);

            // The prepared table is registered under the report's first data name and then mapped
            // to its business object.
            IReportParms reportParms = (IReportParms)args.ReportParms;
            reportParms.AddDataSource(reportParms.GetDataName(0), (string)null, reportTable, (Dictionary<string, string>)null);

            TableBizObjMapper.EnsureTableBizObj(e, reportTable);
        }

        /// <summary>
        /// Loads the BOM parameter data and returns only the default view of the pivoted table,
        /// discarding the per-header value tables.
        /// </summary>
        private static DataView GetBomParmView(List<string> bomHeaderIds)
        {
            DataTable parmTable;
            Dictionary<long, DataTable> parmValueTables;
            LoadBomParmData(bomHeaderIds, out parmTable, out parmValueTables);
            return parmTable.DefaultView;
        }

        /// <summary>
        /// Fetches rows with a BOMHeaderID in(...) filter; ToIdList reduces the input to numeric
        /// ids, so input without any gives in( NULL) and no rows.
        /// </summary>
        private static DataView QueryBomHeaders(object bomHeaderIds)
        {
            int returnValue = 0;
            enDataProxyError proxyError = default(enDataProxyError);
            string errorMessage = "";
            DataView view = WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + ToIdList(bomHeaderIds) + ")", ref returnValue, ref proxyError, ref errorMessage);
            WinFunction.ParseDBReturn(returnValue, proxyError, errorMessage);
            return view;
        }

        /// <summary>
        /// Fetches rows by BizObjID; input without a numeric id gives the filter BizObjID =NULL,
        /// which matches no row.
        /// </summary>
        private static DataView QueryByBizObjId(object bizObjId)
        {
            int returnValue = 0;
            enDataProxyError proxyError = default(enDataProxyError);
            string errorMessage = "";
            DataView view = WSSynCaller.GetOnePage(false, 19600, "BizObjID =" + ToIdList(bizObjId), ref returnValue, ref proxyError, ref errorMessage);
            WinFunction.ParseDBReturn(returnValue, proxyError, errorMessage);
            return view;
        }

        /// <summary>
        /// Splits on commas, trims each part and keeps only parts that parse as long, written back
        /// in plain form: " 12, x,007" becomes "12,7". With no valid part the result is the text
        /// NULL, as for a null value, which Convert.ToString turns into an empty string.
        /// </summary>
        private static string ToIdList(object value)
        {
            List<string> ids = new List<string>();
            foreach (string part in Convert.ToString(value).Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            return ids.Count == 0 ? "NULL" : string.Join(",", ids);
        }

        /// <summary>
        /// Encodes the image as GIF in memory and returns the bytes; the finally block closes the
        /// stream whether Save succeeds or throws.
        /// </summary>
        private static byte[] ImageToGifBytes(Image image)
        {
            MemoryStream stream = null;
            try
            {
                stream = new MemoryStream();
                image.Save(stream, ImageFormat.Gif);
                return stream.ToArray();
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Looks up one accessory row by bill id, bill type 0 and file name, doubling single quotes
        /// in the name so it stays inside the quoted SQL literal. Returns null when no row matches,
        /// otherwise the first row's AccessoryContent as text, which PrepareInvoiceDetailSource
        /// hands to GetImageFromValue4DBMsg.
        /// </summary>
        public static string GetAccessoryContent(long accessoryBillId, object fileName)
        {
            byte accessoryBillType = 0;
            int returnValue = 0;
            enDataProxyError proxyError = default(enDataProxyError);
            string errorMessage = "";
            string safeFileName = Convert.ToString(fileName).Replace("'", "''");
            DataView view = WSSynCaller.GetOnePage(false, 49802, string.Concat(new object[] { "AccessoryBillID= ", accessoryBillId, " and AccessoryBillType =", accessoryBillType, " and AccessoryFileName = '", safeFileName, "'" }), ref returnValue, ref proxyError, ref errorMessage);
            WinFunction.ParseDBReturn(returnValue, proxyError, errorMessage);
            if (view.Count == 0)
            {
                return null;
            }
            return view[0]["AccessoryContent"].ToString();
        }

        /// <summary>
        /// Calls server procedure 1000113 with the joined BOM header ids. It fills parmTable with
        /// one row per entry of bomHeaderIds and one string column per displayed parameter, and
        /// maps each header id to its own value rows in parmValueTables. Both outputs are created
        /// first, so they are empty rather than null when nothing comes back.
        /// </summary>
        public static void LoadBomParmData(List<string> bomHeaderIds, out DataTable parmTable, out Dictionary<long, DataTable> parmValueTables)
        {
            parmTable = new DataTable();
            parmValueTables = new Dictionary<long, DataTable>();

            string bomHeaderIdText = "";
            // Joins the ids with commas, so ["10","11"] becomes "10,11" and an empty list sends an
            // empty string.
            for (int i = 0, count = bomHeaderIds.Count; i < count; i++)
            {
                if (bomHeaderIdText != "")
                {
                    bomHeaderIdText += ",";
                }
                bomHeaderIdText += bomHeaderIds[i];
            }

            int procedureId = 1000113;
            // The IN table holds a single row in which only BOMHeaderIDstr is set; the session,
            // login and table columns stay DBNull.
            DataTable inTable = new DataTable("IN");
            inTable.Columns.Add("SessionID", typeof(long));
            inTable.Columns.Add("LoginName", typeof(string));
            inTable.Columns.Add("BOMHeaderIDstr", typeof(string));
            inTable.Columns.Add("DTAllParm", typeof(DataTable));
            inTable.Columns.Add("DTParmValue", typeof(DataTable));
            DataRow inRow = inTable.NewRow();
            inRow["BOMHeaderIDstr"] = bomHeaderIdText;
            inTable.Rows.Add(inRow);
            inTable.AcceptChanges();

            int returnValue = 0;
            enDataProxyError proxyError = default(enDataProxyError);
            string errorMessage = "";
            int extraCode = 0;
            DataView outView = null;
            DataSet outSet = null;
            inTable.TableName = "IN";
            inTable.AcceptChanges();

            string message = "";
            int messageCode = 0;
            WSSynCaller.Execute(procedureId, inTable, "", ref outView, ref outSet, ref returnValue, ref proxyError, ref errorMessage, ref extraCode);
            // ParseDBReturn fills message; a non-zero return code, a proxy error other than the
            // default, or non-empty error text then raises that message as an exception.
            WinFunction.ParseDBReturn(returnValue, proxyError, errorMessage, extraCode, ref message, out messageCode);
            if (returnValue != 0 || proxyError != default(enDataProxyError) || errorMessage != "")
            {
                throw new Exception(message);
            }

            // With no output set, no table or no row, both outputs stay empty.
            if (outSet != null && outSet.Tables.Count > 0 && outSet.Tables[0].Rows.Count > 0)
            {
                DataRow outRow = outSet.Tables[0].Rows[0];
                // The procedure returns its tables nested inside the first row's @-prefixed
                // columns; only parameters with ParamType 0 and a non-zero IsDisplay become
                // columns.
                DataTable allParmTable = outRow["@DTAllParm"] as DataTable;
                DataView parmValueView = new DataView(outRow["@DTParmValue"] as DataTable);
                DataRow[] displayParms = allParmTable.Select("ParamType = 0 and IsDisplay <> 0");

                parmTable.Columns.Add("BOMHeaderID", typeof(long));
                // Every header id gets a row, even a repeated one, but parmValueTables keeps only
                // the first value table per id; Convert.ToInt64 throws on a non-numeric id.
                foreach (string bomHeaderId in bomHeaderIds)
                {
                    DataRow parmRow = parmTable.NewRow();
                    parmRow["BOMHeaderID"] = bomHeaderId;
                    parmTable.Rows.Add(parmRow);
                    parmValueView.RowFilter = "BOMHeaderID = " + bomHeaderId;
                    long key = Convert.ToInt64(bomHeaderId);
                    if (!parmValueTables.ContainsKey(key))
                    {
                        parmValueTables.Add(key, parmValueView.ToTable());
                    }
                }
                parmTable.AcceptChanges();

                foreach (DataRow displayParm in displayParms)
                {
                    string columnName = "";
                    long bomDoorParmId = Convert.ToInt64(displayParm["BOMDoorParmID"]);
                    // Column names come from the parameter: a blank or zero ParmCodeContent gives
                    // DoorParm_P_ plus BOMDoorParmID, such as DoorParm_P_88, and a code content of
                    // 15 gives DoorParm_C_15.
                    int parmCodeContent = displayParm["ParmCodeContent"].ToString().TrimEnd() == "" ? 0 : Convert.ToInt32(displayParm["ParmCodeContent"]);
                    if (parmCodeContent == 0)
                    {
                        columnName = "DoorParm_P_" + bomDoorParmId.ToString();
                    }
                    else
                    {
                        columnName = "DoorParm_C_" + parmCodeContent.ToString();
                    }

                    // When two displayed parameters map to the same column name, only the first
                    // fills it. For each header row the first value row matching both parameter
                    // and header is copied, and with no match the cell stays DBNull.
                    if (!parmTable.Columns.Contains(columnName))
                    {
                        parmTable.Columns.Add(columnName, typeof(string));
                        foreach (DataRow parmRow in parmTable.Rows)
                        {
                            parmValueView.RowFilter = "BOMDoorParmID=" + bomDoorParmId.ToString() + " and BOMHeaderID=" + parmRow["BOMHeaderID"].ToString();
                            if (parmValueView.Count > 0)
                            {
                                parmRow[columnName] = parmValueView[0]["BOMDoorParmValue"];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Record columns are added first, and only when the report is opened from an edit page
        /// with a current record; defaults come after and only under names not yet taken, so a
        /// record column with the same caption wins.
        /// </summary>
        internal static void CollectReportParameters(object e, out List<Parameter> parameters)
        {
            RequestReportArgs args = (RequestReportArgs)e;
            parameters = new List<Parameter>();
            if (args.ReportIsFromEditPage && args.MTRecordDR != null)
            {
                AddColumnParameters(args.MTRecordDR, args.DTFieldConfig, parameters);
            }
            AddDefaultParameters(e, parameters);
        }

        /// <summary>
        /// Creates one parameter per record column, skipping names that start with an underscore;
        /// the name is the configured FieldCaption, or the column name when no caption is found or
        /// it is blank.
        /// </summary>
        internal static void AddColumnParameters(object record, object fieldConfig, List<Parameter> parameters)
        {
            DataRow recordRow = (DataRow)record;
            DataTable fieldConfigTable = (DataTable)fieldConfig;
            foreach (DataColumn column in recordRow.Table.Columns)
            {
                if (column.ColumnName.StartsWith("_"))
                {
                    continue;
                }

                string caption = "";
                DataRow[] configRows = fieldConfigTable.Select("FieldName='" + column.ColumnName + "'");
                if (configRows.Length != 0)
                {
                    caption = configRows[0]["FieldCaption"].ToString().Trim();
                }
                if (caption == "")
                {
                    caption = column.ColumnName;
                }

                // Name clashes are checked without regard to case: a second caption Amount from
                // column Amt2 becomes Amount(Amt2), and if that is taken too, Amount1(Amt2), then
                // Amount2(Amt2), and so on.
                if (ParameterExists(parameters, caption))
                {
                    string uniqueName = caption + "(" + column.ColumnName + ")";
                    int suffix = 1;
                    while (ParameterExists(parameters, uniqueName))
                    {
                        uniqueName = caption + suffix.ToString() + "(" + column.ColumnName + ")";
                        suffix++;
                    }
                    caption = uniqueName;
                }

                // Description keeps the column name, so the source column stays known even when
                // the parameter name is a caption or a suffixed form.
                Parameter parameter = new Parameter(caption);
                parameter.DataType = column.DataType;
                parameter.Value = recordRow[column];
                parameter.Description = column.ColumnName;
                parameters.Add(parameter);
            }
        }

        /// <summary>
        /// Uses current-culture ignore-case comparison over the whole list, so Name and NAME count
        /// as the same parameter.
        /// </summary>
        private static bool ParameterExists(List<Parameter> parameters, object name)
        {
            foreach (Parameter parameter in parameters)
            {
                if (parameter.Name.Equals((string)name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds three fixed parameters: the company name from the request arguments, and the login
        /// name and employee name from application settings. Each is added only when no parameter
        /// with that name, ignoring case, is already present.
        /// </summary>
        private static void AddDefaultParameters(object e, List<Parameter> parameters)
        {
            string name = "公司名称（本公司）";
            if (!ParameterExists(parameters, name))
            {
                Parameter companyParameter = new Parameter(name);
                companyParameter.DataType = typeof(string);
                companyParameter.Value = ((RequestReportArgs)e).CompanyName;
                parameters.Add(companyParameter);
            }

            name = "登录名";
            if (!ParameterExists(parameters, name))
            {
                Parameter loginParameter = new Parameter(name);
                loginParameter.DataType = typeof(string);
                loginParameter.Value = ZalveZa.AppConfig.Settings.LoginName;
                parameters.Add(loginParameter);
            }

            name = "登录职员名";
            if (!ParameterExists(parameters, name))
            {
                Parameter employeeParameter = new Parameter(name);
                employeeParameter.DataType = typeof(string);
                employeeParameter.Value = ZalveZa.AppConfig.Settings.LoginEmployeeName;
                parameters.Add(employeeParameter);
            }
        }
    }
}
