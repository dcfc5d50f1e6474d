using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

using GarveRel.Beidou;
using GarveRel.DataAccess.Core;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// The performance rows of an account's store (table PerfData, see Schema/Account.sql): a row object
    /// (PerfPhoenixBase, PerfBeidouBase) is kept whole, under its report type, day and report key, so that a
    /// row downloaded again replaces the one stored.
    /// </summary>
    internal static class PerfStore
    {
        private const string InsertSql =
            "INSERT OR REPLACE INTO PerfData (PerfType, PerfDate, RowKey, LevelId, MaterialId, ClrType, Data) " +
            "VALUES (@PerfType, @PerfDate, @RowKey, @LevelId, @MaterialId, @ClrType, @Data)";

        /// <summary>
        /// The rows handed to a callback at a time when they are read back.
        /// </summary>
        internal const int PageSize = 1000;

        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new PerfContractResolver(),
            NullValueHandling = NullValueHandling.Include,
        };

        /// <summary>
        /// Stores the rows (new ones added, those of the same type, day and key replaced).
        /// </summary>
        internal static void Save(string connectionString, IEnumerable<SEMObjectPerfBase> perfs)
        {
            if (perfs == null)
            {
                return;
            }
            List<IDictionary<string, object>> rows = perfs.Where(p => p != null).Select(p => (IDictionary<string, object>)new Dictionary<string, object>
            {
                { "@PerfType", p.PerformanceType },
                { "@PerfDate", GetDate(p).Date },
                { "@RowKey", GetRowKey(p) },
                { "@LevelId", GetLevelId(p) },
                { "@MaterialId", p is PerfBeidouBase ? ((PerfBeidouBase)p).MaterialID : 0L },
                { "@ClrType", p.GetType().AssemblyQualifiedName },
                { "@Data", JsonConvert.SerializeObject(p, settings) },
            }).ToList();
            if (rows.Count > 0)
            {
                SQLiteHelper.ExecuteBatch(connectionString, InsertSql, rows);
            }
        }

        /// <summary>
        /// Reads the rows of the type from start to end (days, inclusive), in pages of PageSize handed to
        /// pageLoaded. Before each page isCanceled
        /// is called (it throws to stop the reading), after it progress gets (rows read, rows in all, page size).
        /// Returns the number of rows read.
        /// </summary>
        internal static int Read(string connectionString, SEMObjectPerformanceType type, DateTime start, DateTime end,
            Action isCanceled, Action<int, int, int> progress, Action<List<SEMObjectPerfBase>> pageLoaded)
        {
            var parameters = new Dictionary<string, object> { { "@PerfType", type }, { "@Start", start.Date }, { "@End", end.Date } };
            string where = "PerfType = @PerfType AND PerfDate >= @Start AND PerfDate <= @End";
            int total = Convert.ToInt32(SQLiteHelper.ExecuteScalar(connectionString, "SELECT COUNT(*) FROM PerfData WHERE " + where, parameters));
            int read = 0;
            var page = new List<SEMObjectPerfBase>();
            using (IDataReader reader = SQLiteHelper.ExecuteReader(connectionString,
                "SELECT ClrType, Data FROM PerfData WHERE " + where + " ORDER BY PerfDate, RowKey", parameters))
            {
                while (reader.Read())
                {
                    if (page.Count == 0 && isCanceled != null)
                    {
                        isCanceled();
                    }
                    Type clrType = Type.GetType((string)reader["ClrType"], false);
                    if (clrType != null)
                    {
                        page.Add((SEMObjectPerfBase)JsonConvert.DeserializeObject((string)reader["Data"], clrType, settings));
                    }
                    read++;
                    if (page.Count == PageSize)
                    {
                        Hand(page, read, total, progress, pageLoaded);
                        page = new List<SEMObjectPerfBase>();
                    }
                }
            }
            if (page.Count > 0)
            {
                Hand(page, read, total, progress, pageLoaded);
            }
            return read;
        }

        private static void Hand(List<SEMObjectPerfBase> page, int read, int total,
            Action<int, int, int> progress, Action<List<SEMObjectPerfBase>> pageLoaded)
        {
            if (pageLoaded != null)
            {
                pageLoaded(page);
            }
            if (progress != null)
            {
                progress(read, total, PageSize);
            }
        }

        private static DateTime GetDate(SEMObjectPerfBase perf)
        {
            var phoenix = perf as PerfPhoenixBase;
            if (phoenix != null)
            {
                return phoenix.Date;
            }
            var beidou = perf as PerfBeidouBase;
            return beidou != null ? beidou.Date : DateTime.MinValue;
        }

        private static long GetLevelId(SEMObjectPerfBase perf)
        {
            var phoenix = perf as PerfPhoenixBase;
            if (phoenix != null)
            {
                return phoenix.CampaignID;
            }
            var beidou = perf as PerfBeidouBase;
            return beidou != null ? beidou.AdGroupID : 0L;
        }

        private static string GetRowKey(SEMObjectPerfBase perf)
        {
            var phoenix = perf as PerfPhoenixBase;
            if (phoenix != null)
            {
                return JsonConvert.SerializeObject(phoenix.ToReportKey()) + "|" + phoenix.Distribution;
            }
            var beidou = perf as PerfBeidouBase;
            if (beidou != null)
            {
                return JsonConvert.SerializeObject(beidou.ToReportKey()) + "|" + beidou.MaterialID;
            }
            return JsonConvert.SerializeObject(perf, settings);
        }

        /// <summary>
        /// Writes the row's own figures: the public read-write properties of the performance classes, not
        /// those of the component they derive from (site, change service).
        /// </summary>
        private sealed class PerfContractResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                Type declaring = member.DeclaringType;
                property.ShouldSerialize = o => declaring != null && typeof(SEMObjectPerfBase).IsAssignableFrom(declaring);
                if (!property.Writable)
                {
                    property.ShouldSerialize = o => false;
                }
                return property;
            }
        }
    }
}
