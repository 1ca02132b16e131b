/*
 * Converts between byte arrays and Base64 text by streaming the data in fixed-size chunks through
 * the framework's ToBase64Transform and FromBase64Transform. Encoding collects each output block
 * in a StringBuilder. Decoding collects bytes in a MemoryStream and returns them as an array.
 */
using System.Data;
using System.IO;
using System.Text;
using System.Data.Common;
using System.Security.Cryptography;

namespace ZalveZa.UIControl
{
	public static class Base64
	{
		/// <summary>
		/// 将二进制流转换为Base64字符串。
		/// </summary>
		public static string ToBase64(byte[] data)
		{
			StringBuilder sb = new StringBuilder();
			using(StringWriter sw = new StringWriter(sb))
			{
				using(ToBase64Transform transform = new ToBase64Transform())
				{
					for(byte[] outputBytes = new byte[transform.OutputBlockSize]; ; )
					{
						int readCnt = 0;
                        //重复循环用完为止
                        while (true)
						{
							// Full 3-byte blocks run only while more than 3 bytes remain, so the
							// last 1 to 3 bytes always reach TransformFinalBlock, which pads them.
							// For example, 7 bytes give blocks at 0 and 3, then 1 byte becomes 4
							// padded characters, 12 in all.
							if (data.Length - readCnt > transform.InputBlockSize)
							{
								transform.TransformBlock(data, readCnt, transform.InputBlockSize, outputBytes, 0);
								readCnt = readCnt + transform.InputBlockSize;
								sw.Write(Encoding.UTF8.GetString(outputBytes));
							}
							else
							{
								outputBytes = transform.TransformFinalBlock(data, readCnt, data.Length - readCnt);
								sw.Write(Encoding.UTF8.GetString(outputBytes));
								break;
							}
						}
						break;
					}
					transform.Clear();
				}
                
				sw.Close();
			}

			return sb.ToString();
		}
		
		/// <summary>
		/// 将Base64字符串转换为二进制流。
		/// </summary>
		public static byte[] FromBase64(string s)
		{
            MemoryStream ms = new MemoryStream();
			using(ms)
			{
				byte[] bytes = Encoding.UTF8.GetBytes(s);
				using(FromBase64Transform transform = new FromBase64Transform(FromBase64TransformMode.IgnoreWhiteSpaces))
				{
					byte[] outputBytes = new byte[transform.OutputBlockSize];
					int readCnt = 0;
					while(true)
					{
						// Four input characters go through TransformBlock while more than four
						// remain, and whitespace is skipped, so written can be under 3. An
						// 8-character input sends characters 0-3 as a block and 4-7 to the final
						// block.
						if (bytes.Length - readCnt > 4)
						{
							//转码
							int written = transform.TransformBlock(bytes, readCnt, 4, outputBytes, 0);
							readCnt = readCnt + 4;
							ms.Write(outputBytes, 0, written);
						}
						else
						{
							outputBytes = transform.TransformFinalBlock(bytes, readCnt, bytes.Length - readCnt);
							ms.Write(outputBytes, 0, outputBytes.Length);
							break;
						}
					}
					transform.Clear();
				}
				ms.Position = 0;
				byte[] data = ms.ToArray();
				ms.Close();
				return data;
			}
		}
	}
}
