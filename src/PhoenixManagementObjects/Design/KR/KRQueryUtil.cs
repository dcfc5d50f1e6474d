/*
 * Sizes keyword-recommendation queries and keeps the static state needed for that.
 * UpdateRatioByKRResultNumber records what share of a custom query's results a local filter
 * removed, with one share for accounts and campaigns together and one per ad group.
 * GetRightSpecificKRQueryNumber raises the base query size of 300 using the filter object's active
 * keyword count, the ad group's recorded share or 0.3, and the counts recorded by
 * SetLastAddSpecificKRQueryNumber. All state is static, so every caller in the process shares it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using System.Linq.Expressions;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    public class KRQueryUtil
    {
        public static readonly GarveRel.PhoenixManagementObjects.KR.MatchType KRQueryMatchType = GarveRel.PhoenixManagementObjects.KR.MatchType.PreciseMatch;
        public static SEMObjectBase LastSaveSpeicifcKRQueryAdgroup;

        private const int KRCustomQueryMaxNunber = 300;
        private const double DefaultLocalFilterRatio = 0.3;

        /// <summary>
        /// The shared account and campaign share starts at the default. Through its setter it never
        /// drops below 0.3.
        /// </summary>
        private static double accountOrCampaignLocalFilterRatio = DefaultLocalFilterRatio;

        static double AccountOrCampaignLocalFilterRatio
        {
            get
            {
                return accountOrCampaignLocalFilterRatio;
            }
            set
            {
                // Values under 0.3 are raised to 0.3. For example, setting 0.1 stores 0.3, while
                // setting 0.45 stores 0.45.
                if (DefaultLocalFilterRatio > value)
                {
                    accountOrCampaignLocalFilterRatio = DefaultLocalFilterRatio;
                }
                else
                {
                    accountOrCampaignLocalFilterRatio = value;
                }
            }
        }

        public static int GetKRCustomQueryMaxNumber()
        {
            return KRCustomQueryMaxNunber;
        }

        /// <summary>
        /// When this count is zero, no filter shares are recorded.
        /// </summary>
        public static int KRCustomQueryResultCount = 0;
        static Dictionary<SEMObjectBase, int> LastAddSpecificKRQueryRecords = new Dictionary<SEMObjectBase, int>();
        static Dictionary<SEMObjectBase, double> LocalFilterRatio = new Dictionary<SEMObjectBase, double>();

        public static void UpdateRatioByKRResultNumber(SEMObjectBase localFilterSEMObject, int countAfterFilter)
        {
            // Returning on a zero count avoids dividing by zero below.
            if (KRCustomQueryResultCount == 0 || localFilterSEMObject == null)
            {
                return;
            }

            switch (localFilterSEMObject.ObjectDetailType)
            {
                case SEMObjectDetailType.PhoenixAccount:
                    {
                        // The share is the fraction of results the filter removed. For example,
                        // 300 results with 210 left after filtering gives (300-210)/300 = 0.3.
                        AccountOrCampaignLocalFilterRatio = (double)(KRCustomQueryResultCount - countAfterFilter) / KRCustomQueryResultCount;
                    }
                    break;
                case SEMObjectDetailType.PhoenixCampaign:
                    {
                        AccountOrCampaignLocalFilterRatio = (double)(KRCustomQueryResultCount - countAfterFilter) / KRCustomQueryResultCount;
                    }
                    break;
                case SEMObjectDetailType.PhoenixAdGroup:
                    {
                        if (LocalFilterRatio.ContainsKey(localFilterSEMObject))
                        {
                            LocalFilterRatio[localFilterSEMObject] = (double)(KRCustomQueryResultCount - countAfterFilter) / KRCustomQueryResultCount;
                        }
                        else
                        {
                            LocalFilterRatio.Add(localFilterSEMObject, (double)(KRCustomQueryResultCount - countAfterFilter) / KRCustomQueryResultCount);
                        }
                    }
                    break;
                default:
                    break;
            }
        }


        public static int GetRightSpecificKRQueryNumber(SEMObjectBase specificKRQuerySEMObject, SEMObjectBase localFilterSEMObject)
        {
            // With no query object, the base 300 is returned unchanged.
            int krQueryCount = KRCustomQueryMaxNunber;
            if (specificKRQuerySEMObject == null)
            {
                return krQueryCount;
            }
            int allKeywordsInFilterObject = 0;

            if (localFilterSEMObject != null)
            {
                allKeywordsInFilterObject = SEMObjectManagementManager.Manager.GetChildObjects(localFilterSEMObject, SEMObjectDetailType.PhoenixKeyword, null)
                    .Where((x) => x.LocalStatus == SEMObjectStatus.Active).Count();
            }

            // Only an ad group that already has a recorded share uses it. Accounts, campaigns and
            // ad groups without one use the 0.3 default. With no filter object, the active keyword
            // count is 0, so nothing is added here.
            if (localFilterSEMObject != null && (int)(SEMObjectDetailType.PhoenixAdGroup) == (int)(localFilterSEMObject.ObjectDetailType)
                && LocalFilterRatio.ContainsKey(localFilterSEMObject))
            {
                // The product is truncated toward zero. For example, 50 active keywords with a 0.4
                // share adds 20, giving 320 before the recorded counts are added.
                krQueryCount += (int)(allKeywordsInFilterObject * LocalFilterRatio[localFilterSEMObject]);
            }
            else
            {
                krQueryCount += (int)(allKeywordsInFilterObject * DefaultLocalFilterRatio);
            }

            if (localFilterSEMObject != null)
            {
                krQueryCount += GetLastAddSpecificKRQueryRecord(localFilterSEMObject); 
            }
            return krQueryCount;
        }

        private static int GetLastAddSpecificKRQueryRecord(SEMObjectBase localFilterSEMObject)
        {
            int extraNumber = 0;
            if (LastAddSpecificKRQueryRecords == null || LastAddSpecificKRQueryRecords.Count == 0)
            {
                return extraNumber;
            }

            // An account adds up every recorded count. A campaign adds the counts of its direct
            // children that have records. An ad group uses only its own record. Other types add
            // nothing.
            switch (localFilterSEMObject.ObjectDetailType)
            {
                case SEMObjectDetailType.PhoenixAccount:
                    {
                        extraNumber = LastAddSpecificKRQueryRecords.Values.Sum();
                    }
                    break;
                case SEMObjectDetailType.PhoenixCampaign:
                    {
                        var adgroups = localFilterSEMObject.Children;
                        foreach (var adgroup in adgroups)
                        {
                            if (LastAddSpecificKRQueryRecords.ContainsKey(adgroup))
                            {
                                extraNumber += LastAddSpecificKRQueryRecords[adgroup];
                            }
                        }
                    }
                    break;
                case SEMObjectDetailType.PhoenixAdGroup:
                    {
                        if (LastAddSpecificKRQueryRecords.ContainsKey(localFilterSEMObject))
                        {
                            extraNumber = LastAddSpecificKRQueryRecords[localFilterSEMObject];
                        }
                    }
                    break;
                default:
                    break;
            }

            return extraNumber;
        }

        public static void SetLastAddSpecificKRQueryNumber(int number)
        {
            // Skipping zero keeps a zero from overwriting an earlier count. A repeated save for
            // the same ad group replaces its count rather than adding to it.
            if (LastSaveSpeicifcKRQueryAdgroup == null || number == 0)
            {
                return;
            }

            if (LastAddSpecificKRQueryRecords.ContainsKey(LastSaveSpeicifcKRQueryAdgroup))
            {
                LastAddSpecificKRQueryRecords[LastSaveSpeicifcKRQueryAdgroup] = number;
            }
            else
            {
                LastAddSpecificKRQueryRecords.Add(LastSaveSpeicifcKRQueryAdgroup, number);
            }
        }
    }
}
