using System.Runtime.InteropServices;

namespace CYSAREX.ControlLibV2.Models.Structs
{
    /// <summary>
    /// BITMAPINFOHEADER with one colour entry, as CreateDIBSection takes it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct BITMAPINFO
    {
        public int bmiHeader_biSize;
        public int bmiHeader_biWidth;
        public int bmiHeader_biHeight;
        public short bmiHeader_biPlanes;
        public short bmiHeader_biBitCount;
        public int bmiHeader_biCompression;
        public int bmiHeader_biSizeImage;
        public int bmiHeader_biXPelsPerMeter;
        public int bmiHeader_biYPelsPerMeter;
        public int bmiHeader_biClrUsed;
        public int bmiHeader_biClrImportant;
        public int bmiColors;
    }
}
