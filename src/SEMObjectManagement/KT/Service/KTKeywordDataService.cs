/*
 * Reads and writes the keyword rows of one keyword tool store through its SQLite connection
 * string, plus a per-user log of keyword attribute refreshes. Updates, deletes and the log go
 * through SQLiteHelper, while inserts run in one explicit transaction on a pooled connection so
 * that each new row's ID can be read back. ToParameters turns a keyword into column values and
 * Read reverses it: a MinValue time is stored as NULL and read back as MinValue. The load methods
 * attach the keywords they read to in-memory second-level categories and set LoadStatus, so each
 * category is read from the store once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Microsoft.Data.Sqlite;

using GarveRel.DataAccess;
using GarveRel.DataAccess.Core;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.KT.Service
{
    /// <summary>
    /// The keywords of a keyword tool store (table KTKeyword, Schema/KT.sql) and its record of
    /// keyword attribute refreshes (table KTKeywordAttrUpdate).
    /// </summary>
    public class KTKeywordDataService
    {
        /// <summary>
        /// Read looks up each of these six columns by name, so every query built on this must keep
        /// all of them.
        /// </summary>
        private const string SelectKeyword = "SELECT ID, ParentID, Keyword, PV, PVLastUpdateTime, POS FROM KTKeyword";

        private readonly string connectionString;

        public KTKeywordDataService(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Wraps the keyword in a one-element array so a single update goes through the same
        /// batched path.
        /// </summary>
        public void UpdateKeyword(KTLocalKeyword keyword)
        {
            UpdateKeyword(new KTLocalKeyword[] { keyword });
        }

        /// <summary>
        /// Writes the keywords' text, parent and attributes back to their rows, all in one
        /// transaction.
        /// </summary>
        public void UpdateKeyword(IEnumerable<KTLocalKeyword> keywords)
        {
            // ToParameters(kw, true) adds the ID that the WHERE clause matches on, and the
            // parameter list is built in full before the batch runs.
            SQLiteHelper.ExecuteBatch(connectionString,
                "UPDATE KTKeyword SET ParentID = @ParentID, Keyword = @Keyword, PV = @PV, PVLastUpdateTime = @PVLastUpdateTime, POS = @POS WHERE ID = @ID",
                keywords.Select(kw => ToParameters(kw, true)).ToList());
        }

        /// <summary>
        /// Stores the keywords under parent; each keyword gets the ID of its new row and the
        /// parent's ID.
        /// </summary>
        public void CreateKeywords(SEMCategoryBase parent, IEnumerable<KTLocalKeyword> keywords)
        {
            // ParentID is set on each object first because Insert reads it back through
            // ToParameters.
            foreach (KTLocalKeyword keyword in keywords)
            {
                keyword.ParentID = parent.ID;
            }
            Insert(keywords.ToList());
        }

        /// <summary>
        /// Stores the keywords under the parents their ParentID names; each gets the ID of its new
        /// row.
        /// </summary>
        public void BulkInsertKeywords(List<KTLocalKeyword> keywords)
        {
            Insert(keywords);
        }

        public void DeleteKeywords(IEnumerable<KTLocalKeyword> keywords)
        {
            // Each parameter set holds only the ID, so rows are matched by ID alone and the other
            // fields of the objects are ignored.
            SQLiteHelper.ExecuteBatch(connectionString, "DELETE FROM KTKeyword WHERE ID = @ID",
                keywords.Select(kw => (IDictionary<string, object>)new Dictionary<string, object> { { "ID", kw.ID } }).ToList());
        }

        public SEMKTObjectCollection<KTLocalKeyword> GetAllKeywords()
        {
            SEMKTObjectCollection<KTLocalKeyword> result = new SEMKTObjectCollection<KTLocalKeyword>();
            result.AddRange(Read(SelectKeyword + " ORDER BY ID", null));
            return result;
        }

        public long GetKeywordsTotalCount()
        {
            // COUNT comes back boxed as an object, so Convert.ToInt64 turns it into the long
            // returned.
            return Convert.ToInt64(SQLiteHelper.ExecuteScalar(connectionString, "SELECT COUNT(*) FROM KTKeyword", null));
        }

        /// <summary>
        /// The stored keywords under category (all of them for the root, those of its second-level
        /// categories for a first-level one) whose text contains queryStr, case-sensitively.
        /// </summary>
        public SEMKTObjectCollection<SEMLocalKeywordBase> QueryKeywords(string queryStr, SEMCategoryBase category)
        {
            // A null query is bound as the empty string rather than NULL, since instr with a NULL
            // argument yields NULL and the > 0 test would then drop every row.
            var parameters = new Dictionary<string, object> { { "Query", queryStr ?? string.Empty } };
            // instr is a case-sensitive substring search, so "Shoe" matches "RedShoes" but not
            // "redshoes".
            string sql = SelectKeyword + " WHERE instr(Keyword, @Query) > 0";
            // Any other category, the root included, adds no ParentID filter, so the whole store
            // is searched.
            if (category is KTSecondCategory)
            {
                sql += " AND ParentID = @CategoryID";
                parameters.Add("CategoryID", category.ID);
            }
            else if (category is KTCategory)
            {
                // Matches keywords whose parent is any child of this category in KTCategory, not
                // keywords parented to the category itself.
                sql += " AND ParentID IN (SELECT ID FROM KTCategory WHERE ParentID = @CategoryID)";
                parameters.Add("CategoryID", category.ID);
            }
            SEMKTObjectCollection<SEMLocalKeywordBase> result = new SEMKTObjectCollection<SEMLocalKeywordBase>();
            result.AddRange(Read(sql + " ORDER BY ID", parameters).Cast<SEMLocalKeywordBase>());
            return result;
        }

        /// <summary>
        /// Loads the keywords of every second-level category of the categories that is not loaded
        /// yet, then marks the categories loaded. Returns the number of keywords loaded.
        /// </summary>
        public int LoadKeywordsForCategory(IEnumerable<KTCategory> categories)
        {
            int count = 0;
            foreach (KTCategory category in categories)
            {
                // OfType skips children that are not second-level categories.
                foreach (KTSecondCategory secondCategory in category.Children.OfType<KTSecondCategory>().ToList())
                {
                    count += LoadKeywordsForSecondCategory(secondCategory);
                }
                // Set even when some second-level categories were already loaded. Example: with
                // children of 3 and 5 keywords where the first is already loaded, the call returns
                // 5.
                category.LoadStatus = LoadStatus.Completed;
            }
            return count;
        }

        /// <summary>
        /// Attaches the stored keywords of the second-level category to it and marks it loaded; a
        /// category already loaded is left as it is (0 is returned).
        /// </summary>
        public int LoadKeywordsForSecondCategory(KTSecondCategory secondCategory)
        {
            // This guard keeps keywords from being attached twice when a category is loaded again.
            if (secondCategory.HasLoaded())
            {
                return 0;
            }
            List<KTLocalKeyword> keywords = Read(SelectKeyword + " WHERE ParentID = @ParentID ORDER BY ID",
                new Dictionary<string, object> { { "ParentID", secondCategory.ID } });
            foreach (KTLocalKeyword keyword in keywords)
            {
                // Each keyword gets its in-memory parent before it joins Children, which holds
                // them as SEMObjectBase.
                keyword.Parent = secondCategory;
            }
            secondCategory.Children.AddRange(keywords.Cast<SEMObjectBase>());
            secondCategory.LoadStatus = LoadStatus.Completed;
            return keywords.Count;
        }

        public void InsertKeywordAttrUpdateDetails(long userID, DateTime time, int kwCount)
        {
            // Each refresh adds its own row, and GetTotalUpdatedKeywordAttrCount sums them per
            // user.
            SQLiteHelper.ExecuteNonQuery(connectionString,
                "INSERT INTO KTKeywordAttrUpdate (UserID, UpdateTime, KeywordCount) VALUES (@UserID, @UpdateTime, @KeywordCount)",
                new Dictionary<string, object> { { "UserID", userID }, { "UpdateTime", time }, { "KeywordCount", kwCount } });
        }

        /// <summary>
        /// The number of keywords whose attributes the user has had refreshed since the history
        /// was last cleared.
        /// </summary>
        public long GetTotalUpdatedKeywordAttrCount(long userID)
        {
            // IFNULL turns the NULL that SUM gives over no rows into 0, so a user with no history
            // gets 0 instead of a failed conversion of DBNull.
            object total = SQLiteHelper.ExecuteScalar(connectionString,
                "SELECT IFNULL(SUM(KeywordCount), 0) FROM KTKeywordAttrUpdate WHERE UserID = @UserID",
                new Dictionary<string, object> { { "UserID", userID } });
            return Convert.ToInt64(total);
        }

        public void ClearHistoryKeywordAttrDetails(long userID)
        {
            SQLiteHelper.ExecuteNonQuery(connectionString, "DELETE FROM KTKeywordAttrUpdate WHERE UserID = @UserID",
                new Dictionary<string, object> { { "UserID", userID } });
        }

        private void Insert(List<KTLocalKeyword> keywords)
        {
            // If any insert throws, Commit is never reached and disposing the transaction rolls
            // every row back.
            using (SqliteConnection connection = SQLiteConnectionPoolManager.GetConnection(connectionString))
            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                foreach (KTLocalKeyword keyword in keywords)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        // Microsoft.Data.Sqlite requires a command to carry the connection's
                        // active transaction, otherwise executing it throws.
                        command.Transaction = transaction;
                        // The second statement returns the rowid of the insert just made on this
                        // connection, and ExecuteScalar reads it as the new ID.
                        command.CommandText = "INSERT INTO KTKeyword (ParentID, Keyword, PV, PVLastUpdateTime, POS) VALUES (@ParentID, @Keyword, @PV, @PVLastUpdateTime, @POS); SELECT last_insert_rowid();";
                        foreach (KeyValuePair<string, object> parameter in ToParameters(keyword, false))
                        {
                            // Null values, such as a cleared update time or a null keyword text,
                            // are bound as DBNull because Microsoft.Data.Sqlite rejects a
                            // parameter whose value is a plain null.
                            command.Parameters.AddWithValue("@" + parameter.Key, parameter.Value ?? DBNull.Value);
                        }
                        keyword.ID = Convert.ToInt64(command.ExecuteScalar());
                    }
                }
                transaction.Commit();
            }
        }

        private List<KTLocalKeyword> Read(string sql, IDictionary<string, object> parameters)
        {
            List<KTLocalKeyword> keywords = new List<KTLocalKeyword>();
            using (IDataReader reader = SQLiteHelper.ExecuteReader(connectionString, sql, parameters))
            {
                while (reader.Read())
                {
                    // A NULL PVLastUpdateTime becomes DateTime.MinValue, which mirrors how
                    // ToParameters stores MinValue.
                    keywords.Add(new KTLocalKeyword
                    {
                        ID = Convert.ToInt64(reader["ID"]),
                        ParentID = Convert.ToInt64(reader["ParentID"]),
                        Keyword = Convert.ToString(reader["Keyword"]),
                        PV = Convert.ToInt32(reader["PV"]),
                        PVLastUpdateTime = reader["PVLastUpdateTime"] is DBNull ? DateTime.MinValue : Convert.ToDateTime(reader["PVLastUpdateTime"]),
                        POS = POS.GetKeywordPOS(Convert.ToInt32(reader["POS"]))
                    });
                }
            }
            return keywords;
        }

        /// <summary>
        /// withID is false for inserts, where the database assigns the ID, and true for updates,
        /// whose WHERE clause needs it.
        /// </summary>
        private static IDictionary<string, object> ToParameters(KTLocalKeyword keyword, bool withID)
        {
            var parameters = new Dictionary<string, object>
            {
                { "ParentID", keyword.ParentID },
                { "Keyword", keyword.Keyword },
                { "PV", keyword.PV },
                { "PVLastUpdateTime", keyword.PVLastUpdateTime == DateTime.MinValue ? (object)null : keyword.PVLastUpdateTime },
                { "POS", keyword.POS == null ? -1 : keyword.POS.GetPOSCode() }
            };
            if (withID)
            {
                parameters.Add("ID", keyword.ID);
            }
            return parameters;
        }
    }
}
