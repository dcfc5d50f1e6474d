using System;
using System.IO;
using System.Security.Cryptography;
using GarveRel.Shared.ConfigManage;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// Encrypts the login service's request body with the server's RSA public key: the body is cut
    /// into blocks of at most (key size / 8 - 11) bytes, each encrypted with PKCS#1 v1.5 padding and
    /// the encrypted blocks joined. The key (appSetting LoginRSAPublicKey, an RSAKeyValue XML) and
    /// its version (appSetting LoginRSAKeyVersion), which goes into the request header, come from
    /// the program's configuration.
    /// </summary>
    public sealed class RSAEncryption
    {
        public const string PublicKeySetting = "LoginRSAPublicKey";
        public const string KeyVersionSetting = "LoginRSAKeyVersion";

        private static readonly RSAEncryption instance = new RSAEncryption();

        private RSAEncryption()
        {
        }

        public static RSAEncryption Instance
        {
            get { return instance; }
        }

        public int EncryptVersion
        {
            get
            {
                string version = ConfigService.GetConfigService<IFileConfig>().GetAppSetting(KeyVersionSetting);
                return string.IsNullOrEmpty(version) ? 0 : int.Parse(version);
            }
        }

        public byte[] RSAEncrypt(byte[] data)
        {
            string key = ConfigService.GetConfigService<IFileConfig>().GetAppSetting(PublicKeySetting);
            if (string.IsNullOrEmpty(key))
            {
                throw new ConfigException(PublicKeySetting + " is not set", null);
            }
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            using (MemoryStream output = new MemoryStream())
            {
                rsa.FromXmlString(key);
                int blockSize = rsa.KeySize / 8 - 11;
                for (int offset = 0; offset < data.Length; offset += blockSize)
                {
                    byte[] block = new byte[Math.Min(blockSize, data.Length - offset)];
                    Array.Copy(data, offset, block, 0, block.Length);
                    byte[] encrypted = rsa.Encrypt(block, false);
                    output.Write(encrypted, 0, encrypted.Length);
                }
                return output.ToArray();
            }
        }
    }
}
