/*
 * Wraps Microsoft.Data.Sqlite for one-off statements. Each call takes a connection for the
 * connection string from SQLiteConnectionPoolManager, builds a command through CreateCommand and
 * disposes the connection when done. ExecuteReader is the exception: its connection lives until
 * the returned reader is disposed. CreateCommand binds every dictionary entry as a named parameter
 * after ToDbValue has turned null into DBNull and enums into numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Microsoft.Data.Sqlite;

namespace GarveRel.DataAccess.Core
{
    /// <summary>
    /// Runs statements on a local store. Values go in as parameters (@name); readers come back
    /// typed by the declared column types (SQLiteTypedDataReader) and close their connection
    /// when disposed.
    /// </summary>
    public static class SQLiteHelper
    {
        public static IDataReader ExecuteReader(string connectionString, string sql, IDictionary<string, object> parameters)
        {
            SqliteConnection connection = SQLiteConnectionPoolManager.GetConnection(connectionString);
            try
            {
                SqliteCommand command = CreateCommand(connection, null, sql, parameters);
                // CloseConnection hands the connection to the reader, so the caller must dispose
                // the reader; the typed wrapper passes Dispose through.
                return new SQLiteTypedDataReader(command.ExecuteReader(CommandBehavior.CloseConnection));
            }
            catch
            {
                // If building or running the command throws, no reader owns the connection yet, so
                // it is disposed here and the exception rethrown unchanged.
                connection.Dispose();
                throw;
            }
        }

        public static int ExecuteNonQuery(string connectionString, string sql, IDictionary<string, object> parameters)
        {
            using (SqliteConnection connection = SQLiteConnectionPoolManager.GetConnection(connectionString))
            using (SqliteCommand command = CreateCommand(connection, null, sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(string connectionString, string sql, IDictionary<string, object> parameters)
        {
            using (SqliteConnection connection = SQLiteConnectionPoolManager.GetConnection(connectionString))
            using (SqliteCommand command = CreateCommand(connection, null, sql, parameters))
            {
                object value = command.ExecuteScalar();
                // ExecuteScalar gives null when the statement returns no row; that comes back as
                // DBNull.Value, so callers test for DBNull only.
                return value ?? DBNull.Value;
            }
        }

        /// <summary>
        /// Runs the statement once for each parameter set, all in one transaction: either all
        /// rows are written or none.
        /// </summary>
        public static int ExecuteBatch(string connectionString, string sql, IEnumerable<IDictionary<string, object>> parameterSets)
        {
            int affected = 0;
            using (SqliteConnection connection = SQLiteConnectionPoolManager.GetConnection(connectionString))
            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                // An empty parameterSets commits an empty transaction and returns 0.
                foreach (IDictionary<string, object> parameters in parameterSets)
                {
                    using (SqliteCommand command = CreateCommand(connection, transaction, sql, parameters))
                    {
                        affected += command.ExecuteNonQuery();
                    }
                }
                // Commit runs only after every set succeeded; if any statement throws, the
                // transaction is disposed uncommitted and rolled back, and no count is returned.
                transaction.Commit();
            }
            return affected;
        }

        private static SqliteCommand CreateCommand(SqliteConnection connection, SqliteTransaction transaction,
            string sql, IDictionary<string, object> parameters)
        {
            SqliteCommand command = connection.CreateCommand();
            // A null transaction leaves the command outside any transaction, as the
            // single-statement helpers use it.
            command.Transaction = transaction;
            command.CommandText = sql;
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> parameter in parameters)
                {
                    // A key without one of SQLite's prefixes @, : or $ gets @, so "ID" and "@ID"
                    // both bind the placeholder @ID.
                    string name = parameter.Key.StartsWith("@") || parameter.Key.StartsWith(":") || parameter.Key.StartsWith("$")
                        ? parameter.Key : "@" + parameter.Key;
                    command.Parameters.AddWithValue(name, ToDbValue(parameter.Value));
                }
            }
            return command;
        }

        private static object ToDbValue(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            // Enums are stored as their numbers, so that the INT columns read back as Int32.
            if (value is Enum)
            {
                // Convert.ToInt64 takes the enum's underlying number, so an enum of any base type
                // is bound as Int64.
                return Convert.ToInt64(value);
            }
            return value;
        }
    }
}
