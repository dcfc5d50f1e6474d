/*
 * One shared recorder writes a line for each click of a kind that is enabled in FuncConfig. The
 * file is opened on the first recorded click, named after that day, opened for append, and stays
 * open until Close. A later click opens it again. Writes and Close share one lock.
 */
using System;
using System.IO;
using GarveRel.LocationManagement;

namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// Records clicks for automated tests into a daily file in the user's "AutoTest" folder.
    /// FuncConfig (from Pandora.config, "TraceType:N") chooses what is recorded: 1 Phoenix clicks,
    /// 2 clicks of the other engine, 4 account-optimization clicks; 0 records nothing.
    /// </summary>
    public class TraceAutoTester
    {
        /// <summary>
        /// Bit flags that can be combined. For example, FuncConfig 5 (1|4) records FC and AO clicks
        /// but not WM clicks.
        /// </summary>
        public const int RecordFC = 1;
        public const int RecordWM = 2;
        public const int RecordAO = 4;

        private static TraceAutoTester instance;
        private static readonly object syncObj = new object();

        private StreamWriter writer;

        private TraceAutoTester()
        {
        }

        public static TraceAutoTester Instance()
        {
            if (instance == null)
            {
                lock (syncObj)
                {
                    if (instance == null)
                        instance = new TraceAutoTester();
                }
            }
            return instance;
        }

        public int FuncConfig { get; set; }

        public void RecordFCClick(int key)
        {
            Record(RecordFC, "FC", key);
        }

        public void RecordWMClick(int key)
        {
            Record(RecordWM, "WM", key);
        }

        public void RecordAOClick(int key)
        {
            Record(RecordAO, "AO", key);
        }

        public void Close()
        {
            // Takes the same lock as Record, so the writer is never closed in the middle of a
            // line.
            lock (syncObj)
            {
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }
            }
        }

        private void Record(int recordBit, string kind, int key)
        {
            // Disabled kinds return before taking the lock or opening the file.
            if ((FuncConfig & recordBit) == 0)
                return;
            lock (syncObj)
            {
                if (writer == null)
                {
                    string path = Path.Combine(LocationUtils.GetGenaralUserFolder("AutoTest"), DateTime.Today.ToString("yyyy-MM-dd") + ".txt");
                    // Append mode keeps earlier runs of the same day. AutoFlush puts each line on
                    // disk without waiting for Close.
                    writer = new StreamWriter(path, true);
                    writer.AutoFlush = true;
                }
                // Each line is the time to milliseconds, the kind and the key, separated by tabs.
                writer.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + "\t" + kind + "\t" + key);
            }
        }
    }
}
