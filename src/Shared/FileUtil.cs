/*
 * Hashes a whole file with MD5 and returns the digest as Base64 text, reading the file into one
 * buffer sized to its length.
 */
namespace GarveRel.Shared
{
    using System;
    using System.IO;
    using System.Security.Cryptography;

    public class FileUtil
    {
        public static string GetMD5(string path)
        {
            FileStream inFile = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);

            byte[] dataToRead = new byte[inFile.Length];
            inFile.Read(dataToRead, 0, dataToRead.Length);
            inFile.Close();

            MD5 md5 = MD5.Create();

            dataToRead = md5.ComputeHash(dataToRead);

            // The 16-byte digest becomes 24 Base64 characters.
            return Convert.ToBase64String(dataToRead);
        }
    }
}
