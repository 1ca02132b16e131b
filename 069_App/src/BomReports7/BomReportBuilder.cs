/*
 * Prepares a detail report from a report request. It first joins the detail rows' descriptions
 * into numbered multi-line totals on the master record. It then copies the detail table and adds
 * an image and a glass-style description to each row. If the source has no "DoorParm_" columns, it
 * merges BOM parameter values, loaded by one service call, into matching rows. Last, it registers
 * the copy as the report's first data source. The helper methods fetch accessory content, encode
 * images and load parameter tables.
 */
using System;
using System.Data;
using System.Collections.Generic;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.SM_Rpt;
using System.Windows.Forms;
using ZalveZa.BaseType;
using System.Drawing;
using System.Drawing.Imaging;
using ZalveZa.SM_Rpt.Function;
using System.IO;
using ZalveZa.Report;

namespace BomReports7
{
    class BomReportBuilder
    {
        /// <summary>
        /// Takes the request as an untyped object, so it throws an InvalidCastException if the
        /// argument is not a RequestReportArgs. It sets Handled before any other work, so the flag
        /// is already set when a later step throws.
        /// </summary>
        public static void PrepareDetailReport(object o)
        {
            ParmDescFunction iParmDescFunction = new ParmDescFunction();
            ((RequestReportArgs)o).Handled = true;

            DataRow RowMTRecord = ((RequestReportArgs)o).MTRecordDR;
            string str = "";
            string strDescriptionAndAddMinusDesc = "";
            string strDoorPriceAddMinusDesc = "";
            string strDoorParmDescription = "";
            // The four total columns are added to the master record's table only when missing, so
            // the assignments after the loop cannot fail on a missing column.
            if (!RowMTRecord.Table.Columns.Contains("DetailDescription_Total"))
            {
                RowMTRecord.Table.Columns.Add("DetailDescription_Total", typeof(string));
            }
            if (!RowMTRecord.Table.Columns.Contains("DoorPriceAddMinusDesc_Total"))
            {
                RowMTRecord.Table.Columns.Add("DoorPriceAddMinusDesc_Total", typeof(string));
            }
            if (!RowMTRecord.Table.Columns.Contains("DescriptionAndAddMinusDesc_Total"))
            {
                RowMTRecord.Table.Columns.Add("DescriptionAndAddMinusDesc_Total", typeof(string));
            }
            if (!RowMTRecord.Table.Columns.Contains("DetailParmDescription_Total"))
            {
                RowMTRecord.Table.Columns.Add("DetailParmDescription_Total", typeof(string));
            }
            int index = 1;
            // Only the first table of the DataSet is read. A row with an empty InvoiceDetailID is
            // skipped without advancing the index, so source rows A, blank, B give "1、 A\n2、 B".
            foreach (DataRow rowInvoiceDetail in ((DataSet)((RequestReportArgs)o).DataSource).Tables[0].Rows)
            {
                string strCustomBrand = rowInvoiceDetail["CustomBrand"].ToString().TrimEnd();
                string strInvoiceDetailID = rowInvoiceDetail["InvoiceDetailID"].ToString().TrimEnd();
                string strDescription = rowInvoiceDetail["Description"].ToString().TrimEnd();
                if (strInvoiceDetailID == "")
                {
                    continue;
                }

                // Each total puts a newline before every entry except the first, so no text ends
                // with a trailing newline.
                if (str != "")
                {
                    str = str + "\n";
                }
                str = str + index + "、 " + strDescription;

                if (strDoorPriceAddMinusDesc != "")
                {
                    strDoorPriceAddMinusDesc = strDoorPriceAddMinusDesc + "\n";
                }
                strDoorPriceAddMinusDesc = strDoorPriceAddMinusDesc + index + "、 " + rowInvoiceDetail["DoorPriceAddMinusDesc"].ToString().TrimEnd();

                if (strDescriptionAndAddMinusDesc != "")
                {
                    strDescriptionAndAddMinusDesc = strDescriptionAndAddMinusDesc + "\n";
                }
                // Joins the add/minus text and the description with a full-width semicolon, for
                // example "1、 +50；Door A".
                strDescriptionAndAddMinusDesc = strDescriptionAndAddMinusDesc + index + "、 " + rowInvoiceDetail["DoorPriceAddMinusDesc"].ToString().TrimEnd() + "；" + strDescription;

                string strParmDescription = rowInvoiceDetail["ParmDescription"].ToString().TrimEnd();
                // This total is added to only when the row has a description or parameter text,
                // but the index still advances. Numbering in it can therefore skip, for example 1
                // and then 3.
                if (strDescription != "" || strParmDescription != "")
                {
                    if (strDoorParmDescription != "")
                    {
                        strDoorParmDescription = strDoorParmDescription + "\n";
                    }
                    strDoorParmDescription = strDoorParmDescription + index + "、 " + strCustomBrand + "：" + strDescription + ";" + strParmDescription;
                }

                index++;
            }
            RowMTRecord["DetailParmDescription_Total"] = strDoorParmDescription;
            RowMTRecord["DetailDescription_Total"] = str;
            RowMTRecord["DoorPriceAddMinusDesc_Total"] = strDoorPriceAddMinusDesc;
            RowMTRecord["DescriptionAndAddMinusDesc_Total"] = strDescriptionAndAddMinusDesc;

            RequestReportArgs ev = (RequestReportArgs)o;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(ev);

            DataTable DTSource = ((DataSet)ev.DataSource).Tables[0];
            // Copies the source's current rows into a separate table, so the columns added below
            // do not change DTSource while the copy has rows.
            DataTable DTBOMInvoiceDetail = new DataView(DTSource).ToTable();
            if (DTBOMInvoiceDetail.Rows.Count == 0)
            {
                // When the copy is empty, the user must confirm. Answering No throws an exception
                // with an empty message, which ends the preparation. Otherwise later steps work on
                // DTSource itself.
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
                DTBOMInvoiceDetail = DTSource;
            }

            #region 获取图片
            if (!DTBOMInvoiceDetail.Columns.Contains("InvoiceDetailImage"))
            {
                DTBOMInvoiceDetail.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            }
            if (!DTBOMInvoiceDetail.Columns.Contains("GlassStyleDescription"))
            {
                DTBOMInvoiceDetail.Columns.Add("GlassStyleDescription", typeof(string));
            }
            TSCommonData.SetSteelImage(DTBOMInvoiceDetail);

            foreach (DataRow rowDetail in DTBOMInvoiceDetail.Rows)
            {
                string SteelID = rowDetail["InvoiceDetailID"].ToString().TrimEnd();
                if (SteelID != "")
                {
                    // Convert.ToInt64 throws if the ID is not numeric. The image is drawn into a
                    // new Bitmap, stored as GIF bytes, and then both images are released.
                    Image imgDetail = TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(Convert.ToInt64(SteelID), "2"));
                    if (imgDetail != null)
                    {
                        using (Bitmap bmpDetail = new Bitmap(imgDetail))
                        {
                            rowDetail["InvoiceDetailImage"] = GetImageBytes(bmpDetail);
                        }
                        imgDetail.Dispose();
                    }
                }

                // The lookup view and its filter are rebuilt for every row. The first matching
                // entry names the column that holds the glass code, and that column is used only
                // if the detail table has it.
                DataView dvDoorParm = SMCommonFunction.BOMDoorParm();
                dvDoorParm.RowFilter = "ParmCodeContent = 15";
                if (dvDoorParm.Count > 0)
                {
                    string strColumnName = dvDoorParm[0]["ColumnName"].ToString().TrimEnd();
                    if (DTBOMInvoiceDetail.Columns.Contains(strColumnName))
                    {
                        string strGlassCode = rowDetail[strColumnName].ToString().TrimEnd();
                        rowDetail["GlassStyleDescription"] = iParmDescFunction.GetParmDescription(2017, strGlassCode);
                    }
                }
            }
            #endregion

