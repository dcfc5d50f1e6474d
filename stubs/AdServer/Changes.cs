// Stand-in for the online server's change lists of a Phoenix account (BulkJobService getChangedCampaignId,
// getChangedAdgroupId, getChangedItemId, getChangedNewCreativeId, and the time asked for by
// getAllChangedObjects): what changed since a time, from the times the Store keeps on each object
// ("addTime", "changeTime", local time of this server) and on the objects it deleted (the platform's
// "deleted" list). An object added to store.json by hand counts as changed from the changeTime it carries.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace AdServer
{
    public static class Changes
    {
        const string Format = "yyyy-MM-ddTHH:mm:ss.fff";

        /// <summary>The kinds whose changes are listed, with their first operator code: added, deleted and
        /// updated follow from it (ChangedIdOperatorType: campaign 1-3, ad group 4-6, keyword and creative
        /// 7-9, sublink 10-12).</summary>
        static readonly Dictionary<Kind, int> Level = new Dictionary<Kind, int>
        {
            { Store.PCampaign, 1 }, { Store.PAdgroup, 4 }, { Store.PKeyword, 7 }, { Store.PCreative, 7 }, { Store.PSublink, 10 },
        };

        /// <summary>One change: the object's kind and ids and the operator code.</summary>
        sealed class Change
        {
            public Kind Kind; public long Id, Adgroup, Campaign; public int Operator;
        }

        /// <summary>Marks an object added or changed now (Phoenix objects only).</summary>
        public static void Stamp(Kind kind, JObject item, bool added)
        {
            if (!Level.ContainsKey(kind)) return;
            string now = DateTime.Now.ToString(Format, CultureInfo.InvariantCulture);
            if (added) item["addTime"] = now;
            item["changeTime"] = now;
        }

        /// <summary>Keeps a deleted object's ids and the time, for the change lists.</summary>
        public static void Deleted(Store store, JObject user, Kind kind, JObject item)
        {
            if (!Level.ContainsKey(kind)) return;
            JObject platform = store.Platform(user, Store.Phoenix);
            JArray deleted = (JArray)(platform["deleted"] ?? (platform["deleted"] = new JArray()));
            deleted.Add(new JObject(new JProperty("list", kind.List), new JProperty("id", item[kind.Id]), new JProperty("adgroupId", Store.ToLong(item["adgroupId"]) ?? 0),
                new JProperty("campaignId", CampaignOf(store, user, kind, item)), new JProperty("changeTime", DateTime.Now.ToString(Format, CultureInfo.InvariantCulture))));
        }

        static long CampaignOf(Store store, JObject user, Kind kind, JObject item)
        {
            if (kind == Store.PCampaign || kind == Store.PAdgroup) return Store.ToLong(item["campaignId"]) ?? 0;
            JObject adgroup = store.Find(user, Store.PAdgroup, Store.ToLong(item["adgroupId"]) ?? 0);
            return adgroup == null ? 0 : Store.ToLong(adgroup["campaignId"]) ?? 0;
        }

        internal static DateTime? Time(JToken t)
        {
            DateTime d;
            return t != null && DateTime.TryParse(t.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : (DateTime?)null;
        }

        /// <summary>Whether an object was added or changed after the time.</summary>
        public static bool After(JObject item, DateTime since)
        {
            return Time(item["changeTime"]) > since;
        }

        /// <summary>The request's start time; none asks for every change.</summary>
        public static DateTime StartTime(Call c)
        {
            return Time(c.Request["startTime"]) ?? DateTime.MinValue;
        }

        /// <summary>
        /// The changes since the request's startTime of the given kinds, in the campaigns or ad groups the
        /// request names (idType 5 names ad groups, else campaigns; none names all).
        /// </summary>
        static List<Change> Since(Server s, Call c, params Kind[] kinds)
        {
            DateTime since = StartTime(c);
            List<long> ids = Store.Many(c.Request["campaignIds"] ?? c.Request["ids"]).Select(t => Store.ToLong(t) ?? 0).ToList();
            bool byAdgroup = (int?)Store.ToLong(c.Request["idType"]) == 5;
            List<Change> changes = new List<Change>();
            foreach (Kind kind in kinds)
            {
                changes.AddRange(s.Store.Items(c.User, kind).Children<JObject>().Where(o => After(o, since)).Select(o => new Change
                {
                    Kind = kind, Id = (long)o[kind.Id], Adgroup = Store.ToLong(o["adgroupId"]) ?? 0, Campaign = CampaignOf(s.Store, c.User, kind, o),
                    Operator = Level[kind] + (Time(o["addTime"]) > since ? 0 : 2)
                }));
                changes.AddRange(Store.Many(s.Store.Platform(c.User, Store.Phoenix)["deleted"]).OfType<JObject>()
                    .Where(d => (string)d["list"] == kind.List && After(d, since))
                    .Select(d => new Change { Kind = kind, Id = (long)d["id"], Adgroup = (long)d["adgroupId"], Campaign = (long)d["campaignId"], Operator = Level[kind] + 1 }));
            }
            return changes.Where(x => ids.Count == 0 || ids.Contains(byAdgroup ? x.Adgroup : x.Campaign)).ToList();
        }

        /// <summary>The kinds a change-list call includes: an include flag left out counts as given.</summary>
        static Kind[] Included(Call c, bool campaigns)
        {
            List<Kind> kinds = new List<Kind>();
            Func<string, bool> on = flag => (bool?)c.Request[flag] != false;
            if (campaigns && on("includeCampaign")) kinds.Add(Store.PCampaign);
            if (on("includeAdgroup")) kinds.Add(Store.PAdgroup);
            if (on("includeItem")) kinds.AddRange(new[] { Store.PKeyword, Store.PCreative, Store.PSublink });
            return kinds.ToArray();
        }

        static JArray Items(IEnumerable<Change> changes, Kind kind)
        {
            return new JArray(changes.Where(x => x.Kind == kind).Select(x => new JObject(new JProperty("id", x.Id),
                new JProperty("adgroupId", x.Adgroup), new JProperty("campaignId", x.Campaign), new JProperty("operator", x.Operator))));
        }

        /// <summary>getChangedCampaignId: a campaign and operator for each kind of change in it (each answer ends at endTime, now).</summary>
        public static void Campaigns(Server s, Call c)
        {
            c.Response["changedCampaignIds"] = new JArray(Since(s, c, Included(c, true)).Select(x => new { x.Campaign, x.Operator }).Distinct()
                .Select(x => new JObject(new JProperty("campaignId", x.Campaign), new JProperty("operator", x.Operator))));
            c.Response["endTime"] = new JValue(DateTime.Now);
        }

        /// <summary>getChangedAdgroupId: an ad group and operator for each kind of change in it.</summary>
        public static void Adgroups(Server s, Call c)
        {
            c.Response["endTime"] = new JValue(DateTime.Now);
            c.Response["changedAdgroupIds"] = new JArray(Since(s, c, Included(c, false)).Select(x => new { x.Adgroup, x.Campaign, x.Operator }).Distinct()
                .Select(x => new JObject(new JProperty("adgroupId", x.Adgroup), new JProperty("campaignId", x.Campaign), new JProperty("operator", x.Operator))));
        }

        /// <summary>getChangedItemId: the keywords and creatives that changed.</summary>
        public static void Items(Server s, Call c)
        {
            List<Change> changes = Since(s, c, Store.PKeyword, Store.PCreative);
            c.Response["endTime"] = new JValue(DateTime.Now);
            c.Response["changedKeywordIds"] = Items(changes, Store.PKeyword);
            c.Response["changedCreativeIds"] = Items(changes, Store.PCreative);
        }

        /// <summary>getChangedNewCreativeId: the sublinks that changed.</summary>
        public static void NewCreatives(Server s, Call c)
        {
            c.Response["endTime"] = new JValue(DateTime.Now);
            c.Response["changedNewCreativeIds"] = Items(Since(s, c, Store.PSublink), Store.PSublink);
        }
    }
}
