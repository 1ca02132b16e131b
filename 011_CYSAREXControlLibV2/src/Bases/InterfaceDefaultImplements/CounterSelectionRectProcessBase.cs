/*
 * Handles rubber-band selection where the box toggles items instead of simply selecting them. In
 * multi-selection mode, MouseDown clears every item in source unless the key passed is Ctrl. In
 * box mode, MouseUp flips each boxed item and pushes its new state down its whole Items tree; in
 * multi mode it marks each item selected. MouseMove and SetCursor are empty, so nothing changes
 * during the drag. GetFilterTypes returns a list of four control types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using CYSAREX.ControlLibV2.Controls;
using CYSAREX.ControlLibV2.Enums;
using CYSAREX.ControlLibV2.Interfaces;
using ItemsControl = System.Windows.Controls.ItemsControl;

namespace CYSAREX.ControlLibV2.Bases.InterfaceDefaultImplements
{
    /// <summary>
    /// 框选反向过滤，（多）复选
    /// </summary>
    public class CounterSelectionRectProcessBase : IRectProcess
    {
        /// <summary>
        /// The same list instance is returned on every call, so a caller that changes it changes it
        /// for all later calls.
        /// </summary>
        private List<Type> _types = new List<Type>() { typeof(ScrollBar), typeof(CheckBox), typeof(ToggleButton), typeof(System.Windows.Controls.Button) };

        public virtual void MouseDown(ItemsControl itemsControl, List<IListSeleced> source, Key key, ModeType modeType)
        {
            // Box mode does not clear on press, which leaves MouseUp free to toggle items against
            // their current state.
            if (modeType == ModeType.MultSelection && (key != Key.LeftCtrl && key != Key.RightCtrl))
            {
                foreach (var m in source)
                {
                    m.IsSelected = false;
                }
            }
        }

        public virtual void MouseUp(ItemsControl itemsControl, List<IListSeleced> items, Key key, ModeType modeType)
        {
            switch (modeType)
            {
                case ModeType.BoxSelection:
                    foreach (var item in items)
                    {
                        // null becomes true, true becomes false, and false becomes true, so after
                        // this line IsSelected is never null.
                        item.IsSelected = item.IsSelected != null ? !item.IsSelected : true;
                        // The item's children and their descendants all take the parent's new
                        // value.
                        Selected(item.Items, true.Equals(item.IsSelected));
                    }

                    // For a GroupControl, the group and overall check states are recomputed once,
                    // after every item has changed, instead of once per item.
                    if (itemsControl is GroupControl groupControl)
                    {
                        groupControl.UpdateAllGroupChecked();
                        groupControl.UpdateAllChecked();
                    }
                    break;

                case ModeType.MultSelection:
                    foreach (var item in items)
                    {
                        item.IsSelected = true;
                    }
                    break;
            }
        }

        public virtual void MouseMove(ItemsControl itemsControl, List<IListSeleced> adds, List<IListSeleced> removes)
        { }

        public virtual void SetCursor(ItemsControl itemsControl)
        { }

        public virtual List<Type> GetFilterTypes()
        {
            return _types;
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
                Selected(item.Items, isSelected);
            }
        }
    }
}
