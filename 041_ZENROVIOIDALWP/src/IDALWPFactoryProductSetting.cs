/*
 * Declares the data-access contract for named product settings. Text values and images are written
 * separately, keyed by setting name, and settings are read back through a Get that takes no
 * filter.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

// 接口
namespace ZENROVIO.IDALWP
{
    #region 交互接口

    public interface IDALWPFactoryProductSetting
    {
        #region WPFactoryProductSetting
        void WPFactoryProductSetting_Update(DALExecuteArgs args,
                                    t_nDesc ProductSettingName,
                                    t_nDesc ProductSettingValue
                                    );

        /// <summary>
        /// Takes only DALExecuteArgs, so picking out one setting happens in the caller.
        /// </summary>
        DataTable WPFactoryProductSetting_Get(DALExecuteArgs args);

        void WPFactoryProductSettingImage_Update(DALExecuteArgs args,
                                    t_nDesc ProductSettingName,
                                    t_Image ProductSettingImage
                                    );
        #endregion
    }
    #endregion
}
