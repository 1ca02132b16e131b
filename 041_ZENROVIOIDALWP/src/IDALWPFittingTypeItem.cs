namespace ZENROVIO.IDALWP
{
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// 五金配件或辅助材料类型件料配置Common数据操作层接口
    /// </summary>
    public interface IDALWPFittingTypeItem
    {
        /// <summary>
        /// 五金配件类型件料配置Insert
        /// </summary>
        /// <param name="FittingTypeItemID">输出</param>
        /// <param name="FittingTypeID">五金配件类型ID</param>
        /// <param name="ItemNCodeID">商品分类ID</param>
        void WPFittingTypeItem_Insert(DALExecuteArgs args, ref t_BigID FittingTypeItemID, t_BigID FittingTypeID, t_BigID ItemNCodeID);
        /// <summary>
        /// 五金配件类型件料配置Update
        /// </summary>
        /// <param name="FittingTypeItemID">五金配件/辅料件料配置子表ID</param>
        /// <param name="ItemNCodeID">商品分类ID</param>
        void WPFittingTypeItem_Update(DALExecuteArgs args, t_BigID FittingTypeItemID, t_BigID ItemNCodeID);
        /// <summary>
        /// 五金配件类型件料配置Delete
        /// </summary>
        /// <param name="FittingTypeItemID">五金配件/辅料件料配置子表ID</param>
        void WPFittingTypeItem_Delete(DALExecuteArgs args, t_BigID FittingTypeItemID);
        /// <summary>
        /// 五金配件类型件料配置检查该件料是否已存在
        /// </summary>
        /// <param name="FittingTypeItemID">五金配件/辅料件料配置子表ID</param>
        bool ExistsItemNCodeID(DALExecuteArgs args, t_BigID FittingTypeItemID, t_BigID ItemNCodeID);

        /// <summary>
        /// Overload without a row ID; it can only tell whether the item category is configured at
        /// all. It cannot exclude the row being edited, so use the three-argument form when
        /// updating.
        /// </summary>
        bool ExistsItemNCodeID(DALExecuteArgs args, t_BigID ItemNCodeID);
    }
}
