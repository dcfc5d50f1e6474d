/*
 * Wraps a native KeywordType so that a keyword can sit under an ad group in the SEM object tree.
 * Most properties read and write fields of that native object, and each setter runs inside a
 * GetPropertyChanger scope given the property name plus the old and new values. ID and ParentID
 * prefer positive native IDs and fall back to inherited backing fields. The two Convert methods
 * turn data reader rows into items, pushing most columns through the same setters. CopyTo and
 * CopyValue give the target a fresh native object before copying, and GetValue, SetValue and
 * CanUpdate reach the properties by name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using com.phoenix.v2;
using GarveRel.PhoenixManagementObjects.MaterialStatus;

namespace GarveRel.PhoenixManagementObjects
{
    public class PhoenixOrderItem : SEMOrderItemBase
    {
        /// <summary>
        /// Zero is also the value the Price setter stores for a null or non-positive price.
        /// </summary>
        public const double NullPrice = 0;

        /// <summary>
        /// Starts at 0, so an item that is not New reports mobile quality 0 until something is
        /// assigned.
        /// </summary>
        private Nullable<int> _mobileQuality = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PhoenixOrderItem()
        {
            // The native object has to exist before any other property is touched, because nearly
            // every accessor reads through NativeKeyword.
            NativeKeyword = new KeywordType();
            Initialize();
        }

        public PhoenixOrderItem(long id)
            : base(id)
        {
            NativeKeyword = new KeywordType();
            // Set after NativeKeyword is created so that the ID setter can write a positive id
            // into keywordId.
            ID = id;
            Initialize();
        }


        public PhoenixOrderItem(KeywordType orderItem)
        {
            NativeKeyword = orderItem;
            Initialize();
        }

        public PhoenixOrderItem(KeywordType orderItem, PhoenixAdGroup adGroup)
        {
            NativeKeyword = orderItem;
            Initialize();

            this.ParentAdGroup = adGroup;
        }

        //初始化
        private void Initialize()
        {
        }

        /// <summary>
        /// 业务对象类型
        /// </summary>
        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixKeyword; }
        }

        /// <summary>
        /// 返回下级目标HelperList类型
        /// </summary>
        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.Unknown; }
        }

        /// <summary>
        /// 返回上级目标HelperList类型
        /// </summary>
        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixAdGroup; }
        }

        /// <summary>
        /// 上级对象ID
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override long ParentID
        {
            get
            {
                // A positive native adgroupId wins over the backing field, so an item built from a
                // native keyword reports its ad group without ParentID ever being assigned.
                if (NativeKeyword.adgroupId > 0)
                {
                    return NativeKeyword.adgroupId;
                }
                else
                {
                    return parentID;
                }
            }
            set
            {
                using (GetPropertyChanger("ParentId", parentID, value))
                {
                    base.parentID = value;
                    // Only positive IDs reach the native object. Setting 0 or less changes the
                    // backing field alone, and if the native adgroupId is already positive the
                    // getter keeps returning that value.
                    if (parentID > 0)
                    {
                        NativeKeyword.adgroupId = value;
                        NativeKeyword.adgroupIdSpecified = true;
                    }

                    // Detaches the item by clearing Owner when the attached parent's ID differs
                    // from the new value. This reads Parent.ID, so Parent must be set whenever
                    // Owner is.
                    if (Owner != null && Parent.ID != parentID)
                    {
                        //脱离关系
                        Owner = null;
                    }
                }
            }
        }

        /// <summary>
        /// 底层数据对象
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public KeywordType NativeKeyword
        {
            // The cast requires NativeObject to hold a KeywordType; within this class only this
            // setter assigns it.
            get { return (KeywordType)NativeObject; }
            set { this.NativeObject = value; }
        }

        /// <summary>
        /// 属性抽象
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public override long ID
        {
            get
            {
                //find keyword's id from id or native keyword object
                if (NativeKeyword.keywordId > 0)
                {
                    return NativeKeyword.keywordId;
                }
                else
                {
                    return id;
                }
            }
            set
            {
                using (GetPropertyChanger("ID", id, value))
                {
                    id = value;
                    // Non-positive IDs stay local: keywordId keeps its old value and the monitors
                    // are not touched.
                    if (id > 0)
                    {
                        NativeKeyword.keywordId = value;
                        NativeKeyword.keywordIdSpecified = true;

                        if (Monitors != null)
                        {
                            // Every entry in Monitors must be a PhoenixMonitor for this cast to
                            // succeed; each one gets MaterialId set to the new ID.
                            foreach (SEMObjectBase monitor in Monitors)
                            {
                                ((PhoenixMonitor)monitor).MaterialId = id;
                            }
                        }
                    }
                }
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.ReadOnly(true)]
        public virtual long AdGroupId
        {
            // An alias of ParentID, so writes follow the same positive-only rule and may clear
            // Owner.
            get { return this.ParentID; }
            set { this.ParentID = value; }
        }

        //Parent对象
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public PhoenixAdGroup ParentAdGroup
        {
            // A hard cast, so it throws if Parent holds something other than a PhoenixAdGroup.
            get { return (PhoenixAdGroup)this.Parent; }
            set { this.Parent = value; }
        }

        /// <summary>
        /// 名称属性
        /// </summary>
        public override string Name
        {
            // Name, Text and Keyword all read and write the same native keyword field.
            get { return Keyword; }
            set { Keyword = value; }
        }

        public override SearchEngineType SearchEngineID
        {
            get { return SearchEngineType.Phoenix; }
        }

        /// <summary>
        /// 目标URL
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string LinkUrl
        {
            get { return NativeKeyword.pcDestinationUrl; }
            set
            {
                using (GetPropertyChanger("LinkUrl", NativeKeyword.pcDestinationUrl, value))
                {
                    NativeKeyword.pcDestinationUrl = value;
                }
            }
        }


        /// <summary>
        /// 目标URL
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string MobileLinkUrl
        {
            get { return NativeKeyword.mobileDestinationUrl; }
            set
            {
                using (GetPropertyChanger("MobileLinkUrl", NativeKeyword.mobileDestinationUrl, value))
                {
                    NativeKeyword.mobileDestinationUrl = value;
                }
            }
        }

        /// <summary>
        /// 关键词 计算机推广目标链接
        /// </summary>
        public string PCLinkUrl
        {
            get
            {
                if (Parent == null)
                {
                    return string.Empty;
                }

                // The device setting comes from the grandparent campaign through CampaignDevice.
                if (DeviceUtils.HasPCUrl(CampaignDevice))
                {
                    return LinkUrl;
                }

                return string.Empty;
            }

            set
            {
                // Unlike the getter, this does not check Parent. When HasPCUrl rejects the device,
                // the assigned value is dropped without effect.
                if (DeviceUtils.HasPCUrl(CampaignDevice))
                {
                    LinkUrl = value;
                }

            }
        }

        /// <summary>
        /// 用于排序的辅助属性
        /// </summary>
        public string PCLinkUrlForSort
        {
            get
            {
                if (DeviceUtils.HasPCUrl(CampaignDevice))
                {
                    // The prefix puts items without a PC URL ("A") ahead of those with one, which
                    // then sort by URL. For example, URL abc gives Babc, and a null or empty URL
                    // gives B.
                    return 'B' + (LinkUrl ?? string.Empty);
                }
                return 'A'.ToString();
            }
        }

        //移动设备状态
        public DeviceStatus CampaignDevice
        {
            get
            {
                // Reaches the campaign through the ad group. Unless both levels are attached, All
                // is returned.
                if (Parent != null && Parent.Parent != null)
                {
                    return (Parent.Parent as PhoenixCampaign).Device;
                }
                return DeviceStatus.All;
            }
        }

        /// <summary>
        /// 推广文案 与Keyword等同
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Text
        {
            get
            {
                return Keyword;
            }
            set
            {
                Keyword = value;
            }
        }

        /// <summary>
        /// 关键词
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Keyword
        {
            get { return NativeKeyword.keyword; }
            set
            {
                using (GetPropertyChanger("Keyword", NativeKeyword.keyword, value))
                {
                    NativeKeyword.keyword = value;
                }
            }
        }

        /// <summary>
        /// 关键词ID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public long OrderItemId
        {
            get { return ID; }
            set { ID = value; }
        }


        /// <summary>
        /// 匹配模式
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Nullable<KeywordTypeMatchType> MatchType
        {
            get
            {
                if (NativeKeyword.matchTypeSpecified)
                {
                    // The native value and this enum differ by an XOR with 3, which the setter
                    // applies again, so the two conversions undo each other. For example, enum
                    // value 1 is stored as 2, and a stored 2 reads back as 1.
                    KeywordTypeMatchType protoType =
                        (KeywordTypeMatchType)(NativeKeyword.matchType ^ 3);

                    return protoType;
                }
                else
                {
                    return null;
                }
            }

            set
            {
                using (GetPropertyChanger("MatchType", NativeKeyword.matchType, value))
                {
                    if (value.HasValue)
                    {
                        // Assigning null only clears the specified flag and leaves the old native
                        // number in place.
                        NativeKeyword.matchType = (int)value.Value ^ 3;
                        NativeKeyword.matchTypeSpecified = true;
                    }
                    else
                    {
                        NativeKeyword.matchTypeSpecified = false;
                    }
                }
            }

        }

        /// <summary>
        /// 暂停投放属性
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Nullable<bool> Pause
        {
            get
            {
                // An unspecified pause reads as null rather than as the native default.
                if (NativeKeyword.pauseSpecified)
                {
                    return NativeKeyword.pause;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                using (GetPropertyChanger("Pause", NativeKeyword.pause, value))
                {
                    if (value.HasValue)
                    {
                        NativeKeyword.pause = value.Value;
                        NativeKeyword.pauseSpecified = true;
                    }
                    else
                    {
                        NativeKeyword.pauseSpecified = false;
                    }
                }
            }
        }

        /// <summary>
        /// 关键词价格
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Nullable<double> Price
        {
            get
            {
                // Zero and negative native prices also read as null, so 0 means the keyword has no
                // price of its own.
                if (NativeKeyword.priceSpecified && NativeKeyword.price > 0)
                {
                    return NativeKeyword.price;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                using (GetPropertyChanger("Price", NativeKeyword.price, value))
                {
                    // Null, 0 and negative values all store 0. For example, setting -2 stores 0,
                    // and Price then reads null.
                    if (value.HasValue && value.Value > 0)
                    {
                        NativeKeyword.price = value.Value;
                    }
                    else
                    {
                        NativeKeyword.price = 0;
                    }

                    // Marked specified even when 0 is stored, so after any assignment the native
                    // object carries an explicit price.
                    NativeKeyword.priceSpecified = true;
                }
            }
        }

        /// <summary>
        /// 关键词 规则属性
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Status
        {
            get
            {
                // The native status is a number, exposed here as its decimal string.
                return NativeKeyword.status.ToString();
            }
            set
            {
                using (GetPropertyChanger("KeywordStatus", (int)NativeKeyword.status, value))
                {
                    int val;

                    //内部状态值，将界面状态值转换为当前状态值，对应数据库的规则字段
                    if (int.TryParse(value, out val))
                    {
                        NativeKeyword.status = val;
                    }
                    else
                    {
                        NativeKeyword.status = -1;
                    }
                }
            }
        }

        /// <summary>
        /// 定向推广 计划 状态
        /// </summary>       
        [System.Xml.Serialization.XmlIgnore]
        public string AdGroupStatus
        {
            // AdGroupStatus, AdGroupName and CampaignName need a parent ad group, and CampaignName
            // also needs that group's campaign, because ParentAdGroup casts Parent directly.
            get { return ParentAdGroup.Status; }
        }

        /// <summary>
        /// 定向推广 推广计划 名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string AdGroupName
        {
            get { return ParentAdGroup.Name; }
        }

        /// <summary>
        /// 定向推广 推广组 名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string CampaignName
        {
            get { return ParentAdGroup.ParentCampaign.Name; }
        }

        /// <summary>
        /// 关键词 状态属性
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string KeywordStatus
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

        //是否是可用的状态，包括有效、暂停、部分暂停
        [System.Xml.Serialization.XmlIgnore]
        public bool IsActive
        {
            get
            {
                string deletedCode;
                // Looks up the code mapped from the API status value under a lock on the shared
                // engine instance. The item counts as active when its Status is any other code.
                lock (MaterialStatusEngine.Instance)
                    deletedCode = MaterialStatusEngine.Instance.DicKeywordStatusApiVaule2Code["45"];
                return Status != deletedCode;
            }
        }

        //质量度
        [System.Xml.Serialization.XmlIgnore]
        public Nullable<int> Quality
        {
            get
            {
                // New items and non-positive values report null, so a quality shows only for items
                // whose LocalStatus is not New.
                if (LocalStatus != SEMObjectStatus.New && quality > 0)
                {
                    return quality;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                using (GetPropertyChanger("Quality", quality, value))
                {
                    // Null is ignored and the previous quality is kept: setting 5 and then null
                    // still holds 5.
                    if (value.HasValue)
                    {
                        quality = value.Value;
                    }
                }
            }
        }

        public Nullable<int> MobileQuality
        {
            // Uses the same New rule as Quality, but without the positive check and without a
            // GetPropertyChanger scope on set.
            get { return LocalStatus != SEMObjectStatus.New ? _mobileQuality : null; }
            set { _mobileQuality = value; }
        }

        //排重Key
        public override string DuplicateKey
        {
            get
            {
                // Lower-cased so keys match regardless of case, in line with the case-insensitive
                // compare in IsDuplicateWithObject. Keyword must not be null here.
                return this.Keyword.ToLower();
            }
        }

        /// <summary>
        /// 底层数据 Blob
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Blob
        {
            get { return this.blob; }
            set
            {
                using (GetPropertyChanger("Blob", blob, value))
                {
                    this.blob = value;
                    this.blobParts = null;
                }
            }
        }


        /// <summary>
        /// Separates the URL parts that CreateBlob joins.
        /// </summary>
        private const char blobSplitter = '\x0007';
        private int quality;
        private string blob;
        private string[] blobParts;

        public static string CreateBlob(KeywordType keyword)
        {
            if (keyword == null)
            {
                return null;
            }

            StringBuilder builder = new StringBuilder(1024);

            // The PC URL goes at index 0 and the mobile URL at index 1, the indexes OldLinkUrl and
            // OldMobileLinkUrl read back. A null URL appends nothing and leaves an empty part.
            builder.Append(keyword.pcDestinationUrl).Append(blobSplitter)
                        .Append(keyword.mobileDestinationUrl);

            return builder.ToString();

        }

        /// <summary>
        /// The split result is cached on first access; assigning Blob clears it, so the next read
        /// splits the new value.
        /// </summary>
        private string[] BlobParts
        {
            get
            {
                if (blobParts == null)
                {
                    blobParts = ObjectBlobDataUtility.SplitBlob(Blob);
                }
                return blobParts;
            }
        }

        //原始的Url
        [System.Xml.Serialization.XmlIgnore]
        public string OldLinkUrl
        {
            // Reads part 0, the PC URL position in CreateBlob's layout, through the cached split.
            get { return ObjectBlobDataUtility.GetAvailableBlobPart(BlobParts, 0); }
        }

        //原始的MobileUrl
        [System.Xml.Serialization.XmlIgnore]
        public string OldMobileLinkUrl
        {
            // Reads part 1, the mobile URL position in CreateBlob's layout.
            get { return ObjectBlobDataUtility.GetAvailableBlobPart(BlobParts, 1); }
        }

        /// <summary>
        /// 将从数据库中转化而来的数据转化为对应对象集
        /// </summary>
        /// <param name="reader">从数据库中获得的数据</param>
        /// <returns>转换后的对象集</returns>
        public static PhoenixOrderItem ConvertReaderToPhoenixOrderItem(IDataReader reader)
        {
            // Reads the reader's current row by column name, so the caller must already have
            // advanced the reader with Read.
            PhoenixOrderItem orderItem = new PhoenixOrderItem();

            orderItem.LocalStatus = (SEMObjectStatus)reader["LocalStatus"];
            orderItem.LocalState = (SEMObjectStates)reader["LocalState"];
            orderItem.LastUpdateTime = (DateTime)reader["LastUpdateTime"];
            // Parsed from text, so the id column can have any type whose string form is a valid
            // long.
            orderItem.ID = long.Parse(reader["id"].ToString());
            orderItem.ParentID = (long)reader["parentId"];

            // The process-wide account ID is applied when it is nonzero; an AccountId column, if
            // the row has one, overrides it further down.
            if (0 != PhoenixUtility.accountID)
            {
                orderItem.AccountId = PhoenixUtility.accountID;
            }

            // DBNull converts to an empty string, so a null TrackingId column leaves TrackingId
            // unset.
            if (!string.IsNullOrEmpty(reader["TrackingId"].ToString()))
            {
                orderItem.TrackingId = long.Parse(reader["TrackingId"].ToString());
            }

            // A null pause column is treated as not paused.
            if ((reader["Pause"] == DBNull.Value))
            {
                orderItem.Pause = false;
            }
            else
            {
                orderItem.Pause = (bool)reader["Pause"];
            }

            // A null column becomes a null string, which the Status setter stores as -1.
            orderItem.Status = reader["KeywordStatus"] as string;

            if (reader["Quality"] != DBNull.Value)
            {
                orderItem.Quality = (int)reader["Quality"];
            }

            if (reader["LinkUrl"] == DBNull.Value)
            {
                orderItem.LinkUrl = string.Empty;
            }
            else
            {
                orderItem.LinkUrl = reader["LinkUrl"] as string;
            }

            if (reader["Keyword"] == DBNull.Value)
            {
                orderItem.Keyword = string.Empty;
            }
            else
            {
                orderItem.Keyword = reader["Keyword"] as string;
            }

            // A null price goes through the setter, is stored as 0 and reads back as null.
            if (reader["Price"] != DBNull.Value)
            {
                orderItem.Price = (double)reader["Price"];
            }
            else
            {
                orderItem.Price = null;
            }

            if (reader["MatchType"] == DBNull.Value)
            {
                // A missing match type defaults to AbroadMatch. Both branches pass through the
                // MatchType setter, so the native field holds the XOR-converted number.
                orderItem.MatchType = KeywordTypeMatchType.AbroadMatch;
            }
            else
            {
                orderItem.MatchType = (KeywordTypeMatchType)reader["MatchType"];
            }

            orderItem.ServerStatus = (SEMObjectServerStatus)reader["ServerStatus"];

            // Assigned to the field directly, which skips the Blob setter and its change scope;
            // the new item has no cached parts yet.
            orderItem.blob = reader["Blob"] as string;



            orderItem.HasChangedChild = (bool)reader["HasChangedChild"];
            // AccountId is read only when the row has that column.
            if (PhoenixUtility.HasColumn(reader, "AccountId"))
            {
                orderItem.AccountId = long.Parse(reader["AccountId"].ToString());
            }


            return orderItem;
        }

        public static List<SEMObjectBase> ConvertReaderToPhoenixOrderItems(IDataReader reader, bool hasPerformanceData)
        {
            // Ordinals are resolved once, before the loop. GetOrdinal throws if a listed column is
            // missing, so the query must return every one of these columns.
            int orderOfLocalStatus = reader.GetOrdinal("LocalStatus");
            int orderOfLocalState = reader.GetOrdinal("LocalState");
            int orderOfLastUpdateTime = reader.GetOrdinal("LastUpdateTime");
            int orderOfID = reader.GetOrdinal("id");

            int orderOfLinkUrl = reader.GetOrdinal("LinkUrl");
            int orderOfKeyword = reader.GetOrdinal("Keyword");
            int orderOfMatchType = reader.GetOrdinal("MatchType");
            int orderOfPause = reader.GetOrdinal("Pause");
            int orderOfKeywordStatus = reader.GetOrdinal("KeywordStatus");
            int orderOfPrice = reader.GetOrdinal("Price");
            int orderOfparentId = reader.GetOrdinal("parentId");
            int orderOfTrackingId = reader.GetOrdinal("TrackingId");
            int orderOfServerStatus = reader.GetOrdinal("ServerStatus");
            int orderOfBlob = reader.GetOrdinal("Blob");
            int orderOfHasChangedChild = reader.GetOrdinal("HasChangedChild");
            int orderOfQuality = reader.GetOrdinal("Quality");
            int orderOfMobileLinkUrl = reader.GetOrdinal("MobileLinkUrl");
            int orderOfMUrlRef = reader.GetOrdinal("MUrlRef");

            List<SEMObjectBase> orderItemList = new List<SEMObjectBase>();

            // Consumes every remaining row; a reader with no rows yields an empty list.
            while (reader.Read())
            {
                PhoenixOrderItem orderItem = new PhoenixOrderItem();

                orderItem.LocalStatus = (SEMObjectStatus)reader.GetValue(orderOfLocalStatus);
                orderItem.LocalState = (SEMObjectStates)reader.GetValue(orderOfLocalState);
                orderItem.LastUpdateTime = (DateTime)reader.GetValue(orderOfLastUpdateTime);
                // Uses the same conversions as the single-row method, except that no AccountId
                // column is read here.
                orderItem.ID = long.Parse(reader.GetValue(orderOfID).ToString());
                orderItem.ParentID = (long)reader.GetValue(orderOfparentId);

                if (0 != PhoenixUtility.accountID)
                {
                    orderItem.AccountId = PhoenixUtility.accountID;
                }

                if (!string.IsNullOrEmpty(reader.GetValue(orderOfTrackingId).ToString()))
                {
                    orderItem.TrackingId = long.Parse(reader.GetValue(orderOfTrackingId).ToString());
                }

                if ((reader.GetValue(orderOfPause) == DBNull.Value))
                {
                    orderItem.Pause = false;
                }
                else
                {
                    orderItem.Pause = (bool)reader.GetValue(orderOfPause);
                }

                orderItem.Status = reader.GetValue(orderOfKeywordStatus) as string;

                if (reader.GetValue(orderOfQuality) != DBNull.Value)
                {
                    orderItem.Quality = (int)reader.GetValue(orderOfQuality);
                }

                if (reader.GetValue(orderOfLinkUrl) == DBNull.Value)
                {
                    orderItem.LinkUrl = string.Empty;
                }
                else
                {
                    orderItem.LinkUrl = reader.GetValue(orderOfLinkUrl) as string;
                }

                if (reader.GetValue(orderOfKeyword) == DBNull.Value)
                {
                    orderItem.Keyword = string.Empty;
                }
                else
                {
                    orderItem.Keyword = reader.GetValue(orderOfKeyword) as string;
                }

                if (reader.GetValue(orderOfPrice) != DBNull.Value)
                {
                    orderItem.Price = (double)reader.GetValue(orderOfPrice);
                }
                else
                {
                    orderItem.Price = null;
                }

                if (reader.GetValue(orderOfMatchType) == DBNull.Value)
                {
                    orderItem.MatchType = KeywordTypeMatchType.AbroadMatch;
                }
                else
                {
                    orderItem.MatchType = (KeywordTypeMatchType)reader.GetValue(orderOfMatchType);
                }

                orderItem.ServerStatus = (SEMObjectServerStatus)reader.GetValue(orderOfServerStatus);

                orderItem.blob = reader.GetValue(orderOfBlob) as string;


                orderItem.HasChangedChild = (bool)reader.GetValue(orderOfHasChangedChild);

                orderItemList.Add(orderItem);
            }

            return orderItemList;
        }

        /// <summary>
        /// 拷贝到目标对象
        /// </summary>
        /// <param name="toObject">需要拷贝的目标对象</param>
        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            PhoenixOrderItem newOrderItem = toObject as PhoenixOrderItem;

            // Copying onto itself returns at once. Otherwise the fresh native object assigned
            // below would wipe this item's data before it was read.
            if (object.ReferenceEquals(this, toObject))
            {
                return this;
            }

            if (newOrderItem != null && this.NativeKeyword != null)
            {
                //得到更高层次的NativeObject
                KeywordType native = new KeywordType();

                // The target gets a new native object before the setters run. Its old native
                // fields, keywordId and adgroupId included, are gone, so its ID and ParentID fall
                // back to the id and parentID fields.
                newOrderItem.NativeKeyword = native;
                newOrderItem.LinkUrl = this.LinkUrl;
                newOrderItem.MatchType = this.MatchType;
                newOrderItem.Keyword = Keyword;
                newOrderItem.Price = Price;
                newOrderItem.Pause = Pause;

                newOrderItem.Status = this.Status;

                // Quality reads null for a New source and the setter ignores null, so in that case
                // the target keeps its own quality.
                newOrderItem.Quality = this.Quality;

                newOrderItem.MobileLinkUrl = this.MobileLinkUrl;
            }

            // The base copy runs last, after the keyword fields are in place.
            return base.CopyTo(toObject, deepCopy);
        }

        /// <summary>
        /// 拷贝属性值到目标对象
        /// </summary>
        /// <param name="toObject">需要拷贝的目标对象</param>
        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            // Does the same self check and field copy as CopyTo, here before the cast.
            if (object.ReferenceEquals(this, toObject))
            {
                return this;
            }

            PhoenixOrderItem newOrderItem = toObject as PhoenixOrderItem;

            if (newOrderItem != null && this.NativeKeyword != null)
            {
                KeywordType native = new KeywordType();

                newOrderItem.NativeKeyword = native;
                newOrderItem.LinkUrl = this.LinkUrl;
                newOrderItem.MatchType = this.MatchType;
                newOrderItem.Keyword = Keyword;
                newOrderItem.Price = Price;
                newOrderItem.Pause = Pause;
                newOrderItem.Status = this.Status;
                newOrderItem.Quality = this.Quality;
                newOrderItem.MobileLinkUrl = this.MobileLinkUrl;
            }

            return base.CopyValue(toObject);
        }

        //是否是重复的
        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            PhoenixOrderItem other = semObject as PhoenixOrderItem;

            // Compares keywords case-insensitively and never counts a locally deleted item as a
            // duplicate.
            if (other != null
                && string.Compare(other.Keyword, this.Keyword, true) == 0
                && other.LocalStatus != SEMObjectStatus.Deleted)
            {
                return true;
            }
            return false;
        }

        //对属性名称进行映射
        public override string GetPropertyName(string property)
        {
            // Lower-casing makes the lookup case-insensitive. LinkUrl and PCLinkUrl share one
            // label, and Text, Name and Keyword share another.
            switch (property.ToLower())
            {
                case "linkurl":
                    return SR.Property_OrderItem_LinkURL;
                case "pclinkurl":
                    return SR.Property_OrderItem_LinkURL;
                case "mobilelinkurl":
                    return SR.Property_OrderItem_MobileLinkURL;
                case "text":
                    return SR.Property_OrderItem_Name;
                case "name":
                    return SR.Property_OrderItem_Name;
                case "keyword":
                    return SR.Property_OrderItem_Name;
                default:
                    return base.GetPropertyName(property);
            }
        }

        //判断是否Server删除
        public override bool IsServerDeleted
        {
            get
            {
                return SEMObjectServerStatus.Deleted == ServerStatus;
            }
        }

        public override string ToString()
        {
            return "Keyword ID =" + ID.ToString();
        }

        /// <summary>
        /// Excel导入导出，返回属性值
        /// </summary>
        /// <param name="propertyName">属性对应的EXCEL表头名</param>
        /// <param name="value">相应的属性值</param>
        /// <returns></returns>
        public override bool GetValue(string propertyName, out object value)
        {
            try
            {
                // The base class gets the first chance; only names it does not handle are parsed
                // as PhoenixKeywordProperty.
                if (!base.GetValue(propertyName, out value))
                {

                    // Enum.Parse is case-sensitive here and throws for an unknown name; the catch
                    // turns that into a logged false with value null.
                    PhoenixKeywordProperty property = (PhoenixKeywordProperty)Enum.Parse(typeof(PhoenixKeywordProperty), propertyName);

                    switch (property)
                    {
                        case PhoenixKeywordProperty.Keyword:
                            value = Keyword;
                            break;
                        case PhoenixKeywordProperty.Quality:
                            value = Quality;
                            break;
                        case PhoenixKeywordProperty.Pause:
                            value = Pause;
                            break;
                        case PhoenixKeywordProperty.LinkUrl:
                            value = LinkUrl;
                            break;
                        case PhoenixKeywordProperty.Price:
                            value = Price;
                            break;
                        case PhoenixKeywordProperty.MobileLinkUrl:
                            value = this.MobileLinkUrl;
                            break;
                        default:
                            // Enum members without a case here report null and false.
                            value = null;
                            return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                value = null;

                return false;
            }
        }

        public override bool SetValue(string propertyName, object value)
        {
            try
            {
                if (!base.SetValue(propertyName, value))
                {
                    // Uses the same dispatch as GetValue. The unboxing casts need the exact boxed
                    // type, so for example a boxed long for Quality throws and the method returns
                    // false.
                    PhoenixKeywordProperty property = (PhoenixKeywordProperty)Enum.Parse(typeof(PhoenixKeywordProperty), propertyName);

                    switch (property)
                    {
                        case PhoenixKeywordProperty.Keyword:
                            // A null value throws on ToString and ends in false. The nullable
                            // casts accept null instead, which clears Pause, stores a price of 0
                            // and leaves Quality unchanged.
                            Keyword = value.ToString();
                            break;
                        case PhoenixKeywordProperty.Quality:
                            Quality = (int?)value;
                            break;
                        case PhoenixKeywordProperty.Pause:
                            Pause = (bool?)value;
                            break;
                        case PhoenixKeywordProperty.LinkUrl:
                            LinkUrl = value.ToString();
                            break;
                        case PhoenixKeywordProperty.Price:
                            Price = (double?)value;
                            break;
                        case PhoenixKeywordProperty.MobileLinkUrl:
                            MobileLinkUrl = value.ToString();
                            break;
                        default:
                            return false;
                    }
                }
                return true;
            }
            catch
            {
                // Failures here return false without logging, unlike GetValue.
                return false;
            }
        }

        //判断属性是否可以被更新
        public override bool CanUpdate(string propertyName)
        {
            try
            {
                PhoenixKeywordProperty property = (PhoenixKeywordProperty)Enum.Parse(typeof(PhoenixKeywordProperty), propertyName, false);

                switch (property)
                {
                    case PhoenixKeywordProperty.Keyword:

                        // The keyword text can be changed only while the item is still New.
                        return this.LocalStatus == SEMObjectStatus.New;
                    default:
                        // Every other member of the enum can be updated.
                        return true;
                }
            }
            catch
            {
                // Names that are not PhoenixKeywordProperty members fall back to the base rule.
                return base.CanUpdate(propertyName);
            }
        }

        /// <summary>
        /// 创建新对象
        /// </summary>
        public override SEMObjectBase CreateNew()
        {
            // Returns a blank item backed by a new, empty KeywordType.
            return new PhoenixOrderItem();
        }
    }
}
