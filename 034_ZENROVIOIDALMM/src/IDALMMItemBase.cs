/*
 * Declares the data-access contract for item base records. It covers insert, update and delete of
 * items, lookups that return a DataTable by id, name, code or type, and existence and usage
 * checks. It also covers material-specific insert and update with unit, stock-level and
 * attribute-use settings, disconnect-item records, and wind result, setting, stile and glass
 * records. Every member takes a DALExecuteArgs first, which passes the execution context through.
 * Several writes hand values back through ref or out parameters, so callers must pass variables
 * and read them after the call.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALMM
{
    public interface IDALMMItemBase
    {
        /// <summary>
        /// ItemNCodeID and ItemNCode are passed by ref, so the implementation can assign them and
        /// the caller sees the new values. Unlike Update, this takes WPFactorySeriesID and
        /// _StuffStyle, and ItemType is typed t_Status here rather than t_ID.
        /// </summary>
        void Insert(DALExecuteArgs args, ref t_BigID ItemNCodeID, ref t_nDesc ItemNCode, t_nDesc ItemNCodeName,
            t_Qty DoorComputePriceMinArea, t_Status DoorComputePriceMethod, t_Desc UOM,
            t_BigID ItemPropertyNCodeID01, t_Price DefaultDoorPricePolicy,
            t_BigID MeterialSeriesNCodeID, t_Qty DoorFanQty, t_Qty DoorWaistQty,
            t_Qty DefaultSNQty, t_Bool UnNeedArrangeFlow, t_nDesc Description, t_Status ItemType,
            t_BigID CanningTypeNCodeID, t_Bool IsRestrainBill, t_ID PurchasePeriods,
            t_Qty SafetyFactor,t_Desc CargoPosition,
            t_BigID WPFactorySeriesID, t_Status _StuffStyle, t_Qty CuttingHeight,
            t_Price PurchasePrice, t_Formula PurchaseComputePriceMode);

        /// <summary>
        /// Everything is passed by value, so nothing comes back to the caller. Compared with
        /// Insert, this adds ItemEvaluatePrice and DefaultSupplierNCodeID and drops
        /// WPFactorySeriesID and _StuffStyle.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID ItemNCodeID, t_nDesc ItemNCode, t_nDesc ItemNCodeName,
            t_Qty DoorComputePriceMinArea, t_Status DoorComputePriceMethod, t_Desc UOM,
            t_BigID ItemPropertyNCodeID01, t_Price DefaultDoorPricePolicy,
            t_BigID MeterialSeriesNCodeID, t_Qty DoorFanQty, t_Qty DoorWaistQty,
            t_Qty DefaultSNQty, t_Bool UnNeedArrangeFlow, t_nDesc Description,
            t_BigID CanningTypeNCodeID, t_Bool IsRestrainBill, t_ID PurchasePeriods,
            t_Qty SafetyFactor,t_Desc CargoPosition,
            t_ID ItemType, t_Price ItemEvaluatePrice, t_Qty CuttingHeight,
            t_BigID DefaultSupplierNCodeID, t_Price PurchasePrice, t_Formula PurchaseComputePriceMode);

        void Delete(DALExecuteArgs args, t_BigID ItemNCodeID);

        DataTable GetItemProperty(DALExecuteArgs args, t_BigID ItemNCodeID);

        /// <summary>
        /// The three GetItemBase overloads are chosen by the static types of the arguments. A
        /// t_nDesc name, with or without a t_Status type, picks a name lookup, and a t_BigID picks
        /// the id lookup.
        /// </summary>
        DataTable GetItemBase(DALExecuteArgs args,t_nDesc ItemNCodeName,t_Status ItemType);

        DataTable GetItemBase(DALExecuteArgs args, t_nDesc ItemNCodeName);

        DataTable GetItemBase(DALExecuteArgs args, t_BigID ItemNCodeID);

        /// <summary>
        /// This needs its own name because a code is also a t_nDesc, and GetItemBase(args, t_nDesc)
        /// already uses that signature for the name.
        /// </summary>
        DataTable GetItemBaseByNCode(DALExecuteArgs args, t_nDesc ItemNCode);

        /// <summary>
        /// Returns a DataTable rather than a bool, so callers decide from its rows whether the item
        /// is in use.
        /// </summary>
        DataTable VerifyIsBeUsed(DALExecuteArgs args, t_BigID ItemNCodeID);

        bool VerifyIfExists(DALExecuteArgs args, t_BigID NCodeItemID, t_nDesc NCodeName);

        /// <summary>
        /// Takes one flag per attribute slot, 1 to 6, matching the six UseItemAttrib parameters of
        /// the DALMMItemBase_ material insert and update.
        /// </summary>
        void UpdateUseItemAttribs(DALExecuteArgs args, t_BigID ItemNCodeID, t_Bool UseItemAttrib1, t_Bool UseItemAttrib2, t_Bool UseItemAttrib3, t_Bool UseItemAttrib4, t_Bool UseItemAttrib5, t_Bool UseItemAttrib6);

        /// <summary>
        /// The item ids arrive together in a single t_nDesc value. The four tables are out
        /// parameters, so C# requires the implementation to assign every one before it returns.
        /// </summary>
        void GetContactTables(DALExecuteArgs args, t_BigID SessionID, t_nDesc NCodeItemIDList,out t_Table DtStockBillDetail, out t_Table DTDoorDetail, out t_Table DTDoorDetailCustomer, out t_Table DTPurchaseOrderDetail);

        DataTable GetBDItemAttribConfigUser(DALExecuteArgs args);

        /// <summary>
        /// Writes only the unit, stock-level and material fields. ItemPurchaseWarnDay, CubeRate and
        /// IsNeedProduce are carried only by the DALMMItemBase_ material methods.
        /// </summary>
        void UpdateMaterial(DALExecuteArgs args, t_BigID ItemNCodeID, t_ID UOMGroupID, t_ID SndUOMID, t_Bool ItemIsLockRate, t_Float ItemSndUOMRate,
            t_ID ComputeUOMID, t_ID PurchaseUOMID, t_ID StockBillUOMID, t_ID SalesUOMID, t_Qty SaftyStorage, t_Qty LowStorage, t_Qty HightStorage, t_Qty WallThickness, t_nDesc ItemModel,t_Bool IsCutoffMeterial,
            t_BigID MSItemNCodeID, t_BigID MBItemNCodeID, t_Amount ChargeAmount, t_Price ItemEvaluatePrice, t_Qty CuttingHeight);

        DataTable ExistsSeries(DALExecuteArgs args, t_nDesc MeterialSeriesNCodeName, t_ID NCodeClassID);

        /// <summary>
        /// Attributes 1 to 3 are typed t_Qty and 4 to 6 t_nDesc, the same split used wherever the
        /// six attribute values appear.
        /// </summary>
        DataTable GetStockBillDetailByAttrib(DALExecuteArgs args, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6);

        DataTable ExistsItemBase(DALExecuteArgs args, t_nDesc ItemNCodeName, t_Status ItemType);

        /// <summary>
        /// NCodeClassID is typed t_Status here but t_ID in ExistsSeries and ExistsCodeInsertUpdate,
        /// so callers may need different types for the same name.
        /// </summary>
        DataTable ExistsItemBaseByCode(DALExecuteArgs args, t_nDesc NCode,t_Status NCodeClassID,t_Status ItemType);

        void TransferMeterial(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigID MeterialSeriesNCodeID);

        bool VerifyNCodeIsLeaf(DALExecuteArgs args, t_BigID NCodeItemID);

        DataTable GetChildrenByItemPropertyNCodeID01(DALExecuteArgs args, t_BigID NCodeItemID);

        void UpdateItemPropertyFullName(DALExecuteArgs args, t_BigID NCodeItemID);

        DataTable GetStockBillDetailByItemNCodeID(DALExecuteArgs args, t_BigID ItemNCodeID);

        /// <summary>
        /// Takes the fourth attribute value, the first of the t_nDesc-typed attribute slots, as the
        /// name to look up.
        /// </summary>
        bool GetExistsBDNCode4Name(DALExecuteArgs args, t_nDesc ItemAttrib4);

        DataTable BLLMMItemBase_GetPurchaseComputePriceMode(DALExecuteArgs args, t_BigID ItemNCodeID);

        DataTable BLLMMItemBase_GetMinComputePriceArea(DALExecuteArgs args, t_Qty A36, t_Formula PurchaseComputePriceMode);

        DataTable BLLMMItemBase_GetByWPFactorySeriesID(DALExecuteArgs args, t_BigID WPFactorySeriesID);

        void BLLMMItemBase_UpdateItemType4BOMDoorHeader(DALExecuteArgs args, t_BigID ItemNCodeID, t_ID ItemType);

        /// <summary>
        /// Combines Insert's fields with the six attribute-use flags, UpdateMaterial's unit and
        /// stock fields, and ItemPurchaseWarnDay, CubeRate and IsNeedProduce. UOM comes before
        /// DoorComputePriceMethod here, the reverse of Insert, so positional calls copied from
        /// Insert must be reordered. The id and code are ref, as in Insert.
        /// </summary>
        void DALMMItemBase_InsertMaterial(DALExecuteArgs args, ref t_BigID ItemNCodeID, ref t_nDesc ItemNCode, t_nDesc ItemNCodeName,
            t_Qty DoorComputePriceMinArea, t_Desc UOM, t_Status DoorComputePriceMethod,
            t_BigID ItemPropertyNCodeID01, t_Price DefaultDoorPricePolicy,
            t_BigID MeterialSeriesNCodeID, t_Qty DoorFanQty, t_Qty DoorWaistQty,
            t_Qty DefaultSNQty, t_Bool UnNeedArrangeFlow, t_nDesc Description, t_Status ItemType,
            t_BigID CanningTypeNCodeID, t_Bool IsRestrainBill, t_ID PurchasePeriods,
            t_Qty SafetyFactor, t_Desc CargoPosition,
            t_BigID WPFactorySeriesID, t_Status _StuffStyle,t_Qty CuttingHeight,
            t_Price PurchasePrice, t_Formula PurchaseComputePriceMode,
            t_Bool UseItemAttrib1,
            t_Bool UseItemAttrib2,
            t_Bool UseItemAttrib3,
            t_Bool UseItemAttrib4,
            t_Bool UseItemAttrib5,
            t_Bool UseItemAttrib6,
            t_ID UOMGroupID,
            t_ID SndUOMID,
            t_Bool ItemIsLockRate,
            t_Float ItemSndUOMRate,
            t_ID ComputeUOMID,
            t_ID PurchaseUOMID,
            t_ID StockBillUOMID,
            t_ID SalesUOMID,
            t_Qty SaftyStorage,
            t_Qty LowStorage,
            t_Qty HightStorage,
            t_Qty WallThickness,
            t_nDesc ItemModel,
            t_Bool IsCutoffMeterial,
            t_BigID MSItemNCodeID,
            t_BigID MBItemNCodeID,
            t_Amount ChargeAmount,
            t_Price ItemEvaluatePrice,       
            t_ID ItemPurchaseWarnDay,
            t_ID CubeRate,
            t_Bool IsNeedProduce);

        /// <summary>
        /// ItemNCode is ref while ItemNCodeID is by value, so the implementation can hand back a
        /// code for an existing item. ItemType is t_Status here, not t_ID as in Update.
        /// WPFactorySeriesID and _StuffStyle are absent, so this call cannot change them.
        /// </summary>
        void DALMMItemBase_UpdateMaterial(DALExecuteArgs args, t_BigID ItemNCodeID, ref t_nDesc ItemNCode, t_nDesc ItemNCodeName,
            t_Qty DoorComputePriceMinArea, t_Status DoorComputePriceMethod, t_Desc UOM,
            t_BigID ItemPropertyNCodeID01, t_Price DefaultDoorPricePolicy,
            t_BigID MeterialSeriesNCodeID, t_Qty DoorFanQty, t_Qty DoorWaistQty,
            t_Qty DefaultSNQty, t_Bool UnNeedArrangeFlow, t_nDesc Description,
            t_BigID CanningTypeNCodeID, t_Bool IsRestrainBill, t_ID PurchasePeriods,
            t_Qty SafetyFactor, t_Desc CargoPosition,
            t_Status ItemType, t_Price ItemEvaluatePrice,t_Qty CuttingHeight,
            t_BigID DefaultSupplierNCodeID, t_Price PurchasePrice, t_Formula PurchaseComputePriceMode,
            t_Bool UseItemAttrib1,
            t_Bool UseItemAttrib2,
            t_Bool UseItemAttrib3,
            t_Bool UseItemAttrib4,
            t_Bool UseItemAttrib5,
            t_Bool UseItemAttrib6,
            t_ID UOMGroupID,
            t_ID SndUOMID,
            t_Bool ItemIsLockRate,
            t_Float ItemSndUOMRate,
            t_ID ComputeUOMID,
            t_ID PurchaseUOMID,
            t_ID StockBillUOMID,
            t_ID SalesUOMID,
            t_Qty SaftyStorage,
            t_Qty LowStorage,
            t_Qty HightStorage,
            t_Qty WallThickness,
            t_nDesc ItemModel,
            t_Bool IsCutoffMeterial,
            t_BigID MSItemNCodeID,
            t_BigID MBItemNCodeID,
            t_Amount ChargeAmount,
            t_ID ItemPurchaseWarnDay,
            t_ID CubeRate,
            t_Bool IsNeedProduce);

        /// <summary>
        /// NCode is ref, so the value written for NCodeName replaces what the caller passed in.
        /// </summary>
        void DALMMItemBase_GenNCodeByName(DALExecuteArgs args, ref t_nDesc NCode, t_nDesc NCodeName);

        /// <summary>
        /// Takes the item id alongside the class and code, so the check is tied to one item as well
        /// as the code.
        /// </summary>
        bool ExistsCodeInsertUpdate(DALExecuteArgs args, t_ID NCodeClasID, t_nDesc nCode, t_BigID NCodeItemID);

        /// <summary>
        /// Several ids travel in one t_nDesc, and a single ForbiddenToNetOrder flag is passed for
        /// all of them.
        /// </summary>
        void DALMMItemBase_UpdateForbiddenToNetOrder(DALExecuteArgs args, t_nDesc NCodeItemIDs, t_Bool ForbiddenToNetOrder);

        #region DisconnectItem
        /// <summary>
        /// The new record's id comes back through out disconnectItemIDtmep. WPDisconnectItem_Update
        /// and WPDisconnectItem_Delete then address the record by that id, and Update takes the
        /// same field set as this insert.
        /// </summary>
        void WPDisconnectItem_Insert(DALExecuteArgs argsTrans, t_BigID sessionID, t_nUser loginName,out t_BigID disconnectItemIDtmep,
            t_BigID itemNCodeID, t_BigID childAItemNCodeID, t_BigID childBItemNCodeID,
            t_BigID connect1ItemNCodeID, t_BigID connect2ItemNCodeID, t_BigID connect3ItemNCodeID,
            t_BigID childA2ItemNCodeID, t_BigID childB2ItemNCodeID,
            t_Desc faceAName, t_Desc faceBName,t_nDesc description);

        void WPDisconnectItem_Update(DALExecuteArgs argsTrans, t_BigID sessionID, t_nUser loginName, t_BigID disconnectItemIDtmep,
            t_BigID itemNCodeID, t_BigID childAItemNCodeID, t_BigID childBItemNCodeID,
            t_BigID connect1ItemNCodeID, t_BigID connect2ItemNCodeID, t_BigID connect3ItemNCodeID,
            t_BigID childA2ItemNCodeID, t_BigID childB2ItemNCodeID,
            t_Desc faceAName, t_Desc faceBName, t_nDesc description);

        void WPDisconnectItem_Delete(DALExecuteArgs argsTrans, t_BigID disconnectItemID);

        bool CheckDisconnectItemExists(DALExecuteArgs args, t_BigID DisconnectItemID, t_BigID ItemNCodeID);

        void UpdateChildItemAB(DALExecuteArgs argsTrans, t_BigID ItemNCodeID, t_BigID ChildAItemNCodeID, t_BigID ChildBItemNCodeID);

        void DeleteChildItemAB(DALExecuteArgs args, t_BigID ItemNCodeID);

        /// <summary>
        /// Takes the same MSItemNCodeID and MBItemNCodeID pair that the material insert and update
        /// carry for an item.
        /// </summary>
        void WPDisconnectItem_UpdateInsert(DALExecuteArgs args1, t_BigID NCodeItemID, t_BigID MSItemNCodeID, t_BigID MBItemNCodeID);

        /// <summary>
        /// Deletes by item id, whereas WPDisconnectItem_Delete deletes by disconnect-item id.
        /// </summary>
        void WPDisconnectItem_DeleteByItemID(DALExecuteArgs args1, t_BigID NCodeItemID);
        #endregion

        /// <summary>
        /// Returns the new result id through out. The stile and glass inserts take that
        /// InvoiceDetailWindResultID, so a result must be inserted before its stiles and glass.
        /// </summary>
        void SMInvoiceDetailWindResult_Insert(DALExecuteArgs args, out t_BigID InvoiceDetailWindResultID, t_BigID InvoiceDetailID,
            t_nUser WPDoorName, t_Bool IntermediateDeflecyionState, t_Bool IntermediateBdrtState, t_Bool IntermediateSartState, t_Bool GlassDeflecyionState, t_Bool GlassIntensityState,
            t_Image DoorWindPressureImage, t_Image DoorAnalizeImage);

        /// <summary>
        /// Keyed to the invoice detail directly rather than to a wind result.
        /// </summary>
        void SMInvoiceDetailWindSetting_Insert(DALExecuteArgs args, out t_BigID InvoiceDetailWindSettingID, t_BigID InvoiceDetailID, t_BigID MapProvinceID, t_BigID MapCityID, t_Float FloorRangeHeight, t_Status PressureHvcType);

        /// <summary>
        /// Each check arrives as a calculated and reference value pair: bend, IB and IS.
        /// </summary>
        void SMInvoiceDetailWindStile_Insert(DALExecuteArgs args, out t_BigID InvoiceDetailWindStileID, t_BigID InvoiceDetailWindResultID, t_BigID ItemNCodeID,
           t_nDesc StileName, t_Float StileLength, t_Float BendCalculatedValue, t_Float BendReferenceValue, t_Float IBCalculatedValue, t_Float IBReferenceValue, t_Float ISCalculatedValue, t_Float ISReferenceValue);

        void SMInvoiceDetailWindGlass_Insert(DALExecuteArgs args, out t_BigID InvoiceDetailWindGlassID, t_BigID InvoiceDetailWindResultID, t_BigID ItemNCodeID,
            t_nDesc LeafName, t_nDesc GlassName, t_Float DistrictWidth, t_Float DistrictHeight, t_Float GlassThiness, t_Float GDCalculatedValue, t_Float GDReferenceValue, t_Float GICalculatedValue, t_Float GIReferenceValue);

        /// <summary>
        /// Takes both the result id and the invoice detail id.
        /// </summary>
        void Deletewp(DALExecuteArgs args, t_BigID InvoiceDetailWindResultID, t_BigID InvoiceDetailID);

        void InsertWindPressure(DALExecuteArgs args, t_BigID NCodeItemID, t_Status GlassMaterialType, t_Status GlassNumType, t_Float WindGlassThiness);

        void InsertWindPressure1(DALExecuteArgs args, t_BigID NCodeItemID,  t_Float MeterialHeight, t_Float MeterialWidth,  t_Float StileThick,  t_Float Area);
    }
}
