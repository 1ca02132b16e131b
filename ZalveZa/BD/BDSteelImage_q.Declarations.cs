// Page 31027 (a steel section's sketch: its picture with the dimension inputs placed on it): the members of the
// page that its file uses and no piece declares, lost with its other piece: the (StringDict) constructor its
// factory calls, over the framework's query page as BD's other query pages are, and the selected sketch.
using ZalveZa.BaseType;
using ZalveZa.PageCommon;

namespace ZalveZa.BD
{
    public partial class BDSteelImage_q
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>The sketch the page shows, its picture and dimension inputs (its placing was lost with the designer piece).</summary>
        private readonly TSSketch m_ctlSketchSelected = new TSSketch();

        public BDSteelImage_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}
