using System;
using System.Linq;
using Xunit;
using ZalveZa.UIControl;

namespace Tests.Client
{
    /// <summary>
    /// 073's Base64 (the text form the 3-D design models and the window series parameters are kept in): its block
    /// loops must give the standard encoding for every tail length and read it back, line breaks skipped.
    /// </summary>
    public class UIControlBase64Tests
    {
        [Fact]
        public void BytesOfEveryTailLengthEncodeAsStandardBase64AndReadBack()
        {
            for (int n = 0; n <= 10; n++)
            {
                byte[] data = Enumerable.Range(200, n).Select(i => (byte)i).ToArray();
                string text = Base64.ToBase64(data);
                Assert.Equal(Convert.ToBase64String(data), text);
                Assert.Equal(data, Base64.FromBase64(text));
            }
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7 }, Base64.FromBase64("AQID\r\nBAUG\r\nBw=="));
        }
    }
}
