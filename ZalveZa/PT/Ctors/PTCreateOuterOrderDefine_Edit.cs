// PTCreateOuterOrderDefine_Edit's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Presentation
{
    partial class PTCreateOuterOrderDefine_Edit
    {
        public PTCreateOuterOrderDefine_Edit(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}
