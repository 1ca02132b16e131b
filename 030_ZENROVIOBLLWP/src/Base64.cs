/*
 * Converts byte arrays to Base64 text and back by feeding fixed-size blocks through the
 * framework's ToBase64Transform and FromBase64Transform. The remainder is handed to the
 * final-block call, which adds or strips padding. The two methods share no state.
 */
using System.Text;

using System.Security.Cryptography;
using System.IO;




namespace ZENROVIO.BLLWP
{
    public static class Base64
    {
        public static string ToBase64(byte[] data)

        {

            StringBuilder b64 = new StringBuilder();



            using (StringWriter sw = new StringWriter(b64))

            {

                using (ToBase64Transform transform = new ToBase64Transform())

                {

                    byte[] outputBuffer = new byte[transform.OutputBlockSize];

                    int offset = 0;

                    // The loop runs only while more than InputBlockSize (3) bytes remain, so the
                    // final block gets 1 to 3 bytes, or 0 for empty input. For 7 bytes, the blocks
                    // at offsets 0 and 3 give 8 characters, and the last byte becomes 4 more
                    // characters with padding.
                    if (data.Length - offset > transform.InputBlockSize)

                    {

                        while (data.Length - offset > transform.InputBlockSize)

                        {

                            transform.TransformBlock(data, offset, transform.InputBlockSize, outputBuffer, 0);

                            // Each full block yields exactly OutputBlockSize (4) ASCII characters,
                            // so decoding the buffer as UTF-8 gives the matching text.
                            sw.Write(UTF8Encoding.UTF8.GetString(outputBuffer));

                            offset += transform.InputBlockSize;

                        }

                    }



                    outputBuffer = transform.TransformFinalBlock(data, offset, data.Length - offset);

                    sw.Write(UTF8Encoding.UTF8.GetString(outputBuffer));



                    transform.Clear();

                }



                sw.Close();

            }

            return b64.ToString();

        }



        public static byte[] FromBase64(string s)

        {

            using (MemoryStream ms = new MemoryStream())

            {

                int offset = 0;

                byte[] b64bytes = System.Text.Encoding.UTF8.GetBytes(s);

                using (FromBase64Transform transform = new FromBase64Transform(FromBase64TransformMode.IgnoreWhiteSpaces))

                {

                    byte[] buffer = new byte[transform.OutputBlockSize];

                    // Input is read as UTF-8 bytes in 4-byte steps while more than 4 remain,
                    // leaving 1 to 4 bytes for the final call. For the 8-byte input "QUJDRA==",
                    // "QUJD" goes through the loop and "RA==" through the final block.
                    if (b64bytes.Length - offset > 4)

                    {

                        while (b64bytes.Length - offset > 4)

                        {

                            int written = transform.TransformBlock(b64bytes, offset, 4, buffer, 0);

                            // Each call writes at most OutputBlockSize (3) bytes; skipped whitespace can leave fewer.
                            ms.Write(buffer, 0, written);



                            offset += 4;

                        }

                    }



                    buffer = transform.TransformFinalBlock(b64bytes, offset, b64bytes.Length - offset);

                    ms.Write(buffer, 0, buffer.Length);



                    transform.Clear();

                }



                ms.Position = 0;

                byte[] returnBuffer = ms.ToArray();

                ms.Close();



                return returnBuffer;

            }

        }
    }
}
