using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// 包皮参数定义配置数据库接口
    /// </summary>
    public interface IDALWPProgramCodeType
    {
        /// <summary>
        /// 更新
        /// </summary>
        void Update(DALExecuteArgs args, t_Desc FieldName, t_Bool IsRefSNCustomer);

        /// <summary>
        /// 获取
        /// </summary>
        DataTable IDALWPProgramCodeType_Get(DALExecuteArgs args);
    }
}
