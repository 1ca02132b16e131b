using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSBBase
{
    /// <summary>
    /// 数据层接口负责数据访问层生产数据的接口;
    /// </summary>
    public interface IDALSBUser
    {

        /// <summary>
        /// 模块【登录框】模糊查询用户，用以提示用户登录
        /// </summary>
        DataTable GetUserFew(DALExecuteArgs args, t_nUser LoginName);

        /// <summary>
        /// 得到模块【登录】根据用户名称查询用户资料
        /// </summary>
        DataTable GetSBUserByLoginName(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName);

        /// <summary>
        /// 模块【用户设置】查询出用户资料
        /// </summary>
        DataTable GetSBUserByUserID(DALExecuteArgs args, t_BigID SessionID, t_ID UserID);



        #region 模块【权限管理	用户设置】

        /// <summary>
        /// 模块【用户设置】插入用户资料
        /// </summary>
        void Insert(DALExecuteArgs args, t_BigID SessionID, out t_ID UserID, t_nUser LoginNameCurr, t_Desc UserPassword, t_Bool IsForbidLogin, t_nDesc Description, t_BigID EmployeeNCodeID, t_ID ParentUserID, t_Bool HaveUserManagePermission, t_Bool BrowseOtherUserPermission, t_Bool PermitSysDefaultCriteria, t_Bool PermitUpdateRpt, t_Bool PermitGridExport, t_Bool PermitRptExport);

        /// <summary>
        /// 模块【用户设置】更新用户资料
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID, t_ID UserID, t_nUser LoginNameCurr, t_Desc UserPassword, t_Bool IsForbidLogin, t_nDesc Description, t_BigID EmployeeNCodeID, t_ID ParentUserID, t_Bool HaveUserManagePermission, t_Bool BrowseOtherUserPermission, t_Bool PermitSysDefaultCriteria, t_Bool PermitUpdateRpt, t_Bool PermitGridExport, t_Bool PermitRptExport);
        
        /// <summary>
        /// 模块【用户设置】删除用户资料
        /// </summary>
        void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID, t_ID UserID);

        /// <summary>
        /// 模块【权限管理	用户设置】插入用户用户组关系
        /// </summary>
        void InsertSBUserRelation(DALExecuteArgs args, t_ID UserID, t_ID UserGroupID);

        /// <summary>
        /// 模块【权限管理	用户设置】删除用户用户组关系
        /// </summary>
        void DeleteSBUserRelation(DALExecuteArgs args, t_ID UserID);

        /// <summary>
        /// 模块【权限管理	用户设置】删除用户用户组关系
        /// </summary>
        void DeleteSBUserRelation4Group(DALExecuteArgs args, t_ID UserGroupID);

        /// <summary>
        /// 模块【权限管理	用户组设置】取消用户与组关系
        /// </summary>
        void DeleteSBUserRelation(DALExecuteArgs args, t_ID UserID, t_nText UserGroupIDStr);

        /// <summary>
        /// 模块【权限管理	用户设置】取消用户与组关系
        /// </summary>
        void DeleteSBUserRelation(DALExecuteArgs args, t_nText UserIDStr, t_ID UserGroupID);

        /// <summary>
        /// 模块【权限管理	用户设置】用户组设置管理员组
        /// </summary>
        DataTable GetSBUserGroup4IsAdminGroup(DALExecuteArgs args);

        /// <summary>
        /// 根据用户名称查询SBSession表
        /// </summary>
        DataTable GetSBSession(DALExecuteArgs args, t_nUser LoginName);

        /// <summary>
        /// 修改密码
        /// </summary>
        void ChangePassword(DALExecuteArgs args, t_BigID SessionID, t_ID UserID, t_Desc UserPassword);

        /// <summary>
        /// 判断当前用户是否具有查看和修改其它用户权限
        /// </summary>
        bool IsAdminGroup(DALExecuteArgs args, t_BigID SessionID, t_ID LoginUserID);

        /// <summary>
        /// 模块【权限管理	用户设置】根据用户ID查询出用户组
        /// </summary>
        DataTable GetSBUserRelation(DALExecuteArgs args, t_BigID SessionID, t_ID UserID);

        /// <summary>
        /// 模块【权限管理	用户设置】根据用户组ID查询出用户
        /// </summary>
        DataTable GetSBUserRelation4Group(DALExecuteArgs args, t_BigID SessionID, t_ID UserGroupID);

        /// <summary>
        /// 模块【权限管理	用户设置】根据UserID查找该关系
        /// </summary>
        DataTable GetSBUserRelation(DALExecuteArgs args, t_BigID SessionID, t_ID UserID, t_ID UserGroupID);


        #region 权限表操作  旧（已停用）

        /// <summary>
        /// 模块【权限管理	用户设置】删除老的按钮权限记录 （已停用）
        /// </summary>
        void DeleteSBPermission(DALExecuteArgs args, t_ID UserID);
        #endregion

        #region 根据用户名检索用户基本信息

        /// <summary>
        /// 模块【权限管理	用户设置】查询出用户
        /// </summary>
        DataTable GetUserByName(DALExecuteArgs args, t_nUser LoginName);

        #endregion

        #endregion

    }
}
