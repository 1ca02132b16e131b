/*
 * Adds extra filter conditions to a query page before the query runs, and handles three custom
 * actions. Each action opens a related page as a modal dialog and re-runs the query if that page
 * reports changed data. OnPerformQuery merges page parameters and the CustomerCriterial property
 * into the field and grid criteria strings. It adds a joining "and" only when the string already
 * holds a condition, then forwards a new argument object with the paging values unchanged.
 * CustomAction lets the base class handle the action first. The view and edit actions need at
 * least one selected row and use that row's ReceiveNo as the record key.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.UIBase;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.ConfigData;

namespace ZalveZa.SM.Presentation
{
    public class SMInvoiceReceiveAmountFast_Query : PresentationQueryPerm
    {
        public SMInvoiceReceiveAmountFast_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Extra condition appended to the grid criteria on every query; null or empty adds
        /// nothing, so it has to be set before the query runs to take effect.
        /// </summary>
        public string CustomerCriterial { set; get; }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldCriteria = e.FieldsCriteria;
            string gridCriteria = e.GridCriteria;

            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            // The page's CustomCriteria is appended to the field criteria only when non-empty, so
            // no dangling "and" is left; e.g. "A=1" plus "B=2" gives "A=1 and B=2", while "" plus
            // "B=2" gives just "B=2".
            if (this.PageParms.ContainsKey("CustomCriteria"))
            {
                string customCriteria = this.PageParms["CustomCriteria"];
                if (customCriteria != "")
                {
                    if (fieldCriteria != "")
                    {
                        fieldCriteria += " and ";
                    }
                    fieldCriteria += customCriteria;
                }
            }

            // Same joining rule as above, but applied to the grid criteria rather than the field
            // criteria.
            if (!string.IsNullOrEmpty(CustomerCriterial))
            {
                if (gridCriteria != "")
                {
                    gridCriteria += " And ";
                }
                gridCriteria += CustomerCriterial;
            }

            // When the _ModuleLog parameter starts with the fixed prefix, keep only rows with no
            // InvoiceNo, or rows with an InvoiceNo whose InvoiceHeaderType is 1.
            if (this.PageParms.ContainsKey("_ModuleLog") && this.PageParms["_ModuleLog"].StartsWith("型材贸易"))
            {
                if (fieldCriteria != "")
                {
                    fieldCriteria += " and ";
                }
                fieldCriteria += " (InvoiceNo is null or ( InvoiceNo is not null and InvoiceHeaderType = 1 )) ";
            }

            // A new args object is needed because the merged criteria live in local strings; the
            // page index and first/last flags pass through as received.
            base.OnPerformQuery(new PerformQueryEventArgs(fieldCriteria, gridCriteria, toPageIndex, toFirstPage, toLastPage));
        }

        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);

            // Read before branching, although the advance action below does not use the rows.
            var rows = AdapterResult.ReadSelectedLine();
            string strReceiveNo = "";

            if (strAction == "btnAdvanceGathering")
            {
                string customerNCodeID = "";
                if (PageParms.ContainsKey("CustomerNCodeID"))
                {
                    customerNCodeID = PageParms["CustomerNCodeID"];
                }
                // Opens a page in add status seeded with CustomerNCodeID, which is an empty string
                // when the page parameter is absent.
                IPageApp pageObject = (IPageApp)RequestPage.GetPageByURLParams(new string[] { 30025.ToString(), "_BizObjID", "10104", "CustomerNCodeID", customerNCodeID, "_PageStatus", "_Add" });

                RequestPage.ShowDialogPage(pageObject);
                if (pageObject.IsDataDirty)
                {
                    PerformQuery4Refresh();
                }

                return;
            }

            if (strAction == "OpenView")//查看
            {
                if (rows.Count <= 0)
                {
                    WinFunction.ShowNormalMessage("请选择有效的数据行！");
                    return;
                }
                // TrimEnd with an empty char array trims trailing white space; only the first
                // selected row is used even when several are selected.
                strReceiveNo = rows[0]["ReceiveNo"].ToString().TrimEnd(new char[] { });

                IPageApp pageObject = (IPageApp)RequestPage.GetPageByURLParams(new string[] { 30009.ToString(), "_BizObjID", "10010", "_PKeyValue", strReceiveNo, "_PageStatus", "_View", "ReceiveNo", strReceiveNo });
                RequestPage.ShowDialogPage(pageObject);
                if (pageObject.IsDataDirty)
                {
                    PerformQuery4Refresh();
                }
                return;
            }

            if (strAction == "OpenEdit")//编辑
            {
                if (rows.Count <= 0)
                {
                    WinFunction.ShowNormalMessage("请选择有效的数据行！");
                    return;

                }
                strReceiveNo = rows[0]["ReceiveNo"].ToString().TrimEnd(new char[] { });

                // Same target page and key as the view action; only the _Edit page status differs.
                IPageApp pageObject = (IPageApp)RequestPage.GetPageByURLParams(new string[] { 30009.ToString(), "_BizObjID", "10010", "_PKeyValue", strReceiveNo, "_PageStatus", "_Edit", "ReceiveNo", strReceiveNo });
                RequestPage.ShowDialogPage(pageObject);
                if (pageObject.IsDataDirty)
                {
                    PerformQuery4Refresh();
                }
                return;
            }
        }


    }
}
