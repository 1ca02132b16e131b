// The constructors of SM pages that the page factory calls (new X(StringDict)) and no piece declares, with
// the designer container their InitializeComponent sets: the framework page's constructor, then the page's
// designer code.
using System.ComponentModel;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class SMInvoiceAdvanceReceive_d
    {
        private IContainer components;

        public SMInvoiceAdvanceReceive_d(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}
