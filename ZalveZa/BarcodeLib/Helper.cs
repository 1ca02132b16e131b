// The client's barcode image helper (069's report preparations put a code's barcode image into a byte[] column
// for the report to print): GetBarImageBaseByte draws the code as a Code 128 (set B) barcode and returns the
// PNG bytes. Written from its callers; the barcode library the client shipped is not in the files.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ZalveZa.BarcodeLib
{
    public static class Helper
    {
        // Bar/space widths of the Code 128 symbols 0..105, then the stop symbol.
        private static readonly string[] Patterns = (
            "212222 222122 222221 121223 121322 131222 122213 122312 132212 221213 221312 231212 112232 122132 122231 113222 " +
            "123122 123221 223211 221132 221231 213212 223112 312131 311222 321122 321221 312212 322112 322211 212123 212321 " +
            "232121 111323 131123 131321 112313 132113 132311 211313 231113 231311 112133 112331 132131 113123 113321 133121 " +
            "313121 211331 231131 213113 213311 213131 311123 311321 331121 312113 312311 332111 314111 221411 431111 111224 " +
            "111422 121124 121421 141122 141221 112214 112412 122114 122411 142112 142211 241211 221114 413111 241112 134111 " +
            "111242 121142 121241 114212 124112 124211 411212 421112 421211 212141 214121 412121 111143 111341 131141 114113 " +
            "114311 411113 411311 113141 114131 311141 411131 211412 211214 211232 2331112").Split(' ');

        private const int StartB = 104;

        public static byte[] GetBarImageBaseByte(string code)
        {
            const int module = 2, height = 60, quiet = 10;
            System.Collections.Generic.List<int> symbols = new System.Collections.Generic.List<int> { StartB };
            int checksum = StartB;
            for (int i = 0; i < code.Length; i++)
            {
                int c = code[i] < 32 || code[i] > 127 ? '?' - 32 : code[i] - 32;
                symbols.Add(c);
                checksum += c * (i + 1);
            }
            symbols.Add(checksum % 103);
            symbols.Add(106);
            int width = quiet * 2;
            foreach (int s in symbols)
                foreach (char w in Patterns[s]) width += (w - '0') * module;
            using (Bitmap bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    int x = quiet;
                    foreach (int s in symbols)
                    {
                        string p = Patterns[s];
                        for (int k = 0; k < p.Length; k++)
                        {
                            int w = (p[k] - '0') * module;
                            if (k % 2 == 0) g.FillRectangle(Brushes.Black, x, 0, w, height);
                            x += w;
                        }
                    }
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Png);
                    return ms.ToArray();
                }
            }
        }
    }
}
