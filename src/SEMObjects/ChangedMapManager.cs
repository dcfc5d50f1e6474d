/*
 * Decides, per thread, whether SEM object changes reach ChangedMap. Each thread has a nesting
 * counter: BeginUpdate raises it and EndUpdate lowers it, and while it is above zero
 * OnPropertyChanged records nothing for that thread. Recording also requires
 * ChangedMap.Instance.Enable. BeginUpdate and EndUpdate must be paired on the same thread, as
 * ChangedMapDisabler does.
 */
using System.Collections.Generic;
using System.Threading;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.SEMObjects
{
    public sealed class ChangedMapManager
    {
        public static ChangedMapManager Manager
        {
            get
            {
                return instance;
            }
        }

        private ChangedMapManager()
        {
        }

        /// <summary>
        /// TryGetValue leaves updateCount at 0 for a thread not yet listed, so the first
        /// BeginUpdate stores 1.
        /// </summary>
        private static void IncrementUpdateCount(IDictionary<Thread, int> countLookup)
        {
            lock (countLookup)
            {
                // ReSharper disable RedundantAssignment
                int updateCount = 0;
                // ReSharper restore RedundantAssignment

                countLookup.TryGetValue(Thread.CurrentThread, out updateCount);
                countLookup[Thread.CurrentThread] = updateCount + 1;
            }
        }

        private static void DecrementUpdateCount(IDictionary<Thread, int> countLookup)
        {
            lock (countLookup)
            {
                // ReSharper disable RedundantAssignment
                int updateCount = 0;
                // ReSharper restore RedundantAssignment

                if (countLookup.TryGetValue(Thread.CurrentThread, out updateCount))
                {
                    // Removes the entry when the count would reach 0, so finished threads do not
                    // stay in the dictionary. For example, two nested BeginUpdate calls give 2,
                    // the first EndUpdate leaves 1, and the second removes the thread. An
                    // EndUpdate with no matching BeginUpdate finds no entry and changes nothing.
                    if (updateCount > 1)
                    {
                        countLookup[Thread.CurrentThread] = updateCount - 1;
                    }
                    else
                    {
                        countLookup.Remove(Thread.CurrentThread);
                    }
                }
            }
        }


        /// <summary>
        /// Keyed by Thread object and locked on itself, because any thread may call in.
        /// </summary>
        private Dictionary<Thread, int> updateCountLookup = new Dictionary<Thread, int>();

        public bool IsBatchEdit
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 开启变更缓存
        /// </summary>
        public void BeginUpdate()
        {
            IncrementUpdateCount(updateCountLookup);
        }

        /// <summary>
        /// 关闭变更缓存
        /// </summary>
        public void EndUpdate()
        {
            DecrementUpdateCount(updateCountLookup);
        }

        public bool ChangeDisabled
        {
            get
            {
                lock (updateCountLookup)
                {
                    // ReSharper disable RedundantAssignment
                        int updateCount = 0;
                    // ReSharper restore RedundantAssignment

                    updateCountLookup.TryGetValue(Thread.CurrentThread, out updateCount);
                    return updateCount > 0;
                }
            }
        }

        /// <summary>
        /// 当状态未处于本地禁止变更时，本地保存变动
        /// </summary>
        /// <param name="obj"></param>
        public void OnPropertyChanged(SEMObjectComponent obj)
        {
            // Records the object as an Update and logs a warning each time a change is recorded.
            if (!this.ChangeDisabled && ChangedMap.Instance.Enable)
            {
                ChangedMap.Instance.Add(obj as SEMObjectBase);
                LogUtil.Warn("缓存和DB不同步！！！！");
            }
        }

        public void OnPropertyChanged(SEMObjectComponent obj, SEMObjectChangedAction action)
        {
            // Unlike the overload above, this keeps the caller's action and writes no log.
            if (!this.ChangeDisabled && ChangedMap.Instance.Enable)
            {
                SEMObjectCacheChanged changedObject = new SEMObjectCacheChanged(action, obj as SEMObjectBase);
                ChangedMap.Instance.Add(changedObject);
            }
        }

        private static ChangedMapManager instance = new ChangedMapManager();

    }
}
