// Stand-in for the trace server that the program's usage statistics, exception reports, feedback
// packages and suggestions go to (HttpUtils.URL, which App.config's TraceServerUrl points at
// http://127.0.0.1:8089/trace): TraceUtils sends its parameters in the query string and a body of
// bytes (a feedback's zip package, an exception's dump), SuggestionsForm its fields form-encoded.
// Each request is kept where a run can look at it: a line in received.log (also written to the
// console) and its body as a file, in the folder "<store>-trace" beside the store file. A feedback
// that is not a zip package holding the feedback text, or a suggestion without text, is refused.
// The answer to the tactic configuration (TraceType SAD) is the user's tactics (Tactics.cs); any other
// answer is empty (no workaround text for Workaround).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;

namespace AdServer
{
    public sealed class Traces
    {
        /// <summary>The file in a feedback package that holds the user's text (FeedbackManagement).</summary>
        const string FeedbackText = "feedback.txt";

        readonly object gate = new object();
        readonly Store store;
        int count;

        public Traces(Store store)
        {
            this.store = store;
            Folder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(store.FileName)), Path.GetFileNameWithoutExtension(store.FileName) + "-trace");
        }

        /// <summary>Where the requests received are kept.</summary>
        public string Folder { get; private set; }

        public void Take(HttpListenerContext ctx)
        {
            byte[] body = Server.ReadBody(ctx.Request);
            Dictionary<string, string> fields = ctx.Request.QueryString.AllKeys.Where(k => k != null).ToDictionary(k => k, k => ctx.Request.QueryString[k]);
            bool form = (ctx.Request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded", StringComparison.Ordinal);
            if (form)
                foreach (string pair in Encoding.UTF8.GetString(body).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] kv = pair.Split(new[] { '=' }, 2);
                    fields[Decode(kv[0])] = kv.Length > 1 ? Decode(kv[1]) : "";
                }
            string type;
            fields.TryGetValue("TraceType", out type);
            string refused = type == "Feedback" ? CheckFeedback(body) : type == "SUG" ? CheckSuggestion(fields) : null;

            lock (gate)
            {
                Directory.CreateDirectory(Folder);
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ctx.Request.HttpMethod + " " + (type ?? "?")
                    + string.Concat(fields.Where(f => f.Key != "TraceType").Select(f => " " + f.Key + "=" + Shown(f.Key, f.Value)));
                if (body.Length > 0 && !form)
                {
                    string file = (++count).ToString("D4") + "-" + (type ?? "trace") + (type == "Feedback" ? ".zip" : ".bin");
                    File.WriteAllBytes(Path.Combine(Folder, file), body);
                    line += " body=" + file + " (" + body.Length + " bytes)";
                }
                line += refused == null ? " received" : " refused: " + refused;
                File.AppendAllText(Path.Combine(Folder, "received.log"), line + Environment.NewLine, Encoding.UTF8);
                Console.WriteLine("trace: " + line);
            }
            string user;
            fields.TryGetValue("UserName", out user);
            string answer = refused ?? (type == Tactics.TraceType ? Tactics.Config(store, user) : "");
            Server.Reply(ctx, refused == null ? 200 : 400, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(answer));
        }

        static string Decode(string s)
        {
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }

        /// <summary>The suggestion's fields come Base64-encoded (UTF-8): the log shows their text.</summary>
        static string Shown(string key, string value)
        {
            if (key != "Name" && key != "Company" && key != "Contact" && key != "Suggestions") return value;
            try { return "\"" + Encoding.UTF8.GetString(Convert.FromBase64String(value)) + "\""; }
            catch (FormatException) { return value; }
        }

        static string CheckFeedback(byte[] body)
        {
            try
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(body), ZipArchiveMode.Read))
                {
                    ZipArchiveEntry text = zip.GetEntry(FeedbackText);
                    return text != null && text.Length > 0 ? null : "the feedback package holds no " + FeedbackText;
                }
            }
            catch (InvalidDataException)
            {
                return "the feedback is not a zip package";
            }
        }

        static string CheckSuggestion(Dictionary<string, string> fields)
        {
            string text;
            return fields.TryGetValue("Suggestions", out text) && Shown("Suggestions", text).Trim('"').Trim().Length > 0 ? null : "the suggestion has no text";
        }
    }
}
