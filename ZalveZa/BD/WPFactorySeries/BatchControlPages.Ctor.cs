// Pages 31042 (door parameters added to or removed from the checked series) and 31043 (serial-number formulas of
// the checked series), both embedded by FactorySeriesBatchControl (31041): the (StringDict) constructors the page
// factory calls, lost with a piece of each class. The base constructor creates the presentation before this
// page's own controls exist, so 31043 hands its door-information panel to the presentation afterwards.
using ZalveZa.BaseType;

namespace ZalveZa.BD.WPFactorySeries
{
    partial class BDBOMDoorParm4BatchControl
    {
        public BDBOMDoorParm4BatchControl(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }

    partial class BatchEditSNFormula4FactorySeries_q
    {
        public BatchEditSNFormula4FactorySeries_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            InitializeLayout();
            this.m_Presentation.solreliaDoorInfo = this.tSMovePanel3;
        }
    }
}
