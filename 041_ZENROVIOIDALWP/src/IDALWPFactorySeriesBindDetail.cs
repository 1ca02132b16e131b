using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    /// <summary>The data access of WPFactorySeriesBindDetail, as the BLL calls it (written from DALWPFactorySeriesBindDetail and its callers).</summary>
    public interface IDALWPFactorySeriesBindDetail
    {
        void WPFactorySeriesBindDetail_Insert(DALExecuteArgs args, ref t_BigID FactorySeriesBindDetailID, t_BigID FactorySeriesID, t_BigID BOMDoorStructNCodeID, t_BigID ChildItemNCodeID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ChildItemQtyFormula, t_Formula ChildItemSndQtyFormula, t_Formula DoorIncisionFormula, t_Status BOMDoorFormulaType, t_nDesc Description, t_ID DetailIndex, t_Status IsNotGenToChild, t_Desc InStallDirection, t_Status BindType, t_Formula EffectFormula, t_Status UseLocation, t_Status MaterialColorType, t_nDesc InnerMaterial, t_nDesc OuterMaterial, t_Bool IsRelateProductionTask, t_Status MaterialClassType, t_Status UseQtyFormulaType, t_nDesc SeriesMaterialName,t_Desc ProduceRemarks,t_Bool NotMerge);
        void WPFactorySeriesBindDetail_Update(DALExecuteArgs args, t_BigID FactorySeriesBindDetailID, t_BigID FactorySeriesID, t_BigID BOMDoorStructNCodeID, t_BigID ChildItemNCodeID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ChildItemQtyFormula, t_Formula ChildItemSndQtyFormula, t_Formula DoorIncisionFormula, t_Status BOMDoorFormulaType, t_nDesc Description, t_ID DetailIndex, t_Status IsNotGenToChild, t_Desc InStallDirection, t_Status BindType, t_Formula EffectFormula, t_Status UseLocation, t_Status MaterialColorType, t_nDesc InnerMaterial, t_nDesc OuterMaterial, t_Bool IsRelateProductionTask, t_Status MaterialClassType, t_Status UseQtyFormulaType, t_nDesc SeriesMaterialName, t_Desc ProduceRemarks, t_Bool NotMerge);
        void WPFactorySeriesBindDetail_Copy(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID FactorySeriesBindDetailID);
        void WPFactorySeriesBindDetail_Delete(DALExecuteArgs args, t_BigID FactorySeriesBindDetailID);
        void WPFactorySeriesBindDetail_DeleteByFactorySeriesBindDetailIDStr(DALExecuteArgs args, t_BigID FactorySeriesID, t_nLongDesc FactorySeriesBindDetailIDStr, t_Status UnitOrWindow);
    }
}
