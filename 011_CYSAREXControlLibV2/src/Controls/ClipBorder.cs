/*
 * Clips its child to a shape that follows the border. On every render, a geometry is built from
 * the child's render size, BorderThickness and CornerRadius and set as the child's Clip. The Child
 * setter saves the new child's own local Clip value and puts it back when that child is replaced.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CYSAREX.ControlLibV2.Utils;

namespace CYSAREX.ControlLibV2.Controls
{
    public class ClipBorder : Border
    {

        private Geometry clipGeometry;

        /// <summary>
        /// The current child's local Clip value as read when it was assigned, or null when no child
        /// was assigned.
        /// </summary>
        private object oldClip;

        /// <summary>
        /// Reapplying the clip before drawing keeps it in step with size and corner changes.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            OnApplyChildClip();
            base.OnRender(dc);
        }

        public override UIElement Child
        {
            get
            {
                return base.Child;
            }
            set
            {
                if (Child != value)
                {
                    if (Child != null)
                    {
                        Child.SetValue(ClipProperty, oldClip);
                    }
                    if (value != null)
                    {
                        oldClip = value.ReadLocalValue(ClipProperty);
                    }
                    else
                    {
                        oldClip = null;
                    }
                    base.Child = value;
                }
            }
        }

        protected virtual void OnApplyChildClip()
        {
            UIElement child = Child;
            if (child != null)
            {
                clipGeometry = GeometryUtil.GetRoundRectangle(new Rect(Child.RenderSize), this.BorderThickness, this.CornerRadius);
                child.Clip = clipGeometry;
            }
        }
    }
}
