using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSBBase
{
    /// <summary>
    /// 数据层接口负责数据访问层生产数据的接口;
    /// </summary>
    public interface IDALSBPermissionEmployeeData
    {


        #region 业务员数据权限

        /// <summary>
        /// 模块【权限管理	业务员数据权限】新增或更新业务员数据权限
        /// </summary>
        void InsertPermissionEmployee(DALExecuteArgs args, t_BigID UserID, t_Bool HasAllEmployeeRight, out t_BigID PermissionEmployeeID);

        /// <summary>
        /// 模块【权限管理	业务员数据权限】更新业务员数据权限
        /// </summary>
        void UpdatePermissionEmployee(DALExecuteArgs args, t_Bool HasAllEmployeeRight, t_BigID PermissionEmployeeID);

        /// <summary>
        /// 模块【权限管理	业务员数据权限】清空业务员数据权限
        /// </summary>
        void ClearPermissionEmployeeRight(DALExecuteArgs args, t_BigID PermissionEmployeeID);

        /// <summary>
        /// 模块【权限管理	业务员数据权限】新增业务员数据权限明细
        /// </summary>
        void InsertPermissionEmployeeRight(DALExecuteArgs args, t_BigID PermissionEmployeeID, t_BigID EmployeeNCodeID);

        /// <summary>
        /// 模块【权限管理	业务员数据权限】删除业务员数据权限明细
        /// </summary>
        void DeletePermissionEmployeeRight(DALExecuteArgs args, t_BigID PermissionEmployeeID, t_BigID EmployeeNCodeID);

        /// <summary>
        /// 模块【权限管理	业务员数据权限】判断是否已存在业务员数据权限
        /// </summary>
        void ExistsPermissionEmployee(DALExecuteArgs args, t_BigID UserID, out t_BigID PermissionEmployeeID);

        #endregion

        #region 【权限管理 业务员数据权限】自动添加业务员数据权限

        /// <summary>
        /// 模块【权限管理	业务员数据权限】自动添加业务员权限
        /// </summary>
        void InsertAutoAddEmployeeRight(DALExecuteArgs args, t_BigID UserID, t_Bool IsAutoAddEmployeeRight);


        #endregion

        #region 业务员数据权限 查询

        /// <summary>
        /// 模块【权限管理	业务员数据权限】根据权限批量查询业务员数据权限明细
        /// </summary>
        DataTable GetSBPermissionEmployeeRight(DALExecuteArgs args, t_BigID PermissionEmployeeID);

        /// <summary>
        /// 模块【权限管理	业务员数据权限】根据UserID获取业务员数据权限
        /// </summary>
        DataTable GetSBPermissionEmployeeByUserID(DALExecuteArgs args, t_BigID UserID);
        

        /// <summary>
        /// 模块【权限管理	部门业务员数据权限】查询可供选择的业务员
        /// </summary>
        DataTable GetEmployee(DALExecuteArgs args, t_BigID NCodeItemID);

        /// <summary>
        /// 模块【权限管理	部门业务员数据权限】根据ID获取业务员数据权限
        /// </summary>
        DataTable GetSBPermissionEmployeeByID(DALExecuteArgs args, t_BigID PermissionEmployeeID);

        /// <summary>
        /// 模块【权限管理	部门业务员数据权限】根据ID获取业务员数据权限
        /// </summary>
        DataTable GetSBPermissionEmployeeRight(DALExecuteArgs args, t_BigID PermissionEmployeeID, t_BigID EmployeeNCodeID);


        /// <summary>
        /// 模块【权限管理	业务员数据权限】验证是否存在自动添加业务员权限
        /// </summary>
        bool VerifyAutoAddEmployeeRight(DALExecuteArgs args, t_ID UserID, out t_BigID PermissionEmployeeID);

        #endregion

    }
}
