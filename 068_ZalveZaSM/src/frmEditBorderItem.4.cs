/*
 * Saves the catalog item edited on this form and sets which follow-up buttons are enabled.
 * SaveItemInfo checks two input controls, fills a one-row parameter table and runs an insert or
 * update procedure. Which one runs depends on whether mlItemNCodeID is still zero. New IDs that
 * come back are copied into fields, into the shared ath dictionary and into atg. FormResource then
 * reads ath keys ("BOMDoorHeaderID", "_PageStatus") to set button states. The other helpers encode
 * images to Base64, read an item's attachment record and launch the calculator.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using ZalveZa.PageCommon;
using ZalveZa.SM.Controls;
using ZalveZa.UIControl;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.StyleResource;
using ZalveZa.Utility;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.SM.ParmModule;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;

namespace ZalveZa.SM
{
    public partial class frmEditBorderItem : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// 保存型录信息资料
        /// </summary>
        private void SaveItemInfo()
        {
            // Validation shows its own message box on failure, so this method just returns without
            // saving anything.
            string errortext;
            if (!TabpageControlInfoValidation(out errortext))
            {
                return;
            }

            string BOMDoorParmCode; string BOMDoorParmValue; string BOMDoorParmIsVerifyStrValue;

            // Only some of these columns are assigned below; the rest stay DBNull in the row that
            // is sent to the procedure.
            DataTable dtpara = new DataTable();
            dtpara.Columns.Add("SessionID", typeof(long));
            dtpara.Columns.Add("LoginName", typeof(string));
            dtpara.Columns.Add("LockerID", typeof(string));
            dtpara.Columns.Add("ItemNCodeID", typeof(long));
            dtpara.Columns.Add("ItemNCodeName", typeof(string));
            dtpara.Columns.Add("ItemPropertyNCodeID01", typeof(long));
            dtpara.Columns.Add("DoorComputePriceMinArea", typeof(decimal));
            dtpara.Columns.Add("DoorComputePriceMethod", typeof(int));
            dtpara.Columns.Add("UOM", typeof(string));
            dtpara.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtpara.Columns.Add("Description", typeof(string));
            dtpara.Columns.Add("BOMParmCode", typeof(string));
            dtpara.Columns.Add("BOMDoorParmValue", typeof(string));
            dtpara.Columns.Add("DoorComputePriceQtyCal", typeof(decimal));
            dtpara.Columns.Add("BOMDoorParmIsVerifyStr", typeof(string));
            dtpara.Columns.Add("DoorPriceQtyFormula", typeof(string));
            dtpara.Columns.Add("ApproveAutoCalculate", typeof(bool));
            dtpara.Columns.Add("DoorParmGroupHeaderID", typeof(long));
            dtpara.Columns.Add("DefaultDoorPricePolicy", typeof(decimal));
            dtpara.Columns.Add("MeterialSeriesNCodeID", typeof(long));
            dtpara.Columns.Add("DoorFanQty", typeof(decimal));
            dtpara.Columns.Add("DoorWaistQty", typeof(decimal));
            dtpara.Columns.Add("DefaultSNQty", typeof(decimal));
            dtpara.Columns.Add("UnNeedArrangeFlow", typeof(bool));
            dtpara.Columns.Add("RouteNCodeID", typeof(long));
            dtpara.Columns.Add("CanningTypeNCodeID", typeof(long));
            dtpara.Columns.Add("ItemType", typeof(int));
            DataRow drItems = null;
            #region
            drItems = dtpara.NewRow();

            drItems["ItemNCodeName"] = aua.Text.ToString();
            // Zero means the item has not been saved yet, so ItemNCodeID is left DBNull for the
            // insert path.
            if (mlItemNCodeID != 0)
            {
                drItems["ItemNCodeID"] = mlItemNCodeID;
            }
            if (atf != 0)
            {
                drItems["BOMDoorHeaderID"] = atf;
            }
            // ato supplies the parameter codes, values and verify flags as three strings, which go
            // into the three BOM parameter columns.
            ato.GetParmValuesStr(out BOMDoorParmCode, out BOMDoorParmValue, out BOMDoorParmIsVerifyStrValue);
            drItems["BOMParmCode"] = BOMDoorParmCode;
            drItems["BOMDoorParmValue"] = BOMDoorParmValue;
            drItems["BOMDoorParmIsVerifyStr"] = BOMDoorParmIsVerifyStrValue;
            // The text is converted to the column's long type on assignment, so it must hold a
            // number.
            drItems["CanningTypeNCodeID"] = atz.Text.ToString();
            drItems["DoorParmGroupHeaderID"] = ati;
            drItems["ItemType"] = 20;
            dtpara.Rows.Add(drItems);
            #endregion
            // Marks the row as unchanged before it is passed to the procedure.
            dtpara.AcceptChanges();

            DataView dvtemp = null; DataSet dstemp = null;

            //在线保存
            if (mlItemNCodeID == 0)
            {
                // Insert path: the first result row carries "@ItemNCodeID" and "@BOMDoorHeaderID".
                // Each is copied only when it is not DBNull, so a missing value keeps the old
                // field.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001800, dtpara, ref dvtemp, ref dstemp);
                if (dstemp != null && dstemp.Tables.Count > 0 && dstemp.Tables[0].Rows.Count > 0)
                {
                    DataRow drResult = dstemp.Tables[0].Rows[0];
                    if (drResult["@ItemNCodeID"] != System.DBNull.Value)
                    {
                        mlItemNCodeID = Convert.ToInt64(drResult["@ItemNCodeID"]);
                        auq.Enabled = true;
                    }
                    if (drResult["@BOMDoorHeaderID"] != System.DBNull.Value)
                    {
                        atf = Convert.ToInt64(drResult["@BOMDoorHeaderID"]);
                        // The new header ID is stored as a string in both ath and
                        // atg.mMeterialResult so that FormResource and atg see it.
                        ath["BOMDoorHeaderID"] = atf.ToString();
                        atg.mMeterialResult["BOMDoorHeaderID"] = atf.ToString();
                        // Only runs when a header ID came back, so the follow-up procedure always
                        // gets a real ID.
                        InitCtfMain(atf);
                    }
                }
                // Later saves still branch on mlItemNCodeID; "_Edit" here only drives the aud/aue
                // buttons in FormResource.
                if (ath.ContainsKey("_PageStatus"))
                {
                    ath["_PageStatus"] = "_Edit";
                }
                else
                {
                    ath.Add("_PageStatus", "_Edit");
                }
            }
            else
            {
                // Update path: the procedure's result is not read, and ath gets the current atf
                // again.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001801, dtpara, ref dvtemp, ref dstemp);
                ath["BOMDoorHeaderID"] = atf.ToString();
            }

            if (atg != null)
            {
                atg.Refresh();
            }
            // Runs last so the button states reflect the IDs just saved.
            FormResource();
        }

        private string ImageToBase64(Image image, ImageCodecInfo info, EncoderParameters ep)
        {
            // The whole encoded image is buffered in memory before it is turned into one Base64
            // string.
            MemoryStream ms = new MemoryStream();
            image.Save(ms, info, ep);
            string data = Convert.ToBase64String(ms.ToArray());
            ms.Close();
            ms.Dispose();
            return data;
        }

        private bool ExistsScreenPicture()
        {
            return false;
        }

        /// <summary>
        /// 获取GDI+的编码
        /// </summary>
        private ImageCodecInfo GetCodecFromGuide(ImageFormat format)
        {
            // Linear search of the installed GDI+ encoders by format Guid; returns null when none
            // matches.
            ImageCodecInfo[] codecInfos = ImageCodecInfo.GetImageEncoders();
            for (int i = 0; i < codecInfos.Length; i++)
            {
                if (codecInfos[i].FormatID == format.Guid)
                {
                    return codecInfos[i];
                }
            }
            return null;
        }

        private bool TabpageControlInfoValidation(out string errortext)
        {
            #region

            errortext = "";
            // Checks atz first, then aua; only the first failing control's message is shown and
            // returned in errortext.
            if (!atz.Validation(ref errortext))
            {
                MessageBox.Show(errortext);
                return false;
            }
            if (!aua.Validation(ref errortext))
            {
                MessageBox.Show(errortext);
                return false;
            }
            return true;
            #endregion
        }

        private void FormResource()
        {
            //BOMDoorHeaderID存在时才开启BOM明细的按钮
            if (Convert.ToInt64(ath["BOMDoorHeaderID"]) != 0)
            {
                atx.Enabled = true;
                atu.Enabled = true;
            }
            else
            {
                atx.Enabled = false;
                atu.Enabled = false;
                aun.Enabled = false;
                return;
            }

            // atw is enabled only when the form was opened from a popup add with
            // "_OpenFromEditorPopupAdd" set to "1" and "_InputedText" present.
            if (ath.ContainsKey("_OpenFromEditorPopupAdd") && ath.ContainsKey("_InputedText")
                && ValueConvertHelper.IsEqual(ath["_OpenFromEditorPopupAdd"], "1"))
            {
                atw.Enabled = true;
            }

            if (ValueConvertHelper.IsEqual(ath["_PageStatus"], "_Edit"))
            {
                // In edit status exactly one of aud and aue is enabled: aud when atk is zero, aue
                // otherwise.
                if (atk == 0)
                {
                    aud.Enabled = true;
                    aue.Enabled = false;
                }
                else
                {
                    aud.Enabled = false;
                    aue.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 保存后，回显相关参数
        /// </summary>
        /// <param name="BOMDoorHeaderID"></param>
        private void InitCtfMain(long BOMDoorHeaderID)
        {
            DataView dvtemp = null; DataSet dstemp = null;


            // Builds a one-row table with the header ID and IsGenByBOMDoor; the 1 is stored as
            // true in the bool column.
            DataTable dtpara1 = new DataTable();
            dtpara1.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtpara1.Columns.Add("IsGenByBOMDoor", typeof(bool));
            DataRow drItems1 = dtpara1.NewRow();
            drItems1["BOMDoorHeaderID"] = BOMDoorHeaderID;
            drItems1["IsGenByBOMDoor"] = 1;
            dtpara1.Rows.Add(drItems1);
            dtpara1.AcceptChanges();
            // The returned view and dataset are not used; only the procedure's side effects matter
            // here.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001802, dtpara1, ref dvtemp, ref dstemp);
        }

        public void GetAccessoryDataFromID(long lItemNCodeID, out string AccessoryContent, out byte[] AccessoryData)
        {
            AccessoryData = null;
            AccessoryContent = "";

            // Looks up the attachment whose bill ID is the item ID, with bill type 0 and file name
            // "1".
            long billID = lItemNCodeID;
            string fileName = "1";
            byte billType = 0;
            int recordCount = 0;
            enDataProxyError errorCode = default(enDataProxyError);
            string errorText = "";

            DataView dvAccessory = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802,
                "AccessoryBillID= " + billID + " and AccessoryBillType =" + billType + " and AccessoryFileName = '" + fileName + "'",
                ref recordCount, ref errorCode, ref errorText);

            // Passes the record count and error details from the query to the shared return
            // handler.
            ZalveZa.Helper.WinFunction.ParseDBReturn(recordCount, errorCode, errorText);

            // With no matching row, the outputs keep their initial values: empty content and null
            // data.
            if (dvAccessory.Count <= 0)
            {
                return;
            }

            // Only the first row is used. Binary data takes precedence, and the text content is
            // read only when AccessoryData is DBNull.
            if (dvAccessory[0]["AccessoryData"] == System.DBNull.Value)
            {
                AccessoryContent = dvAccessory[0]["AccessoryContent"].ToString();
            }
            else
            {
                // If the column holds something other than a byte array, "as" yields null here.
                AccessoryData = dvAccessory[0]["AccessoryData"] as byte[];
            }
        }

        private void OpenCalculator_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the system calculator minimized; any start failure is shown to the user as
                // a message instead of being thrown.
                ProcessStartInfo startInfo = new ProcessStartInfo("calc.exe");
                startInfo.WindowStyle = ProcessWindowStyle.Minimized;
                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
