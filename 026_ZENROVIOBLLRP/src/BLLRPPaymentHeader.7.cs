/*
 * Spreads one payment amount over a supplier's unpaid stock bills and returns a payment-detail
 * table with one row per bill that received a share. Bills come from
 * CallGetStockBillBySupplierNCodeId using this object's mRPPaymentHeader, are sorted, and are
 * filled greedily in that order. Each bill takes as much as it still owes until the amount runs
 * out. Any amount left over after all bills raises an exception.
 */
using System.Collections.Generic;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALRP;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.BLLRP
{
    public partial class BLLRPPaymentHeader : BLLObjectBase
    {
        /// <summary>
        /// A null or zero amount still adds one zero-amount row for the first bill that owes
        /// anything, because the loop stops only after a row has been added.
        /// </summary>
        public DataTable BLLRPPayment_AutoPaymentBill(DALExecuteArgs args, t_BigID PaymentNo, t_BigID SupplierNCodeID, t_Amount OriginalPaymentAmount)
        {
            decimal decPaymentAmount = 0; //本金金额
            if (OriginalPaymentAmount.Value != null)
                decPaymentAmount = OriginalPaymentAmount.Value.GetValueOrDefault();

            // Keeps the starting amount so the error message can report it after decPaymentAmount
            // has been reduced.
            decimal OrginalPaymentAmountBak = decPaymentAmount;//备份金额

            //选择本付款单对应供应商所有未付款的采购单。
            DataTable tbPur = (DataTable)CallGetStockBillBySupplierNCodeId(this.mRPPaymentHeader, args, SupplierNCodeID);
            DataView dvPur = tbPur.DefaultView;
            // This sort order decides which bills are paid first: bill type sequence, then date,
            // then bill number.
            dvPur.Sort = "BillTypeSeq,BillDate,StockBillNo,OtherPaymentNo";

            // Rows are built in memory here, and the method does not save them.
            DataTable tbPayment = new DataTable();

            tbPayment.Columns.Add("InvoiceNo", typeof(long));
            tbPayment.Columns.Add("PaymentType", typeof(byte));
            tbPayment.Columns.Add("OriginalRealPaymentAmount", typeof(decimal));
            tbPayment.Columns.Add("RealPaymentAmount", typeof(decimal));
            tbPayment.Columns.Add("InvoiceCurrencyID", typeof(int)); //转换货币ID
            tbPayment.Columns.Add("InvoiceExchangeRate", typeof(float));//货币转换率
            tbPayment.Columns.Add("InvoiceConvertMode", typeof(byte));//转换模式
            tbPayment.Columns.Add("IsNatural", typeof(bool));//实收实付

            tbPayment.Columns.Add("Description", typeof(string));

            tbPayment.Columns.Add("PaymentDetailType", typeof(byte));//付款类型 （来自单据付款前）

            tbPayment.Columns.Add("DetailPaymentedAmount", typeof(decimal));//已付款金额 （来自单据付款前）
            tbPayment.Columns.Add("OriginalDetailPaymentedAmount", typeof(decimal));//已付款金额(原币) （来自单据付款前）

            tbPayment.Columns.Add("SourcePaymentDetailID", typeof(long));//原始的PaymentDetailID

            tbPayment.Columns.Add("SourcePaymentNo", typeof(long));//源付款单号 


            tbPayment.Columns.Add("OtherPaymentNo", typeof(long));  //其他付款单号

            tbPayment.Columns.Add("SMInvoiceNo", typeof(long));//结算服务发票号

            // Every row uses currency 1 with exchange rate 1, so the original and converted
            // amounts are always equal.
            int nDefCurrencyID = 1;//默认币种ID

            IEnumerator myEnumerator = dvPur.GetEnumerator();
            while (myEnumerator.MoveNext())
            {
                DataRowView rowView = (DataRowView)myEnumerator.Current;

                //OriginalRealPaymentAmount应付金额小于等于0的单据不分摊
                decimal OriginalRealPaymentAmount = Convert.ToDecimal(rowView["HeaderTotalAmount"]) - Convert.ToDecimal(rowView["AddPaymentTotalAmount"]);
                if (OriginalRealPaymentAmount <= 0)
                    continue;

                decimal tmpOriginalRealPaymentAmount;
                //如果剩余的付款金额小于当前发票金额
                if (decPaymentAmount <= OriginalRealPaymentAmount)
                {
                    tmpOriginalRealPaymentAmount = decPaymentAmount;
                }
                else
                {
                    tmpOriginalRealPaymentAmount = OriginalRealPaymentAmount;
                }

                //扣除分摊金额
                decPaymentAmount -= tmpOriginalRealPaymentAmount;

                DataRow rowInvoice = tbPayment.NewRow();

                //发票所需要填写的字段
                rowInvoice["InvoiceNo"] = rowView["StockBillNo"];//发票编号为采购单单号
                rowInvoice["PaymentType"] = (byte)1;

                rowInvoice["OriginalRealPaymentAmount"] = tmpOriginalRealPaymentAmount;
                rowInvoice["RealPaymentAmount"] = tmpOriginalRealPaymentAmount;

                rowInvoice["InvoiceCurrencyID"] = nDefCurrencyID; //转换货币ID

                rowInvoice["InvoiceExchangeRate"] = 1F;
                rowInvoice["InvoiceConvertMode"] = (byte)2;
                rowInvoice["IsNatural"] = true;

                rowInvoice["Description"] = "付款单无须选择单据,自动生成";

                rowInvoice["PaymentDetailType"] = rowView["PaymentDetailType"]; //付款类型 （来自单据付款前）

                // The amount already paid before this payment goes into both the converted and the
                // original column.
                rowInvoice["DetailPaymentedAmount"] = rowView["GenPaymentTotalAmount"];
                rowInvoice["OriginalDetailPaymentedAmount"] = rowView["GenPaymentTotalAmount"];//发票已付款金额 在付款前的金额

                rowInvoice["OtherPaymentNo"] = rowView["OtherPaymentNo"];  //其他付款单号

                // If the bills run out while money remains, the exception gives the original
                // amount, the part that could be spread, and the remainder.
                tbPayment.Rows.Add(rowInvoice);

                //没有余额可以分摊了
                if (decPaymentAmount == decimal.Zero)
                    break;
            }
            //还有余额没有分摊完
            if (decPaymentAmount > decimal.Zero)
                throw new Exception(string.Format("应付金额[{0}]没有足够单据分摊。请先将付款单应付金额修改成[{1}]再审核，余数[{2}]作为预付款单录入。", OrginalPaymentAmountBak, OrginalPaymentAmountBak - decPaymentAmount, decPaymentAmount));

            return tbPayment;
        }

    }
}
