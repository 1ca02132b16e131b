using System.Drawing;

// WP's own images, which 074's controls read as ZalveZa.WP.Properties.Resources (the fitting put-mode
// panel's backgrounds and buttons). The image files are lost: each is a blank placeholder.
namespace ZalveZa.WP.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap PutModePictureBack { get { return Blank(); } }

        internal static Bitmap PutModePanelBack { get { return Blank(); } }

        internal static Bitmap PutModeAdd { get { return Blank(); } }

        internal static Bitmap PutModeMinus { get { return Blank(); } }

        internal static Bitmap PutModeFindButton { get { return Blank(); } }
    }
}
