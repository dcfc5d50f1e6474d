/*
 * Wraps a Phoenix sublink ad (a `SublinkType` holding up to five description/URL pairs) as an
 * `SEMAdBase` object so the rest of the program can edit, store and compare it. The five pairs
 * live in local fields. Assigning the native object copies its `sublinkInfos` into those fields,
 * and `NativeSublinkAdForAPI` rebuilds `sublinkInfos` from them when the ad is handed back. IDs,
 * pause state and status are read from and written to the native object. A `Blob` string keeps an
 * earlier set of pairs joined by one separator character, which `CreateBlob` builds and the
 * `OldSublink*` getters split back apart. The static reader methods build instances from database
 * rows, and the generic `GetValue`/`SetValue` methods route string property names to the typed
 * properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using SublinkType = com.phoenix.v2.SublinkType;
using SublinkInfo = com.phoenix.v2.SublinkInfo;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// A leaf ad object whose parent is a `PhoenixAdGroup`. The sublink text and URLs are held in
    /// fields rather than in the native object, so the two are only in step at the points where the
    /// native object is assigned or read for the API.
    /// </summary>
    public class PhoenixSublinkAd : SEMAdBase
    {
        /// <summary>
        /// Starts with an empty native object, which has no `sublinkInfos`, so all ten sublink
        /// fields stay null.
        /// </summary>
        public PhoenixSublinkAd()
        {
            this.NativeSublinkAd = new SublinkType();
            this.Initialize();
        }

        /// <summary>
        /// The base constructor receives the id, and the `ID` setter then writes it into the fresh
        /// native object as well. That write happens only for ids greater than zero; a zero or
        /// negative id stays only in the base field.
        /// </summary>
        public PhoenixSublinkAd(long id)
            : base(id)
        {
            this.NativeSublinkAd = new SublinkType();
            this.ID = id;
            this.Initialize();
        }

        /// <summary>
        /// Assigning through `NativeSublinkAd` copies the first five entries of `ad.sublinkInfos`
        /// into the sublink fields, so an ad loaded from the API shows its pairs at once.
        /// </summary>
        public PhoenixSublinkAd(SublinkType ad)
        {
            this.NativeSublinkAd = ad;
            Initialize();
        }

        /// <summary>
        /// The parent is set after the native object, so `ParentAdGroup` is available to callers as
        /// soon as construction returns.
        /// </summary>
        public PhoenixSublinkAd(SublinkType ad, PhoenixAdGroup adGroup)
        {
            this.NativeSublinkAd = ad;
            this.Initialize();
            this.ParentAdGroup = adGroup;
        }

        private void Initialize()
        {

        }

        public override GarveRel.SEMObjects.SEMObjectDetailType ObjectDetailType
        {
            get { return GarveRel.SEMObjects.SEMObjectDetailType.PhoenixSublinkAd; }
        }

        /// <summary>
        /// Sublink ads have no children of their own, so the child type reports `Unknown`.
        /// </summary>
        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.Unknown; }
        }

        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixAdGroup; }
        }

        #region Preperty

        /// <summary>
        /// Returns the same native instance, not a copy, after overwriting its `sublinkInfos` with
        /// the pairs built from the current fields. Any local edits to `Sublink1`–`Sublink5URL`
        /// therefore reach the object sent to the API, and reading this property also changes the
        /// stored native object.
        /// </summary>
        [Browsable(false)]
        public SublinkType NativeSublinkAdForAPI
        {
            get
            {
                SublinkType ad = this.NativeObject as SublinkType;
                ad.sublinkInfos = this.GetSunlinkInfo();
                return ad;
            }
        }

        /// <summary>
        /// The setter stores the object in the base `NativeObject` and then fills the sublink
        /// fields from it. `SetAllSublinks` writes the fields directly, so no property-change
        /// notifications are raised for the sublinks.
        /// </summary>
        [Browsable(false)]
        private SublinkType NativeSublinkAd
        {
            get { return this.NativeObject as SublinkType; }
            set
            {
                this.NativeObject = value;
                this.SetAllSublinks(value);
            }
        }

        /// <summary>
        /// Reads prefer the native `adgroupId` when it is positive and otherwise fall back to the
        /// base `parentID` field. For example, a native `adgroupId` of 0 with `parentID` 15 returns
        /// 15.
        /// </summary>
        [Browsable(false)]
        public override long ParentID
        {
            get
            {
                if (this.NativeSublinkAd.adgroupId > 0)
                {
                    return this.NativeSublinkAd.adgroupId;
                }
                return this.parentID;
            }
            set
            {
                using (this.GetPropertyChanger("ParentId", this.parentID, value))
                {
                    this.parentID = value;
                    // Only positive ids are pushed into the native object, together with its
                    // `Specified` flag; zero or negative values stay local.
                    if (this.parentID > 0)
                    {
                        this.NativeSublinkAd.adgroupId = value;
                        this.NativeSublinkAd.adgroupIdSpecified = true;
                    }
                    // When the new parent id no longer matches the current parent object's ID,
                    // `Owner` is cleared so the ad is not left attached to the wrong group.
                    if (base.Owner != null && this.Parent.ID != this.parentID)
                    {
                        base.Owner = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as `ParentID`: a positive native `sublinkId` wins over the base `id` field.
        /// Setting a positive value updates both, plus the native `Specified` flag.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public override long ID
        {
            get { return (this.NativeSublinkAd.sublinkId > 0) ? this.NativeSublinkAd.sublinkId : this.id; }
            set
            {
                using (this.GetPropertyChanger("ID", this.id, value))
                {
                    this.id = value;
                    if (this.id > 0)
                    {
                        this.NativeSublinkAd.sublinkId = value;
                        this.NativeSublinkAd.sublinkIdSpecified = true;
                    }

                }
            }
        }

        /// <summary>
        /// The display name is the first sublink description, so setting `Name` goes through
        /// `Sublink1` and raises its change notification.
        /// </summary>
        [XmlIgnore]
        public override string Name
        {
            get { return this.Sublink1; }
            set { this.Sublink1 = value; }
        }
        /// <summary>
        /// This is a direct cast of `Parent`, so it yields null when there is no parent and throws
        /// if the parent is some other type.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public PhoenixAdGroup ParentAdGroup
        {
            get { return (PhoenixAdGroup)(this.Parent); }
            set { this.Parent = value; }
        }

        public override SearchEngineType SearchEngineID
        {
            get { return SearchEngineType.Phoenix; }
        }

        /// <summary>
        /// `AdGroupID` is an alias of `ParentID` and follows the same native-versus-local rules.
        /// </summary>
        [XmlIgnore]
        public long AdGroupID
        {
            get { return this.ParentID; }
            set { this.ParentID = value; }
        }
        #endregion

        public override GarveRel.SEMObjects.SEMObjectType ObjectType
        {
            get { return SEMObjectType.SublinkAd; }
        }

        /// <summary>
        /// Builds the API list from the fields in slot order and keeps a pair only when both its
        /// description and URL are non-empty. Kept pairs are packed together: with slots 1 and 3
        /// filled and slot 2 empty, the result has two entries, and slot 3 ends up at index 1. An
        /// ad with no complete pairs gives an empty array, not null.
        /// </summary>
        private SublinkInfo[] GetSunlinkInfo()
        {
            List<SublinkInfo> result = new List<SublinkInfo>();
            if (!string.IsNullOrEmpty(this.Sublink1) && !string.IsNullOrEmpty(this.Sublink1URL))
            {
                result.Add(new SublinkInfo() { description = this.Sublink1, destinationUrl = this.Sublink1URL });
            }
            if (!string.IsNullOrEmpty(this.Sublink2) && !string.IsNullOrEmpty(this.Sublink2URL))
            {
                result.Add(new SublinkInfo() { description = this.Sublink2, destinationUrl = this.Sublink2URL });
            }
            if (!string.IsNullOrEmpty(this.Sublink3) && !string.IsNullOrEmpty(this.Sublink3URL))
            {
                result.Add(new SublinkInfo() { description = this.Sublink3, destinationUrl = this.Sublink3URL });
            }
            if (!string.IsNullOrEmpty(this.Sublink4) && !string.IsNullOrEmpty(this.Sublink4URL))
            {
                result.Add(new SublinkInfo() { description = this.Sublink4, destinationUrl = this.Sublink4URL });
            }
            if (!string.IsNullOrEmpty(this.Sublink5) && !string.IsNullOrEmpty(this.Sublink5URL))
            {
                result.Add(new SublinkInfo() { description = this.Sublink5, destinationUrl = this.Sublink5URL });
            }

            return result.ToArray();
        }
        /// <summary>
        /// Copies the native `sublinkInfos` by position into the five field pairs, so entry 0 goes
        /// to slot 1, and so on. Entries past the fifth are ignored. When the array is shorter than
        /// five, the slots past its length keep whatever they held before. A null object or null
        /// array leaves every field untouched.
        /// </summary>
        private void SetAllSublinks(SublinkType st)
        {
            if (st != null && st.sublinkInfos != null)
            {
                for (int i = 0; i < st.sublinkInfos.Length; i++)
                {
                    if (i == 0)
                    {
                        this.sublink1 = st.sublinkInfos[0].description;
                        this.sublink1URL = st.sublinkInfos[0].destinationUrl;
                    }
                    else if (i == 1)
                    {
                        this.sublink2 = st.sublinkInfos[1].description;
                        this.sublink2URL = st.sublinkInfos[1].destinationUrl;
                    }
                    else if (i == 2)
                    {
                        this.sublink3 = st.sublinkInfos[2].description;
                        this.sublink3URL = st.sublinkInfos[2].destinationUrl;
                    }
                    else if (i == 3)
                    {
                        this.sublink4 = st.sublinkInfos[3].description;
                        this.sublink4URL = st.sublinkInfos[3].destinationUrl;
                    }
                    else if (i == 4)
                    {
                        this.sublink5 = st.sublinkInfos[4].description;
                        this.sublink5URL = st.sublinkInfos[4].destinationUrl;
                    }
                }
            }
        }

        #region Private Variable

        /// <summary>
        /// The separator placed between every description and URL in a blob, and used again to
        /// split it. Text that contains this character would shift every later part.
        /// </summary>
        const char blobSplitter = '\x07';

        /// <summary>
        /// Backing fields for the five sublink slots, numbered 1–5 to match the API order. They are
        /// filled either through the property setters or directly by `SetAllSublinks` and the
        /// reader methods.
        /// </summary>
        private string sublink1;
        private string sublink1URL;
        private string sublink2;
        private string sublink2URL;
        private string sublink3;
        private string sublink3URL;
        private string sublink4;
        private string sublink4URL;
        private string sublink5;
        private string sublink5URL;
        /// <summary>
        /// `blob` holds the joined older pair list, and `blobParts` caches its split form. The
        /// cache must be cleared whenever `blob` changes through the property.
        /// </summary>
        private string blob;
        private string[] blobParts;
        #endregion

        #region Sublink Property
        /// <summary>
        /// Every sublink setter below wraps its assignment in `GetPropertyChanger`, named after the
        /// property, so base-class change tracking sees the old and new values.
        /// </summary>
        [XmlIgnore]
        public string Sublink1
        {
            get { return sublink1; }
            set
            {
                using (this.GetPropertyChanger("Sublink1", this.sublink1, value))
                {
                    this.sublink1 = value;
                }
            }
        }
        [XmlIgnore]
        public string Sublink1URL
        {
            get { return sublink1URL; }
            set
            {
                using (this.GetPropertyChanger("Sublink1URL", this.sublink1URL, value))
                {
                    this.sublink1URL = value;
                }
            }
        }
        [XmlIgnore]
        public string Sublink2
        {
            get { return sublink2; }
            set
            {
                using (this.GetPropertyChanger("Sublink2", this.sublink2, value))
                {
                    this.sublink2 = value;
                }
            }
        }
        [XmlIgnore]
        public string Sublink2URL
        {
            get { return sublink2URL; }
            set
            {
                using (this.GetPropertyChanger("Sublink2URL", this.sublink2URL, value))
                {
                    this.sublink2URL = value;
                }
            }
        }
        [XmlIgnore]
        public string Sublink3
        {
            get { return sublink3; }
            set
            {
                using (this.GetPropertyChanger("Sublink3", this.sublink3, value))
                {
                    this.sublink3 = value;
                }
            }
        }
        [XmlIgnore]
        public string Sublink3URL
        {
            get { return sublink3URL; }
            set
            {
                using (this.GetPropertyChanger("Sublink3URL", this.sublink3URL, value))
                {
                    this.sublink3URL = value;
                }
            }
        }
        [XmlIgnore]
        public string Sublink4
        {
            get { return sublink4; }
            set
            {
                using (this.GetPropertyChanger("Sublink4", this.sublink4, value))
                {
                    this.sublink4 = value;
                }
            }
        }
        [XmlIgnore]
        public string Sublink4URL
        {
            get { return sublink4URL; }
            set
            {
                using (this.GetPropertyChanger("Sublink4URL", this.sublink4URL, value))
                {
                    this.sublink4URL = value;
                }
            }
        }
        [XmlIgnore]
        public string Sublink5
        {
            get { return sublink5; }
            set
            {
                using (this.GetPropertyChanger("Sublink5", this.sublink5, value))
                {
                    this.sublink5 = value;
                }
            }
        }
        [XmlIgnore]
        public string Sublink5URL
        {
            get { return sublink5URL; }
            set
            {
                using (this.GetPropertyChanger("Sublink5URL", this.sublink5URL, value))
                {
                    this.sublink5URL = value;
                }
            }
        }

        /// <summary>
        /// True unless `Status` equals the code stored under key "54" in the shared status engine's
        /// dictionary. The engine instance is locked while the dictionary is read.
        /// </summary>
        [XmlIgnore]
        public bool IsActive
        {
            get { lock (MaterialStatus.MaterialStatusEngine.Instance) return this.Status != MaterialStatus.MaterialStatusEngine.Instance.DicAdApiVaule2Code["54"]; }
        }

        /// <summary>
        /// Maps the native `pause` and `pauseSpecified` pair to a three-state value: null means the
        /// flag is not specified, whatever `pause` holds.
        /// </summary>
        [XmlIgnore]
        public bool? Pause
        {
            get { return this.NativeSublinkAd.pauseSpecified ? (bool?)this.NativeSublinkAd.pause : null; }
            set
            {
                using (this.GetPropertyChanger("Pause", this.NativeSublinkAd.pause, value))
                {
                    if (value.HasValue)
                    {
                        this.NativeSublinkAd.pause = value.Value;
                        this.NativeSublinkAd.pauseSpecified = true;
                    }
                    else
                    {
                        // Clearing only the `Specified` flag leaves the previous `pause` value in
                        // place, but the getter then reports null.
                        this.NativeSublinkAd.pauseSpecified = false;
                    }
                }
            }
        }

        /// <summary>
        /// The native status is an integer exposed as a string. For example, a native value of 3
        /// reads as "3".
        /// </summary>
        [XmlIgnore]
        public string Status
        {
            get { return this.NativeSublinkAd.status.ToString(); }
            set
            {
                // Change notifications for this property go out under the name `SublinkAdStatus`,
                // the same name as the alias property further down.
                using (this.GetPropertyChanger("SublinkAdStatus", this.NativeSublinkAd.status, value))
                {
                    int val;
                    if (int.TryParse(value, out val))
                    {
                        this.NativeSublinkAd.status = val;
                    }
                    else
                    {
                        // Any text that does not parse as an integer, including null, stores -1.
                        // For example, "5" stores 5 and "abc" stores -1.
                        this.NativeSublinkAd.status = -1;
                    }
                }
            }
        }

        /// <summary>
        /// For binding
        /// </summary>
        [XmlIgnore]
        public string AdGroupStatus
        {
            get
            {
                // This needs a parent ad group. With no parent the access throws, as do
                // `AdGroupName` and `CampaignName` below, which also walk up the parent chain.
                return this.ParentAdGroup.Status;
            }
        }

        /// <summary>
        /// For binding
        /// </summary>
        [XmlIgnore]
        public string AdGroupName
        {
            get
            {
                return this.ParentAdGroup.Name;
            }
        }

        /// <summary>
        /// For binding
        /// </summary>
        [XmlIgnore]
        public string CampaignName
        {
            get
            {
                return this.ParentAdGroup.ParentCampaign.Name;
            }
        }

        /// <summary>
        /// An alias of `Status`, so reader code and binding can use the database column name.
        /// </summary>
        [XmlIgnore]
        public string SublinkAdStatus
        {
            get { return this.Status; }
            set { this.Status = value; }
        }

        /// <summary>
        /// Setting a new blob drops the cached split array, so the next `OldSublink*` read splits
        /// the new value.
        /// </summary>
        [XmlIgnore]
        public string Blob
        {
            get { return this.blob; }
            set
            {
                using (this.GetPropertyChanger("Blob", this.blob, value))
                {
                    this.blob = value;
                    this.blobParts = null;
                }
            }
        }

        /// <summary>
        /// Split on the first read and cached. Assigning Blob clears the cached array, so the next
        /// read splits the new value.
        /// </summary>
        private string[] BlobParts
        {
            get
            {
                // The first check avoids taking the lock on every read once the array is cached.
                // The second check, inside the lock, keeps two threads from splitting the same
                // blob twice.
                if (this.blobParts == null)
                {
                    if (this.Blob == null)
                    {
                        return null;
                    }

                    // The lock is taken on the instance itself, so any other code that locks this
                    // object will contend with the split.
                    lock (this)
                    {
                        if (this.blobParts == null)
                        {
                            this.blobParts = this.Blob.Split(blobSplitter);
                        }
                    }
                }

                return this.blobParts;
            }
        }

        /// <summary>
        /// Joins the pairs as description, separator, URL, separator, then the next description,
        /// with no trailing separator. Two pairs ("A","u1") and ("B","u2") give "A·u1·B·u2" (with ·
        /// as the separator), which splits into four parts. A null ad returns null. An ad with a
        /// null `sublinkInfos` returns an empty string.
        /// </summary>
        public static string CreateBlob(SublinkType ad)
        {
            if (ad == null)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder(1024);

            if (ad.sublinkInfos != null)
            {
                for (int i = 0; i < ad.sublinkInfos.Length; i++)
                {
                    // Placing the separator before every pair except the first keeps descriptions
                    // at even indexes and URLs at odd indexes once the blob is split.
                    if (i > 0)
                    {
                        sb.Append(blobSplitter);
                    }

                    sb.Append(ad.sublinkInfos[i].description)
                        .Append(blobSplitter)
                        .Append(ad.sublinkInfos[i].destinationUrl);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// The `OldSublinkN` getters read split part 2(N−1) for the description and 2(N−1)+1 for
        /// the URL, and return null when the blob has too few parts. An empty blob splits to a
        /// single empty part, so `OldSublink1` reads "" and every later getter reads null.
        /// </summary>
        [XmlIgnore]
        public string OldSublink1
        {
            get
            {
                if (this.Blob == null || this.BlobParts == null || this.BlobParts.Length <= 0)
                {
                    return null;
                }

                return this.BlobParts[0];
            }
        }

        [XmlIgnore]
        public string OldSublink1URL
        {
            get
            {
                if (this.Blob == null || this.BlobParts == null || this.BlobParts.Length <= 1)
                {
                    return null;
                }

                return this.BlobParts[1];
            }
        }

        [XmlIgnore]
        public string OldSublink2
        {
            get
            {
                if (this.Blob == null || this.BlobParts == null || this.BlobParts.Length <= 2)
                {
                    return null;
                }

                return this.BlobParts[2];
            }
        }

        [XmlIgnore]
        public string OldSublink2URL
        {
            get
            {
                if (this.Blob == null || this.BlobParts == null || this.BlobParts.Length <= 3)
                {
                    return null;
                }

                return this.BlobParts[3];
            }
        }

        [XmlIgnore]
        public string OldSublink3
        {
            get
            {
                if (this.Blob == null || this.BlobParts == null || this.BlobParts.Length <= 4)
                {
                    return null;
                }

                return this.BlobParts[4];
            }
        }

        [XmlIgnore]
        public string OldSublink3URL
        {
            get
            {
                if (this.Blob == null || this.BlobParts == null || this.BlobParts.Length <= 5)
                {
                    return null;
                }

                return this.BlobParts[5];
            }
        }

        [XmlIgnore]
        public string OldSublink4
        {
            get
            {
                if (this.Blob == null || this.BlobParts == null || this.BlobParts.Length <= 6)
                {
                    return null;
                }

                return this.BlobParts[6];
            }
        }

        [XmlIgnore]
        public string OldSublink4URL
        {
            get
            {
                if (this.Blob == null || this.BlobParts == null || this.BlobParts.Length <= 7)
                {
                    return null;
                }

                return this.BlobParts[7];
            }
        }

        [XmlIgnore]
        public string OldSublink5
        {
            get
            {
                if (this.Blob == null || this.BlobParts == null || this.BlobParts.Length <= 8)
                {
                    return null;
                }

                return this.BlobParts[8];
            }
        }

        /// <summary>
        /// With the two-pair example blob of four parts, every getter from `OldSublink3` onward,
        /// this one included, returns null.
        /// </summary>
        [XmlIgnore]
        public string OldSublink5URL
        {
            get
            {
                if (this.Blob == null || this.BlobParts == null || this.BlobParts.Length <= 9)
                {
                    return null;
                }

                return this.BlobParts[9];
            }
        }

        #endregion

        /// <summary>
        /// Reads only the reader's current row, so the caller must already have called `Read`.
        /// Columns cast directly, such as `Id`, `ParentId`, the local status columns and
        /// `ServerStatus`, must be non-null. `ID` is set before `ParentID`, and both pass through
        /// their setters, so positive values also reach the native object.
        /// </summary>
        public static PhoenixSublinkAd ConvertReaderToPhoenixSublinkAd(IDataReader reader)
        {
            PhoenixSublinkAd sublinkAd = new PhoenixSublinkAd();
            sublinkAd.LocalStatus = (SEMObjectStatus)reader["LocalStatus"];
            sublinkAd.LocalState = (SEMObjectStates)reader["LocalState"];
            sublinkAd.LastUpdateTime = (DateTime)reader["LastUpdateTime"];

            sublinkAd.ID = (long)reader["Id"];
            sublinkAd.ParentID = (long)reader["ParentId"];

            // The account id comes from static `PhoenixUtility` state; when that value is zero,
            // `AccountId` keeps its default.
            if (PhoenixUtility.accountID != 0)
            {
                sublinkAd.AccountId = PhoenixUtility.accountID;
            }

            // A database NULL becomes an empty string, never null. This matters to
            // `IsDuplicateWithObject`, where a null and an empty string do not compare equal.
            if (reader["Sublink1"] == DBNull.Value)
            {
                sublinkAd.Sublink1 = string.Empty;
            }
            else
            {
                sublinkAd.Sublink1 = reader["Sublink1"] as string;
            }
            if (reader["Sublink1URL"] == DBNull.Value)
            {
                sublinkAd.Sublink1URL = string.Empty;
            }
            else
            {
                sublinkAd.Sublink1URL = reader["Sublink1URL"] as string;
            }
            if (reader["Sublink2"] == DBNull.Value)
            {
                sublinkAd.Sublink2 = string.Empty;
            }
            else
            {
                sublinkAd.Sublink2 = reader["Sublink2"] as string;
            }
            if (reader["Sublink2URL"] == DBNull.Value)
            {
                sublinkAd.Sublink2URL = string.Empty;
            }
            else
            {
                sublinkAd.Sublink2URL = reader["Sublink2URL"] as string;
            }
            if (reader["Sublink3"] == DBNull.Value)
            {
                sublinkAd.Sublink3 = string.Empty;
            }
            else
            {
                sublinkAd.Sublink3 = reader["Sublink3"] as string;
            }
            if (reader["Sublink3URL"] == DBNull.Value)
            {
                sublinkAd.Sublink3URL = string.Empty;
            }
            else
            {
                sublinkAd.Sublink3URL = reader["Sublink3URL"] as string;
            }
            if (reader["Sublink4"] == DBNull.Value)
            {
                sublinkAd.Sublink4 = string.Empty;
            }
            else
            {
                sublinkAd.Sublink4 = reader["Sublink4"] as string;
            }
            if (reader["Sublink4URL"] == DBNull.Value)
            {
                sublinkAd.Sublink4URL = string.Empty;
            }
            else
            {
                sublinkAd.Sublink4URL = reader["Sublink4URL"] as string;
            }
            if (reader["Sublink5"] == DBNull.Value)
            {
                sublinkAd.Sublink5 = string.Empty;
            }
            else
            {
                sublinkAd.Sublink5 = reader["Sublink5"] as string;
            }
            if (reader["Sublink5URL"] == DBNull.Value)
            {
                sublinkAd.Sublink5URL = string.Empty;
            }
            else
            {
                sublinkAd.Sublink5URL = reader["Sublink5URL"] as string;
            }

            // A NULL pause column becomes an explicit false, which sets `pauseSpecified`, rather
            // than the unspecified null state.
            if (reader["Pause"] == DBNull.Value)
            {
                sublinkAd.Pause = false;
            }
            else
            {
                sublinkAd.Pause = (bool)reader["Pause"];
            }

            // A NULL status column gives a null string, which the `Status` setter turns into -1.
            sublinkAd.Status = reader["SublinkAdStatus"] as string;
            sublinkAd.ServerStatus = (SEMObjectServerStatus)reader["ServerStatus"];
            // The blob is assigned to the field, not the property, so no change is raised. The
            // cache is still null on this new instance, so the first `OldSublink*` read splits it.
            sublinkAd.blob = reader["Blob"] as string;

            // A NULL `HasChangedChild` column is treated as false.
            if (reader["HasChangedChild"] == DBNull.Value)
            {
                sublinkAd.HasChangedChild = false;
            }
            else {
                sublinkAd.HasChangedChild = (bool)reader["HasChangedChild"];
            }
            return sublinkAd;
        }


        /// <summary>
        /// Reads every remaining row and builds one ad per row with the same rules as the
        /// single-row converter. Column ordinals are looked up once, before the loop, so a missing
        /// column throws before any row is read.
        /// </summary>
        public static List<SEMObjectBase> ConvertReaderToPhoenixSublinkAds(IDataReader reader, bool hasPerformanceData)
        {
            List<SEMObjectBase> sublinkAds = new List<SEMObjectBase>();
            // `GetOrdinal` throws if a column is absent, so the result set must contain all
            // eighteen columns looked up here.
            int lsIndex = reader.GetOrdinal("LocalStatus");
            int lstIndex = reader.GetOrdinal("LocalState");
            int ludIndex = reader.GetOrdinal("LastUpdateTime");

            int idIndex = reader.GetOrdinal("id");
            int parantIDIndex = reader.GetOrdinal("parentId");

            int sublink1Index = reader.GetOrdinal("Sublink1");
            int sublink1URLIndex = reader.GetOrdinal("Sublink1URL");
            int sublink2Index = reader.GetOrdinal("Sublink2");
            int sublink2URLIndex = reader.GetOrdinal("Sublink2URL");
            int sublink3Index = reader.GetOrdinal("Sublink3");
            int sublink3URLIndex = reader.GetOrdinal("Sublink3URL");
            int sublink4Index = reader.GetOrdinal("Sublink4");
            int sublink4URLIndex = reader.GetOrdinal("Sublink4URL");
            int sublink5Index = reader.GetOrdinal("Sublink5");
            int sublink5URLIndex = reader.GetOrdinal("Sublink5URL");

            int sublinkAdStatusIndex = reader.GetOrdinal("SublinkAdStatus");
            int pauseIndex = reader.GetOrdinal("Pause");
            int serverStatusIndex = reader.GetOrdinal("ServerStatus");
            int blobIndex = reader.GetOrdinal("Blob");
            int hasChangedChildIndex = reader.GetOrdinal("HasChangedChild");


            // Each pass creates a fresh ad, so blob caches and field values never carry over from
            // one row to the next.
            while (reader.Read())
            {
                PhoenixSublinkAd sublinkAd = new PhoenixSublinkAd();
                sublinkAd.LocalStatus = (SEMObjectStatus)reader.GetValue(lsIndex);
                sublinkAd.LocalState = (SEMObjectStates)reader.GetValue(lstIndex);
                sublinkAd.LastUpdateTime = (DateTime)reader.GetValue(ludIndex);

                sublinkAd.ID = (long)reader.GetValue(idIndex);
                sublinkAd.ParentID = (long)reader.GetValue(parantIDIndex);

                if (PhoenixUtility.accountID != 0)
                {
                    sublinkAd.AccountId = PhoenixUtility.accountID;
                }

                if (reader.GetValue(sublink1Index) == DBNull.Value)
                {
                    sublinkAd.Sublink1 = string.Empty;
                }
                else
                {
                    sublinkAd.Sublink1 = reader.GetValue(sublink1Index) as string;
                }
                if (reader.GetValue(sublink1URLIndex) == DBNull.Value)
                {
                    sublinkAd.Sublink1URL = string.Empty;
                }
                else
                {
                    sublinkAd.Sublink1URL = reader.GetValue(sublink1URLIndex) as string;
                }
                if (reader.GetValue(sublink2Index) == DBNull.Value)
                {
                    sublinkAd.Sublink2 = string.Empty;
                }
                else
                {
                    sublinkAd.Sublink2 = reader.GetValue(sublink2Index) as string;
                }
                if (reader.GetValue(sublink2URLIndex) == DBNull.Value)
                {
                    sublinkAd.Sublink2URL = string.Empty;
                }
                else
                {
                    sublinkAd.Sublink2URL = reader.GetValue(sublink2URLIndex) as string;
                }
                if (reader.GetValue(sublink3Index) == DBNull.Value)
                {
                    sublinkAd.Sublink3 = string.Empty;
                }
                else
                {
                    sublinkAd.Sublink3 = reader.GetValue(sublink3Index) as string;
                }
                if (reader.GetValue(sublink3URLIndex) == DBNull.Value)
                {
                    sublinkAd.Sublink3URL = string.Empty;
                }
                else
                {
                    sublinkAd.Sublink3URL = reader.GetValue(sublink3URLIndex) as string;
                }
                if (reader.GetValue(sublink4Index) == DBNull.Value)
                {
                    sublinkAd.Sublink4 = string.Empty;
                }
                else
                {
                    sublinkAd.Sublink4 = reader.GetValue(sublink4Index) as string;
                }
                if (reader.GetValue(sublink4URLIndex) == DBNull.Value)
                {
                    sublinkAd.Sublink4URL = string.Empty;
                }
                else
                {
                    sublinkAd.Sublink4URL = reader.GetValue(sublink4URLIndex) as string;
                }
                if (reader.GetValue(sublink5Index) == DBNull.Value)
                {
                    sublinkAd.Sublink5 = string.Empty;
                }
                else
                {
                    sublinkAd.Sublink5 = reader.GetValue(sublink5Index) as string;
                }
                if (reader.GetValue(sublink5URLIndex) == DBNull.Value)
                {
                    sublinkAd.Sublink5URL = string.Empty;
                }
                else
                {
                    sublinkAd.Sublink5URL = reader.GetValue(sublink5URLIndex) as string;
                }

                if (reader.GetValue(pauseIndex) == DBNull.Value)
                {
                    sublinkAd.Pause = false;
                }
                else
                {
                    sublinkAd.Pause = (bool)reader.GetValue(pauseIndex);
                }

                sublinkAd.Status = reader.GetValue(sublinkAdStatusIndex) as string;
                sublinkAd.ServerStatus = (SEMObjectServerStatus)reader.GetValue(serverStatusIndex);
                sublinkAd.blob = reader.GetValue(blobIndex) as string;
                // The `&&` short-circuits, so the `bool` cast only runs when the column is not
                // NULL. This matches the single-row version's if/else.
                sublinkAd.HasChangedChild = reader.GetValue(hasChangedChildIndex) != DBNull.Value && (bool)reader.GetValue(hasChangedChildIndex);

                sublinkAds.Add(sublinkAd);
            }
            return sublinkAds;
        }


        /// <summary>
        /// Copying to itself returns at once. Otherwise, when the target is a `PhoenixSublinkAd`,
        /// it gets a brand-new native object before the sublinks, pause and status are copied, and
        /// the base class then copies the shared state.
        /// </summary>
        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            if (object.ReferenceEquals(this, toObject))
            {
                return this;
            }

            PhoenixSublinkAd toSublinkAd = toObject as PhoenixSublinkAd;

            if (toSublinkAd != null)
            {
                if (this.NativeSublinkAd != null)
                {
                    // Because the new native object has no `sublinkInfos`, assigning it leaves the
                    // target's fields as they were until the setters below overwrite them. It also
                    // drops any native ids the target held, so its `ID` and `ParentID` fall back
                    // to the base fields.
                    SublinkType adType = new SublinkType();
                    toSublinkAd.NativeSublinkAd = adType;
                    toSublinkAd.Sublink1 = this.Sublink1;
                    toSublinkAd.Sublink1URL = this.Sublink1URL;
                    toSublinkAd.Sublink2 = this.Sublink2;
                    toSublinkAd.Sublink2URL = this.Sublink2URL;
                    toSublinkAd.Sublink3 = this.Sublink3;
                    toSublinkAd.Sublink3URL = this.Sublink3URL;
                    toSublinkAd.Sublink4 = this.Sublink4;
                    toSublinkAd.Sublink4URL = this.Sublink4URL;
                    toSublinkAd.Sublink5 = this.Sublink5;
                    toSublinkAd.Sublink5URL = this.Sublink5URL;
                    toSublinkAd.Pause = this.Pause;
                    toSublinkAd.Status = this.Status;
                }
            }
            // Base copying runs even when the target is not a sublink ad, in which case none of
            // the sublink-specific values are copied.
            return base.CopyTo(toObject, deepCopy);
        }


        /// <summary>
        /// Follows the same steps as `CopyTo`, but without the deep-copy flag, and finishes with
        /// the base `CopyValue`.
        /// </summary>
        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            if (object.ReferenceEquals(this, toObject))
            {
                return this;
            }

            PhoenixSublinkAd toSublinkAd = toObject as PhoenixSublinkAd;

            if (toSublinkAd != null)
            {
                if (this.NativeSublinkAd != null)
                {
                    SublinkType adType = new SublinkType();
                    toSublinkAd.NativeSublinkAd = adType;
                    toSublinkAd.Sublink1 = this.Sublink1;
                    toSublinkAd.Sublink1URL = this.Sublink1URL;
                    toSublinkAd.Sublink2 = this.Sublink2;
                    toSublinkAd.Sublink2URL = this.Sublink2URL;
                    toSublinkAd.Sublink3 = this.Sublink3;
                    toSublinkAd.Sublink3URL = this.Sublink3URL;
                    toSublinkAd.Sublink4 = this.Sublink4;
                    toSublinkAd.Sublink4URL = this.Sublink4URL;
                    toSublinkAd.Sublink5 = this.Sublink5;
                    toSublinkAd.Sublink5URL = this.Sublink5URL;
                    toSublinkAd.Pause = this.Pause;
                    toSublinkAd.Status = this.Status;
                }
            }
            return base.CopyValue(toObject);
        }

        /// <summary>
        /// Two ads match when all five descriptions are equal by exact ordinal comparison and all
        /// five URLs are equal ignoring case, provided the other ad is not locally deleted. Only
        /// the argument's `LocalStatus` is checked, not this ad's.
        /// </summary>
        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            PhoenixSublinkAd semSublinkAd = semObject as PhoenixSublinkAd;
            if (semSublinkAd == null)
                return false;
            else {
                if (semSublinkAd.Sublink1 == this.Sublink1 &&
                    string.Equals(semSublinkAd.Sublink1URL, this.Sublink1URL, StringComparison.OrdinalIgnoreCase) &&
                    semSublinkAd.Sublink2 == this.Sublink2 &&
                    string.Equals(semSublinkAd.Sublink2URL, this.Sublink2URL, StringComparison.OrdinalIgnoreCase) &&
                    semSublinkAd.Sublink3 == this.Sublink3 &&
                    string.Equals(semSublinkAd.Sublink3URL, this.Sublink3URL, StringComparison.OrdinalIgnoreCase) &&
                    semSublinkAd.Sublink4 == this.Sublink4 &&
                    string.Equals(semSublinkAd.Sublink4URL, this.Sublink4URL, StringComparison.OrdinalIgnoreCase) &&
                    semSublinkAd.Sublink5 == this.Sublink5 &&
                    string.Equals(semSublinkAd.Sublink5URL, this.Sublink5URL, StringComparison.OrdinalIgnoreCase) &&
                    semSublinkAd.LocalStatus != SEMObjectStatus.Deleted)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Turns an internal property name into its text from `SR`. The match ignores case, and
        /// names it does not know are passed to the base class. The argument must not be null,
        /// because `ToLower` is called on it.
        /// </summary>
        public override string GetPropertyName(string property)
        {
            switch (property.ToLower())
            {
                case "sublink1":
                    return SR.Property_Ad_Sublink1;
                case "sublink1url":
                    return SR.Property_Ad_Sublink1_URL;
                case "sublink2":
                    return SR.Property_Ad_Sublink2;
                case "sublink2url":
                    return SR.Property_Ad_Sublink2_URL;
                case "sublink3":
                    return SR.Property_Ad_Sublink3;
                case "sublink3url":
                    return SR.Property_Ad_Sublink3_URL;
                case "sublink4":
                    return SR.Property_Ad_Sublink4;
                case "sublink4url":
                    return SR.Property_Ad_Sublink4_URL;
                case "sublink5":
                    return SR.Property_Ad_Sublink5;
                case "sublink5url":
                    return SR.Property_Ad_Sublink5_URL;
                default:
                    return base.GetPropertyName(property);
            }
        }

        /// <summary>
        /// Deletion is judged only by the server status, regardless of the local status.
        /// </summary>
        public override bool IsServerDeleted
        {
            get
            {
                return SEMObjectServerStatus.Deleted == this.ServerStatus;
            }
        }

        public override string ToString()
        {
            return "SubLinkAd ID =" + this.ID.ToString();
        }



        /// <summary>
        /// Names the base class resolves are returned first. Otherwise the name must parse exactly
        /// as a `PhoenixSublinkAdProperty` member. An unknown name makes `Enum.Parse` throw, and
        /// the handler below logs it and returns false.
        /// </summary>
        public override bool GetValue(string propertyName, out object value)
        {
            try
            {
                if (base.GetValue(propertyName, out value))
                    return true;

                PhoenixSublinkAdProperty property = (PhoenixSublinkAdProperty)Enum.Parse(typeof(PhoenixSublinkAdProperty), propertyName);

                switch (property)
                {
                    case PhoenixSublinkAdProperty.CampaignName:
                        // Campaign and ad group names come from walking `Parent`, so an ad without
                        // a full parent chain throws here and ends in the logging handler.
                        value = this.Parent.Parent.Name;
                        break;
                    case PhoenixSublinkAdProperty.AdGroupName:
                        value = this.Parent.Name;
                        break;
                    case PhoenixSublinkAdProperty.Sublink1:
                        value = this.Sublink1;
                        break;
                    case PhoenixSublinkAdProperty.Sublink1URL:
                        value = this.Sublink1URL;
                        break;
                    case PhoenixSublinkAdProperty.Sublink2:
                        value = this.Sublink2;
                        break;
                    case PhoenixSublinkAdProperty.Sublink2URL:
                        value = this.Sublink2URL;
                        break;
                    case PhoenixSublinkAdProperty.Sublink3:
                        value = this.Sublink3;
                        break;
                    case PhoenixSublinkAdProperty.Sublink3URL:
                        value = this.Sublink3URL;
                        break;
                    case PhoenixSublinkAdProperty.Sublink4:
                        value = this.Sublink4;
                        break;
                    case PhoenixSublinkAdProperty.Sublink4URL:
                        value = this.Sublink4URL;
                        break;
                    case PhoenixSublinkAdProperty.Sublink5:
                        value = this.Sublink5;
                        break;
                    case PhoenixSublinkAdProperty.Sublink5URL:
                        value = this.Sublink5URL;
                        break;
                    case PhoenixSublinkAdProperty.Pause:
                        value = this.Pause;
                        break;
                    default:
                        value = null;
                        return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Every failure is logged and reported as a false return with a null value, so
                // callers never see the exception.
                ExceptionHandler.LogError(ex);
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Follows the same order as `GetValue`: base names first, then an exact enum parse.
        /// Campaign and ad group names cannot be set here and fall to the default, which returns
        /// false.
        /// </summary>
        public override bool SetValue(string propertyName, object value)
        {
            try
            {
                if (base.SetValue(propertyName, value))
                    return true;

                PhoenixSublinkAdProperty property = (PhoenixSublinkAdProperty)Enum.Parse(typeof(PhoenixSublinkAdProperty), propertyName);

                switch (property)
                {
                    case PhoenixSublinkAdProperty.Sublink1:
                        // Sublink values are converted with `ToString`, so a null value throws,
                        // and the catch below turns that into false. Any non-string object is
                        // stored as its string form.
                        this.Sublink1 = value.ToString();
                        break;
                    case PhoenixSublinkAdProperty.Sublink1URL:
                        this.Sublink1URL = value.ToString();
                        break;
                    case PhoenixSublinkAdProperty.Sublink2:
                        this.Sublink2 = value.ToString();
                        break;
                    case PhoenixSublinkAdProperty.Sublink2URL:
                        this.Sublink2URL = value.ToString();
                        break;
                    case PhoenixSublinkAdProperty.Sublink3:
                        this.Sublink3 = value.ToString();
                        break;
                    case PhoenixSublinkAdProperty.Sublink3URL:
                        this.Sublink3URL = value.ToString();
                        break;
                    case PhoenixSublinkAdProperty.Sublink4:
                        this.Sublink4 = value.ToString();
                        break;
                    case PhoenixSublinkAdProperty.Sublink4URL:
                        this.Sublink4URL = value.ToString();
                        break;
                    case PhoenixSublinkAdProperty.Sublink5:
                        this.Sublink5 = value.ToString();
                        break;
                    case PhoenixSublinkAdProperty.Sublink5URL:
                        this.Sublink5URL = value.ToString();
                        break;
                    case PhoenixSublinkAdProperty.Pause:
                        // The cast accepts a boxed `bool` or null. Any other type throws and
                        // yields false.
                        this.Pause = (bool?)value;
                        break;
                    default:
                        return false;
                }
                return true;
            }
            catch
            {
                // Unlike `GetValue`, failures here are not logged; the only signal is the false
                // return.
                return false;
            }
        }


        public override SEMObjectBase CreateNew()
        {
            return new PhoenixSublinkAd();
        }

        /// <summary>
        /// Returns the parent group's `SublinkAds` only when the ad has an owner and the parent
        /// really contains it. A detached ad gets null.
        /// </summary>
        public override IEnumerable<GarveRel.SEMObjects.SEMObjectBase> GetOwningCollection()
        {
            if (this.Owner != null && this.Parent.HasChild(this))
            {
                return this.ParentAdGroup.SublinkAds.Cast<SEMObjectBase>();
            }
            return null;
        }

        /// <summary>
        /// Removes the ad from its parent group's list when both exist. Otherwise it does nothing.
        /// </summary>
        public override void RemoveFromParent()
        {
            if (this.ParentAdGroup != null && this.ParentAdGroup.SublinkAds != null)
            {
                this.ParentAdGroup.SublinkAds.Remove(this);
            }
        }


        /// <summary>
        /// Always returns five pairs in slot order, empty or null ones included. This differs from
        /// `GetSunlinkInfo`, which drops incomplete pairs and packs the rest together.
        /// </summary>
        public List<KeyValuePair<string, string>> GetSublinkKeyValuePairList()
        {
            return new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>(Sublink1, Sublink1URL),
                new KeyValuePair<string, string>(Sublink2, Sublink2URL),
                new KeyValuePair<string, string>(Sublink3, Sublink3URL),
                new KeyValuePair<string, string>(Sublink4, Sublink4URL),
                new KeyValuePair<string, string>(Sublink5, Sublink5URL)
            };
        }

        /// <summary>
        /// Builds the same five-slot list from the stored blob, so the current and earlier pairs
        /// can be compared slot by slot. Slots the blob does not cover come back as null/null
        /// pairs.
        /// </summary>
        public List<KeyValuePair<string, string>> GetOldSublinkKeyValuePairList()
        {
            return new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>(OldSublink1, OldSublink1URL),
                new KeyValuePair<string, string>(OldSublink2, OldSublink2URL),
                new KeyValuePair<string, string>(OldSublink3, OldSublink3URL),
                new KeyValuePair<string, string>(OldSublink4, OldSublink4URL),
                new KeyValuePair<string, string>(OldSublink5, OldSublink5URL)
            };
        }


        /// <summary>
        /// A strict lookup without a base-class fallback. Only campaign name, ad group name and the
        /// ten sublink fields are handled; any other member, `Pause` among them, throws
        /// `ArgumentException`.
        /// </summary>
        public object GetValueByProperty(PhoenixSublinkAdProperty property)
        {
            switch (property)
            {
                case PhoenixSublinkAdProperty.CampaignName:
                    return this.Parent.Parent.Name;
                case PhoenixSublinkAdProperty.AdGroupName:
                    return this.Parent.Name;
                case PhoenixSublinkAdProperty.Sublink1:
                    return this.Sublink1;
                case PhoenixSublinkAdProperty.Sublink2:
                    return this.Sublink2;
                case PhoenixSublinkAdProperty.Sublink3:
                    return this.Sublink3;
                case PhoenixSublinkAdProperty.Sublink4:
                    return this.Sublink4;
                case PhoenixSublinkAdProperty.Sublink5:
                    return this.Sublink5;
                case PhoenixSublinkAdProperty.Sublink1URL:
                    return this.Sublink1URL;
                case PhoenixSublinkAdProperty.Sublink2URL:
                    return this.Sublink2URL;
                case PhoenixSublinkAdProperty.Sublink3URL:
                    return this.Sublink3URL;
                case PhoenixSublinkAdProperty.Sublink4URL:
                    return this.Sublink4URL;
                case PhoenixSublinkAdProperty.Sublink5URL:
                    return this.Sublink5URL;
                default:
                    throw new ArgumentException();
            }
        }
    }
}
