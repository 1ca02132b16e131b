/*
 * Business layer for window drawing records that belong to a material, keyed by ItemNCodeID. Each
 * public write method first checks any business rule, then passes the call to the DAL object built
 * in the constructor. After that it bumps the drawing settings version of the affected material
 * through mBLLWPItemWindowSetting, so every change to a material's drawings also touches its
 * settings record. OnGetSPTypeMethod maps numeric operation codes to the names of these methods,
 * and the export path sends a picture table to a web service.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLWP;
using ZENROVIO.BLLCommon.InterfaceBLLDWPrjMT;
using ZENROVIO.BLLWP.Factory;
using ZENROVIO.Base;
using ZENROVIO.BLLWP.Helper;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// Both collaborators are created in the constructor, so every method works against the same
    /// DAL and settings objects for the life of the instance.
    /// </summary>
    public class BLLWPItemWindowHeader : BLLObjectBase
    {
        /// <summary>
        /// Public DAL object that runs every read and write for the header rows.
        /// </summary>
        public IDALWPItemWindowHeader mWPItemWindowHeader;
        /// <summary>
        /// Settings object used only to bump a material's version after a change.
        /// </summary>
        IBLLWPItemWindowSetting mBLLWPItemWindowSetting;
        #region 构造
        public BLLWPItemWindowHeader()
        {
            SCInit();
            mWPItemWindowHeader = (IDALWPItemWindowHeader)DataOpeartion.CreateWPItemWindowHeader();
            mBLLWPItemWindowSetting = (IBLLWPItemWindowSetting)BLLHelper.RaiseGetBLLObjectEvent(1240407);
        }

        #endregion

        /// <summary>
        /// Maps an operation code to a method name of this class. For example, 1240405 yields
        /// "WPItemWindowHeader_ImportFromWindowHeader". Codes not listed here, such as 1240404,
        /// fall to the default case and return an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strReturn;
            switch (iSPType)
            {
                case 1240401:
                    strReturn = "WPItemWindowHeader_Update";//等于【WP轮廓窗菜单】
                    break;
                case 1240405:
                    strReturn = "WPItemWindowHeader_ImportFromWindowHeader";//从系统资料导入窗
                    break;
                case 1240400:
                    strReturn = "WPItemWindowHeader_Insert";//等于【WP轮廓窗菜单】
                    break;
                case 1240402:
                    strReturn = "WPItemWindowHeader_Delete";//等于【WP轮廓窗菜单】
                    break;
                case 1240403:
                    strReturn = "WPItemWindowHeader_UpdateNameAndIsDefault";//等于【WP轮廓窗菜单】
                    break;
                case 1240406:
                    strReturn = "WPItemWindowHeader_ExportPic";//导出
                    break;

                default:
                    strReturn = "";
                    break;

            }

            return strReturn;
        }


        public void WPItemWindowHeader_Insert(DALExecuteArgs args,
            ref t_BigID ItemWindowHeaderID,
            t_BigID ItemNCodeID,
            t_nDesc ItemWindowHeaderName,
            t_Image ItemWindowSerialize,
            t_Status FixedCount,
            t_Status ActivityCount,
            t_nDesc ItemWindowMoreInfo,
            t_nDesc Description,
            t_Image ItemWindowImage,
            t_Bool IsDefault,
            t_Status GlassFanCount,
            t_Status ScreenFanCount
            )
        {
            // Only one drawing per material may be the default. When the new row asks to be
            // default, the DAL is asked whether another default already exists for this material.
            // The throw happens before the insert, so nothing is written and no version is bumped.
            if (IsDefault.Value == (Byte)1) //如果当前记录如果设置为默认
            {
                t_Bool ExistResult = new t_Bool(0);
                mWPItemWindowHeader.WPItemWindowHeader_ExistDefault(args, ItemWindowHeaderID, ItemNCodeID, ref ExistResult);
                if (ExistResult.Value == (Byte)1)
                {
                    throw new Exception("此物料已设置其他图库为默认！");
                }
            }
            // The ID is passed by ref so that the DAL call can hand a key back to the caller.
            mWPItemWindowHeader.WPItemWindowHeader_Insert(args,
            ref ItemWindowHeaderID,
            ItemNCodeID,
            ItemWindowHeaderName,
            ItemWindowSerialize,
            FixedCount,
            ActivityCount,
            ItemWindowMoreInfo,
            Description,
            ItemWindowImage,
            IsDefault,
            GlassFanCount,
            ScreenFanCount
            );
            // This bump is reached only after the insert returns, so a failed insert leaves the
            // version unchanged.
            mBLLWPItemWindowSetting.WPItemWindowSetting_UpdateVersion(args, ItemNCodeID);
        }


        /// <summary>
        /// This method takes no IsDefault argument, so it never runs the default check. The default
        /// flag changes only through WPItemWindowHeader_UpdateNameAndIsDefault. The version bump
        /// uses the material ID supplied by the caller.
        /// </summary>
        public void WPItemWindowHeader_Update(
           DALExecuteArgs args,
           t_BigID ItemWindowHeaderID,
           t_BigID ItemNCodeID,
           t_nDesc ItemWindowHeaderName,
           t_Image ItemWindowSerialize,
           t_Status FixedCount,
           t_Status ActivityCount,
           t_nDesc ItemWindowMoreInfo,
           t_nDesc Description,
           t_Image ItemWindowImage,
           t_Status GlassFanCount,
            t_Status ScreenFanCount
            )
        {
            mWPItemWindowHeader.WPItemWindowHeader_Update(args,
            ItemWindowHeaderID,
           ItemNCodeID,
           ItemWindowHeaderName,
           ItemWindowSerialize,
           FixedCount,
           ActivityCount,
           ItemWindowMoreInfo,
           Description,
           ItemWindowImage,
           GlassFanCount,
           ScreenFanCount
            );
            mBLLWPItemWindowSetting.WPItemWindowSetting_UpdateVersion(args, ItemNCodeID);
        }

        public void WPItemWindowHeader_Delete(DALExecuteArgs args, t_BigID ItemWindowHeaderID)
        {
            // The row is read before the delete to learn its material, whose drawing settings
            // version is bumped once the row is gone; an unknown ID bumps no version.
            using (DataTable dt = (DataTable)mWPItemWindowHeader.WPItemWindowHeader_Get(args, ItemWindowHeaderID))
            {
                // The delete runs inside the using block after the read, so dt still holds the row
                // as it was before the delete.
                mWPItemWindowHeader.WPItemWindowHeader_Delete(args, ItemWindowHeaderID);
                if (dt.Rows.Count > 0)
                {
                    // Only the first returned row decides which material's version is bumped.
                    t_BigID ItemNCodeID = new t_BigID(dt.Rows[0]["ItemNCodeID"]);
                    mBLLWPItemWindowSetting.WPItemWindowSetting_UpdateVersion(args, ItemNCodeID);
                }
            }
        }

        /// <summary>
        /// No material ID is supplied here. The default check works from the header ID alone, and
        /// the material is read back after the update.
        /// </summary>
        public void WPItemWindowHeader_UpdateNameAndIsDefault(
            DALExecuteArgs args,
            t_BigID ItemWindowHeaderID,
            t_nDesc ItemWindowHeaderName,
            t_Bool IsDefault,
            t_ID ItemWindowHeaderNum
            )
        {
            if (IsDefault.Value == (Byte)1) //如果当前记录如果设置为默认
            {
                t_Bool ExistResult = new t_Bool(0);
                // Null is passed as the material, so the DAL must resolve it from
                // ItemWindowHeaderID.
                mWPItemWindowHeader.WPItemWindowHeader_ExistDefault(args, ItemWindowHeaderID, null, ref ExistResult);
                if (ExistResult.Value == (Byte)1)
                {
                    throw new Exception("此物料已设置其他图库为默认！");
                }
            }
            mWPItemWindowHeader.WPItemWindowHeader_UpdateNameAndIsDefault(args, ItemWindowHeaderID, ItemWindowHeaderName, IsDefault, ItemWindowHeaderNum);
            // This read comes after the update and is used only to find the material whose version
            // is bumped.
            using (DataTable dt = (DataTable)mWPItemWindowHeader.WPItemWindowHeader_Get(args, ItemWindowHeaderID))
            {
                if (dt.Rows.Count > 0)
                {
                    t_BigID ItemNCodeID = new t_BigID(dt.Rows[0]["ItemNCodeID"]);
                    mBLLWPItemWindowSetting.WPItemWindowSetting_UpdateVersion(args, ItemNCodeID);
                }
            }
        }

        /// <summary>
        /// The caller sends the reference IDs as one comma-joined string.
        /// </summary>
        public void WPItemWindowHeader_ImportFromWindowHeader(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigDesc RefWindowHeaderIDStr)
        {
            string sRefWindowHeaderID = RefWindowHeaderIDStr.Value;
            // Only one trailing comma is stripped. For example, "12,34," becomes "12,34", but
            // "12,34,," becomes "12,34,".
            if (sRefWindowHeaderID.EndsWith(","))
            {
                sRefWindowHeaderID = sRefWindowHeaderID.Remove(sRefWindowHeaderID.Length - 1, 1);
            }
            // A blank list skips the import entirely.
            if (!string.IsNullOrWhiteSpace(sRefWindowHeaderID))
            {
                mWPItemWindowHeader.WPItemWindowHeader_ImportFromWindowHeader(args, ItemNCodeID, new t_BigDesc(sRefWindowHeaderID));
            }
            // The version is bumped even when nothing was imported.
            mBLLWPItemWindowSetting.WPItemWindowSetting_UpdateVersion(args, ItemNCodeID);
        }


        public void WPItemWindowHeader_ExportPic(DALExecuteArgs args, t_Table DTWindowPic, t_nText PicJson, out t_Bool ExportSuccess)
        {
            // Only the table is passed on to ExportWindowPic.
            ExportWindowPic(DTWindowPic, out ExportSuccess);
        }
        private void ExportWindowPic(t_Table DTWindowPic, out t_Bool ExportSuccess)
        {
            Boolean blnResult = false;
            ExportSuccess = new t_Bool(0);
            // An empty URL throws before any upload is tried.
            if (Factory.BLLSetting.WebServiceURL == "")
            {
                throw new Exception("请设置[WebLink.ini]文件的网上订单连接地址。");
            }
            ZENROVIO.WebService.WebInterFace_WP wsWindowPic = new ZENROVIO.WebService.WebInterFace_WP(Factory.BLLSetting.WebServiceURL);
            // Renames the caller's own table to "WindowPic" before it is sent.
            DTWindowPic.Value.TableName = "WindowPic";
            blnResult = wsWindowPic.UploadWindowPictures(DTWindowPic.Value);
            // Maps the service result to a flag: true gives 1 and false gives 0.
            ExportSuccess.Value = (Byte)(blnResult == true ? 1 : 0);
        }

    }
}
