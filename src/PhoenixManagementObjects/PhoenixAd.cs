/*
 * Wraps a native Phoenix creative so the rest of the program can treat it as a generic
 * search-engine ad. Most editable properties read and write straight through to NativeAd fields,
 * with each setter wrapped in GetPropertyChanger. ID and the parent ad group ID fall back to
 * locally stored fields when the native values are not positive, and the PC URL properties depend
 * on the device setting of the grandparent campaign. A separator-joined Blob string, built by
 * CreateBlob in a fixed field order, holds earlier field values that the Old* properties read back
 * by position after a lazy split. Static converters build ads from database reader rows, and
 * CopyTo, CopyValue, GetValue and SetValue give the base class field-level copying and name-based
 * access.
 */
using com.phoenix.v2;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using GarveRel.SEMObjects;
using System.ComponentModel;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects.MaterialStatus;

namespace GarveRel.PhoenixManagementObjects
{
	///<summary>
	///	Class that holds a Phoenix Ad.
	///</summary>
	public class PhoenixAd: SEMAdBase
	{
		/// <summary>
		/// Separator that CreateBlob puts between fields and BlobParts splits on; field texts must
		/// not contain it, since nothing escapes it and the Old* properties read parts by position.
		/// </summary>
		private const char blobSplitter = '\x0007';
		/// <summary>
		/// Raw snapshot string, set through the Blob setter or written directly by the reader
		/// converters.
		/// </summary>
		private string blob;
		/// <summary>
		/// Cache of the split blob; null means the blob has not been split yet or has just changed,
		/// and BlobParts rebuilds it on the next read.
		/// </summary>
		private string[] blobParts;

