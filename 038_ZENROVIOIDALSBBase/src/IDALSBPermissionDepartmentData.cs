using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSBBase
{
    /// <summary>
    /// 数据层接口负责数据访问层生产数据的接口;
    /// </summary>
    public interface IDALSBPermissionDepartmentData
    {


        #region 部门数据权限

        /// <summary>
        /// 模块【权限管理	部门数据权限】新增或更新部门数据权限
        /// </summary>
        void InsertPermissionDepartment(DALExecuteArgs args, t_BigID UserID, t_Bool HasAllDepartmentRight, out t_BigID PermissionDepartmentID);

        /// <summary>
        /// 模块【权限管理	部门数据权限】更新部门数据权限
        /// </summary>
        void UpdatePermissionDepartment(DALExecuteArgs args, t_Bool HasAllDepartmentRight, t_BigID PermissionDepartmentID);


        /// <summary>
        /// 模块【权限管理	部门数据权限】清空部门数据权限
        /// </summary>
        void ClearPermissionDepartmentRight(DALExecuteArgs args, t_BigID PermissionDepartmentID);

        /// <summary>
        /// 模块【权限管理	部门数据权限】新增部门数据权限明细
        /// </summary>
        void InsertPermissionDepartmentRight(DALExecuteArgs args, t_BigID PermissionDepartmentID, t_BigID DepartmentNCodeID);

        /// <summary>
        /// 模块【权限管理	部门数据权限】删除部门数据权限明细
        /// </summary>
        void DeletePermissionDepartmentRight(DALExecuteArgs args, t_BigID PermissionDepartmentID, t_BigID DepartmentNCodeID);

        /// <summary>
        /// 模块【权限管理	部门数据权限】判断是否已存在部门数据权限
        /// </summary>
        void ExistsPermissionDepartment(DALExecuteArgs args, t_BigID UserID, out t_BigID PermissionDepartmentID);

        #endregion

        #region 【权限管理 部门数据权限】自动添加部门数据权限

        /// <summary>
        /// 模块【权限管理	部门数据权限】自动添加部门权限
        /// </summary>
        void InsertAutoAddDepartmentRight(DALExecuteArgs args, t_BigID UserID, t_Bool IsAutoAddDepartmentRight);


        #endregion

        #region 部门数据权限 查询

        /// <summary>
        /// 模块【权限管理	部门数据权限】根据权限批量查询部门数据权限明细
        /// </summary>
        DataTable GetSBPermissionDepartmentRight(DALExecuteArgs args, t_BigID PermissionCustomerID);

        /// <summary>
        /// 模块【权限管理	部门数据权限】根据UserID获取部门数据权限
        /// </summary>
        DataTable GetSBPermissionDepartmentByUserID(DALExecuteArgs args, t_BigID UserID);
        
        /// <summary>
        /// 模块【权限管理	部门数据权限】查询可供选择的部门
        /// </summary>
        DataTable GetDepartment(DALExecuteArgs args, t_BigID NCodeItemID);

        /// <summary>
        /// 模块【权限管理	部门数据权限】根据ID获取部门数据权限
        /// </summary>
        DataTable GetSBPermissionDepartmentByID(DALExecuteArgs args, t_BigID PermissionDepartmentID);

        /// <summary>
        /// 模块【权限管理	部门数据权限】根据ID获取部门数据权限明细
        /// </summary>
        DataTable GetSBPermissionDepartmentRight(DALExecuteArgs args, t_BigID PermissionDepartmentID, t_BigID DepartmentNCodeID);
        

        #endregion

    }
}
