/*
 * Builds and lists database file paths inside the folders LocationInstance defines, creating those
 * folders on demand. Account IDs become prefixed file names, and clashes with existing files are
 * avoided by appending a counter.
 */
using System.IO;
using System.Deployment.Application;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;


namespace GarveRel.LocationManagement
{
    public static class LocationUtils
    {
        static readonly object syncLock = new object();

        private const string NameConnector = "_";

        private const string DefaultSearchEngineName = "Unknown";

        private const string DBFilePrefix = "FC_";

        private const string BeidouDBFilePrefix = "BD_";

        private const string KTDBFilePrefix = "KT_";

        public static void EnsureDirectory(string path)
        {
            // The lock serializes the exists-check and the create across threads in this process,
            // so callers asking for the same folder do not interleave between the two steps.
            lock (syncLock)
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
        }
        public static string[] GetUsedDBFullNames()
        {
            return GetFiles(LocationInstance.PathUsedDB, LocationInstance.FileTypeDB);
        }

        public static string[] GetUsedBeidouDBFullNames()
        {
            return GetFiles(LocationInstance.PathBeidouDB, LocationInstance.FileTypeDB);
        }

        public static string[] GetFiles(string path, string fileType)
        {
            // Creating the folder first means a fresh install yields an empty array instead of
            // Directory.GetFiles throwing DirectoryNotFoundException.
            EnsureDirectory(path);
            return Directory.GetFiles(path, fileType);
        }

        public static string GetUniqueUsedDBFullName(string dbName)
        {
            return GetUniqueFullName(LocationInstance.PathUsedDB, dbName);
        }

        public static string GetUniqueUsedBeidouDBFullName(string dbName)
        {
            return GetUniqueFullName(LocationInstance.PathBeidouDB, dbName);
        }

        /// <summary>
        /// Returns a path that does not exist yet, without creating the file. For example, if
        /// FC_7.s3db exists it tries FC_7_1.s3db, then FC_7_2.s3db, and so on, keeping the original
        /// extension.
        /// </summary>
        public static string GetUniqueFullName(string location, string name)
        {
            string extention = Path.GetExtension(name);
            string pureName = Path.GetFileNameWithoutExtension(name);
            string nextName = Path.Combine(location, name);
            int idx = 1;
            while (File.Exists(nextName))
            {
                nextName = Path.Combine(location, pureName + NameConnector + idx++ + extention);
            }
            return nextName;
        }

        /// <summary>
        /// 通过账户ID获取下载用的数据库文件名
        /// </summary>
        public static string GetDBFileName(string accountID)
        {
            // For account 123 this yields FC_123.s3db, a bare file name with no folder.
            return DBFilePrefix + accountID + LocationInstance.ExtensionDB;
        }

        /// <summary>
        /// 通过账户ID获取下载用的BD数据库文件名
        /// </summary>
        public static string GetBeidouDBFileName(string accountID)
        {
            return BeidouDBFilePrefix + accountID + LocationInstance.ExtensionDB;
        }

        public static string GetGenaralUserFolder(string folderName)
        {
            string fileName;
            // A null or empty folder name falls back to the per-user root itself; either way the
            // folder is created before it is returned.
            if (!string.IsNullOrEmpty(folderName))
            {
                fileName = Path.Combine(LocationInstance.PathCustomerSetting, folderName);
            }
            else
            {
                fileName = LocationInstance.PathCustomerSetting;
            }
            EnsureDirectory(fileName);
            return fileName;
        }

        /// <summary>
        /// 通过用户Id获取下载用的ktDB文件名
        /// </summary>
        public static string GetKTDBFullName(string userID)
        {
            // The file name is combined under the per-user KT folder, which this method does not
            // create.
            string fileName = KTDBFilePrefix + userID + LocationInstance.ExtensionDB;
            return Path.Combine(LocationInstance.PathUsedKTDB, fileName);
        }
    }
}
