using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSBBase
{
    /// <summary>
    /// 数据层接口负责数据访问层生产数据的接口;
    /// </summary>
    public interface IDALSBPermissionRegionData
    {
        #region 部门数据权限



        /// <summary>
        /// 模块【权限管理	部门数据权限】新增或更新部门数据权限
        /// </summary>
        void InsertPermissionRegion(DALExecuteArgs args, t_BigID UserID, t_Bool HasAllRegionRight, out t_BigID PermissionRegionID);

        /// <summary>
        /// 模块【权限管理	部门数据权限】更新部门数据权限
        /// </summary>
        void UpdatePermissionRegion(DALExecuteArgs args, t_Bool HasAllRegionRight, t_BigID PermissionRegionID);


        /// <summary>
        /// 模块【权限管理	部门数据权限】清空部门数据权限
        /// </summary>
        void ClearPermissionRegionRight(DALExecuteArgs args, t_BigID PermissionRegionID);

        /// <summary>
        /// 模块【权限管理	部门数据权限】新增部门数据权限明细
        /// </summary>
        void InsertPermissionRegionRight(DALExecuteArgs args, t_BigID PermissionRegionID, t_BigID RegionNCodeID);

        /// <summary>
        /// 模块【权限管理	部门数据权限】删除部门数据权限明细
        /// </summary>
        void DeletePermissionRegionRight(DALExecuteArgs args, t_BigID PermissionRegionID, t_BigID RegionNCodeID);

        /// <summary>
        /// 模块【权限管理	部门数据权限】判断是否已存在部门数据权限
        /// </summary>
        void ExistsPermissionRegion(DALExecuteArgs args, t_BigID UserID, out t_BigID PermissionRegionID);

        #endregion

        #region 【权限管理 部门数据权限】自动添加部门数据权限

        /// <summary>
        /// 模块【权限管理	部门数据权限】自动添加部门权限
        /// </summary>
        void InsertAutoAddRegionRight(DALExecuteArgs args, t_BigID UserID, t_Bool IsAutoAddRegionRight);


        #endregion

        #region 部门数据权限 查询

        /// <summary>
        /// 模块【权限管理	部门数据权限】根据权限批量查询部门数据权限明细
        /// </summary>
        DataTable GetSBPermissionRegionRight(DALExecuteArgs args, t_BigID PermissionCustomerID);

        /// <summary>
        /// 模块【权限管理	部门数据权限】根据UserID获取部门数据权限
        /// </summary>
        DataTable GetSBPermissionRegionByUserID(DALExecuteArgs args, t_BigID UserID);
        
        /// <summary>
        /// 模块【权限管理	部门数据权限】查询可供选择的部门
        /// </summary>
        DataTable GetRegion(DALExecuteArgs args, t_BigID NCodeItemID);

        /// <summary>
        /// 模块【权限管理	部门数据权限】根据ID获取部门数据权限
        /// </summary>
        DataTable GetSBPermissionRegionByID(DALExecuteArgs args, t_BigID PermissionRegionID);

        /// <summary>
        /// 模块【权限管理	部门数据权限】根据ID获取部门数据权限明细
        /// </summary>
        DataTable GetSBPermissionRegionRight(DALExecuteArgs args, t_BigID PermissionRegionID, t_BigID RegionNCodeID);
        

        #endregion

    }
}
