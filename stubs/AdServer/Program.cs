// Stand-in for the online ad and sign-in servers: starts the Server on 127.0.0.1.
// Usage: mono AdServer.exe [port (8089)] [store file (store.json beside the program)] [--save]
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace AdServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            bool save = args.Contains("--save");
            string[] rest = args.Where(a => a != "--save").ToArray();
            int port = rest.Length > 0 ? int.Parse(rest[0]) : 8089;
            string storePath = rest.Length > 1 ? rest[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "store.json");
            using (Server server = new Server(new Store(storePath), port) { SaveChanges = save })
            {
                server.Start();
                Console.WriteLine("AdServer listening on " + server.BaseUrl + " (store: " + storePath + (save ? ", saved on change" : "") + ")");
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
