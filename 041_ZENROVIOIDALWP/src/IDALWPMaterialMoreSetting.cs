/*
 * Declares reads and updates for material settings at three places in a factory series: bind
 * details, series materials and struct details. Every read returns a DataTable, and they chain by
 * ID. Materials are read by FactorySeriesID, structs by FactorySeriesMaterialID, struct details by
 * FactorySeriesStructID and a formula type, and bind details by FactorySeriesID and a formula
 * type. All three updates take the same twelve value parameters in the same order and differ only
 * in the target ID.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPMaterialMoreSetting
    {
        #region WPMaterialMoreSetting
        DataTable WPMaterialMoreSetting_GetFactorySeriesMaterial(DALExecuteArgs args, t_BigID FactorySeriesID);
        DataTable WPMaterialMoreSetting_GetFactorySeriesStruct(DALExecuteArgs args, t_BigID FactorySeriesMaterialID);
        DataTable WPMaterialMoreSetting_GetFactorySeriesStructDetail(DALExecuteArgs args, t_BigID FactorySeriesStructID, t_Status BOMDoorFormulaType);
        DataTable WPMaterialMoreSetting_GetFactorySeriesBindDetail(DALExecuteArgs args, t_BigID FactorySeriesID, t_Status BOMDoorFormulaType);
        /// <summary>
        /// IsNotGenToChild is typed t_Status, while the other flags are t_Bool.
        /// </summary>
        void WPMaterialMoreSetting_UpdateFactorySeriesBindDetail(DALExecuteArgs args, t_BigID FactorySeriesBindDetailID, t_Formula BOMDoorAddPriceFormula, t_Price BOMDoorUnitPrice, t_Price ChildItemEvaluatePrice, t_Formula ChildItemEvaluateFormula, t_ID ChildItemFormulaType, t_Formula DoorExplainFormula, t_Bool IsBackFlush, t_Status IsNotGenToChild, t_Bool IsRelateProductionTask, t_BigID PurchaseWorkProcedureNCodeID, t_Float ScrapPercent, t_BigID WorkProcedureNCodeID);
        void WPMaterialMoreSetting_UpdateFactorySeriesMaterial(DALExecuteArgs args, t_BigID FactorySeriesMaterialID, t_Formula BOMDoorAddPriceFormula, t_Price BOMDoorUnitPrice, t_Price ChildItemEvaluatePrice, t_Formula ChildItemEvaluateFormula, t_ID ChildItemFormulaType, t_Formula DoorExplainFormula, t_Bool IsBackFlush, t_Status IsNotGenToChild, t_Bool IsRelateProductionTask, t_BigID PurchaseWorkProcedureNCodeID, t_Float ScrapPercent, t_BigID WorkProcedureNCodeID);
        void WPMaterialMoreSetting_UpdateFactorySeriesStructDetail(DALExecuteArgs args, t_BigID FactorySeriesStructDetailID, t_Formula BOMDoorAddPriceFormula, t_Price BOMDoorUnitPrice, t_Price ChildItemEvaluatePrice, t_Formula ChildItemEvaluateFormula, t_ID ChildItemFormulaType, t_Formula DoorExplainFormula, t_Bool IsBackFlush, t_Status IsNotGenToChild, t_Bool IsRelateProductionTask, t_BigID PurchaseWorkProcedureNCodeID, t_Float ScrapPercent, t_BigID WorkProcedureNCodeID);
        /// <summary>
        /// Returns nothing directly; the factory series ID comes back through the ref parameter,
        /// which the caller must assign before the call.
        /// </summary>
        void WPMaterialMoreSetting_GetFactorySeriesID(DALExecuteArgs args, t_BigID FactorySeriesBindDetailID, t_BigID FactorySeriesMaterialID, t_BigID FactorySeriesStructDetailID, ref t_BigID FactorySeriesID);
        #endregion
    }
}
