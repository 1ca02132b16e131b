using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSBBase
{
    /// <summary>
    /// 负责模块操作日志的数据访问接口
    /// </summary>
    public interface IDALSBSysLog
    {

        /// <summary>
        /// 根据主键清除操作日志
        /// </summary>
        void Clear(DALExecuteArgs args, t_BigID SysLogID);

        /// <summary>
        /// 插入操作日志
        /// </summary>
        void Insert(DALExecuteArgs args, t_BigID SessionID, t_Desc LogModule, t_Desc LogStatusName, t_nDesc LogDescription, t_nText LogMoreInfo, t_nDesc LogMoreInfoPlain);

        /// <summary>
        /// 模块【操作日志】插入操作日志
        /// </summary>
        void SBSysLog_Insert(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_Desc LogModule, t_Desc LogStatusName,
            t_nDesc LogDescription, t_nText LogMoreInfo, t_nDesc LogMoreInfoPlain);

    }
}
