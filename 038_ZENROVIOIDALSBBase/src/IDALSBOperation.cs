using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSBBase
{
    /// <summary>
    /// 数据层接口负责数据访问层生产数据的接口;
    /// </summary>
    public interface IDALSBOperation
    {
        #region SBOperation

        /// <summary>
        /// 模块【权限管理	按钮操作】添加提交
        /// </summary>
        void Operation_AddSubmit(DALExecuteArgs args, out t_BigID OperationID, t_Desc OperationGroupCode, t_Status OperationType, t_nDesc OperationName, t_nDesc Description, t_nDesc ButtonOperationCode, t_Bool Forbidden2MT, t_Bool Forbidden2RENVATOR, t_Bool Forbidden2SOLRELIA);

        /// <summary>
        /// 模块【权限管理	按钮操作】修改提交
        /// </summary>
        void Operation_EditSubmit(DALExecuteArgs args, t_ID OperationID, t_Desc OperationGroupCode, t_Status OperationType, t_nDesc OperationName, t_nDesc Description, t_nDesc ButtonOperationCode, t_Bool Forbidden2MT, t_Bool Forbidden2RENVATOR, t_Bool Forbidden2SOLRELIA);
        
        /// <summary>
        /// 模块【权限管理	按钮操作】删除
        /// </summary
        void Operation_Delete(DALExecuteArgs args, t_ID OperationID);

        #endregion

    }
}
