/*
 * Encrypts and decrypts byte arrays and strings with AES through two pairs of static methods.
 * AESEncrypt and AESDecrypt take a string key and IV and turn them into a 32-byte key and a
 * 16-byte IV by space-padding and cutting their UTF-8 bytes. They run Rijndael with its default
 * CBC mode and PKCS7 padding and return null when anything inside their try fails.
 * AesCrytpoAPIEncrypt and AesCrytpoAPIDecrypt take raw key and IV bytes, work on UTF-8 text and
 * let every exception reach the caller. Data can be read back only by the matching decrypt method
 * with the same key and IV.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace CYSAREX.Common.Helper
{
    public class AESHelper
    {
        /// <summary>
        /// AES加密
        /// </summary>
        /// <param name="data">待加密的数据</param>
        /// <param name="key">密钥</param>
        /// <param name="vector">向量</param>
        /// <returns>返回加密后的数据</returns>
        public static byte[] AESEncrypt(byte[] data, string key, string vector)
        {
            //Rijndael将参数分组，采用128bit长度的初始向量，接收bit块长大小为128,192,256
            byte[] plainBytes = data;
            //密钥长度256，取32位，不足32，自动补全
            Byte[] bKey = new Byte[32];
            // PadRight only lengthens, so the UTF-8 array has at least 32 bytes and Array.Copy
            // takes the first 32. For example, key "abc" becomes abc followed by 29 spaces, and a
            // longer key is cut at byte 32. A null key throws here, outside the try, so it reaches
            // the caller instead of giving null.
            Array.Copy(Encoding.UTF8.GetBytes(key.PadRight(bKey.Length)), bKey, bKey.Length);

            //初始化向量长度为16，取16位，不足16，自动补全
            Byte[] bVector = new Byte[16];
            Array.Copy(Encoding.UTF8.GetBytes(vector.PadRight(bVector.Length)), bVector, bVector.Length);

            // The using wraps the whole try, so the Rijndael object is disposed whether the block
            // returns ciphertext or falls through to null.
            using (Rijndael rijndael = Rijndael.Create())
            try
            {
                using (MemoryStream mStream = new MemoryStream())
                {
                    using (CryptoStream ctStream = new CryptoStream(mStream, rijndael.CreateEncryptor(bKey, bVector), CryptoStreamMode.Write))
                    {
                        ctStream.Write(plainBytes, 0, plainBytes.Length);
                        // FlushFinalBlock writes the PKCS7-padded last block before ToArray reads
                        // the stream. The output is always a whole number of 16-byte blocks: 5
                        // input bytes give 16, and 16 input bytes give 32.
                        ctStream.FlushFinalBlock();
                        return mStream.ToArray();
                    }
                }
            }
            catch
            {
            }

            // Reached only when an exception was swallowed, for example when the data array is
            // null.
            return null;
        }

        /// <summary>
        /// AES解密
        /// </summary>
        /// <param name="data">待解密的数据</param>
        /// <param name="key">密钥</param>
        /// <param name="vector">向量</param>
        /// <returns>返回解密后的数据</returns>
        public static byte[] AESDecrypt(byte[] data, string key, string vector)
        {
            Byte[] bKey = new Byte[32];
            Array.Copy(Encoding.UTF8.GetBytes(key.PadRight(bKey.Length)), bKey, bKey.Length);

            Byte[] bVector = new Byte[16];
            Array.Copy(Encoding.UTF8.GetBytes(vector.PadRight(bVector.Length)), bVector, bVector.Length);

            using (Rijndael rijndael = Rijndael.Create())
            try
            {
                // A wrong key, IV or padding surfaces as an exception while reading, and the empty
                // catch turns it into a null result.
                using (MemoryStream mStream = new MemoryStream(data))
                {
                    //AES/CBC/PKCS7Padding是在这里面进行自动去
                    using (CryptoStream ctStream = new CryptoStream(mStream, rijndael.CreateDecryptor(bKey, bVector), CryptoStreamMode.Read))
                    {
                        using (MemoryStream reader = new MemoryStream()) //.NET自动去掉了加密填充字符串。
                        {
                            byte[] buffer = new byte[1024];
                            int len = 0;
                            // Reads the plaintext 1024 bytes at a time until Read returns 0, so
                            // input of any length is collected in reader.
                            while ((len = ctStream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                reader.Write(buffer, 0, len);
                            }

                            return reader.ToArray();
                        }
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        //AES AesCrytpoAPIEncrypt
        public static byte[] AesCrytpoAPIEncrypt(string plainText, byte[] Key, byte[] IV)
        {

            try
            {
                // The key must be 16, 24 or 32 bytes and the IV 16 bytes. Other sizes throw on
                // assignment, and the catch rethrows.
                using (AesCryptoServiceProvider aesAlgorithm = new AesCryptoServiceProvider())
                {
                    aesAlgorithm.Key = Key;
                    aesAlgorithm.IV = IV;
                    using (MemoryStream msEncrypt = new MemoryStream())
                    {
                        using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, aesAlgorithm.CreateEncryptor(), CryptoStreamMode.Write))
                        {
                            using (StreamWriter swEncrypt = new StreamWriter(csEncrypt, Encoding.UTF8))
                            {
                                swEncrypt.Write(plainText);
                            }
                        }

                        // ToArray runs only after the writer, and with it the CryptoStream, has
                        // been disposed, which writes the final padded block. ToArray still works
                        // on a MemoryStream that has been closed.
                        byte[] cipherText = msEncrypt.ToArray();
                        return cipherText;
                    }
                }
            }
            catch
            { throw; }
            return new byte[] { };
        }


        public static string AesCrytpoAPIDecrypt(byte[] cipherText, byte[] Key, byte[] IV)
        {
            try
            {
                using (var aesAlg = new AesCryptoServiceProvider())
                {
                    aesAlg.Key = Key;
                    aesAlg.IV = IV;
                    using (var msDecrypt = new MemoryStream(cipherText))
                    {
                        using (var csDecrypt = new CryptoStream(msDecrypt, aesAlg.CreateDecryptor(), CryptoStreamMode.Read))
                        {
                            using (var srDecrypt = new StreamReader(csDecrypt, Encoding.UTF8))
                            {
                                // ReadToEnd decodes UTF-8 until the decrypted stream ends. A key
                                // or padding mismatch throws, and the catch rethrows it.
                                return srDecrypt.ReadToEnd();
                            }
                        }
                    }
                }
            }
            catch
            { throw; }
            return string.Empty;
        }

    }
}
