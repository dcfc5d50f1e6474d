using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using GarveRel.DataAccess;
using GarveRel.DataAccess.Core;
using GarveRel.LocationManagement;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// Writes the Beidou regions and categories into the common store (its tables Region and Category, see
    /// Schema/Common.sql), shared by all users.
    /// </summary>
    public class RegionCategoryService
    {
        private readonly string connectionString;

        public RegionCategoryService()
        {
            string dbFullName = LocationInstance.FullNameUsedCommonDB;
            LocationUtils.EnsureDirectory(Path.GetDirectoryName(dbFullName));
            this.connectionString = ConnectionManager.GetConnectionString(dbFullName);
            SQLiteConnectionPoolManager.RegisterSchema(this.connectionString, SQLiteSchema.Common);
        }

        /// <summary>
        /// Runs the statements (each SQL with its parameters, as RegionCategoryUtil makes them): those of one
        /// SQL together in a transaction, in the order their SQL first comes.
        /// </summary>
        public void InsertCategory(IEnumerable<KeyValuePair<string, IDictionary<string, object>>> statements)
        {
            if (statements == null)
            {
                return;
            }
            foreach (var group in statements.GroupBy(s => s.Key))
            {
                SQLiteHelper.ExecuteBatch(this.connectionString, group.Key, group.Select(s => s.Value).ToList());
            }
        }
    }
}
