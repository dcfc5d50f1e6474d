using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Estimate
{
    /// <summary>
    /// Store of the bid estimate tools. For each account keyword added it keeps the original and
    /// an estimate copy (PhoenixEstimateKeyword.Clone); edits go to the copies only, which are
    /// then marked Changed and reported through UpdateSEMObject, until the caller merges them into
    /// the account and removes them. Estimate asks the server for the copies' estimates, which are
    /// written onto them. EstimateKeywordsView is what the grids show: the copies, or the keywords
    /// a tool set.
    /// </summary>
    public class EstimateKeywordManagement
    {
        private static readonly EstimateKeywordManagement instance = new EstimateKeywordManagement();

        private readonly List<SEMObjectBase> originalKeywords = new List<SEMObjectBase>();
        private readonly List<SEMObjectBase> allEstimateKeywords = new List<SEMObjectBase>();
        private List<SEMObjectBase> estimateKeywordsView;
        private bool isChanged;

        /// <summary>
        /// Raised for each estimate copy and property that UpdateObjects changed.
        /// </summary>
        public event Action<SEMObjectBase, string, object> UpdateSEMObject;

        private EstimateKeywordManagement()
        {
        }

        public static EstimateKeywordManagement Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The account keywords added, in the order added.
        /// </summary>
        public IList<SEMObjectBase> OriginalKeywords
        {
            get { return this.originalKeywords; }
        }

        /// <summary>
        /// The estimate copies of the added keywords.
        /// </summary>
        public IList<SEMObjectBase> AllEstimateKeywords
        {
            get { return this.allEstimateKeywords; }
        }

        /// <summary>
        /// The keywords the grids show: those set here, else all estimate copies.
        /// </summary>
        public IEnumerable<SEMObjectBase> EstimateKeywordsView
        {
            get { return this.estimateKeywordsView ?? this.allEstimateKeywords; }
            set { this.estimateKeywordsView = value == null ? null : value.ToList(); }
        }

        /// <summary>
        /// True while copies hold edits that are not merged into the account.
        /// </summary>
        public bool IsChanged
        {
            get { return this.isChanged; }
        }

        /// <summary>
        /// Forgets all keywords, copies and edits.
        /// </summary>
        public void Clear()
        {
            this.originalKeywords.Clear();
            this.allEstimateKeywords.Clear();
            this.estimateKeywordsView = null;
            this.isChanged = false;
        }

        /// <summary>
        /// Adds an account keyword and its estimate copy; other objects and keywords already added
        /// are left out.
        /// </summary>
        public void AddEstimateKeyword(SEMObjectBase keyword)
        {
            if (!(keyword is PhoenixOrderItem) || this.originalKeywords.Any(k => k.ID == keyword.ID))
            {
                return;
            }
            this.originalKeywords.Add(keyword);
            this.allEstimateKeywords.Add(PhoenixEstimateKeyword.Clone(keyword));
        }

        /// <summary>
        /// Sets a property of estimate copies, marks them Changed and reports each change.
        /// </summary>
        public void UpdateObjects(IEnumerable<SEMObjectBase> objects, string propertyName, object propertyValue)
        {
            if (objects == null)
            {
                return;
            }

            foreach (SEMObjectBase obj in objects.ToList())
            {
                if (!obj.SetValue(propertyName, propertyValue))
                {
                    continue;
                }
                obj.LocalStatus = SEMObjectStatus.Changed;
                this.isChanged = true;
                if (this.UpdateSEMObject != null)
                {
                    this.UpdateSEMObject(obj, propertyName, propertyValue);
                }
            }
        }

        /// <summary>
        /// Estimates the keywords shown, for all regions.
        /// </summary>
        public void Estimate(SEMAccountBase account)
        {
            this.Estimate(account, this.EstimateKeywordsView.OfType<PhoenixEstimateKeyword>().ToList(), null);
        }

        /// <summary>
        /// Asks the server for the estimates of the keywords in the regions (null or empty: all);
        /// the results are written onto the keywords.
        /// </summary>
        public void Estimate(SEMAccountBase account, IEnumerable<PhoenixEstimateKeyword> keywords, string[] regionTargets)
        {
            if (account == null || keywords == null || !keywords.Any())
            {
                return;
            }
            PhoenixOnlineService.OnlineService.EstimateKeywords(account, keywords, regionTargets);
        }

        /// <summary>
        /// Removes estimate copies (and their originals) from the store, after they were merged.
        /// </summary>
        public void Remove(List<SEMObjectBase> keywords)
        {
            if (keywords == null)
            {
                return;
            }

            HashSet<long> ids = new HashSet<long>(keywords.Select(k => k.ID));
            this.allEstimateKeywords.RemoveAll(k => ids.Contains(k.ID));
            this.originalKeywords.RemoveAll(k => ids.Contains(k.ID));
            if (this.estimateKeywordsView != null)
            {
                this.estimateKeywordsView.RemoveAll(k => ids.Contains(k.ID));
            }
            this.isChanged = this.allEstimateKeywords.Any(k => k.LocalStatus == SEMObjectStatus.Changed);
        }
    }
}
