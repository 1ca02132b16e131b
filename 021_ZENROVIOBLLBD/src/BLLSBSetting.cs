/*
 * Business-layer wrapper for a column setting record: the constructor registers the instance with
 * FactoryObjectCacheBD and obtains the data-access object, one operation code maps to the name
 * Update, and Update passes its arguments unchanged to that object.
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
    /// 【列设置】【BLL】
    /// --系统自动生成类
    /// --创建时间：2017-08-08 12:29:41
    /// </summary>
    public class BLLSBSetting : ZENROVIO.BLLCommon.BLLObjectBase
    {
        /// <summary>
        /// Data-access object that all calls go through; assigned once, in the constructor.
        /// </summary>
        public IDALSBSetting mSBSetting;

        public BLLSBSetting()
        {
            FactoryObjectCacheBD.RegisterObjectCache(this);
            mSBSetting = (DataOpeartion.CreateSBSetting() as IDALSBSetting);
        }

        #region 重写基类方法

        /// <summary>
        /// Maps operation code 1009700 to the method name Update; any other code returns an empty
        /// string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sMethod = "";
            switch (iSPType)
            {
                case 1009700:
                    sMethod = "Update";
                    break;
            }
            return sMethod;
        }

        #endregion

        #region 自定义方法
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="args">数据库辅助参数</param>
        /// <param name="SettingFieldValue">作用状态</param>
        public void Update(DALExecuteArgs args
            , t_Status SettingFieldValue, t_nText SettingFieldName)
        {
            mSBSetting.Update(args,  SettingFieldValue, SettingFieldName);
        }
        #endregion

    

    }
}
