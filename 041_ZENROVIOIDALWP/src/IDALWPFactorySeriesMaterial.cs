using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    /// <summary>The data access of WPFactorySeriesMaterial, as the BLL calls it (written from DALWPFactorySeriesMaterial and its callers).</summary>
    public interface IDALWPFactorySeriesMaterial
    {
        void WPFactorySeriesMaterial_Save(DALExecuteArgs args, ref t_BigID FactorySeriesMaterialID, t_BigID FactorySeriesID, t_BigID MaterialTypeID, t_Formula EffectFormula, t_BigID ChildItemNCodeID, t_nDesc SeriesMaterialName, t_Image MaterialImage, t_Bool ComboIsContainFrame, t_Float ComboWidth, t_Float ComboAngle, t_Float ComboOuterWidth, t_Float ComboInnerWidth, t_Float ComboOuterActWidth, t_Float ComboOuterFixWidth, t_Float ComboInnerActWidth, t_Float ComboInnerFixWidth, t_Float ComboActEnterLength, t_Float ComboFixEnterLength, t_Status MaterialColorType, t_nDesc FixedColor, t_nDesc InnerMaterial, t_nDesc OuterMaterial, t_Status PressInstallType, t_Status SlidingStileStaffType, t_Qty SlidingStileStaffToFixedLen, t_Qty SlidingStileStaffToActLen, t_Bool IsVisibleSeriesMaterialName, t_ID DetailIndex, t_Bool IsHideWidth, t_Bool IsHideAngle, t_Status CornerShapeType, t_Bool IsVisibleStileResult);
        void WPFactorySeriesMaterial_Delete(DALExecuteArgs args, t_BigID FactorySeriesMaterialID);
        DataTable GetEffectMaterial(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID MaterialTypeID);
        void WPFactorySeriesMaterial_UpdateColorInstall(DALExecuteArgs args, t_Status MaterialColorType, t_nDesc FixedColor, t_nDesc InnerMaterial, t_nDesc OuterMaterial, t_Status PressInstallType, t_nDesc FactorySeriesID, t_BigID MaterialTypeID, t_BigID ChildItemNCodeID);
        DataTable WPFactorySeriesMaterial_GetFromAnotherFactorySeriesID(DALExecuteArgs args, t_BigID FactorySeriesMaterialID, t_BigID FactorySeriesID);
        void WPFactorySeriesMaterial_CopyColorSetting(DALExecuteArgs args, t_BigID FactorySeriesMaterialID, t_BigID NewFactorySeriesMaterialID);
        void WPFactorySeriesMaterial_CopyComboSetting(DALExecuteArgs args, t_BigID FactorySeriesMaterialID, t_BigID NewFactorySeriesMaterialID);
        void WPFactorySeriesMaterial_SaveDxf(DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesMaterialID, t_Image ItemFileDxf, t_Status ItemDeviceDriect, t_Bool IsDxfVMirror, t_Bool IsDxfHMirror, t_ID WPCutDeviceID, t_ID WPProduceDeviceID);
        DataTable GetNotEffectMaterials(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc MaterialTypeIDs);
        void WPFactorySeriesStruct_Update(DALExecuteArgs args, t_BigID FactorySeriesStructID, t_BigID MaterialStructID, t_Desc ProduceRemarks);
        void WPFactorySeriesMaterial_CopyRow(DALExecuteArgs args, t_BigID MaterialTypeID, t_BigID FactorySeriesIDCopyID, t_BigID FactorySeriesIDCopyDataID, t_nDesc SeriesMaterialName);
    }
}
