using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CYSAREX.ControlLibV2.Interfaces;

namespace CYSAREX.ControlLibV2.Controls
{
    /// <summary>
    /// Lists groups (IListSeleced items with sub items) vertically or as columns; keeps each group's check state
    /// and the overall one in step with the sub items. A state is true when all are checked, false when none is,
    /// null when some are.
    /// </summary>
    public class GroupControl : ItemsControl
    {
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
            "Orientation", typeof(Orientation), typeof(GroupControl), new PropertyMetadata(Orientation.Vertical));

        public static readonly DependencyProperty IsAllCheckedProperty = DependencyProperty.Register(
            "IsAllChecked", typeof(bool?), typeof(GroupControl), new PropertyMetadata(false));

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        public bool? IsAllChecked
        {
            get { return (bool?)GetValue(IsAllCheckedProperty); }
            set { SetValue(IsAllCheckedProperty, value); }
        }

        /// <summary>
        /// Each group with sub items takes the combined state of its sub items.
        /// </summary>
        public void UpdateAllGroupChecked()
        {
            foreach (IListSeleced group in Items.OfType<IListSeleced>())
            {
                if (group.Items != null && group.Items.Count > 0)
                {
                    group.IsSelected = Combine(group.Items.Select(x => x.IsSelected));
                }
            }
        }

        /// <summary>
        /// IsAllChecked takes the combined state of the groups.
        /// </summary>
        public void UpdateAllChecked()
        {
            IsAllChecked = Combine(Items.OfType<IListSeleced>().Select(x => x.IsSelected));
        }

        private static bool? Combine(IEnumerable<bool?> states)
        {
            List<bool?> list = states.ToList();
            if (list.Count == 0)
            {
                return false;
            }
            if (list.All(x => x == true))
            {
                return true;
            }
            if (list.All(x => x == false))
            {
                return false;
            }
            return null;
        }
    }
}
