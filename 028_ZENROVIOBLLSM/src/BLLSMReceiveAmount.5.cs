/*
 * Splits one receipt's original-currency amount across a customer's unreceived bills in priority
 * order and returns two tables for it: one detail row per bill that gets a share, and one row per
 * invoice line that gets part of an invoice's share. The first pass walks the sorted bills, taking
 * from each as much as is still unreceived until the receipt is used up. It also gathers the
 * invoice numbers and the shares of bills with BillTypeSeq 1. The second pass loads those
 * invoices' lines and spreads each share over them the same greedy way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;
using ZENROVIO.IDALBD;
using ZENROVIO.IBLLBD;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLSM;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMReceiveAmount : BLLObjectBase
    {
        /// <summary>
        /// 自动分配每张收款单,并放入收款单明细,同时编写源明细数据
        /// </summary>
        public void BLLSMReceiveAmount_AutoReceiveBill(DALExecuteArgs args,
            t_BigID ReceiveNo,
            t_BigID CustomerNCodeID,
            t_Amount OriginalReceiveAmount,
            out  DataTable dtReceiveDetail,
            out DataTable dtSourceDetail)
        {
            // A null amount counts as zero. dTotalOri keeps the full amount for the error message,
            // since OriReceAmount is reduced as bills are paid.
            decimal OriReceAmount = OriginalReceiveAmount.Value ?? decimal.Zero;
            decimal dTotalOri = OriReceAmount;
            string aStrInvoiceNO = string.Empty;                //发票No
            // Keyed by invoice number, and Dictionary.Add throws on a repeated key. Two type-1
            // bills with the same InvoiceNo, or both without one (both become 0), fail here.
            Dictionary<long, decimal> aUnGenAmountReceived = new Dictionary<long, decimal>();

            // 得到未生成应收的发票
            DataTable dtSourceInvInfo = (DataTable)GetUnReceivedBill(mSMReceiveAmount, args, CustomerNCodeID);

            DataView dvSourceInvInfo = dtSourceInvInfo.DefaultView;
            // This sort order decides which bills are paid first.
            dvSourceInvInfo.Sort = "BillTypeSeq,BillDate,InvoiceNo,OtherReceiveNo";

            // Clone copies only the columns, so the detail table starts empty with the source
            // schema plus the four added columns.
            dtReceiveDetail = dtSourceInvInfo.Clone();
            dtReceiveDetail.Columns.Add("ReceiveNo", typeof(long));
            dtReceiveDetail.Columns.Add("OriginalDiscountAmount", typeof(decimal));
            dtReceiveDetail.Columns.Add("ReceiveDetailType", typeof(byte));
            dtReceiveDetail.Columns.Add("OriginalRealReceiveAmount", typeof(decimal));

            DataRow aReceiveDetailRow = null;

            // 构造明细的时候需要以收款单上的应收金额和未生成应收金额对比
            foreach (DataRowView r in dvSourceInvInfo)
            {
                int aBillTypeSeq = Convert.ToInt32(r["BillTypeSeq"]);

                long aInvoiceNo = r["InvoiceNo"] == DBNull.Value ? 0 : Convert.ToInt64(r["InvoiceNo"]);
                decimal aUnOriGenReceiveAmount = Convert.ToDecimal(r["UnOriginalGenReceivedAmount"]);

                // Greedy allocation. With a receipt of 100 and bills of 60 and 70, the first row
                // gets 60 and 40 remains. The second row is capped at 40, which leaves 0 and ends
                // the loop.
                if (OriReceAmount > aUnOriGenReceiveAmount)
                {
                    OriReceAmount -= aUnOriGenReceiveAmount;
                }
                else
                {
                    aUnOriGenReceiveAmount = OriReceAmount;

                    OriReceAmount = 0;
                }

                // Only type-1 bills are later spread over invoice lines.
                if (aBillTypeSeq == 1)
                {
                    aUnGenAmountReceived.Add(aInvoiceNo, aUnOriGenReceiveAmount);
                }

                aReceiveDetailRow = dtReceiveDetail.NewRow();
                aReceiveDetailRow["ReceiveNo"] = ReceiveNo.Value;

                // 0 marks a bill with no invoice. It is written back as DBNull and kept out of the
                // invoice list.
                if (aInvoiceNo == 0)
                {
                    aReceiveDetailRow["InvoiceNo"] = DBNull.Value;
                }
                else
                {
                    aReceiveDetailRow["InvoiceNo"] = aInvoiceNo;

                    // Builds a comma-separated list such as "101,102" for the detail query.
                    if (!string.IsNullOrEmpty(aStrInvoiceNO))
                    {
                        aStrInvoiceNO = string.Concat(aStrInvoiceNO, ",");
                    }
                    aStrInvoiceNO = string.Concat(aStrInvoiceNO, aInvoiceNo);
                }

                aReceiveDetailRow["OtherReceiveNo"] = r["OtherReceiveNo"];
                aReceiveDetailRow["ReceiveDetailType"] = (byte)1;
                aReceiveDetailRow["OriginalRealReceiveAmount"] = aUnOriGenReceiveAmount;
                aReceiveDetailRow["OriginalDiscountAmount"] = decimal.Zero;

                dtReceiveDetail.Rows.Add(aReceiveDetailRow);

                // Once the receipt is used up, later bills get no row. If the receipt is zero, the
                // first bill still gets a row with a zero amount.
                if (OriReceAmount == decimal.Zero)
                    break;
            }

            // A leftover means the bills' outstanding total is below the receipt. For a receipt of
            // 100 against 60 outstanding, the message suggests 60 and treats the remaining 40 as
            // an advance receipt.
            if (OriReceAmount > 0)
            {
                throw new Exception(string.Format("应收金额[{0}]没有足够订单分摊。请先将收款单应收金额修改成[{1}]再审核，余数[{2}]作为预收款单录入。",
                    dTotalOri, (dTotalOri - OriReceAmount), OriReceAmount));
            }

            // Keeps the list passed to the detail query from being empty when no bill had an
            // invoice.
            if (string.IsNullOrEmpty(aStrInvoiceNO))
            {
                aStrInvoiceNO = "0";
            }
            DataTable dtOrder = (DataTable)GetUnReceivedBillDetails(mSMReceiveAmount, args, new t_nDesc(aStrInvoiceNO));

            dtSourceDetail = new DataTable();
            dtSourceDetail.Columns.Add("ReceiveDetailType", typeof(byte));
            dtSourceDetail.Columns.Add("InvoiceNo", typeof(long));
            dtSourceDetail.Columns.Add("InvoiceDetailID", typeof(long));
            dtSourceDetail.Columns.Add("ReceiveNO", typeof(long));
            dtSourceDetail.Columns.Add("RealReceiveAmount", typeof(decimal));
            dtSourceDetail.Columns.Add("OriginalRealReceiveAmount", typeof(decimal));

            foreach (KeyValuePair<long, decimal> r in aUnGenAmountReceived)
            {
                decimal dReceivedAmount = r.Value;
                // 得到订单的明细发票对应行
                DataRow[] drs = dtOrder.Select(string.Format("InvoiceNo = {0}", r.Key));

                for (int aRecordIndex = 0; aRecordIndex < drs.Length; aRecordIndex++)
                {
                    DataRow drOrder = drs[aRecordIndex];

                    // A line's open amount is its total minus what it has already received.
                    decimal dReceivedAmountOrderOut = Convert.ToDecimal(drOrder["OriginalTotalAmount"]) - Convert.ToDecimal(drOrder["DetailOriginalRealReceiveAmount"]);
                    // With an invoice share of 50 and lines open for 30 and 40, the first line
                    // gets 30 and the second gets 20. Any share left after the last line is not
                    // recorded.
                    if (dReceivedAmount > dReceivedAmountOrderOut)
                    {
                        dReceivedAmount -= dReceivedAmountOrderOut;
                    }
                    else
                    {
                        dReceivedAmountOrderOut = dReceivedAmount;
                        dReceivedAmount = 0;
                    }

                    DataRow r4Source = dtSourceDetail.NewRow();
                    r4Source["ReceiveDetailType"] = (byte)1;
                    r4Source["InvoiceNo"] = drOrder["InvoiceNo"];
                    r4Source["InvoiceDetailID"] = drOrder["InvoiceDetailID"];
                    r4Source["ReceiveNO"] = ReceiveNo.Value;
                    r4Source["RealReceiveAmount"] = dReceivedAmountOrderOut;
                    r4Source["OriginalRealReceiveAmount"] = drOrder["DetailOriginalRealReceiveAmount"];

                    dtSourceDetail.Rows.Add(r4Source);

                    if (dReceivedAmount == decimal.Zero)
                        break;
                }
            }

            // Marks the built rows as Unchanged rather than Added.
            dtSourceDetail.AcceptChanges();
        }
    }
}
