/*
 * Runs a query page over invoice headers that can also open a receipt page for the selected
 * invoices. The "btnReveiceAmount" action reads the selected rows and their totals from the cached
 * adapter result and copies them into dtResultDt. It then opens the receipt page, and a UIReady
 * handler imports that table into the page's first child query once it is ready. The
 * "btnStraightBill" action stores a preference in Panel_Property, which OnUICreateEdit copies into
 * the parameters of the new edit page. Every query has the result's FixedFilter appended, and
 * printing records a print status once it ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.SM.Adapter;


namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// 应收发票
    /// </summary>
    public class SMInvoiceMaterialHeader_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Only forwards the page parameters and controls to the base query page.
        /// </summary>
        public SMInvoiceMaterialHeader_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        //传给新增页面的参数
        private Dictionary<string, string> Panel_Property;

        //当前查询的结果
        private SMInvoiceMaterialHeader_Result smInvoiceResult;

        //传给收款单的发票明细
        private DataTable dtResultDt;

        #region 主方法区
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="args"></param>
        protected override void OnUICreateEdit(ZalveZa.Presentation.UICreateEditEventArgs args)
        {
            StringDict dict = (StringDict)args.PageParms;
            // The edit page opened from here is always created with business object "20022",
            // whatever the caller passed.
            dict["_BizObjID"] = "20022";

            // Only the first entry is copied, so a dictionary with several entries would pass just
            // one of them.
            if (Panel_Property != null && Panel_Property.Count > 0)
            {
                var item = Panel_Property.First();
                dict[item.Key] = item.Value;
            }

            base.OnUICreateEdit(args);
        }

        protected override void OnUIShowEdit(UIShowEditEventArgs args)
        {
            // Without the tab-style app layout, the edit page opens as a dialog instead.
            if (!SettingHelper.TSUseTabAppStyle)
            {
                args.ShowInDialog = true;
            }

            base.OnUIShowEdit(args);
        }

        /// <summary>
        /// 明细
        /// </summary>
        /// <param name="strAction"></param>
        protected override void CustomAction(string strAction)
        {
            // The base handling runs before any of the custom actions below.
            base.CustomAction(strAction);

            // The adapter result is cast once and cached, and OnPerformQuery shares the same
            // cached instance.
            if (smInvoiceResult == null)
                smInvoiceResult = this.AdapterResult as SMInvoiceMaterialHeader_Result;

            if (strAction == "btnReveiceAmount")
            {
                decimal originalReceivedAmount = 0;  //订单金额
                decimal orginalGenReceivedAmount = 0;//核销金额
                Int64 customerNCodeID = 0;

                //获取选中的发票数据 和 参数
                List<DataRow> selectedRows = smInvoiceResult.ReadMultiSelectInStock(
                    out originalReceivedAmount,
                    out orginalGenReceivedAmount,
                    out customerNCodeID);

                // An empty selection stops the action before any table is built or page is opened.
                if (selectedRows == null || selectedRows.Count == 0)
                    throw new Exception("请选择单据!");

                // For example, an invoice total of 1000 with 300 already written off leaves 700
                // outstanding.
                decimal originaCurrencyReceiveAmount = originalReceivedAmount - orginalGenReceivedAmount; //应收金额－已核销金额＝未核销金额

                //准备传给收款单的发票明细
                if (dtResultDt == null)
                    dtResultDt = new DataTable();

                // The table is kept between clicks, so columns are added only when missing to
                // avoid duplicate-column errors.
                if (!dtResultDt.Columns.Contains("ReceiveDetailType"))
                    dtResultDt.Columns.Add("ReceiveDetailType", typeof(int));
                if (!dtResultDt.Columns.Contains("InvoiceNo"))
                    dtResultDt.Columns.Add("InvoiceNo", typeof(long));
                if (!dtResultDt.Columns.Contains("InvoiceName"))
                    dtResultDt.Columns.Add("InvoiceName", typeof(string));
                if (!dtResultDt.Columns.Contains("BillDate"))
                    dtResultDt.Columns.Add("BillDate", typeof(DateTime));
                if (!dtResultDt.Columns.Contains("OriginalInvoiceAmount"))
                    dtResultDt.Columns.Add("OriginalInvoiceAmount", typeof(decimal));
                if (!dtResultDt.Columns.Contains("OriginalDetailReceivedAmount"))
                    dtResultDt.Columns.Add("OriginalDetailReceivedAmount", typeof(decimal));
                if (!dtResultDt.Columns.Contains("OriginalUnReceivedAmount"))
                    dtResultDt.Columns.Add("OriginalUnReceivedAmount", typeof(decimal));
                if (!dtResultDt.Columns.Contains("OriginalRealReceiveAmount"))
                    dtResultDt.Columns.Add("OriginalRealReceiveAmount", typeof(decimal));
                if (!dtResultDt.Columns.Contains("OtherReceiveNo"))
                    dtResultDt.Columns.Add("OtherReceiveNo", typeof(long));

                // Rows from an earlier click are removed so the receipt page only receives the
                // current selection.
                dtResultDt.Rows.Clear();

                for (int i = 0; i < selectedRows.Count; i++)
                {
                    DataRow newRow = dtResultDt.NewRow();
                    DataRow sourceRow = selectedRows[i];

                    // Every imported row is marked as detail type 1.
                    newRow["ReceiveDetailType"] = 1;
                    newRow["InvoiceNo"] = sourceRow["InvoiceNo"];
                    newRow["InvoiceName"] = sourceRow["InvoiceName"];
                    newRow["BillDate"] = sourceRow["BillDate"];
                    newRow["OriginalInvoiceAmount"] = sourceRow["OriginalInvoiceAmount"];
                    // DBNull converts to an empty string, so a missing or blank written-off amount
                    // becomes 0 instead of being copied through.
                    newRow["OriginalDetailReceivedAmount"] = sourceRow["OriginalGenReceivedAmount"].ToString().TrimEnd() == ""
                        ? (object)0
                        : sourceRow["OriginalGenReceivedAmount"];
                    // The outstanding amount fills both the unreceived and the actual-receive
                    // columns, so each invoice defaults to being received in full.
                    newRow["OriginalUnReceivedAmount"] = sourceRow["UnOriginalGenReceivedAmount"];
                    newRow["OriginalRealReceiveAmount"] = sourceRow["UnOriginalGenReceivedAmount"];

                    dtResultDt.Rows.Add(newRow);
                }

                // Rows are committed as Unchanged before they are handed to the receipt page for
                // import.
                dtResultDt.AcceptChanges();

                //收款单页面
                int resourceID = 30009;
                string strPageID = resourceID.ToString();
                string bizObjID = "10010";

                // With the advance-gathering permission, resource 30024 and business object 10102
                // replace the default 30009 and 10010.
                if (ApplicationPermission.App_AdvanceGathering)
                {
                    resourceID = 30024;
                    strPageID = resourceID.ToString();
                    bizObjID = "10102";
                }

                // After the page ID, the array holds alternating name/value pairs, and
                // "_PageStatus" "_Add" opens the page in add mode.
                object page = RequestPage.GetPageByURLParams(new string[] { strPageID, "_BizObjID", bizObjID,
                    "FunctionKeyItem", "订单收订", "CustomerNCodeID", customerNCodeID.ToString(), "IsFromReceive", "1",
                    "OriginalShouldReceiveAmount", originalReceivedAmount.ToString().TrimEnd(),//订单金额
                    "OriginalRefundAmount", orginalGenReceivedAmount.ToString().TrimEnd(),     //核销金额
                    "OriginalCurrencyReceiveAmount", originaCurrencyReceiveAmount.ToString().TrimEnd(),//未核销金额
                    "_PageStatus", "_Add" });

                ((PresentationEdit)((UIBill)page).EditPresentation).UIReady += new UIReadyEventHandler(uierMaterialDetailPO_UIReady);

                //显示UI
                RequestPage.ShowDialogPage((IPageApp)page);
                // The invoice list is queried again after the dialog call returns, so received
                // amounts shown here are refreshed.
                PerformQuery();
                return;
            }

            if (strAction == "btnStraightBill")
            {
                // The stored preference waits for OnUICreateEdit, which adds it to the new page's
                // parameters.
                Panel_Property = new Dictionary<string, string>()
                                        {{"PreferenceBillMaterial", "20"}};
                return;
            }

            // Any other action clears the preference so it cannot leak into an unrelated new page.
            Panel_Property = null;
        }

        public override void PerformAction(string strAction)
        {
            base.PerformAction(strAction);
            // The preference is cleared after the base action returns, so it lasts only through
            // that call.
            Panel_Property = null;
        }
        #endregion

        #region Event辅方法区 //与UI事件有关的方法区

        //收款单页面就绪时导入发票明细
        private void uierMaterialDetailPO_UIReady(object sender, UIReadyEventArgs e)
        {
            ((IAdapterResult)((PresentationQuery)((PresentationEdit)sender).PresentationChildren[0]).AdapterResult).ImportMultiInputData(dtResultDt);
        }
        #endregion

        #region 查询事件
        //点击查询按钮点击事件
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // The incoming criteria are copied because a new args object must be built with the
            // changed grid criteria.
            string fieldsCriteria = e.FieldsCriteria;
            string gridCriteria = e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            if (smInvoiceResult == null)
                smInvoiceResult = this.AdapterResult as SMInvoiceMaterialHeader_Result;

            //条件合并
            if (!string.IsNullOrWhiteSpace(gridCriteria) && !string.IsNullOrWhiteSpace(smInvoiceResult.FixedFilter))
            {
                // " and " is inserted only when both parts are non-blank, so "A=1" plus "B=2"
                // gives "A=1 and B=2", while an empty grid gives just the fixed filter.
                gridCriteria = gridCriteria + " and ";
            }
            gridCriteria = gridCriteria + smInvoiceResult.FixedFilter;

            // The field criteria and the paging flags pass through unchanged, and only the grid
            // criteria differ.
            PerformQueryEventArgs pe = new PerformQueryEventArgs(fieldsCriteria, gridCriteria, toPageIndex, toFirstPage, toLastPage);
            base.OnPerformQuery(pe);
        }
        #endregion

        #region 打印

        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            base.OnRequestReportArgsReady(args);
            // The base preparation runs first, and then the print arguments are set with mode 1.
            base.SetPrintArgs(args, 1);
        }

        protected override void OnEndPrint(object sender, EventArgs e)
        {
            base.OnEndPrint(sender, e);
            // After printing, a print record is inserted and the invoice's print status is
            // updated, in that order.
            base.InsertPrintReportStatus();
            base.SetPrintReportStatusByInvoice();
        }

        #endregion

    }
}
