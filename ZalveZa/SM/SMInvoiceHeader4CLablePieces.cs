// The two queries of SM's label form SMInvoiceHeader4CLable (its order-line grid and its SN grid): the lists the form
// sets before it runs them, lost with their fields; empty until it does (the queries then read nothing, 1<>1).
namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4CLable_Query
    {
        /// <summary>The chosen order lines and items, comma-separated IDs.</summary>
        internal string mstrInvoiceDetailID = "";
        internal string mstrItemNCodeID = "";
    }

    public partial class SMInvoiceHeader4CLable_2Query
    {
        /// <summary>The chosen SN codes, a comma-separated list.</summary>
        internal string strSNCodeCollection = "";
    }
}
