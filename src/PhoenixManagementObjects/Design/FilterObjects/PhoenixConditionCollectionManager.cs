/*
 * Builds and holds the fixed, ordered list of condition objects a filter designer offers, together
 * with the positions where separator lines fall between groups. The constructor fills both lists.
 * After SubscribeCultureChangedEvent is called, each culture change refills them in place, so
 * callers holding the same list references see the new contents. UnsubscribeCultureChangedEvent
 * detaches that handler again.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjectManagement;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design.FilterObjects
{
    public class PhoenixConditionCollectionManager
    {
        /// <summary>
        /// The same list instance is kept across refills; only its contents are replaced.
        /// </summary>
        public List<PhoenixConditionObject> Collection { get; private set; }
        public PhoenixConditionCollectionManager()
        {
            InitData();
        }

        public void UnsubscribeCultureChangedEvent()
        {
            // Removing a new delegate over the same instance method still detaches the earlier
            // subscription, because delegates compare by target and method.
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        public void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        /// <summary>
        /// Rebuilds both lists on every culture change.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            InitData();
        }

        /// <summary>
        /// Each entry is the Collection index of the item a separator goes before. With the groups
        /// below, the values are 4, 12, 20, 23, 26 and 31, and Collection ends with 38 items.
        /// </summary>
        public List<int> SeparateLineIndexes { get; private set; }
        private void InsertSeparateLine()
        {
            // Records the count before the next group is added, so the index points at that
            // group's first item.
            SeparateLineIndexes.Add(Collection.Count);
        }

        private void InitData()
        {
            // Clearing existing lists instead of replacing them keeps references already handed
            // out valid across a culture change.
            if (Collection == null)
            {
                Collection = new List<PhoenixConditionObject>();
            }
            else
            {
                Collection.Clear();
            }
            if (SeparateLineIndexes == null)
            {
                SeparateLineIndexes = new List<int>();
            }
            else
            {
                SeparateLineIndexes.Clear();
            }
            // The order here fixes both the display order and the separator indexes; inserting or
            // moving an item shifts every later separator.
            Collection.Add(PhoenixConditionObject.Paused);
            Collection.Add(PhoenixConditionObject.EditingStatus);
            Collection.Add(PhoenixConditionObject.ValidationStatus);
            Collection.Add(PhoenixConditionObject.AnyTextField);

            // The first separator lands at index 4, after the four general conditions.
            InsertSeparateLine();
            Collection.Add(PhoenixConditionObject.KeywordName);
            Collection.Add(PhoenixConditionObject.KeywordStatus);
            Collection.Add(PhoenixConditionObject.KeywordPrice);
            Collection.Add(PhoenixConditionObject.Quality);
            Collection.Add(PhoenixConditionObject.MobileQuality);
            Collection.Add(PhoenixConditionObject.MatchType);
            Collection.Add(PhoenixConditionObject.KeywordLinkUrl);
            Collection.Add(PhoenixConditionObject.KeywordMobileLinkUrl);

            InsertSeparateLine();
            Collection.Add(PhoenixConditionObject.AdTitle);
            Collection.Add(PhoenixConditionObject.AdStatus);
            Collection.Add(PhoenixConditionObject.AdDescription1);
            Collection.Add(PhoenixConditionObject.AdDescription2);
            Collection.Add(PhoenixConditionObject.AdLinkUrl);
            Collection.Add(PhoenixConditionObject.AdShowUrl);
            Collection.Add(PhoenixConditionObject.AdMobileLinkUrl);
            Collection.Add(PhoenixConditionObject.AdMobileShowUrl);

            InsertSeparateLine();
            Collection.Add(PhoenixConditionObject.Sublink);
            Collection.Add(PhoenixConditionObject.SublinkURL);
            Collection.Add(PhoenixConditionObject.SublinkAdStatus);

            InsertSeparateLine();
            Collection.Add(PhoenixConditionObject.AdGroupName);
            Collection.Add(PhoenixConditionObject.AdGroupStatus);
            Collection.Add(PhoenixConditionObject.AdGroupMaxPrice);

            InsertSeparateLine();
            Collection.Add(PhoenixConditionObject.CampaignName);
            Collection.Add(PhoenixConditionObject.CampaignStatus);
            Collection.Add(PhoenixConditionObject.CampaignBudget);
            Collection.Add(PhoenixConditionObject.ShowProbType);
            Collection.Add(PhoenixConditionObject.CampaignMobilePriceRatio);

            // The last separator lands at 31; no separator follows the final group.
            InsertSeparateLine();
            Collection.Add(PhoenixConditionObject.Cost);
            Collection.Add(PhoenixConditionObject.AvgCPC);
            Collection.Add(PhoenixConditionObject.Clicks);
            Collection.Add(PhoenixConditionObject.Impressions);
            Collection.Add(PhoenixConditionObject.Conversion);
            Collection.Add(PhoenixConditionObject.CTR);
            Collection.Add(PhoenixConditionObject.AvgCPM); 
        }
    }
}
