using System;
using System.Threading;

namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// Working time of the editor, one instance per engine (Phoenix or the other). Time accrues
    /// from creation while the instance runs; Pause and Resume follow the engine switch, Reset
    /// starts over after the duration has been sent. TryLock/Release keep a second send from being
    /// queued while one is pending.
    /// </summary>
    public class DurationInfo
    {
        private static DurationInfo phoenixInstance;
        private static DurationInfo novaInstance;
        private static readonly object syncObj = new object();

        private readonly object mutexObj = new object();
        private TimeSpan accumulated = TimeSpan.Zero;
        private DateTime runningSince;
        private bool isRunning;
        private bool isClosed;
        private int sending;

        private DurationInfo()
        {
            runningSince = DateTime.Now;
            isRunning = true;
        }

        public static DurationInfo CreateInstance(bool isPhoenix)
        {
            lock (syncObj)
            {
                if (isPhoenix)
                {
                    if (phoenixInstance == null)
                        phoenixInstance = new DurationInfo();
                    return phoenixInstance;
                }
                if (novaInstance == null)
                    novaInstance = new DurationInfo();
                return novaInstance;
            }
        }

        /// <summary>
        /// Reading gives the time counted so far; setting adds the given time (a duration saved
        /// by an earlier run) to it.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                lock (mutexObj)
                {
                    return isRunning ? accumulated + (DateTime.Now - runningSince) : accumulated;
                }
            }
            set
            {
                lock (mutexObj)
                {
                    accumulated += value;
                }
            }
        }

        public int DurationMinutes
        {
            get { return (int)Duration.TotalMinutes; }
        }

        public void Pause()
        {
            lock (mutexObj)
            {
                if (isRunning)
                {
                    accumulated += DateTime.Now - runningSince;
                    isRunning = false;
                }
            }
        }

        public void Resume()
        {
            lock (mutexObj)
            {
                if (!isRunning && !isClosed)
                {
                    runningSince = DateTime.Now;
                    isRunning = true;
                }
            }
        }

        /// <summary>
        /// Starts counting from zero again, keeping the running state.
        /// </summary>
        public void Reset()
        {
            lock (mutexObj)
            {
                accumulated = TimeSpan.Zero;
                runningSince = DateTime.Now;
            }
        }

        /// <summary>
        /// Stops counting for good.
        /// </summary>
        public void Close()
        {
            Pause();
            lock (mutexObj)
            {
                isClosed = true;
            }
        }

        public bool TryLock()
        {
            return Interlocked.CompareExchange(ref sending, 1, 0) == 0;
        }

        public void Release()
        {
            Interlocked.Exchange(ref sending, 0);
        }
    }
}
