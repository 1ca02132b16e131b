using System.Drawing;
using System.IO;

namespace CYSAREX.Data.Contants
{
    public static class Utility
    {
        /// <summary>An image stored in a binary column; null when there are no bytes.</summary>
        public static Image BytesToImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0) return null;
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                return new Bitmap(Image.FromStream(ms));
            }
        }
    }
}
