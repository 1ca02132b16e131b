using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSBBase
{
    /// <summary>
    /// 数据层接口负责数据访问层生产数据的接口;
    /// </summary>
    public interface IDALSBOperationGroup
    {
        #region SBOperationGroup

        /// <summary>
        /// 模块【权限管理	按钮组】添加提交
        /// </summary>
        void OperationGroup_AddSubmit(DALExecuteArgs args, t_Desc OperationGroupCode, t_nDesc OperationGroup, t_Desc ParentOperationGroupCode, t_nDesc Description, t_Bool Forbidden2MT, t_Bool Forbidden2RENVATOR, t_Bool Forbidden2SOLRELIA);

        /// <summary>
        /// 模块【权限管理	按钮组】是否存在，用于唯一性校验
        /// </summary>
        bool OperationGroup_Select(DALExecuteArgs args, t_Desc OperationGroupCode);

        /// <summary>
        /// 模块【权限管理	按钮组】修改功能2，是否禁用
        /// </summary>
        void SBOperationGroup_EditForbidden(DALExecuteArgs args, t_Desc OperationGroupCodeAll, t_Bool Forbidden2MT, t_Bool Forbidden2RENVATOR, t_Bool Forbidden2SOLRELIA);

        /// <summary>
        /// 模块【权限管理	按钮操作】修改功能3，连名字2起修改
        /// </summary
        void SBOperationGroup_EditDescription(DALExecuteArgs args, t_Desc OperationGroupCode, t_nDesc Description);

        /// <summary>
        /// 模块【权限管理	按钮操作】修改功能4，连名字1起修改
        /// </summary
        void SBOperationGroup_EditOperationGroup(DALExecuteArgs args, t_Desc OperationGroupCode, t_nDesc OperationGroup);


        /// <summary>
        /// 模块【权限管理	按钮操作】删除
        /// </summary
        void SBOperationGroup_Delete(DALExecuteArgs args, t_Desc OperationGroupCodeAll);
        #endregion

    }
}
