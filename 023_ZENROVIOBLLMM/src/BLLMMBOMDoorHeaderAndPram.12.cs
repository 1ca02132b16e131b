/*
 * Groups the parameters and steps for updating, deleting and copying a factory series together
 * with its door header record, one small context class per operation. Each class exposes public
 * fields that the caller fills in, and one method that takes the DALExecuteArgs and reaches back
 * through Owner to call the outer class's header methods and its data members. An update checks
 * that the name is unique, unapproves the series when it is valid, and updates the factory series.
 * It then rebuilds the header from the first row of ParmTable, syncs the item name and checks the
 * result. A delete unapproves the series when it is approved, then removes the series and then the
 * header item. A copy duplicates the series, duplicates the header under the new name, and links
 * the new header to the new series.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;
using ZENROVIO.IBLLMM;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMDoorHeaderAndPram : BLLObjectBase, IBLLMMBOMDoorHeaderAndPram
    {
        /// <summary>
        /// Carries the inputs for an update. Owner, FactorySeriesService, ParmTable and ExecuteArgs
        /// must be set before UpdateFactorySeries runs, because the method dereferences every one
        /// of them.
        /// </summary>
        private sealed class UpdateSeriesContext
        {
            public DALExecuteArgs ExecuteArgs;
            public CYSAREX.DWPUB.BLL.t_BigID SeriesId;
            public CYSAREX.DWPUB.BLL.t_nDesc SeriesName;
            public CYSAREX.DWPUB.BLL.t_Bool ValidFlag;
            public IBLLWPFactorySeries FactorySeriesService;
            public CYSAREX.DWPUB.BLL.t_BigID ItemId;
            public CYSAREX.DWPUB.BLL.t_BigID OwnerId;
            public CYSAREX.DWPUB.BLL.t_Status FirstStatus;
            public CYSAREX.DWPUB.BLL.t_Status SecondStatus;
            public CYSAREX.DWPUB.BLL.t_Status ThirdStatus;
            public DataTable ParmTable;
            public BLLMMBOMDoorHeaderAndPram Owner;

            /// <summary>
            /// Any exception thrown here stops the remaining steps, so the order matters. The
            /// duplicate check comes before every write, and the item-name check comes after all of
            /// them.
            /// </summary>
            internal void UpdateFactorySeries(DALExecuteArgs o)
            {
                //检查款式名称是否已经存在
                if (Owner.mMMBOMDoorHeaderAndPram.VerifyFactoryName(ExecuteArgs, SeriesId, SeriesName) == true)
                {
                    // Thrown before anything is written, so a duplicate name leaves the data
                    // unchanged by this method.
                    throw new Exception("该系列名称已存在！");
                }

                // Only a ValidFlag of exactly 1 unapproves SeriesId before the series update; any
                // other value skips this step.
                if (ValidFlag.Value == 1)
                {
                    Owner.mIBLLBDNCode.UnApprove(o, SeriesId);
                }

                FactorySeriesService.WPFactorySeries_Update(o, ItemId, SeriesName, OwnerId, FirstStatus, SecondStatus, ThirdStatus);

                // An empty ParmTable skips the header update entirely. Only row 0 is read, so any
                // further rows have no effect.
                if (ParmTable.Rows.Count > 0)
                {
                    DataRow dr = ParmTable.Rows[0];

                    // The header name comes from SeriesName rather than from the row, so the
                    // header takes the new series name.
                    CYSAREX.DWPUB.BLL.t_nDesc p_FactoryName = new CYSAREX.DWPUB.BLL.t_nDesc(SeriesName.Value);
                    CYSAREX.DWPUB.BLL.t_BigID p_ItemNCodeID = new CYSAREX.DWPUB.BLL.t_BigID(dr["ItemPropertyNCodeID01"]);
                    CYSAREX.DWPUB.BLL.t_Qty p_DoorComputePriceMinArea = new CYSAREX.DWPUB.BLL.t_Qty(dr["DoorComputePriceMinArea"]);
                    CYSAREX.DWPUB.BLL.t_Status p_DoorComputePriceMethod = new CYSAREX.DWPUB.BLL.t_Status(dr["DoorComputePriceMethod"]);
                    CYSAREX.DWPUB.BLL.t_Desc p_UOM = new CYSAREX.DWPUB.BLL.t_Desc(dr["UOM"]);
                    CYSAREX.DWPUB.BLL.t_nDesc p_Description = new CYSAREX.DWPUB.BLL.t_nDesc(dr["Description"]);
                    // The three text fields are always sent as default values, whatever the row
                    // holds.
                    CYSAREX.DWPUB.BLL.t_nDesc p_Text1 = default(CYSAREX.DWPUB.BLL.t_nDesc);
                    CYSAREX.DWPUB.BLL.t_nDesc p_Text2 = default(CYSAREX.DWPUB.BLL.t_nDesc);
                    CYSAREX.DWPUB.BLL.t_BigID p_BOMDoorHeaderID = new CYSAREX.DWPUB.BLL.t_BigID(dr["BOMDoorHeaderID"]);
                    CYSAREX.DWPUB.BLL.t_nDesc p_Text3 = default(CYSAREX.DWPUB.BLL.t_nDesc);
                    CYSAREX.DWPUB.BLL.t_BigDesc p_DoorPriceQtyFormula = new CYSAREX.DWPUB.BLL.t_BigDesc(dr["DoorPriceQtyFormula"]);
                    CYSAREX.DWPUB.BLL.t_Bool p_EnableAutoCreatePrice = default(CYSAREX.DWPUB.BLL.t_Bool);
                    // The flag is set only when the column's string form is exactly "1". For
                    // example, 1 or "1" sets it, while 0, a bool true (which prints as "True") or
                    // DBNull leave it at default.
                    if (dr["ApproveAutoCalculate"] != DBNull.Value)
                    {
                        if (dr["ApproveAutoCalculate"].ToString() == "1")
                        {
                            p_EnableAutoCreatePrice.SetValueWithObject(1);
                        }
                    }
                    CYSAREX.DWPUB.BLL.t_Price p_DefaultDoorPricePolicy = new CYSAREX.DWPUB.BLL.t_Price(dr["DefaultDoorPricePolicy"]);
                    CYSAREX.DWPUB.BLL.t_BigID p_MeterialSeriesNCodeID = new CYSAREX.DWPUB.BLL.t_BigID(dr["MeterialSeriesNCodeID"]);
                    CYSAREX.DWPUB.BLL.t_Qty p_DoorFanQty = new CYSAREX.DWPUB.BLL.t_Qty(dr["DoorFanQty"]);
                    CYSAREX.DWPUB.BLL.t_Qty p_DoorWaistQty = new CYSAREX.DWPUB.BLL.t_Qty(dr["DoorWaistQty"]);
                    CYSAREX.DWPUB.BLL.t_Qty p_DefaultSNQty = new CYSAREX.DWPUB.BLL.t_Qty(dr["DefaultSNQty"]);

                    //0 非串联 //1 串联
                    CYSAREX.DWPUB.BLL.t_Bool p_UnNeedArrangeFlow = default(CYSAREX.DWPUB.BLL.t_Bool);
                    // This follows the same "1"-only rule as ApproveAutoCalculate.
                    if (dr["UnNeedArrangeFlow"] != DBNull.Value)
                    {
                        if (dr["UnNeedArrangeFlow"].ToString() == "1")
                        {
                            p_UnNeedArrangeFlow.SetValueWithObject(1);
                        }
                    }
                    CYSAREX.DWPUB.BLL.t_BigID p_RouteNCodeID = new CYSAREX.DWPUB.BLL.t_BigID(dr["RouteNCodeID"]);
                    CYSAREX.DWPUB.BLL.t_BigID p_CanningTypeNCodeID = new CYSAREX.DWPUB.BLL.t_BigID(dr["CanningTypeNCodeID"]);
                    CYSAREX.DWPUB.BLL.t_Qty p_LimitTime = new CYSAREX.DWPUB.BLL.t_Qty(dr["LimitTime"]);
                    CYSAREX.DWPUB.BLL.t_BigID p_BOMDoorStructHeaderID = new CYSAREX.DWPUB.BLL.t_BigID(dr["BOMDoorStructHeaderID"]);
                    CYSAREX.DWPUB.BLL.t_BigID p_ProjectID = new CYSAREX.DWPUB.BLL.t_BigID(dr["ProjectID"]);
                    CYSAREX.DWPUB.BLL.t_Status p_BOMDoorHeaderType = new CYSAREX.DWPUB.BLL.t_Status(dr["BOMDoorHeaderType"]);

                    CYSAREX.DWPUB.BLL.t_BigID p_BOMDoorWPPictureID = default(CYSAREX.DWPUB.BLL.t_BigID);
                    // The column is optional. Reading a missing column from a DataRow throws, so
                    // the value stays at default when the column is absent.
                    if (ParmTable.Columns.Contains("BOMDoorWPPictureID") == true)
                    {
                        p_BOMDoorWPPictureID.SetValueWithObject(dr["BOMDoorWPPictureID"]);
                    }
                    CYSAREX.DWPUB.BLL.t_ID p_ItemType = new CYSAREX.DWPUB.BLL.t_ID(dr["ItemType"]);

                    CYSAREX.DWPUB.BLL.t_BigID p_SNProgramSQLID = default(CYSAREX.DWPUB.BLL.t_BigID);
                    // This is optional in the same way as BOMDoorWPPictureID.
                    if (ParmTable.Columns.Contains("SNProgramSQLID") == true)
                    {
                        p_SNProgramSQLID.SetValueWithObject(dr["SNProgramSQLID"]);
                    }

                    CYSAREX.DWPUB.BLL.t_Qty p_ReturnQty;
                    // The login name comes from ExecuteArgs, and the image argument is always
                    // passed as default.
                    Owner.Update(o, default(CYSAREX.DWPUB.BLL.t_BigID), new CYSAREX.DWPUB.BLL.t_nUser(ExecuteArgs.LoginName), default(CYSAREX.DWPUB.BLL.t_BigID), SeriesId,
                        p_FactoryName, p_ItemNCodeID, p_DoorComputePriceMinArea, p_DoorComputePriceMethod, p_UOM, p_Description,
                        p_Text1, p_Text2, p_BOMDoorHeaderID, out p_ReturnQty, p_Text3, p_DoorPriceQtyFormula, p_EnableAutoCreatePrice,
                        p_DefaultDoorPricePolicy, p_MeterialSeriesNCodeID, p_DoorFanQty, p_DoorWaistQty, p_DefaultSNQty,
                        p_UnNeedArrangeFlow, p_RouteNCodeID, p_CanningTypeNCodeID, p_LimitTime, p_BOMDoorStructHeaderID,
                        p_ProjectID, p_BOMDoorHeaderType, default(CYSAREX.DWPUB.BLL.t_Image), p_BOMDoorWPPictureID, p_ItemType, p_SNProgramSQLID);
                }

                // The item name is synced after the header update, then checked again. If the
                // stored names still differ, the save is rejected with an exception.
                Owner.mMMBOMDoorHeaderAndPram.UpdateItemName(o, SeriesId, ItemId, SeriesName);
                if (Owner.mMMBOMDoorHeaderAndPram.VerifyFactoryNameIsNotEqualsItemName(o, SeriesId, ItemId) == true)
                {
                    throw new Exception("本次保存失败！请重新修改系列名称！");
                }
            }
        }

        /// <summary>
        /// Carries the inputs for a delete. FactoryId is the value that gets unapproved, while
        /// SeriesId and ItemId are the ones that get deleted.
        /// </summary>
        private sealed class DeleteSeriesContext
        {
            public CYSAREX.DWPUB.BLL.t_Bool ApproveFlag;
            public CYSAREX.DWPUB.BLL.t_BigID FactoryId;
            public IBLLWPFactorySeries FactorySeriesService;
            public CYSAREX.DWPUB.BLL.t_BigID SeriesId;
            public CYSAREX.DWPUB.BLL.t_BigID ItemId;
            public BLLMMBOMDoorHeaderAndPram Owner;

            internal void DeleteFactorySeries(DALExecuteArgs o)
            {
                // Unapproval happens only when ApproveFlag is 1, and it comes before both
                // deletions.
                if (ApproveFlag.Value == 1)
                {
                    Owner.mIBLLBDNCode.UnApprove(o, FactoryId);
                }
                // The series is removed first, then the header item. The user name for the header
                // delete is taken from o.LoginName.
                FactorySeriesService.WPFactorySeries_Delete(o, SeriesId);
                Owner.Delete(o, default(CYSAREX.DWPUB.BLL.t_BigID), new CYSAREX.DWPUB.BLL.t_nUser(o.LoginName), default(CYSAREX.DWPUB.BLL.t_BigID), ItemId);
            }
        }

        /// <summary>
        /// Carries the inputs for a copy. NewSeriesId is an output that is filled in during
        /// CopyFactorySeries and stays readable by the caller afterwards.
        /// </summary>
        private sealed class CopySeriesContext
        {
            public IBLLWPFactorySeries FactorySeriesService;
            public CYSAREX.DWPUB.BLL.t_BigID SeriesId;
            public CYSAREX.DWPUB.BLL.t_nDesc SeriesName;
            public CYSAREX.DWPUB.BLL.t_BigID NewSeriesId;
            public CYSAREX.DWPUB.BLL.t_BigID SourceSeriesId;
            public BLLMMBOMDoorHeaderAndPram Owner;

            internal void CopyFactorySeries(DALExecuteArgs o)
            {
                CYSAREX.DWPUB.BLL.t_BigID p_NewBOMDoorHeaderAndPramID;
                CYSAREX.DWPUB.BLL.t_BigID p_NewFactorySeriesModelID;
                // The new series id is written straight into the NewSeriesId field, so the linking
                // step below and the caller can both see it.
                FactorySeriesService.WPFactorySeries_Copy(o, SeriesId, SeriesName, out NewSeriesId);
                // The header is copied from SourceSeriesId, not from SeriesId, under the new name.
                // The new factory series model id it returns is not passed on anywhere.
                Owner.Copy(o, SourceSeriesId, SeriesName, out p_NewBOMDoorHeaderAndPramID, out p_NewFactorySeriesModelID, default(CYSAREX.DWPUB.BLL.t_BigID));
                // This links the copied header to the copied series. It must run after both
                // copies, since it needs both of their new ids.
                Owner.mMMBOMDoorHeaderAndPram.UpdateWPFactorySeriesID(o, NewSeriesId, p_NewBOMDoorHeaderAndPramID);
            }
        }
    }
}
