// Stand-in for the online servers' file side: the account files that BulkJobService.getAllObjects
// (Phoenix) and AccountFileService.getAccountFileId (Beidou) have built, and the report files of
// ReportService, all computed from the Store when asked for and served under /files/ (with byte
// ranges, as the downloaders resume). Layouts are those the program's readers take apart:
// 008 Download{Account,Campaign,Adgroup,Keyword,Creative,SublinkAd}Task (Phoenix: one zipped GB2312 tab file
// each), BeidouDownloadTask (one zip of UTF-8 tab files), BeidouPerformanceFileUtil (Beidou reports) and
// PhoenixReportFile and the Report*Job readers (Phoenix reports).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace AdServer
{
    public sealed class Files
    {
        /// <summary>Per-day figures an object holds in the store: impression, click, cost, conversion, position.</summary>
        public const string Daily = "daily";
        /// <summary>Job state that the proxies read as "ready".</summary>
        const int Generated = 3;

        sealed class Job
        {
            public JObject User;
            public Dictionary<string, string> Files = new Dictionary<string, string>();
        }

        readonly Server server;
        readonly Dictionary<string, Job> jobs = new Dictionary<string, Job>();
        readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        static readonly Encoding Gb2312 = Encoding.GetEncoding("GB2312");
        static readonly Encoding Utf8 = new UTF8Encoding(false);

        public Files(Server server)
        {
            this.server = server;
        }

        Store Store { get { return server.Store; } }

        string AddFile(string name, byte[] content)
        {
            string key = Guid.NewGuid().ToString("N") + "/" + name;
            lock (files) files[key] = content;
            return key;
        }

        string NewJob(JObject user, Dictionary<string, string> entries)
        {
            string id = Guid.NewGuid().ToString("N");
            lock (jobs) jobs[id] = new Job { User = user, Files = entries };
            return id;
        }

        Job Find(string id, Call c)
        {
            Job job;
            lock (jobs) jobs.TryGetValue(id ?? "", out job);
            if (job == null || job.User != c.User)
            {
                c.Failures.Add(new Failure(Store.CodeNotFound, "no such file id", "_param.fileId", id ?? ""));
                return null;
            }
            return job;
        }

        public int State(string id, Call c)
        {
            return Find(id, c) == null ? 0 : Generated;
        }

        public string Url(string id, Call c)
        {
            Job job = Find(id, c);
            return job == null ? null : server.BaseUrl + "/files/" + job.Files.Values.First();
        }

        public string Md5(string id)
        {
            Job job;
            lock (jobs) jobs.TryGetValue(id ?? "", out job);
            return job == null ? null : Hash(job.Files.Values.First());
        }

        string Hash(string key)
        {
            byte[] content;
            lock (files) content = files[key];
            using (MD5 md5 = MD5.Create()) return BitConverter.ToString(md5.ComputeHash(content)).Replace("-", "").ToLowerInvariant();
        }

        /// <summary>GET /files/{key}: the file, or the bytes from a Range start on.</summary>
        public void Serve(HttpListenerContext ctx)
        {
            string key = ctx.Request.Url.AbsolutePath.Substring(ctx.Request.Url.AbsolutePath.IndexOf("/files/", StringComparison.Ordinal) + "/files/".Length);
            byte[] content;
            lock (files) files.TryGetValue(key, out content);
            if (content == null)
            {
                Server.Reply(ctx, 404, "text/plain", Encoding.ASCII.GetBytes("no such file"));
                return;
            }
            string range = ctx.Request.Headers["Range"];
            long from;
            // Only the start of a Range header is read and the end is ignored, so "bytes=100-199"
            // on a 1000-byte file still gets status 206 with bytes 100 to 999. A server that
            // follows the HTTP range rules would send only bytes 100 to 199. A start of 0, a start
            // past the end, or a suffix form such as "bytes=-500" falls through to the whole file
            // with status 200.
            if (range != null && range.StartsWith("bytes=", StringComparison.Ordinal) && long.TryParse(range.Substring(6).Split('-')[0], out from) && from > 0 && from < content.Length)
            {
                ctx.Response.AddHeader("Content-Range", "bytes " + from + "-" + (content.Length - 1) + "/" + content.Length);
                Server.Reply(ctx, 206, "application/octet-stream", content.Skip((int)from).ToArray());
                return;
            }
            Server.Reply(ctx, 200, "application/octet-stream", content);
        }

        // ---- Phoenix: one zipped tab file per level ----

        /// <summary>
        /// The account's files (getAllObjects); with a time, those of what was added or changed since then
        /// (getAllChangedObjects), in the layouts the DownloadRecent*Task readers take: one more column than the
        /// full files each, the keywords' before the mobile quality, the sublinks' before the pairs.
        /// </summary>
        public string PhoenixAccountFiles(JObject user, JToken campaignIds, DateTime? since = null)
        {
            List<long> wanted = Store.Many(campaignIds).Select(t => Store.ToLong(t) ?? 0).ToList();
            JObject account = (JObject)Store.Platform(user, Store.Phoenix)["account"];
            List<JObject> campaigns = Store.Items(user, Store.PCampaign).Children<JObject>()
                .Where(o => wanted.Count == 0 || wanted.Contains((long)o["campaignId"])).ToList();
            HashSet<long> campaignSet = new HashSet<long>(campaigns.Select(o => (long)o["campaignId"]));
            List<JObject> adgroups = Store.Items(user, Store.PAdgroup).Children<JObject>().Where(o => campaignSet.Contains(Store.ToLong(o["campaignId"]) ?? 0)).ToList();
            Dictionary<long, long> campaignOf = adgroups.ToDictionary(o => (long)o["adgroupId"], o => (long)o["campaignId"]);
            List<JObject> keywords = Store.Items(user, Store.PKeyword).Children<JObject>().Where(o => campaignOf.ContainsKey(Store.ToLong(o["adgroupId"]) ?? 0)).ToList();
            List<JObject> creatives = Store.Items(user, Store.PCreative).Children<JObject>().Where(o => campaignOf.ContainsKey(Store.ToLong(o["adgroupId"]) ?? 0)).ToList();

            string stamp = DateTime.Now.ToString("yyyyMMdd-HHmmss");
            Func<IEnumerable<JObject>, IEnumerable<JObject>> changed = list => since == null ? list : list.Where(o => Changes.After(o, since.Value)).ToList();
            Func<string, string, IEnumerable<string>, int, string> zip = (level, header, rows, extra) => since == null ? PhoenixZip(level, stamp, header, rows)
                : PhoenixZip(level, stamp, Insert(header, extra, "-"), rows.Select(r => Insert(r, extra, "0")));
            Dictionary<string, string> entries = new Dictionary<string, string>();
            // DownloadAccountTask takes a row of 12 columns, and its ParseCSV drops an empty last one: an empty
            // weekly budget is written "-", which it reads as none.
            entries["account"] = PhoenixZip("account", stamp, "userid\tbalance\tcost\tpayment\tbudgetType\tbudget\tregionTarget\texcludeIp\topenDomains\tregDomain\tbudgetOfflineTime\tweeklyBudget",
                new[] { Row(account["userid"], account["balance"], account["cost"], account["payment"], account["budgetType"], account["budget"], List(account["regionTarget"]),
                    List(account["excludeIp"]), List(account["openDomains"]), account["regDomain"], "", List(account["weeklyBudget"]) == "" ? "-" : List(account["weeklyBudget"])) });
            entries["campaign"] = zip("campaign", "campaignId\tcampaignName\tbudget\tregionTarget\texcludeIp\tnegativeWords\texactNegativeWords\tschedule\tbudgetOfflineTime\tshowProb\tdevice\tpriceRatio\tpause\tstatus",
                changed(campaigns).Select(o => Row(o["campaignId"], o["campaignName"], o["budget"], List(o["regionTarget"]), List(o["excludeIp"]), List(o["negativeWords"]), List(o["exactNegativeWords"]),
                    string.Join("||", Store.Many(o["schedule"]).Select(s => s["weekDay"] + "**" + s["startHour"] + "**" + s["endHour"])), "", o["showProb"], o["device"], o["priceRatio"], o["pause"], o["status"])), 14);
            entries["adgroup"] = zip("adgroup", "campaignId\tadgroupId\tadgroupName\tmaxPrice\tnegativeWords\texactNegativeWords\tpause\tstatus",
                changed(adgroups).Select(o => Row(o["campaignId"], o["adgroupId"], o["adgroupName"], o["maxPrice"], List(o["negativeWords"]), List(o["exactNegativeWords"]), o["pause"], o["status"])), 8);
            // The second-last flag column is 0: an object online (1 would be a draft).
            entries["keyword"] = zip("keyword", "campaignId\tadgroupId\tkeywordId\tkeyword\tprice\tpcDestinationUrl\tmobileDestinationUrl\tmatchType\tpause\tstatus\tquality\ttemp\tmobileQuality",
                changed(keywords).Select(o => Row(campaignOf[(long)o["adgroupId"]], o["adgroupId"], o["keywordId"], o["keyword"], o["price"], o["pcDestinationUrl"], o["mobileDestinationUrl"],
                    o["matchType"], o["pause"], o["status"], o["quality"] ?? 0, 0, o["mobileQuality"] ?? 0)), 12);
            entries["creative"] = zip("creative", "campaignId\tadgroupId\tcreativeId\ttitle\tdescription1\tdescription2\tpcDestinationUrl\tpcDisplayUrl\tmobileDestinationUrl\tmobileDisplayUrl\tpause\tstatus\ttemp",
                changed(creatives).Select(o => Row(campaignOf[(long)o["adgroupId"]], o["adgroupId"], o["creativeId"], o["title"], o["description1"], o["description2"], o["pcDestinationUrl"],
                    o["pcDisplayUrl"], o["mobileDestinationUrl"], o["mobileDisplayUrl"], o["pause"], o["status"], 0)), 13);
            // The sublinks (the new creatives): optype 0 is a sublink online, then five description/URL pairs.
            List<JObject> sublinks = Store.Items(user, Store.PSublink).Children<JObject>().Where(o => campaignOf.ContainsKey(Store.ToLong(o["adgroupId"]) ?? 0)).ToList();
            entries["sublink"] = zip("sublink", "campaignId\tadgroupId\tsublinkId\tpause\tstatus\toptype\tdescription1\turl1\tdescription2\turl2\tdescription3\turl3\tdescription4\turl4\tdescription5\turl5",
                changed(sublinks).Select(o => Row(new object[] { campaignOf[(long)o["adgroupId"]], o["adgroupId"], o["sublinkId"], o["pause"], o["status"], 0 }
                    .Concat(Enumerable.Range(0, 5).SelectMany(i => { JToken info = Store.Many(o["sublinkInfos"]).ElementAtOrDefault(i); return new object[] { info == null ? null : info["description"], info == null ? null : info["destinationUrl"] }; })).ToArray())), 6);
            return NewJob(user, entries);
        }

        /// <summary>getFilePath's FilePathType, its members in their declared order.</summary>
        public JObject PhoenixPaths(string id, Call c)
        {
            Job job = Find(id, c);
            if (job == null) return null;
            JObject paths = new JObject();
            foreach (string level in new[] { "account", "campaign", "adgroup", "keyword", "creative" })
            {
                paths[level + "FilePath"] = server.BaseUrl + "/files/" + job.Files[level];
                paths[level + "FileMd5"] = Hash(job.Files[level]);
            }
            // The sublinks come as the first of the new creatives' files.
            paths["newCreativeFilePaths"] = new JArray(server.BaseUrl + "/files/" + job.Files["sublink"]);
            paths["newCreativeFileMd5s"] = new JArray(Hash(job.Files["sublink"]));
            return paths;
        }

        /// <summary>A tab-joined row with a value put in at a column.</summary>
        static string Insert(string row, int at, string value)
        {
            List<string> columns = row.Split('\t').ToList();
            columns.Insert(at, value);
            return string.Join("\t", columns);
        }

        string PhoenixZip(string level, string stamp, string header, IEnumerable<string> rows)
        {
            string entry = level + "-" + stamp + ".csv";
            return AddFile(level + ".zip", Zip(new Dictionary<string, byte[]> { { entry, Gb2312.GetBytes(header + "\r\n" + string.Concat(rows.Select(r => r + "\r\n"))) } }));
        }

        // ---- Beidou: one zip of tab files ----

        public string BeidouAccountFile(JObject user, JToken campaignIds)
        {
            List<long> wanted = Store.Many(campaignIds).Select(t => Store.ToLong(t) ?? 0).ToList();
            JObject account = (JObject)Store.Platform(user, Store.Beidou)["account"];
            List<JObject> campaigns = Store.Items(user, Store.BCampaign).Children<JObject>()
                .Where(o => wanted.Count == 0 || wanted.Contains((long)o["campaignId"])).ToList();
            HashSet<long> campaignSet = new HashSet<long>(campaigns.Select(o => (long)o["campaignId"]));
            List<JObject> groups = Store.Items(user, Store.BGroup).Children<JObject>().Where(o => campaignSet.Contains(Store.ToLong(o["campaignId"]) ?? 0)).ToList();
            Dictionary<long, long> campaignOf = groups.ToDictionary(o => (long)o["groupId"], o => (long)o["campaignId"]);
            List<JObject> ads = Store.Items(user, Store.BAd).Children<JObject>().Where(o => campaignOf.ContainsKey(Store.ToLong(o["groupId"]) ?? 0)).ToList();
            List<JObject> keywords = Store.Items(user, Store.BKeyword).Children<JObject>().Where(o => campaignOf.ContainsKey(Store.ToLong(o["groupId"]) ?? 0)).ToList();

            // A group's trades are those addTrade gave it (GroupConfigService's "Trade" settings), "|"-joined as the reader splits them.
            JToken tradeSettings = Store.Platform(user, Store.Beidou)["groupSettings"]?["Trade"];
            Func<JObject, string> tradesOf = o => string.Join("|", Store.Many(tradeSettings).Where(t => Store.ToLong(t["groupId"]) == (long)o["groupId"]).SelectMany(t => Store.Many(t["trade"])));

            Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>();
            entries["account.txt"] = Tab("userid\tusername\tbalance", new[] { Row(account["userid"], account["username"] ?? user["username"], account["balance"]) });
            entries["campaign.txt"] = Tab("campaignId\tcampaignName\tbudget\tstatus\tstartDate\tendDate\tschedule\tdevice\twirelessBidRatio\tisOsEnabled\tos",
                campaigns.Select(o => Row(o["campaignId"], o["campaignName"], o["budget"], o["status"], Day(o["startDate"]), Day(o["endDate"]), "",
                    o["device"], o["wirelessBidRatio"], (bool?)o["isOsEnabled"] == true ? 1 : 0, string.Join("|", Store.Many(o["os"])))));
            entries["group.txt"] = Tab("groupId\tgroupName\tcampaignId\ttype\tprice\tstatus\trange\tsites\ttrades\ttargetType\t-\tregions\tsites2\texcludeIp\taliveDays\texcludeGender\tqueryType\tinterestType",
                groups.Select(o => Row(o["groupId"], o["groupName"], o["campaignId"], o["type"], o["price"], o["status"], (bool?)o["isAllSite"] == true ? 1 : 0, "", tradesOf(o), o["targetType"], "", "", "", "", "", o["excludeGender"], "", "")));
            entries["ad.txt"] = Tab("adId\tgroupId\tcampaignId\tstatus\ttype\ttitle\tdestinationUrl\tdisplayUrl\tdescription1\tdescription2\timageUrl\twidth\theight\tappDestinationUrl\tappDisplayUrl",
                ads.Select(o => Row(o["adId"], o["groupId"], campaignOf[(long)o["groupId"]], o["status"], o["type"], o["title"], o["destinationUrl"], o["displayUrl"],
                    o["description1"], o["description2"], "", o["width"], o["height"], o["appDestinationUrl"], o["appDisplayUrl"])));
            entries["kt.txt"] = Tab("keywordId\tgroupId\tcampaignId\tkeyword\tstatus\tpattern",
                keywords.Select(o => Row(o["keywordId"], o["groupId"], campaignOf[(long)o["groupId"]], o["keyword"], o["status"] ?? 0, o["pattern"])));
            return NewJob(user, new Dictionary<string, string> { { "account", AddFile("account.zip", Zip(entries)) } });
        }

        static byte[] Tab(string header, IEnumerable<string> rows)
        {
            return Utf8.GetBytes(header + "\r\n" + string.Concat(rows.Select(r => r + "\r\n")));
        }

        static string Day(JToken date)
        {
            DateTime d;
            return date != null && DateTime.TryParse(date.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d.ToString("yyyyMMdd") : "";
        }

        // ---- reports: one row per object and day, the figures summed up from the store ----

        /// <summary>
        /// The Phoenix report's headings, as the program's readers (DataAccess/PhoenixReportFile,
        /// Dashboard/Report/Report*Job) name the columns.
        /// </summary>
        static readonly Dictionary<string, string> PhoenixHeadings = new Dictionary<string, string>
        {
            { "date", "日期" }, { "accountId", "账户ID" }, { "account", "账户" }, { "campaignId", "推广计划ID" }, { "campaign", "推广计划" },
            { "adgroupId", "推广单元ID" }, { "adgroup", "推广单元" }, { "creativeId", "创意ID" }, { "title", "创意标题" },
            { "keywordId", "关键词keywordID" }, { "keyword", "关键词" }, { "impression", "展现量" }, { "click", "点击量" }, { "cost", "消费" },
            { "ctr", "点击率" }, { "cpc", "平均点击价格" }, { "cpm", "千次展现消费" }, { "position", "平均排名" }, { "conversion", "转化" },
        };

        /// <summary>
        /// Phoenix levelOfDetails 2 account, 3 campaign, 5 ad group, 7 creative, 11 keyword; Beidou reportType
        /// 1 account, 2 campaign, 3 group, 4 ad, 5 keyword. The columns: date, account id and name, the ids and
        /// names down to the level, then the figures (Beidou: impressions, clicks, cost, ctr, cpm, average price;
        /// Phoenix: the performanceData asked for); a row per day, or one for the whole range when unitOfTime is 8.
        /// Beidou's are as BeidouPerformanceFileUtil reads them (UTF-8, dates yyyyMMdd); Phoenix's as its readers
        /// read them (GB2312, the PhoenixHeadings, dates yyyy-MM-dd, the ctr a percentage).
        /// </summary>
        public string Report(JObject user, string platform, JObject request)
        {
            request = request ?? new JObject();
            bool phoenix = platform == Store.Phoenix;
            if (phoenix && SearchTerms.Asked(request))
                return NewJob(user, new Dictionary<string, string> { { "report", AddFile("report.csv", Utf8.GetBytes(SearchTerms.Report(Store, user, request))) } });
            int level = (int)(Store.ToLong(request[phoenix ? "levelOfDetails" : "reportType"]) ?? 0);
            string depth = phoenix
                ? (level == 2 ? "account" : level == 5 ? "adgroup" : level == 7 ? "creative" : level == 11 ? "keyword" : "campaign")
                : (level == 1 ? "account" : level == 3 ? "adgroup" : level == 4 ? "creative" : level == 5 ? "keyword" : "campaign");
            string[] metrics = phoenix ? Store.Many(request["performanceData"]).Select(t => (string)t).ToArray() : new string[0];
            if (metrics.Length == 0) metrics = phoenix ? new[] { "impression", "click", "cost", "ctr", "cpc", "cpm" } : new[] { "impression", "click", "cost", "ctr", "cpm", "cpc" };

            Kind campaignKind = phoenix ? Store.PCampaign : Store.BCampaign, groupKind = phoenix ? Store.PAdgroup : Store.BGroup;
            Kind adKind = phoenix ? Store.PCreative : Store.BAd, wordKind = phoenix ? Store.PKeyword : Store.BKeyword;
            // The figures live on the creatives/ads (and keywords); higher levels add up their creatives.
            Kind leafKind = depth == "keyword" ? wordKind : adKind;
            JObject account = (JObject)Store.Platform(user, platform)["account"];
            string accountName = (string)(account["username"] ?? user["username"]);
            DateTime start = Date(request["startDate"]) ?? DateTime.Today, end = Date(request["endDate"]) ?? start;
            if ((end - start).TotalDays > 366) end = start.AddDays(366);

            List<string> rows = new List<string>();
            foreach (IGrouping<string, JObject> g in Store.Items(user, leafKind).Children<JObject>().GroupBy(o => Key(user, platform, depth, o, leafKind)))
            {
                if (g.Key == null) continue;
                double[] day = new double[5];
                foreach (JObject o in g)
                    for (int i = 0; i < 5; i++) day[i] += Store.ToDouble(o[Daily]?[new[] { "impression", "click", "cost", "conversion", "position" }[i]]) ?? 0;
                if (g.Count() > 1) day[4] /= g.Count();
                JObject leaf = g.First();
                JObject group = Store.Find(user, groupKind, Store.ToLong(leaf[groupKind.Id]) ?? 0);
                JObject campaign = group == null ? null : Store.Find(user, campaignKind, Store.ToLong(group[campaignKind.Id]) ?? 0);
                List<object> names = new List<object> { account["userid"], accountName };
                if (depth != "account") names.AddRange(new object[] { campaign?[campaignKind.Id], campaign?["campaignName"] });
                if (depth == "adgroup" || depth == "creative" || depth == "keyword") names.AddRange(new object[] { group?[groupKind.Id], group?[phoenix ? "adgroupName" : "groupName"] });
                if (depth == "creative") names.AddRange(phoenix ? new object[] { leaf["creativeId"], leaf["title"] } : new object[] { leaf["adId"], leaf["title"], "" });
                if (depth == "keyword") names.AddRange(new object[] { leaf[wordKind.Id], leaf["keyword"] });
                // unitOfTime 8 (as the area and search-term reports ask) is one row for the whole range.
                int days = (int)(end.Date - start.Date).TotalDays + 1;
                bool summary = (int?)Store.ToLong(request["unitOfTime"]) == 8;
                if (summary) for (int i = 0; i < 4; i++) day[i] *= days;
                for (DateTime d = start.Date; d <= end.Date; d = d.AddDays(summary ? days : 1))
                {
                    List<object> row = new List<object> { d.ToString(phoenix ? "yyyy-MM-dd" : "yyyyMMdd") };
                    row.AddRange(names);
                    row.AddRange(metrics.Select(m => (object)Metric(m, day, phoenix)));
                    rows.Add(Row(row.ToArray()));
                }
            }
            string head = "date\taccountId\taccount" + (depth == "account" ? "" : "\tcampaignId\tcampaign")
                + (depth == "adgroup" || depth == "creative" || depth == "keyword" ? "\tadgroupId\tadgroup" : "")
                + (depth == "creative" ? (phoenix ? "\tcreativeId\ttitle" : "\tadId\ttitle\t-") : "") + (depth == "keyword" ? "\tkeywordId\tkeyword" : "")
                + "\t" + string.Join("\t", metrics);
            if (phoenix) head = string.Join("\t", head.Split('\t').Select(h => PhoenixHeadings.ContainsKey(h) ? PhoenixHeadings[h] : h));
            string key = AddFile("report.csv", (phoenix ? Gb2312 : Utf8).GetBytes(head + "\r\n" + string.Concat(rows.Select(r => r + "\r\n"))));
            return NewJob(user, new Dictionary<string, string> { { "report", key } });
        }

        /// <summary>The object a leaf's figures count toward at the report's level.</summary>
        string Key(JObject user, string platform, string depth, JObject leaf, Kind leafKind)
        {
            Kind groupKind = platform == Store.Phoenix ? Store.PAdgroup : Store.BGroup;
            JObject group = Store.Find(user, groupKind, Store.ToLong(leaf[groupKind.Id]) ?? 0);
            if (group == null) return null;
            switch (depth)
            {
                case "account": return "a";
                case "campaign": return "c" + group["campaignId"];
                case "adgroup": return "g" + group[groupKind.Id];
                default: return "l" + leaf[leafKind.Id];
            }
        }

        static string Metric(string name, double[] d, bool percent)
        {
            double impression = d[0], click = d[1], cost = d[2];
            switch (name.ToLowerInvariant())
            {
                case "impression": case "srchs": return impression.ToString(CultureInfo.InvariantCulture);
                case "click": case "clks": return click.ToString(CultureInfo.InvariantCulture);
                case "cost": return cost.ToString("0.00", CultureInfo.InvariantCulture);
                case "ctr": return percent ? (impression == 0 ? 0 : click / impression * 100).ToString("0.00", CultureInfo.InvariantCulture) + "%"
                        : (impression == 0 ? 0 : click / impression).ToString("0.0000", CultureInfo.InvariantCulture);
                case "cpc": case "acp": return (click == 0 ? 0 : cost / click).ToString("0.00", CultureInfo.InvariantCulture);
                case "cpm": return (impression == 0 ? 0 : cost / impression * 1000).ToString("0.00", CultureInfo.InvariantCulture);
                case "conversion": return d[3].ToString(CultureInfo.InvariantCulture);
                case "position": return d[4].ToString("0.0", CultureInfo.InvariantCulture);
                default: return "0";
            }
        }

        static DateTime? Date(JToken t)
        {
            DateTime d;
            return t != null && DateTime.TryParse(t.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : (DateTime?)null;
        }

        // ---- shared ----

        /// <summary>Tab-joined values; a list joined by "||"; bools as True/False, numbers invariant.</summary>
        static string Row(params object[] values)
        {
            return string.Join("\t", values.Select(v =>
            {
                JToken t = v as JToken;
                if (t != null)
                {
                    if (t.Type == JTokenType.Null) return "";
                    if (t.Type == JTokenType.Float) return ((double)t).ToString(CultureInfo.InvariantCulture);
                    v = t.Type == JTokenType.Boolean ? ((bool)t ? "True" : "False") : t.ToString();
                }
                return Convert.ToString(v, CultureInfo.InvariantCulture).Replace("\t", " ").Replace("\r", " ").Replace("\n", " ");
            }));
        }

        static string List(JToken t)
        {
            return string.Join("||", Store.Many(t).Select(x => x.ToString()));
        }

        static byte[] Zip(Dictionary<string, byte[]> entries)
        {
            using (MemoryStream m = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(m, ZipArchiveMode.Create, true))
                {
                    foreach (KeyValuePair<string, byte[]> e in entries)
                        using (Stream s = zip.CreateEntry(e.Key).Open()) s.Write(e.Value, 0, e.Value.Length);
                }
                return m.ToArray();
            }
        }
    }
}
