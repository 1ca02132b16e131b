/*
 * Creates and deletes the serial-code records of shipping-order detail lines, passing the caller's
 * DALExecuteArgs to every data-layer call. SNGenerationContext holds one detail's per-category
 * counts. GenerateSNCodes clears that detail's old codes, then emits codes round by round, one
 * group per category in a fixed order from frame (0) to other (6). CreateSNCodeGroup pairs each
 * code with a matching source row when one exists and hands it to the owner's CreateSNCode.
 * InvoiceSNAdapters walks a detail table and removes the code named in each row's SNID column.
 */
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLSN;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSN;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALFactorySN;


namespace ZENROVIO.BLLSN
{
    /// <summary>
    /// 发货单的二维码业务逻辑层
    /// </summary>
    public partial class BLLInvoiceSN : BLLObjectBase, IBLLInvoiceSN
    {
        #region 生成发货单二维码信息

        /// <summary>
        /// 生成发货单明细的二维码(门框、门扇、玻璃、腰头、板材、配件、其他)
        /// </summary>
        private sealed class SNGenerationContext
        {
            /// <summary>
            /// Holds the source rows, which are filtered per category by their DoorSNNameType
            /// column; a category may have fewer rows than its limit.
            /// </summary>
            public DataTable SNTable;
            public long InvoiceId;
            public t_BigID InvoiceDetailId;
            public int PieceCount;
            /// <summary>
            /// Each limit is the number of codes produced for that category in every round, whether
            /// or not matching rows exist.
            /// </summary>
            public t_ID FrameLimit;
            public t_ID SashLimit;
            public t_ID GlassLimit;
            public t_ID TrimLimit;
            public t_ID PanelLimit;
            public t_ID AccessoryLimit;
            public t_ID OtherLimit;
            /// <summary>
            /// PieceCount is subtracted from this each round, so the number of rounds is
            /// RemainingCount divided by PieceCount, rounded up.
            /// </summary>
            public int RemainingCount;
            public InvoiceSNScope Scope;

