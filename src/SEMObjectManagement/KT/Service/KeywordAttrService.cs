/*
 * Fetches keyword attributes from the online service and writes them back to local keywords.
 * GroupKeywords first collapses the input by keyword text and packs one representative per text
 * into fixed-size groups, kept apart by whether its POS is known. GetKeywordAttributes queues each
 * group on the thread pool, merges the returned POS and PV values into every local keyword sharing
 * that text, polls until the workers finish or IsCancel is set, then saves the changed keywords.
 * All callers share one instance and therefore one IsCancel flag.
 */
namespace GarveRel.SEMObjectManagement.KT.Service
{
    using GarveRel.PhoenixManagementObjects.KT;
    using static GarveRel.PhoenixManagementObjects.PhoenixOnlineService;
    using GarveRel.SEMObjects;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;
    using System.Linq;

    public class KeywordAttrService : DownloadBase
    {
        private static KeywordAttrService _service;

        private KeywordAttrService()
        {
        }

        /// <summary>
        /// Failures in some groups are swallowed and the other groups are still saved; an exception
        /// is rethrown only when every group failed.
        /// </summary>
        public void GetKeywordAttributes(IEnumerable<KTLocalKeyword> keywords)
        {
            Dictionary<string, List<KTLocalKeyword>> kwTable = null;
            List<KeywordGroup> kgList = null;
            // Counts distinct words the service answered for, while actualUpdatedKeywords gets
            // every local keyword under that word. So a word stored three times adds 1 here and 3
            // there.
            int actualUpdatedCount = 0;
            this.GroupKeywords(keywords, out kwTable, out kgList);
            Exception exp = null;
            int exceptionCount = 0;
            int count = 0;
            int completedLength = 0;
            List<KTLocalKeyword> actualUpdatedKeywords = new List<KTLocalKeyword>();
            // Read once on the calling thread so every worker queries with the same user.
            SEMUserBase currentUser = KTObjectManagementManager.Manager.CurrentUser;
            foreach (KeywordGroup keywordGroup in kgList)
            {
                // Raised before the item is queued, so the wait loop below cannot see zero while a
                // group is still pending.
                Interlocked.Increment(ref count);
                ThreadPool.QueueUserWorkItem(delegate(object obj)
                {
                    try
                    {
                        KeywordGroup group = (KeywordGroup)obj;
                        if (this.IsCancel)
                        {
                            return;
                        }
                        KeywordAttr[] attributeByWord = OnlineService.GetAttributeByWord(currentUser, group.Words.ToArray(), group.AttributeType);
                        // Checked again after the remote call so a reply that arrives after
                        // cancellation is not merged.
                        if (this.IsCancel)
                        {
                            return;
                        }
                        if (attributeByWord != null)
                        {
                            // Serialises all workers' writes to the local keywords, the shared
                            // list, the counters and the progress event.
                            lock (this)
                            {
                                foreach (KeywordAttr attr in attributeByWord)
                                {
                                    if (kwTable.ContainsKey(attr.Word))
                                    {
                                        foreach (KTLocalKeyword local in kwTable[attr.Word])
                                        {
                                            // A returned POS of -1 leaves the local POS as it was,
                                            // while PV and its timestamp are always overwritten.
                                            if (attr.POS != -1)
                                            {
                                                local.POS = POS.GetKeywordPOS(attr.POS);
                                            }
                                            local.PV = attr.PV;
                                            local.PVLastUpdateTime = DateTime.Now;
                                            actualUpdatedKeywords.Add(local);
                                        }
                                        actualUpdatedCount++;
                                    }
                                }
                                // Above 100 groups each one adds 1 out of kgList.Count. Otherwise
                                // each adds 100 / kgList.Count out of 100, so 3 groups add 33 each
                                // and stop at 99.
                                if (kgList.Count > 100)
                                {
                                    completedLength++;
                                }
                                else
                                {
                                    completedLength += 100 / kgList.Count;
                                }
                                this.OnProcessChanged(new ProgressChangedArgs(completedLength, Math.Max(100, kgList.Count), ""));
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // Only the last exception caught is kept; the count decides whether it is
                        // rethrown.
                        exp = exception;
                        Interlocked.Increment(ref exceptionCount);
                    }
                    finally
                    {
                        Interlocked.Decrement(ref count);
                    }
                }, keywordGroup);
            }
            // Polls every 100 ms. Cancellation ends the wait at once, even if groups are still
            // queued or running.
            while (count > 0)
            {
                if (this.IsCancel)
                {
                    break;
                }
                Thread.Sleep(100);
            }
            // Forces the bar to 100 because the integer steps above can fall short of it.
            base.OnProcessChanged(new ProgressChangedArgs(100, 100, ""));
            if (actualUpdatedKeywords.Count > 0)
            {
                KTDataService.KeywordServiceInstance.InsertKeywordAttrUpdateDetails(currentUser.ID, DateTime.Now, actualUpdatedCount);
                KTDataService.KeywordServiceInstance.UpdateKeyword(actualUpdatedKeywords);
            }
            // With no groups, exp stays null, so nothing is thrown.
            if ((exp != null) && (exceptionCount == kgList.Count))
            {
                throw exp;
            }
        }

        /// <summary>
        /// Builds the lookup from keyword text to all local keywords with that text. Each distinct
        /// text goes into exactly one group, and a group is appended to kgList as soon as IsFull
        /// reports true.
        /// </summary>
        private void GroupKeywords(IEnumerable<KTLocalKeyword> keywords, out Dictionary<string, List<KTLocalKeyword>> kwDict, out List<KeywordGroup> kgList)
        {
            kwDict = new Dictionary<string, List<KTLocalKeyword>>();
            kgList = new List<KeywordGroup>();
            KeywordGroup knownPosGroup = new KeywordGroup(1);
            KeywordGroup unknownPosGroup = new KeywordGroup(3);
            foreach (KTLocalKeyword keyword in keywords)
            {
                if (!kwDict.ContainsKey(keyword.Keyword))
                {
                    kwDict.Add(keyword.Keyword, new List<KTLocalKeyword>());
                }
                kwDict[keyword.Keyword].Add(keyword);
            }
            foreach (KeyValuePair<string, List<KTLocalKeyword>> pair in kwDict)
            {
                KTLocalKeyword item = null;
                if (pair.Value.Count == 1)
                {
                    item = pair.Value[0];
                }
                else
                {
                    // Among duplicates, a copy that needs its POS refreshed is preferred, so its
                    // POS decides which kind of group the word joins.
                    item = pair.Value.Find(x => x.NeededRefreshPOS);
                    if (item == null)
                    {
                        item = pair.Value.First<KTLocalKeyword>();
                    }
                }
                // Words with unknown POS go to groups built with 3, all others to groups built
                // with 1. That value reaches the service through group.AttributeType.
                if (item.POS == POS.Unknown)
                {
                    unknownPosGroup.AddWord(item.Keyword);
                    if (!unknownPosGroup.IsFull)
                    {
                        continue;
                    }
                    kgList.Add(unknownPosGroup);
                    unknownPosGroup = new KeywordGroup(3);
                }
                else
                {
                    knownPosGroup.AddWord(item.Keyword);
                    if (!knownPosGroup.IsFull)
                    {
                        continue;
                    }
                    kgList.Add(knownPosGroup);
                    knownPosGroup = new KeywordGroup(1);
                }
            }
            // Appends the partly filled groups left over once the loop ends.
            if (!knownPosGroup.IsEmpty)
            {
                kgList.Add(knownPosGroup);
            }
            if (!unknownPosGroup.IsEmpty)
            {
                kgList.Add(unknownPosGroup);
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException if the keyword's text is not a key of kwDict.
        /// </summary>
        private bool HasExistNoPOSKeyword(Dictionary<string, List<KTLocalKeyword>> kwDict, KTLocalKeyword keyword)
        {
            List<KTLocalKeyword> list = kwDict[keyword.Keyword];
            if ((list == null) || (list.Count == 0))
            {
                return false;
            }
            foreach (KTLocalKeyword local in list)
            {
                if (local.NeededRefreshPOS)
                {
                    return true;
                }
            }
            return false;
        }

        [DefaultValue(false)]
        public bool IsCancel { get; set; }

        /// <summary>
        /// Lazily creates the single instance with a double-checked lock, so concurrent first reads
        /// share one object.
        /// </summary>
        public static KeywordAttrService Instance
        {
            get
            {
                if (_service == null)
                {
                    lock (typeof(KeywordAttrService))
                    {
                        if (_service == null)
                        {
                            _service = new KeywordAttrService();
                        }
                    }
                }
                return _service;
            }
        }
    }
}
