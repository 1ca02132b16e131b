// PTCreateOuterOrderDefine_Field's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Adapter
{
    partial class PTCreateOuterOrderDefine_Field
    {
        public PTCreateOuterOrderDefine_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }
    }
}
