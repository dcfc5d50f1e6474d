// Stand-in for the account optimisation service on slot 3 (ProductService.api, service
// "NikonAPI2DR"; com.phoenix.v2.ProductService through AOServiceEncap): the method names the call,
// parameterJSON carries the request and responseData the answer, both JSON. Suggestions are worked
// out from the store: package 2 finds the account (opttypeid 201) and the campaigns (202) whose
// day's cost has reached 90% of their daily budget and suggests half as much budget again. The
// other packages have no suggestions here; every package is ready at once (aostatus 0). The quick
// account build's service (EosAPI2DR) comes the same way and is answered by Eos.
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
                    answer = new JObject(new JProperty("aostatus", 0), new JProperty("desc", new JObject()), new JProperty("listData", new JArray()));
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

        /// <summary>The summary items of a package: for package 2 the account's (201) and the campaigns' (202) budget checks.</summary>
        static List<JObject> Abstract(Server server, JObject user, int pkgid)
        {
            List<JObject> items = new List<JObject>();
            if (pkgid != 2) return items;
            JObject account = (JObject)server.Store.Platform(user, Store.Phoenix)["account"];
            int budgetType = (int)(Store.ToLong(account["budgetType"]) ?? 0);
            bool accountShort = budgetType == 1 && Short(Store.ToDouble(account["budget"]), Store.ToDouble(account["cost"]));
            items.Add(Item(201, accountShort, new JObject(new JProperty("bgttype", budgetType.ToString(CultureInfo.InvariantCulture))), null));
            JArray plans = new JArray(server.Store.Items(user, Store.PCampaign).Children<JObject>()
                .Where(c => Short(Store.ToDouble(c["budget"]), CampaignCost(server, user, c)))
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

        /// <summary>The details of a summary item: the suggested budget of the account or of the campaign the condition names.</summary>
        static JObject Detail(Server server, JObject user, JObject request)
        {
            int opttypeid = (int)(Store.ToLong(request["opttypeid"]) ?? 0);
            JArray items = new JArray();
            double? budget = null;
            if (opttypeid == 201)
                budget = Store.ToDouble(server.Store.Platform(user, Store.Phoenix)["account"]["budget"]);
            else if (opttypeid == 202)
                budget = Store.ToDouble(server.Store.Find(user, Store.PCampaign, Store.ToLong(request.SelectToken("condition.planid")) ?? 0)?["budget"]);
            if (budget.HasValue)
                items.Add(new JObject(new JProperty("data", new JObject(
                    new JProperty("suggestbudget", Math.Round(budget.Value * Raise, 2).ToString(CultureInfo.InvariantCulture))))));
            return new JObject(new JProperty("aostatus", 0), new JProperty("totalnum", items.Count), new JProperty("optmd5", 0),
                new JProperty("commData", new JObject()), new JProperty("detailresitems", items));
        }

        static bool Short(double? budget, double? cost)
        {
            return budget.HasValue && budget.Value > 0 && (cost ?? 0) >= budget.Value * Reached;
        }

        /// <summary>A campaign's day's cost: the daily cost of the creatives in its ad groups.</summary>
        static double CampaignCost(Server server, JObject user, JObject campaign)
        {
            HashSet<long> groups = new HashSet<long>(server.Store.Items(user, Store.PAdgroup).Children<JObject>()
                .Where(g => Store.ToLong(g["campaignId"]) == Store.ToLong(campaign["campaignId"])).Select(g => (long)g["adgroupId"]));
            return server.Store.Items(user, Store.PCreative).Children<JObject>()
                .Where(c => groups.Contains(Store.ToLong(c["adgroupId"]) ?? 0)).Sum(c => Store.ToDouble(c[Files.Daily]?["cost"]) ?? 0);
        }
    }
}
