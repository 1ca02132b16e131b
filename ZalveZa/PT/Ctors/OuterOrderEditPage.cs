// OuterOrderEditPage's constructor, lost with its designer piece: the form the framework creates it in.
namespace OuterOrderEdit
{
    partial class OuterOrderEditPage
    {
        public OuterOrderEditPage(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}
