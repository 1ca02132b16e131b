/*
 * Limits a query page to rows whose SourceFCSendFaxTaskHeaderID equals the value set on the
 * property; the criterion is written into the event args before the base query runs.
 */
using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.SLDBAction;
using ZalveZa.Presentation;
using ZalveZa.AppShop;

namespace ZalveZa.SM.Presentation
{
    public class FCReSendFax_Query : ZalveZa.Presentation.PresentationQuery
    {
        public FCReSendFax_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        public string SourceFCSendFaxTaskHeaderID {get; set; }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            if (SourceFCSendFaxTaskHeaderID == "")
            {
                // 1<>1 is always false, so an empty ID returns no rows instead of every row.
                e.FieldsCriteria = "1<>1";
            }
            else
            {
                e.FieldsCriteria = "SourceFCSendFaxTaskHeaderID=" + SourceFCSendFaxTaskHeaderID;
            }
            base.OnPerformQuery(e);
        }

    }
}
