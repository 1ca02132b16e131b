/*
 * Declares reading and saving of one system setting by key; Get hands the value back through an
 * out parameter instead of a return value.
 */
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSBBase
{
    public interface IDALSBSystemValue
    {

        /// <summary>
        /// 得到SBSystemValue
        /// </summary>
        void Get(DALExecuteArgs args, t_Desc SBSystemKey, out t_nDesc ConfigValue);

        /// <summary>
        /// 模块【系统设置】保存单个配置
        /// </summary
        void Save(DALExecuteArgs args, t_Desc SBSystemKey, t_nDesc SBSystemValue);


    }
}
