// The lost piece of BLLMMItemBase's batch import context (its fields and the small helpers ImportMaterialBatch calls),
// written from BLLMMItemBase.BatchImportData, which fills the fields, and BLLMMItemBase.7, which reads them.
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMItemBase
    {
        // The pass-through helpers the BLLMMItemBase pieces call and no piece declares: each is the DAL call its
        // name and arguments name.
        private static object FetchItemById(IDALMMItemBase dal, DALExecuteArgs args, t_BigID itemNCodeID) { return dal.GetItemBase(args, itemNCodeID); }
        private static object FetchItemByNCode(IDALMMItemBase dal, DALExecuteArgs args, t_nDesc itemNCodeName) { return dal.GetItemBase(args, itemNCodeName); }
        private static object FetchItemByStatus(IDALMMItemBase dal, DALExecuteArgs args, t_nDesc itemNCodeName, t_Status itemType) { return dal.GetItemBase(args, itemNCodeName, itemType); }
        private static object FetchItemBaseByNCode(IDALMMItemBase dal, DALExecuteArgs args, t_nDesc itemNCode) { return dal.GetItemBaseByNCode(args, itemNCode); }
        private static object FetchItemProperty(IDALMMItemBase dal, DALExecuteArgs args, t_BigID itemNCodeID) { return dal.GetItemProperty(args, itemNCodeID); }
        private static object FetchStockBillDetail(IDALMMItemBase dal, DALExecuteArgs args, t_BigID itemNCodeID) { return dal.GetStockBillDetailByItemNCodeID(args, itemNCodeID); }
        private static object FetchAttribConfigUser(IDALMMItemBase dal, DALExecuteArgs args) { return dal.GetBDItemAttribConfigUser(args); }
        private static object IsItemInUse(IDALMMItemBase dal, DALExecuteArgs args, t_BigID itemNCodeID) { return dal.VerifyIsBeUsed(args, itemNCodeID); }
        private static void DeleteItem(IDALMMItemBase dal, DALExecuteArgs args, t_BigID itemNCodeID) { dal.Delete(args, itemNCodeID); }
        private static bool ItemExists(IDALMMItemBase dal, DALExecuteArgs args, t_BigID nCodeItemID, t_nDesc nCodeName) { return dal.VerifyIfExists(args, nCodeItemID, nCodeName); }
        private static bool IsNCodeLeaf(IDALMMItemBase dal, DALExecuteArgs args, t_BigID nCodeItemID) { return dal.VerifyNCodeIsLeaf(args, nCodeItemID); }
        private static bool CodeExistsForUpsert(IDALMMItemBase dal, DALExecuteArgs args, t_ID nCodeClassID, t_nDesc nCode, t_BigID nCodeItemID) { return dal.ExistsCodeInsertUpdate(args, nCodeClassID, nCode, nCodeItemID); }

        private static void UpdateItemFull(IDALMMItemBase dal, DALExecuteArgs args, t_BigID ItemNCodeID, t_nDesc ItemNCode, t_nDesc ItemNCodeName,
            t_Qty DoorComputePriceMinArea, t_Status DoorComputePriceMethod, t_Desc UOM, t_BigID ItemPropertyNCodeID01, t_Price DefaultDoorPricePolicy,
            t_BigID MeterialSeriesNCodeID, t_Qty DoorFanQty, t_Qty DoorWaistQty, t_Qty DefaultSNQty, t_Bool UnNeedArrangeFlow, t_nDesc Description,
            t_BigID CanningTypeNCodeID, t_Bool IsRestrainBill, t_ID PurchasePeriods, t_Qty SafetyFactor, t_Desc CargoPosition, t_ID ItemType,
            t_Price ItemEvaluatePrice, t_Qty CuttingHeight, t_BigID DefaultSupplierNCodeID, t_Price PurchasePrice, t_Formula PurchaseComputePriceMode)
        {
            dal.Update(args, ItemNCodeID, ItemNCode, ItemNCodeName, DoorComputePriceMinArea, DoorComputePriceMethod, UOM, ItemPropertyNCodeID01,
                DefaultDoorPricePolicy, MeterialSeriesNCodeID, DoorFanQty, DoorWaistQty, DefaultSNQty, UnNeedArrangeFlow, Description, CanningTypeNCodeID,
                IsRestrainBill, PurchasePeriods, SafetyFactor, CargoPosition, ItemType, ItemEvaluatePrice, CuttingHeight, DefaultSupplierNCodeID,
                PurchasePrice, PurchaseComputePriceMode);
        }

        /// <summary>Tells the numbering service about a changed code (APPUploadDataRecord_Update).</summary>
        private static void UpdateUploadRecord(ZENROVIO.IDALBD.IDALBDNCode dal, DALExecuteArgs args, t_Status optionData, t_ID nCodeClassID, t_BigID nCodeItemID, t_Bool nCodeIsLeaf, t_Bool nCodeIsLeafOld)
        {
            dal.APPUploadDataRecord_Update(args, optionData, nCodeClassID, nCodeItemID, nCodeIsLeaf, nCodeIsLeafOld);
        }

        private static bool IsStringEqual(object first, string second) { return string.Equals(first == null ? null : first.ToString(), second); }
        private static bool IsStringNotEqual(object first, string second) { return !IsStringEqual(first, second); }
        private static object TrimEndChars(string value, char[] chars) { return value.TrimEnd(chars); }
        private static object GetRows(object table) { return ((DataTable)table).Rows; }
        private static int GetCount(object rows) { return ((DataRowCollection)rows).Count; }
        private static decimal NToDecimal(object value) { return Convert.ToDecimal(value); }
        private static bool IsGreaterOrEqual(decimal first, decimal second) { return first >= second; }
        /// <summary>Whether the web-order module is bought (a purchase check: PermissionControl).</summary>
        private static bool IsWebOrderEnabled() { return PermissionControl.App_WebOrder; }

        private sealed partial class BatchImportContext
        {
            public BLLMMItemBase Owner;
            /// <summary>The profile (DTMeterial), glass (DTGlass) and fitting (DTFitting) sheets.</summary>
            public t_Table ItemTable;
            public t_Table CodeTable;
            public t_Table FormulaTable;
            public DALExecuteArgs ExecuteArgs;
            /// <summary>Series, glass category and fitting category ids by name; profile, glass and fitting ids by code.</summary>
            public Dictionary<string, long> ItemIdMap;
            public Dictionary<string, long> CodeIdMap;
            public Dictionary<string, long> StatusIdMap;
            public Dictionary<string, long> ItemCodeMap;
            public Dictionary<string, long> NameIdMap;
            public Dictionary<string, long> QtyIdMap;
            /// <summary>The import's error messages, one a line.</summary>
            public string ItemName;

            private static decimal ToDecimalValue(object value) { return Convert.ToDecimal(value); }
            private static long ToLong(object value) { return Convert.ToInt64(value); }
            private static int ToInt(object value) { return Convert.ToInt32(value); }
            private static bool IsBlank(string value) { return string.IsNullOrEmpty(value); }
            private static object TrimEndChars(string value, char[] chars) { return value.TrimEnd(chars); }
            private static object SelectRows(DataTable table, string filter) { return table.Select(filter); }
            private static DateTime GetNow() { return DateTime.Now; }
            private static bool GetDisplaySolreliaFlag() { return PermissionControl.DisplaySOLRELIA; }
            private static bool IsSimpleBill() { return PermissionControl.App_SimpleBill; }

            private static object CallExistsSeries(IDALMMItemBase dal, DALExecuteArgs args, t_nDesc name, t_ID nCodeClassID)
            {
                return dal.ExistsSeries(args, name, nCodeClassID);
            }

            private static object ExistsItemByCode(IDALMMItemBase dal, DALExecuteArgs args, t_nDesc code, t_Status nCodeClassID, t_Status itemType)
            {
                return dal.ExistsItemBaseByCode(args, code, nCodeClassID, itemType);
            }

            private static object GetStockBillDetails(IDALMMItemBase dal, DALExecuteArgs args, t_BigID itemNCodeID, t_Qty attrib1, t_Qty attrib2, t_Qty attrib3, t_nDesc attrib4, t_nDesc attrib5, t_nDesc attrib6)
            {
                return dal.GetStockBillDetailByAttrib(args, itemNCodeID, attrib1, attrib2, attrib3, attrib4, attrib5, attrib6);
            }

            private static bool ExistsCodeForName(IDALMMItemBase dal, DALExecuteArgs args, t_nDesc name)
            {
                return dal.GetExistsBDNCode4Name(args, name);
            }

            private static object GetUomByName(IDALMMUOM dal, DALExecuteArgs args, t_nDesc name)
            {
                return dal.GetUOMByName(args, name);
            }

            private static void ApproveStockBillHeader(ZENROVIO.IBLLIM.IBLLStockBillHeader bll, DALExecuteArgs args, t_BigID sessionID, t_BigID stockBillNo)
            {
                bll.IMStockBillHeader_Approve(args, sessionID, stockBillNo);
            }

            private static void UpdateItemCompany(ZENROVIO.IBLLMM.IBLLMMItemCompany bll, DALExecuteArgs args, t_BigID itemCompanyID, t_BigID itemNCodeID,
                t_Qty attrib1, t_Qty attrib2, t_Qty attrib3, t_nDesc attrib4, t_nDesc attrib5, t_nDesc attrib6, t_Qty lowStorage, t_Qty highStorage,
                t_Qty safetyStorage, t_Float sndUOMRate, t_Bool isLockRate, t_Qty sndLowStorage, t_Qty sndHighStorage, t_Qty sndSafetyStorage,
                t_Amount colorChargeAmount, t_Qty safetyFactor, t_Desc cargoPosition, t_Price purchasePrice)
            {
                bll.Update(args, itemCompanyID, itemNCodeID, attrib1, attrib2, attrib3, attrib4, attrib5, attrib6, lowStorage, highStorage, safetyStorage,
                    sndUOMRate, isLockRate, sndLowStorage, sndHighStorage, sndSafetyStorage, colorChargeAmount, safetyFactor, cargoPosition, purchasePrice);
            }
        }
    }
}
