using System;
using System.Collections.Generic;
using System.Threading;

namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// Click counts per user and key, one instance per engine. Like AccountOptimization it keeps
    /// two stores, dictMaster and dictSlave, so counting goes on in one while the other is copied
    /// out for upload. Every counted click is also raised through ClickEvent.
    /// </summary>
    public class ClickManagement
    {
        public delegate void ClickEventHandler(int key);
        public event ClickEventHandler ClickEvent = null;

        /// <summary>
        /// Keys from FIRST_STATISTIC_KEY up to LAST_STATISTIC_KEY are the fixed statistic items
        /// that callers pass directly; TraceUtils counts them less 2000.
        /// </summary>
        public const int FIRST_STATISTIC_KEY = 2000;
        public const int LAST_STATISTIC_KEY = 4999;
        public const int TIMEOUT_WAIT_FOR_LOCK_SAVE = 500;
        public const int TIMEOUT_WAIT_FOR_LOCK_UPLOAD = 5000;

        private static ClickManagement phoenixInstance;
        private static ClickManagement novaInstance;
        private static readonly object syncObj = new object();
        private readonly object mutexObj = new object();

        private Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> pendingClickStatistic = new Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>>();
        private Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> dictMaster = new Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>>();
        private Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> dictSlave = new Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>>();
        private bool uploadSwitch = true;

        private ClickManagement()
        {
        }

        public static ClickManagement CreateInstance(bool isPhoenix)
        {
            lock (syncObj)
            {
                if (isPhoenix)
                {
                    if (phoenixInstance == null)
                        phoenixInstance = new ClickManagement();
                    return phoenixInstance;
                }
                if (novaInstance == null)
                    novaInstance = new ClickManagement();
                return novaInstance;
            }
        }

        /// <summary>
        /// Write-only: merges counts saved by an earlier run into dictMaster.
        /// </summary>
        public Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> Dict
        {
            set
            {
                if (value != null && value.Count != 0)
                {
                    CopyDictionary(dictMaster, value, 0);
                }
            }
        }

        public Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> PendingClickStatistic
        {
            get
            {
                lock (mutexObj)
                {
                    return pendingClickStatistic;
                }
            }
        }

        public bool IsStatisticItem(int key)
        {
            return key >= FIRST_STATISTIC_KEY && key <= LAST_STATISTIC_KEY;
        }

        public void AddCount(int key)
        {
            AddCount(key, 1);
        }

        /// <summary>
        /// Adds count to the current user's count for key, in dictMaster or, if that is busy,
        /// in dictSlave; if both are busy the clicks are not counted.
        /// </summary>
        public void AddCount(int key, uint count)
        {
            TraceUtils.UserInfo user = TraceUtils.GetInstance().CreateCurrentUserInfoSnap();
            if (!TryAdd(dictMaster, user, key, count))
            {
                TryAdd(dictSlave, user, key, count);
            }
            ClickEventHandler handler = this.ClickEvent;
            if (handler != null)
            {
                handler(key);
            }
        }

        private static bool TryAdd(Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> dict, TraceUtils.UserInfo user, int key, uint count)
        {
            if (!Monitor.TryEnter(dict))
                return false;
            try
            {
                Dictionary<int, uint> counts;
                if (!dict.TryGetValue(user, out counts))
                {
                    counts = new Dictionary<int, uint>();
                    dict.Add(user, counts);
                }
                uint old;
                counts.TryGetValue(key, out old);
                counts[key] = old + count;
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);
            }
            finally
            {
                Monitor.Exit(dict);
            }
            return true;
        }

        /// <summary>
        /// Moves one store into PendingClickStatistic for upload, alternating between the two
        /// stores (dictMaster again when dictSlave is empty).
        /// </summary>
        public void PrepareClickCount()
        {
            lock (mutexObj)
            {
                if (uploadSwitch || dictSlave.Count == 0)
                {
                    CopyDictionary(pendingClickStatistic, dictMaster, TIMEOUT_WAIT_FOR_LOCK_UPLOAD);
                }
                else
                {
                    CopyDictionary(pendingClickStatistic, dictSlave, TIMEOUT_WAIT_FOR_LOCK_UPLOAD);
                }
                uploadSwitch = !uploadSwitch;
            }
        }

        /// <summary>
        /// Puts an unsent upload back so it goes out with a later one.
        /// </summary>
        public void Rollback()
        {
            if (this.uploadSwitch)
            {
                CopyDictionary(dictMaster, pendingClickStatistic, TIMEOUT_WAIT_FOR_LOCK_UPLOAD);
            }
            else
            {
                CopyDictionary(dictSlave, pendingClickStatistic, TIMEOUT_WAIT_FOR_LOCK_UPLOAD);
            }
        }

        /// <summary>
        /// Merges both stores into a new dictionary for saving and empties them.
        /// </summary>
        public Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> SaveDictionary()
        {
            Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> result = new Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>>();
            CopyDictionary(result, dictMaster, TIMEOUT_WAIT_FOR_LOCK_SAVE);
            CopyDictionary(result, dictSlave, TIMEOUT_WAIT_FOR_LOCK_SAVE);
            return result;
        }

        /// <summary>
        /// Adds every count of src into dest and empties src; nothing moves if either lock is not
        /// had within the timeout.
        /// </summary>
        private static void CopyDictionary(Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> dest, Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> src, int millisecondsTimeout)
        {
            if (dest == null || src == null || src.Count == 0)
                return;
            if (!Monitor.TryEnter(dest, millisecondsTimeout))
                return;
            try
            {
                if (!Monitor.TryEnter(src, millisecondsTimeout))
                    return;
                try
                {
                    foreach (KeyValuePair<TraceUtils.UserInfo, Dictionary<int, uint>> user in src)
                    {
                        Dictionary<int, uint> counts;
                        if (!dest.TryGetValue(user.Key, out counts))
                        {
                            counts = new Dictionary<int, uint>();
                            dest.Add(user.Key.Clone() as TraceUtils.UserInfo, counts);
                        }
                        foreach (KeyValuePair<int, uint> item in user.Value)
                        {
                            uint old;
                            counts.TryGetValue(item.Key, out old);
                            counts[item.Key] = old + item.Value;
                        }
                    }
                    src.Clear();
                }
                finally
                {
                    Monitor.Exit(src);
                }
            }
            finally
            {
                Monitor.Exit(dest);
            }
        }
    }
}
