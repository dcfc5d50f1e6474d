// Stand-in for the online servers' account data: the users, their accounts and each account's
// campaigns, ad groups, keywords and creatives on the two platforms (Phoenix, Beidou), read from
// store.json and changed in memory by the upload calls (saved back when the server is asked to).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AdServer
{
    /// <summary>One kind of object in the store: its list, its id field and its parent's id field.</summary>
    public sealed class Kind
    {
        public readonly string Platform, List, Id, Parent;
        public Kind(string platform, string list, string id, string parent)
        {
            Platform = platform; List = list; Id = id; Parent = parent;
        }
    }

    /// <summary>A refused item: the code, the text, the position ("_param.list[i].field") and the value.</summary>
    public sealed class Failure
    {
        public int Code; public string Message, Position, Content;
        public Failure(int code, string message, string position, string content)
        {
            Code = code; Message = message; Position = position; Content = content;
        }
    }

    public sealed class Store
    {
        public const string Phoenix = "phoenix", Beidou = "beidou";

        public static readonly Kind PCampaign = new Kind(Phoenix, "campaigns", "campaignId", null);
        public static readonly Kind PAdgroup = new Kind(Phoenix, "adgroups", "adgroupId", "campaignId");
        public static readonly Kind PKeyword = new Kind(Phoenix, "keywords", "keywordId", "adgroupId");
        public static readonly Kind PCreative = new Kind(Phoenix, "creatives", "creativeId", "adgroupId");
        public static readonly Kind PSublink = new Kind(Phoenix, "sublinks", "sublinkId", "adgroupId");
        public static readonly Kind PFolder = new Kind(Phoenix, "folders", "folderId", null);
        public static readonly Kind PMonitor = new Kind(Phoenix, "monitors", "monitorId", "folderId");
        public static readonly Kind BCampaign = new Kind(Beidou, "campaigns", "campaignId", null);
        public static readonly Kind BGroup = new Kind(Beidou, "groups", "groupId", "campaignId");
        public static readonly Kind BAd = new Kind(Beidou, "ads", "adId", "groupId");
        public static readonly Kind BKeyword = new Kind(Beidou, "keywords", "keywordId", "groupId");

        /// <summary>Children deleted with their parent.</summary>
        static readonly Kind[] All = { PCampaign, PAdgroup, PKeyword, PCreative, PSublink, PFolder, PMonitor, BCampaign, BGroup, BAd, BKeyword };

        /// <summary>Length rule: GB2312 bytes, as SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN counts.</summary>
        sealed class Rule
        {
            public Kind Kind; public string Field; public double Min, Max; public bool IsLength, Required;
        }

        /// <summary>
        /// The rules the program's own validators state: PhoenixCampaignSyntaxValidator (name 1-30, budget
        /// 50-300000 or 0 for none, as PhoenixCampaign.Budget stores a cleared one; price 0.01-999.99),
        /// PhoenixAdSyntaxValidator (title 1-50, description1 1-80, description2 0-80, links 1-1024, shown urls 1-36),
        /// BeidouCampaignSyntaxValidator (name 1-30, budget 10-100000), BeidouAdGroup (name 1-30, price 0.05-999.99
        /// yuan, sent in cents), BeidouAdSyntaxValidator (shown url 1-36, link 1-1024).
        /// </summary>
        static readonly Rule[] Rules =
        {
            Len(PCampaign, "campaignName", 1, 30, true), Range(PCampaign, "budget", 50, 300000),
            Required(PAdgroup, "adgroupName"), Range(PAdgroup, "maxPrice", 0.01, 999.99),
            Required(PKeyword, "keyword"), Range(PKeyword, "price", 0.01, 999.99),
            Len(PCreative, "title", 1, 50, true), Len(PCreative, "description1", 1, 80, true), Len(PCreative, "description2", 0, 80, false),
            Len(PCreative, "pcDestinationUrl", 1, 1024, true), Len(PCreative, "pcDisplayUrl", 1, 36, true),
            Len(PCreative, "mobileDestinationUrl", 1, 1024, false), Len(PCreative, "mobileDisplayUrl", 1, 36, false),
            Required(PFolder, "folderName"),
            Len(BCampaign, "campaignName", 1, 30, true), Range(BCampaign, "budget", 10, 100000),
            Len(BGroup, "groupName", 1, 30, true), Range(BGroup, "price", 5, 99999),
            Len(BAd, "displayUrl", 1, 36, false), Len(BAd, "destinationUrl", 1, 1024, false),
            Required(BKeyword, "keyword"),
        };

        static Rule Len(Kind k, string f, int min, int max, bool required) { return new Rule { Kind = k, Field = f, Min = min, Max = max, IsLength = true, Required = required }; }
        static Rule Range(Kind k, string f, double min, double max) { return new Rule { Kind = k, Field = f, Min = min, Max = max }; }
        static Rule Required(Kind k, string f) { return new Rule { Kind = k, Field = f, Min = 1, Max = int.MaxValue, IsLength = true, Required = true }; }

        public const int CodeRefused = 1, CodePasswordInvalid = 8202, CodeNotFound = 901;
        /// <summary>Refusals by the rules: codes of the program's own upload error list (PhoenixUploadErrorEngine's UploadErrorList.txt).</summary>
        public const int CodeRequired = 902, CodeLength = 903, CodeRange = 904;
        static readonly Encoding Gb2312 = Encoding.GetEncoding("GB2312");
        static readonly Regex Wildcard = new Regex(@"\{[^{}:]*:|[{}^]");

        readonly string path;
        readonly JObject root;
        readonly object gate = new object();
        long nextId;

        public Store(string path)
        {
            this.path = path;
            root = Parse(File.ReadAllText(path, Encoding.UTF8));
            nextId = root.Descendants().OfType<JProperty>()
                .Where(p => p.Name.EndsWith("Id") && p.Value.Type == JTokenType.Integer)
                .Select(p => (long)p.Value).DefaultIfEmpty(1000).Max() + 1;
        }

        /// <summary>The lock every call holds while it reads or changes the store.</summary>
        public object Gate { get { return gate; } }

        /// <summary>The store's file.</summary>
        public string FileName { get { return path; } }

        public IEnumerable<JObject> Users { get { return root["users"].Children<JObject>(); } }

        public JArray News { get { return (JArray)(root["news"] ?? (root["news"] = new JArray())); } }

        public JObject FindUser(string name)
        {
            return Users.FirstOrDefault(u => string.Equals((string)u["username"], name, StringComparison.Ordinal));
        }

        /// <summary>The user whose password, or a session handed out at sign-in, is given; null if none.</summary>
        public JObject Authenticate(string name, string password)
        {
            JObject user = FindUser(name);
            if (user == null || string.IsNullOrEmpty(password)) return null;
            if ((string)user["password"] == password || HasSession(user, password)) return user;
            return null;
        }

        /// <summary>A new session for the user; the ones handed out before stay valid, kept in the user's
        /// "sessions" (saved with the store, so that a restart on the saved file keeps them).</summary>
        public string NewSession(JObject user)
        {
            string session = Guid.NewGuid().ToString("N");
            user["session"] = session;
            ((JArray)(user["sessions"] ?? (user["sessions"] = new JArray()))).Add(session);
            return session;
        }

        public bool HasSession(JObject user, string session)
        {
            return session != null && ((string)user["session"] == session || Many(user["sessions"]).Any(s => (string)s == session));
        }

        public long NewId() { return nextId++; }

        public JObject Platform(JObject user, string platform)
        {
            return (JObject)user[platform];
        }

        public JArray Items(JObject user, Kind kind)
        {
            JObject p = Platform(user, kind.Platform);
            return (JArray)(p[kind.List] ?? (p[kind.List] = new JArray()));
        }

        public JObject Find(JObject user, Kind kind, long id)
        {
            return Items(user, kind).Children<JObject>().FirstOrDefault(o => (long?)o[kind.Id] == id);
        }

        /// <summary>Whether the parent an item names exists (true for kinds without a parent).</summary>
        public bool ParentExists(JObject user, Kind kind, JObject item)
        {
            if (kind.Parent == null) return true;
            Kind parent = All.First(k => k.Platform == kind.Platform && k.Id == kind.Parent);
            long? pid = ToLong(item[kind.Parent]);
            return pid.HasValue && Find(user, parent, pid.Value) != null;
        }

        /// <summary>Removes an item and, first, the items below it (the change lists keep each one's ids).</summary>
        public void Delete(JObject user, Kind kind, long id)
        {
            JObject item = Find(user, kind, id);
            if (item == null) return;
            foreach (Kind child in All.Where(k => k.Platform == kind.Platform && k.Parent == kind.Id))
            {
                foreach (long cid in Items(user, child).Children<JObject>().Where(o => ToLong(o[kind.Id]) == id).Select(o => (long)o[child.Id]).ToList())
                {
                    Delete(user, child, cid);
                }
            }
            Changes.Deleted(this, user, kind, item);
            item.Remove();
        }

        /// <summary>The failures of one item against the validators' rules (empty when accepted).</summary>
        public List<Failure> Validate(Kind kind, JObject item, string position, bool adding)
        {
            List<Failure> failures = new List<Failure>();
            foreach (Rule rule in Rules.Where(r => r.Kind == kind))
            {
                JToken value = item[rule.Field];
                // An optional text left empty is not given (the program's validators check the mobile urls only when entered),
                // nor is a campaign's budget of 0.
                bool missing = value == null || value.Type == JTokenType.Null || (!rule.Required && value.Type == JTokenType.String && (string)value == "")
                    || (kind == PCampaign && rule.Field == "budget" && ToDouble(value) == 0);
                if (missing)
                {
                    if (adding && rule.Required)
                        failures.Add(new Failure(CodeRequired, rule.Field + " is required", position + "." + rule.Field, ""));
                    continue;
                }
                if (rule.IsLength)
                {
                    string text = Wildcard.Replace((string)value ?? "", "");
                    int length = Gb2312.GetByteCount(text);
                    if (length < rule.Min || length > rule.Max)
                        failures.Add(new Failure(CodeLength, rule.Field + " must be " + rule.Min + " to " + rule.Max + " bytes long", position + "." + rule.Field, (string)value));
                }
                else
                {
                    double? number = ToDouble(value);
                    if (!number.HasValue || number < rule.Min || number > rule.Max)
                        failures.Add(new Failure(CodeRange, rule.Field + " must be between " + rule.Min + " and " + rule.Max, position + "." + rule.Field, value.ToString()));
                }
            }
            return failures;
        }

        public void Save()
        {
            lock (gate)
            {
                File.WriteAllText(path, root.ToString(Formatting.Indented), new UTF8Encoding(false));
            }
        }

        /// <summary>JSON as written: dates stay text (the SOAP "date" fields want them as they are).</summary>
        public static JObject Parse(string json)
        {
            using (JsonTextReader reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
                return JObject.Load(reader);
        }

        public static long? ToLong(JToken t)
        {
            if (t == null || t.Type == JTokenType.Null) return null;
            long v;
            return long.TryParse(t.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : (long?)null;
        }

        public static double? ToDouble(JToken t)
        {
            if (t == null || t.Type == JTokenType.Null) return null;
            if (t.Type == JTokenType.Float || t.Type == JTokenType.Integer) return (double)t;
            double v;
            return double.TryParse(t.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : (double?)null;
        }

        /// <summary>A token that may hold one value or several, as a list (XML gives a single item as a value).</summary>
        public static IEnumerable<JToken> Many(JToken t)
        {
            if (t == null || t.Type == JTokenType.Null) return Enumerable.Empty<JToken>();
            return t.Type == JTokenType.Array ? t.Children() : new[] { t };
        }
    }
}
