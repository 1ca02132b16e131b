/*
 * Nested helpers of the sales-return material invoice header that hold the state for approving and
 * unapproving an invoice and run the matching data-access calls through one shared DALExecuteArgs.
 * ApproveContext.ProcessApproval marks the header approved, updates customer credit, creates
 * material and stock records from the detail rows, then branches on the line status to create a
 * transfer or stock bills. UnApproveContext reads the shared invoice values from an
 * InvoiceApprovalState, calls the unapprove routines, resets stock bills and runs a per-row pass.
 * The AllowOutStock types only hold fields here.
 */
using System;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSL;
using ZENROVIO.IBLLSM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSM;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 类名：BLLSMInvoiceMaterialHeader
    /// 属性说明：物料发票表头（销售退货）
    /// </summary>
    public partial class BLLSMInvoiceMaterialHeader : ZENROVIO.BLLCommon.BLLObjectBase
    {
        /// <summary>
        /// 审核发票.
        /// </summary>
        private sealed partial class ApproveContext
        {
            /// <summary>
            /// Every call gets the same e, and the order is fixed: header approval, credit approval
            /// amount, detail-driven records, status-specific bills, then used credit.
            /// </summary>
            internal void ProcessApproval(DALExecuteArgs e)
            {
                //更新退货发票表头
                Header.mSMInvoiceHeader.SMInvoiceHeader_Approve(e, HeaderId, new t_DTSmall(DateTime.Now));

                //更新客户信用额度
                if (CustomerId.Value != 0L)
                {
                    // Skipped when CustomerId is 0, so an invoice without a customer leaves credit
                    // untouched.
                    Header.mSMInvoiceHeader.UpdateCustomerCreditApproveAmount(e, HeaderId, Amount, CustomerId);
                }

                if (DetailTable != null && DetailTable.Rows.Count > 0)
                {
                    // Material records are inserted only if at least one detail row has
                    // IsCutoffMeterial equal to 1, while stock bills are created for any non-empty
                    // detail table.
                    if (DetailTable.Select("IsCutoffMeterial=1").Length > 0)
                    {
                        Header.InsertInvoiceMaterialRecords(e, ItemId, HeaderId, ItemName, DetailTable, OrderId, OrderNo);
                    }
                    Header.CreateStockBills(e, ItemId, HeaderId, ItemName, DetailTable, BatchId, LineId);
                }

                // Status 0 or 4 creates a transfer from the sale, 21 inserts stock bills per item
                // type, and any other value does neither.
                if (LineStatus.Value == 0 || LineStatus.Value == 4)
                {
                    Header.CreateTransferFromSale(e, ItemId, HeaderId, ItemName, Details, Notes, Description2);
                }
                else if (LineStatus.Value == 21)
                {
                    string memo = string.Format("由型材销售订单的销售退货[{0}][{1}]磅码确认生成.", ItemName.Value, HeaderId.Value);
                    DataTable table = null;
                    t_ID orderType = new t_ID(109);//退货发票

                    // The same view is refiltered for each pass, so ToTable copies the current
                    // rows before the filter changes. Type 1 rows use OrderId and OrderNo with
                    // status 1, and type 3 rows use CreditCustomerId and CreditOrderId with status
                    // 3. Both passes share the memo and the trailing status 10.
                    HeaderView.RowFilter = "ItemType = 1";
                    if (HeaderView.Count > 0)
                    {
                        table = HeaderView.ToTable();
                        Header.InsertStockBills(e, ItemId, HeaderId, ItemName, table, OrderId, OrderNo, orderType, new t_Status((byte)1), new t_nDesc(memo), new t_Status((byte)10));
                    }

                    HeaderView.RowFilter = "ItemType = 3";
                    if (HeaderView.Count > 0)
                    {
                        table = HeaderView.ToTable();
                        Header.InsertStockBills(e, ItemId, HeaderId, ItemName, table, CreditCustomerId, CreditOrderId, orderType, new t_Status((byte)3), new t_nDesc(memo), new t_Status((byte)10));
                    }
                }

                //更新客户已用额度
                if (IsChanged.Value == 1)
                {
                    // Adds Amount to used credit with direction 1 only when IsChanged is 1;
                    // unapproval passes -1 for the same call.
                    Header.mBDCustomer.DALBDCustomer_UpdateOrderCreditUsed(e, CustomerId, new t_ID(1), Amount);
                }
            }
        }

        /// <summary>
        /// Shared invoice values and the owning header, read by UnApproveContext through its
        /// Context field.
        /// </summary>
        private sealed class InvoiceApprovalState
        {
            public t_BigID InvoiceId;
            public t_BigID CustomerId;
            public t_Amount Amount;
            public t_Status Status;
            public t_BigID OrderId;
            public BLLSMInvoiceMaterialHeader Header;
        }

        /// <summary>
        /// 反审核发票
        /// </summary>
        private sealed class UnApproveContext
        {
            public DataTable ItemLines;
            public DataTable DetailTable;
            public t_Bool IsCutoff;
            public t_BigID Sequence;
            public InvoiceApprovalState Context;

            /// <summary>
            /// Context, ItemLines and DetailTable must be set; ItemLines is read without a null
            /// check whenever the status is 4 or 21.
            /// </summary>
            internal void ProcessUnApproval(DALExecuteArgs e)
            {
                //更新退货发票
                Context.Header.mSMInvoiceHeader.SMInvoiceHeader_UnApprove(e, Context.InvoiceId);

                if (Context.CustomerId.Value != 0L)
                {
                    Context.Header.mSMInvoiceHeader.UnApprove(e, Context.InvoiceId, Context.Amount, Context.CustomerId);
                }

                // Stock bills are reset only for status 4 or 21, one per ItemLines row using its
                // StockBillNo; status 4 also takes the per-row pass below.
                if ((Context.Status.Value == 4 || Context.Status.Value == 21) && ItemLines.Rows.Count > 0)
                {
                    foreach (DataRow item in ItemLines.Rows)
                    {
                        t_BigID StockBillNo = new t_BigID(item["StockBillNo"]);
                        Context.Header.ResetStockBill(e, StockBillNo);
                    }
                }

                if (Context.Status.Value == 0 || Context.Status.Value == 4)
                {
                    Context.Header.ExecuteForRows(e, Context.OrderId, Context.InvoiceId, DetailTable);
                }

                //更新客户已用额度
                if (IsCutoff.Value == 1 && Sequence.Value == 0L)
                {
                    // Subtracts Amount from used credit with direction -1 only when IsCutoff is 1
                    // and Sequence is 0.
                    Context.Header.mBDCustomer.DALBDCustomer_UpdateOrderCreditUsed(e, Context.CustomerId, new t_ID(-1), Context.Amount);
                }
            }
        }

        /// <summary>
        /// Holds the invoice, customer and owning header that AllowOutStockArgs reaches through its
        /// Context field.
        /// </summary>
        private sealed class AllowOutStockScope
        {
            public t_BigID InvoiceId;
            public t_BigID CustomerId;
            public BLLSMInvoiceMaterialHeader Header;
        }

        private sealed partial class AllowOutStockArgs
        {
            public t_Bool IsEnabled;
            public t_BigID InvoiceId;
            public t_BigID CustomerId;
            public t_Amount Amount;
            public AllowOutStockScope Context;
        }
    }
}
