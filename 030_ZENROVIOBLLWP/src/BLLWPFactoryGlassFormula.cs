/*
 * Business-layer wrapper for glass formula records of a factory series. Insert, update and delete
 * pass their arguments unchanged to a data-access object built in the constructor. A fourth
 * operation updates a series' glass set flags and may then write a log entry. OnGetSPTypeMethod
 * turns numeric operation codes into key strings that match the names of the four public methods.
 * The data-access field is the only state and every method uses it, so it must be assigned before
 * any call.
 */
using System.Web.Services.Protocols;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;

namespace ZENROVIO.BLLWP
{
    public class BLLWPFactoryGlassFormula : BLLObjectBase
    {
        /// <summary>
        /// Data-access object behind every method of this class; it is public, so code outside the
        /// class can read or replace it after the constructor assigns it.
        /// </summary>
        public IDALWPFactoryGlassFormula mWPFactoryGlassFormula;

        public BLLWPFactoryGlassFormula()
        {
            // The factory result is cast to the interface, so an object of any other type throws
            // InvalidCastException here and the business object is never created.
            mWPFactoryGlassFormula = (IDALWPFactoryGlassFormula)DataOpeartion.CreateWPFactoryGlassFormula();
        }


        /// <summary>
        /// Maps an operation code to a key string: codes 1240101 to 1240104 select insert, update,
        /// delete and the series glass set update, and any other code, including 0 or a negative
        /// one, gives an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strKeyItem = "";
            switch (iSPType)
            {
                // Insert
                // 添加：玻璃公式
                case 1240101:
                    strKeyItem = "WPFactoryGlassFormula_Insert";
                    break;
                // Update
                // 修改：玻璃公式
                case 1240102:
                    strKeyItem = "WPFactoryGlassFormula_Update";
                    break;

                // Delete
                // 删除：玻璃公式
                case 1240103:
                    strKeyItem = "WPFactoryGlassFormula_Delete";
                    break;
                //系列更新下料信息
                case 1240104:
                    // Unlike the other three keys, this one names a series operation rather than a
                    // glass formula one, matching WPFactorySeries_UpdateGlassSet below.
                    strKeyItem = "WPFactorySeries_UpdateGlassSet";
                    break;
                default:
                    strKeyItem = "";
                    break;
            }
            return strKeyItem;
        }

        #region 添加 玻璃公式

        /// <summary>
        /// 添加 玻璃公式
        /// </summary>
        public void WPFactoryGlassFormula_Insert(
            // 附加参数
            DALExecuteArgs args
            // 出口参数
            , out t_BigID FactoryGlassFormulaID
            // 基本
            , t_BigID FactorySeriesID
            , t_Status GlassFormulaType
            , t_BigID BOMDoorStructNCodeID
            , t_BigID ChildItemNCodeID
            , t_Formula ItemAttrib1Formula
            , t_Formula ItemAttrib2Formula
            , t_Formula ItemAttrib3Formula
            , t_Formula ItemAttrib4Formula
            , t_Formula ItemAttrib5Formula
            , t_Formula ItemAttrib6Formula
            , t_Formula ChildItemSndQtyFormula
            , t_ID ChildItemFormulaType
            , t_Float ScrapPercent
            , t_Bool IsBackFlush
            , t_BigID WorkProcedureNCodeID
            , t_Price BOMDoorUnitPrice
            , t_Formula BOMDoorAddPriceFormula
            , t_Price ChildItemEvaluatePrice
            , t_Formula ChildItemEvaluateFormula
            , t_BigID PurchaseWorkProcedureNCodeID
            , t_Formula DoorExplainFormula
            , t_Bool IsRelateProductionTask
            , t_Status IsNotGenToChild
            , t_Formula DoorIncisionFormula
            , t_Formula PurchaseWorkProcedureFormula)
        {
            // The DAL Insert call also writes this out parameter, so the caller receives whatever
            // ID that call produces rather than this empty instance.
            FactoryGlassFormulaID = new t_BigID();
            // Arguments pass through by position in the same order as this method's parameters;
            // many neighbours share a type, such as the t_Formula values, so a swap can still
            // compile, and positions should be matched by name when editing either signature.
            mWPFactoryGlassFormula.Insert(args, out FactoryGlassFormulaID, FactorySeriesID, GlassFormulaType, BOMDoorStructNCodeID, ChildItemNCodeID, ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ChildItemSndQtyFormula, ChildItemFormulaType, ScrapPercent, IsBackFlush, WorkProcedureNCodeID, BOMDoorUnitPrice, BOMDoorAddPriceFormula, ChildItemEvaluatePrice, ChildItemEvaluateFormula, PurchaseWorkProcedureNCodeID, DoorExplainFormula, IsRelateProductionTask, IsNotGenToChild, DoorIncisionFormula, PurchaseWorkProcedureFormula);
        }

