// Stand-in for the Phoenix service's keyword tools: keyword recommendation (KRService
// getKRbySeedWord, getKRByMultiSeedWord), keyword grouping (KRGService getAdGroupBySeedWords), the
// keyword estimate (EditorService estimateKeyword) and word attributes (ToolService
// getAttributeByWord). All are worked out from the store: the phrases known are the keywords and
// the creatives' texts of every user's Phoenix account; a phrase's searches are the daily
// impressions of the keywords and creatives whose text holds all its words; the bids that compete
// with a keyword are those of the store's keywords sharing a word with it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace AdServer
{
    public static class Words
    {
        /// <summary>Longest phrase a recommendation is built of, in words.</summary>
        const int MaxPhrase = 4;
        /// <summary>Days in the week that a week's page views add up.</summary>
        const int Week = 7;

        static readonly Regex Token = new Regex(@"[\p{L}\p{N}][\p{L}\p{N}'-]*");

        public static readonly Op[] Soap =
        {
            new Op { Service = "KRService", Method = "getKRbySeedWord", Custom = (s, c) => c.Response["krResult"] = Recommend(s.Store, c, new[] { c.Request["seedWord"] }, "seedWord") },
            new Op { Service = "KRService", Method = "getKRByMultiSeedWord", Custom = (s, c) => c.Response["krResult"] = Recommend(s.Store, c, Store.Many(c.Request["seedWords"]), "seedWords") },
            new Op { Service = "KRGService", Method = "getAdGroupBySeedWords", Custom = (s, c) => Group(s.Store, c) },
            new Op { Service = "EditorService", Method = "estimateKeyword", Custom = (s, c) => c.Response["estimateResults"] = Estimate(s.Store, c) },
            new Op { Service = "ToolService", Method = "getAttributeByWord", Custom = (s, c) => c.Response["wordAttributes"] = Attributes(s.Store, c) },
        };

        /// <summary>A keyword's or a creative's text: its words, daily impressions and average position, its ad group and bid.</summary>
        sealed class Phrase
        {
            public string[] Words;
            public double Impressions, Position;
            public long Adgroup;
            public double? Price;
            public bool IsKeyword;
        }

        public static string[] Tokens(string text)
        {
            return Token.Matches((text ?? "").ToLowerInvariant()).Cast<Match>().Select(m => m.Value).ToArray();
        }

        /// <summary>The keywords and creative texts of every user's Phoenix account.</summary>
        static List<Phrase> Corpus(Store store)
        {
            List<Phrase> all = new List<Phrase>();
            foreach (JObject user in store.Users.Where(u => u[Store.Phoenix] is JObject))
            {
                foreach (JObject k in store.Items(user, Store.PKeyword).Children<JObject>())
                    all.Add(new Phrase { Words = Tokens((string)k["keyword"]), Impressions = Daily(k, "impression"), Position = Daily(k, "position"),
                        Adgroup = Store.ToLong(k["adgroupId"]) ?? 0, Price = Store.ToDouble(k["price"]), IsKeyword = true });
                foreach (JObject cr in store.Items(user, Store.PCreative).Children<JObject>())
                    foreach (string field in new[] { "title", "description1", "description2" })
                        all.Add(new Phrase { Words = Tokens((string)cr[field]), Impressions = Daily(cr, "impression"), Position = Daily(cr, "position"), Adgroup = Store.ToLong(cr["adgroupId"]) ?? 0 });
            }
            return all.Where(p => p.Words.Length > 0).ToList();
        }

        static double Daily(JObject o, string name)
        {
            return Store.ToDouble(o[Files.Daily]?[name]) ?? 0;
        }

        static bool HoldsAll(string[] text, string[] words)
        {
            return words.All(text.Contains);
        }

        static bool HoldsRun(string[] text, string[] words)
        {
            for (int i = 0; i + words.Length <= text.Length; i++)
                if (words.Select((w, j) => text[i + j] == w).All(x => x)) return true;
            return false;
        }

        /// <summary>Daily searches of the texts that hold all the words (broad), hold them in a row (phrase) or are them (exact).</summary>
        static double Searches(List<Phrase> corpus, string[] words, int how)
        {
            return corpus.Where(p => how == 0 ? HoldsAll(p.Words, words) : how == 1 ? HoldsRun(p.Words, words) : p.Words.SequenceEqual(words)).Sum(p => p.Impressions);
        }

        /// <summary>
        /// Recommendations for each seed: every run of up to four words of a known text that holds
        /// all the seed's words (neither starting nor ending with a word of one or two letters), the
        /// seed itself left out; most searched first. The seed filter's negative words, page view and
        /// competition ranges, duplicate removal (the user's own keywords) and most number apply.
        /// </summary>
        internal static JArray Recommend(Store store, Call c, IEnumerable<JToken> seeds, string field)
        {
            List<string> given = seeds.Select(t => ((string)t ?? "").Trim()).Where(t => t.Length > 0).ToList();
            c.Items = Math.Max(1, given.Count);
            if (given.Count == 0)
            {
                c.Failures.Add(new Failure(Store.CodeRefused, "a seed word is required", "_param." + field, ""));
                return new JArray();
            }
            JObject filter = c.Request["seedFilter"] as JObject ?? new JObject();
            List<Phrase> corpus = Corpus(store);
            int keywords = Math.Max(1, corpus.Count(p => p.IsKeyword));
            HashSet<string> negative = new HashSet<string>(Store.Many(filter["negativeWord"]).SelectMany(t => Tokens((string)t)));
            HashSet<string> own = (bool?)filter["removeDuplicate"] == true
                ? new HashSet<string>(store.Items(c.User, Store.PKeyword).Children<JObject>().Select(k => string.Join(" ", Tokens((string)k["keyword"]))))
                : new HashSet<string>();

            Dictionary<string, string> found = new Dictionary<string, string>();
            foreach (string seed in given)
            {
                string[] seedWords = Tokens(seed);
                foreach (Phrase p in corpus.Where(p => HoldsAll(p.Words, seedWords)))
                    for (int i = 0; i < p.Words.Length; i++)
                        for (int n = 1; n <= MaxPhrase && i + n <= p.Words.Length; n++)
                        {
                            string[] run = p.Words.Skip(i).Take(n).ToArray();
                            if (!HoldsAll(run, seedWords) || run.SequenceEqual(seedWords) || run[0].Length <= 2 || run[n - 1].Length <= 2) continue;
                            string word = string.Join(" ", run);
                            if (!found.ContainsKey(word)) found[word] = seed;
                        }
            }

            long? pvLow = Store.ToLong(filter["pvLow"]), pvHigh = Store.ToLong(filter["pvHigh"]);
            long? competeLow = Store.ToLong(filter["competeLow"]), competeHigh = Store.ToLong(filter["competeHigh"]);
            int max = (int)(Store.ToLong(filter["maxNum"]) ?? 0);
            IEnumerable<JObject> results = found
                .Where(f => !Tokens(f.Key).Any(negative.Contains) && !own.Contains(f.Key))
                .Select(f =>
                {
                    string[] w = Tokens(f.Key);
                    long broad = (long)Searches(corpus, w, 0);
                    int competition = 100 * corpus.Count(p => p.IsKeyword && HoldsAll(p.Words, w)) / keywords;
                    return new JObject(new JProperty("word", f.Key), new JProperty("exactPV", (long)Searches(corpus, w, 2)),
                        new JProperty("phrasePV", (long)Searches(corpus, w, 1)), new JProperty("broadPV", broad),
                        new JProperty("competition", competition), new JProperty("group", f.Value), new JProperty("flag1", 0), new JProperty("flag2", 0));
                })
                .Where(r => (pvLow == null || (long)r["broadPV"] >= pvLow) && (pvHigh == null || pvHigh == 0 || (long)r["broadPV"] <= pvHigh)
                    && (competeLow == null || (int)r["competition"] >= competeLow) && (competeHigh == null || competeHigh == 0 || (int)r["competition"] <= competeHigh))
                .OrderByDescending(r => (long)r["broadPV"]).ThenBy(r => (string)r["word"]);
            return new JArray(max > 0 ? results.Take(max) : results);
        }

        /// <summary>
        /// Puts each seed word into the ad group named in the request whose name, keywords and
        /// creative titles share most words with it; a word that shares none with any goes to a new
        /// ad group named after its last word.
        /// </summary>
        internal static void Group(Store store, Call c)
        {
            List<string> seeds = Store.Many(c.Request["seedWords"]).Select(t => ((string)t ?? "").Trim()).Where(t => t.Length > 0).Distinct().ToList();
            c.Items = Math.Max(1, seeds.Count);
            if (seeds.Count == 0)
            {
                c.Failures.Add(new Failure(Store.CodeRefused, "seed words are required", "_param.seedWords", ""));
                return;
            }
            var groups = Store.Many(c.Request["adgroupIds"]).Select(t => store.Find(c.User, Store.PAdgroup, Store.ToLong(t) ?? 0)).Where(g => g != null)
                .Select(g =>
                {
                    long id = (long)g["adgroupId"];
                    IEnumerable<string> texts = new[] { (string)g["adgroupName"] }
                        .Concat(store.Items(c.User, Store.PKeyword).Children<JObject>().Where(k => Store.ToLong(k["adgroupId"]) == id).Select(k => (string)k["keyword"]))
                        .Concat(store.Items(c.User, Store.PCreative).Children<JObject>().Where(k => Store.ToLong(k["adgroupId"]) == id).Select(k => (string)k["title"]));
                    return new { Group = g, Words = new HashSet<string>(texts.SelectMany(Tokens)) };
                }).ToList();

            List<JObject> answer = new List<JObject>();
            foreach (string seed in seeds)
            {
                string[] w = Tokens(seed);
                var best = groups.Select(g => new { g.Group, Score = w.Count(g.Words.Contains) }).Where(g => g.Score > 0)
                    .OrderByDescending(g => g.Score).ThenBy(g => (long)g.Group["adgroupId"]).FirstOrDefault();
                string name = best != null ? (string)best.Group["adgroupName"] : (w.Length > 0 ? w[w.Length - 1] : seed);
                JObject entry = answer.FirstOrDefault(a => (string)a["adgroupName"] == name && (bool)a["isNewAdgroup"] == (best == null));
                if (entry == null)
                {
                    entry = new JObject(new JProperty("adgroupId", best != null ? best.Group["adgroupId"] : 0), new JProperty("adgroupName", name),
                        new JProperty("isNewAdgroup", best == null), new JProperty("keywords", new JArray()));
                    answer.Add(entry);
                }
                ((JArray)entry["keywords"]).Add(seed);
            }
            c.Response["autoAdGroupResults"] = new JArray(answer);
            c.Response["sessionId"] = Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Each keyword's daily searches and the positions its bid reaches among the store's
        /// keywords that share a word with it: one below each higher bid, an equal bid may be
        /// above or below. A keyword without text or a bid is refused.
        /// </summary>
        static JArray Estimate(Store store, Call c)
        {
            List<Phrase> corpus = Corpus(store);
            JArray results = new JArray();
            int i = 0;
            foreach (JObject item in Store.Many(c.Request["estimateKeywords"]).OfType<JObject>())
            {
                c.Items++;
                string[] w = Tokens((string)item["keyword"]);
                double price = Store.ToDouble(item["price"]) ?? 0;
                string position = "_param.estimateKeywords[" + i++ + "]";
                if (w.Length == 0 || price <= 0)
                {
                    c.Failures.Add(new Failure(Store.CodeRefused, w.Length == 0 ? "keyword is required" : "price must be above 0", position + (w.Length == 0 ? ".keyword" : ".price"), (string)item["keyword"] ?? ""));
                    continue;
                }
                List<double> bids = corpus.Where(p => p.IsKeyword && p.Price.HasValue && p.Words.Intersect(w).Any()).Select(p => p.Price.Value).ToList();
                long upper = 1 + bids.Count(b => b > price);
                results.Add(new JObject(new JProperty("keywordId", Store.ToLong(item["keywordId"]) ?? 0), new JProperty("keyword", item["keyword"]),
                    new JProperty("matchType", item["matchType"] ?? 0), new JProperty("status", 0), new JProperty("pv", (long)Searches(corpus, w, 0)),
                    new JProperty("upperPosition", upper), new JProperty("lowerPosition", upper + bids.Count(b => b == price))));
            }
            return results;
        }

        /// <summary>Per word: its week's page views (attribute type 1), its average position (2), or both (3).</summary>
        static JArray Attributes(Store store, Call c)
        {
            List<Phrase> corpus = Corpus(store);
            int type = (int)(Store.ToLong(c.Request["attributeType"]) ?? 1);
            JArray results = new JArray();
            foreach (string word in Store.Many(c.Request["searchWords"]).Select(t => (string)t).Where(t => !string.IsNullOrEmpty(t)))
            {
                c.Items++;
                string[] w = Tokens(word);
                long pv = Week * (long)Searches(corpus, w, 0);
                List<Phrase> shown = corpus.Where(p => HoldsAll(p.Words, w) && p.Position > 0).ToList();
                long pos = shown.Count == 0 ? 0 : (long)Math.Round(shown.Average(p => p.Position));
                long[] values = type == 1 ? new[] { pv } : type == 2 ? new[] { pos } : new[] { pv, pos };
                results.Add(new JObject(new JProperty("searchWord", word), new JProperty("attributes", new JArray(values.Select(v => v.ToString())))));
            }
            return results;
        }
    }
}
