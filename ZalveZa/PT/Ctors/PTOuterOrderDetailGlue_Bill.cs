// PTOuterOrderDetailGlue_Bill's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Presentation
{
    partial class PTOuterOrderDetailGlue_Bill
    {
        public PTOuterOrderDetailGlue_Bill(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}
