namespace GarveRel.Shared
{
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Hashing of passwords for local storage, and symmetric encryption of text files the program
    /// keeps (for example the plugin config): the UTF-8 bytes of the text go through the given
    /// algorithm's key and IV.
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
        /// Encrypts a text.
        /// </summary>
        /// <param name="plainText">text to encrypt</param>
        /// <param name="algorithm">algorithm with its key and IV set</param>
        /// <returns>the encrypted bytes</returns>
        public static byte[] Encrypt(string plainText, SymmetricAlgorithm algorithm)
        {
            byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
            using (MemoryStream output = new MemoryStream())
            {
                using (CryptoStream cryptoStream = new CryptoStream(output, algorithm.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cryptoStream.Write(plainBytes, 0, plainBytes.Length);
                    cryptoStream.FlushFinalBlock();
                }
                return output.ToArray();
            }
        }

        /// <summary>
        /// Decrypts bytes written by Encrypt with the same key and IV.
        /// </summary>
        /// <param name="encrypted">encrypted bytes</param>
        /// <param name="algorithm">algorithm with its key and IV set</param>
        /// <returns>the text</returns>
        public static string Decrypt(byte[] encrypted, SymmetricAlgorithm algorithm)
        {
            using (MemoryStream input = new MemoryStream(encrypted))
            using (CryptoStream cryptoStream = new CryptoStream(input, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
            using (StreamReader reader = new StreamReader(cryptoStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
