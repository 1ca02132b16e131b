/*
 * Replaces a visual element's state groups by copying new groups into the list the element already
 * holds, rather than assigning a new list.
 */
using System.Collections;
using System.Windows;

namespace CYSAREX.ControlLibV2.Controls
{
    public class VisualStateManagerV2 : VisualStateManager
    {
        public static void SetVisualStateGroups(DependencyObject dp, IList value)
        {
            // If the element holds no list yet, none is created and the call does nothing.
            IList groups = (IList)dp.GetValue(VisualStateGroupsProperty);
            // Same reference is skipped because Clear would empty the source before copying,
            // leaving no groups; a null value clears the existing groups.
            if (groups == null || ReferenceEquals(groups, value))
            {
                return;
            }
            groups.Clear();
            if (value != null)
            {
                foreach (object group in value)
                {
                    groups.Add(group);
                }
            }
        }
    }
}
