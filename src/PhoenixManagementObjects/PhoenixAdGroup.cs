/*
 * Wraps a Phoenix API ad group object (AdgroupType) as an SEM object. Most properties read and
 * write fields of the native object held in the base NativeObject, and each write passes through
 * GetPropertyChanger. Nullable properties map onto a native value plus its Specified flag, and ID
 * and ParentID keep a local fallback that is used until the native id is positive. Keywords come
 * from the base class, while sublink ads live in a lazily created collection whose change events
 * are forwarded to the base class's collection handlers. Static reader methods build groups from
 * database rows, and CopyTo, CopyValue, GetValue and SetValue let generic code copy or reach
 * properties by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using com.phoenix.v2;
using System.ComponentModel;
using System.Xml.Serialization;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    public class PhoenixAdGroup : SEMAdGroupBase
    {
        /// <summary>
        /// Local campaign id, returned by ParentID only while the native campaignId is not
        /// positive.
        /// </summary>
        private long parentId;
        /// <summary>
        /// Backing field for SublinkAds; it stays null until it is first read through
        /// EnsureSublinkAdsCollection or assigned through the setter.
        /// </summary>
        private SEMObjectCollection<PhoenixSublinkAd> sublinkAds;

        /// <summary>
        /// Every constructor sets NativeAdGroup before anything else, because nearly all properties
        /// read and write through it.
        /// </summary>
        public PhoenixAdGroup()
        {
            NativeAdGroup = new AdgroupType();
            Initialize();
        }

        /// <summary>
        /// The id goes through the ID setter after the native object exists, so a positive id is
        /// also written to adgroupId together with its Specified flag.
        /// </summary>
        public PhoenixAdGroup(long id)
            : base(id)
        {
            NativeAdGroup = new AdgroupType();
            this.ID = id;
            Initialize();
        }

        public PhoenixAdGroup(AdgroupType nativeAdGroup)
        {
            NativeAdGroup = nativeAdGroup;
            Initialize();
        }

        /// <summary>
        /// Initialize runs before the parent is set, and the campaign becomes the base Parent
        /// through ParentCampaign.
        /// </summary>
        public PhoenixAdGroup(AdgroupType nativeAdGroup, PhoenixCampaign campaign)
        {
            NativeAdGroup = nativeAdGroup;
            Initialize();
            ParentCampaign = campaign;
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Ties this type to PhoenixKeyword children and a PhoenixCampaign parent in the SEM object
        /// hierarchy.
        /// </summary>
        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixAdGroup; }
        }

        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixKeyword; }
        }

        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixCampaign; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public override long ID
        {
            // A positive native adgroupId wins over the local id; with adgroupId 0 and a local id
            // of -5, the getter returns -5.
            get
            {
                if (NativeAdGroup.adgroupId > 0)
                    return NativeAdGroup.adgroupId;
                else
                    return this.id;
            }
            // Only positive ids reach the native object. Setting 42 writes 42 and sets
            // adgroupIdSpecified, while setting -3 leaves the native object unchanged, so an
            // earlier positive native id would still be returned by the getter.
            set
            {
                using (this.GetPropertyChanger("ID", this.id, value))
                {
                    id = value;
                    if (id > 0)
                    {
                        NativeAdGroup.adgroupId = value;
                        NativeAdGroup.adgroupIdSpecified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Casts the base Parent, so it throws InvalidCastException when the parent is any other
        /// type and yields null when there is no parent.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public PhoenixCampaign ParentCampaign
        {
            get
            {
                return (PhoenixCampaign)Parent;

            }
            set
            {
                Parent = value;
            }
        }

        public override string Name
        {
            get { return NativeAdGroup.adgroupName; }
            set
            {
                using (this.GetPropertyChanger("Name", this.NativeAdGroup.adgroupName, value))
                {
                    NativeAdGroup.adgroupName = value;
                }
            }
        }

        public override SearchEngineType SearchEngineID
        {
            get { return SearchEngineType.Phoenix; }
        }

        /// <summary>
        /// Stored in the base NativeObject and cast back on each read; CopyTo and CopyValue replace
        /// it on the target with a fresh instance.
        /// </summary>
        [Browsable(false)]
        public AdgroupType NativeAdGroup
        {
            get
            {
                return (AdgroupType)NativeObject;
            }
            set
            {
                NativeObject = value;
            }
        }

        [XmlIgnore]
        [ReadOnly(true)]
        public long CampaignId
        {
            get
            {
                return ParentID;
            }
            set
            {
                ParentID = value;
            }
        }

        [Browsable(false)]
        public override long ParentID
        {
            // Same rule as ID: a positive native campaignId wins, otherwise the local parentId is
            // returned.
            get
            {
                if (NativeAdGroup.campaignId > 0)
                    return NativeAdGroup.campaignId;
                else
                    return parentId;

            }
            // Only a positive value reaches campaignId, and the change is reported under the name
            // ParentId. When an Owner exists and the current Parent's ID differs from the new
            // value, Owner is cleared, so the group does not stay attached to a campaign whose ID
            // no longer matches.
            set
            {
                using (this.GetPropertyChanger("ParentId", parentId, value))
                {
                    parentId = value;
                    if (parentId > 0)
                    {
                        NativeAdGroup.campaignId = value;
                        NativeAdGroup.campaignIdSpecified = true;
                    }
                    if (this.Owner != null && Parent.ID != parentId)
                    {
                        Owner = null;
                    }
                }
            }
        }

        [XmlIgnore]
        public long AdGroupId
        {
            get
            {
                return ID;
            }
            set
            {
                ID = value;
            }
        }

        [XmlIgnore]
        public string AdGroupName
        {
            get
            {
                return Name;
            }
            set
            {
                Name = value;
            }
        }

        /// <summary>
        /// The array reference is stored as given; CopyTo and CopyValue clone it instead.
        /// </summary>
        [XmlIgnore]
        public string[] ExcludeWord
        {
            get { return NativeAdGroup.negativeWords; }

            set
            {
                using (this.GetPropertyChanger("ExcludeWord", this.NativeAdGroup.negativeWords, value))
                {
                    NativeAdGroup.negativeWords = value;
                }
            }
        }
        [XmlIgnore]
        public double? MaxPrice
        {
            // Null means maxPriceSpecified is false, and the raw maxPrice is then ignored.
            get
            {
                if (NativeAdGroup.maxPriceSpecified)
                    return NativeAdGroup.maxPrice;
                else return null;
            }

            // Assigning null only clears the Specified flag and leaves the old maxPrice in the
            // native object; a value sets both the price and the flag.
            set
            {
                using (this.GetPropertyChanger("MaxPrice", this.NativeAdGroup.maxPrice, value))
                {
                    if (value != null)
                    {
                        NativeAdGroup.maxPrice = (double)value;
                        NativeAdGroup.maxPriceSpecified = true;
                    }
                    else
                    {
                        NativeAdGroup.maxPriceSpecified = false;
                    }
                }
            }
        }

        [XmlIgnore]
        public Boolean? Pause
        {
            get
            {
                if (NativeAdGroup.pauseSpecified)
                    return NativeAdGroup.pause;
                else return null;
            }

            // Same nullable pattern as MaxPrice: null clears pauseSpecified and leaves the raw
            // pause value as it was.
            set
            {
                using (this.GetPropertyChanger("Pause", this.NativeAdGroup.pause, value))
                {
                    if (value != null)
                    {
                        NativeAdGroup.pause = (bool)value;
                        NativeAdGroup.pauseSpecified = true;
                    }
                    else
                    {
                        NativeAdGroup.pauseSpecified = false;
                    }
                }
            }
        }

        [XmlIgnore]
        public string Status
        {
            // The native status is numeric, and its text form is returned, so a status of 3 reads
            // as "3".
            get { return NativeAdGroup.status.ToString(); }

            set
            {
                // The change is reported under the name AdGroupStatus. Text that int.TryParse
                // rejects, including null and "abc", stores -1, while "5" stores 5.
                using (this.GetPropertyChanger("AdGroupStatus", this.NativeAdGroup.status, value))
                {
                    int result;
                    if (int.TryParse(value, out result))
                        NativeAdGroup.status = result;
                    else
                        NativeAdGroup.status = -1;
                }
            }
        }

        [XmlIgnore]
        public string AdGroupStatus
        {
            get
            {
                return Status;
            }
            set
            {
                Status = value;
            }
        }

        [XmlIgnore]
        public string CampaignName
        {
            // Requires a parent campaign; with none set, reading this or CampaignStatus throws.
            get { return this.ParentCampaign.Name; }
        }

        [XmlIgnore]
        public string CampaignStatus
        {
            get { return this.ParentCampaign.Status; }
        }

        [XmlIgnore]
        public string[] ExactNegativeWord
        {
            get { return NativeAdGroup.exactNegativeWords; }

            set
            {
                using (this.GetPropertyChanger("ExactNegativeWord", this.NativeAdGroup.exactNegativeWords, value))
                {
                    NativeAdGroup.exactNegativeWords = value;
                }
            }
        }

        [XmlIgnore]
        public int AdCount
        {
            get
            {
                // Counts by enumerating Ads with LINQ Count and reports 0 when the collection is
                // null; KeywordCount and SublinkAdsCount follow the same pattern.
                if (this.Ads == null)
                {
                    return 0;
                }
                return this.Ads.Count();
            }
        }

        [XmlIgnore]
        public int KeywordCount
        {
            get
            {
                if (this.Keywords == null)
                {
                    return 0;
                }

                return this.Keywords.Count();
            }
        }

        [XmlIgnore]
        public int SublinkAdsCount
        {
            get
            {
                if (this.SublinkAds == null)
                {
                    return 0;
                }

                return this.SublinkAds.Count();
            }
        }

        /// <summary>
        /// Serialized as SublinkAd elements. With the EnsureSublinkAdsCollection shown here, the
        /// getter creates the collection on first read and never returns null.
        /// </summary>
        [XmlArrayItem(typeof(PhoenixSublinkAd), ElementName = "SublinkAd")]
        public virtual SEMObjectCollection<PhoenixSublinkAd> SublinkAds
        {
            get
            {
                EnsureSublinkAdsCollection();
                return sublinkAds;
            }
            // The new collection, which may be null, is stored, and OnNewSublinkAdsCollection then
            // attaches event forwarding and the element type to it. A null value is left for the
            // getter to replace with a new empty collection.
            set
            {
                if (sublinkAds != null)
                {
                    sublinkAds.CollectionChanging -= new CollectionChangeEventHandler(
                        (sender, e) => { this.OnSEMObjectCollectionChanging(sublinkAds, e); });
                    sublinkAds.CollectionChanged -= new CollectionChangeEventHandler(
                        (sender, e) => { this.OnSEMObjectCollectionChanged(sublinkAds, e); });
                    sublinkAds.CollectionBatchChanging -= new CollectionBatchChangeEventHandler(
                        (sender, e) => { this.OnSEMObjectCollectionBatchChanging(sublinkAds, e); });
                    sublinkAds.CollectionBatchChanged -= new CollectionBatchChangeEventHandler(
                        (sender, e) => { this.OnSEMObjectCollectionBatchChanged(sublinkAds, e); });
                }
                sublinkAds = value;
                OnNewSublinkAdsCollection();
            }
        }

        /// <summary>
        /// Dispatches on the child's runtime type, and the order-item test comes first. Order items
        /// are looked up only when IsKeywordsPopulated, so an unloaded keyword list answers false.
        /// Sublink ads are checked in SublinkAds, which is created if needed, and anything else
        /// goes to the base class.
        /// </summary>
        public override bool HasChild(SEMObjectBase child)
        {
            if (child is SEMOrderItemBase)
            {
                return IsKeywordsPopulated && Keywords.Contains((SEMOrderItemBase)child);
            }
            else if (child is PhoenixSublinkAd)
            {
                return SublinkAds.Contains((PhoenixSublinkAd)child);
            }
            else
            {
                return base.HasChild(child);
            }
        }

        /// <summary>
        /// The first element alone picks the target list for the whole sequence, and Cast throws
        /// InvalidCastException once it reaches an element of another type. An empty sequence adds
        /// nothing, and order items are not added while the keywords are not populated.
        /// </summary>
        public override void AddChildren(IEnumerable<SEMObjectBase> children)
        {
            SEMObjectBase child = children.FirstOrDefault();
            if (child != null)
            {
                if (child is SEMOrderItemBase)
                {
                    if (IsKeywordsPopulated)
                    {
                        Keywords.AddRange(children.Cast<SEMOrderItemBase>());
                    }
                }
                else if (child is PhoenixSublinkAd)
                {
                    SublinkAds.AddRange(children.Cast<PhoenixSublinkAd>());
                }
                else
                {
                    base.AddChildren(children);
                }
            }
        }

        /// <summary>
        /// Double-checked locking on this instance. The unlocked test keeps the common path cheap,
        /// and the second test inside the lock stops two threads that both saw null from each
        /// creating a collection and wiring events twice. The collection is constructed with this
        /// group.
        /// </summary>
        protected virtual void EnsureSublinkAdsCollection()
        {
            if (sublinkAds == null)
            {
                lock (this)
                {
                    if (sublinkAds == null)
                    {
                        sublinkAds = new SEMObjectCollection<PhoenixSublinkAd>(this);
                        OnNewSublinkAdsCollection();
                    }
                }
            }
        }

        /// <summary>
        /// Forwards the four change events of the sublink collection to the base class's
        /// OnSEMObjectCollection handlers, passing the sublinkAds field as the source. The lambdas
        /// read the field when an event fires, not when they are attached.
        /// </summary>
        protected virtual void OnNewSublinkAdsCollection()
        {
            if (sublinkAds != null)
            {
                sublinkAds.CollectionChanging += new CollectionChangeEventHandler(
                    (sender, e) => { this.OnSEMObjectCollectionChanging(sublinkAds, e); });
                sublinkAds.CollectionChanged += new CollectionChangeEventHandler(
                    (sender, e) => { this.OnSEMObjectCollectionChanged(sublinkAds, e); });
                sublinkAds.CollectionBatchChanging += new CollectionBatchChangeEventHandler(
                    (sender, e) => { this.OnSEMObjectCollectionBatchChanging(sublinkAds, e); });
                sublinkAds.CollectionBatchChanged += new CollectionBatchChangeEventHandler(
                    (sender, e) => { this.OnSEMObjectCollectionBatchChanged(sublinkAds, e); });
                // Tags the elements as PhoenixSublinkAd, just as OnNewKeywordsCollection tags
                // keywords as PhoenixKeyword.
                this.sublinkAds.ElementType = SEMObjectDetailType.PhoenixSublinkAd;
            }
        }

        /// <summary>
        /// Maps the reader's current row to a new group. It does not call Read, so the caller must
        /// already have positioned the reader, and columns are read by name.
        /// </summary>
        public static PhoenixAdGroup ConvertReaderToPhoenixAdGroup(IDataReader reader)
        {
            PhoenixAdGroup adGroup = new PhoenixAdGroup();

            adGroup.LocalStatus = (SEMObjectStatus)reader["LocalStatus"];
            adGroup.LocalState = (SEMObjectStates)reader["LocalState"];
            adGroup.LastUpdateTime = (DateTime)reader["LastUpdateTime"];

            // The id is parsed from its text, so any numeric column type is accepted, unlike the
            // batch method's direct cast to long.
            adGroup.ID = long.Parse(reader["id"].ToString());
            adGroup.Name = reader["name"] as string;
            adGroup.ParentID = (long)reader["parentId"];
            // AccountId comes from the static PhoenixUtility.accountID rather than from the row,
            // and is left unset while that value is 0.
            if (PhoenixUtility.accountID != 0)
            {
                adGroup.AccountId = PhoenixUtility.accountID;
            }
            // DBNull converts to an empty string, so a null TrackingId leaves the property
            // untouched.
            if (!string.IsNullOrEmpty(reader["TrackingId"].ToString()))
                adGroup.TrackingId = long.Parse(reader["TrackingId"].ToString());
            adGroup.ExcludeWord = XmlEncodingUtility.GetStringArray(reader["ExcludeWord"] as string);
            // A null Pause column becomes false here, whereas ConvertReaderToPhoenixAdGroups turns
            // it into null, leaving pause unspecified.
            if (reader["Pause"] == DBNull.Value)
                adGroup.Pause = false;
            else
                adGroup.Pause = (bool)reader["Pause"];
            // The as-cast yields null for DBNull or a non-string column, and the Status setter
            // then stores -1.
            adGroup.Status = reader["AdGroupStatus"] as string;
            if (reader["MaxPrice"] != DBNull.Value)
                adGroup.MaxPrice =(double)reader["MaxPrice"] ;
            else
                adGroup.MaxPrice = null;
            adGroup.ServerStatus = (SEMObjectServerStatus)reader["ServerStatus"];
            adGroup.HasChangedChild = (bool)reader["HasChangedChild"];
            adGroup.ExactNegativeWord = XmlEncodingUtility.GetStringArray(reader["ExactNegativeWord"] as string);
            return adGroup;
        }

        /// <summary>
        /// Reads every remaining row of the reader into a list of new groups. Column ordinals are
        /// resolved once before the loop, so each row is read by position instead of by name.
        /// </summary>
        public static List<SEMObjectBase> ConvertReaderToPhoenixAdGroups(IDataReader reader, bool hasPerformanceData)
        {
            List<SEMObjectBase> objects = new List<SEMObjectBase>();

            int ordLocalStatus = reader.GetOrdinal("LocalStatus");
            int ordLocalState = reader.GetOrdinal("LocalState");
            int ordLastUpdateTime = reader.GetOrdinal("LastUpdateTime");
            int ordid = reader.GetOrdinal("id");
            int ordname = reader.GetOrdinal("name");
            int ordparentId = reader.GetOrdinal("parentId");
            int ordTrackingId = reader.GetOrdinal("TrackingId");
            int ordExcludeWord = reader.GetOrdinal("ExcludeWord");
            int ordExactNegativeWord = reader.GetOrdinal("ExactNegativeWord");
            int ordPause = reader.GetOrdinal("Pause");
            int ordAdGroupStatus = reader.GetOrdinal("AdGroupStatus");
            int ordMaxPrice = reader.GetOrdinal("MaxPrice");
            int ordServerStatus = reader.GetOrdinal("ServerStatus");
            int ordHasChangedChild = reader.GetOrdinal("HasChangedChild");

            // Each Read advances one row, and an empty result gives an empty list.
            while (reader.Read())
            {
                PhoenixAdGroup adGroup = new PhoenixAdGroup();

                adGroup.LocalStatus = (SEMObjectStatus)reader.GetValue(ordLocalStatus);
                adGroup.LocalState = (SEMObjectStates)reader.GetValue(ordLocalState);
                adGroup.LastUpdateTime = (DateTime)reader.GetValue(ordLastUpdateTime);

                // The id column must hold a boxed long, because the direct cast throws for other
                // numeric types.
                adGroup.ID = (long)reader.GetValue(ordid);
                adGroup.Name = reader.GetValue(ordname) as string;
                adGroup.ParentID = (long)reader.GetValue(ordparentId);
                if (PhoenixUtility.accountID != 0)
                {
                    adGroup.AccountId = PhoenixUtility.accountID;
                }
                if (!string.IsNullOrEmpty(reader.GetValue(ordTrackingId).ToString()))
                    adGroup.TrackingId = long.Parse(reader.GetValue(ordTrackingId).ToString());
                adGroup.ExcludeWord = XmlEncodingUtility.GetStringArray(reader.GetValue(ordExcludeWord) as string);
                adGroup.ExactNegativeWord = XmlEncodingUtility.GetStringArray(reader.GetValue(ordExactNegativeWord) as string);
                if (0 <= ordPause)
                {
                    object value = reader.GetValue(ordPause);
                    // DBNull and empty text both give an empty string here, so a null Pause
                    // becomes null and leaves pauseSpecified false.
                    if (string.IsNullOrEmpty(value.ToString()))
                        adGroup.Pause = null;
                    else
                        adGroup.Pause = (bool)value;
                }
                else
                    adGroup.Pause = false;
                adGroup.Status = reader.GetValue(ordAdGroupStatus) as string;
                // MaxPrice is reset to null first, so a null column leaves it unspecified.
                adGroup.MaxPrice = null;
                if (0 <= ordMaxPrice && DBNull.Value != reader.GetValue(ordMaxPrice))
                    adGroup.MaxPrice = (double)reader.GetValue(ordMaxPrice);
                adGroup.ServerStatus = (SEMObjectServerStatus)reader.GetValue(ordServerStatus);
                adGroup.HasChangedChild = (bool)reader.GetValue(ordHasChangedChild);

                objects.Add(adGroup);
            }

            return objects;
        }

        /// <summary>
        /// Runs the base setup first, then tags keyword elements as PhoenixKeyword, matching
        /// ChildObjectDetailType.
        /// </summary>
        protected override void OnNewKeywordsCollection()
        {
            base.OnNewKeywordsCollection();

            Keywords.ElementType = SEMObjectDetailType.PhoenixKeyword;
        }

        /// <summary>
        /// 复制本组件对象到传入的另一个组件对象，调用SEMObjectBase的CopyTo方法
        /// </summary>
        /// <param name="toObject">另一个组件对象</param>
        /// <param name="deepCopy">是否深度复制（是则复制子对象到toObject中，否则不复制子对象）</param>
        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            // Copying onto itself must return at once; otherwise its own native object would be
            // replaced by an empty one and then filled from that empty object.
            if (object.ReferenceEquals(this, toObject))
            {
                return this;
            }

            PhoenixAdGroup tGroup = toObject as PhoenixAdGroup;
            if (tGroup != null)
            {
                if (this.NativeAdGroup != null)
                {
                    // The target gets a fresh native object before any values are copied, so no
                    // AdgroupType is shared between the two groups. Native fields not copied here,
                    // such as the ids, start empty, and the target's ID and ParentID then fall
                    // back to its local values.
                    AdgroupType nativeAdGroup = new AdgroupType();
                    tGroup.NativeAdGroup = nativeAdGroup;

                    // String arrays are cloned with SEMObjectUtils.CloneStringArray, and every
                    // value is assigned through the target's setters, which keeps null MaxPrice
                    // and Pause unspecified.
                    tGroup.ExcludeWord = SEMObjectUtils.CloneStringArray(this.ExcludeWord);
                    tGroup.MaxPrice = this.MaxPrice;
                    tGroup.Name = this.Name;
                    tGroup.Pause = this.Pause;
                    tGroup.Status = this.Status;
                    tGroup.ExactNegativeWord = SEMObjectUtils.CloneStringArray(this.ExactNegativeWord);

                }
            }

            // The Phoenix-specific values are set before the base copy runs; for other target
            // types only the base copy happens.
            return base.CopyTo(toObject, deepCopy);
        }

        /// <summary>
        /// 复制本组件对象的值到传入的另一个组件对象，调用SEMObjectBase的CopyValue方法
        /// </summary>
        /// <param name="toObject">另一个组件对象</param>
        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            // Follows the same steps as CopyTo and finishes with the base CopyValue; it has no
            // deep-copy choice.
            if (object.ReferenceEquals(this, toObject))
            {
                return this;
            }

            PhoenixAdGroup tGroup = toObject as PhoenixAdGroup;
            if (tGroup != null)
            {
                if (this.NativeAdGroup != null)
                {
                    AdgroupType nativeAdGroup = new AdgroupType();
                    tGroup.NativeAdGroup = nativeAdGroup;

                    tGroup.ExcludeWord = SEMObjectUtils.CloneStringArray(this.ExcludeWord);
                    tGroup.MaxPrice = this.MaxPrice;
                    tGroup.Name = this.Name;
                    tGroup.Pause = this.Pause;
                    tGroup.Status = this.Status;
                    tGroup.ExactNegativeWord = SEMObjectUtils.CloneStringArray(this.ExactNegativeWord);

                }
            }


            return base.CopyValue(toObject);
        }

        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            PhoenixAdGroup pAdGroup = semObject as PhoenixAdGroup;
            // Two groups are duplicates when their names match ignoring case, and the campaign is
            // not compared. Two null names also match, since String.Compare treats null as equal
            // to null. Any other object type is never a duplicate.
            if (pAdGroup != null && String.Compare(pAdGroup.Name, this.Name, true) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the base Children together with Keywords and SublinkAds; reading SublinkAds
        /// creates that collection if it is still null.
        /// </summary>
        public override IEnumerable<IEnumerable<SEMObjectBase>> GetAllChildrenCollections()
        {
            return new IEnumerable<SEMObjectBase>[] { 
                this.Children,
                Keywords.Cast<SEMObjectBase>(),
                SublinkAds.Cast<SEMObjectBase>()
            };


        }

        public override string GetPropertyName(string property)
        {
            // Matching is case-insensitive through ToLower, so "Name" and "TEXT" both return the
            // ad group name label. The property must not be null.
            switch (property.ToLower())
            {
                case "text":
                case "name":
                    return SR.Property_AdGroup_Name;
                case "maxprice":
                    return SR.Property_AdGroup_MaxPrice;
                default:
                    return base.GetPropertyName(property);
            }
        }

        public override bool IsServerDeleted
        {
            get
            {
                // A group counts as deleted on the server when its server status is Deleted.
                return ServerStatus == SEMObjectServerStatus.Deleted;
            }
        }
              
        public override string ToString()
        {
            // Produces text such as "Unit ID =42" from the ID getter, so a positive native id is
            // shown instead of the local one.
            return "Unit ID =" + this.ID.ToString();
        }

        public override bool GetValue(string propertyName, out object value)
        {
            try
            {
                // The base class is asked first, and when it answers, its value is returned with
                // true.
                if (!base.GetValue(propertyName, out value))
                {
                    // The name must match a PhoenixAdGroupProperty member exactly, including case.
                    // Enum.Parse throws for unknown names, and the catch then logs the error and
                    // returns false with a null value.
                    PhoenixAdGroupProperty adgroupPropertyName = (PhoenixAdGroupProperty)Enum.Parse(typeof(PhoenixAdGroupProperty), propertyName);
                    switch (adgroupPropertyName)
                    {
                        case PhoenixAdGroupProperty.Pause:
                            // Pause and MaxPrice come back as boxed nullable values, so an
                            // unspecified one is null.
                            value = Pause;
                            break;
                        case PhoenixAdGroupProperty.MaxPrice:
                            value = MaxPrice;
                            break;                                            
                        default:
                            value = null;
                            return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Shared.ExceptionHandler.LogError(ex);
                value = null;
                return false;
            }
        }

        public override bool SetValue(string propertyName, object value)
        {
            try
            {
                // Uses the same lookup order as GetValue: the base class is tried first.
                if (!base.SetValue(propertyName, value))
                {
                    PhoenixAdGroupProperty adgroupPropertyName = (PhoenixAdGroupProperty)Enum.Parse(typeof(PhoenixAdGroupProperty), propertyName);
                    switch (adgroupPropertyName)
                    {
                        case PhoenixAdGroupProperty.Pause:
                            // The casts need null or a boxed bool or double; an int passed for
                            // MaxPrice throws InvalidCastException.
                            Pause = (Boolean?)value;
                            break;
                        case PhoenixAdGroupProperty.MaxPrice:
                            MaxPrice = (double?)value;
                            break;
                        default:
                            return false;
                    }
                }

                return true;
            }
            catch
            {
                // Any exception, including an unknown property name, returns false without
                // logging, unlike GetValue.
                return false;
            }
        }

        public override SEMObjectBase CreateNew()
        {
            // Returns a blank group built by the parameterless constructor, holding an empty
            // native object.
            return new PhoenixAdGroup();
        }
    }
}
