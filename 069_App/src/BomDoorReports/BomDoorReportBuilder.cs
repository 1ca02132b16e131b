/*
 * Prepares the data a door BOM report needs when the report is requested. It copies each door
 * parameter's value onto the master record row as a BOMParm_<id> column. It then gathers parameter
 * images and up to three steel thumbnails into a one-row table of byte[] columns. Next it sets
 * Chinese display names on the report parameters and attaches that table and a product view as
 * data sources. BuildBomParameters drives this by calling GetBomDoorView, GetParmInfoList,
 * GetThumbnails and GetByte in turn; the remaining static helpers turn images into GIF bytes or
 * Deflate-compressed Base64 strings and back, and compress or inflate files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.Report;
using ZalveZa.PageCommon;
using ZalveZa.ReportExt;
using System.Data;
using System.IO;
using System.IO.Compression;

using System.Drawing;
using System.Drawing.Imaging;
using ZalveZa.Helper;

using CYSAREX.Data.Contants;
using ZalveZa.Data;

namespace BomDoorReports
{
    /// <summary>
    /// Holds only static methods and no fields, so no state passes between calls; each call fetches
    /// its own data through the client query, stored-procedure or web-service helpers.
    /// </summary>
    class BomDoorReportBuilder
    {
        /// <summary>
        /// The argument is cast to RequestReportArgs at every use, so any other type throws
        /// InvalidCastException. The request is marked handled first. The method then adds columns
        /// to the record row's table, which affects every row of that table. It needs a
        /// BOMDoorHeaderID column on MTRecordDR, both for the filters and for the thumbnail lookup.
        /// </summary>
        public static void BuildBomParameters(object e)
        {
            ((RequestReportArgs)e).Handled = true;

            // Gets one column per parameter and three thumbnail columns, but only a single row; it
            // is registered at the end as the 参数图片 data source.
            DataTable dtParmImage = new DataTable();

            // The definition list is used twice: here to add record columns and image columns, and
            // after BuildParametersByReportArgs to name the report parameters.
            DataView dvBOMDoor = GetBomDoorView();
            // The values are limited to this door header by concatenating its id into the filter
            // text.
            DataView dvBOMParm = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34901, "BOMDoorHeaderID=" + ((RequestReportArgs)e).MTRecordDR["BOMDoorHeaderID"].ToString());

            // For example, a definition with id 12 that has a value row gives a string column
            // BOMParm_12 holding its BOMDoorParmValue. With no value row, the column keeps its
            // current content, which is DBNull if the column was just added.
            foreach (DataRowView drv in dvBOMDoor)
            {
                string BOMDoorParmID = drv["BOMDoorParmID"].ToString().TrimEnd();

                if (!((RequestReportArgs)e).MTRecordDR.Table.Columns.Contains("BOMParm_" + BOMDoorParmID))
                {
                    ((RequestReportArgs)e).MTRecordDR.Table.Columns.Add("BOMParm_" + BOMDoorParmID, typeof(string));
                }

                // The filter is replaced on every pass, so only rows for the current id are
                // visible; if several rows match, only the first value is copied.
                dvBOMParm.RowFilter = "BOMDoorParmID=" + BOMDoorParmID;
                if (dvBOMParm.Count > 0)
                {
                    ((RequestReportArgs)e).MTRecordDR["BOMParm_" + BOMDoorParmID] = dvBOMParm[0]["BOMDoorParmValue"];
                }

                // An image column is created for every definition, even one that never gets a
                // picture, so the image data source lists all parameters.
                if (!dtParmImage.Columns.Contains("BOMParm_" + BOMDoorParmID + "_图"))
                {
                    dtParmImage.Columns.Add("BOMParm_" + BOMDoorParmID + "_图", typeof(byte[]));
                }
            }

            // Built from the record's columns rather than from dvBOMDoor, so BOMParm_ columns
            // already present on the row before this call are included too.
            Dictionary<long, string> dictParmImage = new Dictionary<long, string>();

            int iColumnCount = ((RequestReportArgs)e).MTRecordDR.Table.Columns.Count;
            for (int iStartIndex = 0; iStartIndex < iColumnCount; iStartIndex++)
            {
                string columnName = ((RequestReportArgs)e).MTRecordDR.Table.Columns[iStartIndex].ColumnName;

                // The id is the second '_'-separated part, so "BOMParm_12" and "BOMParm_12_x" both
                // give 12. A matching name whose second part is not numeric makes Convert.ToInt64
                // throw FormatException.
                if (columnName.Contains("BOMParm_"))
                {
                    // When two columns yield the same id, only the first column's value is kept.
                    if (!dictParmImage.ContainsKey(Convert.ToInt64(columnName.Split(new char[] { '_' })[1])))
                    {
                        dictParmImage.Add(Convert.ToInt64(columnName.Split(new char[] { '_' })[1]), ((RequestReportArgs)e).MTRecordDR[columnName].ToString());
                    }
                }
            }

            // Sends the id-to-value map to the server and gets back an id-to-image-value map, or
            // null. Null is replaced by an empty map in the loop, so the image row stays empty.
            Dictionary<long, string> dictImageValue = GetParmInfoList(dictParmImage);
            DataRow drImage = dtParmImage.NewRow();

            // A returned key with no matching _图 column is skipped, as is a value that cannot be
            // turned into an image. Either way the cell is left as DBNull.
            foreach (KeyValuePair<long, string> kvImage in dictImageValue ?? new Dictionary<long, string>())
            {
                if (!dtParmImage.Columns.Contains("BOMParm_" + kvImage.Key + "_图"))
                {
                    continue;
                }

                Image image = (Image)ZalveZa.SM_Rpt.TSCommonData.GetImageFromValue4DBMsg(kvImage.Value);
                if (image == null)
                {
                    continue;
                }

                byte[] imageBytes;
                // The Bitmap copy is encoded to GIF by GetByte, then both it and the source image
                // are disposed before the bytes are stored.
                using (image)
                using (Bitmap imageBitmap = new Bitmap(image))
                {
                    imageBytes = GetByte(imageBitmap);
                }
                drImage["BOMParm_" + kvImage.Key + "_图"] = imageBytes;
            }
            // The row is added even when it holds no image, because the thumbnail assignments
            // below write into Rows[0].
            dtParmImage.Rows.Add(drImage);

            // Each thumbnail column is added only if a column of that name does not already exist.
            if (!dtParmImage.Columns.Contains("T图示-TH1"))
            {
                dtParmImage.Columns.Add("T图示-TH1", typeof(byte[]));
            }
            if (!dtParmImage.Columns.Contains("T图示-TH2"))
            {
                dtParmImage.Columns.Add("T图示-TH2", typeof(byte[]));
            }
            if (!dtParmImage.Columns.Contains("T图示-TH3"))
            {
                dtParmImage.Columns.Add("T图示-TH3", typeof(byte[]));
            }

            byte[] imgPath1;
            byte[] imgPath2;
            byte[] imgPath3;
            // Any thumbnail that GetThumbnails does not find comes back as a null out value.
            GetThumbnails(Convert.ToInt64(((RequestReportArgs)e).MTRecordDR["BOMDoorHeaderID"]), out imgPath1, out imgPath2, out imgPath3);

            dtParmImage.Rows[0]["T图示-TH1"] = imgPath1;
            dtParmImage.Rows[0]["T图示-TH2"] = imgPath2;
            dtParmImage.Rows[0]["T图示-TH3"] = imgPath3;

            // Runs after the BOMParm_ columns were put on the record. The loop below then
            // overwrites the display name of each listed parameter, or adds a parameter the list
            // lacks.
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(((RequestReportArgs)e));

            // For example, BOMParmName "Width" with id 12 names BOMParm_12 as 参数_Width and
            // BOMParm_12_图 as 参数_Width_图.
            foreach (DataRowView drv in dvBOMDoor)
            {
                string NCodeName = drv["BOMParmName"].ToString().TrimEnd();
                string BOMDoorParmID = drv["BOMDoorParmID"].ToString().TrimEnd();

                if (((ReportRdlParms)((RequestReportArgs)e).ReportParms).ReportParametersType.ContainsName("BOMParm_" + BOMDoorParmID))
                {
                    ((ReportRdlParms)((RequestReportArgs)e).ReportParms).ReportParametersType.GetByName("BOMParm_" + BOMDoorParmID).ChineseName = "参数_" + NCodeName;
                }
                else
                {
                    ((ReportRdlParms)((RequestReportArgs)e).ReportParms).ReportParametersType.Add(new ReportParameterType("BOMParm_" + BOMDoorParmID, "参数_" + NCodeName));
                }

                if (((ReportRdlParms)((RequestReportArgs)e).ReportParms).ReportParametersType.ContainsName("BOMParm_" + BOMDoorParmID + "_图"))
                {
                    ((ReportRdlParms)((RequestReportArgs)e).ReportParms).ReportParametersType.GetByName("BOMParm_" + BOMDoorParmID + "_图").ChineseName = "参数_" + NCodeName + "_图";
                }
                else
                {
                    ((ReportRdlParms)((RequestReportArgs)e).ReportParms).ReportParametersType.Add(new ReportParameterType("BOMParm_" + BOMDoorParmID + "_图", "参数_" + NCodeName + "_图"));
                }
            }

            // The product view is filtered by the same header id. Its table is renamed to the text
            // used as its data source name, and if the view is null no product source is
            // registered.
            DataView dvProduct = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49900, "BOMDoorHeaderID=" + ((RequestReportArgs)e).MTRecordDR["BOMDoorHeaderID"].ToString());
            if (dvProduct != null)
            {
                dvProduct.Table.TableName = "产品公式数据源";
            }

            ((IReportParms)(((RequestReportArgs)e).ReportParms)).AddDataSource("参数图片", (string)null, dtParmImage, (Dictionary<string, string>)null);

            if (dvProduct != null)
            {
                ((IReportParms)(((RequestReportArgs)e).ReportParms)).AddDataSource("产品公式数据源", (string)null, dvProduct.Table, (Dictionary<string, string>)null);
            }
        }

        /// <summary>
        /// Passes an empty filter, so it returns every row the query yields. It is public, so other
        /// callers get the same definition list.
        /// </summary>
        public static DataView GetBomDoorView()
        {
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34900, "");
        }

        /// <summary>
        /// Sends a one-row input table with the door header id set and BOMHeaderID left DBNull, and
        /// returns the view that ExecuteSP writes into dvReturn.
        /// </summary>
        private static DataView GetBomDoorInfo(long BOMDoorHeaderID)
        {
            DataSet dsReturn = null;
            DataView dvReturn = null;

            DataTable dt = new DataTable();
            dt.Columns.Add("BOMHeaderID", typeof(long));
            dt.Columns.Add("BOMDoorHeaderID", typeof(long));

            DataRow dr = dt.NewRow();
            dr["BOMDoorHeaderID"] = BOMDoorHeaderID;

            dt.Rows.Add(dr);
            dt.AcceptChanges();

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34904, dt, ref dvReturn, ref dsReturn);

            return dvReturn;
        }

        private static Dictionary<long, string> GetParmInfoList(Dictionary<long, string> ObjectParmInfo)
        {

            DataTable dt = new DataTable();
            dt.Columns.Add("ObjectParmInfo", typeof(Dictionary<long, string>));
            dt.Columns.Add("ParmImageValue", typeof(Dictionary<long, string>));

            DataRow dr = dt.NewRow();
            dr["ObjectParmInfo"] = ObjectParmInfo;

            dt.Rows.Add(dr);
            dt.AcceptChanges();

            DataSet dsReturn = null;
            DataView dvReturn = null;

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001714, dt, ref dvReturn, ref dsReturn);

            // Returns null when there is no dataset, no table or no row.
            if (dsReturn != null && dsReturn.Tables.Count > 0 && dsReturn.Tables[0].Rows.Count > 0)
            {
                // DBNull.Value is not null and passes this check; the as-cast then turns it, or
                // any non-dictionary value, into null.
                object ParmImageValue = dsReturn.Tables[0].Rows[0]["@ParmImageValue"];
                if (ParmImageValue != null)
                {
                    return ParmImageValue as Dictionary<long, string>;
                }
            }

            return null;

        }

        /// <summary>
        /// The argument is cast to string and placed inside an IN list, so "3,5" gives the filter
        /// "BOMHeaderID in( 3,5)". A non-string argument throws InvalidCastException.
        /// </summary>
        private static DataView GetBomHeaderView(object BOMHeaderIDs)
        {
            int iRecordWillRetrun = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError1 = 0;
            String returnMsg1 = "";

            DataView dvReturn = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1012500, "BOMHeaderID in( " + (string)BOMHeaderIDs + ")", ref iRecordWillRetrun, ref enDataProxyError1, ref returnMsg1);
            // The status outputs of the page fetch are handed to ParseDBReturn.
            ZalveZa.Helper.WinFunction.ParseDBReturn(iRecordWillRetrun, enDataProxyError1, returnMsg1);

            return dvReturn;
        }

        /// <summary>
        /// 获取钢制门体信息
        /// </summary>
        private static DataTable GetSteelInfo(object BOMDoorHeaderID)
        {
            // This object overload is chosen for any argument that is not a long, including the
            // string passed by GetThumbnails, so the value is sent as BOMDoorHeaderID. The result
            // is the table in the first row's @DTSteelImageContentGen cell, or null.
            DataSet dsReturn = null;
            DataView dvReturn = null;

            DataTable dtSql = new DataTable();
            dtSql.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtSql.Columns.Add("DTSteelImageContentGen", typeof(DataTable));
            DataRow drSql = dtSql.NewRow();
            drSql["BOMDoorHeaderID"] = BOMDoorHeaderID;
            dtSql.Rows.Add(drSql);
            dtSql.AcceptChanges();

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(254105, dtSql, ref dvReturn, ref dsReturn);

            if (dsReturn.Tables.Count > 0 && dsReturn.Tables[0].Rows.Count > 0)
            {
                return dsReturn.Tables[0].Rows[0]["@DTSteelImageContentGen"] as DataTable;
            }

            return null;
        }

        private static DataTable GetSteelContentInfo(object BOMHeaderIDStr)
        {
            DataTable dtReturn = null;

            int i1012502 = 1012502;

            DataTable IN = new DataTable("IN");
            IN.Columns.Add("BOMHeaderIDStr", typeof(string));
            IN.Columns.Add("DTSteelImageContent", typeof(System.Data.DataTable));

            DataRow dr71 = IN.NewRow();
            dr71["BOMHeaderIDStr"] = BOMHeaderIDStr;
            IN.Rows.Add(dr71);
            IN.AcceptChanges();

            System.Data.DataView OUT = null;
            DataSet ds = null;

            IN.TableName = "IN";
            IN.AcceptChanges();

            int iRecordWillRetrun = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError1 = 0;
            String returnMsg1 = "";
            int ioutStartIndex1 = 0;

            ZalveZa.Data.WSSynCaller.Execute(i1012502, IN, "", ref OUT, ref ds, ref iRecordWillRetrun, ref enDataProxyError1, ref returnMsg1, ref ioutStartIndex1);
            string return_message1 = "";
            int return_count1 = 0;
            ZalveZa.Helper.WinFunction.ParseDBReturn(iRecordWillRetrun, enDataProxyError1, returnMsg1, ioutStartIndex1, ref return_message1, out return_count1);
            // A nonzero record code, a nonzero error value or a non-empty message stops the call
            // with an Exception carrying the text that ParseDBReturn formatted.
            if (iRecordWillRetrun != 0 || enDataProxyError1 != 0 || returnMsg1 != "")
            {
                throw new Exception(return_message1);
            }

            if (ds != null)
            {
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    dtReturn = ds.Tables[0].Rows[0]["@DTSteelImageContent"] as DataTable;
                }
            }

            return dtReturn;
        }

        /// <summary>
        /// 获取大样图的图片信息
        /// </summary>
        private static DataTable GetSteelInfo(long BOMDoorDetailImageID)
        {
            // Ids of zero or below return null without calling the server. Otherwise the same
            // procedure as the header overload is used, keyed by BOMDoorDetailImageID.
            if (BOMDoorDetailImageID <= 0)
            {
                return null;
            }

            DataSet ds = null;
            DataView OUT = null;

            DataTable IN = new DataTable();
            IN.Columns.Add("BOMDoorDetailImageID", typeof(long));
            IN.Columns.Add("DTSteelImageContentGen", typeof(DataTable));

            DataRow dr71 = IN.NewRow();
            dr71["BOMDoorDetailImageID"] = BOMDoorDetailImageID;

            IN.Rows.Add(dr71);
            IN.AcceptChanges();

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(254105, IN, ref OUT, ref ds);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["@DTSteelImageContentGen"] as DataTable;
            }

            return null;
        }

        /// <summary>
        /// 获取指定主单ID的产品门体数据
        /// </summary>
        public static void GetThumbnails(long BOMDoorHeaderID, out byte[] imageTH1, out byte[] imageTH2, out byte[] imageTH3)
        {
            // The outs are cleared first, so any thumbnail not reached stays null.
            imageTH1 = null;
            imageTH2 = null;
            imageTH3 = null;

            // ToString makes the argument a string, which selects the object overload keyed by
            // BOMDoorHeaderID rather than the long one.
            DataTable dt = GetSteelInfo(BOMDoorHeaderID.ToString());
            if (dt == null)
            {
                return;
            }
            // index counts rows, including rows with no image. So for rows [image, DBNull, image,
            // image], TH1 and TH3 are filled, TH2 stays null, and the fourth row is never read.
            int index = 1;

            foreach (DataRow dr in dt.Rows)
            {
                if (index > 3)
                {
                    break;
                }

                if (dr["SteelImageContentGen"] != DBNull.Value)
                {
                    // The stored bytes are Deflate-compressed. DecompressImage inflates them, and
                    // the Bitmap copy lets the decoded image be disposed before the copy is
                    // encoded as GIF.
                    byte[] imgPath = dr["SteelImageContentGen"] as byte[];
                    System.Drawing.Bitmap bitmap;
                    using (Image srcImage = DecompressImage(imgPath))
                    {
                        bitmap = new Bitmap(srcImage);
                    }
                    MemoryStream ms = null;
                    try
                    {
                        ms = new MemoryStream();
                        bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
                        imgPath = ms.ToArray();

                        if (index == 1)
                        {
                            imageTH1 = imgPath;
                        }
                        else if (index == 2)
                        {
                            imageTH2 = imgPath;
                        }
                        else if (index == 3)
                        {
                            imageTH3 = imgPath;
                        }
                    }
                    catch (ArgumentNullException ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        // Runs whether or not Save succeeded, so the bitmap is disposed on every
                        // path.
                        ms.Close();
                        bitmap.Dispose();
                    }
                }

                index++;
            }
        }

        /// <summary>
        /// Reverses ImageToCompressedString. The string is Base64-decoded and inflated into text,
        /// that text is Base64-decoded again into image bytes, and the bytes are loaded. Null or
        /// empty input returns null; a non-string throws InvalidCastException.
        /// </summary>
        public static Image LoadImageFromValue(object filename)
        {
            if (string.IsNullOrEmpty((string)filename))
            {
                return null;
            }

            byte[] buffer;
            return ByteToImage(DecompressStringFromBase64(filename), out buffer);
        }

        /// <summary>
        /// The decoded bytes are returned through buffer as well. Null or empty input gives a null
        /// image and a null buffer, and invalid Base64 throws FormatException.
        /// </summary>
        private static Image ByteToImage(object imageString, out byte[] buffer)
        {
            Image image = null;
            buffer = null;
            if (string.IsNullOrEmpty((string)imageString))
            {
                return image;
            }

            buffer = Convert.FromBase64String((string)imageString);
            // The stream is not disposed because Image.FromStream needs it kept open for the
            // image's lifetime.
            MemoryStream uncom_img_mem_stream = new MemoryStream(buffer);
            image = Image.FromStream(uncom_img_mem_stream);
            return image;
        }

        /// <summary>
        /// Encodes any Image as GIF and returns the written bytes. Because of the Image cast, other
        /// types throw InvalidCastException.
        /// </summary>
        private static byte[] GetByte(object img)
        {
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();
                ((Image)img).Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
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
        /// A missing path throws FileNotFoundException before anything is loaded. The loaded image
        /// goes through the same GIF, Base64, Deflate and Base64 chain as ImageToCompressedString,
        /// and the file image is disposed afterwards.
        /// </summary>
        public static string ImageFileToString(object filename)
        {
            string valueString = "";
            if (!File.Exists((string)filename))
            {
                throw new FileNotFoundException();
            }

            using (Image tempImage = Image.FromFile((string)filename))
            {
                if (tempImage != null)
                {
                    valueString = convertImage2Text(tempImage);
                    valueString = CompressTextToBase64(valueString);
                }
            }
            return valueString;
        }

        /// <summary>
        /// Null returns an empty string, not null. Other input goes through convertImage2Text and
        /// then CompressTextToBase64, and LoadImageFromValue restores it.
        /// </summary>
        public static string ImageToCompressedString(object image)
        {
            string valueString = "";
            if (image == null)
            {
                return valueString;
            }

            valueString = convertImage2Text(image);
            valueString = CompressTextToBase64(valueString);
            return valueString;
        }

        /// <summary>
        /// Gives the Base64 text of the GIF bytes, and that text is what gets compressed.
        /// </summary>
        private static string convertImage2Text(object image)
        {
            return Convert.ToBase64String(GetByteFromBitMap(image));
        }

        /// <summary>
        /// The argument is used as an Image. It is redrawn at 0,0 onto a new Bitmap of the same
        /// width and height, and that Bitmap is saved as GIF, so every format is re-encoded through
        /// a plain bitmap.
        /// </summary>
        private static byte[] GetByteFromBitMap(object BitmapBytes)
        {
            byte[] bStr = null;
            using (MemoryStream memStream = new MemoryStream())
            {
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(((System.Drawing.Image)BitmapBytes).Width, ((System.Drawing.Image)BitmapBytes).Height))
                {
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                    {
                        g.DrawImage((System.Drawing.Image)BitmapBytes, 0, 0);
                    }
                    bitmap.Save(memStream, System.Drawing.Imaging.ImageFormat.Gif);
                }
                bStr = memStream.GetBuffer();
            }
            return bStr;
        }

        /// <summary>
        /// Null or a zero-length array returns null, and an argument that is not byte[] throws
        /// InvalidCastException. The data is read as a raw Deflate stream with no header.
        /// </summary>
        public static Image DecompressImage(object bStr)
        {
            if (bStr == null)
            {
                return null;
            }
            if (((System.Array)bStr).Length == 0)
            {
                return null;
            }

            // outStream is left open because the returned image reads from it.
            MemoryStream outStream = new MemoryStream();
            using (MemoryStream cms = new MemoryStream((byte[])bStr))
            {
                using (DeflateStream Decompressioned = new DeflateStream((System.IO.Stream)cms, CompressionMode.Decompress))
                {
                    using (BinaryReader br = new BinaryReader(Decompressioned))
                    {
                        byte[] buffer = new byte[1024];
                        int size;
                        // Copies the inflated data in 1024-byte chunks until Read returns 0.
                        while ((size = br.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            outStream.Write(buffer, 0, size);
                        }
                    }
                }
            }
            return Image.FromStream(outStream);
        }

        /// <summary>
        /// The string is UTF-8 encoded, deflated and then Base64-encoded. The DeflateStream is
        /// disposed before ToArray, so its final block is in the stream when the bytes are taken.
        /// </summary>
        public static string CompressTextToBase64(object bStr)
        {
            string str = "";
            using (MemoryStream ms = new MemoryStream())
            {
                using (DeflateStream Compressioned = new DeflateStream((System.IO.Stream)ms, CompressionMode.Compress))
                {
                    {
                        byte[] buffer = System.Text.Encoding.UTF8.GetBytes((string)bStr);
                        Compressioned.Write(buffer, 0, buffer.Length);
                    }
                    Compressioned.Flush();
                }
                // ToArray returns only the written data, without the unused capacity of the
                // internal buffer.
                byte[] bout = ms.ToArray();
                str = Convert.ToBase64String(bout);
            }
            return str;
        }

        /// <summary>
        /// Reverses CompressTextToBase64 by Base64-decoding, inflating and reading the result as
        /// text. Invalid Base64 throws FormatException, and a non-string argument throws
        /// InvalidCastException.
        /// </summary>
        public static string DecompressStringFromBase64(object bStr)
        {
            string str = "";
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String((string)bStr)))
            {
                using (DeflateStream Decompressioned = new DeflateStream((System.IO.Stream)ms, CompressionMode.Decompress))
                {
                    using (StreamReader sr = new StreamReader(Decompressioned))
                    {
                        str = (string)sr.ReadToEnd();
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Reads the file in 1024-byte chunks and deflates it into memory. A missing file makes the
        /// FileStream constructor throw before anything is written.
        /// </summary>
        public static byte[] CompressFileToBytes(object InFile)
        {
            byte[] bout = null;
            int iend = 0;
            using (MemoryStream ms = new MemoryStream())
            {
                using (DeflateStream Compressioned = new DeflateStream((System.IO.Stream)ms, CompressionMode.Compress))
                {
                    {
                        using (FileStream fs = new FileStream((string)InFile, FileMode.Open, FileAccess.Read))
                        {
                            using (BinaryReader br = new BinaryReader((System.IO.Stream)fs))
                            {
                                byte[] buffer = new byte[1024];
                                int size;
                                while (true)
                                {
                                    size = br.Read(buffer, 0, buffer.Length);
                                    if (size > 0)
                                    {
                                        Compressioned.Write(buffer, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    Compressioned.Flush();
                }
                // As in CompressTextToBase64, only the written data is taken.
                bout = ms.ToArray();
            }
            return bout;
        }

        /// <summary>
        /// Inflates the bytes and writes them to OutFile in 1024-byte chunks, creating the file or
        /// truncating an existing one.
        /// </summary>
        public static void DecompressBytesToFile(object bStr, object OutFile)
        {
            // Resetting the attributes to Normal clears a read-only flag, so that FileMode.Create
            // can overwrite an existing file.
            if (File.Exists((string)OutFile))
                File.SetAttributes((string)OutFile, FileAttributes.Normal);
            using (MemoryStream ms = new MemoryStream((byte[])bStr))
            {
                using (DeflateStream Decompressioned = new DeflateStream((System.IO.Stream)ms, CompressionMode.Decompress))
                {
                    using (BinaryReader br = new BinaryReader(Decompressioned))
                    {
                        using (FileStream fs = new FileStream((string)OutFile, FileMode.Create))
                        {
                            byte[] buffer = new byte[1024];
                            int size;
                            while (true)
                            {
                                size = br.Read(buffer, 0, buffer.Length);
                                if (size > 0)
                                {
                                    fs.Write(buffer, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

    }
}
