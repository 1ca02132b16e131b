/*
 * Builds the data sources for a BOM door detail report from a report request.
 * BuildReportDataSources first joins numbered texts from the detail rows into four total columns
 * on the master record. It then copies the detail rows that have an InvoiceDetailID into a print
 * table and fills its image and glass-style columns through service lookups, including
 * GetAccessoryContent. Next it loads child material rows with GetBomDoorParmView and, when the
 * source lacks DoorParm_ columns, parameter values through GetBomParmValueView and
 * LoadBomParmTables. Last it registers the print table and any child table with the report
 * parameters and sets their dataset types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using App.TableMapping;
using TS.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Report;
using ZalveZa.ReportExt;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;
using CYSAREX.Data.Contants;

namespace BomDoorReports2
{
    internal class ReportDataBuilder
    {
        #region 报表初始化自定义报表业务

        /// <summary>
        /// 组织BOM明细报表的数据源（明细汇总文字、图片、BOM参数、子物料明细）
        /// </summary>
        /// <param name="e">RequestReportArgs</param>
        public static void BuildReportDataSources(object e)
        {
            // The argument must be a RequestReportArgs, or the cast throws InvalidCastException;
            // Handled is set before any data work starts.
            RequestReportArgs args = (RequestReportArgs)e;
            args.Handled = true;
            object pageTitle = args.PageTitle;
            ParmDescFunction func = new ParmDescFunction();
            DataRow mtRecord = args.MTRecordDR;

            // Each accumulator collects one numbered entry per counted detail row, with entries
            // separated by "\n".
            string strDetailDescription = "";
            string strDescriptionAndAddMinus = "";
            string strPriceAddMinusDesc = "";
            string strParmDescription = "";

            // Each total column is added only when absent, so a second call on the same master
            // table does not throw DuplicateNameException.
            if (!mtRecord.Table.Columns.Contains("DetailDescription_Total"))
                mtRecord.Table.Columns.Add("DetailDescription_Total", typeof(string));
            if (!mtRecord.Table.Columns.Contains("DoorPriceAddMinusDesc_Total"))
                mtRecord.Table.Columns.Add("DoorPriceAddMinusDesc_Total", typeof(string));
            if (!mtRecord.Table.Columns.Contains("DescriptionAndAddMinusDesc_Total"))
                mtRecord.Table.Columns.Add("DescriptionAndAddMinusDesc_Total", typeof(string));
            if (!mtRecord.Table.Columns.Contains("DetailParmDescription_Total"))
                mtRecord.Table.Columns.Add("DetailParmDescription_Total", typeof(string));

            // DataSource must be a DataSet; only its first table is read here and below.
            DataSet dsSource = (DataSet)args.DataSource;

            #region 汇总明细的描述、加减价说明和参数说明
            // index grows only for rows that pass the InvoiceDetailID check, so numbering stays
            // continuous: rows with IDs 5, empty and 7 become entries "1、" and "2、".
            int index = 1;
            foreach (DataRow dtr in dsSource.Tables[0].Rows)
            {
                string strCustomBrand = dtr["CustomBrand"].ToString().TrimEnd();
                string strInvoiceDetailID = dtr["InvoiceDetailID"].ToString().TrimEnd();
                string strDescription = dtr["Description"].ToString().TrimEnd();
                if (strInvoiceDetailID == "") continue;

                // A separator is added only before the second and later entries, so the text has
                // no leading or trailing line break.
                if (strDetailDescription != "") strDetailDescription += "\n";
                strDetailDescription += index + "、 " + strDescription;

                if (strPriceAddMinusDesc != "") strPriceAddMinusDesc += "\n";
                strPriceAddMinusDesc += index + "、 " + dtr["DoorPriceAddMinusDesc"].ToString().TrimEnd();

                if (strDescriptionAndAddMinus != "") strDescriptionAndAddMinus += "\n";
                strDescriptionAndAddMinus += index + "、 " + dtr["DoorPriceAddMinusDesc"].ToString().TrimEnd() + "；" + strDescription;

                // The parameter entry is written only when the description or ParmDescription has
                // text, but index still grows, so this text can skip numbers, e.g. 1 then 3.
                if (strDescription != "" || dtr["ParmDescription"].ToString().TrimEnd() != "")
                {
                    if (strParmDescription != "") strParmDescription += "\n";
                    strParmDescription += index + "、 " + strCustomBrand + "：" + strDescription + ";" + dtr["ParmDescription"].ToString().TrimEnd();
                }
                index++;
            }
            // With no counted rows, each of the four columns receives an empty string.
            mtRecord["DetailParmDescription_Total"] = strParmDescription;
            mtRecord["DetailDescription_Total"] = strDetailDescription;
            mtRecord["DoorPriceAddMinusDesc_Total"] = strPriceAddMinusDesc;
            mtRecord["DescriptionAndAddMinusDesc_Total"] = strDescriptionAndAddMinus;
            #endregion

            Helper.BuildParametersByReportArgs(args);

            DataTable sourceTable = dsSource.Tables[0];
            DataView dvSource = new DataView(sourceTable);
            // The filter drops only DBNull IDs, so a row with an empty-string ID, skipped above,
            // is kept here. ToTable makes a separate table, so columns added later do not touch
            // sourceTable.
            dvSource.RowFilter = "InvoiceDetailID is not null";
            DataTable dtReportPrintTable = dvSource.ToTable();
            if (dtReportPrintTable.Rows.Count == 0)
            {
                // The default button is the second one (No); answering No aborts the whole build
                // with an exception.
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                    throw new Exception("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。");
                // In this case the print table is the source table itself, so every column added
                // below is added to the source table too.
                dtReportPrintTable = sourceTable;
            }

            // The image columns are typed byte[] so they can hold the GIF bytes from ImageToByte.
            if (!dtReportPrintTable.Columns.Contains("InvoiceDetailImage"))
                dtReportPrintTable.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            if (!dtReportPrintTable.Columns.Contains("InvoiceItemImage"))
                dtReportPrintTable.Columns.Add("InvoiceItemImage", typeof(byte[]));
            if (!dtReportPrintTable.Columns.Contains("InvoiceDetailGlassStyleImage"))
                dtReportPrintTable.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
            if (!dtReportPrintTable.Columns.Contains("GlassStyleDescription"))
                dtReportPrintTable.Columns.Add("GlassStyleDescription", typeof(string));
            TSCommonData.SetSteelImage(dtReportPrintTable);

            #region 收集参数列的取值，并取得参数图片
            // At first the dictionary only marks which column-value pairs were already collected;
            // its values stay empty until it is replaced by the service result.
            Dictionary<string, string> dicParmImage = new Dictionary<string, string>();
            DataTable dtParmValue = new DataTable();
            dtParmValue.Columns.Add("BOMParmName", typeof(string));
            dtParmValue.Columns.Add("NCodeName", typeof(string));
            List<string> imageColumns = new List<string>();
            foreach (DataColumn column in dtReportPrintTable.Columns)
            {
                string strColumnName = column.ColumnName;
                // Any column whose name contains _C_ or _P_ counts as a parameter column, e.g.
                // DoorParm_C_15 or DoorParm_P_88, and gets a companion column with the "_图"
                // suffix.
                if (!strColumnName.Contains("_C_") && !strColumnName.Contains("_P_")) continue;
                if (!imageColumns.Contains(strColumnName + "_图"))
                    imageColumns.Add(strColumnName + "_图");
                foreach (DataRow dr in dtReportPrintTable.Rows)
                {
                    string strValue = dr[strColumnName].ToString().TrimEnd();
                    if (strValue == "") continue;
                    // The key joins column name and trimmed value, e.g. "DoorParm_C_15-A1";
                    // repeats are skipped, so each distinct pair is sent to the service once.
                    string strKey = strColumnName + "-" + strValue;
                    if (dicParmImage.ContainsKey(strKey)) continue;
                    dicParmImage.Add(strKey, "");
                    DataRow parmRow = dtParmValue.NewRow();
                    parmRow["BOMParmName"] = strColumnName;
                    parmRow["NCodeName"] = strValue;
                    dtParmValue.Rows.Add(parmRow);
                    dtParmValue.AcceptChanges();
                }
            }
            // Companion columns are added after the scan because adding to Columns while
            // enumerating it would throw InvalidOperationException.
            foreach (string strImageColumn in imageColumns)
            {
                if (dtReportPrintTable.Columns.Contains(strImageColumn)) continue;
                dtReportPrintTable.Columns.Add(strImageColumn, typeof(byte[]));
            }

            // The service call runs only when at least one parameter value was collected.
            if (dtParmValue.Rows.Count > 0)
            {
                // The request is one row in a table named "IN": DTParmInfo carries the collected
                // pairs and ParmImageValue is left empty.
                DataTable inTable = new DataTable();
                inTable.Columns.Add("DTParmInfo", typeof(DataTable));
                inTable.Columns.Add("ParmImageValue", typeof(object));
                DataRow inRow = inTable.NewRow();
                inRow["DTParmInfo"] = dtParmValue;
                inTable.Rows.Add(inRow);
                inTable.AcceptChanges();
                inTable.TableName = "IN";
                inTable.AcceptChanges();

                int returnValue = 0;
                enDataProxyError error = enDataProxyError.None;
                string errorMessage = "";
                int dbReturn = 0;
                DataView returnView = null;
                DataSet returnDs = null;
                string parsedMessage = "";
                int parsedCode = 0;
                WSSynCaller.Execute(1001712, inTable, "", ref returnView, ref returnDs, ref returnValue, ref error, ref errorMessage, ref dbReturn);
                WinFunction.ParseDBReturn(returnValue, error, errorMessage, dbReturn, ref parsedMessage, out parsedCode);

                // Images are applied only when the call reports no error and returns a row;
                // otherwise the companion columns stay empty and the build goes on without
                // throwing.
                if (returnValue == 0 && error == enDataProxyError.None && errorMessage == ""
                    && returnDs != null && returnDs.Tables.Count > 0 && returnDs.Tables[0].Rows.Count > 0)
                {
                    object parmImageValue = returnDs.Tables[0].Rows[0]["@ParmImageValue"];
                    if (parmImageValue != null)
                    {
                        // The returned value is used as a dictionary keyed in the same
                        // "column-value" form built above.
                        dicParmImage = parmImageValue as Dictionary<string, string>;
                        foreach (DataColumn column in dtReportPrintTable.Columns)
                        {
                            string strColumnName = column.ColumnName;
                            if (!strColumnName.Contains("_C_") && !strColumnName.Contains("_P_")) continue;
                            foreach (DataRow dr in dtReportPrintTable.Rows)
                            {
                                string strValue = dr[strColumnName].ToString().TrimEnd();
                                if (strValue == "") continue;
                                string strKey = strColumnName + "-" + strValue;
                                if (!dicParmImage.ContainsKey(strKey)) continue;
                                // Each stored value is turned into an Image; a null result leaves
                                // that cell empty, otherwise it is redrawn as a Bitmap and stored
                                // as GIF bytes.
                                Image parmImage = TSCommonData.GetImageFromValue4DBMsg(dicParmImage[strKey]);
                                if (parmImage == null) continue;
                                dr[strColumnName + "_图"] = ImageToByte(new Bitmap(parmImage));
                            }
                        }
                    }
                }
            }
            #endregion

            #region 明细图片、配件图片、料的图片和玻璃样式说明
            // strBomHeaderIDs collects the distinct BOMHeaderIDs of the print rows as a
            // comma-separated list for the child material query.
            string strBomHeaderIDs = "";
            foreach (DataRow dr in dtReportPrintTable.Rows)
            {
                string strBomHeaderID = dr["BOMHeaderID"].ToString().TrimEnd();
                string strInvoiceDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                string strItemNCodeID = dr["ItemNCodeID"].ToString().TrimEnd();

                if (strInvoiceDetailID != "")
                {
                    // Convert.ToInt64 throws FormatException if a non-empty ID is not numeric; the
                    // two detail lookups use accessory file names "2" and "3", and the item lookup
                    // uses "1".
                    long invoiceDetailID = Convert.ToInt64(strInvoiceDetailID);
                    Image detailImage = TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(invoiceDetailID, "2"));
                    byte[] imageBytes = null;
                    if (detailImage != null)
                    {
                        imageBytes = ImageToByte(new Bitmap(detailImage));
                        dr["InvoiceDetailImage"] = imageBytes;
                    }
                    detailImage = TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(invoiceDetailID, "3"));
                    imageBytes = null;
                    if (detailImage != null)
                    {
                        imageBytes = ImageToByte(new Bitmap(detailImage));
                        dr["InvoiceDetailGlassStyleImage"] = imageBytes;
                    }
                }

                if (strItemNCodeID != "")
                {
                    Image itemImage = TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(Convert.ToInt64(strItemNCodeID), "1"));
                    byte[] itemBytes = null;
                    if (itemImage != null)
                    {
                        itemBytes = ImageToByte(new Bitmap(itemImage));
                        dr["InvoiceItemImage"] = itemBytes;
                    }
                }

                long bomHeaderID;
                // Wrapping both list and candidate in commas matches whole tokens only: with
                // "112,5", the candidate 12 is not found because ",12," is not in ",112,5,".
                if (strBomHeaderID != "" && long.TryParse(strBomHeaderID, out bomHeaderID)
                    && !("," + strBomHeaderIDs + ",").Contains("," + strBomHeaderID + ","))
                {
                    if (strBomHeaderIDs != "") strBomHeaderIDs += ",";
                    strBomHeaderIDs += strBomHeaderID;
                }

                // The parameter view is fetched and filtered again for every row; if no parameter
                // has ParmCodeContent 15, or its column is not in the print table, only this row's
                // glass description is skipped.
                DataView dvParmCode = SMCommonFunction.BOMDoorParm();
                dvParmCode.RowFilter = "ParmCodeContent = 15";
                if (dvParmCode.Count <= 0) continue;
                string strGlassColumn = dvParmCode[0]["ColumnName"].ToString().TrimEnd();
                if (!dtReportPrintTable.Columns.Contains(strGlassColumn)) continue;
                string strGlassValue = dr[strGlassColumn].ToString().TrimEnd();
                dr["GlassStyleDescription"] = func.GetParmDescription(2017, strGlassValue);
            }
            #endregion

            #region 子物料明细
            DataView dvBomParm = null;
            DataTable dtBomParm = null;
            // An empty list becomes "0" so the query filter still reads "BOMHeaderID in( 0)".
            if (string.IsNullOrWhiteSpace(strBomHeaderIDs)) strBomHeaderIDs = "0";
            dvBomParm = GetBomDoorParmView(strBomHeaderIDs);
            if (dvBomParm != null)
            {
                // Every print-table column absent from the child table is added with the same
                // type, so each print row's values can be copied onto its child rows.
                dtBomParm = dvBomParm.Table;
                foreach (DataColumn column in dtReportPrintTable.Columns)
                {
                    if (dtBomParm.Columns.Contains(column.ColumnName)) continue;
                    dtBomParm.Columns.Add(column.ColumnName, column.DataType);
                }
                if (!dtBomParm.Columns.Contains("ChildItemDescription"))
                    dtBomParm.Columns.Add("ChildItemDescription", typeof(string));

                foreach (DataRow dr in dtReportPrintTable.Rows)
                {
                    string strBomHeaderID = dr["BOMHeaderID"].ToString().TrimEnd();
                    if (strBomHeaderID == "") continue;
                    // Each print row selects the child rows with its BOMHeaderID; if two print
                    // rows share an ID, the later one's values are the ones left on those child
                    // rows.
                    dvBomParm.RowFilter = "BOMHeaderID = " + strBomHeaderID;
                    foreach (DataRowView drv in dvBomParm)
                    {
                        // The child's own Description is saved before the copy loop, which
                        // overwrites shared columns, Description included, with the print row's
                        // values.
                        drv["ChildItemDescription"] = drv["Description"];
                        foreach (DataColumn column in dtReportPrintTable.Columns)
                        {
                            if (!dtBomParm.Columns.Contains(column.ColumnName)) continue;
                            drv[column.ColumnName] = dr[column.ColumnName];
                        }
                    }
                }
            }
            #endregion

            #region 数据源中没有BOM参数列时，按BOMHeaderID补上参数值
            // The check looks at the source table, not the print table: any column starting with
            // "DoorParm_" means the parameter values are already present.
            bool hasDoorParmColumn = false;
            foreach (DataColumn column in sourceTable.Columns)
            {
                if (column.ColumnName.StartsWith("DoorParm_"))
                {
                    hasDoorParmColumn = true;
                    break;
                }
            }
            if (!hasDoorParmColumn)
            {
                // Every non-null BOMHeaderID is collected in print-row order, duplicates included,
                // so the parameter view below lists IDs in the same order.
                List<string> bomHeaderIDs = new List<string>();
                int rowCount = dtReportPrintTable.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    DataRow dr = dtReportPrintTable.Rows[i];
                    if (dr["BOMHeaderID"] == DBNull.Value) continue;
                    bomHeaderIDs.Add(dr["BOMHeaderID"].ToString());
                }

                DataView dvParmValue = GetBomParmValueView(bomHeaderIDs);
                if (dvParmValue != null && dvParmValue.Count > 0)
                {
                    // Parameter columns the print table lacks are added first so the copy below
                    // has a target for each one.
                    int columnCount = dvParmValue.Table.Columns.Count;
                    for (int i = 0; i < columnCount; i++)
                    {
                        DataColumn column = dvParmValue.Table.Columns[i];
                        if (dtReportPrintTable.Columns.Contains(column.ColumnName)) continue;
                        dtReportPrintTable.Columns.Add(column.ColumnName, column.DataType);
                    }

                    // The walk only moves forward through the view: for print IDs 7, 7, 9 the view
                    // holds 7, 7, 9; both 7s match index 0, then 9 advances the index to 2.
                    int viewIndex = 0;
                    int viewBomHeaderID = Convert.ToInt32(dvParmValue[viewIndex]["BOMHeaderID"]);
                    int printRowCount = dtReportPrintTable.Rows.Count;
                    for (int i = 0; i < printRowCount; i++)
                    {
                        DataRow dr = dtReportPrintTable.Rows[i];
                        if (dr["BOMHeaderID"] == DBNull.Value) continue;
                        int rowBomHeaderID = Convert.ToInt32(dr["BOMHeaderID"]);
                        while (viewBomHeaderID != rowBomHeaderID && viewIndex + 1 < dvParmValue.Count)
                        {
                            viewIndex++;
                            viewBomHeaderID = Convert.ToInt32(dvParmValue[viewIndex]["BOMHeaderID"]);
                        }
                        // If the end of the view is reached without a match, the print row keeps
                        // no parameter values.
                        if (rowBomHeaderID != viewBomHeaderID) continue;

                        // Every view column, BOMHeaderID included, is copied onto the matching
                        // print row.
                        DataRow parmRow = dvParmValue[viewIndex].Row;
                        int parmColumnCount = dvParmValue.Table.Columns.Count;
                        for (int j = 0; j < parmColumnCount; j++)
                        {
                            string strColumnName = dvParmValue.Table.Columns[j].ColumnName;
                            dr[strColumnName] = parmRow[strColumnName];
                        }
                    }
                }
            }
            #endregion

            #region 绑定报表数据源
            // ReportParms must be both a ReportRdlParms and an IReportParms, since it is cast to
            // each.
            ReportRdlParms rdlParms = (ReportRdlParms)args.ReportParms;
            Helper.BuildDataSourceByReportArgs(args);
            IReportParms reportParms = (IReportParms)args.ReportParms;
            // The print table becomes the first data source under its report data name; the child
            // material table is added under a fixed name only when it was loaded.
            reportParms.AddDataSource(reportParms.GetDataName(0), (string)null, dtReportPrintTable, (Dictionary<string, string>)null);
            TableBizObjMapper.EnsureTableBizObj(args, dtReportPrintTable);
            if (dvBomParm != null)
            {
                ((IReportParms)args.ReportParms).AddDataSource("销售订单子物料明细", (string)null, dtBomParm, (Dictionary<string, string>)null);
            }

            // The first dataset type gets its display names from the print table; when a second
            // data source exists, a new type reusing the first query is filled from the child
            // table and appended.
            if (rdlParms.ReportDataSources.Count > 0)
            {
                DataSetType mainDataSetType = rdlParms.DataSetsType[0];
                TSCommonData.InitChineseName(10001, dtReportPrintTable, ref mainDataSetType);
                rdlParms.DataSetsType[0] = mainDataSetType;
            }
            if (rdlParms.ReportDataSources.Count > 1)
            {
                DataSetType childDataSetType = new DataSetType();
                childDataSetType.ChineseName = "";
                childDataSetType.Name = "";
                childDataSetType.Query = rdlParms.DataSetsType[0].Query;
                TSCommonData.InitChineseName(10027, dtBomParm, ref childDataSetType);
                rdlParms.DataSetsType.Add(childDataSetType);
            }
            #endregion
        }

        /// <summary>
        /// 按BOMHeaderID取得BOM参数值的视图
        /// </summary>
        /// <param name="bomHeaderIDs">BOMHeaderID列表</param>
        /// <returns>每个BOMHeaderID一行，参数值按列存放</returns>
        private static DataView GetBomParmValueView(List<string> bomHeaderIDs)
        {
            // The per-BOM value tables are discarded and only the column table's view is returned;
            // if the service returned no rows, the view is empty and the caller skips the copy.
            DataTable parmTable;
            Dictionary<long, DataTable> parmValues;
            LoadBomParmTables(bomHeaderIDs, out parmTable, out parmValues);
            return parmTable.DefaultView;
        }

        /// <summary>
        /// 取得多个BOM的子物料参数
        /// </summary>
        /// <param name="strBomHeaderIDs">逗号分隔的BOMHeaderID</param>
        /// <returns>子物料参数视图</returns>
        private static DataView GetBomDoorParmView(string strBomHeaderIDs)
        {
            int returnValue = 0;
            enDataProxyError error = enDataProxyError.None;
            string errorMessage = "";
            // The filter is built by joining the comma list into an IN clause; the view is
            // returned as received, and the caller checks it only for null.
            DataView dvBomParm = WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + strBomHeaderIDs + ")", ref returnValue, ref error, ref errorMessage);
            WinFunction.ParseDBReturn(returnValue, error, errorMessage);
            return dvBomParm;
        }

        /// <summary>
        /// 将图片转为GIF格式的字节数组
        /// </summary>
        /// <param name="image">图片</param>
        /// <returns>返回图片的字节数组</returns>
        private static byte[] ImageToByte(Image image)
        {
            MemoryStream ms = null;
            try
            {
                // The image is encoded as GIF into an in-memory stream, whose full contents are
                // returned; the finally block closes the stream on success and on exception.
                ms = new MemoryStream();
                image.Save(ms, ImageFormat.Gif);
                byte[] imageBytes = new byte[ms.Length];
                imageBytes = ms.ToArray();
                return imageBytes;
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
        #endregion

        /// <summary>
        /// 取得附件内容（图片的存储值）
        /// </summary>
        /// <param name="e">附件所属单据ID</param>
        /// <param name="o">附件文件名</param>
        /// <returns>附件内容，没有时返回null</returns>
        public static string GetAccessoryContent(long e, object o)
        {
            // The bill type is always 0 here; the lookup matches on the given ID, that bill type
            // and the file name.
            byte accessoryBillType = 0;
            int returnValue = 0;
            enDataProxyError error = enDataProxyError.None;
            string errorMessage = "";
            // Single quotes are doubled so the name is a valid filter literal: a'b becomes 'a''b'.
            string strFileName = Convert.ToString(o).Replace("'", "''");
            DataView dvAccessory = WSSynCaller.GetOnePage(false, 49802,
                "AccessoryBillID= " + e + " and AccessoryBillType =" + accessoryBillType + " and AccessoryFileName = '" + strFileName + "'",
                ref returnValue, ref error, ref errorMessage);
            WinFunction.ParseDBReturn(returnValue, error, errorMessage);
            // Null is returned when no accessory matches; otherwise only the first match's
            // AccessoryContent is used, as a string.
            if (dvAccessory.Count == 0) return null;
            return dvAccessory[0]["AccessoryContent"].ToString();
        }

        /// <summary>
        /// 取得BOM参数：按BOMHeaderID生成参数列的表，以及每个BOM的参数值表
        /// </summary>
        /// <param name="e">BOMHeaderID列表</param>
        /// <param name="o">每个BOMHeaderID一行，参数值按列存放</param>
        /// <param name="as">BOMHeaderID对应的参数值表</param>
        public static void LoadBomParmTables(List<string> e, out DataTable o, out Dictionary<long, DataTable> @as)
        {
            // Both outputs are created first, so callers get empty objects when the service
            // returns no rows.
            o = new DataTable();
            @as = new Dictionary<long, DataTable>();
            string strBomHeaderIDs = "";
            for (int i = 0, count = e.Count; i < count; i++)
            {
                if (strBomHeaderIDs != "") strBomHeaderIDs += ",";
                strBomHeaderIDs += e[i];
            }

            // The request table carries only BOMHeaderIDstr; SessionID, LoginName and the two
            // table columns are left empty.
            int messageID = 1000113;
            DataTable inTable = new DataTable("IN");
            inTable.Columns.Add("SessionID", typeof(long));
            inTable.Columns.Add("LoginName", typeof(string));
            inTable.Columns.Add("BOMHeaderIDstr", typeof(string));
            inTable.Columns.Add("DTAllParm", typeof(DataTable));
            inTable.Columns.Add("DTParmValue", typeof(DataTable));
            DataRow inRow = inTable.NewRow();
            inRow["BOMHeaderIDstr"] = strBomHeaderIDs;
            inTable.Rows.Add(inRow);
            inTable.AcceptChanges();

            int returnValue = 0;
            enDataProxyError error = enDataProxyError.None;
            string errorMessage = "";
            int dbReturn = 0;
            DataView returnView = null;
            DataSet returnDs = null;
            string parsedMessage = "";
            int parsedCode = 0;
            WSSynCaller.Execute(messageID, inTable, "", ref returnView, ref returnDs, ref returnValue, ref error, ref errorMessage, ref dbReturn);
            WinFunction.ParseDBReturn(returnValue, error, errorMessage, dbReturn, ref parsedMessage, out parsedCode);
            // Unlike the parameter-image lookup above, any reported failure here throws with the
            // parsed message.
            if (returnValue != 0 || error != enDataProxyError.None || errorMessage != "")
            {
                throw new Exception(parsedMessage);
            }

            if (returnDs != null && returnDs.Tables.Count > 0 && returnDs.Tables[0].Rows.Count > 0)
            {
                // Only parameters with ParamType 0 and a non-zero IsDisplay become columns.
                DataTable dtAllParm = returnDs.Tables[0].Rows[0]["@DTAllParm"] as DataTable;
                DataView dvParmValue = new DataView(returnDs.Tables[0].Rows[0]["@DTParmValue"] as DataTable);
                DataRow[] rows = dtAllParm.Select("ParamType = 0 and IsDisplay <> 0");

                // One row per list entry is added, duplicates included, so the row order matches
                // the order of the given IDs.
                o.Columns.Add("BOMHeaderID", typeof(long));
                foreach (string strBomHeaderID in e)
                {
                    DataRow row = o.NewRow();
                    row["BOMHeaderID"] = strBomHeaderID;
                    o.Rows.Add(row);
                    dvParmValue.RowFilter = "BOMHeaderID = " + strBomHeaderID;
                    // The per-BOM value table is added once for each distinct ID, as a filtered
                    // copy of the returned values.
                    if (!@as.ContainsKey(Convert.ToInt32(strBomHeaderID)))
                    {
                        @as.Add(Convert.ToInt32(strBomHeaderID), dvParmValue.ToTable());
                    }
                }
                o.AcceptChanges();

                #region 获取BOM参数在此表中对应的列名ColumName，并赋值BOM参数的参数值
                foreach (DataRow dr in rows)
                {
                    string ColumName = "";
                    Int64 BOMDoorParmID = Convert.ToInt64(dr["BOMDoorParmID"]);
                    // An empty ParmCodeContent counts as 0.
                    int ParmCodeContent = "" == dr["ParmCodeContent"].ToString().TrimEnd() ? 0 : Convert.ToInt32(dr["ParmCodeContent"]);

                    // Code 0 names the column by parameter ID, else by code: parameter 88 with no
                    // code gives DoorParm_P_88, code 15 gives DoorParm_C_15.
                    if (ParmCodeContent == 0) ColumName = "DoorParm_P_" + BOMDoorParmID.ToString();
                    else ColumName = "DoorParm_C_" + ParmCodeContent.ToString();
                    // Parameters sharing one code map to one column, and only the first of them
                    // fills it.
                    if (!o.Columns.Contains(ColumName))
                    {
                        o.Columns.Add(ColumName, typeof(string));
                        foreach (DataRow parmRow in o.Rows)
                        {
                            // Each row takes the first value matching this parameter and its
                            // BOMHeaderID; with no match the cell stays DBNull.
                            dvParmValue.RowFilter = "BOMDoorParmID=" + BOMDoorParmID.ToString() + " and BOMHeaderID=" + parmRow["BOMHeaderID"].ToString();
                            if (dvParmValue.Count > 0)
                            {
                                parmRow[ColumName] = dvParmValue[0]["BOMDoorParmValue"];
                            }
                        }
                    }
                }
                #endregion
            }
        }
    }
}