            bool HaveColumn = false;
            // Only DTSource is checked for "DoorParm_" columns. If any is found, the parameter
            // merge below is skipped.
            foreach (DataColumn col in DTSource.Columns)
            {
                if (col.ColumnName.StartsWith("DoorParm_"))
                {
                    HaveColumn = true;
                    break;
                }
            }

            if (HaveColumn == false)
            {
                // The list keeps every non-null BOMHeaderID in row order, duplicates included, so
                // the parameter rows built from it follow the same order as the detail rows.
                List<string> listBOMHeaderID = new List<string>();
                for (int i = 0; i < DTBOMInvoiceDetail.Rows.Count; i++)
                {
                    DataRow rowBOM = DTBOMInvoiceDetail.Rows[i];
                    if (rowBOM["BOMHeaderID"] != DBNull.Value)
                    {
                        listBOMHeaderID.Add(rowBOM["BOMHeaderID"].ToString());
                    }
                }

                DataView dvParm = GetBomParmView(listBOMHeaderID);
                if (dvParm != null && dvParm.Count > 0)
                {
                    // Every parameter column that the detail table lacks is added with its own
                    // type, BOMHeaderID included, so the copy loop below never writes to a missing
                    // column.
                    foreach (DataColumn columnParm in dvParm.Table.Columns)
                    {
                        if (!DTBOMInvoiceDetail.Columns.Contains(columnParm.ColumnName))
                        {
                            DTBOMInvoiceDetail.Columns.Add(columnParm.ColumnName, columnParm.DataType);
                        }
                    }

                    // Matches rows with a cursor that only moves forward, which relies on both
                    // tables having the same order. IDs 5, 7, 5 match parameter rows 0, 1 and 2. A
                    // row whose ID is not found before the end is left unchanged.
                    int parmIndex = 0;
                    int parmBOMHeaderID = Convert.ToInt32(dvParm[parmIndex]["BOMHeaderID"]);
                    for (int rowIndex = 0; rowIndex < DTBOMInvoiceDetail.Rows.Count; rowIndex++)
                    {
                        DataRow rowDetail = DTBOMInvoiceDetail.Rows[rowIndex];
                        if (rowDetail["BOMHeaderID"] == DBNull.Value)
                        {
                            continue;
                        }
                        int rowBOMHeaderID = Convert.ToInt32(rowDetail["BOMHeaderID"]);
                        while (parmBOMHeaderID != rowBOMHeaderID && parmIndex + 1 < dvParm.Count)
                        {
                            parmIndex++;
                            parmBOMHeaderID = Convert.ToInt32(dvParm[parmIndex]["BOMHeaderID"]);
                        }
                        if (rowBOMHeaderID != parmBOMHeaderID)
                        {
                            continue;
                        }
                        DataRow rowParm = dvParm[parmIndex].Row;
                        // Copies every parameter column into the detail row, including
                        // BOMHeaderID, whose value is equal anyway.
                        for (int columnIndex = 0; columnIndex < dvParm.Table.Columns.Count; columnIndex++)
                        {
                            string strColumnName = dvParm.Table.Columns[columnIndex].ColumnName;
                            rowDetail[strColumnName] = rowParm[strColumnName];
                        }
                    }
                }
            }