		/// <summary>
		/// Initializes a new instance of the <see cref="PhoenixAd"/> class.
		/// </summary>
		public PhoenixAd() : base() 
		{ 
			// The native object has to exist before anything else runs, because almost every
			// property, including ID and ParentID, reads or writes through NativeAd.
			NativeAd = new CreativeType();
			Initialize();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PhoenixAd"/> class.
		/// </summary>
		public PhoenixAd(long id): base(id)
		{
			// Created before ID is assigned because the ID setter writes a positive id into
			// NativeAd.creativeId.
			NativeAd = new CreativeType();
			this.ID = id;
			Initialize();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PhoenixAd"/> class.
		/// </summary>
		public PhoenixAd(CreativeType ad)
		{
			// The given native object is stored by reference, so later edits through this wrapper
			// change that same instance.
			NativeAd = ad;
			Initialize();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PhoenixAd"/> class.
		/// </summary>
		public PhoenixAd(CreativeType ad, PhoenixAdGroup adGroup)
		{
			NativeAd = ad;
			Initialize();
			// The parent is set after Initialize, through ParentAdGroup, which stores it in the
			// base Parent.
			ParentAdGroup = adGroup;
		}

		/// <summary>
		/// Common initializer for the different constructors
		/// </summary>
		private void Initialize()
		{
		}

		///<summary>
		///	Unique database type that represents:
		///	the type of the object within the search engine context.
		///	
		///		For example, if this is an AD_NODE, that means:
		///		1) The search engine type is Phoenix (as this is a Phoenix object)
		///		2) The search engine object type is a Phoenix Ad (as this is a PhoenixAd object)
		///	As a GarveRel value this is:  SEMObjectDetailType = { SEMSearchEngines.Phoenix, SEMObjectType.Ad } 
		///</summary>
		///<value>
		///	PhoenixAd type (+Phoenix)
		///</value>
		public override SEMObjectDetailType ObjectDetailType
		{
			get { return SEMObjectDetailType.PhoenixAd; }
		}

		///<summary>
		///	Type of the children objects of this object.
		///</summary>
		///<value>
		///	None type (for Ad)
		///</value>
		public override SEMObjectDetailType ChildObjectDetailType
		{
			// Ads have no children, so no child type applies.
			get { return SEMObjectDetailType.Unknown; }
		}

		///<summary>
		///	Type of the parent object of this object.
		///</summary>
		///<value>
		///	AdGroup type
		///</value>
		public override SEMObjectDetailType ParentObjectDetailType
		{
			get { return SEMObjectDetailType.PhoenixAdGroup; }
		}

		///<summary>
		///	Gets or sets the Phoenix native Ad object represented by this object.
		///</summary>
		///<value>
		///	Ad object native to the engine.
		///</value>
		[Browsable(false)]
		public CreativeType NativeAd
		{
			get
			{
                // The native creative lives in the base NativeObject; this cast throws if
                // something other than a CreativeType was stored there.
                return (CreativeType)this.NativeObject;
            }

			set
			{
                this.NativeObject = value;
			}
		}

		///<summary>
		///	Sets the parent identifier for this object.
		///</summary>
		///<value>
		///	Parent identifier.
		///</value>
		[Browsable(false)]
		public override long ParentID
		{
			get
			{
				// A positive adgroupId on the native ad wins over the local parentID field; for
				// example native 12 and local 7 returns 12, while native 0 and local 7 returns 7.
				if (NativeAd.adgroupId > 0)
					return NativeAd.adgroupId;
				else
					return this.parentID;
			}

			set
			{
				using (this.GetPropertyChanger("ParentId", parentID, value))
				{
					parentID = value;
					// Only positive values reach the native ad, so setting zero or a negative
					// value leaves an earlier positive adgroupId in place and the getter keeps
					// returning it.
					if (parentID > 0)
					{
						NativeAd.adgroupId = value;
						NativeAd.adgroupIdSpecified = true;
					}

					// An owner whose parent does not match the new parent ID is dropped, so the
					// owner is not left pointing at a different ad group.
					if (this.Owner != null && this.Parent.ID != parentID)
						this.Owner = null;
				}
			}
		}

		///<summary>
		///	Object's unique identifier
		///</summary>
		///<value>
		///	Id
		///</value>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public override long ID
		{
			get
			{
				// Same precedence as ParentID: a positive native creativeId is returned before the
				// local id field.
				if (NativeAd.creativeId > 0)
					return NativeAd.creativeId;
				else
					return this.id;
			}

			set
			{
				using (this.GetPropertyChanger("ID", id, value))
				{
					id = value;
					// As with ParentID, non-positive ids are kept only locally, and
					// creativeIdSpecified is set only together with a positive id.
					if (id > 0)
					{
						NativeAd.creativeId = value;
						NativeAd.creativeIdSpecified = true;
					}
				}
			}
		}

		///<summary>
		///	Owner of this ad, which is an instance of the AdGroup object for Phoenix
		///</summary>
		///<value>
		///	Instance of the owner AdGroup object
		///</value>
		[System.Xml.Serialization.XmlIgnore()]
		[Browsable(false)]
		public PhoenixAdGroup ParentAdGroup
		{
			get
			{
				// Throws an invalid cast if Parent holds some other object type; a null Parent
				// returns null.
				return (PhoenixAdGroup)this.Parent;
			}
			set
			{
				this.Parent = (SEMObjectBase)value;
			}
		}

		/// <summary>
		/// Name is an alias for Title, so renaming writes NativeAd.title and is reported under the
		/// "Title" property change.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public override string Name
		{
			get
			{
				return Title;
			}

			set
			{
				Title = value;
			}
		}

		///<summary>
		///	The search engine the object belongs to
		///</summary>
		public override GarveRel.SEMObjects.SearchEngineType SearchEngineID
		{
			get { return SearchEngineType.Phoenix; }
		}

		///<summary>
		///	Ad's AdGroupID
		///</summary>
		[System.Xml.Serialization.XmlIgnore()]
		public long AdGroupID
		{
			get
			{
				// Alias of ParentID, including its fallback and owner-clearing behaviour.
				return this.ParentID;
			}

			set
			{
				this.ParentID = value;
			}
		}

		///<summary>
		///	Ad's Description1
		///</summary>
		[System.Xml.Serialization.XmlIgnore()]
		public string Description1
		{
			get
			{
				return NativeAd.description1;
			}

			set
			{
				// Text setters store the value as given, including null, and hand the current
				// native value to the changer as the old value.
				using (this.GetPropertyChanger("Description1", NativeAd.description1, value))
				{
					NativeAd.description1 = value;		
				}
			}
		}

		///<summary>
		///	Ad's Description2
		///</summary>
		[System.Xml.Serialization.XmlIgnore()]
		public string Description2
		{
			get
			{
				return NativeAd.description2;
			}

			set
			{
				using (this.GetPropertyChanger("Description2", NativeAd.description2, value))
				{
					NativeAd.description2 = value;		
				}
			}
		}

		///<summary>
		///	Ad's LinkUrl
		///</summary>
		[System.Xml.Serialization.XmlIgnore()]
		public string LinkUrl
		{
			get
			{
				return NativeAd.pcDestinationUrl;
			}

			set
			{
				using (this.GetPropertyChanger("LinkUrl", NativeAd.pcDestinationUrl, value))
				{
					NativeAd.pcDestinationUrl = value;		
				}
			}
		}

		///<summary>
		///	Ad's IsActive status
		///</summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool IsActive
		{
			// Locks the shared status engine while reading its dictionary, and reports the ad as
			// active whenever its status text differs from the code stored under key "54".
			get { lock (MaterialStatusEngine.Instance) return Status != MaterialStatusEngine.Instance.DicAdApiVaule2Code["54"]; }
		}


		///<summary>
		///	Ad's Pause status
		///</summary>
		[System.Xml.Serialization.XmlIgnore()]
        public Boolean? Pause
		{
			get
			{
                // pauseSpecified decides whether a pause value exists at all; without it the
                // getter returns null even if pause holds true.
                if (NativeAd.pauseSpecified == true)
                {
                    return NativeAd.pause;
                }
                return null;
                
			}

			set
			{
				// The old value handed to the changer is the raw pause flag, not the nullable
				// value.
				using (this.GetPropertyChanger("Pause", NativeAd.pause, value))
				{
                    if (value.HasValue)
                    {
                        NativeAd.pause = value.Value;
                        NativeAd.pauseSpecified = true;
                    }
                    else
                    {
                        // Setting null only drops the specified flag and leaves the last pause
                        // value in the native field.
                        NativeAd.pauseSpecified = false;
                    }	
				}
			}
		}

		///<summary>
		///	Ad's ShowUrl
		///</summary>
		[System.Xml.Serialization.XmlIgnore()]
		public string ShowUrl
		{
			get
			{
				return NativeAd.pcDisplayUrl;
			}

			set
			{
				using (this.GetPropertyChanger("ShowUrl", NativeAd.pcDisplayUrl, value))
				{
					NativeAd.pcDisplayUrl = value;		
				}
			}
		}

		/// <summary>
		/// 移动设备LinkUrl
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
        public string MobileLinkUrl
        {
            get
            {
                return NativeAd.mobileDestinationUrl;
            }

            set
            {
                using (this.GetPropertyChanger("MobileLinkUrl", NativeAd.mobileDestinationUrl, value))
                {
                    NativeAd.mobileDestinationUrl = value;
                }
            }
        }


		/// <summary>
		/// 移动设备ShowUrl
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
        public string MobileShowUrl
        {
            get
            {
                return NativeAd.mobileDisplayUrl;
            }

            set
            {
                using (this.GetPropertyChanger("MobileShowUrl", NativeAd.mobileDisplayUrl, value))
                {
                    NativeAd.mobileDisplayUrl = value;
                }
            }
        }

        /// <summary>
        /// 推广计划类型，用来在基本面板（一半）中，显示移动设备是否显示
        /// </summary>
        public DeviceStatus CampaignDevice
        {
            get
            {
                // Walks two levels up, from ad group to campaign; the result depends on the
                // grandparent being a PhoenixCampaign.
                var campaign = this.Parent.Parent as PhoenixCampaign;
                return campaign.Device;
            }
        }

        /// <summary>
        /// 显示用的PCLinkUrl
        /// </summary>
        public string PCLinkUrl
        {
            get
            {
                // Without a parent there is no campaign to ask about devices, so an empty string
                // is shown.
                if (Parent == null)
                {
                    return string.Empty;
                }
                bool HasPCUrl = DeviceUtils.HasPCUrl(CampaignDevice);
                if (!HasPCUrl)
                {
                    return string.Empty;
                }
                else
                {
                    return this.LinkUrl;
                }
            }
            set
            {
                // Writes are dropped when the campaign has no PC URL, so a value set here does not
                // reach LinkUrl.
                if (DeviceUtils.HasPCUrl(CampaignDevice))
                {
                    this.LinkUrl = value;
                }
            }
        }

        /// <summary>
        /// PC端最终到访URL用于排序
        /// 在组合排序中，有空值会出现在下页的问题，所以这里有为空的URL制定一个前缀
        /// 前缀A表示绝对小于B，所以开头用B或A开头总是能保证有为空的被排到前面
        /// </summary>
        public string PCLinkUrlForSort
        {
            get
            {
                // Ads with no parent or no PC URL sort as "A", and all others as "B" followed by
                // the link, so the first group always comes first; for example no PC URL gives
                // "A", an empty link gives "B" and "x.com" gives "Bx.com".
                return this.Parent != null && DeviceUtils.HasPCUrl(CampaignDevice)
                    ? "B" + (this.LinkUrl ?? string.Empty)
                    : "A";
            }
        }

        /// <summary>
        /// Gets or sets the PC show URL.
        /// </summary>
        /// <value>
        /// The PC show URL.
        /// </value>
        public string PCShowUrl
        {
            get
            {
                if (this.Parent == null)
                {
                    return string.Empty;
                }
                bool HasPCUrl = DeviceUtils.HasPCUrl(CampaignDevice);
                if (!HasPCUrl)
                {
                    return string.Empty;
                }
                else
                {
                    return this.ShowUrl;
                }
            }
            set
            {
                // Same rule as PCLinkUrl: the write reaches ShowUrl only when the campaign has a
                // PC URL.
                if (DeviceUtils.HasPCUrl(CampaignDevice))
                {
                    this.ShowUrl = value;
                }
            }
        }

        /// <summary>
        /// PC端显示URL用于排序
        /// 在组合排序中，有空值会出现在下页的问题，所以这里有为空的URL制定一个前缀
        /// 前缀A表示绝对小于B，所以开头用B或A开头总是能保证有为空的被排到前面
        /// </summary>
        public string PCShowUrlForSort
        {
            get
            {
                // Same prefix scheme as PCLinkUrlForSort, applied to the display URL.
                return this.Parent != null && DeviceUtils.HasPCUrl(CampaignDevice)
                    ? "B" + (this.ShowUrl ?? string.Empty)
                    : "A";
            }
        }

		///<summary>
		///	Ad's parsed Status
		///</summary>
		[System.Xml.Serialization.XmlIgnore()]
		public string Status
		{
			get
			{
				// The native status is numeric and exposed as text, so a value that failed to
				// parse reads back as "-1".
				return NativeAd.status.ToString();
			}

			set
			{
                int status;
				using ( this.GetPropertyChanger("AdStatus", NativeAd.status, value))
				{
                    // Text that is not a whole number, including null, stores -1; for example "5"
                    // stores 5 and "active" stores -1.
                    if (Int32.TryParse(value, out status))
                    {
                        NativeAd.status = status;
                    }
                    else
                    {
                        NativeAd.status = -1;
                    }
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore()]
		public string AdGroupStatus
		{
			get
			{
				// These display properties walk ParentAdGroup on every read, so they need a parent
				// ad group to be set.
				return ParentAdGroup.Status;
			}
		}

		[System.Xml.Serialization.XmlIgnore()]
		public string AdGroupName
		{
			get
			{
				return ParentAdGroup.Name;
			}
		}

		[System.Xml.Serialization.XmlIgnore()]
		public string CampaignName
		{
			get
			{
				// Goes two levels up through ParentCampaign for the campaign name.
				return ParentAdGroup.ParentCampaign.Name;
			}
		}

		///<summary>
		///	Ad object's status alias.
		///</summary>
		///<value>
		///	Object status alias.
		///</value>
		[System.Xml.Serialization.XmlIgnore()]
		public string AdStatus
		{
			get { return Status; }
			// Alias of Status; both go through the same parsing and the "AdStatus" change name.
			set { Status = value; }
		}

		///<summary>
		///	Ad's Title
		///</summary>
		[System.Xml.Serialization.XmlIgnore()]
		public string Title
		{
			get
			{
				return NativeAd.title;
			}

			set
			{
				using (this.GetPropertyChanger("Title", NativeAd.title, value))
				{
					NativeAd.title = value;
				}
			}
		}

		/// <summary>
		/// 此对象下Native类型的全部属性
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string Blob
		{
			get
			{
				return this.blob;
			}
			set
			{
				using (this.GetPropertyChanger("Blob", this.blob, value))
				{
					this.blob = value;
					// Drops the cached split so the next Old* read splits the new blob.
					this.blobParts = null;
				}
			}
		}

		private string[] BlobParts
		{
			get
			{
				if (this.blobParts == null)
				{
					// A null blob means there is no snapshot, and callers get null instead of an
					// array.
					if (this.Blob == null)
						return null;

					// Checked again inside the lock so two readers that both saw an empty cache
					// split the blob only once.
					lock (this)
					{
						if (this.blobParts == null)
							this.blobParts = this.Blob.Split(blobSplitter);
					}
				}

				return this.blobParts;
			}
		}                  

        /// <summary>
        /// 创建Native类型的全部属性Blob
        /// </summary>
        /// <param name="ad"></param>
        /// <returns></returns>
        public static string CreateBlob(CreativeType ad)
        {
            // A null ad has no snapshot, matching the null Blob that the Old* properties treat as
            // absent.
            if (ad == null)
                return null;

            StringBuilder builder = new StringBuilder(1024);
            // The field order here defines positions 0 to 6 read by the Old* properties; null
            // fields append nothing, so an ad with only title "T" yields six separators and splits
            // into seven parts with "T" at index 4.
            builder.Append(ad.description1).Append(blobSplitter)
                .Append(ad.description2).Append(blobSplitter)
                .Append(ad.pcDestinationUrl).Append(blobSplitter)
                .Append(ad.pcDisplayUrl).Append(blobSplitter)
                .Append(ad.title).Append(blobSplitter)
                .Append(ad.mobileDestinationUrl).Append(blobSplitter)
                .Append(ad.mobileDisplayUrl);
            return builder.ToString();
        }

		[System.Xml.Serialization.XmlIgnore]
		public string OldDescription1
		{
			get
			{
				if (Blob == null)
					return null;
				// Positions 0 to 4 are indexed directly on the split array.
				return BlobParts[0];
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public string OldDescription2
		{
			get
			{
				if (Blob == null)
					return null;
				return BlobParts[1];
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public string OldLinkUrl
		{
			get
			{
				if (Blob == null)
					return null;
				return BlobParts[2];
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public string OldShowUrl
		{
			get
			{
				if (Blob == null)
					return null;
				return BlobParts[3];
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public string OldTitle
		{
			get
			{
				if (Blob == null)
					return null;
				return BlobParts[4];
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public string OldMLinkUrl
        {
            // The mobile positions 5 and 6 go through the utility instead of direct indexing, and
            // it is handed null when no blob is set.
            get{ return ObjectBlobDataUtility.GetAvailableBlobPart(this.BlobParts,5) ; }
		}

		[System.Xml.Serialization.XmlIgnore]
		public string OldMShowUrl
        {
            get { return ObjectBlobDataUtility.GetAvailableBlobPart(this.BlobParts, 6); }
		}


		///<summary>
		///	Converts the current DB reader row to a PhoenixAd.
		///</summary>
		///<param name="reader">
		///	DB reader.
		///</param>
		///<returns>
		///	PhoenixAd
		///</returns>
        public static PhoenixAd ConvertReaderToPhoenixAd(IDataReader reader)
		{
			// Reads only the current row; the caller must have called Read on the reader before
			// passing it in.
			PhoenixAd ad = new PhoenixAd();
			// These casts assume non-null columns of matching types; a DBNull in any of them
			// throws.
			ad.LocalStatus = (SEMObjectStatus)reader["LocalStatus"];
			ad.LocalState = (SEMObjectStates)reader["LocalState"];
			ad.LastUpdateTime = (System.DateTime)reader["LastUpdateTime"];
			ad.ID = (System.Int64)reader["Id"];
			ad.ParentID = (System.Int64)reader["ParentId"];

			// The account comes from a static setting and is applied only when it is nonzero.
			if (0 != PhoenixUtility.accountID)
			{
				ad.AccountId = PhoenixUtility.accountID;
			}

			// Null text columns become empty strings rather than null, so later comparisons such
			// as IsDuplicateWithObject see "" for missing text.
			if (reader["description1"] == DBNull.Value)
				ad.Description1 = string.Empty;
			else
				ad.Description1 = reader["description1"] as string;

			if (reader["description2"] == DBNull.Value)
				ad.Description2 = string.Empty;
			else
				ad.Description2 = reader["description2"] as string;


			if (reader["linkUrl"] == DBNull.Value)
				ad.LinkUrl = string.Empty;
			else
				ad.LinkUrl = reader["linkUrl"] as string;

			if (reader["showUrl"] == DBNull.Value)
				ad.ShowUrl = string.Empty;
			else
				ad.ShowUrl = reader["showUrl"] as string;
			
			if (reader["Title"] == DBNull.Value)
				ad.Title = string.Empty;
			else
				ad.Title = reader["Title"] as string;

			// DBNull.ToString() is empty, so a null TrackingId leaves the ad's tracking id
			// untouched; any other text must parse as a long or this throws.
			if (!string.IsNullOrEmpty(reader["TrackingId"].ToString()))
			{
				ad.TrackingId = long.Parse(reader["TrackingId"].ToString());
			}

			// A null pause column is treated as not paused rather than unspecified, so Pause never
			// reads back null after this converter.
			if (reader["Pause"] == DBNull.Value)
				ad.Pause = false;
			else
				ad.Pause = (Boolean)reader["Pause"];

			// A null or non-string AdStatus becomes status -1 through the Status parser.
			ad.Status = reader["AdStatus"] as string;
			ad.ServerStatus = (SEMObjectServerStatus)reader["ServerStatus"];			
			// The field is set directly, skipping the Blob setter's change tracking; the split
			// cache is still empty on a new ad.
			ad.blob = reader["Blob"] as string;
			ad.HasChangedChild = (Boolean)reader["HasChangedChild"];

            return ad;
		}

        /// <summary>
        /// Converts the reader to ads.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="hasPerformanceData">if set to <c>true</c> [has performance data].</param>
        /// <returns></returns>
        public static List<SEMObjectBase> ConvertReaderToPhoenixAds(IDataReader reader, bool hasPerformanceData)
        {
            // Column ordinals are resolved once before the loop so each row reads by index, and a
            // missing column fails before any row is read.
            List<SEMObjectBase> ads = new List<SEMObjectBase>();
            int localStatus = reader.GetOrdinal("LocalStatus");
            int localState = reader.GetOrdinal("LocalState");
            int lastUpdateTime = reader.GetOrdinal("LastUpdateTime");
            int Id = reader.GetOrdinal("id");
            int parentId = reader.GetOrdinal("parentId");
            int description1 = reader.GetOrdinal("description1");
            int description2 = reader.GetOrdinal("description2");
            int LinkUrl = reader.GetOrdinal("LinkUrl");
            int ShowUrl = reader.GetOrdinal("ShowUrl");
            int Title = reader.GetOrdinal("Title");
            int TrackingId = reader.GetOrdinal("TrackingId");
            int AdStatus = reader.GetOrdinal("AdStatus");
            int Pause = reader.GetOrdinal("Pause");
            int ServerStatus = reader.GetOrdinal("ServerStatus");
            int Blob = reader.GetOrdinal("Blob");
            int HasChangedChild = reader.GetOrdinal("HasChangedChild");
            // The MUrlRef lookup only checks that the column exists, since GetOrdinal throws when a
            // column is missing. Its value is never read.
            int MobileLinkUrl = reader.GetOrdinal("MobileLinkUrl");
            int MobileShowUrl = reader.GetOrdinal("MobileShowUrl");
            reader.GetOrdinal("MUrlRef");
            // An empty result set returns an empty list; each row becomes one ad through the same
            // conversions as ConvertReaderToPhoenixAd, plus the mobile URLs.
            while (reader.Read())
            {
                PhoenixAd ad = new PhoenixAd();
                ad.LocalStatus = (SEMObjectStatus)reader.GetValue(localStatus);
                ad.LocalState = (SEMObjectStates)reader.GetValue(localState);
                ad.LastUpdateTime = (System.DateTime)reader.GetValue(lastUpdateTime);
                ad.ID = (System.Int64)reader.GetValue(Id);
                ad.ParentID = (System.Int64)reader.GetValue(parentId);

                if (0 != PhoenixUtility.accountID)
                {
                    ad.AccountId = PhoenixUtility.accountID;
                }

                if (reader.GetValue(description1) == System.DBNull.Value)
                    ad.Description1 = string.Empty;
                else
                    ad.Description1 = reader.GetValue(description1) as string;

                if (reader.GetValue(description2) == System.DBNull.Value)
                    ad.Description2 = string.Empty;
                else
                    ad.Description2 = reader.GetValue(description2) as string;
                
                
                if (reader.GetValue(LinkUrl) == System.DBNull.Value)
                    ad.LinkUrl = string.Empty;
                else
                    ad.LinkUrl = reader.GetValue(LinkUrl) as string;
                
                if (reader.GetValue(ShowUrl) == System.DBNull.Value)
                    ad.ShowUrl = string.Empty;
                else
                    ad.ShowUrl = reader.GetValue(ShowUrl) as string;

                if (reader.GetValue(Title) == System.DBNull.Value)
                    ad.Title = string.Empty;
                else
                    ad.Title = reader.GetValue(Title) as string;

                // Mobile URLs are read only by this batch converter, with the same null-to-empty
                // rule as the other text columns.
                if (reader.GetValue(MobileLinkUrl) == System.DBNull.Value)
                    ad.MobileLinkUrl = string.Empty;
                else
                    ad.MobileLinkUrl = reader.GetValue(MobileLinkUrl) as string;

                if (reader.GetValue(MobileShowUrl) == System.DBNull.Value)
                    ad.MobileShowUrl = string.Empty;
                else
                    ad.MobileShowUrl = reader.GetValue(MobileShowUrl) as string;

                if (!string.IsNullOrEmpty(reader.GetValue(TrackingId).ToString()))
                {
                    ad.TrackingId = long.Parse(reader.GetValue(TrackingId).ToString());
                }

                if (reader.GetValue(Pause) == System.DBNull.Value)
                    ad.Pause = false;
                else
                    ad.Pause = (Boolean)reader.GetValue(Pause);

                ad.Status = reader.GetValue(AdStatus) as string;
                ad.ServerStatus = (SEMObjectServerStatus)reader.GetValue(ServerStatus);
                ad.blob = reader.GetValue(Blob) as string;
                ad.HasChangedChild = (Boolean)reader.GetValue(HasChangedChild);
                ads.Add(ad);
            }
            return ads;
        }

		public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
		{
			// Copying onto itself returns at once and skips the base copy as well.
			if(object.ReferenceEquals(this, toObject))
				return this;

			PhoenixAd toAd = toObject as PhoenixAd;
			if (toAd != null && NativeAd != null)
			{
				// 必须在此创建新对象，不能直接用源对象，否则源对象和新对象就会联带修改了
				CreativeType newNativeAd = new CreativeType();
				// Assigned before the setters below so they write into the fresh object rather
				// than into the target's previous native ad.
				toAd.NativeAd = newNativeAd;

				// Each field goes through its public setter on the target, so every copy passes
				// through the target's GetPropertyChanger.
				toAd.Description1 = this.Description1;
				toAd.Description2 = this.Description2;
				toAd.LinkUrl = this.LinkUrl;
				toAd.ShowUrl = this.ShowUrl;
				toAd.MobileLinkUrl = this.MobileLinkUrl;
				toAd.MobileShowUrl = this.MobileShowUrl;
				toAd.Title = this.Title;
				toAd.Pause = this.Pause;
				// Status is copied as text and parsed back; for example 5 becomes "5" and then 5
				// again.
				toAd.Status = this.Status;			
			}

			// The base copy still runs when the target is not a PhoenixAd or this ad has no native
			// object.
			return base.CopyTo(toObject, deepCopy);
		}

		public override SEMObjectBase CopyValue(SEMObjectBase toObject)
		{
			if(object.ReferenceEquals(this, toObject))
				return this;

			PhoenixAd toAd = toObject as PhoenixAd;
			// Same steps as CopyTo, ending in the base CopyValue instead.
			if (toAd != null && NativeAd != null)
			{
				// 必须在此创建新对象，不能直接用源对象，否则源对象和新对象就会联带修改了
				CreativeType newNativeAd = new CreativeType();
				toAd.NativeAd = newNativeAd;

				toAd.Description1 = this.Description1;
				toAd.Description2 = this.Description2;
				toAd.LinkUrl = this.LinkUrl;
				toAd.ShowUrl = this.ShowUrl;
				toAd.MobileLinkUrl = this.MobileLinkUrl;
				toAd.MobileShowUrl = this.MobileShowUrl;
				toAd.Title = this.Title;
				toAd.Pause = this.Pause;
				toAd.Status = this.Status;
			}

			return base.CopyValue(toObject);
		}

		///<summary>
		///	检查当前对象与给定的对象是否属于同一层次关系的对象
		///  因为是同一类型之间的检查，所以此接口不会出现跨类型的情况
		///</summary>
		///<param name="semObject">
		///	semObjectToBeChecked
		///</param>
		///<returns>
		///	True or false
		///</returns>
		public override bool IsDuplicateWithObject(SEMObjectBase semObject)
		{
			// Anything that is not a PhoenixAd, including null, is never a duplicate.
			PhoenixAd ad = semObject as PhoenixAd;

			if (ad != null)
			{
				if (ad.Title == this.Title &&
					ad.Name == this.Name &&
					ad.Description1 == this.Description1 &&
					ad.Description2 == this.Description2 &&
					ad.ShowUrl == this.ShowUrl &&
					string.Compare(ad.LinkUrl, this.LinkUrl, StringComparison.OrdinalIgnoreCase) == 0 &&
					ad.LocalStatus != SEMObjectStatus.Deleted) //不比较被删除的结构
					return true;
			}

			return false;
		}

		public override string GetPropertyName(string property)
		{
			// Matching ignores case through ToLower, and the PC URL names share the labels of the
			// plain URL names.
			switch (property.ToLower())
			{
                case "name"           : return SR.Property_Ad_Name;
				case "title"          : return SR.Property_Ad_Title;
				case "description1"   : return SR.Property_Ad_Description1;
				case "description2"   : return SR.Property_Ad_Description2;
				case "showurl"        :
                case "pcshowurl"      : return SR.Property_Ad_ShowUrl;				
				case "linkurl"        :				
                case "pclinkurl"      : return SR.Property_Ad_LinkUrl;
                case "mobilelinkurl"  : return SR.Property_Ad_MobileLinkUrl;
                case "mobileshowurl"  : return SR.Property_Ad_MobileShowUrl;
				default               : return base.GetPropertyName(property);
			}
		}

		///<summary>
		///	Flags the component as deleted at server. 
		///</summary>
		public override bool IsServerDeleted
		{
			get
            {
                // Only the server status counts here; the local status plays no part.
                return SEMObjectServerStatus.Deleted == this.ServerStatus;
			}
		}

		public override string ToString()
		{
                return "Ad ID =" + ID.ToString();
		}

		#region Get&Set			

        public override bool GetValue(string propertyName, out object value)
        {
            try
            {
                // The base class gets the first chance at every name, and only names it does not
                // handle reach the ad's own enum.
                if (base.GetValue(propertyName, out value))
                    return true;

                // An unknown name makes Enum.Parse throw, which lands in the catch, is logged and
                // returns false.
                var property = (PhoenixAdProperty)System.Enum.Parse(typeof (PhoenixAdProperty), propertyName);
			    switch (property)
			    {
				    case PhoenixAdProperty.Title          :  value = Title; break;
				    case PhoenixAdProperty.Description1   :  value = Description1; break;
				    case PhoenixAdProperty.Description2   :  value = Description2; break;
				    case PhoenixAdProperty.LinkUrl        :  value = LinkUrl; break;
				    case PhoenixAdProperty.ShowUrl        :  value = ShowUrl; break;
				    case PhoenixAdProperty.Pause          :  value = Pause; break;                    
                    case PhoenixAdProperty.MobileLinkUrl  :  value = MobileLinkUrl; break;
                    case PhoenixAdProperty.MobileShowUrl  :  value = MobileShowUrl; break;
                    // Enum values without a case here return false with a null value.
                    default                                     : value = null; return false;
			    }
                
                return true;
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);
                value = null;
            }
            return false;
        }

        public override bool SetValue(string propertyName, object value)
        {
            try
            {
                // Same order as GetValue: the base first, then the ad's own enum.
                if (base.SetValue(propertyName, value))
                    return true;

                var property = (PhoenixAdProperty)System.Enum.Parse(typeof(PhoenixAdProperty), propertyName);
                switch (property)
                {
                    // A null value throws on ToString, and the call ends as false through the
                    // catch.
                    case PhoenixAdProperty.Title    : Title = value.ToString(); break;
                    case PhoenixAdProperty.Description1: Description1 = value.ToString(); break;
                    case PhoenixAdProperty.Description2: Description2 = value.ToString(); break;
                    case PhoenixAdProperty.LinkUrl    : LinkUrl = value.ToString(); break;
                    case PhoenixAdProperty.ShowUrl    : ShowUrl = value.ToString(); break;
                    // Unboxes a bool or null; any other type throws, and the call returns false.
                    case PhoenixAdProperty.Pause      : Pause = (Nullable<bool>)value; break;                    
                    case PhoenixAdProperty.MobileLinkUrl: MobileLinkUrl = value.ToString(); break;
                    case PhoenixAdProperty.MobileShowUrl: MobileShowUrl = value.ToString(); break;
                    default                           : return false;
                }
                return true;
            }
            catch
            {
            }

            // Unlike GetValue, failures here are swallowed without logging.
            return false;                  
        }

		#endregion

        /// <summary>
        /// Creates this instance type.
        /// </summary>
        /// <returns></returns>
        public override SEMObjectBase CreateNew()
        {
            // Returns a blank ad with a fresh native object from the parameterless constructor.
            return new PhoenixAd();
        }
    }
}
