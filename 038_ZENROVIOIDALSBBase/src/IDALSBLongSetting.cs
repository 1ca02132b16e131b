using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSBBase
{
    /// <summary>
    /// 数据层接口负责数据访问层生产数据的接口;
    /// </summary>
    public interface IDALSBLongSetting
    {

        /// <summary>
        /// 根据ID更新超长参数表一条数据
        /// </summary>
        /// <param name="LongSettingFieldName">主键</param>
        /// <param name="LongSettingFieldValue">内容</param>
        void Update(DALExecuteArgs args, t_nDesc LongSettingFieldName, t_nText LongSettingFieldValue);				


    }
}
