// PTOuterOrderDetail4ColorConfig_Query's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Presentation
{
    partial class PTOuterOrderDetail4ColorConfig_Query
    {
        public PTOuterOrderDetail4ColorConfig_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}
