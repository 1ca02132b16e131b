// The construction hook UIMenuTab's constructor calls before InitializeComponent; the files show no work for it.
namespace ZalveZa.UIBase_Perm.MenuTab
{
    partial class UIMenuTab
    {
        private static void PrepareControl(UIMenuTab target) { }
    }
}
