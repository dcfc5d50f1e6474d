using System.Collections.Generic;

using GarveRel.DataAccess.Core;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// The database files of the local store, by user and kind: a user's account store, the
    /// common store (no user), a user's keyword tool store. The tables of an account or keyword tool store are
    /// created when it is first opened.
    /// </summary>
    public static class ConnectionManager
    {
        private static readonly Dictionary<string, string> dbFullNames = new Dictionary<string, string>();

        public static void AddDBFullName(SEMUserBase user, DatabaseType type, string dbFullName)
        {
            lock (dbFullNames)
            {
                dbFullNames[GetKey(user, type)] = dbFullName;
            }
            if (type == DatabaseType.Account)
            {
                SQLiteConnectionPoolManager.RegisterSchema(GetConnectionString(dbFullName), SQLiteSchema.Account);
            }
            else if (type == DatabaseType.KT)
            {
                SQLiteConnectionPoolManager.RegisterSchema(GetConnectionString(dbFullName), SQLiteSchema.KT);
            }
        }

        /// <summary>
        /// The file registered for the user and kind, or null when none is.
        /// </summary>
        public static string GetDBFullName(SEMUserBase user, DatabaseType type)
        {
            lock (dbFullNames)
            {
                string dbFullName;
                return dbFullNames.TryGetValue(GetKey(user, type), out dbFullName) ? dbFullName : null;
            }
        }

        public static void RemoveDBFullName(SEMUserBase user, DatabaseType type)
        {
            lock (dbFullNames)
            {
                dbFullNames.Remove(GetKey(user, type));
            }
        }

        /// <summary>
        /// The connection string of a database file, the key under which its connections are
        /// pooled (see SQLiteConnectionPoolManager).
        /// </summary>
        public static string GetConnectionString(string dbFullName)
        {
            return "Data Source=" + dbFullName;
        }

        private static string GetKey(SEMUserBase user, DatabaseType type)
        {
            // A user has one id on both platforms (from its name): the platform tells its stores apart.
            return (user == null ? string.Empty : (int)user.SearchEngineID + ":" + user.ID) + "|" + type;
        }
    }
}
