/*
 * Backs the invoice header result grid, with the same filter handling as the gathering page: a
 * criteria event stores the filter and reruns SMInvoiceMaterialHeader_Query, and FixedFilter falls
 * back to the control's value when no filter is stored. ReadMultiSelectInStock totals the
 * multi-selected rows into incoming and outgoing sums by the sign of UnOriginalGenReceivedAmount.
 * It requires a single customer and returns only the customer ID, not the name.
 */
namespace ZalveZa.SM.Adapter
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using CYSAREX.DWPUB.Contants;
    using CYSAREX.PE;
    using ZalveZa.Adapter;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.Presentation;
    using ZalveZa.SM.Presentation;
    using ZalveZa.UIBase;
    using ZalveZa.UIControl;

    /// <summary>
    /// 销售账务查询
    /// </summary>
    public partial class SMInvoiceMaterialHeader_Result : ItemAttribQueryPage_PermResult
    {
        public SMInvoiceMaterialHeader_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        private void ucl_CirterialEvent(object sender, ZalveZa.PageCommon.Controls.CirterialArgs e)
        {
            try
            {
                // The filter is stored before the query runs, so FixedFilter returns this event's
                // filter rather than the control's. Errors go to WinFunction.DealWithError.
                fixedFilter = e.CirterialFilterString;
                (Presentation as SMInvoiceMaterialHeader_Query).PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        public string FixedFilter
        {
            get
            {
                // An empty or whitespace stored filter is replaced by ucl.FixedFilter, and that
                // value is cached.
                if (string.IsNullOrWhiteSpace(fixedFilter))
                {
                    fixedFilter = ucl.FixedFilter;
                }
                return fixedFilter;
            }
        }

        internal List<DataRow> ReadMultiSelectInStock(out decimal InAmount, out decimal OutAmount,out long CusID)
        {
            InAmount = 0;
            OutAmount = 0;CusID = 0;

            long CusIDOld = 0;

            List<long> InvoiceIDs = new List<long>();
            DataTable Lstrow = ReadMultiSelect();
            List<DataRow> lstRow = new List<DataRow>();
            if (Lstrow == null)
            {
                return lstRow;
            }
            for (int i = 0, j = Lstrow.Rows.Count; i < j; i++)
            {
                DataRow row = Lstrow.Rows[i];
                long InvoiceNo = row["InvoiceNo"] != DBNull.Value ? Convert.ToInt64(row["InvoiceNo"]) : 0;
                 CusID = row["CustomerNCodeID"] != DBNull.Value ? Convert.ToInt64(row["CustomerNCodeID"]) : 0;
                // The first nonzero customer ID is kept, and any later different ID throws, so a
                // mixed selection gives no list. For example, IDs 7, 7 and 9 throw on the third
                // row.
                if (CusIDOld != 0 && CusIDOld != CusID)
                {
                    throw new Exception("所选的订单的客户必须一致！");
                }
                else
                {
                    if (CusIDOld == 0)
                        CusIDOld = CusID;
                }
                // A null or blank amount counts as 0. Amounts of zero or more add to InAmount,
                // negative ones add their size to OutAmount, and every row is returned.
                decimal UnOriginalGenReceivedAmount = row["UnOriginalGenReceivedAmount"].ToString().TrimEnd() != "" ? (Convert.ToDecimal(row["UnOriginalGenReceivedAmount"])) : 0;
                if (UnOriginalGenReceivedAmount >= 0)
                {
                    InvoiceIDs.Add(InvoiceNo);
                    lstRow.Add(row);
                    InAmount += UnOriginalGenReceivedAmount;
                }
                else
                {
                    InvoiceIDs.Add(InvoiceNo);
                    lstRow.Add(row);
                    UnOriginalGenReceivedAmount = Math.Abs(UnOriginalGenReceivedAmount);
                    OutAmount += UnOriginalGenReceivedAmount;
                }

            }
            return lstRow;
        }
    }


}
