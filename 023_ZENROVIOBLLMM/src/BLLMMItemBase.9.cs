/*
 * Business-layer wrappers for the mutual-replacement (物料互相替换) material items. Each public method
 * forwards its arguments to the mMMItemBase data object, then makes a second call on that same
 * object for the before/after child pair, passing the same args to both. Insert and Update first
 * write the item row, then call UpdateChildItemAB with the host ID and the before and after IDs.
 * Delete removes the row, then calls DeleteChildItemAB with only the item ID. Nothing is validated
 * or branched here, so an exception from the first call stops the method before the second call
 * runs.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALMM;
using ZENROVIO.IDALBL;
using ZENROVIO.IDALPT;
using ZENROVIO.IDAL;
using ZENROVIO.IDALBD;
using ZENROVIO.IDALCommon;
using ZENROVIO.BLLCommon.Validate;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLMM;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// 清单定义表
    /// </summary>
    public partial class BLLMMItemBase : BLLObjectBase, IBLLMMItemBase
    {
        #region "物料互相替换"
        #region 物料互相替换 增加 插入物料芯子
        /// <summary>
        /// 物料互相替换 增加 插入物料芯子
        /// </summary> 
        public void WPDisconnectItem_Insert(
            DALExecuteArgs args,
            t_BigID MMItemBaseHostID,
            t_nUser CreateRefID,
            out t_BigID MMItemBaseSubsID,
            t_BigID MMItemBaseSubsIDGoalID,
            t_BigID MMItemBaseSubsIDBefore,
            t_BigID MMItemBaseSubsIDAfter,
            t_BigID MMItemBaseType,
            t_BigID MMItemIndex,
            t_BigID MeterialSeriesCairTypeID,
            t_BigID DicCustFamilyCodeID,
            t_Desc Remark,
            t_Desc MachiningExDesc,
            t_nDesc MeterialText
          )
        {
           
            // The DAL call takes Remark and MachiningExDesc before MeterialSeriesCairTypeID and
            // DicCustFamilyCodeID, which differs from this method's parameter order, so match the
            // two lists by name, not position, when editing either; MMItemBaseSubsID is assigned
            // by this call.
            mMMItemBase.WPDisconnectItem_Insert(args, MMItemBaseHostID, CreateRefID, out MMItemBaseSubsID, MMItemBaseSubsIDGoalID, MMItemBaseSubsIDBefore, MMItemBaseSubsIDAfter, MMItemBaseType, MMItemIndex, Remark, MachiningExDesc, MeterialSeriesCairTypeID, DicCustFamilyCodeID, MeterialText);
            // Runs only after the insert returns; it receives the host and before/after IDs but
            // neither the new MMItemBaseSubsID nor the goal ID.
            mMMItemBase.UpdateChildItemAB(args, MMItemBaseHostID, MMItemBaseSubsIDBefore, MMItemBaseSubsIDAfter);
          

        }
        #endregion
        #region 物料互相替换 编辑  更新物料芯子
        /// <summary>
        /// 物料互相替换 编辑  更新物料芯子
        /// </summary> 
        public void WPDisconnectItem_Update(
           DALExecuteArgs args,
            t_BigID MMItemBaseID,
            t_nUser RefID,
            t_BigID MMItemBaseHostID,
            t_BigID MMItemBaseSubsIDGoalID,
            t_BigID MMItemBaseSubsIDBefore,
            t_BigID MMItemBaseSubsIDAfter,
            t_BigID WPProductMode,
            t_BigID WPStdQty,
            t_BigID WPLossRatio,
            t_BigID WPProductID,
            t_BigID WPMID,
            t_BigID WPUse3,
            t_BigID WPUse4,
            t_Desc Remark,
            t_Desc MachiningExDesc,
            t_nDesc MeterialText

            )
        {
            // Every parameter, including the WP fields, is forwarded in the order declared here
            // with no checks.
            mMMItemBase.WPDisconnectItem_Update(args, MMItemBaseID, RefID, MMItemBaseHostID, MMItemBaseSubsIDGoalID, MMItemBaseSubsIDBefore, MMItemBaseSubsIDAfter, WPProductMode, WPStdQty, WPLossRatio, WPProductID, WPMID, WPUse3, WPUse4, Remark, MachiningExDesc, MeterialText);
            // Same follow-up as the insert path, keyed by the host and before/after IDs passed to
            // this update rather than by MMItemBaseID.
            mMMItemBase.UpdateChildItemAB(args, MMItemBaseHostID, MMItemBaseSubsIDBefore, MMItemBaseSubsIDAfter);
        }
        #endregion
        #region 物料互相替换 删除 删除物料芯子
        /// <summary>
        /// 物料互相替换 删除 删除物料芯子
        /// </summary> 
        public void WPDisconnectItem_Delete(
           DALExecuteArgs args,
            t_BigID MMItemBaseID
           )
        {
            // Removes the item first; the child-pair cleanup below runs only if this returns
            // without throwing.
            mMMItemBase.WPDisconnectItem_Delete(args, MMItemBaseID);
            // Unlike insert and update, the cleanup uses the same MMItemBaseID and no host or
            // before/after IDs.
            mMMItemBase.DeleteChildItemAB(args, MMItemBaseID);
        }
        #endregion
        #endregion
    }
}
