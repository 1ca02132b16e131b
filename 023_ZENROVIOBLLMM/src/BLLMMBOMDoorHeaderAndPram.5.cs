/*
 * Handles door and window BOM changes for a factory series through the data layer and the
 * factory-series business object. Update and delete first find the item ID, looking it up from the
 * factory series when none is given, and read the item's approval flag outside any transaction.
 * They then run the recalculation and the series or header change inside one DBHelper.ExecInTrans
 * call, so both writes commit or fail together. UpdateProjectID hands its arguments straight to
 * the data layer.
 */
using System;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLMM;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// BLLMMBOMDoorHeaderAndPram
    /// </summary>
    public partial class BLLMMBOMDoorHeaderAndPram : BLLObjectBase, IBLLMM.IBLLMMBOMDoorHeaderAndPram
    {
        public void UpdateWindow(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID, CYSAREX.DWPUB.BLL.t_nDesc FactorySeriesName, CYSAREX.DWPUB.BLL.t_BigID DoorStructSeriesID, CYSAREX.DWPUB.BLL.t_Status MaterialSeriesType, CYSAREX.DWPUB.BLL.t_Status PullDoorType, CYSAREX.DWPUB.BLL.t_Status PushTrackType, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID)
        {
            IBLLWP.IBLLWPFactorySeries ibllWPFactorySeries = (IBLLWP.IBLLWPFactorySeries)BLLHelper.RaiseGetBLLObjectEvent(1231200);
            // The approval flag starts at 0 and changes only when an item row is found.
            t_Bool t_Bool = new t_Bool((byte)0);

            DataTable dt_ItemInfo = null;
            // Both null and 0 count as no item ID. In that case the item is looked up by factory
            // series and its NCodeItemID is written into ItemNCodeID; otherwise the row is read by
            // the given ID.
            if (ItemNCodeID.Value == null || ItemNCodeID.Value == 0)
            {
                dt_ItemInfo = (DataTable)mMMBOMDoorHeaderAndPram.GetItemInfoByWP(args, FactorySeriesID);
                if (dt_ItemInfo.Rows.Count > 0)
                {
                    ItemNCodeID.SetValueWithObject(dt_ItemInfo.Rows[0]["NCodeItemID"]);
                }
            }
            else
            {
                dt_ItemInfo = (DataTable)mMMBOMDoorHeaderAndPram.GetItemInfo(args, ItemNCodeID);
            }
            if (dt_ItemInfo.Rows.Count > 0)
            {
                t_Bool.SetValueWithObject(dt_ItemInfo.Rows[0]["NCodeApproved"]);
            }
            // This check comes after the lookup. If the series had no item row, the ID is still
            // empty, so the call throws before any transaction starts and nothing is written.
            if (ItemNCodeID.Value == null || ItemNCodeID.Value == 0)
            {
                throw new Exception("该系列名称修改失败，请关闭该界面然后再修改！");
            }
            // The recalculation runs before the factory-series update, and both run in the same
            // transaction.
            DBHelper.ExecInTransDelegate trans = delegate
            {
                mMMBOMDoorHeaderAndPram.ApproveAndCalculate(args, ItemNCodeID, t_Bool);//更新头档和权限及重新计算，触发的产地切换，需要把级联到BOMDetail中的ItemCode统一更新

                //2.更新基础产品类型
                ibllWPFactorySeries.UpdateMMBOMDoorHeaderAndPram(args, FactorySeriesID, PullDoorType, PushTrackType);
            };

            DBHelper.ExecInTrans(args, trans);
            
        }

        public void DeleteWindow(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID)
        {
            t_BigID BOMDoorHeaderID = new t_BigID();
            t_Bool t_Bool = new t_Bool();

            // Here only a null ID triggers the lookup by factory series, and that lookup throws
            // when the series has no item row.
            if (ItemNCodeID.Value == null)
            {
                using (DataTable dt_Item = (DataTable)mDALMMItemBase.BLLMMItemBase_GetByWPFactorySeriesID(args, FactorySeriesID))
                {
                    if (dt_Item.Rows.Count<=0)
                    {
                        throw new Exception("删除失败!找不到对应物料");
                    }
                    ItemNCodeID.SetValueWithObject(dt_Item.Rows[0]["NCodeItemID"]);
                }
            }
            
            // If no item row is found, BOMDoorHeaderID has no value and the flag keeps its
            // default, so the transaction below skips the recalculation and only deletes.
            using(DataTable dt_Item = (DataTable)mMMBOMDoorHeaderAndPram.GetItemBase(args, ItemNCodeID))
            {
                if (dt_Item.Rows.Count>0)
                {
                    DataRow dr = dt_Item.Rows[0];
                    BOMDoorHeaderID.SetValueWithObject(dr["BOMDoorHeaderID"]);
                    t_Bool.SetValueWithObject(dr["NCodeApproved"]);
                }
            }
            IBLLWP.IBLLWPFactorySeries ibllWPFactorySeries = (IBLLWP.IBLLWPFactorySeries)BLLHelper.RaiseGetBLLObjectEvent(1231200);
            
            DBHelper.ExecInTransDelegate trans = delegate(DALExecuteArgs transArgs)
            {
                if (BOMDoorHeaderID.Value != null)
                {
                    mMMBOMDoorHeaderAndPram.ApproveAndCalculate(transArgs, ItemNCodeID, t_Bool);//更新头档和权限及重新计算，触发的产地切换，需要把级联到BOMDetail中的ItemCode统一更新
                }
                // The delete runs whether or not a header was found, and it uses the transaction's
                // own args.
                mMMBOMDoorHeaderAndPram.DeleteBOMDoorHeader(transArgs, ItemNCodeID);
            };
            DBHelper.ExecInTrans(args, trans);
        }

        public void CopyWindow(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID, CYSAREX.DWPUB.BLL.t_nDesc FactorySeriesNameNew, out CYSAREX.DWPUB.BLL.t_BigID FactorySeriesIDNew, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID)
        {
            // An out parameter must be assigned before the method returns, so it is created first.
            FactorySeriesIDNew = new CYSAREX.DWPUB.BLL.t_BigID();
            CYSAREX.DWPUB.BLL.t_BigID newFactorySeriesID = new CYSAREX.DWPUB.BLL.t_BigID();

            IBLLWP.IBLLWPFactorySeries ibllWPFactorySeries = (IBLLWP.IBLLWPFactorySeries)BLLHelper.RaiseGetBLLObjectEvent(1231200);

            DBHelper.ExecInTransDelegate trans = delegate(DALExecuteArgs transArgs)
                {
                };
            DBHelper.ExecInTrans(args, trans);

            FactorySeriesIDNew.Value = newFactorySeriesID.Value;
        }

        /// <summary>
        /// The call passes straight through with the caller's args and opens no transaction here.
        /// </summary>
        public void UpdateProjectID(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_BigID ProjectID)
        {
            mMMBOMDoorHeaderAndPram.UpdateProjectID(args, BOMDoorHeaderID, ProjectID);
        }
    }
}
