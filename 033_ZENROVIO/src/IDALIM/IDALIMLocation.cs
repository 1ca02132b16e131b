using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.IDALIM
{
    /// <summary>
    /// 货位接口
    /// </summary>
    public interface IDALIMLocation
    {
        #region 基础方法
        /// <summary>添加</summary>
        /// <param name="args">执行条件</param>
        /// <param name="NCodeItemID">(返回)货位ID</param>
        /// <param name="NCodeClassID">分类ID</param>
        /// <param name="NCode">编码</param>
        /// <param name="NCodeName">名称</param>
        /// <param name="Description">说明</param>
        /// <param name="WarehouseItemID">仓库ID,用于添加子信息</param>
        void DALIMLocation_Insert(DALExecuteArgs args, out t_BigID NCodeItemID
            , t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description
            , t_BigID WarehouseItemID);

        /// <summary>修改</summary>
        /// <param name="args">执行条件</param>
        /// <param name="NCodeItemID">ID</param>
        /// <param name="NCodeClassID">分类ID</param>
        /// <param name="NCode">编码</param>
        /// <param name="NCodeName">名称</param>
        /// <param name="Description">说明</param>
        void DALIMLocation_Update(DALExecuteArgs args, t_BigID NCodeItemID
            , t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description);

        /// <summary>删除</summary>
        /// <param name="args">执行条件</param>
        /// <param name="NCodeItemID">条件：主键</param>
        void DALIMLocation_Delete(DALExecuteArgs args, t_BigID NCodeItemID);

        /// <summary>验证是否能删除</summary>
        /// <param name="args">执行参数</param>
        /// <param name="NCodeItemID">货位ID</param>
        void DALIMLocation_VerifyBeforeDelete(DALExecuteArgs args, t_BigID NCodeItemID);
        #endregion
    }
}
