using System.Collections;
using System.Windows;

namespace CYSAREX.ControlLibV2.Controls
{
    public class VisualStateManagerV2 : VisualStateManager
    {
        /// <summary>
        /// Replaces the whole visual state group list on dp in one call instead of adding groups
        /// one by one.
        /// </summary>
        public static void SetVisualStateGroups(DependencyObject dp, IList value)
        {
            dp.SetValue(VisualStateGroupsProperty, value);
        }
    }
}
