/*
 * Any mouse press cycles the state: null becomes false, and any other value is flipped, so the
 * indeterminate state is never reached by clicking.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace CYSAREX.UI.Controls
{
    public class TSCheckBox : CheckBox
    {
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);

            if (!IsChecked.HasValue)
                IsChecked = false;
            else
                IsChecked = !IsChecked;

            // Marking the event handled keeps the base click from toggling a second time.
            e.Handled = true;
        }
    }
}
