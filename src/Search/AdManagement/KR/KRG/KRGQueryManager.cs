using System;
using System.Linq;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.KR.Result;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.Search.AdManagement.KeywordsAssemble;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.Search.AdManagement.KR.KRG
{
    /// <summary>
    /// The keyword grouping query of the recommendation form: sends the chosen words and the ad
    /// groups of the account to the grouping service and keeps the groups that came back, with
    /// the page views of their words. KRGQueryResult: bit 1 set when groups came back, bit 2 when
    /// the word attributes came back too. The grouping form reads the result once and destroys it.
    /// </summary>
    public class KRGQueryManager
    {
        public const int GroupsReceived = 1;
        public const int AttributesReceived = 2;

        private static readonly object syncRoot = new object();
        private static KRGQueryManager instance;

        private KRGQueryManager()
        {
        }

        public static KRGQueryManager Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new KRGQueryManager();
                    }
                    return instance;
                }
            }
        }

        public static void DestroyKRGQueryManager()
        {
            lock (syncRoot)
            {
                instance = null;
            }
        }

        public AdGroupResult[] KeyowrdGroupResult { get; private set; }

        public KeywordAttr[] KeywordsAttr { get; private set; }

        public int KRGQueryResult { get; private set; }

        /// <summary>
        /// Groups the seed words for the current account; adgroupIDs (may be null) are the ad
        /// groups the words may go to. Returns the result flags, also kept in KRGQueryResult.
        /// </summary>
        public int DoQuery(long[] adgroupIDs, string[] seedwords)
        {
            int result = 0;
            KeyowrdGroupResult = null;
            KeywordsAttr = null;
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            if (account != null && seedwords != null && seedwords.Length > 0)
            {
                try
                {
                    string sessionID;
                    AdGroupResult[] groups = PhoenixOnlineService.OnlineService.GetKRGroupResult(account, adgroupIDs, seedwords, out sessionID);
                    if (groups != null && groups.Length > 0)
                    {
                        KeyowrdGroupResult = groups;
                        result |= GroupsReceived;
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                }
            }

            if ((result & GroupsReceived) != 0)
            {
                string[] words = KeyowrdGroupResult
                    .Where(g => g.keywords != null)
                    .SelectMany(g => g.keywords)
                    .Distinct()
                    .ToArray();
                try
                {
                    KeywordAttr[] attrs = PhoenixOnlineService.OnlineService.GetKRGAttributeByWord(account, words, KeywordsAttributesUtility.ATTRIBUTE_TYPE_WEEK_PV);
                    if (attrs != null)
                    {
                        KeywordsAttr = attrs;
                        result |= AttributesReceived;
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                }
            }

            KRGQueryResult = result;
            return result;
        }
    }
}
