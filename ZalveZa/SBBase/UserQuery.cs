// The constructor of page 212 (users, UserQuery) that the page factory and the user pages call and no piece
// declares, and the designer container its Dispose and InitializeComponent use (UIQuery's own is private).
using ZalveZa.BaseType;

namespace ZalveZa.SBBase
{
    public partial class UserQuery
    {
        private System.ComponentModel.IContainer components;

        public UserQuery(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}
