/*
 * Picks the icon template for the dialog by mapping an ExMessageBoxImage value to a resource key
 * found from the nearest Window above the container. FindResource searches that window's resources
 * and then the application's. Missing input, no Window, or a lookup that throws all return the
 * base selector's template. A found resource that is not a DataTemplate gives null.
 */
using System.Windows;
using System.Windows.Controls;
using WPFAssets.Helpers;

namespace UpdateCom.EnumAndTemplateSelector
{
    public class MessageBoxImageTemplateSelector : DataTemplateSelector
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
            // The item must be a boxed ExMessageBoxImage for this cast to succeed. Hook maps to
            // the key ending in "Check".
            switch ((ExMessageBoxImage)item)
            {
                case ExMessageBoxImage.Hook:
                    tempKey = "Template.Image.Check";
                    break;
                case ExMessageBoxImage.Question:
                    tempKey = "Template.Image.Question";
                    break;
                case ExMessageBoxImage.Warning:
                    tempKey = "Template.Image.Warning";
                    break;
                // None and any undefined number get the Warning template, so they still show an
                // icon when this selector is used.
                default:
                    tempKey = "Template.Image.Warning";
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
