using System.Windows.Forms;

namespace ZalveZa.BD.Controls
{
    /// <summary>
    /// Tree view event arguments of this module: the selected node with the key value and tag of its row.
    /// </summary>
    public class TSTreeViewEventArgs : TreeViewEventArgs
    {
        public TSTreeViewEventArgs(TreeNode node, TreeViewAction action)
            : base(node, action)
        {
        }

        public TSTreeViewEventArgs(TreeNode node)
            : base(node)
        {
        }

        /// <summary>The key column's value of the selected node's row ("" when the node has none).</summary>
        public string SelectionKeyValue { get; set; }

        /// <summary>The selected node's tag (its DataRow).</summary>
        public object SelectNodeTag { get; set; }
    }
}
