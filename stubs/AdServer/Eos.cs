// Stand-in for the quick account build service on slot 3 (ProductService.api, service "EosAPI2DR";
// AOEosServiceEncap): the user's registration type, the words of the account's landing pages, and the
// schema task. A submitted task (its words, user type and regions) is kept beside the user's Phoenix
// account and is ready at once; its schema is one campaign named after what the task's words have in
// common (the words of the first that all of them hold; else the first), with one ad group of that
// name holding the words as keywords and one creative made of them, bid at the average price of the
// account's keywords. Fetching the schema marks the task imported; finishing it drops it.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace AdServer
{
    public static class Eos
    {
        public const string Service = "EosAPI2DR";
        /// <summary>Task states (EosTaskState): none, ready, imported; answer statuses (EosResStatus): OK, bad task state, parameter error.</summary>
        const int NoTask = 0, Ready = 2, Imported = 4, Ok = 0, BadTaskState = 1, ParamError = 4;
        /// <summary>Match type of the schema's keywords (15: phrase) and the bid when the account has no keyword prices.</summary>
        const int PhraseMatch = 15;
        const double DefaultBid = 1.0;
        /// <summary>Characters of the creative's description (80 GB2312 bytes at most).</summary>
        const int DescriptionLength = 40;

        /// <summary>The answer of one method, or null (a failure) for a method not served.</summary>
        public static JObject Api(Server server, Call call, string method, JObject request)
        {
            JObject phoenix = server.Store.Platform(call.User, Store.Phoenix);
            JObject task = phoenix["eosTask"] as JObject;
            switch (method)
            {
                case "getUserRegType":
                    return Answer(Ok, new JProperty("userregtype", server.Store.Items(call.User, Store.PCampaign).Count == 0 ? 0 : 1));
                case "getLandingPageWords":
                    return Answer(Ok, new JProperty("words", new JArray(LandingPageWords(server, call.User, phoenix))));
                case "getTaskState":
                    return Answer(Ok, new JProperty("state", (int?)task?["state"] ?? NoTask), new JProperty("tasktype", (int?)task?["tasktype"] ?? 0));
                case "submitTaskForSchema":
                    string[] words = Store.Many(request["words"]).Select(w => ((string)w ?? "").Trim()).Where(w => w.Length > 0).Distinct().ToArray();
                    if (words.Length == 0)
                        return Answer(ParamError);
                    phoenix["eosTask"] = new JObject(new JProperty("state", Ready), new JProperty("tasktype", (int?)request["tasktype"] ?? 0),
                        new JProperty("words", new JArray(words)), new JProperty("provids", request["provids"] ?? new JArray()));
                    return Answer(Ok);
                case "getSchema":
                case "getDetailSchema":
                    if (task == null || (int)task["state"] < Ready)
                        return Answer(BadTaskState);
                    task["state"] = Imported;
                    return Schema(server, call.User, task["words"].Select(w => (string)w).ToArray());
                case "finishTask":
                    phoenix.Remove("eosTask");
                    return Answer(Ok);
                default:
                    call.Failures.Add(new Failure(Store.CodeRefused, "method " + method + " is not served by the stand-in server", "methodName", method ?? ""));
                    return null;
            }
        }

        static JObject Answer(int status, params JProperty[] properties)
        {
            return new JObject(new JProperty("status", status), properties);
        }

        /// <summary>The account's keywords that lead to a page of its own domains, once each.</summary>
        static string[] LandingPageWords(Server server, JObject user, JObject phoenix)
        {
            string[] domains = Store.Many(phoenix["account"]["openDomains"]).Select(d => (string)d).Where(d => !string.IsNullOrEmpty(d)).ToArray();
            return server.Store.Items(user, Store.PKeyword).Children<JObject>()
                .Where(k => domains.Any(d => ((string)k["pcDestinationUrl"] ?? "").Contains(d)))
                .Select(k => (string)k["keyword"]).Distinct().ToArray();
        }

        static JObject Schema(Server server, JObject user, string[] words)
        {
            double[] prices = server.Store.Items(user, Store.PKeyword).Children<JObject>().Select(k => Store.ToDouble(k["price"]))
                .Where(p => p.HasValue).Select(p => p.Value).ToArray();
            double bid = prices.Length == 0 ? DefaultBid : Math.Round(prices.Average(), 2);
            long planId = server.Store.NewId(), unitId = server.Store.NewId();
            string[][] tokens = words.Select(w => w.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToArray();
            string common = string.Join(" ", tokens[0].Where(t => tokens.All(w => w.Contains(t))));
            string name = common.Length == 0 ? words[0] : common;
            string description = words.Aggregate("", (d, w) => d.Length == 0 ? w : d.Length + 2 + w.Length <= DescriptionLength ? d + ", " + w : d);
            JObject unit = new JObject(new JProperty("recmunitid", unitId), new JProperty("recmunitname", name), new JProperty("recmwordcount", words.Length),
                new JProperty("recmunitbid", bid), new JProperty("targetword", words[0]),
                new JProperty("recmwordlist", new JArray(words.Select(w => new JObject(new JProperty("recmwinfoid", server.Store.NewId()),
                    new JProperty("recmunitid", unitId), new JProperty("recmplanid", planId), new JProperty("showword", w),
                    new JProperty("wmatch", PhraseMatch), new JProperty("bid", bid), new JProperty("isdel", 0))))),
                new JProperty("recmidealist", new JArray(new JObject(new JProperty("recmideaid", server.Store.NewId()),
                    new JProperty("title", name), new JProperty("desc1", description), new JProperty("desc2", "")))));
            JObject plan = new JObject(new JProperty("recmplanid", planId), new JProperty("recmplanname", name), new JProperty("recmunitcount", 1),
                new JProperty("recmwordcount", words.Length), new JProperty("recmunitlist", new JArray(unit)));
            return Answer(Ok, new JProperty("recmplancount", 1), new JProperty("recmunitcount", 1), new JProperty("recmwordcount", words.Length),
                new JProperty("recmplanlist", new JArray(plan)));
        }
    }
}
