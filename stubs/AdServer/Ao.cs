// Stand-in for the account optimisation service on slot 3 (ProductService.api, service
// "NikonAPI2DR"; com.phoenix.v2.ProductService through AOServiceEncap): the method names the call,
// parameterJSON carries the request and responseData the answer, both JSON. Suggestions are worked
// out from the store, with the fields AODownloadTask and AOOnlineDataManager read: package 1 finds
// the paused campaigns (opttypeid 106) and the paused ad groups (108) whose creatives had
// impressions; package 2 the account (201) and the campaigns (202) whose day's cost has reached 90%
// of their daily budget, suggesting half as much budget again; package 3 the keywords below three
// stars (303, by quality code); package 4 has the account's keywords as its core words (401, with
// why each is held back); package 5 the words that the keyword recommendation (Words) finds for
// the words of the account's creatives and that it lacks (501), or for a searched word (505), each
// put in the ad group the keyword grouping picks.
// Package 3's chart (getFlashData) counts the account's keywords by stars on each day of the last
// week (a keyword from the day it was added; the store keeps no earlier quality, so each counts at
// its present stars), with the newest day's change on the day before.
// Every package is ready at once (aostatus 0). The quick account build's service (EosAPI2DR) comes
// the same way and is answered by Eos.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AdServer
{
    public static class Ao
    {
        /// <summary>Share of the daily budget that the day's cost must reach for a budget suggestion.</summary>
        const double Reached = 0.9;
        /// <summary>The suggested budget: the budget times this.</summary>
        const double Raise = 1.5;
        /// <summary>The service's quality code for three stars.</summary>
        const int ThreeStars = 30;
        /// <summary>
        /// The service's quality codes by the store's keyword quality (the program's codes: old 1-3,
        /// one star 11-13, two stars 21-22), as the program's ConvertQuality turns them back.
        /// </summary>
        static readonly Dictionary<int, int> QualityCodes = new Dictionary<int, int> { { 1, 12 }, { 2, 23 }, { 3, ThreeStars }, { 11, 13 }, { 12, 12 }, { 13, 11 }, { 21, 23 }, { 22, 21 } };
        /// <summary>The service's match codes by the store's match type (1 exact, 2 phrase, 3 broad).</summary>
        static readonly int[] MatchCodes = { 0, 15, 31, 63 };

        public static string Api(Server server, Call call)
        {
            string method = (string)call.Request["methodName"];
            JObject request = string.IsNullOrEmpty((string)call.Request["parameterJSON"]) ? new JObject() : JObject.Parse((string)call.Request["parameterJSON"]);
            JObject answer;
            if ((string)call.Request["serviceName"] == Eos.Service)
                return Eos.Api(server, call, method, request)?.ToString(Formatting.None);
            switch (method)
            {
                case "getAoPackageStatus":
                    answer = new JObject(new JProperty("aostatus", 0), new JProperty("reqid", (string)request["reqid"] ?? Guid.NewGuid().ToString("N")),
                        new JProperty("aoPackageItems", new JArray(Ids(request["pkgids"]).Select(id => new JObject(
                            new JProperty("pkgid", id), new JProperty("newoptnum", Abstract(server, call.User, id).Count(i => (int)i["hasproblem"] == 1)),
                            new JProperty("data", new JObject()))))));
                    break;
                case "getAoAbstract":
                    answer = new JObject(new JProperty("aostatus", 0),
                        new JProperty("absresitems", new JArray(Ids(request["pkgids"]).SelectMany(id => Abstract(server, call.User, id)))));
                    break;
                case "getAoDetail":
                    answer = Detail(server, call.User, request);
                    break;
                case "getFlashData":
                    answer = Flash(server, call.User, (int)(Store.ToLong(request["pkgid"]) ?? 0));
                    break;
                case "generateCoreWord":
                case "deleteCoreWord":
                    answer = new JObject(new JProperty("aostatus", 0));
                    break;
                default:
                    call.Failures.Add(new Failure(Store.CodeRefused, "method " + method + " is not served by the stand-in server", "methodName", method ?? ""));
                    return null;
            }
            return answer.ToString(Formatting.None);
        }

        static IEnumerable<int> Ids(JToken pkgids)
        {
            return Store.Many(pkgids).Select(t => (int)(Store.ToLong(t) ?? 0));
        }

        /// <summary>The summary items of a package (see the top of this file); for package 2 the account's (201) and the campaigns' (202) budget checks.</summary>
        static List<JObject> Abstract(Server server, JObject user, int pkgid)
        {
            List<JObject> items = new List<JObject>();
            if (pkgid == 1)
            {
                items.Add(Item(106, Paused(server, user).Any(), new JObject(new JProperty("decrtype", "1")), null));
                items.Add(Item(108, PausedGroups(server, user).Any(), new JObject(new JProperty("decrtype", "1")), null));
            }
            else if (pkgid == 3)
            {
                // Per star type (1 or 2, the code's tens) the count of the keywords of each of its codes.
                JArray stars = new JArray(Keywords(server.Store, user).Select(Quality).Where(q => q != ThreeStars).GroupBy(q => q / 10)
                    .Select(t => new JObject(new[] { Text("startype", t.Key) }.Concat(t.GroupBy(q => q).Select(q => Text("word_cnt_" + q.Key, q.Count()))))));
                items.Add(Item(303, stars.Count > 0, new JObject(), stars));
            }
            else if (pkgid == 5)
            {
                int count = NewWords(server, user, null).Count;
                items.Add(Item(501, count > 0, new JObject(Text("totalnum", count), Text("totalrecmnum", count)), null));
            }
            if (pkgid != 2) return items;
            JObject account = (JObject)server.Store.Platform(user, Store.Phoenix)["account"];
            int budgetType = (int)(Store.ToLong(account["budgetType"]) ?? 0);
            bool accountShort = budgetType == 1 && Short(Store.ToDouble(account["budget"]), Store.ToDouble(account["cost"]));
            items.Add(Item(201, accountShort, new JObject(new JProperty("bgttype", budgetType.ToString(CultureInfo.InvariantCulture))), null));
            JArray plans = new JArray(server.Store.Items(user, Store.PCampaign).Children<JObject>()
                .Where(c => Short(Store.ToDouble(c["budget"]), CampaignDaily(server, user, c, "cost")))
                .Select(c => new JObject(new JProperty("planid", ((long)c["campaignId"]).ToString(CultureInfo.InvariantCulture)),
                    new JProperty("planname", (string)c["campaignName"]), new JProperty("optmd5", "0"), new JProperty("bgttype", "1"))));
            items.Add(Item(202, plans.Count > 0, new JObject(), plans));
            return items;
        }

        static JObject Item(int opttypeid, bool problem, JObject data, JArray compData)
        {
            return new JObject(new JProperty("opttypeid", opttypeid), new JProperty("status", 0), new JProperty("hasproblem", problem ? 1 : 0),
                new JProperty("optmd5", 0), new JProperty("opttime", 0), new JProperty("data", data), new JProperty("compData", compData ?? new JArray()));
        }

        /// <summary>A value as the service's data maps hold it: as text.</summary>
        static JProperty Text(string name, object value)
        {
            return new JProperty(name, value is JValue ? (string)(JValue)value : Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The details of a summary item, of the core words (401) or of a searched word (505): for the
        /// budgets the suggested budget of the account or of the campaign the condition names.
        /// </summary>
        static JObject Detail(Server server, JObject user, JObject request)
        {
            Store store = server.Store;
            int opttypeid = (int)(Store.ToLong(request["opttypeid"]) ?? 0);
            JArray items = new JArray();
            double? budget = null;
            JObject commData = new JObject();
            IEnumerable<JObject> rows = Enumerable.Empty<JObject>();
            if (opttypeid == 201)
                budget = Store.ToDouble(server.Store.Platform(user, Store.Phoenix)["account"]["budget"]);
            else if (opttypeid == 202)
                budget = Store.ToDouble(server.Store.Find(user, Store.PCampaign, Store.ToLong(request.SelectToken("condition.planid")) ?? 0)?["budget"]);
            else if (opttypeid == 106)
            {
                // A day's impressions before the pause and none since (the dates in milliseconds).
                long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
                commData = new JObject(Text("begindate", now - 86400000L), Text("enddate", now));
                rows = Paused(server, user).Select(p => new JObject(Text("planid", p.Key["campaignId"]), Text("planname", p.Key["campaignName"]),
                    Text("beginvalue", p.Value), Text("endvalue", 0), Text("decr", p.Value)));
            }
            else if (opttypeid == 108)
            {
                long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
                commData = new JObject(Text("begindate", now - 86400000L), Text("enddate", now));
                rows = PausedGroups(server, user).Select(p => new JObject(Text("unitid", p.Key["adgroupId"]), Text("unitname", p.Key["adgroupName"]),
                    Text("planid", p.Key["campaignId"]), Text("planname", store.Find(user, Store.PCampaign, (long)p.Key["campaignId"])?["campaignName"] ?? ""),
                    Text("beginvalue", p.Value), Text("endvalue", 0), Text("decr", p.Value)));
            }
            else if (opttypeid == 303)
                rows = Keywords(store, user).Where(k => Quality(k) + "_word" == (string)request.SelectToken("condition.extra"))
                    .Select(k => KeywordRow(store, user, k, Text("isopted", 0)));
            else if (opttypeid == 401)
                rows = Keywords(store, user).Select(k =>
                {
                    JObject g = store.Find(user, Store.PAdgroup, Store.ToLong(k["adgroupId"]) ?? 0);
                    bool held = (bool?)g?["pause"] == true || (bool?)store.Find(user, Store.PCampaign, Store.ToLong(g?["campaignId"]) ?? 0)?["pause"] == true;
                    double position = Store.ToDouble(k[Files.Daily]?["position"]) ?? 0;
                    // Why it is held back: its ad group or campaign paused (0x20, group paused), a
                    // quality below three stars (0x40) or a place below the first (2).
                    int reason = held ? 0x20 : Quality(k) != ThreeStars ? 0x40 : position > 1 ? 2 : 0;
                    JObject row = KeywordRow(store, user, k, Text("showqstat", Quality(k)), Text("reason", reason), Text("noshowreason", held ? 2 : 0),
                        Text("wmatch", MatchCodes[(int)(Store.ToLong(k["matchType"]) ?? 3)]), Text("pausestat", (bool?)k["pause"] == true ? 1 : 0),
                        Text("wordid", k["keywordId"]), Text("qdump", Quality(k) != ThreeStars ? 1 : 0), Text("provavgrank", (int)Math.Round(position)),
                        Text("paysum", k[Files.Daily]?["cost"] ?? 0), Text("clks", k[Files.Daily]?["click"] ?? 0), Text("unitbid", g?["maxPrice"]));
                    row["prefideaid"] = row["ideaid"];
                    if (k["price"] != null && k["price"].Type != JTokenType.Null) row.Add(Text("bid", k["price"]));
                    return row;
                });
            else if (opttypeid == 501 || opttypeid == 505)
                rows = NewWords(server, user, opttypeid == 505 ? (string)request.SelectToken("condition.searchword") : null);
            if (budget.HasValue)
                items.Add(new JObject(new JProperty("data", new JObject(
                    new JProperty("suggestbudget", Math.Round(budget.Value * Raise, 2).ToString(CultureInfo.InvariantCulture))))));
            foreach (JObject row in rows)
                items.Add(new JObject(new JProperty("data", row)));
            return new JObject(new JProperty("aostatus", 0), new JProperty("totalnum", items.Count), new JProperty("optmd5", 0),
                new JProperty("commData", commData), new JProperty("detailresitems", items));
        }

        static IEnumerable<JObject> Keywords(Store store, JObject user)
        {
            return store.Items(user, Store.PKeyword).Children<JObject>();
        }

        /// <summary>The service's quality code of a keyword: 30 for three stars (or none given).</summary>
        static int Quality(JObject keyword)
        {
            int code;
            return QualityCodes.TryGetValue((int)(Store.ToLong(keyword["quality"]) ?? 0), out code) ? code : ThreeStars;
        }

        /// <summary>A keyword's, its ad group's and its campaign's ids and names and its ad group's first creative, with more fields.</summary>
        static JObject KeywordRow(Store store, JObject user, JObject keyword, params JProperty[] more)
        {
            JObject g = store.Find(user, Store.PAdgroup, Store.ToLong(keyword["adgroupId"]) ?? 0);
            JObject c = store.Find(user, Store.PCampaign, Store.ToLong(g?["campaignId"]) ?? 0);
            JObject creative = store.Items(user, Store.PCreative).Children<JObject>().FirstOrDefault(a => Store.ToLong(a["adgroupId"]) == Store.ToLong(g?["adgroupId"]));
            return new JObject(new[] { Text("winfoid", keyword["keywordId"]), Text("showword", keyword["keyword"]), Text("planid", c?["campaignId"]),
                Text("planname", c?["campaignName"]), Text("unitid", g?["adgroupId"]), Text("unitname", g?["adgroupName"]), Text("ideaid", creative?["creativeId"] ?? "") }.Concat(more));
        }

        /// <summary>The paused campaigns whose creatives had impressions, with their day's impressions.</summary>
        static IEnumerable<KeyValuePair<JObject, double>> Paused(Server server, JObject user)
        {
            return server.Store.Items(user, Store.PCampaign).Children<JObject>().Where(c => (bool?)c["pause"] == true)
                .Select(c => new KeyValuePair<JObject, double>(c, CampaignDaily(server, user, c, "impression"))).Where(p => p.Value > 0);
        }

        /// <summary>The paused ad groups whose creatives had impressions, with their day's impressions.</summary>
        static IEnumerable<KeyValuePair<JObject, double>> PausedGroups(Server server, JObject user)
        {
            return server.Store.Items(user, Store.PAdgroup).Children<JObject>().Where(g => (bool?)g["pause"] == true)
                .Select(g => new KeyValuePair<JObject, double>(g, server.Store.Items(user, Store.PCreative).Children<JObject>()
                    .Where(c => Store.ToLong(c["adgroupId"]) == Store.ToLong(g["adgroupId"])).Sum(c => Store.ToDouble(c[Files.Daily]?["impression"]) ?? 0)))
                .Where(p => p.Value > 0);
        }

        /// <summary>
        /// The quality chart of package 3 (see the top of this file): per day of the last week the
        /// keywords added by its end, by stars, and as desc the last day's change on the day before.
        /// </summary>
        static JObject Flash(Server server, JObject user, int pkgid)
        {
            JArray days = new JArray();
            JObject desc = new JObject();
            if (pkgid == 3)
            {
                List<JObject> keywords = Keywords(server.Store, user).ToList();
                int[] counts = null, before = null;
                for (DateTime day = DateTime.Today.AddDays(-6); day <= DateTime.Today; day = day.AddDays(1))
                {
                    before = counts;
                    counts = new int[4];
                    foreach (JObject k in keywords.Where(k => (Changes.Time(k["addTime"]) ?? DateTime.MinValue) < day.AddDays(1)))
                        counts[Quality(k) / 10]++;
                    days.Add(new JObject(Text("date", day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                        Text("star1num", counts[1]), Text("star2num", counts[2]), Text("star3num", counts[3])));
                }
                desc = new JObject(Enumerable.Range(1, 3).Select(n => Text("star" + n + "num", counts[n] - before[n])));
            }
            return new JObject(new JProperty("aostatus", 0), new JProperty("desc", desc), new JProperty("listData", days));
        }

        /// <summary>
        /// Words to add: those that the keyword recommendation (Words) finds for the searched word, or
        /// else for each word of the account's creative titles, less the account's keywords; each in
        /// the ad group that the keyword grouping (Words) puts it in (where it finds none, a new one
        /// of the name it gives, in a new campaign of that name, at the account's mean ad group bid),
        /// broad match, its searches and competition (in hundredths), on the first screen where no
        /// keyword of the store holds it.
        /// </summary>
        static List<JObject> NewWords(Server server, JObject user, string searched)
        {
            Store store = server.Store;
            JArray groups = store.Items(user, Store.PAdgroup);
            IEnumerable<JToken> seeds = searched != null ? new JToken[] { searched }
                : store.Items(user, Store.PCreative).Children<JObject>().SelectMany(c => Words.Tokens((string)c["title"])).Distinct().Select(w => (JToken)w);
            Call kr = new Call { User = user, Request = new JObject(new JProperty("seedFilter", new JObject(new JProperty("removeDuplicate", true)))) };
            List<JObject> found = Words.Recommend(store, kr, seeds, "seedWords").Children<JObject>().ToList();
            if (found.Count == 0) return found;
            Call krg = new Call { User = user, Request = new JObject(new JProperty("seedWords", new JArray(found.Select(f => f["word"]))),
                new JProperty("adgroupIds", new JArray(groups.Children<JObject>().Select(g => g["adgroupId"])))) };
            Words.Group(store, krg);
            Dictionary<string, JObject> groupOf = krg.Response["autoAdGroupResults"].Children<JObject>()
                .SelectMany(a => a["keywords"].Select(w => new KeyValuePair<string, JObject>((string)w, a))).ToDictionary(p => p.Key, p => p.Value);
            double meanBid = Math.Round(groups.Children<JObject>().Average(g => Store.ToDouble(g["maxPrice"]) ?? 0), 2);
            return found.Select(f =>
            {
                JObject a = groupOf[(string)f["word"]];
                JObject g = store.Find(user, Store.PAdgroup, Store.ToLong(a["adgroupId"]) ?? 0);
                JObject c = store.Find(user, Store.PCampaign, Store.ToLong(g?["campaignId"]) ?? 0);
                return new JObject(Text("showword", f["word"]), Text("recmunitid", a["adgroupId"]), Text("recmunitname", a["adgroupName"]),
                    Text("recmplanid", c?["campaignId"] ?? 0), Text("recmplanname", c?["campaignName"] ?? a["adgroupName"]),
                    Text("recmbid", g?["maxPrice"] ?? meanBid), Text("recmwmatch", MatchCodes[3]), Text("kwc", 100 * (int)f["competition"]),
                    Text("dailypv", f["broadPV"]), Text("isfstscreen", (int)f["competition"] == 0 ? 1 : 0));
            }).ToList();
        }

        static bool Short(double? budget, double? cost)
        {
            return budget.HasValue && budget.Value > 0 && (cost ?? 0) >= budget.Value * Reached;
        }

        /// <summary>A campaign's day's cost (or other daily figure): that of the creatives in its ad groups.</summary>
        static double CampaignDaily(Server server, JObject user, JObject campaign, string figure)
        {
            HashSet<long> groups = new HashSet<long>(server.Store.Items(user, Store.PAdgroup).Children<JObject>()
                .Where(g => Store.ToLong(g["campaignId"]) == Store.ToLong(campaign["campaignId"])).Select(g => (long)g["adgroupId"]));
            return server.Store.Items(user, Store.PCreative).Children<JObject>()
                .Where(c => groups.Contains(Store.ToLong(c["adgroupId"]) ?? 0)).Sum(c => Store.ToDouble(c[Files.Daily]?[figure]) ?? 0);
        }
    }
}
