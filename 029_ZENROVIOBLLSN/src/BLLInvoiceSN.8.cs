/*
 * Posts stock-out for sales barcode codes and reverses it. SyncOutStock confirms each code in
 * Table, replacing a code that has child codes with those children. It counts the confirmed codes
 * per invoice detail and per code type, adds them to SnCodes as a quoted list, then posts one
 * OutStock call per detail. SyncInStock sets the fact status of each code in stockTable and
 * re-syncs stock-in for codes that come back as out of stock but not in stock. It then updates the
 * fact status once for each distinct detail. Both helpers keep their working state in their own
 * members and call services through the owning BLLInvoiceSN.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSN;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLSN
{
    /// <summary>
    /// 销售条码单表操作类
    /// </summary>
    public partial class BLLInvoiceSN : BLLObjectBase, IBLLInvoiceSN
    {
        #region 出库扣减
        /// <summary>
        /// 出库扣减
        /// </summary>
        private sealed partial class InvoiceSyncArgs
        {
            /// <summary>
            /// 出库扣减
            /// </summary>
            /// <param name="erpArgs">运营参数</param>
            internal void SyncOutStock(DALExecuteArgs erpArgs)
            {
                // Each row is one scanned code; codes from every row feed the same SnCodes and
                // Quantities, so totals for a detail add up across rows.
                foreach (DataRow rowC in Table.Rows)
                {
                    t_BigID cInvoiceDetailID = new t_BigID(rowC["InvoiceDetailID"]);
                    t_BigID cInvoiceNoC = new t_BigID(rowC["InvoiceNo"]);
                    t_Code cSNCodeC = new t_Code(rowC["SNCode"]);
                    // The type is read into a short range; a value outside Int16 makes Convert
                    // throw an OverflowException.
                    int nSNCodeType = Convert.ToInt16(rowC["SNCodeType"]);
                    t_Bool cStatusOut;
                    // Child codes found for this code decide the path: if any exist, the children
                    // are confirmed and counted in its place; if none, the code itself is.
                    DataTable dtSNC = Owner.mInvoiceSN.GetChildSN(erpArgs, new t_nDesc(cSNCodeC.Value));
                    if (dtSNC.Rows.Count > 0)
                    {
                        foreach (DataRow rowSNC in dtSNC.Rows)
                        {
                            t_Code cSNCodeSubC = new t_Code(rowSNC["SNCode"]);
                            int nSNCodeTypeC = Convert.ToInt16(rowSNC["SNCodeType"]);
                            // A child is counted against its own InvoiceDetailID, not the parent
                            // row's, so children can add to a different detail.
                            t_BigID cOutStockDriverID = new t_BigID(rowSNC["InvoiceDetailID"]);

                            // Confirmation has to happen first, because only a status of 1 lets
                            // the child be listed and counted.
                            Owner.mInvoiceSN.SynchroOutStockAffirm(erpArgs, cSNCodeSubC, out cStatusOut);

                            // Each confirmed child code is appended to SnCodes, so a parent with
                            // three confirmed children adds its three child codes to the
                            // list.
                            if (cStatusOut.Value == 1)
                            {
                                // Each code is wrapped in single quotes with inner quotes doubled,
                                // and codes are joined by commas: A then O'B gives 'A','O''B'.
                                if (SnCodes == "") SnCodes = SnCodes + "'" + (cSNCodeSubC.Value ?? "").Replace("'", "''") + "'";
                                else SnCodes = SnCodes + ",'" + (cSNCodeSubC.Value ?? "").Replace("'", "''") + "'";

                                //出库日志表条码信息
                                int nOutStockFrame = 0;
                                int nOutStockFan = 0;
                                int nOutStockGlass = 0;
                                int nOutStockBoard = 0;
                                int nOutStockWaist = 0;
                                int nOutStockFitting = 0;
                                int nOutStockOther = 0;
                                // Types 0 to 6 each set one flag: frame, fan, glass, waist, board,
                                // fitting, other. Any other type sets no flag and only adds to
                                // OutStockAll.
                                if (nSNCodeTypeC == 0)
                                {
                                    nOutStockFrame = 1;
                                }
                                if (nSNCodeTypeC == 1)
                                {
                                    nOutStockFan = 1;
                                }
                                if (nSNCodeTypeC == 2)
                                {
                                    nOutStockGlass = 1;
                                }
                                if (nSNCodeTypeC == 3)
                                {
                                    nOutStockWaist = 1;
                                }
                                if (nSNCodeTypeC == 4)
                                {
                                    nOutStockBoard = 1;
                                }
                                if (nSNCodeTypeC == 5)
                                {
                                    nOutStockFitting = 1;
                                }
                                if (nSNCodeTypeC == 6)
                                {
                                    nOutStockOther = 1;
                                }

                                // .Value.Value takes the detail ID as a long; a null ID throws
                                // InvalidOperationException here.
                                if (Quantities.ContainsKey(cOutStockDriverID.Value.Value))
                                {
                                    Quantities[cOutStockDriverID.Value.Value].OutStockAll++;
                                    Quantities[cOutStockDriverID.Value.Value].OutStockFrame += nOutStockFrame;
                                    Quantities[cOutStockDriverID.Value.Value].OutStockFan += nOutStockFan;
                                    Quantities[cOutStockDriverID.Value.Value].OutStockGlass += nOutStockGlass;
                                    Quantities[cOutStockDriverID.Value.Value].OutStockBoard += nOutStockBoard;
                                    Quantities[cOutStockDriverID.Value.Value].OutStockWaist += nOutStockWaist;
                                    Quantities[cOutStockDriverID.Value.Value].OutStockFitting += nOutStockFitting;
                                    Quantities[cOutStockDriverID.Value.Value].OutStockOther += nOutStockOther;
                                }
                                else
                                {
                                    // The first confirmed code for a detail creates its tally with
                                    // OutStockAll set to 1. Later codes add to that tally through
                                    // the branch above.
                                    OBJOutStockQty objOutStockQtyC = new OBJOutStockQty();
                                    objOutStockQtyC.OutStockAll = 1;
                                    objOutStockQtyC.OutStockFrame = nOutStockFrame;
                                    objOutStockQtyC.OutStockFan = nOutStockFan;
                                    objOutStockQtyC.OutStockGlass = nOutStockGlass;
                                    objOutStockQtyC.OutStockWaist = nOutStockWaist;
                                    objOutStockQtyC.OutStockBoard = nOutStockBoard;
                                    objOutStockQtyC.OutStockFitting = nOutStockFitting;
                                    objOutStockQtyC.OutStockOther = nOutStockOther;
                                    Quantities.Add(cOutStockDriverID.Value.Value, objOutStockQtyC);
                                }
                            }
                        }
                        // The parent is confirmed after its children, but its own status is not
                        // checked, so it is neither listed nor counted.
                        Owner.mInvoiceSN.SynchroOutStockAffirm(erpArgs, cSNCodeC, out cStatusOut);
                    }
                    else
                    {
                        // With no child codes, the row's own code is confirmed and, if the status
                        // is 1, counted against the row's InvoiceDetailID.
                        Owner.mInvoiceSN.SynchroOutStockAffirm(erpArgs, cSNCodeC, out cStatusOut);
                        if (cStatusOut.Value == 1)
                        {
                            if (SnCodes == "") SnCodes = SnCodes + "'" + (cSNCodeC.Value ?? "").Replace("'", "''") + "'";
                            else SnCodes = SnCodes + ",'" + (cSNCodeC.Value ?? "").Replace("'", "''") + "'";

                            int nOutStockFrame = 0;
                            int nOutStockFan = 0;
                            int nOutStockGlass = 0;
                            int nOutStockBoard = 0;
                            int nOutStockWaist = 0;
                            int nOutStockFitting = 0;
                            int nOutStockOther = 0;
                            // Same type-to-flag mapping as for child codes, applied to the row's
                            // own type.
                            if (nSNCodeType == 0)
                            {
                                nOutStockFrame = 1;
                            }
                            if (nSNCodeType == 1) 
                            {
                                nOutStockFan = 1;
                            }
                            if (nSNCodeType == 2)
                            {
                                nOutStockGlass = 1;
                            }
                            if (nSNCodeType == 3)
                            {
                                nOutStockWaist = 1;
                            }
                            if (nSNCodeType == 4)
                            {
                                nOutStockBoard = 1;
                            }
                            if (nSNCodeType == 5)
                            {
                                nOutStockFitting = 1;
                            }
                            if (nSNCodeType == 6)
                            {
                                nOutStockOther = 1;
                            }

                            // Example: two confirmed codes of types 0 and 2 on detail 7 leave
                            // OutStockAll 2, OutStockFrame 1 and OutStockGlass 1.
                            if (Quantities.ContainsKey(cInvoiceDetailID.Value.Value))
                            {
                                Quantities[cInvoiceDetailID.Value.Value].OutStockAll++;
                                Quantities[cInvoiceDetailID.Value.Value].OutStockFrame += nOutStockFrame;
                                Quantities[cInvoiceDetailID.Value.Value].OutStockFan += nOutStockFan;
                                Quantities[cInvoiceDetailID.Value.Value].OutStockGlass += nOutStockGlass;
                                Quantities[cInvoiceDetailID.Value.Value].OutStockBoard += nOutStockBoard;
                                Quantities[cInvoiceDetailID.Value.Value].OutStockWaist += nOutStockWaist;
                                Quantities[cInvoiceDetailID.Value.Value].OutStockFitting += nOutStockFitting;
                                Quantities[cInvoiceDetailID.Value.Value].OutStockOther += nOutStockOther;
                            }
                            else
                            {
                                OBJOutStockQty objOutStockQtyC = new OBJOutStockQty();
                                objOutStockQtyC.OutStockAll = 1;
                                objOutStockQtyC.OutStockFrame = nOutStockFrame;
                                objOutStockQtyC.OutStockFan = nOutStockFan;
                                objOutStockQtyC.OutStockGlass = nOutStockGlass;
                                objOutStockQtyC.OutStockWaist = nOutStockWaist;
                                objOutStockQtyC.OutStockBoard = nOutStockBoard;
                                objOutStockQtyC.OutStockFitting = nOutStockFitting;
                                objOutStockQtyC.OutStockOther = nOutStockOther;
                                Quantities.Add(cInvoiceDetailID.Value.Value, objOutStockQtyC);
                            }
                        }
                    }
                }

                // Stock-out is posted only after all rows are tallied, so each detail gets one
                // call with its full count.
                foreach (KeyValuePair<long, OBJOutStockQty> kvpDetC in Quantities)
                {
                    // Only OutStockAll is passed as the quantity; the per-type counts are not used
                    // in this call.
                    Owner.mBLLSMInvoiceDetail.OutStock(erpArgs, default(t_BigID), new t_BigID(kvpDetC.Key), new t_Bool(0), new t_Bool(0), new t_Bool(0), new t_Qty(kvpDetC.Value.OutStockAll));
                }
            }
        }
        #endregion

        #region 出库反确认
        /// <summary>
        /// 出库反确认
        /// </summary>
        private sealed partial class FactStatusHelper
        {
            /// <summary>
            /// Rows to reverse, each with InvoiceDetailID, SNCode, SNCodeType and OutStockDriverID
            /// columns.
            /// </summary>
            public DataTable stockTable;
            /// <summary>
            /// Keyed by invoice detail ID. Entries are added with empty quantities, so here it acts
            /// as the set of details touched.
            /// </summary>
            public Dictionary<long, OBJStockSNQty> snQtyByDetail;
            /// <summary>
            /// The BLLInvoiceSN whose services and sync methods this helper calls.
            /// </summary>
            public BLLInvoiceSN owner;

            /// <summary>
            /// 出库反确认
            /// </summary>
            /// <param name="erpArgs">运营参数</param>
            internal void SyncInStock(DALExecuteArgs erpArgs)
            {
                // Builds the same comma-joined, quote-escaped code list that SyncOutStock builds
                // in SnCodes.
                t_nDesc cSNCode = new t_nDesc("");
                foreach (DataRow row in stockTable.Rows)
                {
                    t_BigID cInvoiceDetailID = new t_BigID(row["InvoiceDetailID"]);
                    t_Code cSNCodeC = new t_Code(row["SNCode"]);
                    short nSNCodeType = Convert.ToInt16(row["SNCodeType"]);
                    t_BigID cOutStockDriverID = new t_BigID(row["OutStockDriverID"]);

                    t_Bool cSNCodeFactStatusC;
                    // Sets the fact status of each code, passing the stock-out detail ID taken
                    // from the row.
                    owner.mInvoiceSN.SynchroOutStockFact(erpArgs, cSNCodeC, out cSNCodeFactStatusC, cOutStockDriverID);
                    // Repeated detail IDs collapse to one key: rows for details 10, 10 and 12 lead
                    // to two ModifyOutStockFactStatus calls.
                    if (!snQtyByDetail.ContainsKey(cInvoiceDetailID.Value.Value))
                    {
                        snQtyByDetail.Add(cInvoiceDetailID.Value.Value, new OBJStockSNQty());
                    }
                    if (cSNCode.Value != "")
                    {
                        cSNCode.Value = cSNCode.Value + ",";
                    }
                    // Unlike SyncOutStock, this line calls ToString on the code with no null
                    // fallback.
                    cSNCode.Value = cSNCode.Value + "'" + cSNCodeC.Value.ToString().Replace("'", "''") + "'";
                }
                if (cSNCode.Value != "")
                {
                    // Runs only when at least one row was read, so an empty stockTable skips the
                    // lookup and stock-in sync.
                    DataTable dtC = owner.mInvoiceSN.GetOutStockUnInStock(erpArgs, cSNCode);
                    if (GetCollectionCount(dtC.Rows) > 0)
                    {
                        // Rows the lookup returns go back through SynchroInStock with its flag set
                        // to 1.
                        owner.SynchroInStock(erpArgs, new t_Table(dtC), new t_Bool(1));
                    }
                }
                // Fact status is updated per detail only after every code has been processed and
                // stock-in has been re-synced.
                foreach (KeyValuePair<long, OBJStockSNQty> kvp in snQtyByDetail)
                {
                    ModifyOutStockFactStatus(owner.mInvoiceSN, erpArgs, new t_BigID(kvp.Key));
                }
            }
        }
        #endregion
    }
}
