/*
 * Encrypts and decrypts strings with TripleDES in ECB mode. The key is the MD5 hash of a key
 * string, and the ciphertext travels as Base64. Each public pair of overloads defaults to UTF-8
 * and forwards to a variant that takes an encoding, which must match between Encrypt and Decrypt.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace BrireRa.Util.DECrypt
{
    /// <summary>
    /// 三重DES加密
    /// </summary>
    public static class Des3Crypt
    {

        /// <summary>
        /// One hash provider and one cipher provider are shared by all calls. Their Key and Mode
        /// are reset at the start of each encrypt or decrypt.
        /// </summary>
        private static MD5CryptoServiceProvider m_Md5Provider =
            new MD5CryptoServiceProvider();

        private static TripleDESCryptoServiceProvider m_DesProvider =
            new TripleDESCryptoServiceProvider();

        /// <summary>
        /// 将数据进行加密:先进行MD5加密，再进行Base64加密.<para>加密默认方式使用UTF8</para>
        /// </summary>
        /// <returns>加密后的结果</returns>
        /// <param name="inputValue">输入值</param>
        /// <param name="primaryKey">MD5主键</param>
        public static string Encrypt(string inputValue, string primaryKey)
        {
            return Encrypt(inputValue, primaryKey, Encoding.UTF8);
        }

        /// <summary>
        /// 将数据进行加密:先进行MD5加密，再进行Base64加密
        /// </summary>
        /// <returns>加密后的结果</returns>
        /// <param name="encoding">编码方式</param>
        /// <param name="inputValue">输入值</param>
        /// <param name="primaryKey">MD5主键</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static string Encrypt(string inputValue, string primaryKey,
            Encoding encoding)
        {
            // MD5 yields 16 bytes, a valid TripleDES key length. Because Key and Mode are set on
            // the shared provider, the Synchronized attribute, which locks on the type for static
            // methods, stops concurrent calls from mixing keys.
            m_DesProvider.Key = m_Md5Provider.ComputeHash(encoding.GetBytes(primaryKey));

            m_DesProvider.Mode = CipherMode.ECB;

            ICryptoTransform transform = m_DesProvider.CreateEncryptor();

            byte[] byteArray = encoding.GetBytes(inputValue);

            // The cipher keeps its default padding, so the output length is rounded up to whole
            // 8-byte blocks before Base64 encoding.
            return Convert.ToBase64String(transform.TransformFinalBlock(byteArray, 0, byteArray.Length));
        }

        /// <summary>
        /// 解密Base64和MD5的加密数据.<para>加密默认方式使用UTF8</para>
        /// </summary>
        /// <param name="inputValue">输入值</param>
        /// <param name="primaryKey">MD5主键</param>
        /// <returns>解密后结果</returns>
        public static string Decrypt(string inputValue, string primaryKey)
        {
            return Decrypt(inputValue, primaryKey, Encoding.UTF8);
        }

        /// <summary>
        /// 解密Base64和MD5的加密数据
        /// </summary>
        /// <param name="inputValue">输入值</param>
        /// <param name="primaryKey">MD5主键</param>
        /// <param name="encoding">编码方式</param>
        /// <returns>解密后结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static string Decrypt(string inputValue, string primaryKey,
            Encoding encoding)
        {
            m_DesProvider.Key = m_Md5Provider.ComputeHash(encoding.GetBytes(primaryKey));

            m_DesProvider.Mode = CipherMode.ECB;

            ICryptoTransform transform = m_DesProvider.CreateDecryptor();

            // Input that is not valid Base64 makes FromBase64String throw a FormatException before
            // any decryption happens.
            byte[] byteArray = Convert.FromBase64String(inputValue);

            // The decrypted bytes are turned back into text with the same encoding that Encrypt
            // used to produce them.
            return encoding.GetString(transform.TransformFinalBlock(byteArray, 0, byteArray.Length));
        }
    }
}
