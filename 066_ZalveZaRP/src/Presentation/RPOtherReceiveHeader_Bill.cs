/*
 * Handles two custom toolbar actions on the other-receivable bill edit page. The up-check action
 * reads the referenced stock bill type and number from the header field and opens the matching
 * bill page in edit mode, keyed by that number. The receive-amount action queries the detail rows
 * for the current bill and totals positive unreceived amounts as amounts to receive and negative
 * ones as refunds. It then copies each row into a cached detail table and opens a receipt page in
 * add mode. When that page raises UIReady, the cached table is imported into its first child query
 * presentation, so the table is filled before the page is requested.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.RP.Adapter;
using ZalveZa.UIBase;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using System.Data;
using ZalveZa.AppShop;

namespace ZalveZa.RP.Presentation
{
    public class RPOtherReceiveHeader_Bill : PresentationEdit
    {
        public RPOtherReceiveHeader_Bill(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Cached cast of the base AdapterField, set lazily in CustomAction; it stays null if
        /// AdapterField is not an RPOtherReceiveHeader_Field.
        /// </summary>
        private RPOtherReceiveHeader_Field receiveHeaderField;

        /// <summary>
        /// Detail rows built by ShowReceiveAmountPage and later read by itempage_UIReady; the table
        /// is reused across calls, its columns are added once, and its rows are cleared each time.
        /// </summary>
        private DataTable detailTable;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void CustomAction(string strAction)
        {
            // Base handling runs first for every action, before this page's own buttons are
            // checked.
            base.CustomAction(strAction);
            if (receiveHeaderField == null)
            {
                receiveHeaderField = AdapterField as RPOtherReceiveHeader_Field;
            }

            //----------------开始上查----------------
            if (strAction == "btnUpCheck")
            {
                if (receiveHeaderField == null)
                {
                    receiveHeaderField = AdapterField as RPOtherReceiveHeader_Field;
                }
                //以下为公共部分，销售出库与销退出库同时需要用到------------------
                int iRefBillType;
                // A DBNull type leaves the type at 0, which the guard below treats as having no
                // reference.
                if (receiveHeaderField.GetEditorValue("RefStockBillType") != DBNull.Value)
                {
                    iRefBillType = Convert.ToInt32(receiveHeaderField.GetEditorValue("RefStockBillType")); //其他应收引用单据类型销售出库1、销退出库2
                }
                else
                {
                    iRefBillType = 0;
                }
                long idSalesStockBill = 0;
                // The number stays 0 when the editor value is DBNull, which also fails the guard.
                if (receiveHeaderField.GetEditorValue("RefStockBillNo") != DBNull.Value)
                {
                    // The bill number is read with Convert.ToInt64 to match the long variable.
                    idSalesStockBill = Convert.ToInt64(receiveHeaderField.GetEditorValue("RefStockBillNo")); //其他应收引用单据号
                }
                //--------------------------------------------------------
                if (iRefBillType == 0 || idSalesStockBill == 0)
                {
                    // Either missing value stops the up-check with an error message before any
                    // page is requested.
                    WinFunction.ShowErrorMessage("该其他应收单没有对应的销售出库单，上查失败");
                    return;
                }

                string rptPageURL;
                string strRelateID;
                int functionKey;

                // Types 1, 2 and 3 each select their own page key and business object ID, and any
                // other nonzero type falls back to the type 1 values; the key is also reused as
                // the page URL.
                switch (iRefBillType)
                {
                    case 1://销售出库
                        functionKey = 38002;
                        rptPageURL = functionKey.ToString();
                        strRelateID = "11101";
                        break;
                    case 2://销退出库
                        functionKey = 38003;
                        rptPageURL = functionKey.ToString();
                        strRelateID = "11103";
                        break;
                    case 3://退货单
                        functionKey = 38005;
                        rptPageURL = functionKey.ToString();
                        strRelateID = "11105";
                        break;
                    default:
                        functionKey = 38002;
                        rptPageURL = functionKey.ToString();
                        strRelateID = "11101";
                        break;
                }

                // The page opens as a modal dialog in edit status with the referenced bill number
                // as its key, e.g. type 2 with number 5001 requests URL 38003, object 11103, key
                // 5001.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] 
                                            {rptPageURL, "_PageStatus", "_Edit", "_BizObjID", strRelateID,
                                            "_PKeyValue", idSalesStockBill.ToString()}));
            }
            else if (strAction == "btnReveiceAmount")
            {
                ShowReceiveAmountPage();
            }
        }

        private void ShowReceiveAmountPage()
        {
            long otherReceiveNo;
            // If the primary key does not parse as a long, TryParse leaves otherReceiveNo at 0 and
            // the filter still runs with that value.
            long.TryParse(Convert.ToString(this.PKeyValue), out otherReceiveNo);
            string strFilter = "OtherReceiveNo = " + otherReceiveNo;

            // The query result is cast to a DataView, and its underlying Table holds the rows
            // filtered to this bill number.
            DataTable tableD = (System.Data.DataTable)((System.Data.DataView)ClientExcuteSQL.ExecuteViewQuery(1109501, strFilter)).Table;

            decimal originalShouldReceiveAmount = decimal.Zero;
            decimal originalRefundAmount = decimal.Zero;
            List<DataRow> tabled = new List<DataRow>();
            long idCustomer = 0;
            string strCustomerName = "";

            int rowCount = tableD.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                DataRow rowRD = tableD.Rows[i];

                // Customer ID and name are overwritten on every row, so the values passed to the
                // receipt page come from the last row; DBNull gives 0 and an empty name.
                if (rowRD["CustomerNCodeID"] != System.DBNull.Value)
                {
                    idCustomer = Convert.ToInt64(rowRD["CustomerNCodeID"]);
                }
                else
                {
                    idCustomer = 0;
                }
                if (rowRD["CustomerNCodeName"] != System.DBNull.Value)
                {
                    strCustomerName = rowRD["CustomerNCodeName"].ToString();
                }
                else
                {
                    strCustomerName = "";
                }

                decimal originalUnReceivedAmount;
                // A DBNull or blank amount becomes an empty string here and counts as zero.
                if (rowRD["UnOriginalGenReceivedAmount"].ToString().TrimEnd() != "")
                {
                    originalUnReceivedAmount = Convert.ToDecimal(rowRD["UnOriginalGenReceivedAmount"]);
                }
                else
                {
                    originalUnReceivedAmount = decimal.Zero;
                }

                tabled.Add(rowRD);
                // Nonnegative amounts add to the should-receive total, and negative ones add their
                // absolute value to the refund total; e.g. 100, -30 and blank give 100 and 30.
                if (originalUnReceivedAmount >= decimal.Zero)
                {
                    originalShouldReceiveAmount += originalUnReceivedAmount;
                }
                else
                {
                    originalRefundAmount += Math.Abs(originalUnReceivedAmount);
                }
            }

            // An empty query result throws instead of opening an empty receipt page.
            if (tabled.Count == 0)
            {
                throw new Exception("找不到订单信息!");
            }

            // Net amount to receive; with the example above it is 100 - 30 = 70.
            decimal originalCurrencyReceiveAmount = originalShouldReceiveAmount - originalRefundAmount;

            if (detailTable == null)
            {
                detailTable = new DataTable();
            }

            // Each column is added only when missing, so repeated calls keep one schema on the
            // cached table.
            if (detailTable.Columns.Contains("ReceiveDetailType") == false)
            {
                detailTable.Columns.Add("ReceiveDetailType", typeof(int));
            }

            if (detailTable.Columns.Contains("InvoiceNo") == false)
            {
                detailTable.Columns.Add("InvoiceNo", typeof(long));
            }

            if (detailTable.Columns.Contains("InvoiceName") == false)
            {
                detailTable.Columns.Add("InvoiceName", typeof(string));
            }

            if (detailTable.Columns.Contains("BillDate") == false)
            {
                detailTable.Columns.Add("BillDate", typeof(DateTime));
            }

            if (detailTable.Columns.Contains("OriginalInvoiceAmount") == false)
            {
                detailTable.Columns.Add("OriginalInvoiceAmount", typeof(decimal));
            }

            if (detailTable.Columns.Contains("OriginalDetailReceivedAmount") == false)
            {
                detailTable.Columns.Add("OriginalDetailReceivedAmount", typeof(decimal));
            }

            if (detailTable.Columns.Contains("OriginalUnReceivedAmount") == false)
            {
                detailTable.Columns.Add("OriginalUnReceivedAmount", typeof(decimal));
            }

            if (detailTable.Columns.Contains("OriginalRealReceiveAmount") == false)
            {
                detailTable.Columns.Add("OriginalRealReceiveAmount", typeof(decimal));
            }

            if (detailTable.Columns.Contains("OtherReceiveNo") == false)
            {
                detailTable.Columns.Add("OtherReceiveNo", typeof(long));
            }

            // Rows from any earlier call are removed before the new set is copied.
            detailTable.Rows.Clear();

            for (int j = 0; j < tabled.Count; j++)
            {
                DataRow rowNewRLST = detailTable.NewRow();
                DataRow rowRD = tabled[j];

                // Every copied row gets detail type 1.
                rowNewRLST["ReceiveDetailType"] = 1;//应退明细

                rowNewRLST["OtherReceiveNo"] = rowRD["OtherReceiveNo"];

                rowNewRLST["InvoiceName"] = rowRD["InvoiceName"];

                rowNewRLST["BillDate"] = rowRD["BillDate"];

                rowNewRLST["OriginalInvoiceAmount"] = rowRD["OriginalInvoiceAmount"];

                // A blank received amount is written as 0, while the unreceived amount is copied
                // as is into both the unreceived and the real-receive columns, so the real amount
                // starts equal to the outstanding one.
                rowNewRLST["OriginalDetailReceivedAmount"] = rowRD["OriginalGenReceivedAmount"].ToString().TrimEnd() == ""
                    ? (object)0
                    : rowRD["OriginalGenReceivedAmount"];

                rowNewRLST["OriginalUnReceivedAmount"] = rowRD["UnOriginalGenReceivedAmount"];

                rowNewRLST["OriginalRealReceiveAmount"] = rowRD["UnOriginalGenReceivedAmount"];

                rowNewRLST["OtherReceiveNo"] = rowRD["OtherReceiveNo"];

                detailTable.Rows.Add(rowNewRLST);
            }

            // Accepting changes marks the copied rows as unchanged before they are imported into
            // the receipt page.
            detailTable.AcceptChanges();

            int functionKey = 30009;
            string rptPageURL = functionKey.ToString();
            string strRelateID = "10010";
            // When the advance-gathering permission flag is set, a different page key and business
            // object ID replace the defaults.
            if (ApplicationPermission.App_AdvanceGathering)
            {
                functionKey = 30024;
                rptPageURL = functionKey.ToString();
                strRelateID = "10102";
            }

            string FunctionKey;
            // The module log passed on is the incoming one with a suffix appended, or a fixed
            // default when this page was opened without one.
            if (PageParms.ContainsKey("_ModuleLog"))//业务处理中添加
            {
                FunctionKey = PageParms["_ModuleLog"] + "_订单收订";//这个"_订单收订"是为了后面直接过去添加的,
            }
            else
            {
                FunctionKey = "型材贸易_订单接单_订单收订";
            }

            // Totals are formatted with decimal.ToString, and the page is created in add status
            // but not yet shown.
            UIBill itempage = (UIBill)RequestPage.GetPageByURLParams(new string[] 
                                            {rptPageURL, "_BizObjID", strRelateID, "FunctionKeyItem", "订单收款",
                                            "CustomerNCodeID", idCustomer.ToString(),
                                            "CustomerNCodeName", strCustomerName,
                                            "IsFromReceive","1",
                                            "OriginalShouldReceiveAmount",originalShouldReceiveAmount.ToString().TrimEnd(),
                                            "OriginalRefundAmount",originalRefundAmount.ToString().TrimEnd(),
                                            "OriginalCurrencyReceiveAmount",originalCurrencyReceiveAmount.ToString().TrimEnd(),
                                            "_PageStatus", "_Add","_ModuleLog",FunctionKey});
            // The handler is attached before the dialog is shown, so the detail table can reach
            // the page when its UI becomes ready.
            itempage.EditPresentation.UIReady += new UIReadyEventHandler(itempage_UIReady);
            RequestPage.ShowDialogPage(itempage);
        }

        private void itempage_UIReady(object sender, UIReadyEventArgs e)
        {
            // The sender is cast to an edit presentation whose first child is taken as a query
            // presentation; its adapter result receives the cached detailTable, which must still
            // hold the rows built in ShowReceiveAmountPage.
            IAdapterResult ir = (IAdapterResult)((PresentationQuery)((PresentationEdit)sender).PresentationChildren[0]).AdapterResult;
            ir.ImportMultiInputData(detailTable);
        }
    }
} 
