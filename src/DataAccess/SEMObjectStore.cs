using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;

using GarveRel.DataAccess.Core;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// Writes SEM objects to the tables of one store and reads them back. A row holds, for each
    /// column, the object's property of that name (SEMObjectTable.GetPropertyName): lists of
    /// strings flat (separated by '\a', as XmlEncodingUtility.GetStringArray reads them), other
    /// lists and objects as XML, enumerations as their numbers. All values go in as parameters.
    /// </summary>
    public sealed class SEMObjectStore
    {
        private static readonly Dictionary<string, List<KeyValuePair<string, string>>> columnCache = new Dictionary<string, List<KeyValuePair<string, string>>>();

        public SEMObjectStore(string dbFullName)
        {
            this.DBFullName = dbFullName;
            this.ConnectionString = ConnectionManager.GetConnectionString(dbFullName);
            SQLiteConnectionPoolManager.RegisterSchema(this.ConnectionString, SQLiteSchema.Account);
        }

        public string DBFullName { get; private set; }

        public string ConnectionString { get; private set; }

        /// <summary>
        /// Stores the objects, replacing the rows of the same ids. Objects of a type the store
        /// keeps no table for are left out.
        /// </summary>
        public void Save(IEnumerable<SEMObjectBase> semObjects)
        {
            foreach (var group in GroupByTable(semObjects))
            {
                List<KeyValuePair<string, string>> columns = GetColumns(group.Key.Name);
                string sql = "INSERT OR REPLACE INTO [" + group.Key.Name + "] (" +
                    string.Join(", ", columns.Select(c => "[" + c.Key + "]")) + ") VALUES (" +
                    string.Join(", ", columns.Select(c => "@" + c.Key)) + ")";
                SQLiteHelper.ExecuteBatch(this.ConnectionString, sql, group.Value.Select(o => GetRow(o, columns)).ToList());
            }
        }

        /// <summary>
        /// Gives new objects ids of their own: an object whose id is negative (not yet online) and
        /// taken, by a stored row of its table or by an object before it, gets the next free id
        /// below the table's smallest (new objects start at -1, so two of them shared a row).
        /// </summary>
        public void GiveFreeIds(IEnumerable<SEMObjectBase> semObjects)
        {
            foreach (var group in GroupByTable(semObjects))
            {
                object min = SQLiteHelper.ExecuteScalar(this.ConnectionString, "SELECT MIN(Id) FROM [" + group.Key.Name + "]", null);
                long next = Math.Min(0L, min == null || min is DBNull ? 0L : Convert.ToInt64(min)) - 1;
                var taken = new HashSet<long>();
                foreach (SEMObjectBase semObject in group.Value)
                {
                    if (semObject.ID < 0 && (taken.Contains(semObject.ID) || Convert.ToInt64(SQLiteHelper.ExecuteScalar(this.ConnectionString,
                        "SELECT COUNT(*) FROM [" + group.Key.Name + "] WHERE Id = @id", new Dictionary<string, object> { { "@id", semObject.ID } })) > 0))
                    {
                        semObject.ID = next;
                    }
                    taken.Add(semObject.ID);
                    next = Math.Min(next, semObject.ID) - 1;
                }
            }
        }

        /// <summary>
        /// Writes one property of each object into its column; values pairs with semObjects one to
        /// one. A property that has no column is not stored.
        /// </summary>
        public void SaveProperty(IEnumerable<SEMObjectBase> semObjects, string propertyName)
        {
            foreach (var group in GroupByTable(semObjects))
            {
                List<KeyValuePair<string, string>> columns = GetColumns(group.Key.Name);
                KeyValuePair<string, string> column = columns.FirstOrDefault(
                    c => string.Equals(SEMObjectTable.GetPropertyName(c.Key), propertyName, StringComparison.OrdinalIgnoreCase));
                if (column.Key == null)
                {
                    continue;
                }
                string sql = "UPDATE [" + group.Key.Name + "] SET [" + column.Key + "] = @value WHERE Id = @id";
                SQLiteHelper.ExecuteBatch(this.ConnectionString, sql, group.Value.Select(o => (IDictionary<string, object>)new Dictionary<string, object>
                {
                    { "@value", ToColumnValue(GetPropertyValue(o, column.Key), column.Value) },
                    { "@id", o.ID }
                }).ToList());
            }
        }

        /// <summary>
        /// Gives the rows of the objects new ids (one to one) and moves their children along.
        /// </summary>
        public void ChangeIds(IList<SEMObjectBase> semObjects, IList<long> ids)
        {
            for (int i = 0; i < semObjects.Count && i < ids.Count; i++)
            {
                SEMObjectTable table = SEMObjectTable.Get(semObjects[i].ObjectDetailType);
                if (table == null)
                {
                    continue;
                }
                var parameters = new Dictionary<string, object> { { "@newId", ids[i] }, { "@oldId", semObjects[i].ID } };
                SQLiteHelper.ExecuteNonQuery(this.ConnectionString, "UPDATE [" + table.Name + "] SET Id = @newId WHERE Id = @oldId", parameters);
                foreach (SEMObjectTable childTable in SEMObjectTable.GetChildTables(table.DetailType))
                {
                    SQLiteHelper.ExecuteNonQuery(this.ConnectionString, "UPDATE [" + childTable.Name + "] SET ParentId = @newId WHERE ParentId = @oldId", parameters);
                }
            }
        }

        /// <summary>
        /// Deletes the rows of the objects and, with includeDescendants, the rows below them.
        /// </summary>
        public void Delete(IEnumerable<SEMObjectBase> semObjects, bool includeDescendants)
        {
            foreach (var group in GroupByTable(semObjects))
            {
                DeleteRows(group.Key, group.Value.Select(o => o.ID).ToList(), includeDescendants);
            }
        }

        private void DeleteRows(SEMObjectTable table, IList<long> ids, bool includeDescendants)
        {
            if (ids.Count == 0)
            {
                return;
            }
            if (includeDescendants)
            {
                foreach (SEMObjectTable childTable in SEMObjectTable.GetChildTables(table.DetailType))
                {
                    var childIds = new List<long>();
                    foreach (long id in ids)
                    {
                        using (IDataReader reader = SQLiteHelper.ExecuteReader(this.ConnectionString,
                            "SELECT Id FROM [" + childTable.Name + "] WHERE ParentId = @parentId", new Dictionary<string, object> { { "@parentId", id } }))
                        {
                            while (reader.Read())
                            {
                                childIds.Add(Convert.ToInt64(reader.GetValue(0)));
                            }
                        }
                    }
                    DeleteRows(childTable, childIds, true);
                }
            }
            SQLiteHelper.ExecuteBatch(this.ConnectionString, "DELETE FROM [" + table.Name + "] WHERE Id = @id",
                ids.Select(id => (IDictionary<string, object>)new Dictionary<string, object> { { "@id", id } }).ToList());
        }

        /// <summary>
        /// The objects of the detail type whose rows match the condition (a WHERE clause over the
        /// table's columns with @parameters, or null for all rows), in the order of their ids.
        /// </summary>
        public List<SEMObjectBase> Load(SEMObjectDetailType detailType, string condition, IDictionary<string, object> parameters)
        {
            SEMObjectTable table = SEMObjectTable.Get(detailType);
            if (table == null)
            {
                return new List<SEMObjectBase>();
            }
            string sql = "SELECT * FROM [" + table.Name + "]" + (string.IsNullOrEmpty(condition) ? string.Empty : " WHERE " + condition) + " ORDER BY Id";
            using (IDataReader reader = SQLiteHelper.ExecuteReader(this.ConnectionString, sql, parameters ?? new Dictionary<string, object>()))
            {
                return table.Read(reader);
            }
        }

        public List<SEMObjectBase> LoadByParent(SEMObjectDetailType detailType, long parentId)
        {
            return Load(detailType, "ParentId = @parentId", new Dictionary<string, object> { { "@parentId", parentId } });
        }

        public SEMObjectBase LoadById(SEMObjectDetailType detailType, long id)
        {
            return Load(detailType, "Id = @id", new Dictionary<string, object> { { "@id", id } }).FirstOrDefault();
        }

        /// <summary>
        /// The number of rows of the detail type that match the condition.
        /// </summary>
        public int Count(SEMObjectDetailType detailType, string condition, IDictionary<string, object> parameters)
        {
            SEMObjectTable table = SEMObjectTable.Get(detailType);
            if (table == null)
            {
                return 0;
            }
            string sql = "SELECT COUNT(*) FROM [" + table.Name + "]" + (string.IsNullOrEmpty(condition) ? string.Empty : " WHERE " + condition);
            return Convert.ToInt32(SQLiteHelper.ExecuteScalar(this.ConnectionString, sql, parameters ?? new Dictionary<string, object>()));
        }

        /// <summary>
        /// The backup copy of a table ("Bak": the rows as the server last gave them), made on
        /// first use with the table's own columns and keys.
        /// </summary>
        private string EnsureBakTable(SEMObjectTable table)
        {
            string bak = table.Name + "Bak";
            object create = SQLiteHelper.ExecuteScalar(this.ConnectionString,
                "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @name", new Dictionary<string, object> { { "@name", table.Name } });
            string text = create as string;
            if (text != null)
            {
                SQLiteHelper.ExecuteNonQuery(this.ConnectionString, "CREATE TABLE IF NOT EXISTS [" + bak + "] " + text.Substring(text.IndexOf('(')), new Dictionary<string, object>());
            }
            return bak;
        }

        /// <summary>
        /// Stores the objects as their backup copies, replacing the copies of the same ids.
        /// </summary>
        public void SaveBak(IEnumerable<SEMObjectBase> semObjects)
        {
            foreach (var group in GroupByTable(semObjects))
            {
                List<KeyValuePair<string, string>> columns = GetColumns(group.Key.Name);
                string sql = "INSERT OR REPLACE INTO [" + EnsureBakTable(group.Key) + "] (" +
                    string.Join(", ", columns.Select(c => "[" + c.Key + "]")) + ") VALUES (" +
                    string.Join(", ", columns.Select(c => "@" + c.Key)) + ")";
                SQLiteHelper.ExecuteBatch(this.ConnectionString, sql, group.Value.Select(o => GetRow(o, columns)).ToList());
            }
        }

        /// <summary>
        /// Sets the property of the backup copies of the objects to the values (one to one); an
        /// object without a backup copy gets one from its row first.
        /// </summary>
        public void SaveBakValues(IList<SEMObjectBase> semObjects, string propertyName, IList<object> values)
        {
            for (int i = 0; i < semObjects.Count && i < values.Count; i++)
            {
                SEMObjectTable table = SEMObjectTable.Get(semObjects[i].ObjectDetailType);
                if (table == null)
                {
                    continue;
                }
                KeyValuePair<string, string> column = GetColumns(table.Name).FirstOrDefault(
                    c => string.Equals(SEMObjectTable.GetPropertyName(c.Key), propertyName, StringComparison.OrdinalIgnoreCase));
                if (column.Key == null)
                {
                    continue;
                }
                string bak = EnsureBakTable(table);
                var parameters = new Dictionary<string, object> { { "@id", semObjects[i].ID } };
                SQLiteHelper.ExecuteNonQuery(this.ConnectionString, "INSERT OR IGNORE INTO [" + bak + "] SELECT * FROM [" + table.Name + "] WHERE Id = @id", parameters);
                parameters["@value"] = ToColumnValue(values[i], column.Value);
                SQLiteHelper.ExecuteNonQuery(this.ConnectionString, "UPDATE [" + bak + "] SET [" + column.Key + "] = @value WHERE Id = @id", parameters);
            }
        }

        /// <summary>
        /// The backup copies of the detail type whose rows match the condition, in the order of
        /// their ids.
        /// </summary>
        public List<SEMObjectBase> LoadBak(SEMObjectDetailType detailType, string condition, IDictionary<string, object> parameters)
        {
            SEMObjectTable table = SEMObjectTable.Get(detailType);
            if (table == null)
            {
                return new List<SEMObjectBase>();
            }
            string sql = "SELECT * FROM [" + EnsureBakTable(table) + "]" + (string.IsNullOrEmpty(condition) ? string.Empty : " WHERE " + condition) + " ORDER BY Id";
            using (IDataReader reader = SQLiteHelper.ExecuteReader(this.ConnectionString, sql, parameters ?? new Dictionary<string, object>()))
            {
                return table.Read(reader);
            }
        }

        private static IEnumerable<KeyValuePair<SEMObjectTable, List<SEMObjectBase>>> GroupByTable(IEnumerable<SEMObjectBase> semObjects)
        {
            var groups = new Dictionary<SEMObjectDetailType, KeyValuePair<SEMObjectTable, List<SEMObjectBase>>>();
            if (semObjects == null)
            {
                return groups.Values;
            }
            foreach (SEMObjectBase semObject in semObjects)
            {
                if (semObject == null)
                {
                    continue;
                }
                KeyValuePair<SEMObjectTable, List<SEMObjectBase>> group;
                if (!groups.TryGetValue(semObject.ObjectDetailType, out group))
                {
                    SEMObjectTable table = SEMObjectTable.Get(semObject.ObjectDetailType);
                    if (table == null)
                    {
                        continue;
                    }
                    group = new KeyValuePair<SEMObjectTable, List<SEMObjectBase>>(table, new List<SEMObjectBase>());
                    groups.Add(semObject.ObjectDetailType, group);
                }
                group.Value.Add(semObject);
            }
            return groups.Values;
        }

        /// <summary>
        /// The columns of the table with their declared types.
        /// </summary>
        private List<KeyValuePair<string, string>> GetColumns(string table)
        {
            string key = this.ConnectionString + "|" + table;
            lock (columnCache)
            {
                List<KeyValuePair<string, string>> columns;
                if (columnCache.TryGetValue(key, out columns))
                {
                    return columns;
                }
                columns = new List<KeyValuePair<string, string>>();
                using (IDataReader reader = SQLiteHelper.ExecuteReader(this.ConnectionString, "PRAGMA table_info([" + table + "])", new Dictionary<string, object>()))
                {
                    while (reader.Read())
                    {
                        columns.Add(new KeyValuePair<string, string>(Convert.ToString(reader["name"]), Convert.ToString(reader["type"])));
                    }
                }
                columnCache[key] = columns;
                return columns;
            }
        }

        private static IDictionary<string, object> GetRow(SEMObjectBase semObject, List<KeyValuePair<string, string>> columns)
        {
            var row = new Dictionary<string, object>();
            foreach (KeyValuePair<string, string> column in columns)
            {
                row["@" + column.Key] = ToColumnValue(GetPropertyValue(semObject, column.Key), column.Value);
            }
            return row;
        }

        private static object GetPropertyValue(SEMObjectBase semObject, string column)
        {
            string name = SEMObjectTable.GetPropertyName(column);
            Type type = semObject.GetType();
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase;
            PropertyInfo property = type.GetProperties(flags).FirstOrDefault(
                p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase) && p.CanRead && p.GetIndexParameters().Length == 0);
            if (property != null)
            {
                return property.GetValue(semObject, null);
            }
            FieldInfo field = type.GetField(name, flags);
            return field != null ? field.GetValue(semObject) : null;
        }

        /// <summary>
        /// The value as the column of the declared type stores it.
        /// </summary>
        public static object ToColumnValue(object value, string declaredType)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            string type = (declaredType ?? string.Empty).ToUpperInvariant();
            if (type == "TEXT")
            {
                if (value is string)
                {
                    return value;
                }
                var strings = value as string[];
                if (strings != null)
                {
                    return string.Join("\a", strings);
                }
                if (value.GetType().IsEnum || value.GetType().IsPrimitive)
                {
                    return value.ToString();
                }
                // Other objects are kept as their XML, as the readers' GetObjectFromXml takes it.
                using (var writer = new System.IO.StringWriter())
                {
                    XmlEncodingUtility.GetXmlSerializer(value.GetType()).Serialize(writer, value);
                    return writer.ToString();
                }
            }
            if (type == "DOUBLE")
            {
                return Convert.ToDouble(value);
            }
            if (type == "DATETIME")
            {
                return (DateTime)value;
            }
            if (type == "BOOLEAN")
            {
                return Convert.ToBoolean(value) ? 1L : 0L;
            }
            // TINYINT, SMALLINT, INT, INTEGER: integers; enumerations as their numbers.
            return Convert.ToInt64(value);
        }
    }
}
