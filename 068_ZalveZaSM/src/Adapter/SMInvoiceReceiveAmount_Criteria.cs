/*
 * Extends the base grid's search criteria with document-number filters read from page parameters.
 * The base class builds the field and grid criteria first. An "InvoiceNo in (...)" clause, an
 * "OtherReceiveNo in (...)" clause, or both are then appended to the grid criteria.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;


namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 過帳未沖與已沖
    /// </summary>
    public class SMInvoiceReceiveAmount_Criteria : AdapterCriteriaGrid
    {
        public SMInvoiceReceiveAmount_Criteria(global::ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
        /// <summary>
        /// 覆蓋搜尋條件並自訂條件組合
        /// </summary>
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            string strInvoiceNo = "", strOtherReceiveNo = "";

            // 組合搜尋條件用
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);

            // A parameter counts only when its key exists and its value is non-empty. Its text is
            // inserted verbatim, with trailing whitespace trimmed, so it must already be a list
            // fit for an in clause.
            if (PageParms.ContainsKey("InvoiceNostr"))
            {
                if (PageParms["InvoiceNostr"] != "")
                {
                    strInvoiceNo = "InvoiceNo in (" + PageParms["InvoiceNostr"].ToString().TrimEnd() + ")";

                }

            }
            if (PageParms.ContainsKey("OtherReceiveNostr"))
            {
                if (PageParms["OtherReceiveNostr"] != "")
                {
                    strOtherReceiveNo = "OtherReceiveNo in (" + PageParms["OtherReceiveNostr"].ToString().TrimEnd() + ")";

                }

            }

            if (strInvoiceNo != "" || strOtherReceiveNo != "")
            {
                // "And" is added only after existing criteria, so an empty base result gets no
                // leading connector.
                if (strGridCriteria != "")
                {
                    strGridCriteria += " And ";
                }

                if (strInvoiceNo != "" && strOtherReceiveNo != "")
                {
                    // With both filters, the two clauses are joined by "or" in parentheses. For
                    // example, base "X=1" with lists 'A1','A2' and 'R1' gives "X=1 And  (InvoiceNo
                    // in ('A1','A2') or OtherReceiveNo in ('R1')) ".
                    strGridCriteria += " (" + strInvoiceNo + " or " + strOtherReceiveNo + ") ";
                }
                else if (strInvoiceNo != "")
                {
                    strGridCriteria += strInvoiceNo;
                }
                else
                {
                    strGridCriteria += strOtherReceiveNo;
                }
            }
        }

    }
}
