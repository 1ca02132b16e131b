// PTInvoiceMeterialStock_Query's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Presentation
{
    partial class PTInvoiceMeterialStock_Query
    {
        public PTInvoiceMeterialStock_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        // The cutting order the material list page opens it with (PutMeterialHeaderNo), "" when none.
        private string HeaderNo
        {
            get
            {
                string value;
                return PageParms != null && PageParms.TryGetValue("PutMeterialHeaderNo", out value) && value != null ? value : "";
            }
        }

        // The stock filter the material list query sets before it queries again (its materials and colours).
        public string QueryFilter { get; set; } = "";
    }
}
