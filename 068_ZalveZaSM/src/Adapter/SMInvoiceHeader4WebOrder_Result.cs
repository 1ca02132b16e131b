/*
 * Collects the orders ticked in a multi-select result grid for one customer, totals their amounts,
 * and lets a custom customer filter drive the page's query. ReadMultiBills walks the selected
 * rows, requires a single customer, and splits amounts into two sums by sign. The filter event
 * sets a temporary criteria string and runs the owning query presentation. It then clears the
 * string, so the property falls back to the list view's own filter string.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using System.Collections.Generic;
using ZalveZa.Controls;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.PageCommon.Controls;
using System.Drawing.Imaging;
using ZalveZa.UIBase;
using ZalveZa.SM.Controls;
using ZalveZa.SM.Presentation;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4WebOrder_Result : SMInvoiceHeaderDoorCommon_Result
    {
        /// <summary>
        /// 读取所选订单
        /// </summary>
        /// <param name="decUCABillAmountSum">已生成应收款预收款订单金额合计</param>
        /// <param name="decNoUCABillAmountSum">未生成应收款预收款订单金额合计</param>
        /// <param name="lngCustomerID">所选订单的客户ID</param>
        /// <returns></returns>
        internal List<DataRow> ReadMultiBills(out decimal decUCABillAmountSum, out decimal decNoUCABillAmountSum, out long lngCustomerID)
        {
            decUCABillAmountSum = 0;
            decNoUCABillAmountSum = 0;
            lngCustomerID = 0;

            long lngFirstCustomerID = 0;
            long lngTempID = 0;
            List<long> arrID = new List<long>();

            // A null table is rejected below; an empty one yields an empty list and zero sums.
            DataTable dtMain = base.ReadMultiSelect();

            List<System.Data.DataRow> arrDetails = new List<System.Data.DataRow>();

            if (dtMain == null)
                throw new Exception("请勾选订单");

            for (int i = 0; i < dtMain.Rows.Count; i++)
            {
                DataRow row = dtMain.Rows[i];

                long lngTempInvoiceNo = Convert.ToInt64(row["InvoiceNo"]);
                // Overwritten on each row, so it ends holding the customer ID of the last row
                // read.
                lngCustomerID = Convert.ToInt64(row["CustomerNCodeID"]);

                //客户ID相同检验
                if (lngFirstCustomerID != 0 && lngFirstCustomerID != lngCustomerID)
                {
                    throw new Exception("所选的订单的客户必须一致！");
                }
                // A zero ID is never stored as the first customer, so the check starts only after
                // a nonzero ID; it runs before the duplicate skip, so skipped rows are checked
                // too.
                if (lngFirstCustomerID == 0)
                {
                    lngFirstCustomerID = lngCustomerID;
                }
                // Only a repeat of the previous kept invoice number is skipped, so duplicates are
                // dropped only when adjacent.
                if (lngTempID == lngTempInvoiceNo)
                {
                    continue;
                }
                else
                {
                    lngTempID = lngTempInvoiceNo;
                    // A blank amount counts as zero.
                    decimal dcNotGeneted = row["UnOriginalGenReceivedAmount"].ToString().TrimEnd() != "" ? Convert.ToDecimal(row["UnOriginalGenReceivedAmount"]) : 0;
                    // Amounts 100, 0 and -30 give 100 in the first sum and 30 in the second, and
                    // all three rows are returned.
                    if (dcNotGeneted >= 0)
                    {
                        arrID.Add(lngTempInvoiceNo);
                        arrDetails.Add(row);
                        decUCABillAmountSum += dcNotGeneted;
                    }
                    else
                    {
                        arrID.Add(lngTempInvoiceNo);
                        arrDetails.Add(row);
                        dcNotGeneted = Math.Abs(dcNotGeneted);
                        decNoUCABillAmountSum += dcNotGeneted;
                    }
                }
            }
            return arrDetails;
        }
        #region 客户过滤器
        /// <summary>
        /// 重绘属性：自定义客户过滤器 展示字符串
        /// </summary>
        public string CustomerListViewCriteria
        {
            get
            {
                // An empty override falls back to the list view's current filter string.
                if (_strCustomerListViewCriteria == "")
                    return (string)customerListView.CriterialFilterString;
                return _strCustomerListViewCriteria;
            }
            set { _strCustomerListViewCriteria = value; }
        }
        /// <summary>
        /// 自定义客户过滤器条件更改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void customerFilter_QueryFilterEvent(object sender, Controls.CustomerListViewModel.CirterialArgs e)
        {
            try
            {
                CustomerListViewCriteria = e.CirterialFilterString;
                ((SMInvoiceHeader4WebOrder_Query)(this.Presentation)).PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                // Clearing in finally limits the override to this one query, even when it throws.
                CustomerListViewCriteria = "";
            }
        }
        #endregion
    }
}