            ReportRdlParms Rdlparams = (ReportRdlParms)ev.ReportParms;
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(ev);
            ((IReportParms)ev.ReportParms).AddDataSource(((IReportParms)ev.ReportParms).GetDataName(0), null, DTBOMInvoiceDetail, null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(ev, DTBOMInvoiceDetail);
            if (Rdlparams.ReportDataSources.Count > 0)
            {
                // The first data set type is passed by ref and then written back into the list, so
                // any change or replacement made by InitChineseName reaches the report parameters.
                DataSetType Type = (Rdlparams.DataSetsType as List<DataSetType>)[0];
                TSCommonData.InitChineseName(10001, DTBOMInvoiceDetail, ref Type);
                (Rdlparams.DataSetsType as List<DataSetType>)[0] = Type;
            }
        }

        /// <summary>
        /// Only the parameter table is used here, through its default view, and the per-header
        /// value tables are dropped. When the service returns nothing, the view has no rows and the
        /// caller skips the merge.
        /// </summary>
        private static DataView GetBomParmView(List<string> listBOMHeaderID)
        {
            DataTable DTParm;
            Dictionary<long, DataTable> dicParmValue;
            LoadBomParmTables(listBOMHeaderID, out DTParm, out dicParmValue);
            return DTParm.DefaultView;
        }

        /// <summary>
        /// Encodes the image as GIF. ToArray is called before the finally block closes the stream,
        /// so the returned bytes stay valid.
        /// </summary>
        private static byte[] GetImageBytes(Image image)
        {
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();
                image.Save(ms, ImageFormat.Gif);
                return ms.ToArray();
            }
            finally
            {
                ms.Close();
            }
        }

