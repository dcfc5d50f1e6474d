// Stand-in for the trace server's tactic configuration (TraceType SAD, which
// TraceUtils.InitSmallAmountDataConfig asks for when an account opens, and TacticConfig reads):
// the tools handed to a user are the tactic ids its record in the store lists under "tactics"
// (SmallFlowManager: 11 keyword recommendation groups, 12 keyword assembly). The answer is
// <Tactics><Tactic Id="11" />...</Tactics>, with no tactic for a user the store does not know.
using System.Linq;
using System.Xml.Linq;

namespace AdServer
{
    public static class Tactics
    {
        public const string TraceType = "SAD";

        public static string Config(Store store, string userName)
        {
            Newtonsoft.Json.Linq.JObject user;
            lock (store.Gate) user = store.FindUser(userName ?? "");
            return new XElement("Tactics", Store.Many(user?["tactics"]).Select(t => new XElement("Tactic", new XAttribute("Id", Store.ToLong(t) ?? 0))))
                .ToString(SaveOptions.DisableFormatting);
        }
    }
}
