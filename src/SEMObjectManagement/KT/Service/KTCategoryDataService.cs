/*
 * Reads and writes the two-level category tree of a keyword tool SQLite store. GetAllCategories
 * rebuilds the tree from flat rows in two passes and can add keyword totals from a grouped count
 * over KTKeyword. Insert writes each new row's ID back onto its object, and the Update methods
 * change single rows through SQLiteHelper. Insert and Delete run all their statements in one
 * transaction on a pooled connection, so a failure part way through commits nothing.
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
    /// The categories of a keyword tool store (table KTCategory, Schema/KT.sql): first-level
    /// categories have ParentID 0, second-level ones the ID of their first-level category.
    /// </summary>
    public class KTCategoryDataService
    {
        private readonly string connectionString;

        public KTCategoryDataService(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// The first-level categories in the order they were stored, each holding its second-level
        /// categories (Parent set); with withKeywordCounts, each category's NotLoadKwTotCount is
        /// the number of stored keywords under it.
        /// </summary>
        public SEMKTObjectCollection<SEMCategoryBase> GetAllCategories(bool withKeywordCounts)
        {
            // Maps a category ID to the number of KTKeyword rows whose ParentID is that ID; it
            // stays empty when counts are not wanted.
            Dictionary<long, long> keywordCounts = new Dictionary<long, long>();
            if (withKeywordCounts)
            {
                using (IDataReader reader = SQLiteHelper.ExecuteReader(connectionString,
                    "SELECT ParentID, COUNT(*) AS KeywordCount FROM KTKeyword GROUP BY ParentID", null))
                {
                    while (reader.Read())
                    {
                        keywordCounts[Convert.ToInt64(reader["ParentID"])] = Convert.ToInt64(reader["KeywordCount"]);
                    }
                }
            }

            SEMKTObjectCollection<SEMCategoryBase> categories = new SEMKTObjectCollection<SEMCategoryBase>();
            Dictionary<long, KTCategory> firstLevel = new Dictionary<long, KTCategory>();
            List<KTSecondCategory> secondLevel = new List<KTSecondCategory>();
            // Second-level rows are only collected here and attached after the whole read. A
            // second-level row can come before its first-level row in ID order, for example after
            // UpdateParent moved it under a newer category.
            using (IDataReader reader = SQLiteHelper.ExecuteReader(connectionString, "SELECT ID, ParentID, Name FROM KTCategory ORDER BY ID", null))
            {
                while (reader.Read())
                {
                    long id = Convert.ToInt64(reader["ID"]);
                    long parentID = Convert.ToInt64(reader["ParentID"]);
                    string name = Convert.ToString(reader["Name"]);
                    // Any nonzero ParentID is treated as second level. A row that points at
                    // another second-level category finds no first-level parent below and is
                    // dropped.
                    if (parentID == 0)
                    {
                        KTCategory category = new KTCategory { ID = id, Name = name };
                        firstLevel.Add(id, category);
                        categories.Add(category);
                    }
                    else
                    {
                        secondLevel.Add(new KTSecondCategory { ID = id, ParentID = parentID, Name = name });
                    }
                }
            }

            foreach (KTSecondCategory secondCategory in secondLevel)
            {
                KTCategory parent;
                // A second-level category whose first-level category is gone is left out.
                if (!firstLevel.TryGetValue(secondCategory.ParentID, out parent))
                {
                    continue;
                }
                secondCategory.Parent = parent;
                // Children are appended in ID order, as they were read.
                parent.Children.Add(secondCategory);
                if (withKeywordCounts)
                {
                    long count;
                    // A category with no keywords is missing from the map, so TryGetValue leaves
                    // count at 0. Only second-level IDs are looked up, so a first-level total is
                    // the sum of its children: children with 3 and 5 keywords give 8. Keywords
                    // stored directly under a first-level ID are not counted.
                    keywordCounts.TryGetValue(secondCategory.ID, out count);
                    secondCategory.NotLoadKwTotCount = count;
                    parent.NotLoadKwTotCount += count;
                }
            }
            return categories;
        }

        /// <summary>
        /// Stores the categories (first-level under parentID 0, second-level under their ParentID)
        /// and gives each the ID of its new row.
        /// </summary>
        public void Insert(IEnumerable<SEMCategoryBase> categories)
        {
            // Disposing a transaction that was never committed rolls it back, so an exception on
            // any row discards every row written by this call.
            using (SqliteConnection connection = SQLiteConnectionPoolManager.GetConnection(connectionString))
            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                foreach (SEMCategoryBase category in categories)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.Transaction = transaction;
                        // Both statements run in one command. The INSERT yields no rows, so
                        // ExecuteScalar returns the value from last_insert_rowid, which is the row
                        // just inserted on this connection.
                        command.CommandText = "INSERT INTO KTCategory (ParentID, Name) VALUES (@ParentID, @Name); SELECT last_insert_rowid();";
                        // Anything that is not a KTSecondCategory is stored as first level. For a
                        // second-level category, the value its ParentID holds when its row is
                        // reached is the value stored.
                        command.Parameters.AddWithValue("@ParentID", category is KTSecondCategory ? category.ParentID : 0L);
                        // A null name is stored as an empty string.
                        command.Parameters.AddWithValue("@Name", category.Name ?? string.Empty);
                        category.ID = Convert.ToInt64(command.ExecuteScalar());
                    }
                }
                transaction.Commit();
            }
        }

        public void UpdateName(SEMCategoryBase category)
        {
            SQLiteHelper.ExecuteNonQuery(connectionString, "UPDATE KTCategory SET Name = @Name WHERE ID = @ID",
                new Dictionary<string, object> { { "Name", category.Name }, { "ID", category.ID } });
        }

        /// <summary>
        /// Only the row changes. The category object and its Parent are left as they are, so a tree
        /// that is already loaded keeps the old parent until it is read again.
        /// </summary>
        public void UpdateParent(KTSecondCategory category, long parentID)
        {
            SQLiteHelper.ExecuteNonQuery(connectionString, "UPDATE KTCategory SET ParentID = @ParentID WHERE ID = @ID",
                new Dictionary<string, object> { { "ParentID", parentID }, { "ID", category.ID } });
        }

        /// <summary>
        /// Deletes the category with its keywords; a first-level category takes its second-level
        /// categories and their keywords with it. All in one transaction.
        /// </summary>
        public void Delete(SEMCategoryBase category)
        {
            using (SqliteConnection connection = SQLiteConnectionPoolManager.GetConnection(connectionString))
            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                // Keywords go first because their statement finds the second-level children
                // through KTCategory; deleting the categories first would leave those children's
                // keywords behind. The same @ID serves both levels: for a second-level category
                // the subquery finds nothing, and only its own keywords and row are removed.
                string[] statements =
                {
                    "DELETE FROM KTKeyword WHERE ParentID = @ID OR ParentID IN (SELECT ID FROM KTCategory WHERE ParentID = @ID)",
                    "DELETE FROM KTCategory WHERE ID = @ID OR ParentID = @ID"
                };
                foreach (string sql in statements)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.Transaction = transaction;
                        command.CommandText = sql;
                        command.Parameters.AddWithValue("@ID", category.ID);
                        command.ExecuteNonQuery();
                    }
                }
                transaction.Commit();
            }
        }
    }
}
