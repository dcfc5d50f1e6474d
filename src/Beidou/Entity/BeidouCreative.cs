/*
 * Holds one Beidou ad creative as a local object and turns it into the online service's AdType and
 * StatusType. Every editable text and URL setter passes the old and new values through
 * GetPropertyChanger, and the Copy methods reuse those setters. Status merges the stored server
 * status with local pause and deletion and with the parent ad group and grandparent campaign, so
 * it can change when those ancestors change. A Blob string built by CreateBlob keeps a server ad's
 * earlier text and URLs, split on demand into the Old* properties. ToAPIObject builds the outgoing
 * AdType, with image data read from a local file or downloaded from ImageOnlineURL.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using GarveRel.Shared;
using GarveRel.SEMObjects;
using System.Text;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;
using GarveRel.Beidou.OnlineService.Proxy;
using System.Net;
using System.IO;
using System.Linq;

namespace GarveRel.Beidou.Entity
{
    public abstract class BeidouCreative : SEMAdBase
    {
        /// <summary>
        /// Raw status as stored, starting at Valid. The Status getter derives the effective value
        /// from this field and from the ancestors.
        /// </summary>
        private BeidouCreativeStatus bstatus = BeidouCreativeStatus.Valid;
        private string linkurl;
        private string showurl;
        private string mobileLinkUrl;
        private string mobileShowUrl;
        /// <summary>
        /// Starts false rather than null. The Pause getter reports a null field as false.
        /// </summary>
        private bool? pause = false;
        private string blob;
        /// <summary>
        /// Split form of blob. It is filled on first use by BlobParts.
        /// </summary>
        private string[] blobParts;
        private string description1;
        private string description2;
        private string title;
        /// <summary>
        /// Starts empty, so IsParamFlash is false until a parameter is assigned.
        /// </summary>
        private string urlParameter = string.Empty;

        private const char blobSplitter = '\u0007'; // Bell 只为保证唯一性，无实际意义
        #region Constructors
        protected BeidouCreative()
        {
            this.Initialize();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="BeidouCreative"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        protected BeidouCreative(long id)
            : base(id)
        {
            ID = id;
            this.Initialize();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="BeidouCreative"/> class.
        /// </summary>
        /// <param name="ad">The ad.</param>
        protected BeidouCreative(AdType ad)
        {
            this.Initialize();
        }
        #endregion

        private void Initialize()
        {
        }

        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.Unknown; }
        }

        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouAd; }
        }

        public override SearchEngineType SearchEngineID
        {
            get { return SearchEngineType.Beidou; }
        }

        public override bool IsServerDeleted
        {
            get { return (this.ServerStatus == SEMObjectServerStatus.Deleted); }
        }

        public BeidouCreativeImageStatus ImageStatus
        {
            get;
            set;
        }

        public bool PauseChanged
        {
            get;
            set;
        }

        /// <summary>
        /// 转锟斤拷 <see cref="AdType"/> 锟斤拷锟斤拷
        /// </summary>
        public AdType ToAPIObject(BeidouCreative originalItem)
        {
            AdType ad = new AdType();
            // adId is sent only for a positive ID. localId comes from the same id field and is
            // sent in every case.
            if (ID > 0)
            {
                ad.adId = ID;
                ad.adIdSpecified = true;
            }

            ad.description1 = Description1;
            ad.description2 = Description2;

            // Desktop destination and display URLs are sent only when CampDevice is All.
            // CampDevice also returns All when the group or campaign is missing. For any other
            // device they stay null, while the mobile URLs below are always sent.
            if (CampDevice == DeviceType.All)
            {
                ad.destinationUrl = LinkUrl;
                ad.displayUrl = ShowUrl;
            }

            ad.groupId = ParentID;
            ad.groupIdSpecified = true;

            ad.localId = id;
            ad.localIdSpecified = true;

            ad.title = Title;

            ad.appDestinationUrl = MobileLinkUrl;
            ad.appDisplayUrl = MobileShowUrl;

            ad.type = (int)AdType;
            ad.typeSpecified = true;

            // Image data is attached only for non-word ads whose ImageStatus is New. An existing
            // local file wins. Otherwise the image is downloaded from ImageOnlineURL. With
            // neither, no size or data is sent.
            if (this.AdType != BeidouCreativeType.Word && this.ImageStatus == BeidouCreativeImageStatus.New)
            {
                if (!String.IsNullOrEmpty(this.ImageURI) && System.IO.File.Exists(this.ImageFullName))
                {
                    ad.height = Height;
                    ad.heightSpecified = true;
                    ad.width = Width;
                    ad.widthSpecified = true;
                    ad.imageData = BeidouUtility.EncodingImgeFileToByte(this.ImageFullName);
                }
                else if (!String.IsNullOrEmpty(this.ImageOnlineURL))
                {
                     using (WebClient webClient = new WebClient())
                     {
                         // An image taken from the online URL is sent at 60 by 60 for Mixed ads,
                         // whatever Width and Height hold.
                         if (AdType == BeidouCreativeType.Mixed)
                         {
                             ad.height = 60;
                             ad.heightSpecified = true;
                             ad.width = 60;
                             ad.widthSpecified = true;
                         }
                         else
                         {
                             ad.height = Height;
                             ad.heightSpecified = true;
                             ad.width = Width;
                             ad.widthSpecified = true;
                         }
                         // DownloadData blocks until the download ends and throws WebException on
                         // failure. The exception leaves ToAPIObject with no AdType returned.
                         ad.imageData = webClient.DownloadData(this.ImageOnlineURL);
                     }
                }
            }
            // Only the derived statuses 12 and 9 set status, as 0 and 1. Any other value leaves
            // status unspecified. Because this reads the derived getter, an ancestor's state can
            // decide which branch applies.
            if (Status == 12)
            {
                ad.status = 0;
                ad.statusSpecified = true;
            }
            else if (Status == 9)
            {
                ad.status = 1;
                ad.statusSpecified = true;
            }
            return ad;
        }

        /// <summary>
        /// Uses the same 12 to 0 and 9 to 1 mapping as ToAPIObject. Any other derived status leaves
        /// status unassigned.
        /// </summary>
        public StatusType ToAPIStatusObject()
        {
            StatusType st = new StatusType();
            st.adId = this.id;
            if (this.Status == 12)
            {
                st.status = 0;
            }
            else if (this.Status == 9)
            {
                st.status = 1;
            }
            return st;
        }

        /// <summary>
        /// Sends status 0 for this id whatever the current status is.
        /// </summary>
        public StatusType ToAPIValidStatusObject()
        {
            StatusType st = new StatusType() { adId = this.id, status = 0 };
            return st;
        }

        [Browsable(false)]
        public override long ParentID
        {
            get
            {
                return parentID;
            }
            set
            {
                using (GetPropertyChanger("ParentId", this.parentID, value))
                {
                    this.parentID = value;
                    // Owner is cleared only when one is set and the current Parent's ID differs
                    // from the new value. Assigning the same group ID keeps the Owner.
                    if (base.Owner != null && this.Parent.ID != this.parentID)
                    {
                        this.Owner = null;
                    }
                }
            }
        }


        [XmlIgnore]
        [Browsable(false)]
        public override long ID
        {
            get { return this.id; }
            set
            {
                using (GetPropertyChanger("ID", this.id, value))
                {
                    this.id = value;
                }
            }
        }

        /// <summary>
        /// Sort key that places mobile-only creatives first. They all sort as "A", and every other
        /// creative sorts as "B" followed by its show URL, with null read as empty. Example:
        /// ShowUrl "x.com" in an All campaign gives "Bx.com".
        /// </summary>
        public string ShowUrlForSort
        {
            get
            {
                if (this.CampDevice != DeviceType.OnlyM)
                    return "B" + (this.ShowUrl ?? string.Empty);
                return "A";
            }
        }

        /// <summary>
        /// Same scheme as ShowUrlForSort, keyed on LinkUrl.
        /// </summary>
        public string LinkUrlForSort
        {
            get
            {
                if (this.CampDevice != DeviceType.OnlyM)
                    return "B" + (this.LinkUrl ?? string.Empty);
                return "A";
            }
        }


        public BeidouCreativeType AdType
        {
            get;
            set;
        }

        [XmlIgnore]
        public long AdGroupID
        {
            get { return this.ParentID; }
            set { this.ParentID = value; }
        }

        [XmlIgnore]
        public string LinkUrl
        {
            get { return this.linkurl; }
            set
            {
                using (GetPropertyChanger("LinkUrl", this.linkurl, value))
                {
                    this.linkurl = value;
                }
            }
        }

        /// <summary>
        /// Alias of LinkUrl, so writes go through LinkUrl's change handling.
        /// </summary>
        [XmlIgnore]
        public String CreativeURL
        {
            get
            {
                return this.LinkUrl;
            }
            set
            {
                this.LinkUrl = value;
            }
        }

        [XmlIgnore]
        public bool? Pause
        {
            // A null field reads as false, so the Pause.Value reads in Status never see null.
            get
            {
                if (!pause.HasValue)
                {
                    return false;
                }
                else
                {
                    return pause;
                }
            }
            set
            {
                using (GetPropertyChanger("Pause", this.pause, value))
                {
                    // While the stored field is null, writes are ignored. From the initial false,
                    // any value, null included, is stored.
                    if (!pause.HasValue)
                    {
                        return;
                    }
                    else
                    {
                        this.pause = value;
                    }
                }
            }
        }

        [XmlIgnore]
        public string ShowUrl
        {
            get { return this.showurl; }
            set
            {
                using (GetPropertyChanger("ShowUrl", this.showurl, value))
                {
                    this.showurl = value;
                }
            }
        }

        [XmlIgnore]
        public string MobileLinkUrl
        {
            get { return this.mobileLinkUrl; }
            set
            {
                using (GetPropertyChanger("MobileLinkUrl", this.mobileLinkUrl, value))
                {
                    this.mobileLinkUrl = value;
                }
            }
        }

        [XmlIgnore]
        public string MobileShowUrl
        {
            get { return this.mobileShowUrl; }
            set
            {
                using (GetPropertyChanger("MobileShowUrl", this.mobileShowUrl, value))
                {
                    this.mobileShowUrl = value;
                }
            }
        }

        [XmlIgnore]
        public string UrlParameter
        {
            get { return this.urlParameter; }
            set
            {
                using (GetPropertyChanger("UrlParameter", this.urlParameter, value))
                {
                    this.urlParameter = value;
                }
            }
        }


        /// <summary>
        /// True when UrlParameter is neither null nor empty.
        /// </summary>
        public Boolean IsParamFlash
        {
            get
            {
                return !String.IsNullOrEmpty(this.UrlParameter);
            }
        }


        /// <summary>
        /// Walks from the creative to the ad group to the campaign. It returns All when either
        /// ancestor is missing or the grandparent is not a BeidouCampaign.
        /// </summary>
        public DeviceType CampDevice
        {
            get
            {
                if (this.Parent == null || this.Parent.Parent == null)
                {
                    return DeviceType.All;
                }
                BeidouCampaign cpg = this.Parent.Parent as BeidouCampaign;
                if (cpg != null)
                    return cpg.Device;
                else
                    return DeviceType.All;
            }
        }

        [XmlIgnore]
        public string CreativeOnlineURL
        {
            // Alias of ShowUrl.
            get { return this.ShowUrl; }
            set { this.ShowUrl = value; }
        }
        [XmlIgnore]
        public int CreativeStatus
        {
            get { return this.Status; }
            set { this.Status = value; }
        }
        [XmlIgnore]
        public int Status
        {
            get
            {
                // A None status returns at once, before any local or parent state is checked.
                if (this.bstatus == BeidouCreativeStatus.None)
                {
                    return (int)this.bstatus;
                }

                // Ancestors are consulted only for a creative that is not deleted, not paused
                // locally, and not Refused or Checking in its stored status. Campaign deletion,
                // then campaign pause, then campaign status Completed, Pending or Valid each
                // return at once. Group pause or unit refusal is reached only when the campaign
                // status is none of those three.
                if (this.LocalStatus != SEMObjectStatus.Deleted && this.Pause.Value == false && this.bstatus != BeidouCreativeStatus.Refused && this.bstatus != BeidouCreativeStatus.Checking)
                {
                    if (this.Parent != null && this.Parent.Parent != null)
                    {
                        // Precondition: the grandparent must be a BeidouCampaign and the parent a
                        // BeidouAdGroup. Any other type throws InvalidCastException at these
                        // casts.
                        if (((BeidouCampaign)(this.Parent.Parent)).LocalStatus == SEMObjectStatus.Deleted)
                            return (int)BeidouCreativeStatus.CampaignDeleted;
                        if (((BeidouCampaign)(this.Parent.Parent)).Pause != null && ((BeidouCampaign)(this.Parent.Parent)).Pause == true)
                            return (int)BeidouCreativeStatus.CampaignPaused;
                        if (((BeidouCampaign)(this.Parent.Parent)).Status == (int)BeidouCampaignStatus.Completed)
                            return (int)BeidouCreativeStatus.CampaignCompleted;
                        else if (((BeidouCampaign)(this.Parent.Parent)).Status == (int)BeidouCampaignStatus.Pending)
                            return (int)BeidouCreativeStatus.CampaignPending;
                        else if (((BeidouCampaign)(this.Parent.Parent)).Status == (int)BeidouCampaignStatus.Valid)
                            return (int)BeidouCreativeStatus.Valid;
                        if (((BeidouAdGroup)(this.Parent)).Status == (int)BeidouAdGroupStatus.Pause)
                        {
                            return (int)BeidouCreativeStatus.AdgroupPaused;
                        }
                        else if (((BeidouAdGroup)(this.Parent)).Status == (int)BeidouAdGroupStatus.UnitRefused)
                        {
                            return (int)BeidouCreativeStatus.UNITRefused;
                        }
                    }
                }
                // A local pause overrides only a stored Valid status. Example: a locally paused
                // creative with stored Refused skips every branch and returns Refused.
                if (this.Pause.Value == true && this.LocalStatus != SEMObjectStatus.Deleted && bstatus == BeidouCreativeStatus.Valid)
                {
                    return (int)BeidouCreativeStatus.Pause;
                }
                else if (this.LocalStatus == SEMObjectStatus.Deleted)
                {
                    return (int)BeidouCreativeStatus.Deleted;
                }
                // A stored Pause with no local pause reads as PauseFromServer. With a local pause
                // it falls through and returns the stored Pause.
                if (bstatus == BeidouCreativeStatus.Pause)
                {
                    if (!this.Pause.Value)
                    {
                        return (int)BeidouCreativeStatus.PauseFromServer;
                    }
                }
                return (int)this.bstatus;
            }
            set
            {
                // Stores the int cast to BeidouCreativeStatus with no range check. The old value
                // given to GetPropertyChanger is the raw field, not the derived getter.
                using (GetPropertyChanger("Status", (int)this.bstatus, value))
                {
                    this.bstatus = (BeidouCreativeStatus)value;
                }
            }
        }

        [XmlIgnore]
        public int AdGroupStatus
        {
            // Needs a parent that is a BeidouAdGroup. A null ParentAdGroup throws
            // NullReferenceException, and another type throws InvalidCastException.
            get { return ((BeidouAdGroup)this.ParentAdGroup).Status; }
        }

        [XmlIgnore]
        public string AdGroupName
        {
            get
            {
                if (this.Parent == null)
                {
                    return null;
                }
                return this.Parent.Name;
            }
        }

        [XmlIgnore]
        public string CampaignName
        {
            get
            {
                if (this.Parent == null || this.Parent.Parent == null)
                {
                    return null;
                }
                return this.Parent.Parent.Name;
            }
        }

        [XmlIgnore]
        public int AdStatus
        {
            // Alias of the derived Status.
            get { return this.Status; }
        }

        [XmlIgnore]
        [System.ComponentModel.DefaultValue(false)]
        public bool DownloadImgFailed
        {
            get;
            set;
        }
        #region Blob
        [XmlIgnore]
        public string Blob
        {
            get { return this.blob; }
            set
            {
                using (GetPropertyChanger("Blob", this.blob, value))
                {
                    this.blob = value;
                    // Clearing the cache makes the next BlobParts read split the new value.
                    this.blobParts = null;
                }
            }
        }

        /// <summary>
        /// Returns null while Blob is null. The check is repeated inside a lock on this instance,
        /// so concurrent first readers share one split array.
        /// </summary>
        private string[] BlobParts
        {
            get
            {
                // The cache is cleared whenever Blob is set, so the Old* properties follow the
                // current Blob.
                if (this.blobParts == null)
                {
                    if (this.Blob == null)
                    {
                        return null;
                    }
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
        /// Joins description1, description2, destinationUrl, displayUrl and title with the Bell
        /// separator, in that order. The Old* getters read parts 0 to 4 in the same order. A null
        /// field appends nothing and comes back as an empty string. Example: only title "T" set
        /// gives four separators then "T", which splits into "", "", "", "", "T".
        /// </summary>
        public static string CreateBlob(AdType ad)
        {
            if (ad == null)
            {
                return null;
            }

            StringBuilder builder = new StringBuilder(1024);
            builder.Append(ad.description1).Append(blobSplitter)
            .Append(ad.description2).Append(blobSplitter)
            .Append(ad.destinationUrl).Append(blobSplitter)
            .Append(ad.displayUrl).Append(blobSplitter)
            .Append(ad.title);
            return builder.ToString();
        }

        [XmlIgnore]
        public string OldDescription1
        {
            get
            {
                if (this.Blob == null)
                {
                    return null;
                }
                // Part 0. A Blob with fewer than five parts makes the higher-indexed Old* getters
                // throw IndexOutOfRangeException.
                return this.BlobParts[0];
            }
        }

        [XmlIgnore]
        public string OldDescription2
        {
            get
            {
                if (this.Blob == null)
                {
                    return null;
                }
                // Part 1, the earlier second description.
                return this.BlobParts[1];
            }
        }

        [XmlIgnore]
        public string OldLinkUrl
        {
            get
            {
                if (this.Blob == null)
                {
                    return null;
                }
                // Part 2, the earlier destination URL.
                return this.BlobParts[2];
            }
        }

        [XmlIgnore]
        public string OldShowUrl
        {
            get
            {
                if (this.Blob == null)
                {
                    return null;
                }
                // Part 3, the earlier display URL.
                return this.BlobParts[3];
            }
        }

        [XmlIgnore]
        public string OldTitle
        {
            get
            {
                if (this.Blob == null)
                {
                    return null;
                }
                // Part 4, the earlier title. It is the last part, so it exists only when Blob
                // holds four separators.
                return this.BlobParts[4];
            }
        }
        #endregion
        #region Text
        [XmlIgnore]
        public string Description1
        {
            get { return this.description1; }
            set
            {
                using (GetPropertyChanger("Description1", this.description1, value))
                {
                    this.description1 = value;
                }
            }
        }

        [XmlIgnore]
        public string Description2
        {
            get { return this.description2; }
            set
            {
                using (GetPropertyChanger("Description2", this.description2, value))
                {
                    this.description2 = value;
                }
            }
        }

        [XmlIgnore]
        public string Title
        {
            get { return this.title; }
            set
            {
                using (GetPropertyChanger("Title", this.title, value))
                {
                    this.title = value;
                }
            }
        }


        #endregion
        #region Image
        [XmlIgnore]
        public string ImgTitle
        {
            // Alias of Title, as is Name below, so renaming a creative changes its Title and goes
            // through Title's change handling.
            get { return this.Title; }
            set { this.Title = value; }
        }

        [XmlIgnore]
        public override string Name
        {
            get { return this.Title; }
            set { this.Title = value; }
        }

        public string ImageOnlineURL
        {
            get;
            set;
        }

        public string ImageURI
        {
            get;
            set;
        }

        public string ImageFullName
        {
            get
            {
                // Null when ImageURI is empty. Otherwise ImageURI is combined with the Beidou
                // image folder, and Path.Combine returns ImageURI unchanged when it is already
                // rooted.
                if (String.IsNullOrEmpty(this.ImageURI))
                {
                    return null;
                }
                return System.IO.Path.Combine(LocationManagement.LocationInstance.PathBeidouImage, this.ImageURI);
            }
        }

        [XmlIgnore]
        [System.ComponentModel.DefaultValue(null)]
        public string UploadImgPath
        {
            get;
            set;
        }

        public Image Image
        {
            get;
            set;
        }

        public int Width
        {
            get;
            set;
        }

        public int Height
        {
            get;
            set;
        }

        public long Size
        {
            get;
            set;
        }

        public bool ImageLoaded
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Copies the creative fields through the target's setters, so each assignment runs its
        /// change handling, then lets the base copy its own state. Copying onto the same instance
        /// returns at once. A target that is not a BeidouCreative gets only the base copy.
        /// </summary>
        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            if (Object.ReferenceEquals(this, toObject))
            {
                return this;
            }
            BeidouCreative creative = toObject as BeidouCreative;
            if (null != creative)
            {
                creative.Description1 = this.Description1;
                creative.Description2 = this.Description2;
                creative.LinkUrl = this.LinkUrl;
                creative.ShowUrl = this.ShowUrl;
                creative.Title = this.Title;
                creative.Pause = this.Pause;
                // The raw server status is copied, not the effective status of the derived getter.
                creative.Status = (int)this.bstatus;
                creative.AdType = this.AdType;
                creative.ImageURI = this.ImageURI;
                creative.ImageOnlineURL = this.ImageOnlineURL;
                creative.ImageStatus = this.ImageStatus;
                creative.PauseChanged = this.PauseChanged;
                creative.MobileLinkUrl = this.MobileLinkUrl;
                creative.MobileShowUrl = this.MobileShowUrl;
                creative.UrlParameter = this.UrlParameter;
            }
            return base.CopyTo(toObject, deepCopy);
        }

        /// <summary>
        /// Copies fewer fields than CopyTo: text, desktop and mobile URLs, UrlParameter, pause and
        /// raw status. AdType, image fields, ImageStatus and PauseChanged are left as they are.
        /// </summary>
        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            if (Object.ReferenceEquals(this, toObject))
            {
                return this;
            }
            BeidouCreative creative = toObject as BeidouCreative;
            if (null != creative)
            {
                creative.Description1 = this.Description1;
                creative.Description2 = this.Description2;
                creative.LinkUrl = this.LinkUrl;
                creative.ShowUrl = this.ShowUrl;
                creative.Title = this.Title;
                creative.Pause = this.Pause;
                creative.Status = (int)this.bstatus;
                creative.MobileLinkUrl = this.MobileLinkUrl;
                creative.MobileShowUrl = this.MobileShowUrl;
                creative.UrlParameter = this.UrlParameter;
            }
            return base.CopyValue(toObject);
        }        

        /// <summary>
        /// Two creatives match when every text field is equal exactly, LinkUrl is equal ignoring
        /// case, FileUtil gives the same MD5 for both image files, and the other creative is not
        /// deleted. This creative's own deletion is not checked.
        /// </summary>
        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            BeidouCreative creative = semObject as BeidouCreative;
            return null != creative
                && creative.Title == this.Title
                && creative.Name == this.Name
                && creative.Description1 == this.Description1
                && creative.Description2 == this.Description2
                && creative.ShowUrl == this.ShowUrl
                && string.Equals(creative.LinkUrl, this.LinkUrl, StringComparison.OrdinalIgnoreCase)
                && (FileUtil.GetMD5(creative.ImageFullName) == FileUtil.GetMD5(this.ImageFullName))
                && creative.LocalStatus != SEMObjectStatus.Deleted;
        }

        public override string GetPropertyName(string property)
        {
            // Lower-cases the name to pick a localized label from SR. Unknown names go to the base
            // class. A null property throws NullReferenceException here.
            switch (property.ToLower())
            {
                case "name":
                    return SR.Property_Ad_Name;
                case "title":
                    return SR.Property_Ad_Title;
                case "description1":
                    return SR.Property_Ad_Description1;
                case "description2":
                    return SR.Property_Ad_Description2;
                case "showurl":
                    return SR.Property_Ad_ShowUrl;
                case "linkurl":
                    return SR.Property_Ad_LinkUrl;
                default:
                    return base.GetPropertyName(property);
            }
        }

        public override bool GetValue(string propertyName, out object value)
        {
            value = null;
            return false;
        }

        public override bool SetValue(string propertyName, object value)
        {
            return false;
        }
    }
}
