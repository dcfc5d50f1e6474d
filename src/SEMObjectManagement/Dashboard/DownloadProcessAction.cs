/*
 * Tracks a run's progress as a single percentage that all its steps add to, and relays progress,
 * end, failure and status changes to subscribers. The count is read and changed under one lock,
 * while events are raised outside that lock using the value captured inside it, so handlers never
 * run while the lock is held.
 */
using System;

using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.Dashboard
{
    /// <summary>
    /// The progress of a download run, in percent: each step adds to CompletedLength, which
    /// stays within 0..100, and is reported to the listeners.
    /// </summary>
    public class DownloadProcessAction
    {
        private const int MaximumProgress = 100;
        private readonly object syncRoot = new object();
        private int completedLength;

        public event EventHandler<ProgressChangedArgs> ProcessChanged;

        public event EventHandler<ProgressEndedArgs> ProcessEnded;

        public event EventHandler<ProgressFailedArgs> ProcessFailed;

        public event Action<OnlineManagerStatus> StatusChanged;

        /// <summary>
        /// The progress so far, 0 to 100.
        /// </summary>
        public int CompletedLength
        {
            get
            {
                lock (syncRoot)
                {
                    return completedLength;
                }
            }
            set
            {
                lock (syncRoot)
                {
                    // Values are clamped; for example, setting 130 stores 100 and setting -5
                    // stores 0.
                    completedLength = Math.Max(0, Math.Min(MaximumProgress, value));
                }
            }
        }

        public void OnProcessChanged(int step)
        {
            OnProcessChanged(step, string.Empty);
        }

        /// <summary>
        /// Adds step percent to the progress and reports it with the message.
        /// </summary>
        public void OnProcessChanged(int step, string message)
        {
            int current;
            lock (syncRoot)
            {
                // Clamping after each addition means overshoot is lost: at 95, a step of 10 gives
                // 100, and a later step of -10 then gives 90, not 95.
                completedLength = Math.Max(0, Math.Min(MaximumProgress, completedLength + step));
                current = completedLength;
            }
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave it null.
            EventHandler<ProgressChangedArgs> handler = ProcessChanged;
            if (handler != null)
            {
                handler(this, new ProgressChangedArgs(current, MaximumProgress, message));
            }
        }

        public void OnProcessEnded(object result, string message)
        {
            // The progress is set to 100 before ProcessEnded is raised, so its handlers see a
            // complete count.
            CompletedLength = MaximumProgress;
            EventHandler<ProgressEndedArgs> handler = ProcessEnded;
            if (handler != null)
            {
                handler(this, new ProgressEndedArgs(result, message));
            }
        }

        /// <summary>
        /// A failure leaves the progress where it was.
        /// </summary>
        public void OnTaskFailed(Exception exception)
        {
            EventHandler<ProgressFailedArgs> handler = ProcessFailed;
            if (handler != null)
            {
                handler(this, new ProgressFailedArgs(exception));
            }
        }

        public void OnStatusChanged(OnlineManagerStatus status)
        {
            Action<OnlineManagerStatus> handler = StatusChanged;
            if (handler != null)
            {
                handler(status);
            }
        }
    }
}
