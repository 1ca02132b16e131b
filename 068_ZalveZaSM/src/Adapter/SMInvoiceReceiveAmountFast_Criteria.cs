/*
 * Narrows the receive-amount grid query to the invoice and other-receive numbers passed in the
 * page parameters. Each non-empty list becomes an IN clause, and the parameter text is inserted
 * verbatim between the parentheses. The clauses are OR-ed when both exist and then AND-ed onto
 * whatever grid criteria the base class produced.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
namespace ZalveZa.SM.Adapter
{
    public class SMInvoiceReceiveAmountFast_Criteria : AdapterCriteriaGrid
    {
        public SMInvoiceReceiveAmountFast_Criteria(global::ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);
            string strInvoice = "", strOtherReceive = "";
            if (PageParms.ContainsKey("InvoiceNostr"))
            {

                if (PageParms["InvoiceNostr"] != "")
                {
                    // TrimEnd with an empty char array removes trailing whitespace only.
                    strInvoice = "InvoiceNo in (" + PageParms["InvoiceNostr"].ToString().TrimEnd(new char[0]) + ")";
                }
            }
            if (PageParms.ContainsKey("OtherReceiveNostr"))
            {

                if (PageParms["OtherReceiveNostr"] != "")
                {
                    strOtherReceive = "OtherReceiveNo in (" + PageParms["OtherReceiveNostr"].ToString().TrimEnd(new char[0]) + ")";
                }
            }
            if (strInvoice != "" || strOtherReceive != "")
            {
                if (strGridCriteria != "")
                {
                    strGridCriteria = strGridCriteria + " And ";
                }
                if (strInvoice != "" && strOtherReceive != "")
                {
                    // With base criteria "A=1", the result is "A=1 And  (InvoiceNo in (...) or
                    // OtherReceiveNo in (...)) ". When only one list is present, its clause is
                    // appended without the extra parentheses.
                    strGridCriteria = strGridCriteria + " (" + strInvoice + " or " + strOtherReceive + ") ";
                }
                else if (strInvoice != "")
                {
                    strGridCriteria = strGridCriteria + (strInvoice);
                }
                else
                {
                    strGridCriteria = strGridCriteria + (strOtherReceive);
                }
            }
        }
    }
}
