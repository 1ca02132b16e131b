/*
 * Business-layer operations on item (part) records. Each public method carries the DALTransaction
 * attribute and passes its work to the data-access object mMMItemBase. Insert and update first
 * write the item row and then keep the item's link to a barcode rule and header item in step
 * through the WPDisconnectItem calls. Transfer turns each target ID string into a number and runs
 * one transfer call per target against the same source item.
 */
using System;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLMM;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
namespace ZENROVIO.BLLMM
{
    public partial class BLLMMItemBase : BLLObjectBase, IBLLMMItemBase
    {
        //添加一条部件信息到数据库
        [DALTransaction]
        public void InsertMaterial(DALExecuteArgs eArgs, ref t_BigID out_ItemID, ref t_nDesc in_ItemCode, t_nDesc in_ItemName, t_Qty in_SafeQty,
            t_Desc in_Remark, t_Status in_Status, t_BigID in_AssistUOM, t_Price in_ReferenceCost, t_BigID in_CompanyID, t_Qty in_LimitQty, t_Qty in_MinQty,
            t_Qty in_MaxQty, t_Bool in_IsBatch, t_nDesc in_CharacterBarcode, t_Status in_BarcodeRule, t_BigID in_CharScheme, t_Bool in_IsBarcode,
            t_ID in_CompanyBarcodeRuleID, t_Qty in_PickQty, t_Desc in_UnKeyRemark, t_BigID out_MaterialUnitID, t_Status out_MaterialUnitStatus,
            t_Qty in_QtyPerUnitKey, t_Price in_CostPrice, t_Formula in_UnitToKeyFormula, t_Bool in_IsLot, t_Bool in_IsSNRecordDetail, t_Bool in_IsApproveBySN,
            t_Bool in_IsSemiFinish, t_Bool in_IsSemiFinishReport, t_Bool in_IsWIP, t_Bool in_IsSNDefectRecord, t_ID in_PickSource, t_ID in_PickUnitID,
            t_Bool in_IsBOM2Header, t_Float in_PickUOMFCRate, t_ID in_DefPickMethodByUOMSchemeID, t_ID in_DefPickMethodByUOMID, t_ID in_AssistUOMSchemeID,
            t_ID in_AssistUOMID, t_Qty in_SA_InputTolLowerLimitByQty, t_Qty in_SA_InputTolUpperLimitByQty, t_Qty in_SA_InputTolLowerLimit,
            t_Qty in_SA_InputTolUpperLimit, t_nDesc in_MasterBarcodeRuleName, t_Bool in_AllowBarcodeLimitQty, t_BigID in_BarcodeRuleID, t_BigID in_HeaderItemID,
            t_Amount in_MasterBarcodeLimitQty, t_Price in_OrigCurrencyPrice, t_ID in_OrigCurrencyID, t_ID in_PickDefLocationCode,
            t_Bool in_IsOtherInfoImport)
        {
            //插入部件
            mMMItemBase.DALMMItemBase_InsertMaterial(eArgs, ref out_ItemID, ref in_ItemCode, in_ItemName, in_SafeQty, in_Remark, in_Status, in_AssistUOM,
                in_ReferenceCost, in_CompanyID, in_LimitQty, in_MinQty, in_MaxQty, in_IsBatch, in_CharacterBarcode, in_BarcodeRule, in_CharScheme, in_IsBarcode,
                in_CompanyBarcodeRuleID, in_PickQty, in_UnKeyRemark, out_MaterialUnitID, out_MaterialUnitStatus, in_QtyPerUnitKey, in_CostPrice,
                in_UnitToKeyFormula, in_IsLot, in_IsSNRecordDetail, in_IsApproveBySN, in_IsSemiFinish, in_IsSemiFinishReport, in_IsWIP,
                in_PickSource, in_PickUnitID, in_IsBOM2Header, in_PickUOMFCRate, in_DefPickMethodByUOMSchemeID, in_DefPickMethodByUOMID, in_AssistUOMSchemeID,
                in_AssistUOMID, in_SA_InputTolLowerLimitByQty, in_SA_InputTolUpperLimitByQty, in_SA_InputTolLowerLimit, in_SA_InputTolUpperLimit,
                in_MasterBarcodeRuleName, in_AllowBarcodeLimitQty, in_BarcodeRuleID, in_HeaderItemID, in_MasterBarcodeLimitQty, in_OrigCurrencyPrice,
                in_OrigCurrencyID, in_PickDefLocationCode, in_IsOtherInfoImport);
            //工艺路线
            if (in_BarcodeRuleID.Value != null && in_HeaderItemID.Value != null)
            {
                // The link is written only when both the barcode rule and the header item are
                // given, and only after the insert. out_ItemID was passed by ref to the insert, so
                // any ID the insert assigns to it is the one used here. If only one of the two
                // values is given, no link is written.
                mMMItemBase.WPDisconnectItem_UpdateInsert(eArgs, out_ItemID, in_BarcodeRuleID, in_HeaderItemID);
            }

        }

