/*
 * EncryptFile writes the header, salt and IV in the clear, derives the key and check, writes the
 * check in the clear too, and then streams the source through an AES encryptor. DecryptFile reads
 * the same fields back in the same order. It rejects a bad header or a mismatched check before it
 * creates the output file, then streams the rest through a decryptor. Both use CreateAes for key
 * derivation and Copy for buffered copying with progress.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace GarveRel.Search.AdManagement.AccountManagement
{
    /// <summary>
    /// Encrypts and decrypts account backup files with a password. The file holds a header
    /// ("GRAE", version 1), a random salt and IV, a password check, then the content in AES-256
    /// (CBC, PKCS7); the key and the check come from the password and salt through PBKDF2.
    /// Progress goes to the callback as the source is read.
    /// </summary>
    public static class CryptoHelp
    {
        private static readonly byte[] Magic = { (byte)'G', (byte)'R', (byte)'A', (byte)'E' };
        private const byte Version = 1;
        private const int SaltSize = 16;
        private const int IvSize = 16;
        private const int KeySize = 32;
        private const int CheckSize = 16;
        /// <summary>
        /// Iterations, the sizes and the order of derived bytes must match between EncryptFile and
        /// DecryptFile; changing any of them makes files written earlier unreadable.
        /// </summary>
        private const int Iterations = 10000;
        private const int BufferSize = 64 * 1024;

        public static void EncryptFile(string sourceFile, string destFile, string password, CryptoProgressCallBack callback)
        {
            byte[] salt = new byte[SaltSize];
            byte[] iv = new byte[IvSize];
            // Salt and IV are fresh for every file, so the same password and content give
            // different output each time.
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
                rng.GetBytes(iv);
            }
            using (FileStream input = new FileStream(sourceFile, FileMode.Open, FileAccess.Read))
            using (FileStream output = new FileStream(destFile, FileMode.Create, FileAccess.Write))
            {
                output.Write(Magic, 0, Magic.Length);
                output.WriteByte(Version);
                output.Write(salt, 0, salt.Length);
                output.Write(iv, 0, iv.Length);
                byte[] check;
                using (SymmetricAlgorithm aes = CreateAes(password, salt, iv, out check))
                using (ICryptoTransform transform = aes.CreateEncryptor())
                using (CryptoStream crypto = new CryptoStream(output, transform, CryptoStreamMode.Write))
                {
                    // The check goes straight to output, unencrypted, after the IV and before any
                    // ciphertext; the CryptoStream has written nothing yet at this point, so that
                    // order holds.
                    output.Write(check, 0, check.Length);
                    // Encryption progress is the source file's position against its length.
                    Copy(input, crypto, input.Length, callback);
                    // Writes the last, padded block while the stream is still open.
                    crypto.FlushFinalBlock();
                }
            }
        }

        /// <summary>
        /// Throws InvalidDataException when the file is not such a backup, CryptographicException
        /// when the password does not fit it.
        /// </summary>
        public static void DecryptFile(string sourceFile, string destFile, string password, CryptoProgressCallBack callback)
        {
            using (FileStream input = new FileStream(sourceFile, FileMode.Open, FileAccess.Read))
            {
                // The header is 5 bytes, 4 magic plus 1 version; ReadExactly throws
                // InvalidDataException if the file is shorter.
                byte[] header = ReadExactly(input, Magic.Length + 1);
                for (int i = 0; i < Magic.Length; i++)
                {
                    if (header[i] != Magic[i])
                    {
                        throw new InvalidDataException("Not an encrypted backup file.");
                    }
                }
                if (header[Magic.Length] != Version)
                {
                    throw new InvalidDataException("Unknown encrypted backup file version.");
                }
                byte[] salt = ReadExactly(input, SaltSize);
                byte[] iv = ReadExactly(input, IvSize);
                // Fields are read in the order EncryptFile wrote them; after these 53 bytes (5 +
                // 16 + 16 + 16) the stream sits at the ciphertext.
                byte[] stored = ReadExactly(input, CheckSize);
                byte[] check;
                using (SymmetricAlgorithm aes = CreateAes(password, salt, iv, out check))
                using (ICryptoTransform transform = aes.CreateDecryptor())
                using (CryptoStream crypto = new CryptoStream(input, transform, CryptoStreamMode.Read))
                {
                    // The check is compared before the output file is created, so a wrong password
                    // leaves destFile untouched.
                    for (int i = 0; i < CheckSize; i++)
                    {
                        if (stored[i] != check[i])
                        {
                            throw new CryptographicException("The password does not fit this backup file.");
                        }
                    }
                    using (FileStream output = new FileStream(destFile, FileMode.Create, FileAccess.Write))
                    {
                        // Progress follows the encrypted input file's position rather than the
                        // decrypted bytes, so the total is the input length, header and padding
                        // included.
                        Copy(crypto, output, input.Length, callback, input);
                    }
                }
            }
        }

        private static SymmetricAlgorithm CreateAes(string password, byte[] salt, byte[] iv, out byte[] check)
        {
            // With a 32-byte key this is AES-256.
            SymmetricAlgorithm aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password ?? string.Empty, salt, Iterations))
            {
                // Key first, then check, from one derive object: the check is the next 16 bytes of
                // the same PBKDF2 output, so it differs from the key but still needs the same
                // password and salt.
                aes.Key = derive.GetBytes(KeySize);
                check = derive.GetBytes(CheckSize);
            }
            aes.IV = iv;
            return aes;
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                // Stream.Read may return fewer bytes than asked, so this loops until count bytes
                // are in; a zero return means the file ended early.
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    throw new InvalidDataException("The encrypted backup file is truncated.");
                }
                read += n;
            }
            return buffer;
        }

        /// <summary>
        /// Copies source to dest, reporting the position of progressStream (the file read) out of
        /// total after each block.
        /// </summary>
        private static void Copy(Stream source, Stream dest, long total, CryptoProgressCallBack callback, Stream progressStream = null)
        {
            progressStream = progressStream ?? source;
            // Positions are scaled down so that a large file still fits the int progress range.
            int shift = 0;
            while ((total >> shift) > int.MaxValue)
            {
                shift++;
            }
            int max = (int)(total >> shift);
            byte[] buffer = new byte[BufferSize];
            int n;
            if (callback != null)
            {
                // Reports zero progress before the first block; the first argument is always 0.
                callback(0, max, 0);
            }
            while ((n = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                dest.Write(buffer, 0, n);
                if (callback != null)
                {
                    // Position is capped at total, so the reported value never passes max.
                    callback(0, max, (int)(Math.Min(progressStream.Position, total) >> shift));
                }
            }
        }
    }
}
