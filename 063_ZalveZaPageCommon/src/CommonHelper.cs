/*
 * Loads static permission and theme switches from one permission row, and moves images between
 * memory, byte arrays and the attachment store used by the material library. The App_ and RENVATOR
 * flags stay false until ReadDoorPermission runs, and later calls overwrite them in place. Every
 * SaveFileAccessory overload passes its data to an int-typed SaveFileAccessory, using either text
 * content or a byte array. The read helpers all call GetImgFromAccessory with out parameters, use
 * the binary data when it has bytes, and otherwise fall back to the text content. Material lookups
 * first query data set 30300 to turn a class and name or code into an item ID, then pick the
 * attachment file-name flag from the class ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;

using NPOI;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.POIFS;
using NPOI.Util;

using ZalveZa.BaseType;


namespace ZalveZa.PageCommon
{
    public partial class CommonHelper
    {
        /// <summary>
        /// These switches are static, so every caller in the process shares them; they hold false
        /// until ReadDoorPermission assigns them.
        /// </summary>
        public static bool App_DisplayWPBase=false;
        public static bool App_DisplayWPCombo=false;
        public static bool App_DisplayWPPipe=false;
        public static bool App_DisplayWPTwoColor=false;
        public static bool App_DisplayWPParts=false;
        public static bool App_DisplayWPPrice=false;
        public static bool App_DisplayWPWood=false;
        public static bool App_DisplayWPArc=false;
        public static bool App_DisplayWPTriangle=false;
        public static bool App_DisplayWPRect=false;
        public static bool App_DisplayWPArcDouble=false;
        public static bool App_DisplayWPIrregularRect=false;
        
        public static bool App_DisplayWPArcOutside=false;
        public static bool App_DisplayWPTrapezoid=false;
        public static bool App_DisplayWPArcFixed=false;

        
        public static bool App_DisplayWPPane=false;
        public static bool App_CMDoorForbAddDel=false;//不允许加减类门
        public static bool App_DisplayDisplayMP=false;//国内工料
        public static bool App_DisplayExportCAD=false;//导出cad
        public static bool App_DisplayDefineLabel=false;//自定义标签显示
        /// <summary>
        /// 允许增加系列
        /// </summary>
        public static bool App_AllowAddSeries=false;

        /// <summary>
        /// 页面主题皮肤的控制
        /// </summary>
        public static bool RENVATORGreen_V1=false;
        /// <summary>
        /// V2 to V5 are set together with V1 in ReadDoorPermission, each from its own RENVATOR key.
        /// </summary>
        public static bool RENVATORGreen_V2=false;
        public static bool RENVATORGreen_V3=false;
        public static bool RENVATORGreen_V4=false;
        public static bool RENVATORGreen_V5=false;

        private static DataView baj;
        private static Dictionary<int, string> bak;
        private static Dictionary<string, ItemAttribConfig> bal;
        private static DataTable bam;
        private static string ban;
        private static bool bao;
        private static bool bap;
        private static string baq;
        private static bool bar;
        private static bool bas;
        private static string bat;
        private static bool bau;
        private static bool bav;
        private static string baw;
        private static bool bax;
        private static bool bay;

        /// <summary>
        /// 读取权限
        /// </summary>
        public static void ReadDoorPermission(){
            // The row is copied into a local, so every flag below is read from the same row.
            DataRow drResult = CommmonPermidDataTable;

            // These columns are read with no Contains check, so the row's table must have each of
            // them or the DataRow indexer throws; each value goes through GetDBNullToFalse.
            App_DisplayWPBase = GetDBNullToFalse(drResult["@DisplayWPBase"]);//方案参数权限
            App_DisplayWPCombo = GetDBNullToFalse(drResult["@DisplayWPCombo"]);
            App_DisplayWPPipe = GetDBNullToFalse(drResult["@DisplayWPPipe"]);
            App_DisplayWPTwoColor = GetDBNullToFalse(drResult["@DisplayWPTwoColor"]);
            App_DisplayWPParts = GetDBNullToFalse(drResult["@DisplayWPParts"]);
            App_DisplayWPPrice = GetDBNullToFalse(drResult["@DisplayWPPrice"]);//价格管理权限
            App_DisplayWPWood = GetDBNullToFalse(drResult["@DisplayWPWood"]);
            App_DisplayWPArc = GetDBNullToFalse(drResult["@DisplayWPArc"]);
            App_DisplayWPTriangle = GetDBNullToFalse(drResult["@DisplayWPTriangle"]);
            App_DisplayWPRect = GetDBNullToFalse(drResult["@DisplayWPRect"]);
            App_DisplayWPArcDouble = GetDBNullToFalse(drResult["@DisplayWPArcDouble"]);
            App_DisplayWPIrregularRect = GetDBNullToFalse(drResult["@DisplayWPIrregularRect"]);//不规则类门
            App_DisplayWPArcOutside = GetDBNullToFalse(drResult["@DisplayWPArcOutside"]);//弧形外铰
            App_DisplayWPTrapezoid = GetDBNullToFalse(drResult["@DisplayWPTrapezoid"]);//梯形类门
            App_DisplayWPArcFixed = GetDBNullToFalse(drResult["@DisplayWPArcFixed"]);//弧形固定
            App_DisplayWPPane = GetDBNullToFalse(drResult["@DisplayWPPane"]);//面板采料
            // The column for this flag is named DisplayApp18, not after the flag.
            App_CMDoorForbAddDel = GetDBNullToFalse(drResult["@DisplayApp18"]);//屏蔽类门增加删除

            // These three columns are optional; when one is absent its flag is not reset, so it
            // keeps the value from a previous call or its false default.
            if (drResult.Table.Columns.Contains("@DisplayMP"))
                App_DisplayDisplayMP = GetDBNullToFalse(drResult["@DisplayMP"]);
            if (drResult.Table.Columns.Contains("@DisplayWPCAD"))
                App_DisplayExportCAD = GetDBNullToFalse(drResult["@DisplayWPCAD"]);
            if (drResult.Table.Columns.Contains("@DisplayWPMark"))
                App_DisplayDefineLabel = GetDBNullToFalse(drResult["@DisplayWPMark"]);//自定义标签

            // App_AllowAddSeries is assigned only when DisplayApp20 exists; otherwise it also
            // keeps its earlier value.
            if (drResult.Table.Columns.Contains("@DisplayApp20"))
            {
                // A missing or empty CustomerID is treated as "0".
                string strCustomerID = "0";
                if (drResult.Table.Columns.Contains("@CustomerID"))
                {
                    if (drResult["@CustomerID"].ToString() == "")
                        strCustomerID = "0";
                    else
                        strCustomerID = drResult["@CustomerID"].ToString();
                }
                // This branch runs only when the ID is exactly "4093", and then the row's
                // DisplayApp20 value decides; every other ID, including "0", gets true. For
                // example, an empty CustomerID becomes "0" and leads to App_AllowAddSeries = true.
                if (strCustomerID != "0" && strCustomerID == "4093")
                {//根据不同客户屏蔽不同权限
                    App_AllowAddSeries = GetDBNullToFalse(drResult["@DisplayApp20"]);
                }
                else
                {
                    App_AllowAddSeries = true;
                }
            }

            // ReadMsgValue is given the whole row and a key, not a column value, so the key need
            // not be a column name.
            RENVATORGreen_V1 = ReadMsgValue(drResult, "RENVATOR01");//页面主题皮肤的控制
            RENVATORGreen_V2 = ReadMsgValue(drResult, "RENVATOR02");//页面主题皮肤的控制
            RENVATORGreen_V3 = ReadMsgValue(drResult, "RENVATOR03");//页面主题皮肤的控制
            RENVATORGreen_V4 = ReadMsgValue(drResult, "RENVATOR04");//页面主题皮肤的控制
            RENVATORGreen_V5 = ReadMsgValue(drResult, "RENVATOR05");//页面主题皮肤的控制
        }


        /// <summary>
        /// 图片
        /// </summary>
        /// <param name="img"></param>
        /// <param name="byReturn"></param>
        /// <returns></returns>
        private static Image ImageToByte(object img, out byte[] byReturn)
        {
            // Both the result and byReturn stay null unless img is a byte[]; for a byte array,
            // byReturn is that same array and the image is decoded from it.
            Image imgResult = null;
            byReturn = null;
            if (img is byte[])
            {
                byReturn = (byte[])img;
                using (MemoryStream ms = new MemoryStream(byReturn))
                {
                    imgResult = Image.FromStream(ms);
                }
            }

            return imgResult;
        }


        /// <summary>
        /// 图片
        /// </summary>
        /// <param name="Img"></param>
        /// <returns></returns>
        private static string ImgStringzp(object Img)
        {
            // The image is first redrawn and saved as BMP bytes by ImageToByte(object), and then
            // Base64-encoded, so the text always holds BMP data whatever the source format was.
            return Convert.ToBase64String(ImageToByte(Img));
        }


        /// <summary>       
        /// 图片
        /// </summary>     
        /// <param name="Img"></param>
        /// <returns></returns> 
        private static byte[] ImageToByte(object Img)
        {
            // Img is cast to Image, so any other type throws InvalidCastException; the image is
            // redrawn onto a new bitmap of the same size, so a 100x50 source becomes a 100x50 BMP.
            MemoryStream ms = new MemoryStream();

            try
            {
                using (Bitmap bmp = new Bitmap(((Image)Img).Width, ((Image)Img).Height))
                {
                // Copying the source DPI makes DrawImage at 0,0 draw at the source's pixel size,
                // because GDI+ scales by the ratio of the two resolutions.
                bmp.SetResolution(((Image)Img).HorizontalResolution, ((Image)Img).VerticalResolution);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.DrawImage((Image)Img, 0, 0);
                }
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);

                // ToArray returns a copy holding only the bytes written, without the stream's
                // unused buffer space.
                return ms.ToArray();
                }
            }
            finally
            {
                // The finally block closes the stream even when drawing or Save throws.
                if (ms != null)
                    ms.Close();
            }
        }


        #region 供Ecabinet项目调用
        /// <summary>
        /// 图片from标准结构
        /// </summary>
        /// <param name="bytImg"></param>
        /// <returns></returns>
        public static Image GetImageFromBytes(byte[] bytImg)
        {
            // A null or empty array returns null, so callers never pass an empty stream to
            // Image.FromStream.
            if (bytImg == null || bytImg.Length == 0)
            {
                return null;
            }

            return Image.FromStream(new System.IO.MemoryStream(bytImg));
        }


        /// <summary>
        /// 保存文件到附件表
        /// </summary>
        /// <param name="lAccessoryBillID"></param>
        /// <param name="enAccessoryBillType"></param>
        /// <param name="strAccessoryFileName"></param>
        /// <param name="strAccessoryContent"></param>
        /// <param name="bolIsImage"></param>
        public static void SaveFileAccessory(long lAccessoryBillID, eAccessoryBillType enAccessoryBillType, string strAccessoryFileName, string strAccessoryContent, bool bolIsImage)
        {
            // Text content is saved as content with no bytes; in image mode the content string is
            // turned into bytes and an empty content string is saved instead.
            if (!bolIsImage)
            {
                SaveFileAccessory(lAccessoryBillID, (int)enAccessoryBillType, strAccessoryFileName, strAccessoryContent, null);
            }
            else
            {
                //老的图片模式
                byte[] bImage = null;

                // The content string is converted to bytes the same way stored text content is read back.
                bImage = GetBytesFromString(strAccessoryContent);
                SaveFileAccessory(lAccessoryBillID, (int)enAccessoryBillType, strAccessoryFileName, "", bImage);
            }
        }

        /// <summary>
        /// A null image saves a null byte array; any other image is stored as its BMP rendering.
        /// </summary>
        public static void SaveFileAccessory(long lAccessoryBillID, eAccessoryBillType enAccessoryBillType, string strAccessoryFileName, Image img)
        {
            byte[] bImage = null;
            if (img != null)
            {
                bImage = ImageToByte(img);
            }

            SaveFileAccessory(lAccessoryBillID, (int)enAccessoryBillType, strAccessoryFileName, "", bImage);
        }

        public static void SaveFileAccessory(long lAccessoryBillID, eAccessoryBillType enAccessoryBillType, string strAccessoryFileName, byte[] bAccessoryData)
        {

            SaveFileAccessory(lAccessoryBillID, (int)enAccessoryBillType, strAccessoryFileName, "", bAccessoryData);


        }

        /// <summary>
        /// Same as the overload above, plus a material class ID that is passed on to the
        /// six-argument SaveFileAccessory.
        /// </summary>
        public static void SaveFileAccessory(long lAccessoryBillID, eAccessoryBillType enAccessoryBillType, string strAccessoryFileName, byte[] bAccessoryData, int iNCodeClassID)
        {

            SaveFileAccessory(lAccessoryBillID, (int)enAccessoryBillType, strAccessoryFileName, "", bAccessoryData, iNCodeClassID);
        }

        /// <summary>
        /// 根据物料材料库中物料代码取得图片
        /// </summary>
        /// <param name="NCodeClassID"> 物料分类</param>
        /// <param name="NCodeName">物料名称</param>
        /// <returns>物料图片</returns>
        public static Image GetImgByItemNCodeName(int NCodeClassID, string NCodeName)
        {
            // The class ID is inserted as a number; a null name becomes empty and its single
            // quotes are doubled for the SQL literal, so O'Neil becomes 'O''Neil'. Only the first
            // row is used, and no match leaves the item ID at 0.
            DataTable dt = ToDataTable(QueryData(30300, "NCodeClassID=" + NCodeClassID.ToString() + " and NCodeName='" + (NCodeName ?? "").Replace("'", "''") + "'"));
            long lNCodeItemID = 0;

            string Comflag = "";
            if (dt.Rows.Count > 0)
            {
                lNCodeItemID = TsHelper.GetLongByObj(dt.Rows[0]["NCodeItemID"]);
            }
            // Class 3 uses an empty flag and every other class uses "1"; the flag is passed as the
            // attachment file name.
            if (NCodeClassID == 3)
            {
                Comflag = "";
            }
            else
            {
                Comflag = "1";
            }
            return GetImgFromAccessory(lNCodeItemID, eAccessoryBillType.NCodeImg, Comflag);
        }

        /// <summary>
        /// 根据物料材料库中物料代码取得图片
        /// </summary>
        /// <param name="NCodeClassID"> 物料分类</param>
        /// <param name="NCodeName">物料名称</param>
        /// <returns>物料图片</returns>
        public static Image GetMiniByItemNCodeName(int NCodeClassID, string NCodeName)
        {
            // Only the NCodeItemID column is requested, and the attachment type is the plain
            // number 20 rather than an enum value, with an empty flag for every class.
            DataTable dt = ToDataTable(QueryData(30300, "NCodeItemID", "NCodeClassID=" + NCodeClassID.ToString() + " and NCodeName='" + (NCodeName ?? "").Replace("'", "''") + "'"));
            long lNCodeItemID = 0;
            if (dt.Rows.Count > 0)
            {
                lNCodeItemID = TsHelper.GetLongByObj(dt.Rows[0]["NCodeItemID"]);
            }
            string Comflag = "";
            string strID = "";
            byte[] byData = null;
            GetImgFromAccessory(lNCodeItemID, 20, Comflag, out strID, out byData);

            // Null or empty data returns null; the text content from the store is ignored here,
            // unlike in GetImgFromAccessory.
            if (byData != null)
            {
                if (byData.Length > 0)
                {
                    return GetImageFromBytes(byData);
                }
            }
            return null;
        }

        public static Image GetImageByNCodeItemID(long NCodeItemID)
        {
            // This is the reverse lookup, from item ID to class ID; an unknown item gives class 0,
            // which selects the flag "1".
            DataTable dt = ToDataTable(QueryData(30300, "NCodeClassID", " NCodeItemID=" + NCodeItemID));
            long lNCodeClassID = 0;
            string Comflag = "";

            if (dt.Rows.Count > 0)
            {
                lNCodeClassID = TsHelper.GetLongByObj(dt.Rows[0]["NCodeClassID"]);
            }
            if (lNCodeClassID == 3)
            {
                Comflag = "";
            }
            else
            {
                Comflag = "1";
            }

            return GetImgFromAccessory(NCodeItemID, eAccessoryBillType.NCodeImg, Comflag);
        }

        /// <summary>
        /// 根据物料材料库中物料代码取得图片
        /// </summary>
        /// <param name="NCodeClassID"> 物料分类</param>
        /// <param name="NCode">物料代码</param>
        /// <returns>物料图片</returns>
        public static Image GetImageByNCode(int NCodeClassID, string NCode)
        {
            // Same flow as GetImgByItemNCodeName, but it matches on the material code instead of
            // the name, with the same quote escaping and flag choice.
            DataTable dt = ToDataTable(QueryData(30300, "NCodeClassID=" + NCodeClassID.ToString() + " and NCode='" + (NCode ?? "").Replace("'", "''") + "'"));
            long lNCodeItemID = 0;

            string Comflag = "";
            if (dt.Rows.Count > 0)
            {
                lNCodeItemID = TsHelper.GetLongByObj(dt.Rows[0]["NCodeItemID"]);
            }
            if (NCodeClassID == 3)
            {
                Comflag = "";
            }
            else
            {
                Comflag = "1";
            }

            return GetImgFromAccessory(lNCodeItemID, eAccessoryBillType.NCodeImg, Comflag);
        }
    

        /// <summary>
        /// 从附件表中按条件取得图片
        /// </summary>
        /// <param name="lAccessoryBillID"></param>
        /// <param name="enAccessoryBillType"></param>
        /// <param name="strAccessoryFileName"></param>
        /// <returns></returns>
        public static Image GetImgFromAccessory(long lAccessoryBillID, eAccessoryBillType enAccessoryBillType, string strAccessoryFileName)
        {
            string strAccessoryContent = "";
            byte[] bAccessoryData;

            // Binary data is checked first, and text content is used only when there are no bytes.
            GetImgFromAccessory(lAccessoryBillID, (int)enAccessoryBillType, strAccessoryFileName, out strAccessoryContent, out bAccessoryData);

            if (bAccessoryData != null)
            {
                if (bAccessoryData.Length > 0)
                {
                    return GetImageFromBytes(bAccessoryData);
                }
            }

            // With no bytes and empty text the method returns null; otherwise GetImageFromString
            // decodes the text.
            if (strAccessoryContent == "")
                return null;

            return GetImageFromString(strAccessoryContent);
        }



        /// <summary>
        /// 从附件表中按条件取得图片文本
        /// </summary>
        /// <param name="lAccessoryBillID"></param>
        /// <param name="enAccessoryBillType"></param>
        /// <param name="strAccessoryFileName"></param>
        /// <returns></returns>
        public static string GetImgValueFromAccessory(long lAccessoryBillID, eAccessoryBillType enAccessoryBillType, string strAccessoryFileName)
        {
            string strAccessoryContent = "";
            byte[] bAccessoryData;

            // Stored bytes are decoded and then re-encoded through ImgStringzp, so the result is
            // Base64 BMP text; stored text is returned unchanged.
            GetImgFromAccessory(lAccessoryBillID, (int)enAccessoryBillType, strAccessoryFileName, out strAccessoryContent, out bAccessoryData);

            if (bAccessoryData != null)
            {
                if (bAccessoryData.Length > 0)
                {
                    return ImgStringzp(GetImageFromBytes(bAccessoryData));
                }
            }

            // Both branches give back the content itself, so an empty content string returns "".
            if (strAccessoryContent == "")
                return "";

            return strAccessoryContent;
        }

        /// <summary>
        /// 从附件表中按条件取得图片Byte
        /// </summary>
        /// <param name="lAccessoryBillID"></param>
        /// <param name="enAccessoryBillType"></param>
        /// <param name="strAccessoryFileName"></param>
        /// <returns></returns>
        public static byte[] GetImgByteFromAccessory(long lAccessoryBillID, eAccessoryBillType enAccessoryBillType, string strAccessoryFileName)
        {
            string strAccessoryContent = "";
            byte[] bAccessoryData;

            // Stored bytes are returned as they are, with no re-encoding, while text content is
            // converted by GetBytesFromString, the same helper SaveFileAccessory uses in image
            // mode.
            GetImgFromAccessory(lAccessoryBillID, (int)enAccessoryBillType, strAccessoryFileName, out strAccessoryContent, out bAccessoryData);

            if (bAccessoryData != null)
            {
                if (bAccessoryData.Length > 0)
                {
                    return bAccessoryData;
                }
            }

            if (strAccessoryContent == "")
                return null;

            return GetBytesFromString(strAccessoryContent);
        }
        #endregion

    }
}
