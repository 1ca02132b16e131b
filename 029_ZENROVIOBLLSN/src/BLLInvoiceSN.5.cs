/*
 * Holds per-operation state objects for invoice serial-number work. Each one carries its inputs as
 * public fields plus an Owner back-reference, so a method that takes only DALExecuteArgs can still
 * reach Owner.mInvoiceSN or Owner's own methods. Callers must set every field before invoking the
 * method, which then issues one data-layer call per row or per generated code. InStockSyncClosure
 * syncs each serial code, or its child codes, sorts the codes into two quoted comma-joined lists
 * by the returned stockage flag, and refreshes the in-stock status of every invoice detail it
 * touched. CreateSNCodeClosure generates codes and gathers them into lists and newline-joined
 * text.
 */
using System;
using System.Collections.Generic;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSN;
using ZENROVIO.DALFactorySN;
using ZENROVIO.IDALSN;
using System.Data;
using ZENROVIO.IBLLSM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLSBBase;
using ZENROVIO.BLLSM;
using ZENROVIO.DALFactorySM;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLSN
{
    /// <summary>
    /// 销售单序列号业务逻辑层
    /// </summary>
    public partial class BLLInvoiceSN : BLLObjectBase, IBLLInvoiceSN
    {
        /// <summary>
        /// 根据加载的序列号删除序列号
        /// </summary>
        private sealed class DeleteSNCodeClosure
        {
            /// <summary>
            /// Each row needs an SNID convertible to Int64; a DBNull there makes Convert.ToInt64
            /// throw.
            /// </summary>
            public DataTable InvoiceRows;
            public BLLInvoiceSN Owner;

            internal void DeleteSNCodes(DALExecuteArgs pEArgs)
            {
                foreach (DataRow vRow in InvoiceRows.Rows)
                {
                    t_BigID vSNID = new t_BigID(Convert.ToInt64(vRow["SNID"]));
                    // Deletes run one row at a time, all sharing the same pEArgs.
                    Owner.mInvoiceSN.DeleteSNCode(pEArgs, vSNID);
                }
            }
        }

        /// <summary>
        /// 只根据加载的序列号移除销售单的关联
        /// </summary>
        private sealed class UnInStockClosure
        {
            public DataTable InvoiceRows;
            public BLLInvoiceSN Owner;

            internal void UnInStockForRows(DALExecuteArgs pEArgs)
            {
                foreach (DataRow vRow in InvoiceRows.Rows)
                {
                    // The SNCode text is passed untrimmed, whereas InStockSyncClosure trims
                    // trailing spaces.
                    Owner.UnInStockBySNCode(pEArgs, new t_nDesc(vRow["SNCode"].ToString()));
                }
            }
        }

        /// <summary>
        /// 同步序列号的入库状态
        /// </summary>
        private sealed class InStockSyncClosure
        {
            public DataTable InvoiceRows;
            public t_Status CurrentStatus;
            public bool HasStatusFilter;
            public t_Bool InStockFlag;
            /// <summary>
            /// Keys are InvoiceDetailID values, and the OBJStockSNQty values are added empty. Only
            /// the keys are read later, so the dictionary acts as a set of detail rows to refresh.
            /// It must be non-null before the call.
            /// </summary>
            public Dictionary<long, OBJStockSNQty> StockQtyByLocation;
            /// <summary>
            /// Should start as "", because the separator check compares against "". After codes A
            /// and B it reads 'A','B'.
            /// </summary>
            public string SNCodesWithValue;
            public string SNCodesWithoutValue;
            public BLLInvoiceSN Owner;

            internal void SynchronizeInStock(DALExecuteArgs pEArgs)
            {
                t_Bool vStockage = default(t_Bool);
                foreach (DataRow vRow in InvoiceRows.Rows)
                {
                    // Reset for every row, then set to status 1 only when HasStatusFilter is true;
                    // otherwise the default status is passed.
                    CurrentStatus = default(t_Status);
                    string vCode = vRow["SNCode"].ToString().TrimEnd();
                    // A null ItemLocationID is passed on as location 0.
                    long vLocationID = (vRow["ItemLocationID"] == DBNull.Value) ? 0 : Convert.ToInt64(vRow["ItemLocationID"]);
                    if (HasStatusFilter)
                        CurrentStatus = new t_Status(Convert.ToByte(1));
                    //查找子序列号
                    using (DataTable vTable = Owner.mInvoiceSN.GetChildSN(pEArgs, new t_nDesc(vCode)))
                    {
                        // When the code has children, each child is synced and recorded under its
                        // own InvoiceDetailID. The parent is then synced and planned for
                        // out-stock, but it is added to neither list nor the dictionary.
                        if (vTable.Rows.Count > 0)
                        {
                            foreach (DataRow vDataRow in vTable.Rows)
                            {
                                CurrentStatus = default(t_Status);
                                string vChildCode = vDataRow["SNCode"].ToString().TrimEnd();
                                t_BigID vChildDetailID = new t_BigID(Convert.ToInt64(vDataRow["InvoiceDetailID"]));
                                if (HasStatusFilter)
                                    CurrentStatus = new t_Status(Convert.ToByte(1));
                                // Status 3 is always passed, and vStockage receives the stockage
                                // flag that picks the list below.
                                Owner.mInvoiceSN.SynchroInStock(pEArgs, InStockFlag, new t_Code(vChildCode),
                                    new t_BigID(vLocationID), new t_Status((byte)3), out vStockage, CurrentStatus);
                                if (!StockQtyByLocation.ContainsKey(vChildDetailID.Value.Value))
                                {
                                    StockQtyByLocation.Add(vChildDetailID.Value.Value, new OBJStockSNQty());
                                }
                                // A stockage of 0 sends the code to SNCodesWithValue; any other
                                // value sends it to SNCodesWithoutValue.
                                if (vStockage.Value == 0)
                                {
                                    if (SNCodesWithValue != "")
                                        SNCodesWithValue = SNCodesWithValue + ",";
                                    SNCodesWithValue = SNCodesWithValue + "'" + vChildCode + "'";
                                }
                                else
                                {
                                    if (SNCodesWithoutValue != "")
                                        SNCodesWithoutValue = SNCodesWithoutValue + ",";
                                    SNCodesWithoutValue = SNCodesWithoutValue + "'" + vChildCode + "'";
                                }
                            }
                            // Here CurrentStatus is the value left by the last child. It matches
                            // the row-level value, since both are set from HasStatusFilter.
                            Owner.mInvoiceSN.SynchroInStock(pEArgs, InStockFlag, new t_Code(vCode),
                                new t_BigID(vLocationID), new t_Status((byte)3), out vStockage, CurrentStatus);
                            // The stockage output of this call is overwritten and not used
                            // afterwards.
                            Owner.mInvoiceSN.SynchroOutStockPlan(pEArgs, new t_Code(vCode), new t_DTSmall(System.DateTime.Now), out vStockage);
                            // Skips the parent-level detail recording below, so the parent's own
                            // InvoiceDetailID is not refreshed.
                            continue;
                        }

                        t_BigID vInvoiceDetailID3 = new t_BigID(Convert.ToInt64(vRow["InvoiceDetailID"]));
                        Owner.mInvoiceSN.SynchroInStock(pEArgs, InStockFlag, new t_Code(vCode),
                            new t_BigID(vLocationID), new t_Status((byte)3), out vStockage, CurrentStatus);
                        if (!StockQtyByLocation.ContainsKey(vInvoiceDetailID3.Value.Value))
                        {
                            StockQtyByLocation.Add(vInvoiceDetailID3.Value.Value, new OBJStockSNQty());
                        }
                        if (vStockage.Value == 0)
                        {
                            if (SNCodesWithValue != "")
                                SNCodesWithValue = SNCodesWithValue + ",";
                            SNCodesWithValue = SNCodesWithValue + "'" + vCode + "'";
                            continue;
                        }
                        if (SNCodesWithoutValue != "")
                            SNCodesWithoutValue = SNCodesWithoutValue + ",";
                        SNCodesWithoutValue = SNCodesWithoutValue + "'" + vCode + "'";
                    }
                }

                //更新销售单身的入库状态
                foreach (KeyValuePair<long, OBJStockSNQty> vPair in StockQtyByLocation)
                {
                    // Runs after all rows, so a detail ID shared by several codes is refreshed
                    // only once.
                    Owner.mInvoiceSN.ModifySMInvoiceInStockStatus(pEArgs, new t_BigID(vPair.Key));
                }
            }
        }

        /// <summary>
        /// 创建销售单序列号
        /// </summary>
        private sealed class CreateSNCodeClosure
        {
            public t_ID InvoiceID;
            public t_BigID SNBigID;
            public t_BigID ParentID;
            public t_BigID ChildID;
            public t_Status SNStatus;
            public string SNPrefix;
            public List<string> SNCodeList;
            public List<long> SNIdList;
            public string SNCodeText;
            public t_nDesc SNCodeValue;
            public BLLInvoiceSN Owner;

            internal void GenerateSNCodes(DALExecuteArgs pEArgs)
            {
                t_BigID vSNID = new t_BigID(0L);
                t_nDesc vSNCode;
                // InvoiceID's value sets how many codes are made; for 3, indexes 1, 2 and 3 are
                // generated.
                int vQty = InvoiceID.Value.Value;
                for (int i = 1; i <= vQty; i++)
                {
                    // Each call gets the total count and the current index, and vSNID is passed by
                    // ref and reused across iterations.
                    Owner.CreateSNCode(pEArgs, SNBigID, ParentID, ChildID, SNStatus, vQty, i, SNPrefix, ref vSNID, out vSNCode, null);
                    SNCodeList.Add(vSNCode.Value);
                    SNIdList.Add(vSNID.Value.Value);
                    // SNCodeText should start as ""; codes X then Y give "X\nY".
                    if (SNCodeText != "")
                        SNCodeText = SNCodeText + "\n";
                    SNCodeText = SNCodeText + vSNCode.Value;
                }
                // SNCodeValue must be non-null because its Value is assigned once, after the loop.
                SNCodeValue.Value = SNCodeText;
                // The invoice serial record is updated once, only after every code has been
                // created.
                Owner.mInvoiceSN.UpdateInvoiceSN(pEArgs, SNBigID, InvoiceID, SNStatus);
            }
        }

        /// <summary>
        /// Bundles a serial code, the execute args and the owner so later callbacks can share them.
        /// </summary>
        private sealed class InvoiceBllHolder
        {
            public t_nDesc SNCodeDesc;
            public DALExecuteArgs ExecuteArgs;
            public BLLInvoiceSN Owner;
        }

        private sealed partial class InvoiceUnOutStockState
        {
            /// <summary>
            /// Identifies the invoice and its detail row; BllHolder supplies the shared code, args
            /// and owner.
            /// </summary>
            public t_BigID InvoiceId;
            public t_BigID DetailId;
            public BLLInvoiceSN.InvoiceBllHolder BllHolder;
        }
    }
}
