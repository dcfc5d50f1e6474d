/*
 * Gathers keywords under an account, campaign or ad group, skipping objects whose local status is
 * New, and tracks a user's selection of corewords against the list it started from.
 * KeywordsRowData pairs one keyword with its ad group and campaign names for display.
 * CorewordsManagerModel is a lazily created singleton. SetInitCorewords records the origin list
 * and fills the selection with it, and IsCorewordsModified and GetNeedUpdatedCoreWords then
 * compare the current selection with that origin. The static lookup methods share no state with
 * the instance.
 */
#region using
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
#endregion

namespace GarveRel.PhoenixManagementObjects.Design.AO.Corewords.ManageCorewords
{
    class KeywordsRowData
    {
        /// <summary>
        /// Expects the keyword's parent to be a PhoenixAdGroup whose parent is a PhoenixCampaign.
        /// If either cast fails, `as` yields null and reading Name throws a NullReferenceException.
        /// </summary>
        public KeywordsRowData(PhoenixOrderItem keyword)
        {
            PhoenixAdGroup adGroup = keyword.Parent as PhoenixAdGroup;
            PhoenixCampaign campaign = adGroup.Parent as PhoenixCampaign;
            this.KeywordName = keyword.Name;
            this.AdGroupName = adGroup.Name;
            this.CampaignName = campaign.Name;
            this.Keyword = keyword;
            this.Quality = keyword.Quality;
        }
        public string KeywordName { get; private set; }
        public string CampaignName { get; private set; }
        public string AdGroupName { get; private set; }
        public int? Quality { get; private set; }
        public PhoenixOrderItem Keyword { get; private set; }

    }

    public class CorewordsManagerModel
    {
        public const int MAX_COREWORDS_COUNT = 50;
        static CorewordsManagerModel _instance;
        QuickSearchCollection<PhoenixOrderItem> _selectedCorewordsCollection = new QuickSearchCollection<PhoenixOrderItem>();
        /// <summary>
        /// Snapshot taken by SetInitCorewords, and null until then. While it is null,
        /// IsCorewordsModified returns true and GetNeedUpdatedCoreWords reports every selected item
        /// as added.
        /// </summary>
        List<PhoenixOrderItem> _originCorewords;
        #region static methods
        public static PhoenixAccount GetAccount()
        {
            return SEMObjectManagementManager.Manager.CurrentAccount as PhoenixAccount;
        }
        public static List<PhoenixCampaign> GetCampaigns(PhoenixAccount account)
        {
            return GetNotNewCreatedChildrenObject<PhoenixCampaign>(account);
        }
        public static List<PhoenixAdGroup> GetAdGroups(PhoenixCampaign campaign)
        {
            return GetNotNewCreatedChildrenObject<PhoenixAdGroup>(campaign);
        }
        public static List<PhoenixOrderItem> GetKeywordsFromAdGroup(PhoenixAdGroup adGroup)
        {
            // The `as` cast turns any keyword that is not a PhoenixOrderItem into a null entry
            // rather than dropping it.
            return adGroup.Keywords.Where(x => x.LocalStatus != SEMObjectStatus.New).Select(x => x as PhoenixOrderItem).ToList<PhoenixOrderItem>();
        }
        public static List<PhoenixOrderItem> GetKeywordsFromCampaign(PhoenixCampaign campaign)
        {
            List<PhoenixOrderItem> retVal = new List<PhoenixOrderItem>();
            List<PhoenixAdGroup> adGroups = GetAdGroups(campaign);
            foreach (var adGroup in adGroups)
            {
                retVal.AddRange(GetKeywordsFromAdGroup(adGroup));
            }
            return retVal;
        }
        public static List<PhoenixOrderItem> GetKeywordsFromAccount(PhoenixAccount account)
        {
            List<PhoenixOrderItem> retVal = new List<PhoenixOrderItem>();
            List<PhoenixCampaign> campaigns = GetCampaigns(account);
            foreach (var campaign in campaigns)
            {
                retVal.AddRange(GetKeywordsFromCampaign(campaign));
            }
            return retVal;
        }
        /// <summary>
        /// Only Account, Campaign and AdGroup are handled; any other object type returns null, so
        /// callers must check the result. Each level descends through non-New children only.
        /// </summary>
        public static List<PhoenixOrderItem> GetKeywords(SEMObjectBase parent)
        {
            switch (parent.ObjectType)
            {
                case SEMObjectType.Account:
                {
                    return GetKeywordsFromAccount(parent as PhoenixAccount);
                }
                case SEMObjectType.Campaign:
                {
                    return GetKeywordsFromCampaign(parent as PhoenixCampaign); 
                }
                case SEMObjectType.AdGroup:
                {
                    return GetKeywordsFromAdGroup(parent as PhoenixAdGroup);
                }
            }
            return null;
        }
        public static List<T> GetNotNewCreatedChildrenObject<T>(SEMObjectBase parent) where T : class
        {
            // As with keywords, a child that is not a T becomes a null entry in the list.
            return parent.Children.Where(x => x.LocalStatus != SEMObjectStatus.New).Select(x => x as T).ToList<T>();
        }
        #endregion

