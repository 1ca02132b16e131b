using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.BaseType;

namespace ZalveZa.Presentation
{
    // The constructor the edit pages create their presentation with (page parameters, page controls)
    // and the fields PresentationEditPerm.cs uses and no file declares, typed from their use there.
    public partial class PresentationEditPerm
    {
        public PresentationEditPerm(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        private int i_Count;
        private int i_count;
        private List<long> listInvoiceDetailID;
        private List<long> listInvoiceNO;
        private List<int> listPrintType;
        private long ReportTemplateID;
        private string PrintBy;
    }
}