        public static string GetAccessoryContent(long lBillID, object fileName)
        {
            byte billType = 0;
            int iReturn = 0;
            enDataProxyError eError = default(enDataProxyError);
            string strError = "";
            // Single quotes are doubled so the file name stays one string literal inside the
            // filter expression.
            string strFileName = Convert.ToString(fileName).Replace("'", "''");
            DataView dvAccessory = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + lBillID + " and AccessoryBillType =" + billType + " and AccessoryFileName = '" + strFileName + "'", ref iReturn, ref eError, ref strError);
            // Return codes are checked before the result is read. When no accessory matches, the
            // method returns null, which the caller passes on to the image conversion.
            WinFunction.ParseDBReturn(iReturn, eError, strError);
            if (dvAccessory.Count == 0)
            {
                return null;
            }
            return dvAccessory[0]["AccessoryContent"].ToString();
        }

        public static void LoadBomParmTables(List<string> listBOMHeaderID, out DataTable DTParm, out Dictionary<long, DataTable> dicParmValue)
        {
            DTParm = new DataTable();
            dicParmValue = new Dictionary<long, DataTable>();
            // Joins the IDs with commas, for example ["5","7"] becomes "5,7", with no brackets or
            // quotes.
            string strBOMHeaderIDs = "";
            for (int i = 0; i < listBOMHeaderID.Count; i++)
            {
                if (strBOMHeaderIDs != "")
                {
                    strBOMHeaderIDs += ",";
                }
                strBOMHeaderIDs += listBOMHeaderID[i];
            }

            DataTable DTIn = new DataTable("IN");
            DTIn.Columns.Add("SessionID", typeof(long));
            DTIn.Columns.Add("LoginName", typeof(string));
            DTIn.Columns.Add("BOMHeaderIDstr", typeof(string));
            DTIn.Columns.Add("DTAllParm", typeof(DataTable));
            DTIn.Columns.Add("DTParmValue", typeof(DataTable));
            // Only BOMHeaderIDstr is filled in the single input row. The other columns stay unset.
            DataRow rowIn = DTIn.NewRow();
            rowIn["BOMHeaderIDstr"] = strBOMHeaderIDs;
            DTIn.Rows.Add(rowIn);
            DTIn.AcceptChanges();

            int iReturn = 0;
            enDataProxyError eError = default(enDataProxyError);
            string strError = "";
            int iErrorCode = 0;
            DataView dvOut = null;
            DataSet dsOut = null;
            string strMessage = "";
            int iMessageCode = 0;
            WSSynCaller.Execute(1000113, DTIn, "", ref dvOut, ref dsOut, ref iReturn, ref eError, ref strError, ref iErrorCode);
            WinFunction.ParseDBReturn(iReturn, eError, strError, iErrorCode, ref strMessage, out iMessageCode);
            // Throws with the parsed message if the return code, error kind or error text shows a
            // failure, so the tables below are read only after a clean call.
            if (iReturn != 0 || eError != default(enDataProxyError) || strError != "")
            {
                throw new Exception(strMessage);
            }

            // When the output is empty, both out values stay empty, with no rows and no columns.
            if (dsOut != null && dsOut.Tables.Count > 0 && dsOut.Tables[0].Rows.Count > 0)
            {
                // The result comes back as DataTables stored in the first row's "@DTAllParm" and
                // "@DTParmValue" cells. Only definitions with ParamType 0 and a nonzero IsDisplay
                // become columns.
                DataTable DTAllParm = dsOut.Tables[0].Rows[0]["@DTAllParm"] as DataTable;
                DataView dvParmValue = new DataView(dsOut.Tables[0].Rows[0]["@DTParmValue"] as DataTable);
                DataRow[] rowsParmDefinition = DTAllParm.Select("ParamType = 0 and IsDisplay <> 0");

                DTParm.Columns.Add("BOMHeaderID", typeof(long));
                // One row is made per list entry, duplicates included. The string ID is converted
                // into the long column when it is assigned.
                foreach (string strBOMHeaderID in listBOMHeaderID)
                {
                    DataRow rowParm = DTParm.NewRow();
                    rowParm["BOMHeaderID"] = strBOMHeaderID;
                    DTParm.Rows.Add(rowParm);
                    dvParmValue.RowFilter = "BOMHeaderID = " + strBOMHeaderID;
                    // The dictionary keeps only the first filtered value table for each ID, which
                    // prevents a duplicate-key exception when an ID repeats.
                    if (!dicParmValue.ContainsKey(Convert.ToInt32(strBOMHeaderID)))
                    {
                        dicParmValue.Add(Convert.ToInt32(strBOMHeaderID), dvParmValue.ToTable());
                    }
                }
                DTParm.AcceptChanges();

                foreach (DataRow rowDefinition in rowsParmDefinition)
                {
                    string strColumnName = rowDefinition["ColumnName"].ToString().TrimEnd();
                    long lDoorParmID = Convert.ToInt64(rowDefinition["BOMDoorParmID"]);
                    // A definition whose column name already exists is ignored, so only the first
                    // definition for a name fills it. Each cell takes the first matching value,
                    // and a row with no match keeps DBNull.
                    if (!DTParm.Columns.Contains(strColumnName))
                    {
                        DTParm.Columns.Add(strColumnName, typeof(string));
                        foreach (DataRow rowParm in DTParm.Rows)
                        {
                            dvParmValue.RowFilter = "BOMDoorParmID=" + lDoorParmID.ToString() + " and BOMHeaderID=" + rowParm["BOMHeaderID"].ToString();
                            if (dvParmValue.Count > 0)
                            {
                                rowParm[strColumnName] = dvParmValue[0]["BOMDoorParmValue"];
                            }
                        }
                    }
                }
            }
        }
    }
}
