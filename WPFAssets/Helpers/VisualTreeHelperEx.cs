using System.Windows;
using System.Windows.Media;

namespace WPFAssets.Helpers
{
    /// <summary>
    /// Visual tree lookups beyond System.Windows.Media.VisualTreeHelper.
    /// </summary>
    public static class VisualTreeHelperEx
    {
        /// <summary>
        /// The nearest ancestor of obj (obj itself excluded) that is a T, or null when there is none.
        /// </summary>
        public static T GetParentObject<T>(DependencyObject obj) where T : DependencyObject
        {
            DependencyObject parent = GetParent(obj);
            while (parent != null)
            {
                if (parent is T found)
                {
                    return found;
                }
                parent = GetParent(parent);
            }
            return null;
        }

        private static DependencyObject GetParent(DependencyObject obj)
        {
            // Content elements (Run, Hyperlink ...) are not visuals: their parent is in the logical tree.
            if (obj is Visual || obj is System.Windows.Media.Media3D.Visual3D)
            {
                return VisualTreeHelper.GetParent(obj);
            }
            return LogicalTreeHelper.GetParent(obj);
        }
    }
}
