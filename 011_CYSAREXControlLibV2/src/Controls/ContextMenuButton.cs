/*
 * Buttons that open an assigned ContextMenu placed against themselves when clicked; the toggle
 * variant opens it on becoming checked and closes it on becoming unchecked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace CYSAREX.ControlLibV2.Controls
{
    public class ContextMenuButton : Button
    {
        public ContextMenu Menu { get; set; }

        protected override void OnClick()
        {
            base.OnClick();
            if(Menu!=null)
            {
                Menu.PlacementTarget = this;
                Menu.IsOpen = true;
            }
        }
    }
    public class ContextMenuToggleButton : ToggleButton
    {
        public ContextMenu Menu { get; set; }

        protected override void OnClick()
        {
            // ToggleButton.OnClick flips IsChecked before raising Click, so IsChecked below
            // already holds the new state.
            base.OnClick();
            if (Menu != null)
            {
                if (IsChecked == true)
                {
                    Menu.PlacementTarget = this;
                    Menu.IsOpen = true;
                }
                else
                {
                    Menu.IsOpen = false;
                }
            }
        }
    }
}
