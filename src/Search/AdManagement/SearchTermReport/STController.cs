using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjectManagement.SearchTermReport;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    /// <summary>
    /// State of one search term report session, shared by the report form and its panels: the
    /// query results, the words picked as keywords and as negative words, and what saving the
    /// negative words found. For each search term it also keeps the campaigns and ad groups it
    /// was reported under, so that the campaign or ad group that all picked negative words share
    /// can be proposed as their target. DestroySTController ends the session.
    /// </summary>
    public class STController
    {
        private static STController controller;

        /// <summary>Search terms picked as keywords.</summary>
        public List<string> Keywords = new List<string>();

        /// <summary>Search terms picked as negative words (the lines of the negative word box).</summary>
        public List<string> NegativeWords = new List<string>();

        /// <summary>Per target ID, the negative words that are new to it.</summary>
        public Dictionary<long, List<string>> ValidNegativeWords = new Dictionary<long, List<string>>();

        /// <summary>Per target ID, its exact negative words less the picked words it already had.</summary>
        public Dictionary<long, List<string>> DedupWords = new Dictionary<long, List<string>>();

        /// <summary>Number of negative words saved.</summary>
        public int SavedNegativeWordsNum;

        /// <summary>Search term to the IDs of the campaigns it was reported under.</summary>
        public Dictionary<string, List<long>> recmPlans = new Dictionary<string, List<long>>();

        /// <summary>Search term to the IDs of the ad groups it was reported under.</summary>
        public Dictionary<string, List<long>> recmUnits = new Dictionary<string, List<long>>();

        /// <summary>Rows of the last successful query.</summary>
        public List<STResult> STQueryResults = new List<STResult>();

        private STController()
        {
        }

        /// <summary>
        /// The session's controller, made on first use.
        /// </summary>
        public static STController Controller
        {
            get
            {
                if (controller == null)
                {
                    controller = new STController();
                }
                return controller;
            }
        }

        /// <summary>
        /// Ends the session: the next use of Controller starts with nothing picked.
        /// </summary>
        public static void DestroySTController()
        {
            controller = null;
        }

        /// <summary>
        /// Fills recmPlans and recmUnits from STQueryResults, keeping only the campaigns and ad
        /// groups that the account still holds.
        /// </summary>
        public void CalcRecmPlanUnits(SEMObjectBase account)
        {
            this.recmPlans = new Dictionary<string, List<long>>();
            this.recmUnits = new Dictionary<string, List<long>>();
            if (this.STQueryResults == null || account == null)
            {
                return;
            }

            HashSet<long> campaignIds = new HashSet<long>();
            HashSet<long> adgroupIds = new HashSet<long>();
            foreach (SEMObjectBase campaign in account.Children)
            {
                campaignIds.Add(campaign.ID);
                foreach (SEMObjectBase adgroup in campaign.Children)
                {
                    adgroupIds.Add(adgroup.ID);
                }
            }

            foreach (STResult result in this.STQueryResults)
            {
                if (string.IsNullOrEmpty(result.SearchTerm))
                {
                    continue;
                }
                if (campaignIds.Contains(result.CampaignID))
                {
                    AddParent(this.recmPlans, result.SearchTerm, result.CampaignID);
                }
                if (adgroupIds.Contains(result.AdgroupID))
                {
                    AddParent(this.recmUnits, result.SearchTerm, result.AdgroupID);
                }
            }
        }

        /// <summary>
        /// Finds the parent under which every given word was reported: isRecm is true and
        /// parentId names it (the lowest ID where several qualify) when there is one.
        /// </summary>
        public void GetRecmParent(out bool isRecm, out long parentId, List<string> words, Dictionary<string, List<long>> recm)
        {
            isRecm = false;
            parentId = 0;
            if (words == null || words.Count == 0 || recm == null)
            {
                return;
            }

            HashSet<long> common = null;
            foreach (string word in words)
            {
                List<long> parents;
                if (!recm.TryGetValue(word, out parents))
                {
                    return;
                }
                if (common == null)
                {
                    common = new HashSet<long>(parents);
                }
                else
                {
                    common.IntersectWith(parents);
                }
                if (common.Count == 0)
                {
                    return;
                }
            }

            isRecm = true;
            parentId = common.Min();
        }

        private static void AddParent(Dictionary<string, List<long>> recm, string word, long parentId)
        {
            List<long> parents;
            if (!recm.TryGetValue(word, out parents))
            {
                parents = new List<long>();
                recm.Add(word, parents);
            }
            if (!parents.Contains(parentId))
            {
                parents.Add(parentId);
            }
        }
    }
}
