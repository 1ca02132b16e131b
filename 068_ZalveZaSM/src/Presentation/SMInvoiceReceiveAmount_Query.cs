/*
 * Builds the query for an invoiced-shipment statistics page and opens related dialog pages from
 * row actions. OnPerformQuery adds extra conditions to the field and grid criteria from the
 * incoming event. It then hands a new event, with the same paging values, to the base query.
 * CustomAction lets the base class handle the action first. For OpenEdit and OpenView it opens the
 * selected row's record by ReceiveNo, and for btnAdvanceGathering it opens an add page seeded with
 * CustomerNCodeID. After each dialog it re-runs the query if the dialog reports changed data.
 */
using System;
using System.Collections.Generic;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.Helper;
namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// 已开票发货单统计
    /// </summary>
    public class SMInvoiceReceiveAmount_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Only forwards the page parameters and controls to the base query.
        /// </summary>
        public SMInvoiceReceiveAmount_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// 客户查询过滤条件
        /// </summary>
        public string CustomerCriterial { get; set; }
        /// <summary>
        /// 执行查询
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {

            // Local copies are extended here, leaving the original event untouched; a fresh event
            // is built from them at the end.
            string strValue = e.FieldsCriteria;
            string gridSql = e.GridCriteria;
            int ToPageNo = e.ToPageIndex;//定位查询
            bool firstPage = e.ToFirstPage;//首页先择
            bool lastPage = e.ToLastPage;//尾页选择

            //来自订制规则的过滤条件
            if (this.PageParms.ContainsKey("CustomCriteria"))
            {
                string strCustomer = this.PageParms["CustomCriteria"];
                if (strCustomer != "")
                {
                    // " and " is added only when text already exists, so "" plus "A=1" gives
                    // "A=1", while "B=2" gives "B=2 and A=1".
                    if (strValue != "")
                    {
                        strValue = strValue + " and ";
                    }
                    strValue = strValue + strCustomer;
                }
            }

            // This filter goes into the grid criteria, not the field criteria; a null or empty
            // value adds nothing.
            if (!string.IsNullOrEmpty(this.CustomerCriterial))
            {
                if (gridSql != "")
                {
                    gridSql = gridSql + " And ";
                }
                gridSql = gridSql + this.CustomerCriterial;
            }

            if (this.PageParms.ContainsKey("_ModuleLog"))
            {
                // Only a _ModuleLog value starting with this prefix adds the InvoiceHeaderType = 1
                // condition.
                if (this.PageParms["_ModuleLog"].StartsWith("型材贸易"))
                {
                    //单据类型，已开票发货
                    if (strValue != "")
                    {
                        strValue = strValue + " and ";
                    }
                    strValue = strValue + " InvoiceHeaderType = 1 ";
                }
            }

            // Paging position and first/last-page flags pass through unchanged.
            base.OnPerformQuery(new PerformQueryEventArgs(strValue, gridSql, ToPageNo, firstPage, lastPage));
        }

        protected override void CustomAction(string strAction)
        {
            List<System.Data.DataRow> data;

            // The base action always runs first, and the selected line is then read for every
            // action, although only OpenEdit and OpenView use it.
            base.CustomAction(strAction);
            data = this.AdapterResult.ReadSelectedLine();
            string strValue = "";

            if (strAction == "OpenEdit")
            {
                // With no selected row, a message is shown and nothing opens.
                if (data.Count <= 0)
                {
                    WinFunction.ShowNormalMessage("请选择有效的数据行！");
                    return;
                }
                // Only the first selected row is used; TrimEnd with an empty char array strips
                // trailing whitespace.
                strValue = data[0]["ReceiveNo"].ToString().TrimEnd(new char[0]);
                // The same ReceiveNo is passed both as the primary key value and as the ReceiveNo
                // parameter, with the page in edit status.
                IUI.IPageApp page = ZalveZa.BaseType.RequestPage.GetPageByURLParams(
                        "30009".ToString(), "_BizObjID", "10010", "_PKeyValue", strValue,
                        "_PageStatus", "_Edit", "ReceiveNo", strValue) as IUI.IPageApp;
                RequestPage.ShowDialogPage(page);
                // The list is refreshed only when the dialog reports changed data.
                if (page.IsDataDirty)
                {
                    this.PerformQuery4Refresh();
                }
            }
            else if (strAction == "OpenView")
            {
                if (data.Count <= 0)
                {
                    WinFunction.ShowNormalMessage("请选择有效的数据行！");
                    return;
                }
                strValue = data[0]["ReceiveNo"].ToString().TrimEnd(new char[0]);
                // Same call as OpenEdit except for the view page status.
                IUI.IPageApp page2 = ZalveZa.BaseType.RequestPage.GetPageByURLParams(
                        "30009".ToString(), "_BizObjID", "10010", "_PKeyValue", strValue,
                        "_PageStatus", "_View", "ReceiveNo", strValue) as IUI.IPageApp;
                RequestPage.ShowDialogPage(page2);
                if (page2.IsDataDirty)
                {
                    this.PerformQuery4Refresh();
                }
                return;
            }

            else if (strAction == "btnAdvanceGathering")
            {
                string strValue2 = "";
                // Without a CustomerNCodeID page parameter, an empty string is passed to the new
                // page.
                if (this.PageParms.ContainsKey("CustomerNCodeID"))
                {
                    strValue2 = this.PageParms["CustomerNCodeID"];
                }


                // Opens the page in add status, so no row selection is needed.
                IUI.IPageApp page4 = ZalveZa.BaseType.RequestPage.GetPageByURLParams(
                        "30025".ToString(), "_BizObjID", "10104",
                        "CustomerNCodeID", strValue2,
                        "_PageStatus", "_Add") as IUI.IPageApp;
                RequestPage.ShowDialogPage(page4);
                if (page4.IsDataDirty)
                {
                    this.PerformQuery4Refresh();
                }
            }
        }

    }
}
