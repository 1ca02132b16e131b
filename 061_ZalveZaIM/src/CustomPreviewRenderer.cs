using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Jalnelia.Public.Docking.Renderers;

namespace ZalveZa.IM
{
    /// <summary>
    /// Example of how to create your own preview renderer.
    /// </summary>
    public class CustomPreviewRenderer : PreviewRenderer
    {

        private Form selectedForm;

        /// <summary>
        /// Initializes a new instance of the CustomPreviewRenderer class.
        /// </summary>
        public CustomPreviewRenderer() :
            base() 
        {
        }

        /// <summary>
        /// Draw the preview.
        /// </summary>
        /// <param name="bounds">The bounds of the preview window.</param>
        /// <param name="graphics">The graphicals device interface to use for painting.</param>
        public override void DrawPreview(Rectangle bounds, Graphics graphics) 
        {
        }

        /// <summary>
        /// Clone the instance of the class.
        /// </summary>
        /// <returns>A clone of the object instance.</returns>
        public override PreviewRenderer Clone()
        {
            // The clone starts with no watched form and attaches nothing until it gets its own
            // selection change.
            return new CustomPreviewRenderer();
        }

        #region Implementation
        /// <summary>
        /// Handles the selected form change.
        /// </summary>
        protected override void OnSelectedFormChanged()
        {
            if (selectedForm != null)
            {
                // Detaching from the previous form first keeps it from calling back into this
                // renderer after it is no longer selected, and keeps the handler from being
                // attached twice if the same form is selected again.
                selectedForm.Invalidated -= new InvalidateEventHandler(OnFormInvalidated);
            }
            
            // The selected form is cached here so the handler can later be removed from the form
            // it was actually attached to.
            selectedForm = SelectedForm;

            if (selectedForm != null)
            {
                selectedForm.Invalidated += new InvalidateEventHandler(OnFormInvalidated);
            }

            base.OnSelectedFormChanged();
        }

        void OnFormInvalidated(object sender, InvalidateEventArgs e)
        {
            // Every repaint of the watched form also refreshes the preview.
            Invalidate();
        }
        #endregion
    }
}
