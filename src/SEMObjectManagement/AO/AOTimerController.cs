/*
 * Runs a one-minute timer that counts down refresh counters, one per account and package type, and
 * asks the UI to refresh the AO tab. AODownloader calls AddCounterEntry after a package downloads
 * successfully, which sets that pair's counter to 10. Each tick lowers every counter by one,
 * stopping at -1. GetCurrentCounter reads a counter under the same lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.AO
{
    public class AOTimerController
    {
        /// <summary>
        /// 60,000 ms, the gap between ticks.
        /// </summary>
        private const int TIME_INTERVAL = 1 * 1000 * 60;//One minutes
        private static AOTimerController _instance;
        private System.Threading.Timer timer;
        public Action RefreshUI;
        private Dictionary<string, int> aoRefreshCounterDict;

        private AOTimerController()
        {
            aoRefreshCounterDict = new Dictionary<string, int>();
        }

        public static AOTimerController Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (typeof(AOTimerController))
                    {
                        if (_instance == null)
                        {
                            _instance = new AOTimerController();
                        }
                    }
                }
                return _instance;
            }

        }

        public void StartTimer()
        {
            if (timer == null)
            {
                // A due time of 0 makes the first tick fire immediately. Calling again while a
                // timer exists does nothing.
                timer = new System.Threading.Timer(TimeCallback, null, 0, TIME_INTERVAL);
            }
        }

        private void TimeCallback(object state)
        {
            if (aoRefreshCounterDict != null && aoRefreshCounterDict.Count > 0)
            {
                List<string> keys;
                lock (this)
                {
                    keys = new List<string>();
                    // Updates go through a copy of the keys, so changing entries does not disturb
                    // enumeration of the dictionary itself.
                    keys.AddRange(aoRefreshCounterDict.Keys);
                    foreach (var key in keys)
                    {
                        aoRefreshCounterDict[key]--;
                        // Counters stop at -1. For example, 0 becomes -1 and then stays -1.
                        if (aoRefreshCounterDict[key] < 0)
                        {
                            aoRefreshCounterDict[key] = -1;
                        }
                    }
                }
            }
            // Counters keep decrementing even when no account is open or the editor is not
            // running. Only the UI refresh is skipped.
            if (SEMObjectManagementManager.Manager.CurrentAccount == null || !SEMObjectServicesContainer.IsPhoenixEditor)
            {
                return;
            }
            if (RefreshUI != null && AOStateManager.Instance.IsAOCurrentTab())
            {
                RefreshUI();
            }
        }

        public void StopTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        public void AddCounterEntry(SEMAccountBase account, AOPackageType pkgType)
        {
            lock (this)
            {
                // The key is the account ID followed by the enum name. For example, account 12 and
                // type File give "12File".
                string key = account.ID.ToString() + pkgType.ToString();
                // Overwrites any existing value, so a repeat download starts the countdown again
                // at 10.
                aoRefreshCounterDict[key] = 10;
            }
        }

        public int GetCurrentCounter(SEMAccountBase account, AOPackageType pkgType)
        {
            lock (this)
            {
                string key = account.ID.ToString() + pkgType.ToString();
                if (aoRefreshCounterDict.ContainsKey(key))
                {
                    return aoRefreshCounterDict[key];
                }
                else
                {
                    // An unknown key reads as 0, the same value a counter shows ten ticks after it
                    // was set.
                    return 0;
                }
            }
        }
    }
}
