using System.Windows.Forms;

namespace ZalveZa.BD.Controls
{
    /// <summary>
    /// Tree view event arguments passed through unchanged, giving this module its own event type.
    /// </summary>
    public class TSTreeViewEventArgs : TreeViewEventArgs
    {
        public TSTreeViewEventArgs(TreeNode node, TreeViewAction action)
            : base(node, action)
        {
        }
    }
}
