using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWebOrder
{
    /// <summary>
    /// Item master queries used by the ordering pages.
    /// </summary>
    public interface IDALMMItemBase
    {
        /// <summary>
        /// 获取产品信息
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetAllItem(DALExecuteArgs args);

        /// <summary>
        /// 根据物料代码取物料资料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeID"></param>
        /// <returns></returns>
        DataTable GetItemBase(DALExecuteArgs args, t_BigID ItemNCodeID);
    }
}
