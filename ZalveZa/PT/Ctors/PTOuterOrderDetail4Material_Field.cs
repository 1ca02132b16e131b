// PTOuterOrderDetail4Material_Field's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Adapter
{
    partial class PTOuterOrderDetail4Material_Field
    {
        public PTOuterOrderDetail4Material_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }
    }
}
