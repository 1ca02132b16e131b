// PTInvoiceOptimizeResult_Query's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Presentation
{
    partial class PTInvoiceOptimizeResult_Query
    {
        public PTInvoiceOptimizeResult_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        // The values the material list page opens it with (PTInvoiceMeterialList_q): the cutting order
        // (PutMeterialHeaderNo) and the business object (10249 the optimisation result, 10251 the cutting list).
        private string HeaderNo { get { return Parm("PutMeterialHeaderNo"); } }
        private string OrgCode { get { return Parm("_BizObjID"); } }

        // The cutting-list filter the material list page hands over when it creates the cutting-list query.
        internal string cbg { get; set; }
        private string STheaderNo { get { return cbg; } }

        private string Parm(string name)
        {
            string value;
            return PageParms != null && PageParms.TryGetValue(name, out value) && value != null ? value : "";
        }
    }
}
