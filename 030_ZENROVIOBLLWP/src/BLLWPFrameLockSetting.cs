/*
 * Provides insert, update and delete operations for frame lock settings at the business layer.
 * Each public method passes its arguments unchanged to a data-access object that the constructor
 * obtains once from DataOpeartion. OnGetSPTypeMethod maps an SPType code to the name of one of
 * these three methods. Any other code maps to an empty string.
 */
using System.Data.SqlClient;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public class BLLWPFrameLockSetting : BLLObjectBase
    {
        /// <summary>
        /// Data-access implementation shared by the three public methods. It is assigned only in
        /// the constructor, so every call on one instance goes through the same object.
        /// </summary>
        private IDALWPFrameLockSetting WPFrameLockSetting;
        public BLLWPFrameLockSetting()
        {
            // The factory result is cast to IDALWPFrameLockSetting. If it returns an object of
            // another type, construction fails with an InvalidCastException rather than failing
            // later on first use.
            WPFrameLockSetting = (IDALWPFrameLockSetting)DataOpeartion.CreateWPFrameLockSetting();
        }

        /// <summary>
        /// Returns the public method name for an SPType code. For example,
        /// SPType.WPFrameLockSetting_Update yields "BLLWPFrameLockSetting_Update". These strings
        /// must be kept identical to the method names below when either side is renamed.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strResultMethod = "";
            switch (iSPType)
            {
                case (int)SPType.WPFrameLockSetting_Insert: strResultMethod = "BLLWPFrameLockSetting_Insert"; break;
                case (int)SPType.WPFrameLockSetting_Update: strResultMethod = "BLLWPFrameLockSetting_Update"; break;
                case (int)SPType.WPFrameLockSetting_Delete: strResultMethod = "BLLWPFrameLockSetting_Delete"; break;

                // Codes that belong to other entities fall through here and produce an empty
                // string instead of an exception.
                default: strResultMethod = ""; break;
            }
            return strResultMethod;
        }

        #region BLLWPFrameLockSetting 公用方法
        /// <summary>
        /// 插入框木锁边设定的操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FrameLockSettingID"></param>
        /// <param name="FrameLockSettingName"></param>
        /// <param name="LockReallyWidth"></param>
        /// <param name="LockReallyHeight"></param>
        /// <param name="LockCoreX"></param>
        /// <param name="LockCoreY"></param>
        /// <param name="FrameLockImg"></param>
        /// <param name="FrameLockThumbImg"></param>
        public void BLLWPFrameLockSetting_Insert(DALExecuteArgs args
            , out t_BigID FrameLockSettingID, t_nDesc FrameLockSettingName, t_Qty LockReallyWidth
            , t_Qty LockReallyHeight, t_Qty LockCoreX, t_Qty LockCoreY, t_Image FrameLockImg, t_Image FrameLockThumbImg)
        {
            // The new key reaches the caller only through the out parameter, which the data-access
            // call assigns. No checks of size, position or images are made at this layer.
            WPFrameLockSetting.WPFrameLockSetting_Insert(args, out FrameLockSettingID, FrameLockSettingName, LockReallyWidth
                , LockReallyHeight, LockCoreX, LockCoreY, FrameLockImg, FrameLockThumbImg);
        }

        /// <summary>
        /// 修改框木锁边设定的操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FrameLockSettingID"></param>
        /// <param name="FrameLockSettingName"></param>
        /// <param name="LockReallyWidth"></param>
        /// <param name="LockReallyHeight"></param>
        /// <param name="LockCoreX"></param>
        /// <param name="LockCoreY"></param>
        /// <param name="FrameLockImg"></param>
        /// <param name="FrameLockThumbImg"></param>
        public void BLLWPFrameLockSetting_Update(DALExecuteArgs args
            , t_BigID FrameLockSettingID, t_nDesc FrameLockSettingName, t_Qty LockReallyWidth
            , t_Qty LockReallyHeight, t_Qty LockCoreX, t_Qty LockCoreY, t_Image FrameLockImg, t_Image FrameLockThumbImg)
        {
            // The ID selects the row, and all other values are sent in full. A caller changing one
            // field must still supply the current values of the rest.
            WPFrameLockSetting.WPFrameLockSetting_Update(args, FrameLockSettingID, FrameLockSettingName
                , LockReallyWidth, LockReallyHeight, LockCoreX, LockCoreY, FrameLockImg, FrameLockThumbImg);
        }

        /// <summary>
        /// 删除框木锁边设定的操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FrameLockSettingID"></param>
        public void BLLWPFrameLockSetting_Delete(DALExecuteArgs args
            , t_BigID FrameLockSettingID)
        {
            // Removes a single setting by its ID. It runs directly on args, with no transaction of
            // its own.
            WPFrameLockSetting.WPFrameLockSetting_Delete(args, FrameLockSettingID);
        }
        #endregion
    }
}
