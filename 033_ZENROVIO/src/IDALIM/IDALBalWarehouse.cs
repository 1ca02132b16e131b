/*
 * Declares the data-access contract for inventory opening balances, whose implementation
 * DataOpeartion.CreateBalWarehouse creates by reflection. Lookup methods return DataTable results.
 * Record methods work on one stock line, picked out by an item ID plus six attribute values, and
 * in ExistBill and Get also by a batch. In every signature, ItemAttrib1 to ItemAttrib3 are typed
 * t_Qty and ItemAttrib4 to ItemAttrib6 t_nDesc, so any implementation must keep that split. Apart
 * from the DataTables and the ExistBill flag, results come back through ref parameters, so callers
 * must pass variables that are already assigned.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;
namespace ZENROVIO.IDALIM
{
    /// <summary>
    /// Implementations are found only by the name ZENROVIO.DALMSSQLIM.DALBalWarehouse and must
    /// offer a public parameterless constructor. Any change to the members here must be matched in
    /// that class for the factory to produce a usable object.
    /// </summary>
    public interface IDALBalWarehouse
    {
        /// <summary>
        /// ItemType selects the item kind. Text filters for code, name, attributes 4 and 6, series
        /// and model sit beside numeric t_Qty filters for attributes 1 to 3; attribute 5 has no
        /// filter. WarehouseNCodeID appears only in this item query, and the two hidden-item
        /// queries below drop it.
        /// </summary>
        DataTable GetMMItemCompany(DALExecuteArgs args, t_Status ItemType
        , t_nDesc ItemNCodeFilter, t_nDesc ItemNCodeNameFilter, t_Qty ItemAttrib1Filter, t_Qty ItemAttrib2Filter,
            t_Qty ItemAttrib3Filter, t_nDesc ItemAttrib4Filter, t_nDesc ItemAttrib6Filter, t_nDesc MeterialSeriesNCodeNameFilter,
            t_nDesc ItemModelFilter
                , t_BigID WarehouseNCodeID);


        /// <summary>
        /// Takes no filter beyond the execution arguments, unlike GetUsedColor, which adds one item
        /// selection argument.
        /// </summary>
        DataTable GetAllColor(DALExecuteArgs args);

        /// <summary>
        /// The item selection arrives as a single t_nDesc text value, not as a t_BigID like the
        /// other item parameters in this interface. The caller must build that text in whatever
        /// form the implementation parses.
        /// </summary>
        DataTable GetUsedColor(DALExecuteArgs args,t_nDesc ItemNCodeIDStr);


        /// <summary>判断是否存在明细</summary>
        /// <returns>存在-返回true;反之，返回false</returns>
        bool IMBalWarehouse_ExistBill(DALExecuteArgs args, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_nDesc ItemBatch);

        /// <summary>删除表头及明细表</summary>
        void IMBalWarehouse_Delete(DALExecuteArgs args, t_BigID WarehouseNCodeID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6);

        /// <summary>删除货位</summary>
        void IMBalWarehouse_DeleteLocation(DALExecuteArgs args, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6);

        /// <summary>删除物料</summary>
        void IMBalWarehouse_DeleteItem(DALExecuteArgs args, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6);

        /// <summary>获取材料编码</summary>
        /// <param name="args">执行参数</param>
        /// <param name="ItemNCodeID">ID</param>
        /// <param name="ItemNCode">材料编码</param>
        void IMBalWarehouse_GetItemNCode(DALExecuteArgs args, t_BigID ItemNCodeID, ref t_NumCode ItemNCode);

        /// <summary>获取记录</summary>
        /// <param name="args">执行参数</param>
        /// <param name="BalStockWarehouseID">库存期初ID</param>
        /// <param name="ItemNCodeID">材料ID</param>
        /// <param name="ItemAttrib1">属性1</param>
        /// <param name="ItemAttrib2">属性2</param>
        /// <param name="ItemAttrib3">属性3</param>
        /// <param name="ItemAttrib4">属性4</param>
        /// <param name="ItemAttrib5">属性5</param>
        /// <param name="ItemAttrib6">属性6</param>
        /// <param name="ItemBatch">批次</param>
        /// <param name="PureQtyBal">主计量单位期初实存数量</param>
        /// <param name="SndPureQtyBal">辅助位期初实存数量</param>
        /// <param name="TotalLockQty">主计量单位期初锁定合计数量</param>
        /// <param name="SndTotalLockQty">辅助位期初锁定合计数量</param>
        /// <param name="WarehouseNCodeID">定义到仓库上的货物ID</param>
        void IMBalWarehouse_Get(DALExecuteArgs args, t_BigID BalStockWarehouseID, ref t_BigID ItemNCodeID, ref t_Qty ItemAttrib1, ref t_Qty ItemAttrib2,
            ref t_Qty ItemAttrib3, ref t_nDesc ItemAttrib4, ref t_nDesc ItemAttrib5, ref t_nDesc ItemAttrib6,
            ref t_nDesc ItemBatch, ref t_Qty PureQtyBal, ref t_Qty SndPureQtyBal, ref t_Qty TotalLockQty, ref t_Qty SndTotalLockQty,
            ref t_BigID WarehouseNCodeID);

        /// <summary>获取记录</summary>
        /// <param name="args">执行参数</param>
        /// <param name="WarehouseNCodeID">仓库</param>
        /// <param name="ItemNCodeID">材料ID</param>
        /// <param name="ItemAttrib1">属性1</param>
        /// <param name="ItemAttrib2">属性2</param>
        /// <param name="ItemAttrib3">属性3</param>
        /// <param name="ItemAttrib4">属性4</param>
        /// <param name="ItemAttrib5">属性5</param>
        /// <param name="ItemAttrib6">属性6</param>
        /// <param name="ItemBatch">批次</param>
        /// <param name="PureQtyBal">主计量单位期初实存数量</param>
        /// <param name="SndPureQtyBal">辅助位期初实存数量</param>
        /// <param name="TotalLockQty">主计量单位期初锁定合计数量</param>
        /// <param name="SndTotalLockQty">辅助位期初锁定合计数量</param>
        /// <param name="IsLockRate">锁定换算率</param>
        void IMBalWarehouse_Get(DALExecuteArgs args, t_BigID WarehouseNCodeID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, 
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_nDesc ItemBatch, ref t_Qty PureQtyBal, ref t_Qty SndPureQtyBal, ref t_Qty TotalLockQty, ref t_Qty SndTotalLockQty,
            ref t_Bool IsLockRate);

        /// <summary>隐藏物料编码</summary>
        /// <param name="args">执行参数</param>
        /// <param name="ItemNCodeID">材料编码ID</param>
        /// <param name="ItemAttrib1">属性一</param>
        /// <param name="ItemAttrib2">属性二</param>
        /// <param name="ItemAttrib3">属性三</param>
        /// <param name="ItemAttrib4">属性四</param>
        /// <param name="ItemAttrib5">属性五</param>
        /// <param name="ItemAttrib6">属性六</param>
        /// <param name="counts">1-隐藏成功;0-不成功,存在关联单据</param>
        /// <param name="TableName">要隐藏的物料类型表名,1-MMMeterial,2-MMSpecification,3-MMColor,
        /// 4-MMSize,5-MMTechnology</param>
        void Hidden(DALExecuteArgs args, t_BigID ItemNCodeID, t_Status ItemType, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_nDesc TableName, ref t_NumCode counts);

        /// <summary>回隐 
        /// 物料编码</summary>
        /// <param name="args">执行参数</param>
        /// <param name="ItemNCodeID">材料编码ID</param>
        /// <param name="ItemAttrib1">属性一</param>
        /// <param name="ItemAttrib2">属性二</param>
        /// <param name="ItemAttrib3">属性三</param>
        /// <param name="ItemAttrib4">属性四</param>
        /// <param name="ItemAttrib5">属性五</param>
        /// <param name="ItemAttrib6">属性六</param>
        /// <param name="counts">1-回隐成功;0-不成功,存在关联单据</param>
        /// <param name="TableName">要隐藏的物料类型表名,1-MMMeterial,2-MMSpecification,3-MMColor,
        /// 4-MMSize,5-MMTechnology</param>
        void unHidden(DALExecuteArgs args, t_BigID ItemNCodeID, t_Status ItemType, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_nDesc TableName, ref t_NumCode counts);

        /// <summary>
        /// Takes the same parameters as GetMMItemCompany, except that WarehouseNCodeID is absent,
        /// so this query cannot be narrowed to one warehouse. A caller switching between the two
        /// must drop that final argument.
        /// </summary>
        DataTable GetHiddenMMItemCompany(DALExecuteArgs args, t_Status ItemType
        , t_nDesc ItemNCodeFilter, t_nDesc ItemNCodeNameFilter, t_Qty ItemAttrib1Filter, t_Qty ItemAttrib2Filter,
            t_Qty ItemAttrib3Filter, t_nDesc ItemAttrib4Filter, t_nDesc ItemAttrib6Filter, t_nDesc MeterialSeriesNCodeNameFilter,
            t_nDesc ItemModelFilter);

        /// <summary>
        /// Drops both ItemType and WarehouseNCodeID, leaving only the text and attribute filters.
        /// The remaining parameters keep the same order and types as in GetHiddenMMItemCompany, so
        /// callers can pass the same filter values after args.
        /// </summary>
        DataTable GetHiddenMMItemCompany4NewStock(DALExecuteArgs args
        , t_nDesc ItemNCodeFilter, t_nDesc ItemNCodeNameFilter, t_Qty ItemAttrib1Filter, t_Qty ItemAttrib2Filter,
            t_Qty ItemAttrib3Filter, t_nDesc ItemAttrib4Filter, t_nDesc ItemAttrib6Filter, t_nDesc MeterialSeriesNCodeNameFilter,
            t_nDesc ItemModelFilter);
    }
}
