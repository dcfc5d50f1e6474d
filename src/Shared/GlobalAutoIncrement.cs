using System.Threading;

namespace GarveRel.Shared
{
    /// <summary>
    /// A process-wide counter: each read of AutoIncrementInt gives the next number, safely across
    /// threads.
    /// </summary>
    public static class GlobalAutoIncrement
    {
        private static int counter;

        public static int AutoIncrementInt
        {
            get { return Interlocked.Increment(ref counter); }
        }
    }
}
