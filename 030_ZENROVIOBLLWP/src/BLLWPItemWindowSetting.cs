/*
 * Business-layer logic for per-item window settings, handing storage to a data-access object
 * obtained from the DAL factory. Saving an item's flags is followed at once by stamping that item
 * with a fresh time-based version number, so one call does both steps. When the cache switch is
 * on, the constructor attaches a cache context, and an override maps stored-procedure type codes
 * to method names.
 */
using System;
using ZENROVIO.DBWork;
using ZENROVIO.Base;
using ZENROVIO.DALProfile;
using System.Data.SqlClient;

using ZENROVIO.BLLCommon;
using ZENROVIO.IDALWP;
using ZENROVIO.IBLLWP;

using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

using ZENROVIO.DALFactoryWP;

namespace ZENROVIO.BLLWP
{
    public class BLLWPItemWindowSetting : BLLObjectBase, IBLLWPItemWindowSetting
    {
        public IDALWPItemWindowSetting mWPItemWindowSetting;
        public BLLWPItemWindowSetting()
        {
            // The cache context is assigned here only when this switch is true.
            if (cL.TSSWPItemWindowSettingCache)
            {
                this.mCacheContext = BLLContextCache.Instance(this);//initBaseCache初始化基类的变量mCacheContext
            }

            mWPItemWindowSetting = (IDALWPItemWindowSetting)DataOpeartion.CreateWPItemWindowSetting();
        }

        #region IBLLWPItemWindowSetting 成员

        /// <summary>
        /// Only the save and version-update codes map to a name; any other code returns an empty
        /// string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strMethod = "";
            switch (iSPType)
            {
                case (int)SPType.WPItemWindowSetting_Save:
                    strMethod = "WPItemWindowSetting_Save";
                    break;
                case (int)SPType.WPItemWindowSetting_UpdateVersion:
                    strMethod = "WPItemWindowSetting_UpdateVersion";
                    break;
                default:
                    break;
            }
            return strMethod;
        }


        public void WPItemWindowSetting_Save(DALExecuteArgs args, t_BigID ItemNCodeID, t_Bool IsUsed, t_Bool IsForbiddenDrawNew, t_Bool IsForbiddenCommon)
        {
            mWPItemWindowSetting.WPItemWindowSetting_Save(args, ItemNCodeID, IsUsed, IsForbiddenDrawNew, IsForbiddenCommon);
            // The same args are passed to both calls, and the version is written after the flags,
            // so every save leaves the item with a newer version stamp.
            WPItemWindowSetting_UpdateVersion(args, ItemNCodeID);
        }

        /// <summary>
        /// 更新窗帘窗纱测量指导参数版本号
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeID"></param>
        public void WPItemWindowSetting_UpdateVersion(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            // The version comes from the local clock, so later calls produce larger numbers.
            DateTime tempTime = DateTime.Now;
            // Millisecond is appended zero padded to three digits, so the number has 15 digits. For
            // example, 05 Mar 2024 14:07:09.045 gives "240305140709" + "045" = 240305140709045,
            // which fits in a long.
            string strVersion = tempTime.ToString("yyMMddHHmmss") + tempTime.Millisecond.ToString("D3");
            t_BigID Version = new t_BigID(new Nullable<long>(Convert.ToInt64(strVersion)));//由于sp long参数限制用Convert.ToInt64转换，未用long.Parse

            mWPItemWindowSetting.UpdateWPItemWindowSettingVersion(args, ItemNCodeID, Version);
        }
        #endregion
    }
}
