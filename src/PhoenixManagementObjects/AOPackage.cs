/*
 * Holds a package of ideas plus summary and detail data, with a status and timestamp that decide
 * when the package must be downloaded again. AddIdea groups ideas under a lock: IDs 202, 103 and
 * 104 are nested under one plan idea per ID, ID 303 ideas merge their data items per star type,
 * and all other ideas are appended. NeedDownload combines the status, emptiness and a two-hour
 * expiry measured from LastUpdateTime.
 */
using System;
using System.Collections.Generic;

using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    [Serializable]
    public class AOFlashData
    {
        public AOFlashData()
        {
        }

        public Dictionary<string, string> Summary { get; set; }

        public List<Dictionary<string, string>> Details { get; set; }
    }

    [Serializable]
    public class AOPackage
    {
        private const int EXPIRED_HOURS = 2;

        public AOPackage()
        {
        }

        public AOPackageType PackageType { get; set; }

        public List<AOIdeaBase> AOIdeaList { get; set; }

        public AOFlashData FlashData { get; set; }

        private AOPackageStatus status;
        public AOPackageStatus Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        public void AddIdea(AOIdeaBase idea)
        {
            lock (this)
            {
                // Each added idea takes the package's type, overwriting any type it had.
                idea.PackageType = this.PackageType;
                if (this.AOIdeaList == null)
                {
                    AOIdeaList = new List<AOIdeaBase>();
                }
                if (idea.ID == 202 || idea.ID == 103 || idea.ID == 104)
                {
                    // The first idea with one of these IDs creates a wrapping AOPlanIdea with that
                    // ID. Later ones join its SubIdeaList, so the list holds one entry per such
                    // ID.
                    var planIdea = AOIdeaList.Find(x => x.ID == idea.ID);
                    if (planIdea == null)
                    {
                        planIdea = new AOPlanIdea
                        {
                            ID = idea.ID,
                            SubIdeaList = new List<AOIdeaBase>(),
                            PackageType = this.PackageType,
                            OptimizeType = idea.OptimizeType
                        };
                        AOIdeaList.Add(planIdea);
                    }

                    planIdea.SubIdeaList.Add(idea);
                }
                else if (idea.ID == 303)
                {
                    // An ID 303 idea merges into an existing one with the same star type; two type
                    // "1" ideas, for example, become the first idea holding both sets of data
                    // items.
                    var kwIdea = AOIdeaList.Find(x => x.ID == idea.ID && x.Properties.ContainsKey("startype") && x.Properties["startype"].Equals(idea.Properties["startype"]));
                    if (kwIdea == null)
                    {
                        AOIdeaList.Add(idea);
                    }
                    else
                    {
                        kwIdea.DataItems.AddRange(idea.DataItems);
                    }
                }
                else
                {
                    AOIdeaList.Add(idea);
                }
            }
        }

        public void MergeIdea(AOIdeaBase idea)
        {
            // Runs without the lock and needs AOIdeaList to be non-null. A new ID goes through
            // AddIdea's grouping, while an existing ID only gains data items.
            var existedIdea = AOIdeaList.Find(x => x.ID == idea.ID);
            if (existedIdea == null)
            {
                AddIdea(idea);
                return;
            }

            existedIdea.DataItems.AddRange(idea.DataItems);
        }

        public void Clear()
        {
            if (this.AOIdeaList != null)
            {
                this.AOIdeaList.Clear();
            }
        }        

        public DateTime LastUpdateTime { get; set; }

        public int UpdatedCount { get; set; }

        public bool IsEmpty()
        {
            return this.AOIdeaList == null || this.AOIdeaList.Count == 0;
        }

        public bool NeedDownload
        {
            get
            {
                // && binds tighter than ||, so a download is needed when the status is Initial,
                // when it is DownLoadFailed with no ideas, or when the package has expired.
                return this.Status == AOPackageStatus.Initial || this.Status == AOPackageStatus.DownLoadFailed && IsEmpty()
                    || this.hasExpired();
            }
        }

        private bool hasExpired()
        {
            // An unset LastUpdateTime is DateTime's minimum, so it always counts as expired.
            return DateTime.Now >= this.LastUpdateTime.AddHours(EXPIRED_HOURS);
        }

        /// <summary>
        /// Excluded from serialization, so a deserialized package does not keep this flag's value.
        /// </summary>
        [NonSerialized]
        private bool flashDataUpdated = true;
        public bool NeedFlashDataUpdated { get { return this.flashDataUpdated; } set { this.flashDataUpdated = value; } }
    }
}
