/*
 * Turns a report file into row objects in one pass. GetCreator picks the row class from the
 * report's performance type. The header line builds a position-to-property table once, and every
 * later line fills a new row through ToValue. A missing file or an unknown type gives an empty
 * list, but a cell ToValue can't parse throws out of Read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// Reads a downloaded Phoenix report file (ReportResult.FullNameReportFile) into performance rows: a
    /// tab-separated GB2312 text whose first line names the columns, as the report jobs read it
    /// (ReportKeywordJob). A column is read into the row's property of the column's name; columns of other
    /// names are left out. Reading stops at the first empty line.
    /// </summary>
    internal static class PhoenixReportFile
    {
        /// <summary>
        /// Keys are the header texts and values the property names they fill; a header not listed
        /// here has no property, so its column is skipped.
        /// </summary>
        private static readonly Dictionary<string, string> columns = new Dictionary<string, string>
        {
            { "日期", "Date" }, { "推广方式", "Distribution" }, { "点击量", "Clicks" }, { "消费", "Cost" },
            { "平均点击价格", "AvgCPC" }, { "展现量", "Impressions" }, { "点击率", "CTR" }, { "千次展现消费", "AvgCPM" },
            { "平均排名", "AvgPosition" }, { "账户", "Account" }, { "账户ID", "AccountID" }, { "推广计划", "Campaign" },
            { "推广计划ID", "CampaignID" }, { "推广单元", "AdGroup" }, { "推广单元ID", "AdGroupID" }, { "转化", "Conversion" },
            { "关键词", "Keyword" }, { "关键词keywordID", "KeywordID" }, { "创意ID", "AdID" }, { "创意标题", "Title" },
            { "创意描述1", "Description1" }, { "创意描述2", "Description2" }, { "创意显示URL", "ShowUrl" },
        };

        internal static List<PerfPhoenixBase> Read(ReportResult result)
        {
            var perfs = new List<PerfPhoenixBase>();
            // Each of these cases gives an empty list instead of an exception.
            if (result == null || string.IsNullOrEmpty(result.FullNameReportFile) || !File.Exists(result.FullNameReportFile))
            {
                return perfs;
            }
            Func<PerfPhoenixBase> create = GetCreator(result.PerformanceType);
            if (create == null)
            {
                return perfs;
            }
            using (var reader = new StreamReader(result.FullNameReportFile, Encoding.GetEncoding("GB2312")))
            {
                PropertyInfo[] properties = null;
                string line;
                // ReadLine gives null at the end of the file, so the loop stops there or at the
                // first empty line; lines after an empty line are never read.
                while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                {
                    string[] cells = line.Split('\t');
                    // A row is created for the header line too, only so its type can be asked for
                    // properties; the continue below drops it.
                    PerfPhoenixBase perf = create();
                    if (properties == null)
                    {
                        properties = new PropertyInfo[cells.Length];
                        for (int i = 0; i < cells.Length; i++)
                        {
                            string name;
                            // A listed header whose property the row class lacks also gives null,
                            // since GetProperty finds nothing.
                            properties[i] = columns.TryGetValue(cells[i], out name) ? perf.GetType().GetProperty(name) : null;
                        }
                        continue;
                    }
                    // Cells match headers by position: cells past the header width are ignored,
                    // and a short line leaves the remaining properties at their defaults.
                    for (int i = 0; i < cells.Length && i < properties.Length; i++)
                    {
                        if (properties[i] != null && properties[i].CanWrite)
                        {
                            // A cell ToValue can't parse throws here, and the whole read fails
                            // with no rows returned.
                            properties[i].SetValue(perf, ToValue(properties[i].Name, properties[i].PropertyType, cells[i]), null);
                        }
                    }
                    perfs.Add(perf);
                }
            }
            return perfs;
        }

        private static Func<PerfPhoenixBase> GetCreator(SEMObjectPerformanceType type)
        {
            switch (type)
            {
                case SEMObjectPerformanceType.PerfPhoenixAd:
                    return () => new PerfPhoenixAd();
                case SEMObjectPerformanceType.PerfPhoenixKeyword:
                    return () => new PerfPhoenixKeyword();
                case SEMObjectPerformanceType.PerfPhoenixAccount:
                    return () => new PerfPhoenixAccount();
                case SEMObjectPerformanceType.PerfPhoenixCampaign:
                    return () => new PerfPhoenixCampaign();
                case SEMObjectPerformanceType.PerfPhoenixAdgroup:
                    return () => new PerfPhoenixAdgroup();
                default:
                    // Any other performance type has no row class here, so Read returns an empty
                    // list.
                    return null;
            }
        }

        /// <summary>
        /// The cell as the property's value, read as the report jobs read it: the distribution 1 for a search
        /// ("搜索…") and 2 otherwise, the CTR from a percentage ("2.5%" is 0.025), figures that are empty, "-"
        /// or no number as null.
        /// </summary>
        private static object ToValue(string property, Type type, string cell)
        {
            if (property == "Distribution")
            {
                // The value is an Int32, 1 or 2, whatever the property's type.
                return cell.StartsWith("搜索", StringComparison.Ordinal) ? 1 : 2;
            }
            if (property == "CTR")
            {
                double percent;
                // The number before % is parsed with the current culture; a number without a
                // trailing %, such as "0.025", gives null.
                return cell.EndsWith("%", StringComparison.Ordinal) && double.TryParse(cell.TrimEnd('%'), out percent) ? (double?)(percent / 100) : null;
            }
            if (type == typeof(string))
            {
                return cell;
            }
            if (type == typeof(DateTime))
            {
                // DateTime.Parse and long.Parse use the current culture and throw on an empty or
                // malformed cell, unlike the nullable branches below.
                return DateTime.Parse(cell);
            }
            if (type == typeof(long))
            {
                return long.Parse(cell);
            }
            double number;
            bool isNumber = !string.IsNullOrEmpty(cell) && cell != "-" && double.TryParse(cell, out number);
            if (type == typeof(long?))
            {
                // The cell is parsed as a double and then cast, so a fraction is cut off: "12.7"
                // gives 12, while "-" or an empty cell gives null.
                return isNumber ? (long?)double.Parse(cell) : null;
            }
            if (type == typeof(double?))
            {
                return isNumber ? (double?)double.Parse(cell) : null;
            }
            // Any other type, such as int, double or decimal, goes through Convert.ChangeType with
            // the current culture and throws on text it can't convert, an empty cell included.
            return Convert.ChangeType(cell, type);
        }
    }
}
