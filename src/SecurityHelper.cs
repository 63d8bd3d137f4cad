/*
 * Encrypts and decrypts strings with Triple DES in ECB mode. The key is the MD5 hash of the key
 * string, and ciphertext travels as Base64. The two pairs of methods differ only in the encoding
 * used for both key and text, ASCII or UTF-8. A value must be decrypted with the same key, and for
 * non-ASCII content the same encoding, it was encrypted with.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace FennoNex.Framework.Common
{
    public static class SecurityHelper
    {
        /// <summary>
        /// 加密字符串（采用ASCIIEncoding、Base64编码方式）
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string EncryptString(string strText, string key)
        {
            // MD5 yields 16 bytes, which TripleDES takes as a two-part key. No IV is set because
            // ECB does not use one.
            byte[] arrK = new MD5CryptoServiceProvider().ComputeHash(Encoding.ASCII.GetBytes(key));
            TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
            DES.Key = arrK;
            DES.Mode = CipherMode.ECB;
            // ASCII encoding turns every non-ASCII character into '?', so such text does not
            // survive a round trip; EncryptUTF8String keeps it.
            byte[] arrB = Encoding.ASCII.GetBytes(strText);
            // The default PKCS7 padding rounds up to a multiple of 8 bytes. Five bytes of text
            // become 8 bytes, which is 12 Base64 characters, and 8 bytes become 16.
            string str = Convert.ToBase64String(DES.CreateEncryptor().TransformFinalBlock(arrB, 0, arrB.Length));
            DES = null;
            return str;
        }

        /// <summary>
        /// 加密字符串（采用UTF8Encoding、Base64编码方式）
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string EncryptUTF8String(string strText, string key)
        {
            byte[] arrK = new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes(key));
            TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
            DES.Key = arrK;
            DES.Mode = CipherMode.ECB;
            byte[] arrB = Encoding.UTF8.GetBytes(strText);
            string str = Convert.ToBase64String(DES.CreateEncryptor().TransformFinalBlock(arrB, 0, arrB.Length));
            DES = null;
            return str;
        }

        /// <summary>
        /// 解密字符串（采用ASCIIEncoding、Base64编码方式）
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string DecryptString(string strText, string key)
        {
            byte[] arrK = new MD5CryptoServiceProvider().ComputeHash(Encoding.ASCII.GetBytes(key));
            TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
            DES.Key = arrK;
            DES.Mode = CipherMode.ECB;
            // Input that is not valid Base64 throws FormatException before any decryption.
            byte[] arrB = Convert.FromBase64String(strText);
            // A wrong key usually ends in a CryptographicException from the padding check in
            // TransformFinalBlock.
            return Encoding.ASCII.GetString(DES.CreateDecryptor().TransformFinalBlock(arrB, 0, arrB.Length));
        }

        /// <summary>
        /// 解密字符串（采用UTF8Encoding、Base64编码方式）
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string DecryptUTF8String(string strText, string key)
        {
            // Pure-ASCII keys and text encode to the same bytes in ASCII and UTF-8, so in that
            // case values from either encrypt method decrypt with either decrypt method.
            byte[] arrK = new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes(key));
            TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
            DES.Key = arrK;
            DES.Mode = CipherMode.ECB;
            byte[] arrB = Convert.FromBase64String(strText);
            return Encoding.UTF8.GetString(DES.CreateDecryptor().TransformFinalBlock(arrB, 0, arrB.Length));
        }
    }
}
