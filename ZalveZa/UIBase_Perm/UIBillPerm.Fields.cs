using ZalveZa.BaseType;

namespace ZalveZa.UIBase_Perm
{
    // The constructors and designer container UIBillPerm.cs uses and no file declares.
    public partial class UIBillPerm
    {
        private System.ComponentModel.IContainer components = null;

        public UIBillPerm() : this((StringDict)null)
        {
        }

        public UIBillPerm(StringDict pageParms) : base(pageParms)
        {
            InitializeComponent();
        }
    }
}
