using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IBLLMM
{
    /// <summary>The door parameters (BLLMMBOMDoorParm, code 34901) as the door header classes call them.</summary>
    public interface IBLLMMBOMDoorParm
    {
        void Insert(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, ref t_BigID BOMDoorParmID, t_nCode BOMParmCode, t_nDesc BOMParmName, t_Bool DoorParmIsNCode, t_ID NCodeClassID, t_Status NCodeRefMember, t_Status DoorParmDBType, t_Status ItemAttribRefType, t_ID ControlType, t_nCode ParmCodeContent, t_Desc FormatString, t_Bool IsDisplay, t_Status EditorRow, t_Status EditorColumn, t_Status EditorWidth, t_Status ParamType, t_nDesc Description, t_Status DoorParmUseType, t_Formula BOMDoorParmFormula, t_Status ParmDigitsType, t_Bool CaculateCanEdit, t_Bool IsConcernHistoryPrice, t_nDesc DefaultValue, t_Bool IsReadOnly, t_BigID ClassifyOptionID, t_Bool CanEditFree, t_Bool DoorParmShowImage, t_Bool IsDisplayInFutureHome);
        void Update(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID BOMDoorParmID, t_nCode BOMParmCode, t_nDesc BOMParmName, t_Bool DoorParmIsNCode, t_ID NCodeClassID, t_Status NCodeRefMember, t_Status DoorParmDBType, t_Status ItemAttribRefType, t_ID ControlType, t_nCode ParmCodeContent, t_Desc FormatString, t_Bool IsDisplay, t_Status EditorRow, t_Status EditorColumn, t_Status EditorWidth, t_Status ParamType, t_nDesc Description, t_Status DoorParmUseType, t_Formula BOMDoorParmFormula, t_Status ParmDigitsType, t_Bool CaculateCanEdit, t_Bool IsConcernHistoryPrice, t_nDesc DefaultValue, t_Bool IsReadOnly, t_BigID ClassifyOptionID, t_Bool CanEditFree, t_Bool DoorParmShowImage, t_Bool IsDisplayInFutureHome);
    }

    /// <summary>A door header's parameters (BLLMMBOMDoorHeaderParm) as BLLMMBOMDoorHeaderAndPram calls them.</summary>
    public interface IBLLMMBOMDoorHeaderParm
    {
        void Insert(DALExecuteArgs args, ref t_BigID BOMDoorHeaderParmID, t_BigID BOMDoorHeaderID, t_BigID BOMDoorParmID, t_Bool CanBeEmpty, t_Formula ParamFormula, t_Status EditorWidth, t_Status EditorHeight, t_Status EditorRow, t_Status EditorColumn, t_nDesc DefaultValue, t_Bool UseSpecialParmFormula);
    }

    /// <summary>A door's material rows (BLLMMBOMDoorDetail) as BLLMMBOMDoorHeaderAndPram calls them.</summary>
    public interface IBLLMMBOMDoorDetail
    {
        void Insert(DALExecuteArgs args, out t_BigID BOMDetailID, t_BigID ChildItemNCodeID, t_BigID MeterialSeriesNCodeID, t_BigID BOMDoorHeaderID, t_BigID BOMDoorStructID, t_Desc BOMDoorStructNCodeName, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ItemAttrib7Formula, t_Formula ItemAttrib8Formula, t_Qty ChildItemQty, t_nDesc Description, t_Qty ItemAttrib1Value, t_Qty ItemAttrib2Value, t_Qty ItemAttrib3Value, t_nDesc ItemAttrib4Value, t_nDesc ItemAttrib5Value, t_nDesc ItemAttrib6Value, t_nDesc ItemAttrib7Value, t_nDesc ItemAttrib8Value, t_Status BOMDoorFormulaType, t_Desc UOM, t_Desc DoorIncisionQty, t_Formula GTStyleFormula, t_nDesc GTStyleValue, t_Formula GTFittingFormula, t_BigID GTFittingValue, t_Formula GTModelFormula, t_nDesc GTModelValue, t_ID DetailIndex, t_Bool IsForbidLabel, t_BigID ChildItemValueMode, t_nDesc InStallDirection, t_Status DoorFanNameType, t_Status FittingInstallType, t_Status LeafUnitType, t_Bool IsLockFitting);
    }

    /// <summary>A product's bill of materials (BLLMMBOMHeaderAndPram, code 1000101) as the order classes call it.</summary>
    public interface IBLLMMBOMHeaderAndPram
    {
        void Insert(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, ref t_BigID BOMHeaderID, t_BigID ItemNCodeID, ref t_Qty ItemAttrib1, ref t_Qty ItemAttrib2, ref t_Qty ItemAttrib3, ref t_nDesc ItemAttrib4, ref t_nDesc ItemAttrib5, ref t_nDesc ItemAttrib6, t_nDesc Description, t_nDesc BOMParmCode, t_nDesc BOMDoorParmValue, t_BigID RouteNCodeID, t_BigID BOMDoorHeaderID, out t_Qty DoorComputePriceQtyCal);
        void Upate(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMHeaderID, t_BigID ItemNCodeID, ref t_Qty ItemAttrib1, ref t_Qty ItemAttrib2, ref t_Qty ItemAttrib3, ref t_nDesc ItemAttrib4, ref t_nDesc ItemAttrib5, ref t_nDesc ItemAttrib6, t_nDesc Description, t_nDesc BOMParmCode, t_nDesc BOMDoorParmValue, t_BigID BOMDoorHeaderID, out t_Qty DoorComputePriceQtyCal);
        void GetDoorAreaCal(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMHeaderID, t_BigID ItemNCodeID, out t_Qty DoorAreaCal);
        void GetDoorH2WCal(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMHeaderID, t_BigID ItemNCodeID, out t_Qty TotalLenght);
        void GetDoorHW2Cal(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMHeaderID, t_BigID ItemNCodeID, out t_Qty TotalLenght);
        void GetDoorParmByCodeContent(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMHeaderID, t_Code ParmCodeContent, out t_nDesc DoorParmValue);
    }

    /// <summary>The door label-count formulas (BLLMMBOMDoorSNFormula); no other class calls its members.</summary>
    public interface IBLLMMBOMDoorSNFormula
    {
    }

    /// <summary>A door's steel images as BLLMMBOMDoorCal has them regenerated; no class in the files implements it.</summary>
    public interface IBLLMMBOMDoorDetailImage
    {
        void UpdateSteelImageContentGen(DALExecuteArgs args, t_BigID BOMDoorImageID);
    }

    /// <summary>A product's steel images as BLLMMBOMHeaderCal has them filled; no class in the files implements it.</summary>
    public interface IBLLMMBOMDetailImage
    {
        void SetSteelImageContentReal(DALExecuteArgs args, t_BigID PlanProductionDetailID);
    }
}
