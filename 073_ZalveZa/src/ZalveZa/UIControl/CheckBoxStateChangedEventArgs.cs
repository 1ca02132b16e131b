/*
 * Carries a tree node and its new checkbox state as event data; both are fixed at construction and
 * exposed read-only.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ZalveZa.UIControl
{
    public class CheckBoxStateChangedEventArgs
        : EventArgs
    {
        private CheckBoxState _State;
        private TreeNode _Node;

        public CheckBoxState State
        {
            get
            {
                return _State;
            }
        }

        public TreeNode Node
        {
            get
            {
                return _Node;
            }
        }

        /// <summary>
        /// Stores both arguments as given, with no null check on the node.
        /// </summary>
        public CheckBoxStateChangedEventArgs(CheckBoxState state, TreeNode node)
        {
            _State = state;
            _Node = node;
        }
    }
}
