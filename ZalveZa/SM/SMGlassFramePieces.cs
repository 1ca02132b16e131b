// The glass-frame pick (SMGlassFrame_Query / _Result, opened for pick by the glass-item order line page): the order
// line the pick reads the frames of (lost with its field; none set: the pick then reads none), and the result's
// (grid) constructor as its base takes it.
namespace ZalveZa.SM.Presentation
{
    public partial class SMGlassFrame_Query
    {
        internal long InvoiceDetailID { get; set; }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMGlassFrame_Result
    {
        public SMGlassFrame_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
