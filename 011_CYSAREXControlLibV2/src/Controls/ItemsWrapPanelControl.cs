using System.Windows;
using System.Windows.Controls;

namespace CYSAREX.ControlLibV2.Controls
{
    /// <summary>
    /// An items control whose items (groups of sub items) flow in a wrap panel.
    /// </summary>
    public class ItemsWrapPanelControl : ItemsControl
    {
        static ItemsWrapPanelControl()
        {
            ItemsPanelProperty.OverrideMetadata(typeof(ItemsWrapPanelControl),
                new FrameworkPropertyMetadata(new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)))));
        }
    }
}
