// Stand-in for the online servers' operations on account data: one table row per operation that the
// program's proxies (com.phoenix.v2/v3, GarveRel.Beidou.OnlineService.Proxy) and JSON encap classes
// call, each row naming the kind of object, the verb and the request and answer element names.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace AdServer
{
    public enum Verb
    {
        All, ByIds, ByParent, ByParentGrouped, IdsByParent, IdsByParentGrouped,
        Add, Update, Delete, DeleteByItems, Set, Status, Quality, Activate,
        /// <summary>GroupConfigService: a Beidou group's settings of one family (get, set, add, delete).</summary>
        GroupGet, GroupSet, GroupAdd, GroupDelete
    }

    /// <summary>A call in progress: the signed-in user, the request (as JSON) and what the answer collects.</summary>
    public sealed class Call
    {
        public JObject User;
        public JObject Request;
        public JObject Response = new JObject();
        public List<Failure> Failures = new List<Failure>();
        public int Items;
        /// <summary>Quota the call used.</summary>
        public int Quota;
    }

    public sealed class Op
    {
        public string Service, Method;
        public Kind Kind;
        public Verb Verb;
        /// <summary>Request element with the ids or items; answer element; inner list of a grouped answer.</summary>
        public string In, Out, Inner;
        /// <summary>GroupConfigService: the family of settings (ExcludeIp, SiteConfig, ...).</summary>
        public string Family;
        public Action<Server, Call> Custom;

        /// <summary>Whether the operation changes the store (written back when the server saves changes).</summary>
        public bool Changes
        {
            get
            {
                return Custom == null ? !(Verb <= Verb.IdsByParentGrouped || Verb == Verb.Status || Verb == Verb.Quality || Verb == Verb.GroupGet)
                    : Method == "updateAccountInfo" || Method == "copyAd";
            }
        }
    }

    public static class Operations
    {
        static Op E(string service, string method, Kind kind, Verb verb, string inName, string outName, string inner = null)
        {
            return new Op { Service = service, Method = method, Kind = kind, Verb = verb, In = inName, Out = outName, Inner = inner };
        }

        static Op G(string method, string family, string verb, string inName, string outName)
        {
            Verb v = verb == "get" ? Verb.GroupGet : verb == "set" ? Verb.GroupSet : verb == "add" ? Verb.GroupAdd : Verb.GroupDelete;
            return new Op { Service = "GroupConfigService", Method = method, Kind = Store.BGroup, Verb = v, In = inName, Out = outName, Family = family };
        }

        static Op C(string service, string method, Action<Server, Call> custom)
        {
            return new Op { Service = service, Method = method, Custom = custom };
        }

        /// <summary>The Phoenix JSON API (JSONAPIService: {host}/{ServiceType}/{method}).</summary>
        public static readonly Op[] Json =
        {
            C("AccountService", "getAccountInfo", (s, c) => c.Response["accountInfoType"] = s.PhoenixAccount(c.User)),
            C("AccountService", "updateAccountInfo", (s, c) => s.UpdateAccount(c)),
            E("CampaignService", "getAllCampaign", Store.PCampaign, Verb.All, null, "campaignTypes"),
            E("CampaignService", "getCampaignByCampaignId", Store.PCampaign, Verb.ByIds, "campaignIds", "campaignTypes"),
            E("CampaignService", "addCampaign", Store.PCampaign, Verb.Add, "campaignTypes", "campaignTypes"),
            E("CampaignService", "updateCampaign", Store.PCampaign, Verb.Update, "campaignTypes", "campaignTypes"),
            E("CampaignService", "deleteCampaign", Store.PCampaign, Verb.Delete, "campaignIds", null),
            E("AdgroupService", "getAdgroupByCampaignId", Store.PAdgroup, Verb.ByParentGrouped, "campaignIds", "campaignAdgroups", "adgroupTypes"),
            E("AdgroupService", "getAdgroupByAdgroupId", Store.PAdgroup, Verb.ByIds, "adgroupIds", "adgroupTypes"),
            E("AdgroupService", "addAdgroup", Store.PAdgroup, Verb.Add, "adgroupTypes", "adgroupTypes"),
            E("AdgroupService", "updateAdgroup", Store.PAdgroup, Verb.Update, "adgroupTypes", "adgroupTypes"),
            E("AdgroupService", "deleteAdgroup", Store.PAdgroup, Verb.Delete, "adgroupIds", null),
            E("KeywordService", "getKeywordByAdgroupId", Store.PKeyword, Verb.ByParentGrouped, "adgroupIds", "groupKeywords", "keywordTypes"),
            E("KeywordService", "getKeywordByKeywordId", Store.PKeyword, Verb.ByIds, "keywordIds", "keywordTypes"),
            E("KeywordService", "addKeyword", Store.PKeyword, Verb.Add, "keywordTypes", "keywordTypes"),
            E("KeywordService", "updateKeyword", Store.PKeyword, Verb.Update, "keywordTypes", "keywordTypes"),
            E("KeywordService", "deleteKeyword", Store.PKeyword, Verb.Delete, "keywordIds", null),
            E("KeywordService", "activateKeyword", Store.PKeyword, Verb.Activate, "keywordIds", "keywordTypes"),
            E("KeywordService", "getKeywordStatus", Store.PKeyword, Verb.Status, "ids", "keywordStatus"),
            E("KeywordService", "getKeywordQuality", Store.PKeyword, Verb.Quality, "ids", "qualities"),
            E("CreativeService", "getCreativeByAdgroupId", Store.PCreative, Verb.ByParentGrouped, "adgroupIds", "groupCreatives", "creativeTypes"),
            E("CreativeService", "getCreativeByCreativeId", Store.PCreative, Verb.ByIds, "creativeIds", "creativeTypes"),
            E("CreativeService", "addCreative", Store.PCreative, Verb.Add, "creativeTypes", "creativeTypes"),
            E("CreativeService", "updateCreative", Store.PCreative, Verb.Update, "creativeTypes", "creativeTypes"),
            E("CreativeService", "deleteCreative", Store.PCreative, Verb.Delete, "creativeIds", null),
            E("CreativeService", "activateCreative", Store.PCreative, Verb.Activate, "creativeIds", "creativeTypes"),
            E("CreativeService", "getCreativeStatus", Store.PCreative, Verb.Status, "ids", "creativeStatus"),
            E("FolderService", "getFolder", Store.PFolder, Verb.ByIds, "folderIds", "folders"),
            E("FolderService", "addFolder", Store.PFolder, Verb.Add, "folders", "folders"),
            E("FolderService", "updateFolder", Store.PFolder, Verb.Update, "folders", "folders"),
            E("FolderService", "deleteFolder", Store.PFolder, Verb.Delete, "folderIds", null),
            E("FolderService", "getMonitorWordByFolderId", Store.PMonitor, Verb.ByParentGrouped, "folderIds", "folderMonitors", "monitors"),
            E("FolderService", "addMonitorWord", Store.PMonitor, Verb.Add, "monitors", "monitors"),
            E("FolderService", "deleteMonitorWord", Store.PMonitor, Verb.Delete, "monitorIds", null),
            E("NewCreativeService", "getSublinkIdByAdgroupId", Store.PSublink, Verb.IdsByParentGrouped, "adgroupIds", "groupSublinkIds", "sublinkIds"),
            E("NewCreativeService", "getSublinkBySublinkId", Store.PSublink, Verb.ByIds, "sublinkIds", "sublinkTypes"),
            E("NewCreativeService", "addSublink", Store.PSublink, Verb.Add, "sublinkTypes", "sublinkTypes"),
            E("NewCreativeService", "updateSublink", Store.PSublink, Verb.Update, "sublinkTypes", "sublinkTypes"),
            E("NewCreativeService", "deleteSublink", Store.PSublink, Verb.Delete, "sublinkIds", null),
        };

        /// <summary>The SOAP services: Phoenix v2/v3 on slot 0 and 4, Beidou on slot 1, account optimisation on slot 3 (Ao), news on its own address.</summary>
        public static readonly Op[] Soap =
        {
            C("EditorService", "getAccountList", (s, c) => { c.Response["accountLists"] = s.AccountList(c.User); c.Response["ulevelid"] = 1; }),
            C("EditorService", "getSubAccountList", (s, c) => { c.Response["accountLists"] = s.AccountList(c.User); c.Response["roles"] = s.Roles(c.User); c.Response["isToken"] = false; }),
            C("EditorService", "getUserAuth", (s, c) => c.Response["roles"] = s.Roles(c.User)),
            C("EditorService", "getOuterCounts", (s, c) => c.Response["count"] = s.OuterInfos(c).Count),
            C("EditorService", "getOuterInfos", (s, c) => c.Response["accountLists"] = s.OuterInfos(c)),
            C("BulkJobService", "getAllObjects", (s, c) => c.Response["fileId"] = s.Files.PhoenixAccountFiles(c.User, c.Request["campaignIds"])),
            C("BulkJobService", "getAllChangedObjects", (s, c) => c.Response["fileId"] = s.Files.PhoenixAccountFiles(c.User, c.Request["campaignIds"], Changes.StartTime(c))),
            C("BulkJobService", "getChangedCampaignId", Changes.Campaigns),
            C("BulkJobService", "getChangedAdgroupId", Changes.Adgroups),
            C("BulkJobService", "getChangedItemId", Changes.Items),
            C("BulkJobService", "getChangedNewCreativeId", Changes.NewCreatives),
            C("BulkJobService", "getFileState", (s, c) => c.Response["isGenerated"] = s.Files.State((string)c.Request["fileId"], c)),
            C("BulkJobService", "getFilePath", (s, c) => c.Response["filePaths"] = s.Files.PhoenixPaths((string)c.Request["fileId"], c)),
            C("ReportService", "getProfessionalReportId", (s, c) => c.Response["reportId"] = s.Files.Report(c.User, Store.Phoenix, (JObject)c.Request["reportRequestType"])),
            C("ReportService", "getReportId", (s, c) => c.Response["reportId"] = s.Files.Report(c.User, Store.Beidou, (JObject)c.Request["reportRequestType"])),
            C("ReportService", "getReportState", (s, c) => c.Response["isGenerated"] = s.Files.State((string)c.Request["reportId"], c)),
            C("ReportService", "getReportFileUrl", (s, c) => c.Response["reportFilePath"] = s.Files.Url((string)c.Request["reportId"], c)),
            C("AccountService", "getAccountInfo", (s, c) => c.Response["accountInfo"] = s.BeidouAccount(c.User)),
            // The user's custom interests (the interest editor's groups), as its store entry lists them.
            C("InterestService", "getAllCustomInterest", (s, c) => c.Response["customInterests"] = (s.Store.Platform(c.User, Store.Beidou)["customInterests"] ?? new JArray()).DeepClone()),
            // The user's people (visitor groups the ad groups target or exclude), as its store entry lists them.
            C("PeopleService", "getAllPeople", (s, c) => c.Response["peoples"] = (s.Store.Platform(c.User, Store.Beidou)["peoples"] ?? new JArray()).DeepClone()),
            C("AccountFileService", "getAccountFileId", (s, c) => c.Response["fileId"] = s.Files.BeidouAccountFile(c.User, c.Request.SelectToken("accountFileRequest.campaignIds"))),
            C("AccountFileService", "getAccountFileState", (s, c) => c.Response["isGenerated"] = s.Files.State((string)c.Request["fileId"], c)),
            C("AccountFileService", "getAccountFileUrl", (s, c) => { c.Response["filePath"] = s.Files.Url((string)c.Request["fileId"], c); c.Response["md5"] = s.Files.Md5((string)c.Request["fileId"]); }),
            E("CampaignService", "getCampaign", Store.BCampaign, Verb.All, null, "campaignTypes"),
            E("CampaignService", "addCampaign", Store.BCampaign, Verb.Add, "campaignTypes", "campaignTypes"),
            E("CampaignService", "updateCampaign", Store.BCampaign, Verb.Update, "campaignTypes", "campaignTypes"),
            E("GroupService", "getGroupByCampaignId", Store.BGroup, Verb.ByParent, "campaignId", "groupTypes"),
            E("GroupService", "getGroupByGroupId", Store.BGroup, Verb.ByIds, "groupIds", "groupTypes"),
            E("GroupService", "getGroupIdByCampaignId", Store.BGroup, Verb.IdsByParent, "campaignId", "groupIds"),
            E("GroupService", "addGroup", Store.BGroup, Verb.Add, "groupTypes", "groupTypes"),
            E("GroupService", "updateGroup", Store.BGroup, Verb.Update, "groupTypes", "groupTypes"),
            E("GroupService", "updateAdditionalGroup", Store.BGroup, Verb.Update, "groupTypes", "additionalGroupTypes"),
            E("AdService2", "getAdByGroupId", Store.BAd, Verb.ByParent, "groupId", "adTypes"),
            E("AdService2", "getAdByAdId", Store.BAd, Verb.ByIds, "adIds", "adTypes"),
            E("AdService2", "getAdIdByGroupId", Store.BAd, Verb.IdsByParent, "groupId", "adIds"),
            E("AdService2", "addAd", Store.BAd, Verb.Add, "adTypes", "adTypes"),
            E("AdService2", "updateAd", Store.BAd, Verb.Update, "adTypes", "adTypes"),
            E("AdService2", "deleteAd", Store.BAd, Verb.Delete, "adIds", "response"),
            E("AdService2", "setAdStatus", Store.BAd, Verb.Update, "statusTypes", "response"),
            C("AdService2", "copyAd", (s, c) => s.CopyAds(c)),
            E("GroupConfigService", "getKeyword", Store.BKeyword, Verb.ByIds, "keywordIds", "keywordTypes"),
            E("GroupConfigService", "addKeyword", Store.BKeyword, Verb.Add, "keywords", "response"),
            E("GroupConfigService", "setKeyword", Store.BKeyword, Verb.Set, "keywords", "response"),
            E("GroupConfigService", "deleteKeyword", Store.BKeyword, Verb.DeleteByItems, "keywords", "response"),
            G("getTargetInfo", "TargetInfo", "get", "groupIds", "targetInfos"),
            G("setTargetInfo", "TargetInfo", "set", "targetInfo", "response"),
            G("getTradeSitePrice", "TradeSitePrice", "get", "groupIds", "tradeSitePrices"),
            G("setTradeSitePrice", "TradeSitePrice", "set", "tradeSitePrice", "response"),
            G("getSiteUrl", "SiteUrl", "get", "groupIds", "siteUrls"),
            G("setSiteUrl", "SiteUrl", "set", "siteUrl", "response"),
            G("getSiteConfig", "SiteConfig", "get", "groupIds", "siteConfigs"),
            G("setSiteConfig", "SiteConfig", "set", "siteConfig", "response"),
            G("getRegionConfig", "RegionConfig", "get", "groupIds", "regionConfigs"),
            G("setRegionConfig", "RegionConfig", "set", "regionConfig", "response"),
            G("getExcludeSite", "ExcludeSite", "get", "groupIds", "excludeSites"),
            G("setExcludeSite", "ExcludeSite", "set", "excludeSite", "response"),
            G("addExcludeSite", "ExcludeSite", "add", "excludeSites", "response"),
            G("deleteExcludeSite", "ExcludeSite", "delete", "excludeSites", "response"),
            G("getExcludeIp", "ExcludeIp", "get", "groupIds", "excludeIps"),
            G("setExcludeIp", "ExcludeIp", "set", "excludeIp", "response"),
            G("addExcludeIp", "ExcludeIp", "add", "excludeIps", "response"),
            G("deleteExcludeIp", "ExcludeIp", "delete", "excludeIps", "response"),
            G("getExcludeKeyword", "ExcludeKeyword", "get", "groupIds", "excludeKeywordTypes"),
            G("setExcludeKeyword", "ExcludeKeyword", "set", "excludeKeyword", "response"),
            G("addExcludeKeyword", "ExcludeKeyword", "add", "excludeKeywords", "response"),
            G("deleteExcludeKeyword", "ExcludeKeyword", "delete", "excludeKeywords", "response"),
            G("getExcludePeople", "ExcludePeople", "get", "groupIds", "getExcludePeopleTypes"),
            G("setExcludePeople", "ExcludePeople", "set", "excludePeople", "response"),
            G("addExcludePeople", "ExcludePeople", "add", "excludePeoples", "response"),
            G("deleteExcludePeople", "ExcludePeople", "delete", "excludePeoples", "response"),
            G("getInterestInfo", "InterestInfo", "get", "groupIds", "interestInfos"),
            G("setInterestInfo", "InterestInfo", "set", "interestInfo", "response"),
            G("addInterestInfo", "InterestInfo", "add", "interests", "response"),
            G("deleteInterestInfo", "InterestInfo", "delete", "interests", "response"),
            G("getPackInfo", "PackInfo", "get", "groupIds", "packInfoTypes"),
            G("setPackInfo", "PackInfo", "set", "packInfo", "response"),
            G("addPackInfo", "PackInfo", "add", "packs", "response"),
            G("deletePackInfo", "PackInfo", "delete", "packs", "response"),
            G("getPrice", "Price", "get", "groupIds", "priceTypes"),
            G("setPrice", "Price", "set", "prices", "response"),
            G("addRtRelation", "RtRelation", "add", "rtRelations", "response"),
            G("deleteRtRelation", "RtRelation", "delete", "rtRelations", "response"),
            G("addVtPeople", "VtPeople", "add", "vtPeoples", "response"),
            G("deleteVtPeople", "VtPeople", "delete", "vtPeoples", "response"),
            G("addSite", "Site", "add", "sites", "response"),
            G("deleteSite", "Site", "delete", "sites", "response"),
            G("addTrade", "Trade", "add", "trades", "response"),
            G("deleteTrade", "Trade", "delete", "trades", "response"),
            G("addRegion", "Region", "add", "regions", "response"),
            G("deleteRegion", "Region", "delete", "regions", "response"),
            G("addTradePrice", "TradePrice", "add", "tradePrices", "response"),
            G("deleteTradePrice", "TradePrice", "delete", "tradePrices", "response"),
            G("addSitePrice", "SitePrice", "add", "sitePrices", "response"),
            G("deleteSitePrice", "SitePrice", "delete", "sitePrices", "response"),
            C("NewsService", "getLatestNews", (s, c) => c.Response["newsArr"] = s.LatestNews(c)),
            C("MobileService", "getMobileInfo", (s, c) => s.MobileInfo(c, Store.Phoenix)),
            C("MobileService", "getBeidouMobileInfo", (s, c) => s.MobileInfo(c, Store.Beidou)),
            C("ProductService", "api", (s, c) => c.Response["responseData"] = Ao.Api(s, c)),
        };

        /// <summary>Runs a table row's verb on the store.</summary>
        public static void Run(Server server, Op op, Call c)
        {
            if (op.Custom != null)
            {
                op.Custom(server, c);
                return;
            }
            Store store = server.Store;
            Kind kind = op.Kind;
            JArray items = store.Items(c.User, kind);
            JToken input = op.In == null ? null : c.Request[op.In];
            // getTemp = 1 asks for draft objects, which this server does not keep.
            bool drafts = (int?)Store.ToLong(c.Request["getTemp"]) == 1;
            List<long> ids = Store.Many(input).Select(t => Store.ToLong(t) ?? 0).ToList();

            switch (op.Verb)
            {
                case Verb.All:
                    c.Response[op.Out] = Copy(items);
                    break;
                case Verb.ByIds:
                    // An empty id list asks for all (getFolder is sent with none).
                    c.Response[op.Out] = drafts ? new JArray() : ids.Count == 0 ? Copy(items)
                        : new JArray(ids.Select(id => store.Find(c.User, kind, id)).Where(o => o != null).Select(o => o.DeepClone()));
                    break;
                case Verb.ByParent:
                    c.Response[op.Out] = new JArray(items.Children<JObject>().Where(o => ids.Contains(Store.ToLong(o[kind.Parent]) ?? -1)).Select(o => o.DeepClone()));
                    break;
                case Verb.IdsByParent:
                    c.Response[op.Out] = new JArray(items.Children<JObject>().Where(o => ids.Contains(Store.ToLong(o[kind.Parent]) ?? -1)).Select(o => o[kind.Id]));
                    break;
                case Verb.ByParentGrouped:
                case Verb.IdsByParentGrouped:
                    c.Response[op.Out] = new JArray(ids.Select(pid =>
                    {
                        IEnumerable<JObject> children = drafts ? Enumerable.Empty<JObject>() : items.Children<JObject>().Where(o => Store.ToLong(o[kind.Parent]) == pid);
                        return new JObject(new JProperty(kind.Parent, pid), new JProperty(op.Inner,
                            op.Verb == Verb.IdsByParentGrouped ? new JArray(children.Select(o => o[kind.Id])) : new JArray(children.Select(o => o.DeepClone()))));
                    }));
                    break;
                case Verb.Add:
                case Verb.Set:
                    if (op.Verb == Verb.Set)
                    {
                        // setKeyword replaces the keywords of each group it names.
                        foreach (long gid in Store.Many(input).Select(t => Store.ToLong(t[kind.Parent]) ?? 0).Distinct().ToList())
                            foreach (JObject o in items.Children<JObject>().Where(o => Store.ToLong(o[kind.Parent]) == gid).ToList()) o.Remove();
                    }
                    c.Response[op.Out] = Each(c, op, input, (item, pos) =>
                    {
                        if (!store.ParentExists(c.User, kind, item))
                            return Fail(c, Store.CodeNotFound, kind.Parent + " does not exist", pos + "." + kind.Parent, (string)item[kind.Parent]);
                        List<Failure> refused = store.Validate(kind, item, pos, true);
                        if (refused.Count > 0)
                        {
                            c.Failures.AddRange(refused);
                            return Refused(kind, item);
                        }
                        JObject added = (JObject)item.DeepClone();
                        added[kind.Id] = store.NewId();
                        // A new object starts active (status 0) unless it is paused.
                        if (added["status"] == null) added["status"] = 0;
                        Changes.Stamp(kind, added, true);
                        items.Add(added);
                        return added.DeepClone();
                    });
                    break;
                case Verb.Update:
                    c.Response[op.Out] = Each(c, op, input, (item, pos) =>
                    {
                        JObject stored = store.Find(c.User, kind, Store.ToLong(item[kind.Id]) ?? 0);
                        if (stored == null)
                            return Fail(c, Store.CodeNotFound, kind.Id + " does not exist", pos + "." + kind.Id, (string)item[kind.Id]);
                        JObject merged = (JObject)stored.DeepClone();
                        // A group's price of -1 is "unchanged" (AdgroupServiceEncap.ToAPIObject sends it so): the stored price stays.
                        foreach (JProperty p in item.Properties().Where(p => p.Value.Type != JTokenType.Null && !(kind == Store.BGroup && p.Name == "price" && Store.ToLong(p.Value) == -1)))
                            merged[p.Name] = p.Value.DeepClone();
                        List<Failure> refused = store.Validate(kind, merged, pos, false);
                        if (refused.Count > 0)
                        {
                            c.Failures.AddRange(refused);
                            return Refused(kind, item);
                        }
                        Changes.Stamp(kind, merged, false);
                        stored.Replace(merged);
                        return merged.DeepClone();
                    });
                    break;
                case Verb.Delete:
                    for (int i = 0; i < ids.Count; i++)
                    {
                        c.Items++;
                        if (store.Find(c.User, kind, ids[i]) == null)
                            Fail(c, Store.CodeNotFound, kind.Id + " does not exist", "_param." + op.In + "[" + i + "]", ids[i].ToString());
                        else
                            store.Delete(c.User, kind, ids[i]);
                    }
                    if (op.Out != null) c.Response[op.Out] = "success";
                    break;
                case Verb.DeleteByItems:
                    Each(c, op, input, (item, pos) =>
                    {
                        JObject stored = items.Children<JObject>().FirstOrDefault(o =>
                            Store.ToLong(o[kind.Parent]) == Store.ToLong(item[kind.Parent]) && (string)o["keyword"] == (string)item["keyword"]);
                        if (stored == null)
                            return Fail(c, Store.CodeNotFound, "keyword does not exist", pos, (string)item["keyword"]);
                        store.Delete(c.User, kind, (long)stored[kind.Id]);
                        return item;
                    });
                    c.Response[op.Out] = "success";
                    break;
                case Verb.Activate:
                    c.Response[op.Out] = new JArray(ids.Select((id, i) =>
                    {
                        c.Items++;
                        JObject stored = store.Find(c.User, kind, id);
                        if (stored == null)
                            return Fail(c, Store.CodeNotFound, kind.Id + " does not exist", "_param." + op.In + "[" + i + "]", id.ToString());
                        stored["status"] = 0;
                        Changes.Stamp(kind, stored, false);
                        return stored.DeepClone();
                    }));
                    break;
                case Verb.Status:
                case Verb.Quality:
                    c.Response[op.Out] = new JArray(ids.Select(id => store.Find(c.User, kind, id)).Where(o => o != null).Select(o => op.Verb == Verb.Status
                        ? new JObject(new JProperty("id", o[kind.Id]), new JProperty("status", o["status"] ?? 0))
                        : new JObject(new JProperty("id", o[kind.Id]), new JProperty("quality", o["quality"] ?? 0), new JProperty("mobileQuality", o["mobileQuality"] ?? 0))));
                    break;
            }
            if (op.Verb >= Verb.GroupGet) GroupSettings(store, op, c, input, ids);
            // The Beidou calls that answer a plain "response" text get it whatever the verb gave.
            if (op.Out == "response") c.Response[op.Out] = "success";
        }

        /// <summary>
        /// Most a group may hold of a family (BeidouAdGroup: MaxExcludeIp, MaxExcludePeople, MaxSite,
        /// MaxExcludeSite, MaxExcludeQt).
        /// </summary>
        static readonly Dictionary<string, int> GroupLimits = new Dictionary<string, int>
        {
            { "ExcludeIp", 50 }, { "ExcludePeople", 300 }, { "Site", 3000 }, { "ExcludeSite", 20000 }, { "ExcludeKeyword", 1000 },
        };

        /// <summary>
        /// A group's settings of one family, kept as one object per group (the shape set and get use):
        /// set replaces it, add puts each pair's values into its lists, delete takes them out.
        /// </summary>
        static void GroupSettings(Store store, Op op, Call c, JToken input, List<long> ids)
        {
            JObject beidou = store.Platform(c.User, Store.Beidou);
            JObject settings = (JObject)(beidou["groupSettings"] ?? (beidou["groupSettings"] = new JObject()));
            JArray family = (JArray)(settings[op.Family] ?? (settings[op.Family] = new JArray()));
            Func<long, JObject> of = gid => family.Children<JObject>().FirstOrDefault(o => Store.ToLong(o["groupId"]) == gid);
            if (op.Verb == Verb.GroupGet)
            {
                c.Response[op.Out] = new JArray(family.Children<JObject>().Where(o => ids.Contains(Store.ToLong(o["groupId"]) ?? 0)).Select(o => o.DeepClone()));
                return;
            }
            if (op.Verb == Verb.GroupSet)
            {
                // A set replaces all a group held of the family (setPrice sends several objects a group).
                HashSet<long> groups = new HashSet<long>(Store.Many(input).Select(t => Store.ToLong(t["groupId"]) ?? 0));
                foreach (JObject o in family.Children<JObject>().Where(o => groups.Contains(Store.ToLong(o["groupId"]) ?? 0)).ToList()) o.Remove();
            }
            int limit;
            GroupLimits.TryGetValue(op.Family, out limit);
            Each(c, op, input, (item, pos) =>
            {
                long gid = Store.ToLong(item["groupId"]) ?? 0;
                if (store.Find(c.User, Store.BGroup, gid) == null)
                    return Fail(c, Store.CodeNotFound, "groupId does not exist", pos + ".groupId", gid.ToString());
                if (op.Verb == Verb.GroupSet)
                {
                    family.Add(item.DeepClone());
                    return item;
                }
                JObject current = of(gid);
                if (current == null)
                {
                    if (op.Verb == Verb.GroupDelete) return Fail(c, Store.CodeNotFound, "nothing set for the group", pos, gid.ToString());
                    family.Add(current = new JObject(new JProperty("groupId", gid)));
                }
                foreach (JProperty p in item.Properties().Where(p => p.Name != "groupId"))
                {
                    JArray values = current[p.Name] as JArray ?? new JArray(Store.Many(current[p.Name]));
                    JToken same = values.FirstOrDefault(v => JToken.DeepEquals(v, p.Value));
                    if (op.Verb == Verb.GroupDelete)
                    {
                        if (same != null) same.Remove();
                    }
                    else if (same == null)
                    {
                        if (limit > 0 && values.Count >= limit)
                            return Fail(c, Store.CodeRefused, op.Family + ": at most " + limit + " a group", pos, p.Value.ToString());
                        values.Add(p.Value.DeepClone());
                    }
                    current[p.Name] = values;
                }
                return item;
            });
        }

        /// <summary>Applies f to each item of the request list; the answer holds one entry per item, in order.</summary>
        static JArray Each(Call c, Op op, JToken input, Func<JObject, string, JToken> f)
        {
            JArray result = new JArray();
            int i = 0;
            foreach (JToken t in Store.Many(input))
            {
                c.Items++;
                JObject item = t as JObject ?? new JObject();
                result.Add(f(item, "_param." + op.In + "[" + i + "]"));
                i++;
            }
            return result;
        }

        static JToken Fail(Call c, int code, string message, string position, string content)
        {
            c.Failures.Add(new Failure(code, message, position, content));
            return new JObject();
        }

        /// <summary>A refused item comes back with id 0, as the encap classes read it.</summary>
        static JToken Refused(Kind kind, JObject item)
        {
            JObject copy = (JObject)item.DeepClone();
            copy[kind.Id] = 0;
            return copy;
        }

        static JArray Copy(JArray items)
        {
            return (JArray)items.DeepClone();
        }
    }
}
