/*
 * Plans production work for sales invoice detail lines and undoes stock and production steps for
 * them. Each nested context class holds the inputs for one operation and runs it against the
 * DALExecuteArgs passed in, reaching the data layer through members of its owning
 * BLLSMInvoiceDetail. Planning marks the header planned, then inserts one single-unit task per
 * unit of ProductionQuantity, each with a dated chain of route process records. Task deletion
 * removes the tasks and processes by code and then unplans. The two reversal contexts undo
 * outbound and inbound stock per detail and finish with the bill's auto-complete step.
 */
using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSM;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactorySM;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSM;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLPT;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IBLLSN;
using ZENROVIO.DALFactoryPM;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.IBLLSL;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IBLLMM;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 编号32010102
    /// 销售订单明细商业逻辑
    /// </summary>
    public partial class BLLSMInvoiceDetail : BLLObjectBase,IBLLSMInvoiceDetail 
    {
        #region ProductionTask_Planned
        private sealed partial class InvoiceDetailContext
        {
            /// <summary>
            /// 计划订单明细生产任务
            /// </summary>
            /// <param name="o"></param>
            internal void RunProductionRecords(DALExecuteArgs o)
            {
                // The header is marked planned before any task rows are inserted, all within the
                // same DALExecuteArgs.
                InvoiceDetailOwner.mSMInvoiceDetail.ProductionTask_Planned(o, HeaderId);
                if (DetailsTable != null && DetailsTable.Rows.Count > 0)
                {
                    // Only the first detail row supplies these attribute values, and every
                    // inserted task copies them. If the table is empty, the fields keep whatever
                    // values they already hold.
                    Attrib1Quantity = new t_Qty(DetailsTable.Rows[0]["ItemAttrib1"]);//采购数量
                    Attrib2Quantity = new t_Qty(DetailsTable.Rows[0]["ItemAttrib2"]);//已生产派工数量
                    Attrib3Quantity = new t_Qty(DetailsTable.Rows[0]["ItemAttrib3"]);//工单数量
                    Attrib4Description = new t_nDesc(DetailsTable.Rows[0]["ItemAttrib4"]);//采购订单号
                    Attrib5Description = new t_nDesc(DetailsTable.Rows[0]["ItemAttrib5"]);//编号后缀
                    Attrib6Description = new t_nDesc(DetailsTable.Rows[0]["ItemAttrib6"]);//描述
                }
                // Task codes are built from this lot text plus a 1-based suffix. For example, lot
                // "L5" with quantity 3 gives L5_1, L5_2 and L5_3.
                string OutTaskNo = LotDescription.Value.ToString();
                if (SourceTable != null && SourceTable.Rows.Count > 0)
                {
                    // The route is taken from the first source row only, so every row is expected
                    // to belong to the same route.
                    RouteId = new t_BigID(SourceTable.Rows[0]["RouteNCodeID"]);
                }
                int OutTaskQtyNumber = Convert.ToInt32(ProductionQuantity.Value);
                // A quantity of zero or less inserts no tasks and no process records.
                for (int i = 1; i <= OutTaskQtyNumber; i++)
                {
                    // Each task carries a quantity of 1, and its new ID comes back in TaskRecordId
                    // so the process rows below can link to it.
                    InvoiceDetailOwner.mSMInvoiceDetail.PTProductionTask_Insert(o, out TaskRecordId, new t_nDesc(OutTaskNo + "_" + i), LocationId, new t_Qty(1), CreatedDate, Label, ItemId, IndexId, Attrib1Quantity, Attrib2Quantity, Attrib3Quantity, Attrib4Description, Attrib5Description, Attrib6Description, HeaderId, ReferenceId, ParentId, RouteId);
                    //往工艺线路跟踪表放数据
                    int sequence = 0;
                    // Sorting by WorkProcedureSeq groups steps with equal sequence numbers next to
                    // each other. The date logic below depends on this order.
                    DataView sortedDataView = new DataView(SourceTable);
                    sortedDataView.Sort = "WorkProcedureSeq asc";
                    int interval = 0;
                    double _days = 0;
                    DateTime groupStart = DateTime.Now;
                    DateTime _now = DateTime.Now;
                    foreach (DataRowView row in sortedDataView)
                    {
                        t_BigID ProcessID = new t_BigID();
                        t_Status WorkProcedureType = new t_Status(row["WorkProcedureType"]);
                        t_BigID WorkTeamID = new t_BigID(row["WorkTeamNCodeID"]);
                        // This uses integer division, so a procedure quantity of 10 and a
                        // production quantity of 4 gives 2. It runs only inside the loop, where
                        // the production quantity is at least 1.
                        t_ID ConversionRate = new t_ID(Convert.ToInt32(row["WorkProcedureQty"]) / Convert.ToInt32(ProductionQuantity.Value));
                        // A null sequence counts as 0.
                        int _seq = row["WorkProcedureSeq"] == System.DBNull.Value ? 0 : Convert.ToInt32(row["WorkProcedureSeq"]);
                        DateTime now;
                        DateTime WorkProDate;
                        // The first row starts on CreatedDate, whatever its sequence number.
                        if (sequence == 0)
                        {
                            now = CreatedDate.Value.Value;
                            WorkProDate = now.AddDays(Convert.ToDouble(row["WorkDays"]) + _days);
                            groupStart = now;
                            _now = WorkProDate;
                            interval = _seq;
                        }
                        else if (interval != _seq)
                        {
                            // A new sequence group starts at the latest end date of the previous
                            // group.
                            now = _now;
                            WorkProDate = now.AddDays(Convert.ToDouble(row["WorkDays"]) + _days);
                            groupStart = now;
                            _now = WorkProDate;
                            interval = _seq;
                        }
                        else
                        {
                            // Rows sharing a sequence number start together at the group start.
                            // The running end date keeps the later finish. Trace with day D and
                            // rows (10, 2 days), (20, 3), (20, 5), (30, 1): the spans are D to
                            // D+2, D+2 to D+5, D+2 to D+7, and D+7 to D+8.
                            now = groupStart;
                            WorkProDate = now.AddDays(Convert.ToDouble(row["WorkDays"]) + _days);
                            interval = _seq;
                            _now = _now < WorkProDate ? WorkProDate : _now;
                        }
                        InvoiceDetailOwner.mDALPTProductionProcess.PTProductionProcess_Insert(o, out ProcessID, HeaderId, new t_BigID(row["WorkProcedureNCodeID"]),
                           new t_BigID(), new t_DTSmall(now), new t_DTSmall(WorkProDate), new t_DTSmall(),
                           new t_ID(0), new t_Bool((byte)0), new t_nDesc(""), new t_Status((byte)0), new t_ID(0), new t_nDesc(""),
                           new t_Status((byte)0), new t_ID(sequence), new t_ID(0), new t_DTSmall(), new t_ID(1), ConversionRate, new t_DTSmall(), new t_DTSmall(),
                           new t_ID(0), new t_ID(0), new t_ID(0), WorkProcedureType, WorkTeamID, new t_BigID(TaskRecordId.Value), new t_ID(0));
                        // This counter resets for each task, so process rows are numbered 0, 1, 2
                        // and so on within one task.
                        sequence++;
                    }
                }
            }
        }
        #endregion

        #region ProductionTask_Delete
        /// <summary>
        /// Holds a task code and task ID, and removes the planned production for them.
        /// </summary>
        private sealed class TaskDeleteContext
        {
            public string TaskCode;
            public t_BigID TaskId;
            public BLLSMInvoiceDetail Owner;

            /// <summary>
            /// 删除订单明细生产任务
            /// </summary>
            /// <param name="o"></param>
            internal void ApplyTaskChanges(DALExecuteArgs o)
            {
                // The task and process rows are deleted only when a code is given. The unplan step
                // below runs in either case.
                if (TaskCode != "")
                {
                    //删除任务单中相关的数据
                    Owner.mSMInvoiceDetail.PTProductionTask_Delete(o, new t_nDesc(TaskCode));
                    //删除工艺线路中相关的数据
                    Owner.mSMInvoiceDetail.PTProductionProcess_Delete(o, new t_nDesc(TaskCode));
                }
                Owner.mSMInvoiceDetail.PTProductionTask_UnPlanned(o, TaskId);
            }
        }
        #endregion

        #region UnOutStockByInvoiceDetailID
        /// <summary>
        /// Reverses stock movements for a single invoice detail, then re-evaluates its bill.
        /// </summary>
        private sealed class StockReversalContext
        {
            public t_BigID OutStockId;
            public t_BigID InvoiceDetailId;
            public t_BigID BillId;
            public BLLSMInvoiceDetail Owner;

            /// <summary>
            /// 反出销售订单明细使用
            /// </summary>
            /// <param name="o"></param>
            internal void ReverseStock(DALExecuteArgs o)
            {
                // Both outbound and inbound stock are undone for the same stock bill and detail,
                // before the serial-number records are reversed.
                Owner.mSMInvoiceDetail.UnOutStock(o, OutStockId, InvoiceDetailId);
                Owner.mSMInvoiceDetail.UnInStock(o, OutStockId, InvoiceDetailId);
                // The serial-number logic object is fetched through the helper's lookup event by
                // its numeric key.
                IBLLInvoiceSN bllIS = (IBLLInvoiceSN)BLLHelper.RaiseGetBLLObjectEvent(1013302);
                bllIS.UnInStockByInvoiceDetailID(o, InvoiceDetailId);
                // Auto-complete runs last, so it sees the reversed stock state.
                Owner.BillAutoComplete(o, BillId);
            }
        }
        #endregion

        #region UnOutStockByBill
        /// <summary>
        /// Reverses stock for every detail row of a whole bill, then re-evaluates the bill header.
        /// </summary>
        private sealed class ProcessReversalContext
        {
            public DataTable DetailTable;
            public t_BigID BillId;
            public t_BigID BillHeaderId;
            public BLLSMInvoiceDetail Owner;

            /// <summary>
            /// 反出整张销售订单
            /// </summary>
            /// <param name="o"></param>
            internal void ReverseBills(DALExecuteArgs o)
            {
                // The using block disposes the detail table when the method ends, including when
                // an exception is thrown.
                using (DetailTable)
                {
                    // An empty detail table stops the reversal with an exception before any
                    // changes are made.
                    if (DetailTable.Rows.Count <= 0)
                        throw new Exception("找不到该订单的明细，请重新查询！");
                    int count = DetailTable.Rows.Count;
                    for (int i = 0; i < count; i++)
                    {
                        DataRow row = DetailTable.Rows[i];
                        t_BigID InvoiceDetailID = new t_BigID();
                        InvoiceDetailID.Value = Convert.ToInt64(row["InvoiceDetailID"]);
                        // Each detail is checked by VerifyBillIsModify before its stock is
                        // reversed. If that check throws, the remaining rows are not processed.
                        Owner.mIBLLSMModifyBillHeader.VerifyBillIsModify(o, InvoiceDetailID);
                        Owner.mSMInvoiceDetail.UnOutStock(o, BillId, InvoiceDetailID);
                        Owner.mSMInvoiceDetail.UnInStock(o, BillId, InvoiceDetailID);
                        // The refresh is passed an empty ID and status 0 along with the detail ID.
                        Owner.mBLLAutoFlesh.StartReFlesh(o, new t_BigID(), InvoiceDetailID, new t_Status((byte)0));
                    }
                    // The header is completed once, after every detail has been reversed.
                    Owner.BillAutoComplete(o, BillHeaderId);
                }
            }
        }
        #endregion


    }
}
