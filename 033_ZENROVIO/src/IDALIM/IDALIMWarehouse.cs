using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.IDALIM
{
    /// <summary>
    /// Data access for warehouse master records. WarehouseItemType tells a warehouse from a place,
    /// workshop, station or subcontractor, while WarehouseType is the kind of stock held. Deletion
    /// is split into a verification call and a delete call, and system-default warehouses can be
    /// checked for separately.
    /// </summary>
    public interface IDALIMWarehouse
    {

        #region 基础方法
        /// <summary>添加</summary>
        /// <param name="args">执行条件</param>
        /// <param name="NCodeItemID">(返回)仓库ID</param>
        /// <param name="NCodeClassID">分类ID</param>
        /// <param name="NCode">编码</param>
        /// <param name="NCodeName">名称</param>
        /// <param name="WarehouseItemType">仓库类型:0-仓库,1-处所，2-车间，3-工位，6-委外商</param>
        /// <param name="WarehouseType">仓库种类:0-成品仓，1-材料仓，2-实验用品，3-固定资产，4-五金，5-废品仓</param>
        /// <param name="Description">说明</param>
        void DALIMWarehouse_Insert(DALExecuteArgs args, out t_BigID NCodeItemID
            , t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_Status WarehouseItemType, t_Status WarehouseType, t_nDesc Description);

        /// <summary>修改默认货位</summary>
        /// <param name="args">执行条件</param>
        /// <param name="NCodeItemID">ID</param>
        /// <param name="DefaultLocationNCodeID">默认货位ID</param>
        void DALIMWarehouse_UpdateDefaultLocation(DALExecuteArgs args, t_BigID NCodeItemID, t_BigID DefaultLocationNCodeID);

        /// <summary>修改</summary>
        /// <param name="args">执行条件</param>
        /// <param name="NCodeItemID">ID</param>
        /// <param name="NCodeClassID">分类ID</param>
        /// <param name="NCode">编码</param>
        /// <param name="NCodeName">名称</param>
        /// <param name="DefaultLocationNCodeID">默认货位ID</param>
        /// <param name="WarehouseType">仓库种类:0-成品仓，1-材料仓，2-实验用品，3-固定资产，4-五金，5-废品仓</param>
        /// <param name="Description">说明</param>
        void DALIMWarehouse_Update(DALExecuteArgs args, t_BigID NCodeItemID
            , t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_BigID DefaultLocationNCodeID
            , t_Status WarehouseItemType, t_Status WarehouseType, t_nDesc Description);

        /// <summary>删除</summary>
        /// <param name="args">执行条件</param>
        /// <param name="NCodeItemID">条件：主键</param>
        void DALIMWarehouse_Delete(DALExecuteArgs args, t_BigID NCodeItemID);

        /// <summary>验证是否能删除</summary>
        /// <param name="args">执行参数</param>
        /// <param name="NCodeItemID">仓库ID</param>
        void DALIMWarehouse_VerifyBeforeDelete(DALExecuteArgs args, t_BigID NCodeItemID);

        /// <summary>验证是否系统默认</summary>
        /// <param name="args">执行参数</param>
        /// <param name="NCodeItemID">仓库ID</param>
        bool DALIMWarehouse_VerifyIFSystemDefault(DALExecuteArgs args, t_BigID NCodeItemID);
        #endregion
    }
}
