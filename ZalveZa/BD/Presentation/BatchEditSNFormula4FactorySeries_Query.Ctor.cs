// The constructor BatchEditSNFormula4FactorySeries_q (page 31043) calls: the query with the side panel of door
// information that its "show panel" action brings to the front.
using ZalveZa.UIControl;

namespace ZalveZa.BD.Presentation
{
    public partial class BatchEditSNFormula4FactorySeries_Query
    {
        internal TSMovePanel solreliaDoorInfo;

        public BatchEditSNFormula4FactorySeries_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls, TSMovePanel doorInfo)
            : this(pageParms, controls)
        {
            this.solreliaDoorInfo = doorInfo;
        }
    }
}
