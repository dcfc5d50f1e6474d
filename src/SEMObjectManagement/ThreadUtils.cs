using System;
using System.Threading;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// Waits that a download can break off: the wait is cut into short slices and the check is
    /// asked after each one.
    /// </summary>
    public static class ThreadUtils
    {
        /// <summary>
        /// The length of one slice of a wait, in milliseconds.
        /// </summary>
        private const int SliceMilliSeconds = 100;

        /// <summary>
        /// Sleeps for milliSeconds, asking check after every slice: the wait ends early when it
        /// returns true; an exception it throws (a cancel) goes to the caller.
        /// </summary>
        public static void SleepWithCheck(int milliSeconds, Func<bool> check)
        {
            int left = milliSeconds;
            while (left > 0)
            {
                int slice = Math.Min(left, SliceMilliSeconds);
                Thread.Sleep(slice);
                left -= slice;
                if (check != null && check())
                {
                    return;
                }
            }
        }
    }
}
