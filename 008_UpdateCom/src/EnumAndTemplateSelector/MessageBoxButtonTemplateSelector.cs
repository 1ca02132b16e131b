/*
 * Picks the data template for the dialog's button area. It maps an ExMessageBoxButton value to a
 * resource key and looks that key up from the nearest Window above the container, using WPF's
 * normal search from that window's resources through the application's. A null item or container,
 * no Window found, or a FindResource failure all return the base selector's template. A resource
 * that exists under the key but is not a DataTemplate yields null.
 */
using System.Windows;
using System.Windows.Controls;
using WPFAssets.Helpers;

namespace UpdateCom.EnumAndTemplateSelector
{
    public class MessageBoxButtonTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate defaultTemplate = base.SelectTemplate(item, container);
            if (item == null || container == null)
            {
                return defaultTemplate;
            }

            var curWindow = VisualTreeHelperEx.GetParentObject<Window>(container);
            if (curWindow == null)
            {
                return defaultTemplate;
            }

            string tempKey = null;
            // The item is unboxed as ExMessageBoxButton, so the bound value must be that enum.
            switch ((ExMessageBoxButton)item)
            {
                case ExMessageBoxButton.Left:
                    tempKey = "Template.Button.Left";
                    break;
                case ExMessageBoxButton.Right:
                    tempKey = "Template.Button.Right";
                    break;
                case ExMessageBoxButton.Both:
                    tempKey = "Template.Button.Both";
                    break;
                // None and any undefined number fall back to the single left-button template.
                default:
                    tempKey = "Template.Button.Left";
                    break;
            }
            try
            {
                defaultTemplate = curWindow.FindResource(tempKey) as DataTemplate;
            }
            catch
            {
            }

            return defaultTemplate;
        }
    }
}
