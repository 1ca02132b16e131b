/*
 * Replaces the grid's result set with one row per customer, showing the customer's mobile number
 * and invoices. The page parameters give a customer ID list and an invoice number list. The code
 * reads customers for those IDs (excluding forbidden ones) and invoices for those numbers through
 * two page reads. For each customer it joins the invoice numbers that share its customer ID. The
 * incoming view is ignored and the built table is handed to the base method instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.WP;
using ZalveZa.PageCommon;
using CYSAREX.Data;
using ZalveZa.IUI; 
using ZalveZa.SLDBAction;

using System.Data.SQLite;
using ZalveZa.UIBase;

using ZalveZa.UIBase_Perm;
using ZalveZa.Adapter;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 短信设置界面
    /// </summary>

    public class SetMobileNoAndSendSMS_Result : AdapterResultGrid
    {
        public SetMobileNoAndSendSMS_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        /// <summary>
        /// Grid设置数据时，处理相应逻辑
        /// </summary>
        /// <param name="dvResult">数据集</param>
        /// <param name="iToPageIndex">当前页索引</param>
        /// <param name="iPageTotalCount">数据集总计录数</param>
        /// <param name="lstAggregateAddColumns">合计列属性数据集</param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            string InvoiceNoStr = "";
            string CustomerNCodeIDStr = "";
            // The cast assumes PageParms holds a Dictionary<string, string>; a missing key simply
            // leaves the string empty.
            Dictionary<string, string> dicParms = (Dictionary<string, string>)base.PageParms;

            if (dicParms.ContainsKey("InvoiceNostr"))
                InvoiceNoStr = dicParms["InvoiceNostr"].ToString();

            if (dicParms.ContainsKey("CustomerNCodeIDStr"))
                CustomerNCodeIDStr = dicParms["CustomerNCodeIDStr"].ToString();

            // Both early returns skip base.OnGridSetDataSource, so the grid is given no new data
            // source for this call.
            if (CustomerNCodeIDStr == "")
            {
                WinFunction.ShowErrorMessage("找不到相应客户！");
                return;
            }

            if (InvoiceNoStr == "")
            {
                WinFunction.ShowErrorMessage("找不到相应订单！");
                return;
            }

            int iReturn = 0;
            CYSAREX.Data.Contants.enDataProxyError enError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strMessage = "";
            // The ID string is placed verbatim inside the IN clause, so it must already be a
            // comma-separated list that is valid in that filter.
            string strWhere = " NCodeItemID in ( " + CustomerNCodeIDStr + " ) and NCodeForbidden = 0";
            DataView dvCustomer = ZalveZa.Data.WSSynCaller.GetOnePage(false, 31100, strWhere, ref iReturn, ref enError, ref strMessage);
            // ParseDBReturn gets the return code, error value and message filled in by the call
            // above.
            WinFunction.ParseDBReturn(iReturn, enError, strMessage);

            DataTable dt = dvCustomer.ToTable();
            // These five columns define the shape of the rows the grid receives in place of the
            // query result.
            DataTable newdt = new DataTable();
            newdt.Columns.Add("CustomerNCodeID", typeof(long));
            newdt.Columns.Add("CustomerNCode", typeof(string));
            newdt.Columns.Add("CustomerNCodeName", typeof(string));
            newdt.Columns.Add("MobilePhoneNo", typeof(string));
            newdt.Columns.Add("InvoiceNoStr", typeof(string));

            iReturn = 0;
            enError = default(CYSAREX.Data.Contants.enDataProxyError);
            strMessage = "";
            // The invoice list is likewise inserted as-is into the IN clause.
            strWhere = " InvoiceNo in ( " + InvoiceNoStr + " )";
            DataView dvInvoice = ZalveZa.Data.WSSynCaller.GetOnePage(false, 80300, strWhere, ref iReturn, ref enError, ref strMessage);
            WinFunction.ParseDBReturn(iReturn, enError, strMessage);

            DataTable dtInvoice = dvInvoice.ToTable();

            var RowCount = dt.Rows.Count;

            // One output row is produced per returned customer, so customers filtered out by
            // NCodeForbidden get no row.
            for (int i = 0; i < RowCount; i++)
            {

                DataRow dr = dt.Rows[i];
                string CustomerNCodeID = dr["NCodeItemID"].ToString().TrimEnd();
                string CustomerNCode = dr["NCode"].ToString().TrimEnd();
                string CustomerDWCName = dr["NCodeName"].ToString().TrimEnd();
                string MobilePhoneNo = dr["MobilePhoneNo"].ToString().TrimEnd();
                string InvoiceNo = "";

                // Filtering a fresh copy's view each time leaves dtInvoice and its own DefaultView
                // unchanged.
                DataView dv3 = dtInvoice.Copy().DefaultView;
                dv3.RowFilter = "CustomerNCodeID = " + CustomerNCodeID;

                foreach (DataRow dr1 in dv3.ToTable().Rows)
                {

                    // Joins the matching invoice numbers with commas. For example, a customer with
                    // invoices X and Y gets "X,Y", and a customer with no invoice gets an empty
                    // string.
                    if (InvoiceNo != "") InvoiceNo += ",";

                    InvoiceNo += dr1["InvoiceNo"].ToString().TrimEnd();

                }

                DataRow newdr;
                newdr = newdt.NewRow();
                // The trimmed ID text is converted back to a long to match the column type.
                newdr["CustomerNCodeID"] = Convert.ToInt64(CustomerNCodeID);
                newdr["CustomerNCode"] = CustomerNCode;
                newdr["CustomerNCodeName"] = CustomerDWCName;
                newdr["MobilePhoneNo"] = MobilePhoneNo;
                newdr["InvoiceNoStr"] = InvoiceNo;
                newdt.Rows.Add(newdr);
            }

            var dv2 = newdt.DefaultView;

            // The original page index, total count and aggregate columns are passed through
            // unchanged alongside the new view.
            base.OnGridSetDataSource(dv2, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
    }
}
