namespace GarveRel.Shared
{
    using System;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// A SEMPersistentCacheBase whose persistent store is a folder on disk: each entry is one
    /// file, named by the MD5 of its key, holding the BinaryFormatter image of the entry.
    /// The constructor creates the folder and throws when it cannot.
    /// </summary>
    public abstract class SEMFilePersistentCache<TValue> : SEMPersistentCacheBase<string, TValue>
    {
        private const string CacheFileExtension = ".cache";
        private readonly string cacheFileFolderPath;

        protected SEMFilePersistentCache(string cacheFileFolderPath)
        {
            if (string.IsNullOrEmpty(cacheFileFolderPath))
            {
                throw new ArgumentNullException("cacheFileFolderPath");
            }
            this.cacheFileFolderPath = cacheFileFolderPath;
            Directory.CreateDirectory(cacheFileFolderPath);
        }

        protected override bool PersistentDataExists(string key)
        {
            return File.Exists(GetCacheFilePath(key));
        }

        /// <summary>
        /// The stored entry of the key; null when none is stored.
        /// </summary>
        protected override CacheData<TValue> GetPersistentData(string key)
        {
            if (!PersistentDataExists(key))
            {
                return null;
            }
            using (FileStream stream = File.OpenRead(GetCacheFilePath(key)))
            {
                return (CacheData<TValue>)new BinaryFormatter().Deserialize(stream);
            }
        }

        protected override void SetPersistentData(string key, CacheData<TValue> value)
        {
            using (FileStream stream = File.Create(GetCacheFilePath(key)))
            {
                new BinaryFormatter().Serialize(stream, value);
            }
        }

        protected override void RemovePersistentData(string key)
        {
            string path = GetCacheFilePath(key);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        protected override void ClearPersistentData()
        {
            foreach (string path in Directory.GetFiles(cacheFileFolderPath, "*" + CacheFileExtension))
            {
                File.Delete(path);
            }
        }

        private string GetCacheFilePath(string key)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
                StringBuilder name = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    name.Append(b.ToString("x2"));
                }
                return Path.Combine(cacheFileFolderPath, name.Append(CacheFileExtension).ToString());
            }
        }
    }
}
