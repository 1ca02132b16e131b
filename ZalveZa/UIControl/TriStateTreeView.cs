// The value tree of the column filter popups (073 ColumnFilterPopup, TSColumnFilterSort_New): a tree with check
// boxes where a parent is checked, unchecked or indeterminate after its children. Written from its callers.
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public class TriStateTreeViewBase : TreeView
    {
        private readonly Dictionary<TreeNode, CheckBoxState> states = new Dictionary<TreeNode, CheckBoxState>();
        private bool updating;

        public TriStateTreeViewBase()
        {
            CheckBoxes = true;
        }

        public CheckBoxState GetTreeNodeCheckBoxState(TreeNode node)
        {
            CheckBoxState state;
            if (node == null)
                return CheckBoxState.Unchecked;
            return states.TryGetValue(node, out state) ? state : (node.Checked ? CheckBoxState.Checked : CheckBoxState.Unchecked);
        }

        /// <summary>Checks or unchecks the node and all below it, then sets the parents after their children; returns the node's state.</summary>
        public CheckBoxState SetTreeNodeCheckBoxChecked(TreeNode node, bool isChecked)
        {
            bool was = updating;
            updating = true;
            try
            {
                SetDown(node, isChecked ? CheckBoxState.Checked : CheckBoxState.Unchecked);
                for (TreeNode p = node.Parent; p != null; p = p.Parent)
                    SetState(p, StateOfChildren(p));
            }
            finally { updating = was; }
            return GetTreeNodeCheckBoxState(node);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (!updating && e.Node != null)
                SetTreeNodeCheckBoxChecked(e.Node, e.Node.Checked);
        }

        protected void SetState(TreeNode node, CheckBoxState state)
        {
            states[node] = state;
            if (node.Checked != (state != CheckBoxState.Unchecked))
                node.Checked = state != CheckBoxState.Unchecked;
        }

        private void SetDown(TreeNode node, CheckBoxState state)
        {
            SetState(node, state);
            foreach (TreeNode child in node.Nodes)
                SetDown(child, state);
        }

        private CheckBoxState StateOfChildren(TreeNode node)
        {
            bool any = false, all = true;
            foreach (TreeNode child in node.Nodes)
            {
                CheckBoxState s = GetTreeNodeCheckBoxState(child);
                if (s != CheckBoxState.Unchecked) any = true;
                if (s != CheckBoxState.Checked) all = false;
            }
            return all ? CheckBoxState.Checked : any ? CheckBoxState.Indeterminate : CheckBoxState.Unchecked;
        }
    }

    public class TriStateTreeView : TriStateTreeViewBase
    {
        /// <summary>Adds a node with the given check state under nodes; the parent's state follows.</summary>
        public TreeNode TreeNodeAdd(TreeNodeCollection nodes, string text, bool isChecked)
        {
            TreeNode node = nodes.Add(text);
            SetTreeNodeCheckBoxChecked(node, isChecked);
            return node;
        }
    }
}
