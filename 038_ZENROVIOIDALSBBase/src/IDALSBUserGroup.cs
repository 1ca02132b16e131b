using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSBBase
{
    /// <summary>
    /// 数据层接口负责数据访问层生产数据的接口;
    /// </summary>
    public interface IDALSBUserGroup
    {

        #region 模块【权限管理	用户组设置】

        /// <summary>
        /// 模块【用户组设置】用户组插入操作
        /// </summary>
        void Insert(DALExecuteArgs args, t_BigID SessionID, out t_ID UserGroupID, t_nDesc UserGroup, t_Bool IsAdminGroup, t_nDesc Description);

        /// <summary>
        /// 模块【用户组设置】用户组修改操作
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID SessionID, t_ID UserGroupID, t_nDesc UserGroup, t_Bool IsAdminGroup, t_nDesc Description);
        
        /// <summary>
        /// 模块【权限管理	用户组设置】查询出用户
        /// </summary>
        DataTable GetSBUserGroup(DALExecuteArgs args, t_BigID SessionID, t_ID UserGroupID);

        /// <summary>
        /// 模块【权限管理	用户组设置】查询出用户
        /// </summary>
        DataTable GetSBUserGroup(DALExecuteArgs args, t_BigID SessionID, t_nDesc UserGroup);

        /// <summary>
        /// 模块【权限管理	用户设置】验证某用户是否是管理员
        /// </summary>
        bool IsAdminGroup(DALExecuteArgs args, t_ID UserGroupID);

        /// <summary>
        /// 模块【用户组设置】用户组删除操作
        /// </summary>
        void Delete(DALExecuteArgs args, t_BigID SessionID, t_ID UserGroupID);

        #endregion

    }
}
