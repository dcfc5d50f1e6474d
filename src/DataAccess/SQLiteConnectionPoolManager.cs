using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Microsoft.Data.Sqlite;

using GarveRel.DataAccess.Core;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// Hands out open connections to the local SQLite stores. Connections come from the
    /// provider's pool, one pool per connection string; the schema registered for a connection
    /// string is created in the database the first time it is opened.
    /// </summary>
    public static class SQLiteConnectionPoolManager
    {
        private static readonly object syncRoot = new object();
        private static readonly Dictionary<string, string> schemas = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private static readonly HashSet<string> prepared = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Makes GetConnection create the tables of the embedded schema schemaName (see
        /// SQLiteSchema) in the database the first time it is opened.
        /// </summary>
        public static void RegisterSchema(string connectionString, string schemaName)
        {
            lock (syncRoot)
            {
                schemas[connectionString] = schemaName;
                prepared.Remove(connectionString);
            }
        }

        /// <summary>
        /// An open connection; the caller disposes it, which returns it to the pool.
        /// </summary>
        public static SqliteConnection GetConnection(string connectionString)
        {
            var connection = new SqliteConnection(connectionString);
            connection.Open();
            try
            {
                lock (syncRoot)
                {
                    string schemaName;
                    if (!prepared.Contains(connectionString) && schemas.TryGetValue(connectionString, out schemaName))
                    {
                        SQLiteSchema.EnsureSchema(connection, schemaName);
                        prepared.Add(connectionString);
                    }
                }
            }
            catch
            {
                connection.Dispose();
                throw;
            }
            return connection;
        }

        /// <summary>
        /// Closes the pooled connections of the connection string, so that the database file is
        /// no longer held open (it can then be moved or deleted).
        /// </summary>
        public static void CloseConnection(string connectionString)
        {
            using (var connection = new SqliteConnection(connectionString))
            {
                SqliteConnection.ClearPool(connection);
            }
            lock (syncRoot)
            {
                prepared.Remove(connectionString);
            }
        }

        /// <summary>
        /// Readies a database restored from a backup for use on this machine. The stores written
        /// by this program are not encrypted, so a backup of one holds a plain database: it is
        /// checked to be one and whole. key and physicalKey are the password and machine key
        /// that a backup of an encrypted store carries; this engine has no cipher, so such a
        /// file is refused.
        /// </summary>
        public static void DecrptDB(string connectionString, string key, string physicalKey)
        {
            var builder = new SqliteConnectionStringBuilder(connectionString);
            if (!IsPlainDatabase(builder.DataSource))
            {
                throw new InvalidDataException("The database " + builder.DataSource +
                    " is encrypted; the local store reads plain SQLite databases only.");
            }

            CloseConnection(connectionString);
            using (SqliteConnection connection = GetConnection(connectionString))
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "PRAGMA integrity_check";
                string result = Convert.ToString(command.ExecuteScalar());
                if (!string.Equals(result, "ok", StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidDataException("The database " + builder.DataSource + " is damaged: " + result);
                }
            }
            CloseConnection(connectionString);
        }

        private static bool IsPlainDatabase(string fileName)
        {
            // Every unencrypted SQLite database file starts with this 16-byte header.
            byte[] header = Encoding.ASCII.GetBytes("SQLite format 3\0");
            var buffer = new byte[header.Length];
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                if (stream.Length == 0)
                {
                    return true;
                }
                if (stream.Read(buffer, 0, buffer.Length) != buffer.Length)
                {
                    return false;
                }
            }
            for (int i = 0; i < header.Length; i++)
            {
                if (buffer[i] != header[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
