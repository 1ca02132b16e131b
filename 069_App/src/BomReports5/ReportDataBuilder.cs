/*
 * Prepares the data for a BOM report from a report request in PrepareReportData. It narrows the
 * first source table to rows with an InvoiceDetailID, falling back to every row if the user
 * agrees. It then fills the image and remark columns and loads the BOM child rows for the
 * collected header IDs, copying the detail values onto them. Last, it builds a pivoted table with
 * one row per BOM header and one column per code entry, and registers both tables as report data
 * sources. Two static members persist across calls: dict caches code descriptions once loaded, and
 * SubreportProcessing reads its tables from C_List. Each data helper wraps one
 * WSSynCaller.GetOnePage query and passes the result codes to ParseDBReturn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.Report;
using System.Drawing.Imaging;
using System.IO;
using ZalveZa.Data;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.ReportExt;
using CYSAREX.Data.Contants;
using Microsoft.Reporting.WinForms;
using ZalveZa.BaseType;
using App.TableMapping;
using CommonFunc = ZalveZa.SM_Rpt.Function.SMCommonFunction;

namespace BomReports5
{
    class ReportDataBuilder
    {
        /// <summary>
        /// SubreportProcessing iterates this list with foreach, so it has to be assigned before
        /// that handler runs, or the loop throws on null.
        /// </summary>
        static List<Microsoft.Reporting.WinForms.ReportDataSource> C_List;

        /// <summary>
        /// Filled only while empty, so a lookup query that returned no usable rows is repeated on
        /// the next call; otherwise the entries stay for the life of the process.
        /// </summary>
        static Dictionary<string, string> dict = new Dictionary<string, string>();//编码-描述

        /// <summary>
        /// reportArgs must be a RequestReportArgs whose DataSource has at least one table and whose
        /// ReportParms implements both ReportRdlParms and IReportParms.
        /// </summary>
        public static void PrepareReportData(object reportArgs)
        {
            RequestReportArgs args = (RequestReportArgs)reportArgs;
            // Set before any work, so the request stays marked as handled even when the method
            // later throws, for example when the user declines to continue.
            args.Handled = true;

            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            DataTable dtSource = args.DataSource.Tables[0];
            DataView viewSelected = new DataView(dtSource);
            // ToTable copies the matching rows into a new table, so columns added below do not
            // touch the source table unless the fallback at the next branch reuses it.
            viewSelected.RowFilter = "InvoiceDetailID is not null";
            DataTable dtDetail = viewSelected.ToTable();
            if (dtDetail.Rows.Count == 0)
            {
                // Answering No throws an exception with an empty message, which aborts the whole
                // preparation instead of building an empty report.
                if (ZalveZa.Helper.WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                    throw new Exception("");
                dtDetail = dtSource;
            }

            // Each column is added only when missing, because Columns.Add throws on a duplicate
            // name, which can happen in the fallback case where dtDetail is the source table
            // itself.
            if (!dtDetail.Columns.Contains("InvoiceDetailGlassStyleImage"))
                dtDetail.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
            if (!dtDetail.Columns.Contains("InvoiceDetailImage"))
                dtDetail.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            if (!dtDetail.Columns.Contains("玻璃款式备注"))
                dtDetail.Columns.Add("玻璃款式备注", typeof(string));

            // Used here only as a set of seen "column-value" keys. Further down it is replaced by
            // the dictionary that the server returns under the same keys.
            Dictionary<string, string> dictParm = new Dictionary<string, string>();
            DataTable dtParmInfo = new DataTable();
            dtParmInfo.Columns.Add("BOMParmName", typeof(string));
            dtParmInfo.Columns.Add("NCodeName", typeof(string));
            List<string> ColumnParmColor = new List<string>();//用于存储颜色参数的

            // 参数竖排放置
            foreach (DataColumn dCol in dtDetail.Columns)
            {
                // Any column whose name contains _C_ or _P_ counts as a parameter column. Each
                // distinct trimmed, non-empty value becomes one row in dtParmInfo. Example: if
                // column 12_C_X holds "R01", "R01 " and "", the key 12_C_X-R01 is recorded once
                // and blank values are skipped.
                if (dCol.ColumnName.Contains("_C_") || dCol.ColumnName.Contains("_P_"))
                {
                    if (!ColumnParmColor.Contains(dCol.ColumnName + "")) ColumnParmColor.Add(dCol.ColumnName + "");

                    foreach (DataRow row in dtDetail.Rows)
                    {
                        string strValue = row[dCol.ColumnName].ToString().TrimEnd();
                        if (strValue == "") continue;
                        string strKey = dCol.ColumnName + "-" + strValue;
                        if (dictParm.ContainsKey(strKey)) continue;
                        dictParm.Add(strKey, "");

                        DataRow dRow = dtParmInfo.NewRow();
                        dRow["BOMParmName"] = dCol.ColumnName;
                        dRow["NCodeName"] = strValue;
                        dtParmInfo.Rows.Add(dRow);
                        dtParmInfo.AcceptChanges();
                    }
                }
            }

            foreach (string strColumnName in ColumnParmColor)
            {
                if (dtDetail.Columns.Contains(strColumnName)) continue;
                dtDetail.Columns.Add(strColumnName, typeof(byte[]));
            }

            if (dtParmInfo.Rows.Count > 0)
            {
                // A single-row request table: DTParmInfo carries the nested list of column/value
                // pairs, and ParmImageValue is left empty.
                DataTable dtParm = new DataTable();
                dtParm.Columns.Add("DTParmInfo", typeof(DataTable));
                dtParm.Columns.Add("ParmImageValue", typeof(object));
                DataRow rowParm = dtParm.NewRow();
                rowParm["DTParmInfo"] = dtParmInfo;
                dtParm.Rows.Add(rowParm);
                dtParm.AcceptChanges();
                dtParm.TableName = "IN";
                dtParm.AcceptChanges();

                int nCount = 0;
                enDataProxyError enError = 0;
                string strErrorMes = "";
                int nRecordCount = 0;
                DataView viewReturn = null;
                DataSet dsReturn = default(DataSet);
                string filterString = "";
                int pageRowsCount;
                // The result codes and the returned DataSet come back through the ref arguments,
                // and ParseDBReturn is then given those codes.
                ZalveZa.Data.WSSynCaller.Execute(1001712, dtParm, "", ref viewReturn, ref dsReturn, ref nCount, ref enError, ref strErrorMes, ref nRecordCount);
                ZalveZa.Helper.WinFunction.ParseDBReturn(nCount, enError, strErrorMes, nRecordCount, ref filterString, out pageRowsCount);

                // Images are filled only when every error indicator is clear and at least one
                // result row exists; otherwise the parameter columns keep their text values.
                if (nCount == 0 && enError == 0 && strErrorMes == "" && dsReturn != null
                    && dsReturn.Tables.Count > 0 && dsReturn.Tables[0].Rows.Count > 0)
                {
                    // The first result row's @ParmImageValue is expected to be a string dictionary
                    // keyed the same way as the set built above, so the second pass can look up
                    // each cell's key.
                    object oFigureColor = dsReturn.Tables[0].Rows[0]["@ParmImageValue"];
                    if (oFigureColor != null)
                    {
                        dictParm = oFigureColor as Dictionary<string, string>;

                        foreach (DataColumn dCol in dtDetail.Columns)
                        {
                            if (dCol.ColumnName.Contains("_C_") || dCol.ColumnName.Contains("_P_"))
                            {
                                foreach (DataRow row in dtDetail.Rows)
                                {
                                    string strValue = row[dCol.ColumnName].ToString().TrimEnd();
                                    if (strValue == "") continue;
                                    string strKey = dCol.ColumnName + "-" + strValue;
                                    if (!dictParm.ContainsKey(strKey)) continue;

                                    // The stored value is turned into an Image, copied into a
                                    // Bitmap and encoded by ImageToBytes. The encoded bytes then
                                    // overwrite the text in the same cell.
                                    System.Drawing.Image imgParm = (System.Drawing.Image)ZalveZa.SM_Rpt.TSCommonData.GetImageFromValue4DBMsg(dictParm[strKey]);
                                    if (imgParm == null) continue;

                                    byte[] imgData = null;
                                    imgData = ImageToBytes(new Bitmap(imgParm));
                                    row[dCol.ColumnName + ""] = imgData;
                                }
                            }
                        }
                    }
                }
            }

            string strBOMHeaderIDs = "";
            foreach (DataRow row in dtDetail.Rows)
            {
                // The door parameter list is fetched for every row. Its entry filtered by
                // ParmCodeContent names the column whose value is looked up in the description
                // cache.
                DataView viewGlassParm = (DataView)CommonFunc.BOMDoorParm();
                viewGlassParm.RowFilter = "ParmCodeContent = 15";
                if (viewGlassParm.Count > 0)
                {
                    string strGlassColumn = viewGlassParm[0]["ColumnName"].ToString().TrimEnd();
                    if (dtDetail.Columns.Contains(strGlassColumn))
                        row["玻璃款式备注"] = LookupDescription(row[strGlassColumn].ToString().TrimEnd());
                }
                // This assumes a DetailDescription column exists; the DataRow indexer throws
                // ArgumentException for an unknown column name.
                row["DetailDescription"] = row["DetailDescription"].ToString().Trim();

                string strBOMHeaderID = row["BOMHeaderID"].ToString().TrimEnd();
                string strInvoiceDetailID = row["InvoiceDetailID"].ToString().TrimEnd();
                // In the fallback case some rows have no InvoiceDetailID and get no images. A
                // non-numeric ID makes Convert.ToInt64 throw FormatException.
                if (strInvoiceDetailID != "")
                {
                    long nInvoiceDetailID = Convert.ToInt64(strInvoiceDetailID);

                    // Accessory file "2" supplies InvoiceDetailImage and "3" supplies
                    // InvoiceDetailGlassStyleImage. GetAccessoryContent returns null when no such
                    // attachment exists.
                    System.Drawing.Image imgDetail = (System.Drawing.Image)ZalveZa.SM_Rpt.TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(nInvoiceDetailID, "2"));
                    if (imgDetail != null)
                        row["InvoiceDetailImage"] = ImageToBytes(new Bitmap(imgDetail));

                    System.Drawing.Image imgGlassStyle = (System.Drawing.Image)ZalveZa.SM_Rpt.TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(nInvoiceDetailID, "3"));
                    if (imgGlassStyle != null)
                        row["InvoiceDetailGlassStyleImage"] = ImageToBytes(new Bitmap(imgGlassStyle));
                }

                long nHeaderID;
                // Only numeric header IDs are collected. The image steps above run before this
                // check, so rows are not skipped for them.
                if (!long.TryParse(strBOMHeaderID, out nHeaderID)) continue;
                if (!strBOMHeaderIDs.Contains(strBOMHeaderID))
                {
                    if (strBOMHeaderIDs != "") strBOMHeaderIDs = strBOMHeaderIDs + "";
                    strBOMHeaderIDs = strBOMHeaderIDs + strBOMHeaderID;
                }
            }

            // With no IDs at all, "0" keeps the IN clause well formed, giving "BOMHeaderID in(
            // 0)".
            if (string.IsNullOrWhiteSpace(strBOMHeaderIDs)) strBOMHeaderIDs = "0";
            DataView viewBomData = LoadDataView(strBOMHeaderIDs);
            DataTable dtBomData = null;
            if (viewBomData != null)
            {
                dtBomData = viewBomData.Table;
                // Detail columns are added with their original types so the copy below can write
                // detail values straight into the BOM rows.
                foreach (DataColumn dCol in dtDetail.Columns)
                {
                    if (dtBomData.Columns.Contains(dCol.ColumnName)) continue;
                    dtBomData.Columns.Add(dCol.ColumnName, dCol.DataType);
                }
                if (!dtBomData.Columns.Contains("ChildItemDescription"))
                    dtBomData.Columns.Add("ChildItemDescription", typeof(string));

                foreach (DataRow row in dtDetail.Rows)
                {
                    string strBOMHeaderID = row["BOMHeaderID"].ToString().TrimEnd();
                    if (strBOMHeaderID != "")
                    {
                        viewBomData.RowFilter = "" + strBOMHeaderID;
                        foreach (DataRowView rowView in viewBomData)
                        {
                            rowView["ChildItemDescription"] = rowView["Description"]; //子项描述转储，后面要用这个
                            // This copy overwrites every BOM column that shares a name with a
                            // detail column, Description included if the detail table has one, so
                            // the child description has to be saved first.
                            foreach (DataColumn dc in dtDetail.Columns)
                            {
                                if (!dtBomData.Columns.Contains(dc.ColumnName)) continue;
                                rowView[dc.ColumnName] = row[dc.ColumnName];
                            }
                        }
                    }
                }
            }

            ReportRdlParms rdlParms = (ReportRdlParms)args.ReportParms;
            // The data sources are built from the arguments first; only then is the prepared
            // detail table added under the report's first data name.
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            ((IReportParms)args.ReportParms).AddDataSource(((IReportParms)args.ReportParms).GetDataName(0), (string)null, dtDetail, (Dictionary<string, string>)null);
            TableBizObjMapper.EnsureTableBizObj(reportArgs, dtDetail);

            // This is the pivoted table. It has five fixed columns plus one column per code entry
            // from GetNCodeClassView, and each cell holds an "attribute=quantity" string.
            DataTable dtParmVertical = new DataTable();
            dtParmVertical.Columns.Add("BOMHeaderID", typeof(long));
            dtParmVertical.Columns.Add("ItemNCodeID", typeof(long));
            dtParmVertical.Columns.Add("ItemNCodeName", typeof(string));
            dtParmVertical.Columns.Add("CustomBrand", typeof(string));
            dtParmVertical.Columns.Add("DoorParm_颜色", typeof(string));

            DataView viewNCodeClass = GetNCodeClassView();
            foreach (DataRowView rowClass in viewNCodeClass)
            {
                long nNCodeItemID = Convert.ToInt64(rowClass["NCodeItemID"].ToString());
                string strNCodeName = rowClass["NCodeName"].ToString().TrimEnd();
                // Example: NCodeItemID 45 with NCodeName "Hinge" gives the column "45_Hinge". Two
                // entries producing the same name would make Columns.Add throw.
                string strColumnName = nNCodeItemID.ToString() + "_" + strNCodeName;
                dtParmVertical.Columns.Add(strColumnName, typeof(string));
            }

            // listAddedHeader keeps one pivot row per BOM header, so the first BOM row of each
            // header supplies its ItemNCodeID, names and color. dictBomRows groups every BOM row
            // by header for the fill step.
            List<long> listAddedHeader = new List<long>();
            Dictionary<long, List<DataRow>> dictBomRows = new Dictionary<long, List<DataRow>>();
            // Iterates the underlying table, not the view, so the RowFilter set earlier does not
            // limit which rows are read.
            foreach (DataRow row in viewBomData.Table.Rows)
            {
                long nBomHeaderID = Convert.ToInt64(row["BOMHeaderID"]);
                long nItemNCodeID = Convert.ToInt64(row["ItemNCodeID"]);
                string strCustomBrand = row["CustomBrand"].ToString().TrimEnd();
                string strItemNCodeName = row["ItemNCodeName"].ToString().TrimEnd();
                string strColor = "";

                // The color column is found the same way as the glass column, through a
                // ParmCodeContent filter on the door parameters, and is read when the BOM table
                // has that column.
                DataView viewColorParm = (DataView)CommonFunc.BOMDoorParm();
                viewColorParm.RowFilter = "ParmCodeContent = 3";
                if (viewColorParm.Count > 0)
                {
                    string strColorColumn = viewColorParm[0]["ColumnName"].ToString().TrimEnd();
                    if (viewBomData.Table.Columns.Contains(strColorColumn))
                        strColor = row[strColorColumn].ToString().TrimEnd();
                }

                if (!listAddedHeader.Contains(nBomHeaderID))
                {
                    DataRow drNew = dtParmVertical.NewRow();
                    drNew["BOMHeaderID"] = nBomHeaderID;
                    drNew["ItemNCodeID"] = nItemNCodeID;
                    drNew["CustomBrand"] = strCustomBrand;
                    drNew["ItemNCodeName"] = strItemNCodeName;
                    drNew["DoorParm_颜色"] = strColor;
                    dtParmVertical.Rows.Add(drNew);
                    listAddedHeader.Add(nBomHeaderID);
                }

                if (dictBomRows.ContainsKey(nBomHeaderID))
                {
                    dictBomRows[nBomHeaderID].Add(row);
                }
                else
                {
                    List<DataRow> list = new List<DataRow>();
                    list.Add(row);
                    dictBomRows.Add(nBomHeaderID, list);
                }
            }

            foreach (DataRow row in dtParmVertical.Rows)
            {
                long nBomHeaderID = Convert.ToInt64(row["BOMHeaderID"]);
                if (!dictBomRows.ContainsKey(nBomHeaderID)) continue;

                foreach (DataRow rowInner in dictBomRows[nBomHeaderID])
                {
                    long StructRowID = Convert.ToInt64(rowInner["BOMDoorStructID"].ToString());
                    string strStructName = rowInner["BOMDoorStructNCodeName"].ToString().TrimEnd();

                    // Built as BOMDoorStructID_BOMDoorStructNCodeName, which must match a column
                    // created from the code class list, or the assignment below throws. When
                    // several child rows share a structure, the last one wins.
                    string attrColumn = StructRowID.ToString() + "_" + strStructName;

                    // Each number is formatted with "0", which rounds it to a whole number, and
                    // DBNull counts as 0. Example: attribute 120.4, child quantity 2 and invoice
                    // quantity 3 give "120=6".
                    string attrValue = "0";
                    if (rowInner["ItemAttrib1Value"] != System.DBNull.Value)
                        attrValue = Convert.ToDecimal(rowInner["ItemAttrib1Value"].ToString().TrimEnd()).ToString("0");

                    string qty = "0";
                    if (rowInner["ChildItemQty"] != System.DBNull.Value)
                        qty = Convert.ToDecimal(rowInner["ChildItemQty"].ToString().TrimEnd()).ToString("0");

                    string invoiceQty = "0";
                    if (rowInner["InvoiceQty"] != System.DBNull.Value)
                        invoiceQty = Convert.ToDecimal(rowInner["InvoiceQty"].ToString().TrimEnd()).ToString("0");

                    string parmVal = attrValue + "=" + (Convert.ToInt32(qty) * Convert.ToInt32(invoiceQty));

                    row[attrColumn] = parmVal;
                }
            }

            //通过颜色栏位对参数表进行排序
            dtParmVertical.DefaultView.Sort = "DoorParm_颜色 asc,ItemNCodeName asc";
            // ToTable materializes the sort into the row order itself. Without it, only the
            // default view would be sorted and the data source would get the unsorted rows.
            dtParmVertical = dtParmVertical.DefaultView.ToTable();
            ((IReportParms)args.ReportParms).AddDataSource("DataSet_10027_纵向数据源", (string)null, dtParmVertical, (Dictionary<string, string>)null);

            // The updated dataset type is written back into the list, so the change is kept
            // whether DataSetType is a value or a reference type.
            if (rdlParms.ReportDataSources.Count > 0)
            {
                DataSetType stypeData = ((List<DataSetType>)rdlParms.DataSetsType)[0];
                ZalveZa.SM_Rpt.TSCommonData.InitChineseName(10001, dtDetail, ref stypeData);
                ((List<DataSetType>)rdlParms.DataSetsType)[0] = stypeData;
            }

            // The second dataset description is added only when the report has more than one data
            // source.
            if (rdlParms.ReportDataSources.Count <= 1) return;

            DataSetType stypeInfo = new DataSetType();
            stypeInfo.ChineseName = "";
            stypeInfo.Name = "";
            // The new dataset type reuses the first dataset's Query, and its field names come from
            // dtBomData.
            stypeInfo.Query = ((List<DataSetType>)rdlParms.DataSetsType)[0].Query;
            ZalveZa.SM_Rpt.TSCommonData.InitChineseName(10027, dtBomData, ref stypeInfo);
            ((List<DataSetType>)rdlParms.DataSetsType).Add(stypeInfo);
        }

        /// <summary>
        /// Each table in C_List is filtered to the BOMHeaderID in the subreport's first parameter
        /// value, or left unfiltered when none is given. The filtered copy is added under a fixed
        /// data source name. The filter is set on the table's DefaultView, so it stays on that
        /// table after the handler returns.
        /// </summary>
        private static void SubreportProcessing(object sender, object e)
        {
            SubreportProcessingEventArgs args = (SubreportProcessingEventArgs)e;
            foreach (ReportDataSource source in C_List)
            {
                DataTable dtStructDesc = source.Value as DataTable;
                DataView view = dtStructDesc.DefaultView;

                string strInvoiceDetailID = "";
                if (args.Parameters["BOMHeaderID"].Values.Count > 0)
                {
                    strInvoiceDetailID = "BOMHeaderID = " + args.Parameters["BOMHeaderID"].Values[0].ToString();
                }
                view.RowFilter = strInvoiceDetailID;
                dtStructDesc = view.ToTable();

                ReportDataSource reportDataSource = new ReportDataSource("结构描述明细数据源", dtStructDesc);
                args.DataSources.Add(reportDataSource);
            }
        }

        /// <summary>
        /// The argument is inserted as is into an IN clause, so it must already be a comma-free
        /// single ID or a well-formed list.
        /// </summary>
        private static DataView LoadDataView(object strBOMHeaderIDs)
        {
            int nCount = 0;
            enDataProxyError enError = 0;
            string strErrorMes = "";
            DataView dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + strBOMHeaderIDs + ")", ref nCount, ref enError, ref strErrorMes);
            ZalveZa.Helper.WinFunction.ParseDBReturn(nCount, enError, strErrorMes);
            return dataView;
        }

        /// <summary>
        /// Fetches one page of code entries with a fixed class filter. PrepareReportData turns each
        /// returned row into a pivot column.
        /// </summary>
        private static DataView GetNCodeClassView()
        {
            int nCount = 0;
            enDataProxyError enError = 0;
            string strErrorMes = "";
            DataView dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 30300, "NCodeClassID = 1025", ref nCount, ref enError, ref strErrorMes);
            ZalveZa.Helper.WinFunction.ParseDBReturn(nCount, enError, strErrorMes);
            return dataView;
        }

        /// <summary>
        /// The filter object is converted to text and passed as the where clause unchanged.
        /// </summary>
        private static DataView GetSalesModelView(object strFilter)
        {
            int nCount = 0;
            enDataProxyError enError = 0;
            string strErrorMes = "";
            DataView dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 19600, "" + strFilter, ref nCount, ref enError, ref strErrorMes);
            ZalveZa.Helper.WinFunction.ParseDBReturn(nCount, enError, strErrorMes);
            return dataView;
        }

        /// <summary>
        /// The image is encoded as GIF, a format limited to a 256-color palette, so photographic
        /// detail can be reduced. ToArray returns the stream's bytes, and the finally block closes
        /// the stream on both paths.
        /// </summary>
        private static byte[] ImageToBytes(System.Drawing.Image imageIn)

        {

            System.IO.MemoryStream ms = null;

            try
            {
                ms = new System.IO.MemoryStream();
                imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
                byte[] imageArray = new byte[ms.Length];
                return (ms.ToArray()); ;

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
        /// Queries attachments by bill ID, a fixed bill type of 0 and exact file name, doubling
        /// single quotes so a name like O'Neil becomes 'O''Neil'. It returns the first match's
        /// AccessoryContent as text, or null when nothing matches.
        /// </summary>
        public static string GetAccessoryContent(long nAccessoryBillID, object strFileName)
        {
            byte iFileTypeSign = 0;

            int nCount2 = 0;

            CYSAREX.Data.Contants.enDataProxyError enError2 = 0;

            string strErrorMessage2 = "";

            string whereSql = "AccessoryBillID= " + nAccessoryBillID + " and AccessoryBillType =" + iFileTypeSign + " and AccessoryFileName = '" + Convert.ToString(strFileName).Replace("'", "''") + "'";

            System.Data.DataView myDataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, whereSql, ref nCount2, ref enError2, ref strErrorMessage2);

            ZalveZa.Helper.WinFunction.ParseDBReturn(nCount2, enError2, strErrorMessage2);

            if (myDataView.Count == 0)
            {
                return null;
            }

            return myDataView[0]["AccessoryContent"].ToString();
        }

        /// <summary>
        /// Loads the description table into dict on first use. Blank names are skipped and the
        /// first row for a repeated name wins. Unknown names return an empty string rather than
        /// null.
        /// </summary>
        private static string LookupDescription(string strNCodeName)
        {
            if (dict.Keys.Count == 0)
            {
                int nCount = 0;
                CYSAREX.Data.Contants.enDataProxyError enError = 0;
                string strError = "";

                DataView dataViewData = ZalveZa.Data.WSSynCaller.GetOnePage(false, 30300, "NCodeClassID = 2017", ref nCount, ref enError, ref strError);
                ZalveZa.Helper.WinFunction.ParseDBReturn(nCount, enError, strError);

                foreach (DataRowView rowData in dataViewData)
                {
                    string nCodeName = rowData["NCodeName"].ToString().TrimEnd();
                    string description = rowData["Description"].ToString().TrimEnd();
                    if (nCodeName == "") continue;
                    if (!dict.ContainsKey(nCodeName))
                    {
                        dict.Add(nCodeName, description);
                    }
                }
            }

            if (dict.ContainsKey(strNCodeName))
            {
                return dict[strNCodeName];
            }
            return "";
        }
    }
}
