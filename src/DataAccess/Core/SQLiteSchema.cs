using System;
using System.IO;
using System.Reflection;

using Microsoft.Data.Sqlite;

namespace GarveRel.DataAccess.Core
{
    /// <summary>
    /// The tables of the local stores. Each schema is a script embedded in the assembly as
    /// GarveRel.DataAccess.Schema.&lt;name&gt;.sql, written with CREATE ... IF NOT EXISTS so
    /// that it can run on every first open.
    /// </summary>
    public static class SQLiteSchema
    {
        public const string Account = "Account";

        /// <summary>
        /// The common store (Schema/Common.sql).
        /// </summary>
        public const string Common = "Common";

        /// <summary>
        /// A user's keyword tool store (Schema/KT.sql).
        /// </summary>
        public const string KT = "KT";

        private const string ResourcePrefix = "GarveRel.DataAccess.Schema.";

        /// <summary>
        /// The script of the named schema.
        /// </summary>
        public static string GetScript(string schemaName)
        {
            Assembly assembly = typeof(SQLiteSchema).Assembly;
            using (Stream stream = assembly.GetManifestResourceStream(ResourcePrefix + schemaName + ".sql"))
            {
                if (stream == null)
                {
                    throw new ArgumentException("No schema named " + schemaName + ".", "schemaName");
                }
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Creates in the open database the tables and indexes of the schema that it lacks.
        /// </summary>
        public static void EnsureSchema(SqliteConnection connection, string schemaName)
        {
            string script = GetScript(schemaName);
            using (SqliteTransaction transaction = connection.BeginTransaction())
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.Transaction = transaction;
                command.CommandText = script;
                command.ExecuteNonQuery();
                transaction.Commit();
            }
        }

        /// <summary>
        /// Creates the database file with the tables of the schema when it does not exist yet
        /// (the folder included).
        /// </summary>
        public static void EnsureDatabase(string fullName, string schemaName)
        {
            string directory = Path.GetDirectoryName(fullName);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            var builder = new SqliteConnectionStringBuilder { DataSource = fullName, Pooling = false };
            using (var connection = new SqliteConnection(builder.ToString()))
            {
                connection.Open();
                EnsureSchema(connection, schemaName);
            }
        }
    }
}
