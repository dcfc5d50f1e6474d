using System;
using System.Collections.Generic;
using System.Linq;

using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// The store of a Beidou account as a whole (DataService.Business of such an account): besides what every
    /// account's store does, the targeting of ad groups, the states after a download, prices and creative
    /// images written back.
    /// </summary>
    public class BeidouBusiness : Business
    {
        private readonly DataService dataService;

        public BeidouBusiness(DataService dataService)
            : base(dataService)
        {
            this.dataService = dataService;
        }

        /// <summary>
        /// Makes the people the ad group (parent) targets by visitor targeting those given: the others go from
        /// it and from the store, the given ones are stored under it, and the group is marked as changed with
        /// its visitor targeting to upload.
        /// </summary>
        public void UpdateVT(SEMObjectBase parent, IEnumerable<BeidouPeople> semObjects)
        {
            var adGroup = parent as BeidouAdGroup;
            if (adGroup == null)
            {
                return;
            }
            ReplaceTargets(adGroup, adGroup.AdGroupPeople, (semObjects ?? Enumerable.Empty<BeidouPeople>()).Cast<BeidouGroupTargetBase>().ToList());
            this.dataService.Update.UpdateObjects(adGroup, "VTChanged", true);
        }

        /// <summary>
        /// Makes the retargeting relations of the ad group (parent) those given, as UpdateVT does for the
        /// people, and marks its retargeting to upload.
        /// </summary>
        public void UpdateRT(SEMObjectBase parent, IEnumerable<BeidouRTRelation> semObjects)
        {
            var adGroup = parent as BeidouAdGroup;
            if (adGroup == null)
            {
                return;
            }
            ReplaceTargets(adGroup, adGroup.AdGroupRT, (semObjects ?? Enumerable.Empty<BeidouRTRelation>()).Cast<BeidouGroupTargetBase>().ToList());
            this.dataService.Update.UpdateObjects(adGroup, "RTChanged", true);
        }

        /// <summary>
        /// After a download of the account: every object below it that carries a state of its own (error,
        /// warning, download or upload error) passes the descendant form of it to its ancestors, and the
        /// ancestors of changed objects learn that they have a changed child.
        /// </summary>
        public void UpdateStateAfterDownload()
        {
            SEMAccountBase account = this.dataService.Account;
            if (account == null)
            {
                return;
            }
            const SEMObjectStates ownStates = SEMObjectStates.Error | SEMObjectStates.ValidationError | SEMObjectStates.ValidationWarning
                | SEMObjectStates.DownloadError | SEMObjectStates.UploadError;
            var changed = new List<SEMObjectBase>();
            foreach (SEMObjectBase semObject in GetDescendants(account))
            {
                if ((semObject.LocalState & ownStates) != SEMObjectStates.Normal)
                {
                    this.dataService.Update.SetParentState(new[] { semObject }, semObject.LocalState & ownStates);
                }
                if (semObject.LocalStatus != SEMObjectStatus.Original)
                {
                    changed.Add(semObject);
                }
            }
            if (changed.Count > 0)
            {
                this.dataService.Update.UpdateParentsStatusByChildren(changed);
            }
        }

        /// <summary>
        /// Writes the prices of the trades and sites (as the server set them) into the store, leaving their
        /// status as it is.
        /// </summary>
        public void UpdateTradeSitePriceDB(IEnumerable<SEMObjectBase> objs)
        {
            List<SEMObjectBase> list = (objs ?? Enumerable.Empty<SEMObjectBase>()).Where(o => o is BeidouTrade || o is BeidouSite).ToList();
            if (list.Count == 0 || this.dataService.Store == null)
            {
                return;
            }
            this.dataService.Store.SaveProperty(list, "Price");
        }

        /// <summary>
        /// Gives the creatives of the ids (of their creative type) the name of their downloaded image.
        /// </summary>
        public void UpdateCreativeImageURLDB(List<KeyValuePair<BeidouCreativeType, KeyValuePair<long, string>>> adList)
        {
            SetCreativeValues(adList, a => a.Key, a => a.Value.Key, "ImageURI", a => a.Value.Value);
        }

        /// <summary>
        /// Gives the creatives of the ids the name of their downloaded image and the query part of its online
        /// address (UrlParameter).
        /// </summary>
        public void UpdateCreativeImageURLDB(List<KeyValuePair<BeidouCreativeType, KeyValuePair<long, KeyValuePair<string, string>>>> adList)
        {
            SetCreativeValues(adList, a => a.Key, a => a.Value.Key, "ImageURI", a => a.Value.Value.Key);
            SetCreativeValues(adList, a => a.Key, a => a.Value.Key, "UrlParameter", a => a.Value.Value.Value);
        }

        private void SetCreativeValues<T>(IEnumerable<T> items, Func<T, BeidouCreativeType> type, Func<T, long> id, string propertyName, Func<T, string> value)
        {
            var creatives = new List<SEMObjectBase>();
            var values = new List<object>();
            foreach (T item in items ?? Enumerable.Empty<T>())
            {
                SEMObjectDetailType detailType = type(item) == BeidouCreativeType.Word ? SEMObjectDetailType.BeidouWordAd : SEMObjectDetailType.BeidouImageAd;
                SEMObjectBase creative = this.dataService.Query.GetObject(id(item), detailType);
                if (creative != null)
                {
                    creatives.Add(creative);
                    values.Add(value(item));
                }
            }
            if (creatives.Count > 0)
            {
                this.dataService.Update.UpdateObjectsWithOutStatus(creatives, propertyName, values);
            }
        }

        private void ReplaceTargets(BeidouAdGroup adGroup, SEMObjectCollection<BeidouGroupTargetBase> current, List<BeidouGroupTargetBase> targets)
        {
            var keep = new HashSet<long>(targets.Select(t => t.ID));
            List<SEMObjectBase> removed = current.Where(t => !keep.Contains(t.ID)).Cast<SEMObjectBase>().ToList();
            if (removed.Count > 0 && this.dataService.Store != null)
            {
                this.dataService.Store.Delete(removed, true);
                this.dataService.Forget(removed);
            }
            current.Clear();
            foreach (BeidouGroupTargetBase target in targets)
            {
                target.Parent = adGroup;
            }
            current.AddRange(targets);
            this.dataService.Add.InsertDB(targets.Cast<SEMObjectBase>());
        }

        private static IEnumerable<SEMObjectBase> GetDescendants(SEMObjectBase parent)
        {
            foreach (IEnumerable<SEMObjectBase> children in parent.GetRealAllChildrenCollections())
            {
                foreach (SEMObjectBase child in children ?? Enumerable.Empty<SEMObjectBase>())
                {
                    if (child == null)
                    {
                        continue;
                    }
                    yield return child;
                    foreach (SEMObjectBase descendant in GetDescendants(child))
                    {
                        yield return descendant;
                    }
                }
            }
        }
    }
}