        #region contructor
        CorewordsManagerModel()
        {

        }
        #endregion

        #region properties
        public static CorewordsManagerModel Instance
        {
            get
            {
                // The null check sits inside the lock, so concurrent first reads still create a
                // single instance.
                lock (typeof(CorewordsManagerModel))
                {
                    if (_instance == null)
                    {
                        _instance = new CorewordsManagerModel();
                    }
                    return _instance;
                }
            }
        }
        /// <summary>
        /// 当前所选的关键词列表
        /// </summary>
        public QuickSearchCollection<PhoenixOrderItem> SelectedCorewordsCollection
        {
            get
            {
                return _selectedCorewordsCollection;
            }
            set
            {
                _selectedCorewordsCollection = value;
            }
        }
        #endregion

        public void SetInitCorewords(IEnumerable<PhoenixOrderItem> corewords)
        {
            // Copying into a new list keeps later changes to the caller's sequence out of the
            // origin. Clearing and refilling the selection makes IsCorewordsModified return false
            // until the user edits it.
            _originCorewords = new List<PhoenixOrderItem>(corewords);
            SelectedCorewordsCollection.Clear();
            SelectedCorewordsCollection.AddRange(_originCorewords);
        }

        /// <summary>
        /// Compares position by position, so order matters. With origin [A,B] and selection [B,A],
        /// index 0 differs and the result is true. GetNeedUpdatedCoreWords matches by ID regardless
        /// of order, so that same case yields empty added and deleted lists.
        /// </summary>
        public bool IsCorewordsModified()
        {
            if (_originCorewords == null || _originCorewords.Count != SelectedCorewordsCollection.Count)
            {
                return true;
            }
            int count = _originCorewords.Count;
            for (int i = 0; i < count; i++)
            {
                if (_originCorewords[i] != SelectedCorewordsCollection[i])
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Items are matched by ID, so a different object with the same ID counts as unchanged.
        /// Example: origin IDs {1,2,3} and selection IDs {2,4}. Item 2 is found in the origin and
        /// goes to the contained list, and 4 goes to added. Then origin items 1 and 3 have no match
        /// in the contained list, so they go to deleted.
        /// </summary>
        public void GetNeedUpdatedCoreWords(out List<PhoenixOrderItem> addedCorewords, out List<PhoenixOrderItem> deletedCorewords)
        {
            addedCorewords = new List<PhoenixOrderItem>();
            deletedCorewords = new List<PhoenixOrderItem>();

            List<PhoenixOrderItem> containedOriginCorewords = new List<PhoenixOrderItem>();

            if (SelectedCorewordsCollection != null)
            {
                foreach (var coreword in SelectedCorewordsCollection)
                {
                    if (_originCorewords != null
                        && _originCorewords.Find(x => x.ID == coreword.ID) != null)
                    {
                        containedOriginCorewords.Add(coreword);
                    }
                    else
                    {
                        addedCorewords.Add(coreword);
                    }
                }
            }

            if (_originCorewords != null)
            {
                foreach (var originCoreword in _originCorewords)
                {
                    // Searching the contained list rather than the whole selection is enough,
                    // because every selected item whose ID matches the origin was placed there in
                    // the first loop.
                    if (!containedOriginCorewords.Exists(x => x.ID == originCoreword.ID))
                    {
                        deletedCorewords.Add(originCoreword);
                    }
                }
            }
        }
    }
}
