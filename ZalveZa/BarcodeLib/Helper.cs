// The barcode helper the BD pages and reports call for the image of a serial code (二维码图片的字节):
// written over the ZXing.Net package, it draws the code as a QR image and hands back its PNG bytes.
using System.Drawing.Imaging;
using System.IO;
using ZXing;
using ZXing.QrCode;

namespace ZalveZa.BarcodeLib
{
    public static class Helper
    {
        public static byte[] GetBarImageBaseByte(string code)
        {
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = BarcodeFormat.QR_CODE;
            writer.Options = new QrCodeEncodingOptions { Width = 200, Height = 200, Margin = 1, CharacterSet = "UTF-8" };
            using (System.Drawing.Bitmap bmp = writer.Write(code))
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}
