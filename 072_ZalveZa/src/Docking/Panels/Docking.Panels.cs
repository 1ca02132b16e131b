/*
 * A Panel subclass that runs the shared bootstrap and panel defaults, then switches on
 * flicker-free user painting that redraws on resize and can take focus.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Bootstrap;

namespace Docking.Panels
{
    internal partial class DoubleBufferedPanel : Panel
    {
        #region 构造方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoubleBufferedPanel()
        {
            Bootstrapper.Initialize();
            ApplyPanelDefaults(this);
            // With AllPaintingInWmPaint, OptimizedDoubleBuffer and UserPaint together, the control
            // paints itself into an off-screen buffer and skips the separate background erase,
            // which avoids flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }
        #endregion
    }
}
