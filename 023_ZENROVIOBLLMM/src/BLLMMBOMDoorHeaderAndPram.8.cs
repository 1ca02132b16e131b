/*
 * Duplicates door BOM data inside a partial BOM header class. BOMDoorHeaderCopyTarget copies one
 * source component to a new target in a fixed order: item info first (which yields TargetId), then
 * detail rows, formula parameters, miscellaneous values, quantity and limit formulas, images with
 * their formulas, and formulas grouped by operate type. It then remaps multi-variable headers onto
 * the formulas just created and regenerates parameter formulas. CallSiteHelpers copies a code tree
 * node: kind 0 inserts a renamed node and either hands each child to Owner.MultiCopy or copies
 * each item under it through Owner.Copy, and kind 1 copies the single item behind a BOM header.
 * Both read their inputs from fields that the caller sets before the call.
 */
using System;
using System.Collections.Generic;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.DALProfile.ComponentModel;
using ZENROVIO.IDALMM;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLWP;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// 物料表头和参数表
    /// </summary>
    public partial class BLLMMBOMDoorHeaderAndPram :  BLLObjectBase, IBLLMMBOMDoorHeaderAndPram
    {
        #region 复制BOM构件资料
        /// <summary>
        /// Holds the state of one component copy; the caller fills SourceId, FormulaTable,
        /// ParmTable and Constants, and CopyParmsAndFormulas writes TargetId.
        /// </summary>
        private sealed class BOMDoorHeaderCopyTarget
        {
            public t_BigID SourceId;
            /// <summary>
            /// Receives the new component id from CopyItemInfo; every later copy step keys on it.
            /// </summary>
            public t_BigID TargetId;
            public DataTable FormulaTable;
            public DataTable ParmTable;
            /// <summary>
            /// Shared values for the copy; its ItemId is overwritten by the out parameter of
            /// CopyItemInfo.
            /// </summary>
            public BOMDoorHeaderCopyValues Constants;

            /// <summary>
            /// 复制BOM构件资料
            /// </summary>
            internal void CopyParmsAndFormulas(DALExecuteArgs o)
            {
                //复制物料资料
                Constants.Owner.mMMBOMDoorHeaderAndPram.CopyItemInfo(o, Constants.HeaderId, out Constants.ItemId, Constants.NameText, SourceId, out TargetId, Constants.ParentId);
                // Both new ids must have values before anything else is copied, otherwise the
                // whole copy aborts with an exception.
                if (!Constants.ItemId.Value.HasValue || !TargetId.Value.HasValue)
                {
                    throw new Exception("复制发生异常！");
                }

                //复制构件明细
                Constants.Owner.mMMBOMDoorHeaderAndPram.CopyBOMDoorDetail(o, SourceId, TargetId);

                //复制公式参数
                Constants.Owner.mMMBOMDoorHeaderAndPram.CopyFormulaParm(o, SourceId, TargetId);

                //复制杂项
                Constants.Owner.mMMBOMDoorHeaderAndPram.CopyParmValue(o, SourceId, TargetId);

                //复制BOM数量公式
                Constants.Owner.mMMBOMDoorHeaderAndPram.CopySNFormula(o, SourceId, TargetId);

                //复制细数限制公式
                Constants.Owner.mMMBOMDoorHeaderAndPram.CopyParmValueLimit(o, SourceId, TargetId);

                //复制图片及图片公式
                t_BigID tempMMBOMDoorDetailImageID = default(t_BigID);
                // The image table is disposed after the loop; each image is copied first so that
                // its formulas can be attached to the newly returned image id.
                using (DataTable tempCopyBOMDoorDetailSource = (DataTable)Constants.Owner.mMMBOMDoorHeaderAndPram.GetMMBOMDoorDetailImage(o, SourceId))
                {
                    foreach (DataRow row in tempCopyBOMDoorDetailSource.Rows)
                    {
                        t_BigID tempSourceImageID = new t_BigID(row["BOMDoorDetailImageID"]);
                        Constants.Owner.mMMBOMDoorHeaderAndPram.CopyMMBOMDoorDetailImage(o, TargetId, tempSourceImageID, out tempMMBOMDoorDetailImageID);
                        Constants.Owner.mMMBOMDoorHeaderAndPram.CopyMMBOMDoorDetailImageFormula(o, tempSourceImageID, tempMMBOMDoorDetailImageID);
                    }
                }

                //复制公式，记录源公式与新公式的对应关系
                Dictionary<long, long> tempFormulaIDMap = new Dictionary<long, long>();
                t_BigID tempNewFormulaID = default(t_BigID);
                // Disposes the caller's FormulaTable once the loop ends, so the same table cannot
                // be reused for another copy.
                using (FormulaTable)
                {
                    foreach (DataRow row in FormulaTable.Rows)
                    {
                        // Type 0 and 1 formulas are copied straight to the target, type 2 formulas
                        // get a new id that is recorded, and any other value is skipped.
                        switch (Convert.ToInt32(row["FormulaOperateType"]))
                        {
                            case 0:
                                Constants.Owner.mMMBOMDoorHeaderAndPram.WPFormulaSingleCondition_Copy(o, new t_BigID(row["FormulaID"]), TargetId);
                                break;
                            case 1:
                                Constants.Owner.mMMBOMDoorHeaderAndPram.WPFormulaMoreCondition_Copy(o, new t_BigID(row["FormulaID"]), TargetId);
                                break;
                            case 2:
                                Constants.Owner.mMMBOMDoorHeaderAndPram.WPFormula_Copy(o, new t_BigID(row["FormulaID"]), out tempNewFormulaID, TargetId);
                                // Maps old to new formula id for the header remapping below; Add
                                // throws if the same FormulaID appears twice among type 2 rows.
                                tempFormulaIDMap.Add(Convert.ToInt64(row["FormulaID"]), Convert.ToInt64(tempNewFormulaID.Value));
                                break;
                        }
                    }
                }

                //复制多变量公式表头
                foreach (DataRow row in ParmTable.Rows)
                {
                    // Each of the five variable slots defaults to the text "null" and is replaced
                    // only when the source reference was a type 2 formula copied above; for
                    // example, if Variable1FormulaID 500 was copied as 812 the slot becomes "812",
                    // and if 500 is not in the map it stays "null".
                    t_nDesc tempVariable1 = new t_nDesc("null");
                    t_nDesc tempVariable2 = new t_nDesc("null");
                    t_nDesc tempVariable3 = new t_nDesc("null");
                    t_nDesc tempVariable4 = new t_nDesc("null");
                    t_nDesc tempVariable5 = new t_nDesc("null");

                    if (!row.IsNull("Variable1FormulaID") && tempFormulaIDMap.ContainsKey(Convert.ToInt64(row["Variable1FormulaID"])))
                    {
                        tempVariable1.SetValueWithObject(tempFormulaIDMap[Convert.ToInt64(row["Variable1FormulaID"])].ToString());
                    }
                    if (!row.IsNull("Variable2FormulaID") && tempFormulaIDMap.ContainsKey(Convert.ToInt64(row["Variable2FormulaID"])))
                    {
                        tempVariable2.SetValueWithObject(tempFormulaIDMap[Convert.ToInt64(row["Variable2FormulaID"])].ToString());
                    }
                    if (!row.IsNull("Variable3FormulaID") && tempFormulaIDMap.ContainsKey(Convert.ToInt64(row["Variable3FormulaID"])))
                    {
                        tempVariable3.SetValueWithObject(tempFormulaIDMap[Convert.ToInt64(row["Variable3FormulaID"])].ToString());
                    }
                    if (!row.IsNull("Variable4FormulaID") && tempFormulaIDMap.ContainsKey(Convert.ToInt64(row["Variable4FormulaID"])))
                    {
                        tempVariable4.SetValueWithObject(tempFormulaIDMap[Convert.ToInt64(row["Variable4FormulaID"])].ToString());
                    }
                    if (!row.IsNull("Variable5FormulaID") && tempFormulaIDMap.ContainsKey(Convert.ToInt64(row["Variable5FormulaID"])))
                    {
                        tempVariable5.SetValueWithObject(tempFormulaIDMap[Convert.ToInt64(row["Variable5FormulaID"])].ToString());
                    }

                    // Copies the header onto the target with the remapped formula references,
                    // which is why the formula loop must run first.
                    Constants.Owner.mMMBOMDoorHeaderAndPram.WPFormulaMoreVariableHeader_Copy(o, new t_BigID(row["FormulaMoreVariableHeaderID"]), TargetId, tempVariable1, tempVariable2, tempVariable3, tempVariable4, tempVariable5);
                }

                //生成参数公式
                Constants.Owner.mMakeDoorParmFormula.MakeDoorParmFormula(o, TargetId, new t_Bool((byte)1));
                Constants.Owner.mMakeDoorParmFormula.MakeDoorParmFormula(o, TargetId, new t_Bool((byte)0));
            }
        }

        private sealed partial class CallSiteHelpers
        {
            /// <summary>
            /// Selects the branch in CopyNCodeTree: 0 copies a tree node, 1 copies the item behind
            /// a BOM header, and any other value does nothing.
            /// </summary>
            public int ItemKind;
            /// <summary>
            /// Source id; a tree node id for kind 0 and the id passed to FetchBomDoorHeader for
            /// kind 1.
            /// </summary>
            public t_BigID ParentId;
            public DataTable NodeInfoTable;
            public t_nDesc NamePrefix;
            /// <summary>
            /// Parent for the inserted node; when unset it falls back to the source node's own
            /// parent, so the copy lands beside the source.
            /// </summary>
            public t_BigID ParentNodeId;
            /// <summary>
            /// Overwritten by every Copy or MultiCopy call, so after the loops it holds only the
            /// last result.
            /// </summary>
            public t_BigID OutputNodeId;
            public t_Status Status;
            public t_nDesc NodeName;
            public t_BigID CurrentNodeId;
            public t_BigID OutputItemId;
            public BLLMMBOMDoorHeaderAndPram Owner;

            /// <summary>
            /// 复制编码树节点
            /// </summary>
            internal void CopyNCodeTree(DALExecuteArgs o)
            {
                t_BigID tempParentNCodeItemID = default(t_BigID);
                t_NumCode tempNumCode = default(t_NumCode);

                if (ItemKind == 0)
                {
                    DataTable tempChildren = (DataTable)Owner.mIBLLBDNCodeTreeView.GetTreeNodeChildren(o, ParentId);
                    NodeInfoTable = (DataTable)Owner.mIBLLBDNCodeTreeView.GetTreeNodeInfo(o, ParentId);
                    // The new node name is built from NamePrefix and the source node's NCodeName;
                    // Rows[0] throws if the node info table is empty.
                    t_nDesc tempMakeDoorTypeID = new t_nDesc((string)ConcatStrings(NamePrefix.Value, GetColumnValue(NodeInfoTable.Rows[0], "NCodeName").ToString()));

                    if (!ParentNodeId.Value.HasValue && GetColumnValue(NodeInfoTable.Rows[0], "ParentNCodeItemID") != (object)DBNull.Value)
                    {
                        ParentNodeId = new t_BigID(ConvertToLong(GetColumnValue(NodeInfoTable.Rows[0], "ParentNCodeItemID")));
                    }

                    // The id of the inserted node comes back in tempParentNCodeItemID and becomes
                    // the parent for everything copied below it.
                    Owner.mIBLLBDNCodeTreeView.Insert(o, out tempParentNCodeItemID, out tempNumCode,
                        new t_ID(1009), default(t_NumCode), tempMakeDoorTypeID, default(t_nDesc), ParentNodeId, new t_Bool((byte)1));

                    // A node with children is copied branch by branch, while a leaf node instead
                    // has the items filed under it copied.
                    if (GetCount(tempChildren.Rows) > 0)
                    {
                        #region 复制子节点
                        for (int i = 0; i < GetCount(tempChildren.Rows); i++)
                        {
                            t_BigID tempNCodeItemID = new t_BigID(ConvertToLong(GetColumnValue(tempChildren.Rows[i], "NCodeItemID")));
                            // Each child is passed with the same prefix and status and placed
                            // under the newly inserted node.
                            Owner.MultiCopy(o, tempNCodeItemID, out OutputNodeId, NamePrefix, Status, tempParentNCodeItemID);
                        }
                        #endregion
                    }
                    else
                    {
                        #region 复制物料
                        DataTable tempCopyDetailInfo = (DataTable)GetItemChildren(Owner.mIBLLMMItemBase, o, ParentId);
                        for (int i = 0; i < GetCount(tempCopyDetailInfo.Rows); i++)
                        {
                            NodeName = new t_nDesc((string)ConcatStrings(NamePrefix.Value, GetColumnValue(tempCopyDetailInfo.Rows[i], "NCodeName").ToString()));
                            CurrentNodeId = new t_BigID(ConvertToLong(GetColumnValue(tempCopyDetailInfo.Rows[i], "NCodeItemID")));
                            // Each item is copied with a prefixed name under the new node;
                            // CurrentNodeId and NodeName keep the last item's values.
                            Owner.Copy(o, CurrentNodeId, NodeName, out OutputNodeId, out OutputItemId, tempParentNCodeItemID);
                        }
                        #endregion
                    }
                }
                else if (ItemKind == 1)
                {
                    // For kind 1 the header row gives the item's code node, whose name plus the
                    // prefix names the copy; Copy gets a default parent, and an empty header table
                    // makes Rows[0] throw.
                    DataTable tempHeader = (DataTable)FetchBomDoorHeader(Owner.mMMBOMDoorHeaderAndPram, o, ParentId);
                    CurrentNodeId = new t_BigID(ConvertToLong(GetColumnValue(tempHeader.Rows[0], "ItemNCodeID")));
                    NodeInfoTable = (DataTable)Owner.mIBLLBDNCodeTreeView.GetTreeNodeInfo(o, CurrentNodeId);
                    NodeName = new t_nDesc((string)ConcatStrings(NamePrefix.Value, GetColumnValue(NodeInfoTable.Rows[0], "NCodeName").ToString()));
                    Owner.Copy(o, CurrentNodeId, NodeName, out OutputNodeId, out OutputItemId, default(t_BigID));
                }
            }
        }
        #endregion
    }
}
