/*
 * Column-header toggle that clears every sibling of the same type in its parent Panel to null
 * whenever it becomes checked or unchecked.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYSAREX.UI.Controls
{
    public class TSColumnHeaderButton : TSCheckBox
    {
        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);
            CheckNullOthers();
        }

        private void CheckNullOthers()
        {
            Panel p;
            // Does nothing unless the parent is a Panel.
            if ((p = (Parent as Panel)) != null)
                foreach (var item in p.Children)
                {
                    TSColumnHeaderButton other = item as TSColumnHeaderButton;
                    // Siblings set to null raise Indeterminate, not Checked or Unchecked, so the
                    // clearing does not cascade.
                    if (other != null && other != this)
                        other.IsChecked = null;
                }
        }

        protected override void OnUnchecked(RoutedEventArgs e)
        {
            base.OnUnchecked(e);
            CheckNullOthers();
        }
    }
}
