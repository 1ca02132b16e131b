using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IBLLMM
{
    /// <summary>The item master (BLLMMItemBase, code 1001900) as other BLL objects call it through the registry.</summary>
    public interface IBLLMMItemBase
    {
        void Insert(DALExecuteArgs args, ref t_BigID NCodeItemID, ref t_nDesc NCode, t_nDesc NCodeName, t_Qty DoorComputePriceMinArea, t_Status DoorComputePriceMethod, t_Desc UOM, t_BigID ItemPropertyNCodeID01, t_Price DefaultDoorPricePolicy, t_BigID MeterialSeriesNCodeID, t_Qty DoorFanQty, t_Qty DoorWaistQty, t_Qty DefaultSNQty, t_Bool UnNeedArrangeFlow, t_nDesc Description, t_Status ItemType, t_BigID CanningTypeNCodeID, t_Bool IsRestrainBill, t_ID PurchasePeriods, t_Qty SafetyFactor, t_Desc CargoPosition, t_BigID WPFactorySeriesID, t_Status _StuffStyle, t_Qty CuttingHeight, t_Price PurchasePrice, t_Formula PurchaseComputePriceMode);
        void Update(DALExecuteArgs args, t_BigID NCodeItemID, ref t_nDesc NCode, t_nDesc NCodeName, t_Qty DoorComputePriceMinArea, t_Status DoorComputePriceMethod, t_Desc UOM, t_BigID ItemPropertyNCodeID01, t_Price DefaultDoorPricePolicy, t_BigID MeterialSeriesNCodeID, t_Qty DoorFanQty, t_Qty DoorWaistQty, t_Qty DefaultSNQty, t_Bool UnNeedArrangeFlow, t_nDesc Description, t_BigID CanningTypeNCodeID, t_Bool IsRestrainBill, t_ID PurchasePeriods, t_Qty SafetyFactor, t_Desc CargoPosition, t_Price ItemEvaluatePrice, t_Qty CuttingHeight, t_BigID DefaultSupplierNCodeID, t_Price PurchasePrice, t_Formula PurchaseComputePriceMode);
        void Delete(DALExecuteArgs args, t_BigID NCodeItemID);
        void VerifyIfExists(DALExecuteArgs args, t_BigID NCodeItemID, t_nDesc NCodeName, out t_Bool Exists);
        DataTable GetChildrenByItemPropertyNCodeID01(DALExecuteArgs args, t_BigID NCodeItemID);
        void VerifyItemAttrib(DALExecuteArgs args, t_BigID ItemNCodeID, ref t_Qty ItemAttrib1, ref t_Qty ItemAttrib2, ref t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_ID SndUOMID);
    }
}
