/*
 * Business-layer wrapper for SMS template settings. The constructor registers the instance with
 * FactoryObjectCacheBD and creates the data-access object. Insert, Update and Delete pass their
 * arguments unchanged to it, and codes 1009804 to 1009806 map to those three method names in that
 * order.
 */
using System .Collections .Generic;
using System .Linq;
using System .Text;
using System .Threading .Tasks;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALProfile;
using CYSAREX .DWPUB .BLL;

namespace CYSAREX .DW .BLLBD
{
    /// <summary>
    /// 【短信设置】【BLL】
    /// --系统自动生成类
    /// --创建时间：2017-08-19 11:05:47
    /// </summary>
    public class BLLSMSSetting : ZENROVIO.BLLCommon.BLLObjectBase
    {
        /// <summary>
        /// Data-access object that all three operations delegate to; assigned once, in the
        /// constructor.
        /// </summary>
        public IDALSMSSetting mSMSSetting;

        public BLLSMSSetting()
        {
            FactoryObjectCacheBD.RegisterObjectCache(this);
            mSMSSetting = (DataOpeartion.CreateSMSSetting() as IDALSMSSetting);
        }

        #region 重写基类方法

        /// <summary>
        /// Any code outside 1009804 to 1009806 yields an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sMethod = "";
            switch (iSPType)
            {
                case 1009804:
                    sMethod = "Insert";
                    break;
                case 1009805:
                    sMethod = "Update";
                    break;
                case 1009806:
                    sMethod = "Delete";
                    break;
            }
            return sMethod;
        }

        #endregion

        #region 自定义方法

        /// <summary>
        /// 设置短信模板
        /// </summary>
        /// <param name="args">数据库辅助参数</param>
        /// <param name="SMSSettingID">找回编号</param>
        public void Insert(DALExecuteArgs args
            , out t_BigID SMSSettingID
            , t_Status OrderType, t_nDesc SMSTempletName, t_nDesc SMSStart, t_nDesc SMSEnd, t_Bool SMSAuto, t_nText SMSFormulaText, t_nText SMSFormulaField)
        {
            // This value is replaced: the data-access Insert takes SMSSettingID as an out
            // parameter, so the value the caller receives is the one it assigns.
            SMSSettingID = new t_BigID();
            mSMSSetting.Insert(args, out SMSSettingID
                , OrderType, SMSTempletName, SMSStart, SMSEnd, SMSAuto, SMSFormulaText, SMSFormulaField);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="args">数据库辅助参数</param>
        /// <param name="SMSSettingID">找回编号</param>
        public void Update(DALExecuteArgs args
            , t_BigID SMSSettingID, t_Status OrderType, t_nDesc SMSTempletName, t_nDesc SMSStart, t_nDesc SMSEnd, t_Bool SMSAuto, t_nText SMSFormulaText, t_nText SMSFormulaField)
        {
            // No checks are made here; the ID and every field go straight to the data-access
            // layer.
            mSMSSetting.Update(args, SMSSettingID
                , OrderType, SMSTempletName, SMSStart, SMSEnd, SMSAuto, SMSFormulaText, SMSFormulaField);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="args">数据库辅助参数</param>
        /// <param name="SMSSettingID">找回编号</param>
        public void Delete(DALExecuteArgs args
            , t_BigID SMSSettingID)
        {
            // Deletes by ID only, passing args through unchanged.
            mSMSSetting.Delete(args, SMSSettingID);
        }
        #endregion

    
    }
}
