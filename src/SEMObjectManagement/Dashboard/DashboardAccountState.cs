using System;
using System.Threading;

namespace GarveRel.SEMObjectManagement.Dashboard
{
    /// <summary>
    /// The dashboard download state of one account. After a successful download the refresh
    /// stays locked for REFRESH_LOCK_MINUTES: StartTimer counts that down once a minute and
    /// reports each step to RefreshUI with the time of the download.
    /// </summary>
    public class DashboardAccountState
    {
        private const int REFRESH_LOCK_MINUTES = 10;
        private const int TIME_INTERVAL = 1 * 1000 * 60; // one minute

        private readonly object syncRoot = new object();
        private Timer timer;
        private int countdown;
        private DateTime succeededTime;

        public DashboardState CurrentState { get; set; }

        /// <summary>
        /// How many downloads were requested for the account.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// The downloaded data may be loaded into the dashboard.
        /// </summary>
        public bool CanLoadData { get; set; }

        /// <summary>
        /// Shows the minutes left before the next refresh (0 or less: refresh allowed) and the
        /// time of the last successful download.
        /// </summary>
        public Action<int, DateTime> RefreshUI { get; set; }

        /// <summary>
        /// Starts the countdown from now, after a successful download, and shows it at once.
        /// </summary>
        public void StartTimer()
        {
            lock (syncRoot)
            {
                succeededTime = DateTime.Now;
                countdown = REFRESH_LOCK_MINUTES;
                if (timer == null)
                {
                    timer = new Timer(TimeCallback, null, TIME_INTERVAL, TIME_INTERVAL);
                }
                else
                {
                    timer.Change(TIME_INTERVAL, TIME_INTERVAL);
                }
            }
            Refresh();
        }

        /// <summary>
        /// Shows the current countdown through RefreshUI.
        /// </summary>
        public void Refresh()
        {
            Action<int, DateTime> refreshUI = RefreshUI;
            int current;
            DateTime time;
            lock (syncRoot)
            {
                current = countdown;
                time = succeededTime;
            }
            if (refreshUI != null)
            {
                refreshUI(current, time);
            }
        }

        private void TimeCallback(object state)
        {
            lock (syncRoot)
            {
                countdown--;
                if (countdown <= 0)
                {
                    countdown = 0;
                    timer.Dispose();
                    timer = null;
                }
            }
            Refresh();
        }
    }
}
