/*
 * Reads an account's campaigns, ad groups and keywords from that account's own store file. It also
 * reads and writes News rows in the common store through SQLiteHelper. The account readers find
 * the store by account id through GetAccountStore. They catch every failure and report it as a
 * status code with the message instead of throwing. The News members map rows to PhoenixNews by
 * matching column names to property names: a read maps whatever columns the query returns, and
 * each write asks the table for its columns on that call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;

using GarveRel.DataAccess.Core;
using GarveRel.LocationManagement;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// The Phoenix campaigns, ad groups and keywords of an account's store read by account id,
    /// and the news kept in the common store.
    /// </summary>
    public partial class Common
    {
        /// <summary>
        /// Status codes of the account readers: Succeeded when the store was read, Failed when any
        /// exception was caught on the way.
        /// </summary>
        private const int Succeeded = 0;
        private const int Failed = 1;

        #region Objects of an account's store, by account id

        /// <summary>
        /// The campaigns of the account and their ad groups, as stored. 0 when read, 1 (with the
        /// error) when the store could not be read.
        /// </summary>
        public int GetAllPhoenixCampGroup(long accountId, out List<PhoenixCampaign> camps, out List<PhoenixAdGroup> groups, out string errorMessage)
        {
            // The out values are set before anything can throw, so callers never get null, even
            // when Failed is returned.
            camps = new List<PhoenixCampaign>();
            groups = new List<PhoenixAdGroup>();
            errorMessage = string.Empty;
            try
            {
                SEMObjectStore store = GetAccountStore(accountId);
                // camps is replaced only when the whole campaign load succeeds; a failure here
                // leaves it as the empty list.
                camps = store.LoadByParent(SEMObjectDetailType.PhoenixCampaign, accountId).Cast<PhoenixCampaign>().ToList();
                foreach (PhoenixCampaign camp in camps)
                {
                    // One load per campaign with the campaign's ID as parent; if one throws,
                    // groups keeps the ad groups of the campaigns read before it and the method
                    // returns Failed.
                    groups.AddRange(store.LoadByParent(SEMObjectDetailType.PhoenixAdGroup, camp.ID).Cast<PhoenixAdGroup>());
                }
                return Succeeded;
            }
            catch (Exception e)
            {
                // Only the exception's message reaches the caller; its type and stack are dropped.
                errorMessage = e.Message;
                return Failed;
            }
        }

        /// <summary>
        /// Wraps the single id in a one-element array so both overloads share the same reading and
        /// error handling.
        /// </summary>
        public int GetAllPhoenixKeywords(long accountId, long groupId, out List<PhoenixOrderItem> keywords, out string errorMessage)
        {
            return GetAllPhoenixKeywords(accountId, new[] { groupId }, out keywords, out errorMessage);
        }

        /// <summary>
        /// The keywords of the ad groups, as stored. 0 when read, 1 (with the error) when the
        /// store could not be read.
        /// </summary>
        public int GetAllPhoenixKeywords(long accountId, long[] groupIds, out List<PhoenixOrderItem> keywords, out string errorMessage)
        {
            // Outputs are never null here either; an empty groupIds still opens the store and
            // returns Succeeded with no keywords, and a null one throws inside the try and returns
            // Failed.
            keywords = new List<PhoenixOrderItem>();
            errorMessage = string.Empty;
            try
            {
                SEMObjectStore store = GetAccountStore(accountId);
                foreach (long groupId in groupIds)
                {
                    // Keywords are appended in groupIds order; a duplicate id loads and appends
                    // its keywords twice.
                    keywords.AddRange(store.LoadByParent(SEMObjectDetailType.PhoenixKeyword, groupId).Cast<PhoenixOrderItem>());
                }
                return Succeeded;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return Failed;
            }
        }

        private static SEMObjectStore GetAccountStore(long accountId)
        {
            string dbFullName = Path.Combine(LocationInstance.PathUsedDB, LocationUtils.GetDBFileName(accountId.ToString()));
            // The missing file is raised as an exception here so that both account readers report
            // it as Failed with this message.
            if (!File.Exists(dbFullName))
            {
                throw new FileNotFoundException("The account " + accountId + " has no local store.", dbFullName);
            }
            return new SEMObjectStore(dbFullName);
        }

        #endregion

        #region News (common store)

        /// <summary>
        /// The news whose rows match the condition (a WHERE clause over the News table).
        /// </summary>
        public SEMObjectCommandResult<PhoenixNews> GetNews(string whereClause)
        {
            return GetNews(whereClause, null);
        }

        /// <summary>
        /// The news whose rows match the condition, in the order of sortExpression (an ORDER BY
        /// clause) when one is given.
        /// </summary>
        public SEMObjectCommandResult<PhoenixNews> GetNews(string whereClause, string sortExpression)
        {
            // Both clauses are pasted into the SQL as text, not bound as parameters; null or empty
            // leaves a clause out. Example: ("ID > 5", "ID DESC") gives SELECT * FROM News WHERE
            // ID > 5 ORDER BY ID DESC.
            string sql = "SELECT * FROM News" +
                (string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause) +
                (string.IsNullOrEmpty(sortExpression) ? string.Empty : " ORDER BY " + sortExpression);
            var news = new List<PhoenixNews>();
            // No parameters are bound; disposing the reader also closes its connection, because
            // SQLiteHelper.ExecuteReader opens it with CloseConnection.
            using (IDataReader reader = SQLiteHelper.ExecuteReader(GetCommonConnectionString(), sql, new Dictionary<string, object>()))
            {
                while (reader.Read())
                {
                    var item = new PhoenixNews();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // GetProperty is case-sensitive, so a column fills only a property of
                        // exactly its name; other columns are skipped.
                        PropertyInfo property = typeof(PhoenixNews).GetProperty(reader.GetName(i));
                        // NULL cells and read-only properties are skipped, leaving the value a new
                        // PhoenixNews starts with.
                        if (property != null && property.CanWrite && !reader.IsDBNull(i))
                        {
                            // A Nullable property is filled through its underlying type: an int?
                            // property is given an Int32.
                            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                            object value = reader.GetValue(i);
                            // The typed reader gives INT columns as Int32 and INTEGER columns as
                            // Int64; an enum property takes either number through Enum.ToObject,
                            // and other types go through Convert.ChangeType, which throws when the
                            // value can't be converted.
                            property.SetValue(item, type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type), null);
                        }
                    }
                    news.Add(item);
                }
            }
            // The result carries the number of rows read with them; no matching rows gives 0 and
            // an empty list.
            return new SEMObjectCommandResult<PhoenixNews>(news.Count, news);
        }

        public void AddNews(PhoenixNews news)
        {
            // Example: table columns ID and Title give INSERT OR REPLACE INTO News (ID, Title)
            // VALUES (@ID, @Title).
            List<string> columns = GetNewsColumns();
            // OR REPLACE makes a news whose key is already stored overwrite that row instead of
            // failing.
            SQLiteHelper.ExecuteNonQuery(GetCommonConnectionString(),
                "INSERT OR REPLACE INTO News (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", columns.Select(c => "@" + c)) + ")",
                GetNewsValues(news, columns));
        }

        public void UpdateNews(PhoenixNews news)
        {
            List<string> columns = GetNewsColumns();
            // Every mapped column but ID is set and ID selects the row; @ID is among the values
            // when the table has an ID column. A news whose ID has no row changes nothing and
            // raises no error.
            SQLiteHelper.ExecuteNonQuery(GetCommonConnectionString(),
                "UPDATE News SET " + string.Join(", ", columns.Where(c => c != "ID").Select(c => c + " = @" + c)) + " WHERE ID = @ID",
                GetNewsValues(news, columns));
        }

        public void DeleteNews(PhoenixNews news)
        {
            // Only the ID is used; the other properties of news are ignored.
            SQLiteHelper.ExecuteNonQuery(GetCommonConnectionString(), "DELETE FROM News WHERE ID = @ID",
                new Dictionary<string, object> { { "@ID", news.ID } });
        }

        /// <summary>
        /// The columns of the News table that PhoenixNews has a property for.
        /// </summary>
        private static List<string> GetNewsColumns()
        {
            var columns = new List<string>();
            using (IDataReader reader = SQLiteHelper.ExecuteReader(GetCommonConnectionString(), "PRAGMA table_info(News)", new Dictionary<string, object>()))
            {
                while (reader.Read())
                {
                    string column = Convert.ToString(reader["name"]);
                    // Keeping only columns with a property makes the GetProperty call in
                    // GetNewsValues non-null for every column passed to it.
                    if (typeof(PhoenixNews).GetProperty(column) != null)
                    {
                        columns.Add(column);
                    }
                }
            }
            return columns;
        }

        private static IDictionary<string, object> GetNewsValues(PhoenixNews news, List<string> columns)
        {
            var values = new Dictionary<string, object>();
            foreach (string column in columns)
            {
                // Keys carry the @ prefix to match the placeholders; a null property value is sent
                // as DBNull so the column is written as NULL.
                values["@" + column] = typeof(PhoenixNews).GetProperty(column).GetValue(news, null) ?? DBNull.Value;
            }
            return values;
        }

        #endregion
    }
}
