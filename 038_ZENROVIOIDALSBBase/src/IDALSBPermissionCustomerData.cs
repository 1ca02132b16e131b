using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSBBase
{
    /// <summary>
    /// 数据层接口负责数据访问层生产数据的接口;
    /// </summary>
    public interface IDALSBPermissionCustomerData
    {

        #region 客户数据权限


        /// <summary>
        /// 模块【权限管理	客户数据权限】得到说明信息用的客户数据表
        /// </summary>
        DataTable GetUnPermissionCustomer(DALExecuteArgs args, t_BigID UserID, t_BigID RegionNCodeID, t_BigID CustomerNCodeID, t_BigID MakeBillEmpNCodeID, t_Bool DisplayUnPermission);
        
        /// <summary>
        /// 模块【权限管理	客户数据权限】判断是否已存在客户数据权限
        /// </summary>
        void ExistsPermissionCustomer(DALExecuteArgs args, t_BigID UserID, out t_BigID PermissionCustomerID);

        /// <summary>
        /// 模块【权限管理	客户数据权限】新增客户数据权限
        /// </summary>
        void InsertPermissionCustomer(DALExecuteArgs args, t_BigID UserID, t_Bool HasAllCustomerRight, out t_BigID PermissionCustomerID);

        /// <summary>
        /// 模块【权限管理	客户数据权限】更新客户数据权限
        /// </summary>
        void UpdatePermissionCustomer(DALExecuteArgs args, t_Bool HasAllCustomerRight, t_BigID PermissionCustomerID);


        /// <summary>
        /// 模块【权限管理	客户数据权限】清空客户数据权限
        /// </summary>
        void ClearPermissionCustomerRight(DALExecuteArgs args, t_BigID PermissionCustomerID);

        /// <summary>
        /// 模块【权限管理	客户数据权限】新增客户数据权限明细
        /// </summary>
        void InsertPermissionCustomerRight(DALExecuteArgs args, t_BigID PermissionCustomerID, t_nDesc CustomerNCodeIDStr);

        /// <summary>
        /// 模块【权限管理	客户数据权限】删除客户数据权限明细
        /// </summary>
        void DeletePermissionCustomerRight(DALExecuteArgs args, t_BigID PermissionCustomerID, t_nDesc CustomerNCodeIDStr);

        /// <summary>
        /// 模块【权限管理	客户数据权限】根据客户记录表获取已选用户
        /// </summary>
        DataTable GetUserInfoByCustomerID(DALExecuteArgs args, t_nDesc CustomerNCodeIDStr);


        /// <summary>
        /// 模块【权限管理	客户数据权限】根据ID获取客户数据权限
        /// </summary>
        DataTable GetSBPermissionCustomerByID(DALExecuteArgs args, t_BigID UserID);

        /// <summary>
        /// 模块【权限管理	客户数据权限】根据ID获取客户数据权限明细
        /// </summary>
        DataTable GetSBPermissionCustomerRight(DALExecuteArgs args, t_BigID PermissionCustomerID, t_BigID CustomerNCodeID);

        /// <summary>
        /// 模块【权限管理	客户数据权限】根据权限批量查询客户数据权限明细
        /// </summary>
        DataTable GetSBPermissionCustomerRight(DALExecuteArgs args, t_BigID PermissionCustomerID);


        /// <summary>
        /// 模块【权限管理	客户数据权限】根据UserID获取客户数据权限
        /// </summary>
        DataTable GetSBPermissionCustomerByUserID(DALExecuteArgs args, t_BigID UserID);
        

        #endregion

        #region 【权限管理 客户数据权限】自动添加客户数据权限

        /// <summary>
        /// 模块【权限管理	客户数据权限】自动添加客户权限
        /// </summary>
        void InsertAutoAddCustomerRight(DALExecuteArgs args, t_BigID UserID, t_Bool IsAutoAddCustomerRight);

        #endregion

        #region 权限名表操作 旧 （已停用）

        /// <summary>
        /// 模块【权限管理	权限设置】添加权限提交（已停用）
        /// </summary>
        void UpdatePermission(DALExecuteArgs args, t_ID UserID, t_ID UserGroupID, t_Status PermissionObjectType, t_Bool PermissionWholeRight, t_Bool BaseRightDataQuery, t_Bool BaseRightDataOperate, t_Bool BaseRightDataDelete, t_Bool BillRightDataQuery, t_Bool BillRightDataOperate, t_Bool BillRightDataDelete, t_BigID PermissionObjectDataID, t_Bool IsRightByParent, t_Bool IsTopRegionNCode);

        /// <summary>
        /// 模块【权限管理	权限设置】批量权限删除（已停用）
        /// </summary>
        void Delete(DALExecuteArgs args, t_ID UserID, t_ID UserGroupID, t_Status ObjectType, t_Status PermissionObjectType, t_BigID PermissionObjectDataID);

        #endregion

        #region 用户组表操作（已停用）

        /// <summary>
        /// 模块【权限管理	权限设置】根据查询出某用户所在的组（已停用）
        /// </summary>
        DataTable GetGroupByUserID(DALExecuteArgs args, t_ID UserID);

        #endregion

        #region 用户权限表操作（已停用）

        /// <summary>
        /// 模块【权限管理	权限设置】验证某用户是否是管理员（已停用）
        /// </summary>
        bool VermissionUserIsAdmin(DALExecuteArgs args, t_ID UserID);

        /// <summary>
        /// 模块【权限管理	权限设置】查询有权限的子分类（已停用）
        /// </summary>
        DataTable GetChildNCodePerm(DALExecuteArgs args, t_BigID ParentNCodeItemID, t_ID NCodeClassID, t_ID ObjectID, t_Status ObjectType);

        /// <summary>
        /// 模块【权限管理	权限设置】查询属性记录（已停用）
        /// </summary>
        DataTable GetNCode(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_ID ObjectID, t_Status ObjectType);

        /// <summary>
        /// 模块【权限管理	权限设置】查询有权限的客户（已停用）
        /// </summary>
        DataTable GetCustomerByRegion(DALExecuteArgs args, t_BigID RegionNCodeID);

        /// <summary>
        /// 模块【权限管理	权限设置】查询有权限的客户（已停用）
        /// </summary>
        DataTable GetCustomerByRegionPerm(DALExecuteArgs args, t_BigID RegionNCodeID, t_ID ObjectID, t_Status ObjectType);
        

        /// <summary>
        /// 模块【权限管理	权限设置】查询有权限的客户（已停用）
        /// </summary>
        DataTable GetCustomer(DALExecuteArgs args, t_BigID NCodeItemID);

        #region 组权限表操作（已停用）

        /// <summary>
        /// 模块【权限管理	权限设置】根据组查询出该组的用户（已停用）
        /// </summary>
        DataTable GetUserByGroupID(DALExecuteArgs args, t_ID UserGroupID);

        /// <summary>
        /// 模块【权限管理	权限设置】查询可供选择的部门（已停用）
        /// </summary>
        DataTable GetRegion(DALExecuteArgs args, t_BigID NCodeItemID);

        #endregion

        /// <summary>
        /// 模块【权限管理	权限设置】验证某用户组是否是管理员（已停用）
        /// </summary>
        bool VermissionGroupIsAdmin(DALExecuteArgs args, t_ID UserGroupID);

        /// <summary>
        /// 模块【权限管理	权限设置】组权限表 数据临时表（已停用）
        /// </summary>
        DataTable GetGroupPermission(DALExecuteArgs args, t_Table DTGroupPerm);

        #endregion




        #region 模块【权限管理	用户设置】


        /// <summary>
        /// 模块【权限管理	用户设置】查询出单个用户权限配置
        /// </summary>
        DataTable GetSBPermissionUserConfig(DALExecuteArgs args, t_ID UserID);

        /// <summary>
        /// 模块【权限管理	用户权限】更新单个用户权限配置
        /// </summary>
        void UpdateSBPermissionUserConfig(DALExecuteArgs args, t_ID UserID, t_Bool IsNotRightByGroup);

        /// <summary>
        /// 模块【应用程序功能权限】验证是否因为没有角色而获得全部客户数据的浏览权限
        /// </summary>
        bool VerifyAppCustomerDataPermission(DALExecuteArgs args);

        /// <summary>
        /// 模块【权限管理	客户数据权限】验证是否存在用户客户数据权限设置
        /// </summary>
        bool VerifyAutoAddCustomerRight(DALExecuteArgs args, t_ID UserID, out t_BigID PermissionCustomerID);

        #endregion

    }
}
