using System.Drawing;

// CM's own images, which 059's screens read as ZalveZa.CM.Properties.Resources (Properties.Resources.X from code
// in namespace ZalveZa.CM / ZalveZa.CM.Controls).
// The image files are lost: each is a blank placeholder of the same size every time.
namespace ZalveZa.CM.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap Download { get { return Blank(); } }

        internal static Bitmap btnClose { get { return Blank(); } }

        internal static Bitmap btnSave { get { return Blank(); } }

        internal static Bitmap ca()
        {
            return Blank();
        }
    }
}
