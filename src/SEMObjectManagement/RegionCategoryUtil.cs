using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using GarveRel.Beidou.OnlineService.Manager;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// Fetches the Beidou regions and categories from the Beidou code service (as the user of the account)
    /// and makes the statements that keep them in the common store (RegionCategoryService): the tables are
    /// emptied first, so they hold the service's last list.
    /// </summary>
    public static class RegionCategoryUtil
    {
        private const string InsertCategorySql = "INSERT INTO Category (Seq, Data) VALUES (@Seq, @Data)";
        private const string InsertRegionSql = "INSERT INTO Region (RegionId, Name, ParentId, Type) VALUES (@RegionId, @Name, @ParentId, @Type)";

        /// <summary>
        /// The statements that replace the stored categories by those the service lists now.
        /// </summary>
        public static List<KeyValuePair<string, IDictionary<string, object>>> GenerateInsertSql(SEMAccountBase account, SEMUserBase user)
        {
            IEnumerable<CategoryType> categories = BeidouOnlineService.OnlineService.GetAllCategory(account, user) ?? Enumerable.Empty<CategoryType>();
            var serializer = new XmlSerializer(typeof(CategoryType));
            var statements = new List<KeyValuePair<string, IDictionary<string, object>>>
            {
                new KeyValuePair<string, IDictionary<string, object>>("DELETE FROM Category", new Dictionary<string, object>()),
            };
            int seq = 0;
            foreach (CategoryType category in categories.Where(c => c != null))
            {
                using (var writer = new StringWriter())
                {
                    serializer.Serialize(writer, category);
                    statements.Add(new KeyValuePair<string, IDictionary<string, object>>(InsertCategorySql,
                        new Dictionary<string, object> { { "@Seq", seq++ }, { "@Data", writer.ToString() } }));
                }
            }
            return statements;
        }

        /// <summary>
        /// Replaces the stored regions by those the service lists now.
        /// </summary>
        public static void CreateRegion(SEMAccountBase account, SEMUserBase user)
        {
            IEnumerable<RegionType> regions = BeidouOnlineService.OnlineService.GetAllRegion(account, user);
            var statements = new List<KeyValuePair<string, IDictionary<string, object>>>
            {
                new KeyValuePair<string, IDictionary<string, object>>("DELETE FROM Region", new Dictionary<string, object>()),
            };
            statements.AddRange(regions.Where(r => r != null).GroupBy(r => r.regionId).Select(g => g.First()).Select(r =>
                new KeyValuePair<string, IDictionary<string, object>>(InsertRegionSql, new Dictionary<string, object>
                {
                    { "@RegionId", r.regionId }, { "@Name", r.name }, { "@ParentId", r.parentId }, { "@Type", r.type },
                })));
            new RegionCategoryService().InsertCategory(statements);
        }
    }
}
