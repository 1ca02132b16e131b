/*
 * Handles rubber-band selection that sets items instead of toggling them. On a press in box or
 * multi mode, every item in source is cleared unless the key passed is Ctrl. During the drag,
 * MouseMove selects newly covered items and deselects uncovered ones, each together with its whole
 * Items subtree. On release, every item in the list is marked selected. GetFilterTypes returns
 * null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using CYSAREX.ControlLibV2.Enums;
using CYSAREX.ControlLibV2.Interfaces;

namespace CYSAREX.ControlLibV2.Bases.InterfaceDefaultImplements
{
    public class SelectionRectProcessBase : IRectProcess
    {
        public virtual void MouseDown(ItemsControl itemsControl, List<IListSeleced> source, Key key, ModeType modeType)
        {
            switch (modeType)
            {
                case ModeType.BoxSelection:
                case ModeType.MultSelection:
                    // Holding Ctrl keeps the earlier selection, so the new box adds to it.
                    if (key != Key.LeftCtrl && key != Key.RightCtrl)
                    {
                        foreach (var m in source)
                        {
                            m.IsSelected = false;
                        }
                    }
                    break;
            }
        }

        public virtual void MouseUp(ItemsControl itemsControl, List<IListSeleced> items, Key key, ModeType modeType)
        {
            switch (modeType)
            {
                case ModeType.BoxSelection:
                case ModeType.MultSelection:
                    foreach (var item in items)
                    {
                        // Unlike MouseMove, this sets only the item itself; its Items are left as
                        // they are.
                        item.IsSelected = true;
                    }
                    break;
            }
        }

        public virtual void MouseMove(ItemsControl itemsControl, List<IListSeleced> adds, List<IListSeleced> removes)
        {
            // Adds are applied before removes, so an item that appears in both lists ends up
            // deselected.
            foreach (var add in adds)
            {
                add.IsSelected = true;
                this.Selected(add.Items, true);
            }
            foreach (var remove in removes)
            {
                remove.IsSelected = false;
                this.Selected(remove.Items, false);
            }
        }

        public virtual void SetCursor(ItemsControl itemsControl) { }

        public virtual List<System.Type> GetFilterTypes()
        {
            return null;
        }

        /// <summary>
        /// Walks depth-first; a null or empty Items list ends that branch.
        /// </summary>
        private void Selected(IList<IListSeleced> items, bool isSelected)
        {
            if (items?.Any() != true)
            {
                return;
            }

            foreach (var item in items)
            {
                item.IsSelected = isSelected;
                this.Selected(item.Items, isSelected);
            }
        }
    }
}
