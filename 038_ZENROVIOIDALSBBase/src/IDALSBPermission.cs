using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSBBase
{
    /// <summary>
    /// 数据层接口负责数据访问层生产数据的接口;
    /// </summary>
    public interface IDALSBPermission
    {
        #region 权限相关

        /// <summary>
        /// 【按钮权限】用于判断开发人员登录
        /// </summary>
        bool VerifyLoginUser(DALExecuteArgs args, t_nUser LoginName);

        /// <summary>
        /// 【按钮权限】用于判断开发人员登录组
        /// </summary>
        bool VerifyLoginGroup(DALExecuteArgs args, t_nUser LoginName);

        /// <summary>
        /// 【按钮权限】用于判断开发人员登录后是否可以不经权限检查，而直接操作
        /// </summary>
        bool VerifyIfNotCheck(DALExecuteArgs args, t_nDesc ButtonOperationCode);

        /// <summary>
        /// 【按钮权限】用于判断某用户权限（不针对开发人员）
        /// </summary>
        bool VerifyUserPermission(DALExecuteArgs args, t_nUser LoginName, t_Status OperationType, t_nDesc ButtonOperationCode);

        /// <summary>
        /// 【按钮权限】用于根据字段名取出功能（菜单）信息
        /// </summary>
        DataTable GetOperationInfo(DALExecuteArgs args, t_nDesc ButtonOperationCode);

        #endregion

        #region 【权限管理 权限设置】 菜单操作 （已停用）

        /// <summary>
        /// 【权限管理 权限设置】获取菜单 （已停用）
        /// </summary>
        DataTable GetMenu(DALExecuteArgs args);

        #endregion

        #region 【权限管理 权限设置】按钮操作 （已停用）

        /// <summary>
        /// 【权限管理 权限设置】查询权限 （已停用）
        /// </summary
        DataTable GetPermission(DALExecuteArgs args, t_ID UserID, t_ID UserGroupID, t_ID OperationType, t_ID SoftFlag);

        /// <summary>
        /// 【权限管理 权限设置】设置权限 （已停用）
        /// </summary
        void SetPermission(DALExecuteArgs args, t_nUser LoginName, t_ID UserGroupID , t_ID UserID, t_Desc ButtonOperationCode, t_Bool PermissionType, t_ID OperationBizObjID, t_ID OperationType );

        /// <summary>
        /// 模块【权限管理	权限设置】根据SPType获取SPType值 （已停用）
        /// </summary>
        DataTable DALSBPermission_GetSPType(DALExecuteArgs args, t_ID SPType);


        #endregion
    }
}
