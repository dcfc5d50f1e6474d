using System;
using System.Collections.Generic;
using System.Data;

using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// Where the objects of one detail type are stored in an account store: the table, the type
    /// of the rows' parents and the entity mapping that reads the rows back (ConvertReaderTo...).
    /// </summary>
    public sealed partial class SEMObjectTable
    {
        private static readonly Dictionary<SEMObjectDetailType, SEMObjectTable> tables = new Dictionary<SEMObjectDetailType, SEMObjectTable>();
        private static readonly object defaultsLock = new object();
        private static bool defaultsRegistered;

        /// <summary>
        /// Columns named otherwise than the property that they hold.
        /// </summary>
        private static readonly Dictionary<string, string> columnProperties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "CampaignStatus", "Status" },
            { "AdGroupStatus", "Status" },
            { "KeywordStatus", "Status" },
            { "AdStatus", "Status" },
            { "SublinkAdStatus", "Status" },
            { "Password", "HashedPsd" },
            { "Blob", "blob" }
        };

        public SEMObjectTable(SEMObjectDetailType detailType, string name, SEMObjectDetailType parentType, Func<IDataReader, List<SEMObjectBase>> read)
        {
            this.DetailType = detailType;
            this.Name = name;
            this.ParentType = parentType;
            this.Read = read;
        }

        public SEMObjectDetailType DetailType { get; private set; }

        public string Name { get; private set; }

        public SEMObjectDetailType ParentType { get; private set; }

        /// <summary>
        /// Reads all rows of the reader into objects.
        /// </summary>
        public Func<IDataReader, List<SEMObjectBase>> Read { get; private set; }

        /// <summary>
        /// Registers the tables of the program's objects (SEMObjectTable.Phoenix.cs, SEMObjectTable.Beidou.cs) once.
        /// </summary>
        private static void EnsureDefaultTables()
        {
            lock (defaultsLock)
            {
                if (defaultsRegistered)
                {
                    return;
                }
                defaultsRegistered = true;
            }
            RegisterDefaultTables();
            RegisterBeidouTables();
        }

        static partial void RegisterDefaultTables();

        static partial void RegisterBeidouTables();

        /// <summary>
        /// Registers the table of a detail type, in place of the one the program registers.
        /// </summary>
        public static void Register(SEMObjectTable table)
        {
            EnsureDefaultTables();
            lock (tables)
            {
                tables[table.DetailType] = table;
            }
        }

        /// <summary>
        /// The table of the detail type, or null when the account store keeps no such objects.
        /// </summary>
        public static SEMObjectTable Get(SEMObjectDetailType detailType)
        {
            EnsureDefaultTables();
            lock (tables)
            {
                SEMObjectTable table;
                return tables.TryGetValue(detailType, out table) ? table : null;
            }
        }

        public static List<SEMObjectTable> GetAll()
        {
            EnsureDefaultTables();
            lock (tables)
            {
                return new List<SEMObjectTable>(tables.Values);
            }
        }

        /// <summary>
        /// The tables whose rows are children of the detail type.
        /// </summary>
        public static List<SEMObjectTable> GetChildTables(SEMObjectDetailType parentType)
        {
            EnsureDefaultTables();
            var result = new List<SEMObjectTable>();
            lock (tables)
            {
                foreach (SEMObjectTable table in tables.Values)
                {
                    if (table.ParentType == parentType && table.DetailType != parentType)
                    {
                        result.Add(table);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The property a column holds: the column's own name unless it is named otherwise.
        /// </summary>
        public static string GetPropertyName(string column)
        {
            string property;
            return columnProperties.TryGetValue(column, out property) ? property : column;
        }
    }
}
