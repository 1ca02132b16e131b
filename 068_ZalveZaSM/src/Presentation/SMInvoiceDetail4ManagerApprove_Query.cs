/*
 * Query page that limits results to one invoice number and, after results arrive, collects the
 * returned rows' BOMHeaderID values and passes them to SMCommonFunction.FunctionForGetParmValue.
 * That call fills _invoiceDetailsByTsOrder, read through invoiceDetailsByTsOrder, which is
 * replaced only when a query returns rows.
 */
using System.Collections.Generic;
using System;
using System.Data;
using System.Data.SqlClient;
using ZalveZa.Presentation;
using ZalveZa.Perm;
using CYSAREX.DWPUB.Contants;
using ZalveZa.SM.CommonFunction;

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceDetail4ManagerApprove_Query : PresentationQuery
    {
        public SMInvoiceDetail4ManagerApprove_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        private Dictionary<long, System.Data.DataTable> _invoiceDetailsByTsOrder;

        #region 事件+

        /// <summary>
        /// 在这里实现查询
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strCriterial = InvoiceNo;
            if (string.IsNullOrEmpty(strCriterial))
            {
                // An empty invoice number yields an always-false condition, so the query returns
                // no rows instead of every row.
                strCriterial = "1=2";
            }
            else
            {
                // The value is appended as is, e.g. InvoiceNo 1001 gives "InvoiceNo = 1001".
                strCriterial = "InvoiceNo = " + strCriterial;
            }
            string strFCfg = e.FieldsCriteria;
            int toPageIndex = e.ToPageIndex ;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;
            // The caller's field criteria and paging flags are kept; only the criteria string is
            // replaced with the invoice condition.
            base.OnPerformQuery(new PerformQueryEventArgs(strFCfg, strCriterial, toPageIndex, toFirstPage, toLastPage));
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);
            DataView dvMo = (DataView)(args.ResultData);
            DataView dvSPOut = (DataView)(args.SPOutData);

            int mnToPageIndex = args.ToPageIndex;
            int mnPageTotalCount = args.PageTotalCount;

            if (dvMo != null && dvMo.Count > 0)
            {
                //收集查询结果中非空的BOMHeaderID
                List<string> strcolname = new List<string>();
                int i = 0; 
                int Count = dvMo.Count ;

                while (i< Count )
                {
                    // Rows whose BOMHeaderID is DBNull are skipped, so the list may be shorter
                    // than the page, or empty.
                    if (dvMo[i]["BOMHeaderID"] != System.DBNull.Value )
                    {
                        strcolname.Add(dvMo[i]["BOMHeaderID"].ToString());
                    }
                    i++;
                }

                // Runs only when the page has rows, so an empty result leaves the previous
                // dictionary in place.
                FunctionForGetParmValue(strcolname);
            }

            args.ResultData = dvMo;
            args.SPOutData = dvSPOut;
            args.ToPageIndex = mnToPageIndex;
            args.PageTotalCount = mnPageTotalCount;
        }

        private System.Data.DataView FunctionForGetParmValue( List<string> InvoiceNo)
        {
            System.Data.DataTable dt;
            // Both results arrive through out parameters; dt's default view is returned and
            // _invoiceDetailsByTsOrder is overwritten on every call.
            ZalveZa.SM.CommonFunction.SMCommonFunction .FunctionForGetParmValue (InvoiceNo,out dt,out _invoiceDetailsByTsOrder);
            return dt.DefaultView;
        }

        internal Dictionary<long, System.Data.DataTable> invoiceDetailsByTsOrder
        {
            get { return _invoiceDetailsByTsOrder; }
        }

        #endregion

    }
}
