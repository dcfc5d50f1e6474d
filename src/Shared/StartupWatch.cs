using System;
using System.Diagnostics;

namespace GarveRel.Shared
{
    /// <summary>
    /// The program's clock since start-up: a monotonic stopwatch, so ages measured on it do not
    /// move when the system clock is changed. It runs from its first use; Start (called by the
    /// main form at start-up) starts it if it is not running yet.
    /// </summary>
    public sealed class StartupWatch
    {
        private static readonly StartupWatch instance = new StartupWatch();
        private readonly Stopwatch watch = Stopwatch.StartNew();

        private StartupWatch()
        {
        }

        public static StartupWatch Instance
        {
            get { return instance; }
        }

        public void Start()
        {
            watch.Start();
        }

        public TimeSpan ElapsedTimeSpan
        {
            get { return watch.Elapsed; }
        }
    }
}
