/*
 * Declares the data-access contract for factory glass formula rows, which tie a factory series to
 * BOM door structure and child item codes through attribute, quantity, price and process formulas.
 * Insert, Update and Delete work on one row by FactoryGlassFormulaID, while the separate series
 * method writes glass-set flags on the factory series itself. Every member takes DALExecuteArgs
 * first.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.IDALWP
{
    #region 交互接口

    public interface IDALWPFactoryGlassFormula
    {
        #region WPFactoryGlassFormula
        /// <summary>
        /// Insert and Update take the same 26 values in the same order. They differ only in that
        /// Insert returns FactoryGlassFormulaID through out. Adding a column means changing both
        /// signatures, each implementer and each caller together.
        /// </summary>
        void Insert(DALExecuteArgs args,
                                out t_BigID FactoryGlassFormulaID,
                                t_BigID FactorySeriesID,
                                t_Status GlassFormulaType,              // 见 tn_WPQueryGlassFormulaTypeSource（ 5）
                                t_BigID BOMDoorStructNCodeID,
                                t_BigID ChildItemNCodeID,
                                t_Formula ItemAttrib1Formula,
                                t_Formula ItemAttrib2Formula,
                                t_Formula ItemAttrib3Formula,
                                t_Formula ItemAttrib4Formula,
                                t_Formula ItemAttrib5Formula,
                                t_Formula ItemAttrib6Formula,
                                t_Formula ChildItemSndQtyFormula,
                                t_ID ChildItemFormulaType,                // 见 tn_WPQueryFormulaTypeSource（ 5）
                                t_Float ScrapPercent,                   // 报废率（损耗率），不用维护，暂时不用
                                t_Bool IsBackFlush,                   // 是否倒冲工序领退料，暂时作为委外带料加工标志用
                                t_BigID WorkProcedureNCodeID,        // 生成生产委外工单的工序，暂时作为委外带料加工标志用
                                // 花玻 生成工艺路线参数
                                t_Price BOMDoorUnitPrice,
                                t_Formula BOMDoorAddPriceFormula,
                                t_Price ChildItemEvaluatePrice,                 // 子件估价
                                t_Formula ChildItemEvaluateFormula,
                                t_BigID PurchaseWorkProcedureNCodeID,           // 车间领料工序
                                t_Formula DoorExplainFormula,                   // 生产组装说明公式
                                t_Bool IsRelateProductionTask,                      // 是否关联到产量完工结转工序
                                t_Status IsNotGenToChild,                      // 对应从表不生成
                                t_Formula DoorIncisionFormula,                  // 开槽尺寸公式
                                t_Formula PurchaseWorkProcedureFormula          // 车间领料工序公式
                                );

        /// <summary>
        /// The six item attribute formulas share one type, as do the runs of t_Formula and t_BigID
        /// values, so a positional call with two of them swapped still compiles; named arguments
        /// guard against that. IsNotGenToChild is typed t_Status, like GlassFormulaType, not t_Bool
        /// like the other Is flags.
        /// </summary>
        void Update(DALExecuteArgs args,
                                t_BigID FactoryGlassFormulaID,
                                t_BigID FactorySeriesID,
                                t_Status GlassFormulaType,              // 见 tn_WPQueryGlassFormulaTypeSource（ 5）
                                t_BigID BOMDoorStructNCodeID,
                                t_BigID ChildItemNCodeID,
                                t_Formula ItemAttrib1Formula,
                                t_Formula ItemAttrib2Formula,
                                t_Formula ItemAttrib3Formula,
                                t_Formula ItemAttrib4Formula,
                                t_Formula ItemAttrib5Formula,
                                t_Formula ItemAttrib6Formula,
                                t_Formula ChildItemSndQtyFormula,
                                t_ID ChildItemFormulaType,                // 见 tn_WPQueryFormulaTypeSource（ 5）
                                t_Float ScrapPercent,                   // 报废率（损耗率）
                                t_Bool IsBackFlush,                   // 是否倒冲工序领退料
                                t_BigID WorkProcedureNCodeID,               // 生成生产委外工单的工序
                                // 花玻 生成工艺路线参数
                                t_Price BOMDoorUnitPrice,
                                t_Formula BOMDoorAddPriceFormula,
                                t_Price ChildItemEvaluatePrice,                 // 子件估价
                                t_Formula ChildItemEvaluateFormula,
                                t_BigID PurchaseWorkProcedureNCodeID,           // 车间领料工序
                                t_Formula DoorExplainFormula,                   // 生产组装说明公式
                                t_Bool IsRelateProductionTask,                      // 是否关联到产量完工结转工序
                                t_Status IsNotGenToChild,                    // 对应从表不生成
                                t_Formula DoorIncisionFormula,                  // 开槽尺寸公式
                                t_Formula PurchaseWorkProcedureFormula          // 车间领料工序公式
                                );

        /// <summary>
        /// Removes a row by its formula key alone, the value Insert hands back through out;
        /// FactorySeriesID is not needed here.
        /// </summary>
        void Delete(DALExecuteArgs args,
                                t_BigID FactoryGlassFormulaID
                                );

        /// <summary>
        /// Keyed by FactorySeriesID rather than a formula ID, so it acts at series level, not on
        /// one formula row. The four t_Bool flags follow one after another, so their order in a
        /// call must match the declaration exactly.
        /// </summary>
        void WPFactorySeries_UpdateGlassSet(DALExecuteArgs args,
                            t_BigID FactorySeriesID,
                            t_Bool IsUseGlassSet,
                            t_Bool IsUseSingleGlass,
                            t_Bool IsUseDoubleGlass,
                            t_Bool IsMergeDoubleGlass
                            );

        #endregion
    }
    #endregion
}
