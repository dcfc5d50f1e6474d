/*
 * Checks chosen keywords against chosen ad groups and sorts the outcome into three shared lists:
 * words to add, words to ignore and existing words to delete. ValidateForImport first builds one
 * new BeidouQTWord per keyword for each BeidouAdGroup. It then queues one thread-pool work item
 * per group, each calling BuildImportObjects, and blocks until every item is done. Each item
 * compares its candidates against the group's existing, not-deleted words and merges its results
 * into the lists under classLock. Progress goes out through ProcessChanged, partly from pool
 * threads. The lists live in the singleton, so Reset clears them between runs; otherwise results
 * accumulate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Algorithms;

namespace GarveRel.SEMObjectManagement.Beidou.KR
{
    public class BeidouKRValidationManager
    {
        #region - Singleton -

        private static BeidouKRValidationManager controller;
        /// <summary>
        /// Gets the instance of BeidouKRValidationManager class.
        /// </summary>
        public static BeidouKRValidationManager Instance
        {
            get
            {
                if (controller == null)
                {
                    lock (classLock)
                    {
                        if (controller == null)
                        {
                            controller = new BeidouKRValidationManager();
                        }
                    }
                }
                return controller;
            }
        }
        #endregion

        #region - Private Constructors -

        /// <summary>
        /// Initializes a new instance of BeidouKRValidationManager class.
        /// </summary>
        private BeidouKRValidationManager()
        {
            // Created once; later runs append to these same lists unless Reset clears them.
            this.NewKeywords = new List<SEMObjectBase>();
            this.DeleteKeywords = new List<SEMObjectBase>();
            this.IgnoreKeywords = new List<SEMObjectBase>();
        }
        #endregion

        #region - Private Fields -
        private static object classLock = new object();
        /// <summary>
        /// Queueing pauses while more than 10 items are outstanding, so up to 11 can run at once.
        /// </summary>
        private static int MaxThreadCount = 10;
        #endregion

        #region - Public Events -

        /// <summary>
        /// Occur when process changed.
        /// </summary>
        public event Action<int, int> ProcessChanged;
        #endregion

        #region - Public Properties -

        public List<SEMObjectBase> SelectGroups
        {
            get;
            set;
        }

        public List<string> SelectKeywords
        {
            get;
            set;
        }

        public bool IsReplace
        {
            get;
            set;
        }
        public bool IsAdvanceMatchModel
        {
            get;
            set;
        }
        public List<SEMObjectBase> NewKeywords
        {
            get;
            set;
        }

        public List<SEMObjectBase> IgnoreKeywords
        {
            get;
            set;

        }

        public List<SEMObjectBase> DeleteKeywords
        {
            get;
            set;
        }
        #endregion

        #region - Private Methods -

        /// <summary>
        /// Handlers run on whichever thread calls this, which includes thread-pool threads during
        /// ValidateForImport.
        /// </summary>
        private void OnProcessChanged(int current, int total)
        {
            if (ProcessChanged != null)
            {
                ProcessChanged(current, total);
            }
        }

        public void Reset()
        {
            this.NewKeywords.Clear();
            this.IgnoreKeywords.Clear();
            this.DeleteKeywords.Clear();
        }

        /// <summary>
        /// Keys are only the BeidouAdGroup entries of selectGroups; other objects are skipped. For
        /// example, 2 ad groups and 3 keywords give 2 keys with 3 new words each, all parented to
        /// their group.
        /// </summary>
        private Dictionary<SEMObjectBase, List<SEMObjectBase>> BuildConvertObjects(List<SEMObjectBase> selectGroups, List<string> selectKeywords, bool isAdvanceMatchModel)
        {
            Dictionary<SEMObjectBase, List<SEMObjectBase>> dict = new Dictionary<SEMObjectBase, List<SEMObjectBase>>();
            foreach (var group in selectGroups)
            {
                var adgroup = group as BeidouAdGroup;
                if (adgroup != null)
                {
                    List<SEMObjectBase> convertedObjects = new List<SEMObjectBase>();
                    foreach (string keyword in selectKeywords)
                    {
                        BeidouQTWord qt = new BeidouQTWord();
                        qt.Parent = adgroup;
                        qt.Name = keyword;
                        if (isAdvanceMatchModel)
                        {
                            // The lowest bit of AdGroupQueryType picks the model: 3 gives
                            // Advanced, 2 gives Standard.
                            qt.MatchModel = ((adgroup.AdGroupQueryType & 0x1) != 1) ? MatchingModel.Standard : MatchingModel.Advanced;
                        }
                        else
                        {
                            qt.MatchModel = MatchingModel.Standard;
                        }
                        convertedObjects.Add(qt);
                    }
                    // Dictionary.Add throws ArgumentException if the same group object appears
                    // twice in selectGroups.
                    dict.Add(group, convertedObjects);
                }
            }
            return dict;
        }

        private void BuildImportObjects(SEMObjectBase parent, List<SEMObjectBase> qts, bool isReplace)
        {
            // The cast holds because keys come only from BeidouAdGroup instances. Words locally
            // marked Delete are left out, so they are neither matched nor scheduled for deletion
            // again.
            var filters = ((parent as BeidouAdGroup).AdGroupQTTarget).Where(x => !(x.LocalStatus == SEMObjectStatus.Delete)).Cast<SEMObjectBase>().ToList();

            // Filled with the names of the existing words. Candidates are tested by Name only.
            BloomFilter2 qsBF = new BloomFilter2(filters.Count);
            foreach (var filter in filters)
            {
                qsBF.Add(filter.Name);
            }

            var lstNewKeywords = new List<SEMObjectBase>();

            var lstIgnoreKeywords = new List<SEMObjectBase>();
            var lstDeleteKeywords = new List<SEMObjectBase>();

            // Example with existing words {a, b} and candidates {b, c}. Replace deletes a and b
            // and adds b and c without comparing names. Append ignores b and adds c.
            if (isReplace)
            {
                lstDeleteKeywords.AddRange(filters);
                lstNewKeywords.AddRange(qts);
            }
            else
            {
                foreach (var qt in qts)
                {
                    if (qsBF.Existed(qt.Name))
                    {
                        lstIgnoreKeywords.Add(qt);
                    }
                    else
                    {
                        lstNewKeywords.Add(qt);
                    }
                }
            }

            // The lists are built locally without locking, then merged here because several work
            // items append to the shared List instances at once.
            lock (classLock)
            {
                this.NewKeywords.AddRange(lstNewKeywords);
                this.IgnoreKeywords.AddRange(lstIgnoreKeywords);
                this.DeleteKeywords.AddRange(lstDeleteKeywords);
            }
        }

        #endregion

        #region - Public Methods -

        /// <summary>
        /// The caller stays blocked, polling, until every group has been processed.
        /// </summary>
        public void ValidateForImport(List<SEMObjectBase> selectGroups, List<string> selectKeywords, bool isReplace, bool isAdvanceMatchModel)
        {
            OnProcessChanged(0, 0);
            Dictionary<SEMObjectBase, List<SEMObjectBase>> convertedObjects = BuildConvertObjects(selectGroups, selectKeywords, isAdvanceMatchModel);
            // Counts every entry of selectGroups, for example 3 groups × 4 keywords = 12.
            int total = selectGroups.Count * selectKeywords.Count;
            int currentIndex = 0;
            int threadCount = 0;
            int workitemCount = 0;

            foreach (var group in convertedObjects.Keys)
            {
                // Polls once per second until a running item decrements threadCount.
                while (threadCount > MaxThreadCount)
                {
                    System.Threading.Thread.Sleep(1000);
                }
                // The group is passed as the work item's state rather than captured from the loop
                // variable.
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback((obj) =>
                {
                    SEMObjectBase currentGroup = obj as SEMObjectBase;
                    var keywordObjects = convertedObjects[currentGroup];
                    BuildImportObjects(currentGroup, keywordObjects, isReplace);
                    // Interlocked keeps concurrent items from losing updates to the shared
                    // counter.
                    System.Threading.Interlocked.Add(ref currentIndex, keywordObjects.Count);
                    OnProcessChanged(currentIndex, total);
                    System.Threading.Interlocked.Decrement(ref threadCount);
                    // Incremented last, after the merge, so the wait loop below ends only once
                    // every group's results are in the lists.
                    System.Threading.Interlocked.Increment(ref workitemCount);
                }), group);
                System.Threading.Interlocked.Increment(ref threadCount);
            }

            // With no ad groups, Keys.Count is 0 and the loop is skipped. Otherwise it polls every
            // 100 ms.
            while (workitemCount < convertedObjects.Keys.Count)
            {
                System.Threading.Thread.Sleep(100);
            }

            // Reports completion as total/total whatever the running counter reached.
            OnProcessChanged(total, total);
        }
        #endregion
    }
}
