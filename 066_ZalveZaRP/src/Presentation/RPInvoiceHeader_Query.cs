/*
 * Query page for invoice headers with two jobs. On the "btnAddPayment" action it takes the rows
 * checked in the result grid, requires at least one row and a single supplier, and collects the
 * invoice numbers that can still be paid into a comma list. It opens page 41001 as a dialog with
 * that list and then re-runs the query. Each query merges the quick-filter text from
 * PaymentManagerFilter into the field criteria and CustomCriteria into the grid criteria.
 * PaymentManagerFilter must be assigned before any query runs.
 */
using System;
using System.Collections.Generic;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Helper;
using ZalveZa.RP.Adapter;
using ZalveZa.RP.Controls;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.RP.Presentation
{
    public class RPInvoiceHeader_Query : PresentationQuery
    {
        /// <summary>
        /// 用于其他页面查询时，不依赖于快捷过滤部分的明细查询条件
        /// </summary>
        internal string CustomCriteria { set; private get; } = "";
        /// <summary>
        /// 快捷过滤用户控件，从页面上动态获取
        /// </summary>
        public RPPaymentManagerFilter PaymentManagerFilter { set; private get; }

        public RPInvoiceHeader_Query(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Exposes the base page parameters as a StringDict so CustomAction can look up the
        /// optional _ModuleLog key.
        /// </summary>
        internal StringDict GetPageParmsDict()
        {
            return (StringDict)base.PageParms;
        }

        protected override void OnUIShowEdit(UIShowEditEventArgs args)
        {
            //因为是通过代码直接创建的形态，没办法自动创建了
            args.ShowInDialog = true;
            // The flag is set before the base call so the args already carry it when the base
            // handling runs.
            base.OnUIShowEdit(args);
        }
        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            base.OnUICreateEdit(args);
        }

        /// <summary>
        /// 自定义操作实现
        /// </summary>
        /// <param name="strAction">自定义操作字符串</param>
        protected override void CustomAction(string strAction)
        {
            string strSupplierNCodeID = "";
            List<DataRow> djListInvoiceRows;
            List<string> djSupplierNCodeIDList;
            string strRetIDList;
            string strRetNameList;
            string strInvoiceNameList;
            List<long> invoiceIDList;

            // The base action runs first for every action string; the checked rows are then read
            // whatever the action is.
            base.CustomAction(strAction);

            // AdapterResult must be an RPInvoiceHeader_Result; otherwise the as-cast yields null
            // before ReadSelectedCheckBox is called.
            RPInvoiceHeader_Result InvoiceResult = this.AdapterResult as RPInvoiceHeader_Result;
            djListInvoiceRows = InvoiceResult.ReadSelectedCheckBox();
            if (strAction == "btnAddPayment")
            {
                if (djListInvoiceRows.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择目标行操作。");
                    return;
                }
                #region 按客户进行
                djSupplierNCodeIDList = new List<string>();
                strSupplierNCodeID = "";
                // Counts distinct non-blank supplier IDs, so rows with "S1" and "S1" pass while
                // "S1" and "S2" stop the action. After the loop, strSupplierNCodeID holds the last
                // row's value, which may be blank, and that value is passed on as
                // DefaultSupplierNCodeID.
                foreach (DataRow InvoiceRow in djListInvoiceRows)
                {
                    strSupplierNCodeID = InvoiceRow["SupplierNCodeID"].ToString();
                    if (strSupplierNCodeID != "" && !djSupplierNCodeIDList.Contains(strSupplierNCodeID))
                    {
                        djSupplierNCodeIDList.Add(strSupplierNCodeID);
                    }
                }
                if (djSupplierNCodeIDList.Count > 1)
                {
                    WinFunction.ShowNormalMessage("请选择同一个供应商的单据进行收款！");
                    return;
                }
                #endregion
                strRetIDList = "";
                invoiceIDList = new List<long>();       //应收发票编号
                strInvoiceNameList = "";
                strRetNameList = "";
                foreach (DataRow InvoiceRow in djListInvoiceRows)
                {
                    #region 拼接单据编号
                    // Rows without an InvoiceNo are skipped entirely and never reach any list.
                    if (InvoiceRow["InvoiceNo"] == DBNull.Value)
                        continue;
                    int itemApproveStatus = 0;
                    if (InvoiceRow["ApproveStatus"] != DBNull.Value)
                        itemApproveStatus = Convert.ToInt32(InvoiceRow["ApproveStatus"]);
                    bool bItemStatus = false;
                    if (InvoiceRow["IsCanceled"] != DBNull.Value)
                    {
                        bItemStatus = Convert.ToBoolean(InvoiceRow["IsCanceled"]);
                    }
                    bool bItemStatus2 = false;
                    if (InvoiceRow["IsCompleted"] != DBNull.Value)
                    {
                        bItemStatus2 = Convert.ToBoolean(InvoiceRow["IsCompleted"]);
                    }
                    long ivIDlist = 0;
                    if (InvoiceRow["InvoiceNo"] != DBNull.Value)
                        ivIDlist = Convert.ToInt64(InvoiceRow["InvoiceNo"]);
                    string invoiceName = InvoiceRow["InvoiceName"].ToString().TrimEnd();
                    decimal unAddPaymentedAmount = InvoiceRow["OriginalUnAddPaymentedAmount"] != DBNull.Value ? Convert.ToDecimal(InvoiceRow["OriginalUnAddPaymentedAmount"]) : decimal.Zero;

                    // A row joins the comma list only if OriginalUnAddPaymentedAmount is non-zero,
                    // ApproveStatus is 2, and the row is neither completed nor canceled. For
                    // example, eligible invoices 101 and 205 produce "101,205".
                    if (unAddPaymentedAmount != decimal.Zero)
                    {
                        if (itemApproveStatus == 2 && !bItemStatus2 && !bItemStatus)
                        {
                            strRetIDList = strRetIDList + (strRetIDList == "" ? "" : ",") + ivIDlist.ToString();
                        }
                        else
                        {
                            if (ivIDlist != 0)
                                invoiceIDList.Add(ivIDlist);
                            if (strRetNameList != "")
                                strRetNameList = strRetNameList + "、";
                            strRetNameList = strRetNameList + (("[" + invoiceName) != "" ? invoiceName : ivIDlist.ToString() + "]");
                        }
                    }
                    else
                    {
                        if (ivIDlist != 0)
                            invoiceIDList.Add(ivIDlist);
                        if (strInvoiceNameList != "")
                            strInvoiceNameList = strInvoiceNameList + "、";
                        strInvoiceNameList = strInvoiceNameList + (("[" + invoiceName) != "" ? invoiceName : ivIDlist.ToString() + "]");
                    }
                    #endregion
                }
                #region 检查单据是否存在
                // Only the comma list decides whether to continue; if no row qualified, a message
                // is shown and no dialog opens.
                if (strRetIDList == "")
                {
                    WinFunction.ShowNormalMessage("没有符合条件的单据(已剔除[未生成收款单金额]为0或未审核或已结单或已作废的单据)。");
                    return;
                }
                #endregion

                // The log text is the _ModuleLog page parameter, or a fixed default when that key
                // is absent, with an add-payment suffix appended in either case.
                string moduleLog;
                if (!this.GetPageParmsDict().ContainsKey("_ModuleLog"))
                {
                    moduleLog = "供应链_应付管理";
                }
                else
                {
                    moduleLog = this.GetPageParmsDict()["_ModuleLog"];
                }
                moduleLog = moduleLog + "_添加付款单";
                // The array is read as the page ID followed by name/value pairs. The page opens in
                // add status with RPInvoiceNoStr set to the comma list and the supplier ID as the
                // default.
                IPageApp tsp = RequestPage.GetPageByURLParams(new string[] { "41001", "_PageStatus", "_Add", "_BizObjID", "10202", "_ModuleLog", moduleLog, "RPInvoiceNoStr", strRetIDList, "FromSource", "费用单", "DefaultSupplierNCodeID", strSupplierNCodeID.ToString() });
                // The dialog result is not checked; the query is re-run after the dialog closes
                // whatever the outcome.
                DialogResult dr = ZalveZa.BaseType.RequestPage.ShowDialogPage(tsp);
                this.PerformQuery();
            }
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strFieldsCriteria, strGridCriteria, strQuickCriteria;
            int toPageIndex;
            bool toFirstPage, toLastPage;

            strFieldsCriteria = e.FieldsCriteria;
            strGridCriteria = e.GridCriteria;
            toPageIndex = e.ToPageIndex;
            toFirstPage = e.ToFirstPage;
            toLastPage = e.ToLastPage;

            // PaymentManagerFilter is dereferenced here, so a query before it is assigned throws.
            // Quick criteria are wrapped in parentheses and joined with "and". For example, fields
            // "A=1" and quick "B=2" give "A=1 and (B=2) ", while empty fields give " (B=2) ".
            strQuickCriteria = PaymentManagerFilter.QuickCriteria;
            if (strQuickCriteria != "")
            {
                strFieldsCriteria = strFieldsCriteria + (strFieldsCriteria != "" ? " and" : "") + " (" + strQuickCriteria + ") ";
            }
            // CustomCriteria is added to the grid criteria rather than the field criteria, so it
            // applies without relying on the quick filter. For example, an empty grid criteria and
            // custom "X=3" give " (X=3) ".
            if (CustomCriteria != "")
            {
                if (strGridCriteria != "")
                {
                    strGridCriteria = strGridCriteria + " and ";
                }
                strGridCriteria = strGridCriteria + " (" + CustomCriteria + ") ";
            }

            // A new args object carries the merged criteria, while the paging values from e are
            // passed through unchanged.
            base.OnPerformQuery(new PerformQueryEventArgs(strFieldsCriteria, strGridCriteria, toPageIndex, toFirstPage, toLastPage));
        }
    }
}
