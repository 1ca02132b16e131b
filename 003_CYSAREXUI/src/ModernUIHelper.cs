using System.ComponentModel;
using System.Windows;

namespace CYSAREX.UI
{
    public static class ModernUIHelper
    {
        /// <summary>True while the code runs inside a XAML designer.</summary>
        public static bool IsInDesignMode
        {
            get { return DesignerProperties.GetIsInDesignMode(new DependencyObject()); }
        }
    }
}
