/*
 * Manages per-user KT databases and lazily creates shared category and keyword service objects.
 * CheckKTDB copies a template database into a per-user file when none exists, then registers that
 * path with ConnectionManager under DatabaseType.KT. GetKTDBFullName reads that registration back,
 * so it relies on CheckKTDB having already run for the user. DeleteUser undoes the setup: it
 * closes the pooled connection, unregisters the path and deletes the file.
 */
using System;
using System.IO;

using GarveRel.SEMObjectManagement.KT.Service;
using GarveRel.LocationManagement;
using GarveRel.Shared;
using GarveRel.DataAccess;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.KT
{
    public class KTDataService
    {
         private static CategoryService categoryService;
        private static KeywordService keywordService;

        public static CategoryService CategoryServiceInstance 
        {
            get
            {
                // The outer null check skips the lock once the instance exists. The inner check,
                // made while holding the lock on the type object, stops a caller that waited on
                // the lock from replacing an instance another caller has just created.
                if (null == categoryService)
                {
                    lock (typeof(CategoryService))
                    {
                        if (null == categoryService)
                        {
                            categoryService = new CategoryService();
                        }
                    }
                }
                return categoryService;
            }
        }

        public static KeywordService KeywordServiceInstance
        {
            get
            {
                // Same create-once pattern as CategoryServiceInstance, locking on the
                // KeywordService type instead.
                if (null == keywordService)
                {
                    lock (typeof(KeywordService))
                    {
                        if (null == keywordService)
                        {
                            keywordService = new KeywordService();
                        }
                    }
                }
                return keywordService;
            }
        }

        /// <summary>
        /// 程序启动之后，检查KTDB文件夹所在的目录是否存在该文件夹，文件是否存在，如果不存在，则复制初始数据库过去
        /// </summary>
        public static void CheckKTDB(SEMUserBase user)
        {
            LocationUtils.EnsureDirectory(LocationInstance.PathUsedKTDB);
            string userKTDBFullName = LocationUtils.GetKTDBFullName(user.ID.ToString());
            // The file name is derived from the user ID. The recheck inside the lock keeps two
            // concurrent callers from both copying, since File.Copy without overwrite throws when
            // the target already exists.
            if (!File.Exists(userKTDBFullName))
            {
                lock (typeof(KTDataService))
                {
                    if (!File.Exists(userKTDBFullName))
                    {
                        File.Copy(LocationInstance.FullNameKTDB, userKTDBFullName);
                    }
                }
            }
            ConnectionManager.AddDBFullName(user, DatabaseType.KT, userKTDBFullName);
        }
             

        public static string GetKTDBFullName(SEMUserBase user)
        {
            return ConnectionManager.GetDBFullName(user, DatabaseType.KT);
        }

        public static void DeleteUser(SEMUserBase user)
        {
            string userKTDBFullName = GetKTDBFullName(user);
            // The pooled connection is keyed by this connection string and is closed before the
            // file is deleted; a delete failure is passed to ExceptionHandler rather than thrown
            // to the caller.
            SQLiteConnectionPoolManager.CloseConnection("Data Source=" + userKTDBFullName);
            ConnectionManager.RemoveDBFullName(user, DatabaseType.KT);
            try
            {
                File.Delete(userKTDBFullName);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleError(e);
            }
        }

    }
}
