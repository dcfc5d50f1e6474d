using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GarveRel.Shared
{
    /// <summary>
    /// Hashing of passwords for local storage, and DES encryption of text with a caller's key.
    /// </summary>
    public static class EncryptUtils
    {
        /// <summary>
        /// The MD5 hash of value (UTF-8) as lower-case hex; null for null.
        /// </summary>
        public static string GetHash(string value)
        {
            if (value == null)
            {
                return null;
            }
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(value));
                StringBuilder text = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    text.Append(b.ToString("x2"));
                }
                return text.ToString();
            }
        }

        /// <summary>
        /// text (UTF-8) encrypted with the key and IV of des.
        /// </summary>
        public static byte[] Encrypt(string text, DESCryptoServiceProvider des)
        {
            byte[] plain = Encoding.UTF8.GetBytes(text);
            using (MemoryStream output = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(output, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    crypto.Write(plain, 0, plain.Length);
                }
                return output.ToArray();
            }
        }

        /// <summary>
        /// The text (UTF-8) that Encrypt turned into data with the same des.
        /// </summary>
        public static string Decrypt(byte[] data, DESCryptoServiceProvider des)
        {
            using (MemoryStream input = new MemoryStream(data))
            using (CryptoStream crypto = new CryptoStream(input, des.CreateDecryptor(), CryptoStreamMode.Read))
            using (StreamReader reader = new StreamReader(crypto, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
