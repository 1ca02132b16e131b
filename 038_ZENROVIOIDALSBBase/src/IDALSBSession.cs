using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSBBase
{
    /// <summary>
    /// 数据层接口负责数据访问层生产数据的接口;
    /// </summary>
    public interface IDALSBSession
    {

        /// <summary>
        /// 删除SBSession
        /// </summary>
        /// <param name="SessionID">会话表编号</param>
        /// <param name="SessionIDActive">真实操作的会话</param>
        void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID SessionIDActive);

    }
}
