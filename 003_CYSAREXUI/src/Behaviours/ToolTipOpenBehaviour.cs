/*
 * Cancels a tooltip when the element's text already fits in it. For a TextBlock, the text's
 * display width is measured with its font settings through ControlsHelper. Any other element keeps
 * a width of 0.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using CYSAREX.UI.Helpers;

namespace CYSAREX.UI.Behaviours
{
    public class ToolTipOpenBehaviour:Behavior<FrameworkElement>
    {

        protected override void OnAttached()
        {
            this.AssociatedObject.ToolTipOpening += AssociatedObject_ToolTipOpening;
            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.ToolTipOpening -= AssociatedObject_ToolTipOpening;
            base.OnDetaching();
        }

        void AssociatedObject_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            double width = 0d;
            if (sender is TextBlock)
            {
                var txtBlock = sender as TextBlock;
                width = ControlsHelper.GetTextDisplayWidth(txtBlock.Text, txtBlock.FontFamily, txtBlock.FontStyle,
                    txtBlock.FontWeight, txtBlock.FontStretch, txtBlock.FontSize);
            }

            // Handling ToolTipOpening stops the tooltip. Text measured at 80 in a 120-wide block
            // shows no tooltip, while 150 shows it. Other elements show one only when their
            // ActualWidth is 0.
            e.Handled = width < (sender as FrameworkElement).ActualWidth;
        }
    }
}