            /// <summary>
            /// 先删除发货单明细原有的码,再按剩余数量依序生成各类码
            /// </summary>
            /// <param name="args">SqlTransaction对象</param>
            internal void GenerateSNCodes(DALExecuteArgs args)
            {
                // Removing the detail's existing codes first means a rerun replaces them rather
                // than adding to them.
                this.Scope.Owner.mInvoiceSN.DeleteSNByInvoiceDetailID(args, this.Scope.BigIdValue);

                // When Scope.t_ID is 0, numbering restarts at 1 every round and each code carries
                // PieceCount. Otherwise numbering continues across rounds and each code carries
                // the starting total. Example: frame limit 2, sash limit 1, other limits 0,
                // PieceCount 1 and RemainingCount 3 give indexes 1,2,3 three times here, but 1 to
                // 9 below, each with quantity 3.
                if (this.Scope.t_ID.Value == 0)
                {
                    //每一轮按件数生成,序号从1开始
                    while (this.RemainingCount > 0)
                    {
                        int index = 1;
                        // snId starts each round at 0 and is passed by ref, so any value
                        // CreateSNCode leaves in it carries over to the next category within the
                        // same round only.
                        t_BigID snId = new t_BigID(0L);
                        this.CreateSNCodeGroup(args, "DoorSNNameType = 0", this.FrameLimit, 0, "门框", this.PieceCount, ref index, ref snId);
                        this.CreateSNCodeGroup(args, "DoorSNNameType = 1", this.SashLimit, 1, "门扇", this.PieceCount, ref index, ref snId);
                        this.CreateSNCodeGroup(args, "DoorSNNameType = 2", this.GlassLimit, 2, "玻璃", this.PieceCount, ref index, ref snId);
                        this.CreateSNCodeGroup(args, "DoorSNNameType = 3", this.TrimLimit, 3, "腰头", this.PieceCount, ref index, ref snId);
                        this.CreateSNCodeGroup(args, "DoorSNNameType = 4", this.PanelLimit, 4, "板材", this.PieceCount, ref index, ref snId);
                        this.CreateSNCodeGroup(args, "DoorSNNameType = 5", this.AccessoryLimit, 5, "配件", this.PieceCount, ref index, ref snId);
                        this.CreateSNCodeGroup(args, "DoorSNNameType = 6", this.OtherLimit, 6, "其他", this.PieceCount, ref index, ref snId);
                        this.RemainingCount -= this.PieceCount;
                    }
                }
                else
                {
                    //序号连续递增,数量取开始时的剩余数量
                    int index = 1;
                    // Captured before the loop because RemainingCount shrinks each round.
                    int quantity = this.RemainingCount;
                    while (this.RemainingCount > 0)
                    {
                        t_BigID snId = new t_BigID(0L);
                        this.CreateSNCodeGroup(args, "DoorSNNameType = 0", this.FrameLimit, 0, "门框", quantity, ref index, ref snId);
                        this.CreateSNCodeGroup(args, "DoorSNNameType = 1", this.SashLimit, 1, "门扇", quantity, ref index, ref snId);
                        this.CreateSNCodeGroup(args, "DoorSNNameType = 2", this.GlassLimit, 2, "玻璃", quantity, ref index, ref snId);
                        this.CreateSNCodeGroup(args, "DoorSNNameType = 3", this.TrimLimit, 3, "腰头", quantity, ref index, ref snId);
                        this.CreateSNCodeGroup(args, "DoorSNNameType = 4", this.PanelLimit, 4, "板材", quantity, ref index, ref snId);
                        this.CreateSNCodeGroup(args, "DoorSNNameType = 5", this.AccessoryLimit, 5, "配件", quantity, ref index, ref snId);
                        this.CreateSNCodeGroup(args, "DoorSNNameType = 6", this.OtherLimit, 6, "其他", quantity, ref index, ref snId);
                        // The number of rounds depends on PieceCount here too, not on quantity.
                        this.RemainingCount -= this.PieceCount;
                    }
                }
            }

            /// <summary>
            /// 按类型生成指定个数的码,行不够时传空行
            /// </summary>
            private void CreateSNCodeGroup(DALExecuteArgs args, string filter, t_ID limit, byte snNameType, string sName, int quantity, ref int index, ref t_BigID snId)
            {
                // Rows are matched to codes by position: code i of the group uses the i-th
                // selected row.
                DataRow[] dr = this.SNTable.Select(filter);
                for (int i = 0; i < limit.Value; i++)
                {
                    DataRow sr = null;
                    // Once the matching rows run out, null is passed, so the code is still created
                    // without a source row.
                    if (i < dr.Length)
                    {
                        sr = dr[i];
                    }
                    t_nDesc remark;
                    this.Scope.Owner.CreateSNCode(args, this.Scope.BigIdValue, new t_BigID(this.InvoiceId), this.InvoiceDetailId, new t_Status(snNameType), quantity, index, sName, ref snId, out remark, sr);
                    // index is shared by ref, so it keeps counting across categories and, in the
                    // continuous branch, across rounds.
                    index++;
                }
            }
        }

        #endregion

        #region 删除发货单二维码信息

        private sealed partial class InvoiceSNAdapters
        {
            public DataTable InvoiceDetails;
            public BLLInvoiceSN Owner;

            /// <summary>
            /// 逐行删除明细中的二维码
            /// </summary>
            /// <param name="args">SqlTransaction对象</param>
            internal void DeleteSNCodes(DALExecuteArgs args)
            {
                foreach (DataRow sr in this.InvoiceDetails.Rows)
                {
                    // Each detail row contributes the code id in its SNID column, and the codes
                    // are removed one at a time with the same args.
                    t_BigID snId = new t_BigID(ToLongValue(GetRowValue(sr, "SNID")));
                    DeleteSNCodeFor(this.Owner.mInvoiceSN, args, snId);
                }
            }
        }

        #endregion
    }
}
