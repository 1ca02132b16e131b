// The constructor of page 32011 (customers' region area and amount by month) that its router calls and the
// page's file lost: the framework's query page with the page's own designer controls.
using ZalveZa.BaseType;

namespace ZalveZa.AM
{
    public partial class CustomRegionAreaAndAmount4Month_q
    {
        public CustomRegionAreaAndAmount4Month_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}
