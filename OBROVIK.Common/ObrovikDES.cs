/*
 * Encrypts strings with DES and reverses it. Encrypt turns the UTF-16 bytes of a string into
 * Base64 ciphertext, and Decrypt does the inverse. Both derive their bytes from m_encryptKey and
 * use the same bytes as both key and IV. Both return "" on any exception, so an empty result from
 * Decrypt may also mean the plaintext was empty.
 */
using System;
using System.Text;

namespace OBROVIK.Common
{
    public class ObrovikDES
    {
        /// <summary>
        /// DES needs an 8-byte key and IV, and UTF-16 uses two bytes per character. Any string
        /// whose encoding is not 8 bytes makes both methods fail and return "".
        /// </summary>
        static string m_encryptKey = "KEY1";

        /// <summary>
        /// 加密函数
        /// </summary>
        /// <param name="str">要加密的字符</param>
        /// <returns></returns>
        public static string Encrypt(string str)
        {
            try
            {
                System.Security.Cryptography.DESCryptoServiceProvider desc =
                 new System.Security.Cryptography.DESCryptoServiceProvider();
                // ASCIIEncoding.Unicode is the inherited Encoding.Unicode, which is UTF-16
                // little-endian, not ASCII.
                byte[] key = System.Text.ASCIIEncoding.Unicode.GetBytes(m_encryptKey);
                byte[] data = System.Text.ASCIIEncoding.Unicode.GetBytes(str);

                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                System.Security.Cryptography.CryptoStream cs = new
                  System.Security.Cryptography.CryptoStream(ms,
                    desc.CreateEncryptor(key, key),System.Security.Cryptography.CryptoStreamMode.Write);

                cs.Write(data, 0, data.Length);
                // Writes the final padded block; without this step the last partial block would be
                // missing from ms. With the default PKCS7 padding, a 5-character string (10 bytes)
                // becomes 16 bytes, or 24 Base64 characters.
                cs.FlushFinalBlock();

                return Convert.ToBase64String(ms.ToArray());
            }
            catch(System.Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 解密函数
        /// </summary>
        /// <param name="str">要解密的字符</param>
        /// <returns></returns>
        public static string Decrypt(string str)
        {
            try
            {
                System.Security.Cryptography.DESCryptoServiceProvider desc =
                  new System.Security.Cryptography.DESCryptoServiceProvider();
                byte[] key = System.Text.ASCIIEncoding.Unicode.GetBytes(m_encryptKey);
                // Invalid Base64, a wrong key or corrupted padding throws here or at
                // FlushFinalBlock, and the method returns "".
                byte[] data = Convert.FromBase64String(str);

                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                System.Security.Cryptography.CryptoStream cs = new
                 System.Security.Cryptography.CryptoStream(ms,desc.CreateDecryptor(key, key), 
                 System.Security.Cryptography.CryptoStreamMode.Write);

                cs.Write(data, 0, data.Length);
                cs.FlushFinalBlock();

                System.Text.Encoding ed = 
                    System.Text.Encoding.Unicode;
                return ed.GetString(ms.ToArray());
            }
            catch (System.Exception)
            {
                return "";
            }
        }
    }

}
