/*
 * Three private holders carry the arguments for updating, deleting and copying a BOM door header,
 * each pointing back to its Owner for data access. The update path writes the item base and its
 * item type, then the door header and its struct header, and then rebuilds the door parameter
 * values from parallel carriage-return-separated texts, rounding numeric ones. After that it
 * regenerates the parameter formulas twice and writes a log entry. The delete path removes the
 * header and then the item base, then logs. All calls share the caller's qEA.
 */
using System;
using System.Data;

using CYSAREX.DWPUB.BLL;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLMM;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMDoorHeaderAndPram : BLLObjectBase, IBLLMMBOMDoorHeaderAndPram
    {
        /// <summary>
        /// 修改产品公式时使用的资料
        /// </summary>
        private sealed class BOMDoorHeaderUpdateValues
        {
            public t_BigID SourceHeaderId;
            /// <summary>
            /// Passed into MMBOMDoorHeader_Update together with the other header fields.
            /// </summary>
            public t_BigID TargetHeaderId;
            public t_BigID ItemBaseId;
            public t_nDesc FormulaName;
            public t_Qty Quantity;
            public t_Status Status;
            public t_Desc Description;
            public t_BigID ParentId;
            public t_Price Price;
            public t_BigID ReferenceId;
            public t_Qty PrimaryQuantity;
            public t_Qty SecondaryQuantity;
            public t_Qty TertiaryQuantity;
            public t_Bool IsEnabled;
            public t_nDesc Remark;
            public t_BigID GroupId;
            public t_ID ItemTypeId;
            public t_BigID DoorHeaderId;
            public t_BigID BomHeaderId;
            public t_nUser UpdateUser;
            public t_ID DoorTypeId;
            public t_ID ParmId;
            public t_BigDesc LongDescription;
            public t_Bool IsDefault;
            public t_Qty TotalQuantity;
            public t_BigID LinkedId;
            public t_Status DisplayStatus;
            public t_Image Picture;
            public t_BigID OwnerId;
            public t_BigID ProductId;
            public t_BigID StructHeaderId;
            /// <summary>
            /// ParmNameText, ParmValueText and ParmDigitsText are parallel lists split on '\r', so
            /// the Nth entry of each belongs to the same parameter.
            /// </summary>
            public t_nDesc ParmNameText;
            public t_nDesc ParmValueText;
            public t_nDesc ParmDigitsText;
            /// <summary>
            /// Supplies every data-access and BLL member used below, so it must be set before
            /// either Execute method runs.
            /// </summary>
            public BLLMMBOMDoorHeaderAndPram Owner;

            /// <summary>
            /// 保存产品公式及门框参数值
            /// </summary>
            /// <param name="qEA">数据库访问参数</param>
            internal void ExecuteDoorParmUpdate(DALExecuteArgs qEA)
            {
                t_nDesc outDesc = new t_nDesc();
                // Only the leading arguments come from this holder; the trailing ones are always
                // passed as fixed defaults.
                this.Owner.mIBLLMMItemBase.Update(qEA, ItemBaseId, ref outDesc, FormulaName, Quantity, Status, Description, ParentId, Price, ReferenceId,
                    PrimaryQuantity, SecondaryQuantity, TertiaryQuantity, IsEnabled, Remark, GroupId,
                    new t_Bool(0), new t_ID(0), new t_Qty(1m), new t_Desc(), new t_Price(), new t_Qty(0m), new t_BigID(), new t_Price(0m), new t_Formula());

                this.Owner.mDALMMItemBase.BLLMMItemBase_UpdateItemType4BOMDoorHeader(qEA, ItemBaseId, ItemTypeId);
                // Clears all parameter values of this door header, so the insert loop below starts
                // from an empty set instead of adding duplicates.
                this.Owner.mMMBOMDoorHeaderAndPram.BOMDoorHeaderParmValue_Delete(qEA, DoorHeaderId);
                this.Owner.mMMBOMDoorHeaderAndPram.MMBOMDoorHeader_Update(qEA, BomHeaderId, UpdateUser, DoorHeaderId, DoorTypeId, ItemBaseId, Remark, ParmId,
                    LongDescription, IsDefault, TargetHeaderId, TotalQuantity, LinkedId, DisplayStatus, Picture, OwnerId, ProductId);
                this.Owner.mMMBOMDoorHeaderAndPram.UpdateBOMDoorStructHeader(qEA, DoorHeaderId, StructHeaderId);

                t_nDesc parmNames = new t_nDesc();
                t_nDesc parmValues = new t_nDesc();
                t_nCode parmCode = new t_nCode();
                t_nDesc parmValue = new t_nDesc();
                t_nDesc tmpDesc = new t_nDesc();

                // Null counts as empty here. The rebuild runs only when both name and value texts
                // have content. ParmDigitsText is split without this check, so its Value must not
                // be null.
                if (this.Owner.NullToEmptyString(ParmNameText.Value) != "" && this.Owner.NullToEmptyString(ParmValueText.Value) != "")
                {
                    parmNames.Value = ParmNameText.Value;
                    parmValues.Value = ParmValueText.Value;

                    // Splitting only on '\r' means that "W\r\nH" gives "W" and "\nH", keeping the
                    // newline on the second name.
                    string[] ParmStringArray = parmNames.Value.Split('\r');
                    string[] ParmValueStringArray = parmValues.Value.Split('\r');
                    string[] ParmDigitsStringArray = ParmDigitsText.Value.Split('\r');
                    // A count mismatch throws after the item and header updates above have already
                    // been issued on qEA.
                    if (ParmStringArray.Length != ParmValueStringArray.Length || ParmStringArray.Length != ParmDigitsStringArray.Length)
                        throw new Exception("输入的资料错误，请检查！");

                    for (int i = 0; i < ParmStringArray.Length; i++)
                    {
                        parmCode.Value = ParmStringArray[i];
                        parmValue.Value = ParmValueStringArray[i];
                        // An empty name skips its entry. For example, the names "W\r\rH" insert
                        // values only for W and H, and the middle value is dropped.
                        if (parmCode.Value == "")
                            continue;

                        t_Status DBType = new t_Status((byte)0);
                        t_Status DigitsType = new t_Status();
                        t_ID BOMDoorParmID = new t_ID();
                        t_Qty tmpQty = new t_Qty();

                        // Only the first matching row is read; with no row, BOMDoorParmID stays
                        // empty, DBType stays 0 and DigitsType unset, so the value is inserted
                        // unrounded.
                        using (DataTable tmpDataTable = (DataTable)this.Owner.mMMBOMDoorHeaderAndPram.GetDoorParm(qEA, parmCode))
                        {
                            // The columns DoorParmDBType and ParmDigitsType are read only when
                            // non-empty, so a missing type leaves the defaults in place.
                            if (tmpDataTable.Rows.Count > 0)
                            {
                                DataRow tmpRow = tmpDataTable.Rows[0];
                                if (tmpRow["DoorParmDBType"].ToString() != "")
                                    DBType.SetValueWithObject(Convert.ToInt16(tmpRow["DoorParmDBType"]));
                                if (tmpRow["ParmDigitsType"].ToString() != "")
                                    DigitsType.SetValueWithObject(Convert.ToInt16(tmpRow["ParmDigitsType"]));
                                BOMDoorParmID.SetValueWithObject(tmpRow["BOMDoorParmID"]);
                            }
                        }

                        //数值型参数按小数位数取舍
                        if (DBType.Value == 3 && DigitsType.Value.HasValue && parmValue.Value != "")
                        {
                            // Convert.ToDecimal throws on text that is not a number. With
                            // DigitsType 2, "12.345" becomes 12.34, because decimal Math.Round
                            // rounds a midpoint to the even digit.
                            tmpQty.Value = Convert.ToDecimal(parmValue.Value);
                            parmValue.Value = Math.Round(tmpQty.Value.Value, DigitsType.Value.Value).ToString();
                        }

                        // Each value is inserted with an empty description. BOMDoorParmID stays
                        // empty when the lookup found no row.
                        this.Owner.mMMBOMDoorHeaderAndPram.BOMDoorHeaderParmValue_Insert(qEA, DoorHeaderId, BOMDoorParmID, parmValue, tmpDesc);
                    }
                }
                else if (ParmNameText.Value == "" && ParmValueText.Value == "")
                {
                    // Runs only when both texts are exactly empty strings. When just one of them
                    // is empty, neither branch runs, and the values removed at the start stay
                    // removed.
                    this.Owner.mMMBOMDoorHeaderAndPram.BOMDoorHeaderParmValue_Delete(qEA, DoorHeaderId);
                }

                // Both formula passes run after the parameter values are written, so they see the
                // new set. The pass with flag 1 runs before the pass with flag 0.
                this.Owner.mMakeDoorParmFormula.MakeDoorParmFormula(qEA, DoorHeaderId, new t_Bool(1));
                this.Owner.mMakeDoorParmFormula.MakeDoorParmFormula(qEA, DoorHeaderId, new t_Bool(0));

                // The log entry is keyed by the BOM header id and names the formula.
                this.Owner.mBLLSBSysLog.Insert(qEA, Convert.ToInt64(BomHeaderId.Value), "产品公式", "修改", string.Format("修改产品公式（{0}）", FormulaName.Value), "");
            }
        }

        /// <summary>
        /// 删除产品公式时使用的资料
        /// </summary>
        private sealed class BOMDoorHeaderDeleteValues
        {
            public t_BigID HeaderId;
            public t_nUser DeleteUser;
            public t_BigID ItemId;
            public t_BigID ItemBaseId;
            /// <summary>
            /// Used only for the log text, so it must hold at least one row with an ItemNCodeName
            /// column.
            /// </summary>
            public DataTable ParmTable;
            public BLLMMBOMDoorHeaderAndPram Owner;

            /// <summary>
            /// 删除产品公式及对应产品资料
            /// </summary>
            /// <param name="qEA">数据库访问参数</param>
            internal void ExecuteDoorParmDelete(DALExecuteArgs qEA)
            {
                // The header is deleted before its item base, and the log is written last.
                this.Owner.mMMBOMDoorHeaderAndPram.MMBOMDoorHeader_Delete(qEA, HeaderId, DeleteUser, ItemId);
                this.Owner.mIBLLMMItemBase.Delete(qEA, ItemBaseId);
                this.Owner.mBLLSBSysLog.Insert(qEA, Convert.ToInt64(HeaderId.Value), "产品公式", "删除", string.Format("删除产品公式（{0}）", ParmTable.Rows[0]["ItemNCodeName"].ToString().TrimEnd()), "");
            }
        }

        /// <summary>
        /// 复制产品公式时使用的资料
        /// </summary>
        private sealed partial class BOMDoorHeaderCopyValues
        {
            /// <summary>
            /// Holds the arguments for copying a formula under a new name and parent.
            /// </summary>
            public t_BigID HeaderId;
            public t_BigID ItemId;
            public t_nDesc NameText;
            public t_BigID ParentId;
            public BLLMMBOMDoorHeaderAndPram Owner;
        }
    }
}