        //修改部件信息
        [DALTransaction]
        public void UpdateMaterial(DALExecuteArgs eArgs, t_BigID in_ItemID, ref t_nDesc in_ItemCode, t_nDesc in_ItemName, t_Qty in_SafeQty,
            t_Desc in_Remark, t_Status in_Status, t_BigID in_AssistUOM, t_Price in_ReferenceCost, t_BigID in_CompanyID, t_Qty in_LimitQty, t_Qty in_MinQty,
            t_Qty in_MaxQty, t_Bool in_IsBatch, t_nDesc in_CharacterBarcode, t_Status in_BarcodeRule, t_BigID in_CharScheme, t_Bool in_IsBarcode,
            t_ID in_CompanyBarcodeRuleID, t_Qty in_PickQty, t_Desc in_UnKeyRemark, t_BigID in_MaterialUnitID, t_Status in_MaterialUnitStatus,
            t_Qty in_QtyPerUnitKey, t_Price in_CostPrice, t_Formula in_UnitToKeyFormula, t_Bool in_IsLot, t_Bool in_IsSNRecordDetail, t_Bool in_IsApproveBySN,
            t_Bool in_IsSemiFinish, t_Bool in_IsSemiFinishReport, t_Bool in_IsWIP, t_Bool in_IsSNDefectRecord, t_ID in_PickSource, t_ID in_PickUnitID,
            t_Bool in_IsBOM2Header, t_Float in_PickUOMFCRate, t_ID in_DefPickMethodByUOMSchemeID, t_ID in_DefPickMethodByUOMID, t_ID in_AssistUOMSchemeID,
            t_ID in_AssistUOMID, t_Qty in_SA_InputTolLowerLimitByQty, t_Qty in_SA_InputTolUpperLimitByQty, t_Qty in_SA_InputTolLowerLimit,
            t_Qty in_SA_InputTolUpperLimit, t_nDesc in_MasterBarcodeRuleName, t_Bool in_AllowBarcodeLimitQty, t_BigID in_BarcodeRuleID, t_BigID in_HeaderItemID,
            t_Amount in_MasterBarcodeLimitQty, t_Price in_OrigCurrencyPrice, t_ID in_OrigCurrencyID, t_ID in_PickDefLocationCode, t_Bool in_IsOtherInfoImport,
            t_BigID in_OrigBarcodeRuleID, t_BigID in_OrigHeaderItemID)
        {
            // The arguments follow the data-layer method's parameter order, which differs from
            // this method's own order (for example, in_Status comes before in_Remark, and
            // in_OrigCurrencyPrice sits after in_MaterialUnitStatus). Match arguments by name, not
            // position, when changing this call.
            mMMItemBase.DALMMItemBase_UpdateMaterial(eArgs, in_ItemID, ref in_ItemCode, in_ItemName, in_SafeQty, in_Status, in_Remark, in_AssistUOM,
                    in_ReferenceCost, in_CompanyID, in_LimitQty, in_MinQty, in_MaxQty, in_IsBatch, in_CharacterBarcode, in_CharScheme, in_IsBarcode,
                    in_CompanyBarcodeRuleID, in_PickQty, in_UnKeyRemark, in_MaterialUnitStatus, in_OrigCurrencyPrice, in_QtyPerUnitKey, in_MaterialUnitID, in_CostPrice,
                    in_UnitToKeyFormula, in_IsLot, in_IsSNRecordDetail, in_IsApproveBySN, in_IsSemiFinish, in_IsSemiFinishReport, in_IsWIP,
                    in_PickSource, in_PickUnitID, in_IsBOM2Header, in_PickUOMFCRate, in_DefPickMethodByUOMSchemeID, in_DefPickMethodByUOMID, in_AssistUOMSchemeID,
                    in_AssistUOMID, in_SA_InputTolLowerLimitByQty, in_SA_InputTolUpperLimitByQty, in_SA_InputTolLowerLimit, in_SA_InputTolUpperLimit,
                    in_MasterBarcodeRuleName, in_AllowBarcodeLimitQty, in_BarcodeRuleID, in_HeaderItemID, in_MasterBarcodeLimitQty,
                    in_OrigCurrencyID, in_PickDefLocationCode, in_IsOtherInfoImport);
            //工艺路线
            if (in_BarcodeRuleID.Value != null && in_HeaderItemID.Value != null)
            {
                // The pairing is rewritten only when either value differs from the caller's
                // original pair. For example, original rule 5 with header 9 and new rule 5 with
                // header 9 means no call, while a new header of 10 triggers the rewrite.
                if (in_OrigBarcodeRuleID.Value != in_BarcodeRuleID.Value || in_OrigHeaderItemID.Value != in_HeaderItemID.Value)
                {
                    // The item ID is taken from the in_ItemID argument, since the update does not
                    // produce a new one.
                    mMMItemBase.WPDisconnectItem_UpdateInsert(eArgs, in_ItemID, in_BarcodeRuleID, in_HeaderItemID);
                }
            }
            else if (in_BarcodeRuleID.Value == null && in_HeaderItemID.Value == null)
            {
                // The link is removed only when both values are cleared. When exactly one of them
                // is null, neither branch runs and the existing link stays as it was.
                mMMItemBase.WPDisconnectItem_DeleteByItemID(eArgs, in_ItemID);
            }
        }

        /// <summary>
        /// 物料转移
        /// </summary>
        [DALTransaction]
        public void TransferMeterial(DALExecuteArgs eArgs, t_BigID iOrigItemID, string[] iNewItemID)
        {
            // This single variable is reassigned on every loop pass, so each transfer call gets
            // the ID built in that pass.
            t_BigID in_ItemID;
            // An empty array makes no transfer calls. Targets are handled in array order, and a
            // duplicate ID is transferred again.
            for (int i = 0; i < iNewItemID.Length; i++)
            {
                // Convert.ToInt64 throws FormatException for non-numeric text and
                // OverflowException for values outside the long range. A failure stops the loop,
                // so later targets in the array are not reached.
                in_ItemID = new t_BigID(Convert.ToInt64(iNewItemID[i]));
                // The new item ID is passed first and the source item second, which is the reverse
                // of this method's own parameter order.
                mMMItemBase.TransferMeterial(eArgs, in_ItemID, iOrigItemID);
            }
        }


    }
}