        #endregion

        #region 修改 玻璃公式

        /// <summary>
        /// 修改 玻璃公式
        /// </summary>
        public void WPFactoryGlassFormula_Update(
            // 附加参数
            DALExecuteArgs args
            // 基本
            , t_BigID FactoryGlassFormulaID
            , t_BigID FactorySeriesID
            , t_Status GlassFormulaType
            , t_BigID BOMDoorStructNCodeID
            , t_BigID ChildItemNCodeID
            , t_Formula ItemAttrib1Formula
            , t_Formula ItemAttrib2Formula
            , t_Formula ItemAttrib3Formula
            , t_Formula ItemAttrib4Formula
            , t_Formula ItemAttrib5Formula
            , t_Formula ItemAttrib6Formula
            , t_Formula ChildItemSndQtyFormula
            , t_ID ChildItemFormulaType
            , t_Float ScrapPercent
            , t_Bool IsBackFlush
            , t_BigID WorkProcedureNCodeID
            , t_Price BOMDoorUnitPrice
            , t_Formula BOMDoorAddPriceFormula
            , t_Price ChildItemEvaluatePrice
            , t_Formula ChildItemEvaluateFormula
            , t_BigID PurchaseWorkProcedureNCodeID
            , t_Formula DoorExplainFormula
            , t_Bool IsRelateProductionTask
            , t_Status IsNotGenToChild
            , t_Formula DoorIncisionFormula
            , t_Formula PurchaseWorkProcedureFormula)
        {
            // Same positional pass-through as the insert, with the record's ID passed in rather
            // than returned.
            mWPFactoryGlassFormula.Update(args, FactoryGlassFormulaID, FactorySeriesID, GlassFormulaType, BOMDoorStructNCodeID, ChildItemNCodeID, ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ChildItemSndQtyFormula, ChildItemFormulaType, ScrapPercent, IsBackFlush, WorkProcedureNCodeID, BOMDoorUnitPrice, BOMDoorAddPriceFormula, ChildItemEvaluatePrice, ChildItemEvaluateFormula, PurchaseWorkProcedureNCodeID, DoorExplainFormula, IsRelateProductionTask, IsNotGenToChild, DoorIncisionFormula, PurchaseWorkProcedureFormula);
        }

        #endregion

        #region 删除 玻璃公式

        /// <summary>
        /// 删除 玻璃公式
        /// </summary>
        public void WPFactoryGlassFormula_Delete(
            // 附加参数
            DALExecuteArgs args
            // 基本
            , t_BigID FactoryGlassFormulaID)
        {
            // Only the record's ID is passed, and no dependent-data check is made here before the
            // delete.
            mWPFactoryGlassFormula.Delete(args, FactoryGlassFormulaID);
        }

        #endregion

        #region 系列更新下料信息

        /// <summary>
        /// 系列更新下料信息
        /// </summary>
        public void WPFactorySeries_UpdateGlassSet(
            // 附件参数
            DALExecuteArgs args
            , t_BigID SessionID
            // 基本
            , t_BigID FactorySeriesID
            , t_Bool IsUseGlassSet
            , t_Bool IsUseSingleGlass
            , t_Bool IsUseDoubleGlass
            , t_Bool IsMergeDoubleGlass)
        {
            // Computed from the session, series and four flags before the stored update runs; the
            // update does not take this string, which only decides below whether a log entry is
            // written.
            string strLastGlassSetJSON = Common.WPFactorySeries_GetGlassSetJSON(args, SessionID, FactorySeriesID, IsUseGlassSet, IsUseSingleGlass, IsUseDoubleGlass, IsMergeDoubleGlass);

            // 执行存储过程
            mWPFactoryGlassFormula.WPFactorySeries_UpdateGlassSet(args, FactorySeriesID, IsUseGlassSet, IsUseSingleGlass, IsUseDoubleGlass, IsMergeDoubleGlass);

            // 记录下料信息的变更日志
            if (!string.IsNullOrWhiteSpace(strLastGlassSetJSON))
            {
                // Reached only when the update returned without throwing and the JSON is not
                // blank; the series ID is sent as text, such as "42" for ID 42 or an empty string
                // when it holds no value, together with the series ID itself and the fixed name
                // "WPFactorySeries_GlassSet".
                Common.WPS_RecordLogInfo(args, SessionID, FactorySeriesID, "WPFactorySeries_GlassSet", FactorySeriesID.Value.HasValue ? FactorySeriesID.Value.ToString() : string.Empty, strLastGlassSetJSON);
            }
        }

        #endregion
    }
}
