/*
 * Wraps a native Phoenix monitor record in the SEM object model and ties it to the keyword (order
 * item) it tracks. Identifiers such as ID, ParentID, AdGroupId and CampaignId are held twice: in a
 * local field and, once positive, in NativeMonitor, with getters preferring a positive native
 * value. Most keyword-facing properties read and write through the linked MonitorObject cast to
 * PhoenixOrderItem, and fall back to null, empty or a default when no item is linked. Static
 * reader converters build monitors from database rows, two validator classes accept every
 * component, and an extension class maps property enums to display text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// A monitor sits under a Phoenix campaign and has no child type. It shares no keyword state of
    /// its own: assigning MonitorObject makes it a view over that order item.
    /// </summary>
    public class PhoenixMonitor : SEMMonitorBase
    {
        #region constructor
        /// <summary>
        /// Creates a fresh native monitor, so every getter that reads NativeMonitor has an object
        /// to read from.
        /// </summary>
        public PhoenixMonitor()
        {
            NativeMonitor = new com.phoenix.v2.Monitor();
            Initialize();
        }
        /// <summary>
        /// After the base constructor runs, the id is assigned again through the ID setter, which
        /// copies a positive value into NativeMonitor and raises the change notification.
        /// </summary>
        public PhoenixMonitor(long id)
            : base(id)
        {
            this.ID = id;
            Initialize();
        }

        /// <summary>
        /// Wraps an existing native monitor, such as one returned by the service, so that its
        /// positive identifiers take precedence over the local fields.
        /// </summary>
        public PhoenixMonitor(com.phoenix.v2.Monitor monitor)
        {
            NativeMonitor = monitor;
            Initialize();
        }
        #endregion

        #region properties
        /// <summary>
        /// Typed view over the base NativeObject. Both accessors cast or store that single object,
        /// so a value of another type set through NativeObject fails here with an
        /// InvalidCastException.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public com.phoenix.v2.Monitor NativeMonitor
        {
            get { return (com.phoenix.v2.Monitor)this.NativeObject; }
            set { this.NativeObject = value; }
        }
        #endregion        

        void Initialize()
        {
        }

        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixMonitor; }
        }

        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.Unknown; }
        }

        public override SEMObjectDetailType ParentObjectDetailType
        {
            get
            {
                return SEMObjectDetailType.PhoenixCampaign;
            }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public override long ID
        {
            // A positive native monitorId wins over the local field. For example, with native
            // monitorId 0 and id set to -3, the getter returns -3; after the native side reports
            // 42, it returns 42 whatever the field holds.
            get { return NativeMonitor.monitorId > 0 ? NativeMonitor.monitorId : id; }
            set
            {
                using (this.GetPropertyChanger("ID", id, value))
                {
                    id = value;
                    // Zero or negative ids stay local only. The native record gets a value and its
                    // Specified flag only once the id is positive, so the flag never marks a
                    // placeholder id.
                    if (id > 0)
                    {
                        NativeMonitor.monitorId = value;
                        NativeMonitor.monitorIdSpecified = true;
                    }
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override long ParentID
        {
            // Same precedence as ID: a positive native folderId wins, otherwise the locally stored
            // parentID is returned.
            get { return NativeMonitor.folderId > 0 ? NativeMonitor.folderId : parentID; }
            set
            {
                using (this.GetPropertyChanger("ParentId", parentID, value))
                {
                    parentID = value;
                    if (parentID > 0)
                    {
                        NativeMonitor.folderId = value;
                    }
                    // When the new parent id no longer matches the current Parent's ID, Owner is
                    // cleared so the monitor is detached from the container it was placed under.
                    // This runs for any value, including zero or negative ids.
                    if (Owner != null && this.Parent.ID != parentID)
                    {
                        Owner = null;
                    }
                }
            }
        }

        private long materialId;
        public long MaterialId
        {
            get
            {
                // A linked MonitorObject always wins, so after linking an item, setting MaterialId
                // alone does not change what this getter returns.
                if (MonitorObject != null) { return MonitorObject.ID; }
                return materialId;
            }
            set
            {
                using (this.GetPropertyChanger("MaterialId", materialId, value))
                {
                    materialId = value;
                    // As with the other ids, only a positive value is written into the native
                    // record's id.
                    if (materialId > 0)
                    {
                        NativeMonitor.id = value;
                    }
                }
             }
        }

        SEMObjectBase monitorObject;
        public SEMObjectBase MonitorObject
        {
            get { return monitorObject; }
            set
            {
                using (this.GetPropertyChanger("MonitorObject", monitorObject, value))
                {
                    monitorObject = value;
                    // Linking an item copies its ID into MaterialId, then its ad group's ID into
                    // AdGroupId, then that ad group's parent's ID into CampaignId. Each step runs
                    // only when the level above exists. Assigning null clears the link but leaves
                    // the previously copied ids in place. Any non-null value that is not a
                    // PhoenixOrderItem throws InvalidCastException at the cast.
                    if (monitorObject != null)
                    {
                        MaterialId = monitorObject.ID;
                        if (((PhoenixOrderItem)MonitorObject).ParentAdGroup != null)
                        {
                            AdGroupId = ((PhoenixOrderItem)MonitorObject).ParentAdGroup.ID;
                            if (((PhoenixOrderItem)MonitorObject).ParentAdGroup.Parent != null)
                            {
                                CampaignId = ((PhoenixOrderItem)MonitorObject).ParentAdGroup.Parent.ID;
                            }
                        }
                    }
                }
            }
        }

        [XmlIgnore]
        private long adGroupId;
        public virtual long AdGroupId
        {
            // A positive native adgroupId takes precedence over the local field, matching ID and
            // ParentID.
            get { return NativeMonitor.adgroupId > 0 ? NativeMonitor.adgroupId : adGroupId; }
            set
            {
                using (this.GetPropertyChanger("AdGroupId", adGroupId, value))
                {
                    adGroupId = value;
                    // Setting zero or a negative value updates only the field. The native
                    // adgroupId and its Specified flag keep their earlier value, so the getter may
                    // still return the old native id.
                    if (adGroupId > 0)
                    {
                        NativeMonitor.adgroupId = adGroupId;
                        NativeMonitor.adgroupIdSpecified = true;
                    }
                }
            }
        }

        private long campaignId;
        public virtual long CampaignId
        {
            // Same rule as AdGroupId: a positive native campaignId is returned before the local
            // field.
            get { return NativeMonitor.campaignId > 0 ? NativeMonitor.campaignId : campaignId; }
            set {
                using (this.GetPropertyChanger("CampaignId", campaignId, value))
                {
                    campaignId = value;
                    if (campaignId > 0)
                    {
                        NativeMonitor.campaignId = campaignId;
                        NativeMonitor.campaignIdSpecified =true;
                    }
                }
            }
        }

        /// <summary>
        /// Stored only in the native record's type field, with no local copy. Every value, zero
        /// included, is written straight through.
        /// </summary>
        public virtual int MaterialType
        {
            get { return NativeMonitor.type; }
            set
            {
                using (this.GetPropertyChanger("MaterialType", NativeMonitor.type, value))
                {
                    NativeMonitor.type = value;
                }
            }
        }
        

        #region PhoenixMonitor Override

        public override DownloadRecentUpdatesFilter DownloadRecentFilter
        {
            get
            {
                // A monitor with no linked item reports no filter (Nothing) instead of throwing.
                if (monitorObject == null) { return DownloadRecentUpdatesFilter.Nothing; }
                return monitorObject.DownloadRecentFilter;
            }
        }

        public override bool CanRevert
        {
            get
            {
                // Reverting is offered only when a linked item exists and its local status has
                // moved away from Original. The monitor's own status is not consulted.
                return (MonitorObject != null && MonitorObject.LocalStatus != SEMObjectStatus.Original);
            }
        }

        [XmlIgnore]
        public override string Name
        {
            // The monitor has no name of its own: it shows the linked keyword's name, and
            // assignments while unlinked are silently dropped.
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).Name : null; }
            set
            {
                if (MonitorObject != null) { ((PhoenixOrderItem)MonitorObject).Name = value; }
            }
        }

        public string FolderName
        {
            get
            {
                // Empty string rather than null when there is no parent folder, so callers can
                // display it directly.
                return ParentFolder != null ? ParentFolder.Name : string.Empty;
            }
        }

        public override string DuplicateKey
        {
            // Duplicate detection keys on the effective ID, meaning the native monitorId when
            // positive, otherwise the local id.
            get { return this.ID.ToString(); }
        }

        public override SearchEngineType SearchEngineID
        {
            get { return SearchEngineType.Phoenix; }
        }

        [XmlIgnore]
        public override int? MonitorsCount
        {
            // Null when unlinked, otherwise the count reported by the linked order item.
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).MonitorsCount : null; }
        }

        #endregion       

        #region keyword properties

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public PhoenixAdGroup ParentAdGroup
        {
            // Navigation to the keyword's ad group. Null both when unlinked and when the item has
            // no ad group.
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).ParentAdGroup : null; }
        }

        [XmlIgnore]
        public string LinkUrl
        {
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).LinkUrl : null; }
            set
            {
                if (MonitorObject != null) { ((PhoenixOrderItem)MonitorObject).LinkUrl = value; }
            }
        }

        [XmlIgnore]
        public string PCLinkUrl
        {
            // Unlike LinkUrl, which returns null when unlinked, the PC and mobile URL getters
            // return an empty string.
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).PCLinkUrl : string.Empty; }
            set
            {
                if (MonitorObject != null) { ((PhoenixOrderItem)MonitorObject).PCLinkUrl = value; }
            }
        }

        [XmlIgnore]
        public string MobileLinkUrl
        {
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).MobileLinkUrl : string.Empty; }
            set
            {
                if (MonitorObject != null) { ((PhoenixOrderItem)MonitorObject).MobileLinkUrl = value; }
            }
        }

        [XmlIgnore]
        public DeviceStatus CampaignDevice
        {
            get
            {
                // Both the ad group and its campaign must be present. Otherwise the monitor
                // reports DeviceStatus.All instead of a specific device.
                if (ParentAdGroup != null && ParentAdGroup.ParentCampaign != null)
                {
                    return ParentAdGroup.ParentCampaign.Device;
                }
                return DeviceStatus.All;
            }
        }

        [XmlIgnore]
        public string Text
        {
            // Alias of Keyword. It reads and writes the same order item value.
            get { return Keyword; }
            set { Keyword = value; }
        }

        [XmlIgnore]
        public string Keyword
        {
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).Keyword : null; }
            set
            {
                if (MonitorObject != null) { ((PhoenixOrderItem)MonitorObject).Keyword = value; }
            }
        }

        [XmlIgnore]
        public long OrderItemId
        {
            // Returns MaterialId, which is the linked item's ID when an item is linked.
            get { return MaterialId; }
            set
            {
                // Sets MaterialId first, then the item's OrderItemId. When unlinked, only
                // MaterialId and, if positive, the native id change.
                MaterialId = value;
                if (MonitorObject != null) { ((PhoenixOrderItem)MonitorObject).OrderItemId = value; }
            }
        }

        [XmlIgnore]
        public com.phoenix.v2.KeywordTypeMatchType? MatchType
        {
            // Nullable so that an unlinked monitor can report "no match type" instead of a default
            // enum value.
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).MatchType : null; }
            set
            {
                if (MonitorObject != null) { ((PhoenixOrderItem)MonitorObject).MatchType = value; }
            }
        }

        [XmlIgnore]
        public bool? Pause
        {
            // Tri-state: null when unlinked, otherwise the item's pause flag.
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).Pause : null; }
            set
            {
                if (MonitorObject != null) { ((PhoenixOrderItem)MonitorObject).Pause = value; }
            }
        }

        [XmlIgnore]
        public double? Price
        {
            // The bid price of the linked keyword. Null when unlinked.
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).Price : null; }
            set
            {
                if (MonitorObject != null) { ((PhoenixOrderItem)MonitorObject).Price = value; }
            }
        }

        [XmlIgnore]
        public string Status
        {
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).Status : null; }
            set
            {
                if (MonitorObject != null) { ((PhoenixOrderItem)MonitorObject).Status = value; }
            }
        }

        [XmlIgnore]
        public string AdGroupStatus
        {
            // The ad group name and status and the campaign name read through the item's
            // ParentAdGroup chain. Only the null check on MonitorObject is performed before
            // walking it.
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).ParentAdGroup.Status : null; }
        }

        [XmlIgnore]
        public string AdGroupName
        {
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).ParentAdGroup.Name : null; }
        }

        [XmlIgnore]
        public string CampaignName
        {
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).ParentAdGroup.ParentCampaign.Name : null; }
        }

        [XmlIgnore]
        public string KeywordStatus
        {
            // Alias of Status.
            get { return Status; }
            set { Status = value; }
        }

        [XmlIgnore]
        public bool IsActive
        {
            // Locks the shared status engine instance while looking up the API value for a fixed
            // status key. The monitor counts as active whenever its Status differs from that
            // value, including when Status is null because nothing is linked.
            get { lock (MaterialStatus.MaterialStatusEngine.Instance) return Status != MaterialStatus.MaterialStatusEngine.Instance.DicKeywordStatusApiVaule2Code["待激活"]; }
        }

        [XmlIgnore]
        public int? Quality
        {
            // The PC and mobile quality scores of the linked keyword. Both are null when unlinked,
            // and their setters do nothing in that case.
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).Quality : null; }
            set
            {
                if (MonitorObject != null) { ((PhoenixOrderItem)MonitorObject).Quality = value; }
            }
        }

        [XmlIgnore]
        public int? MobileQuality
        {
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).MobileQuality : null; }
            set
            {
                if (MonitorObject != null) { ((PhoenixOrderItem)MonitorObject).MobileQuality = value; }
            }
        }

        [XmlIgnore]
        public string Blob
        {
            // Opaque string kept on the order item. OldLinkUrl exposes the same value read-only.
            get { return MonitorObject != null ? ((PhoenixOrderItem)MonitorObject).Blob : null; }
            set
            {
                if (MonitorObject != null) { ((PhoenixOrderItem)MonitorObject).Blob = value; }
            }
        }

        [XmlIgnore]
        public string OldLinkUrl
        {
            get { return Blob; }
        }

        #endregion

        #region convert to monitor

        /// <summary>
        /// Reads the current row of a reader the caller has already advanced. Column names must
        /// match exactly, and casts such as LocalStatus or HasChangedChild throw when a column is
        /// DBNull or of another type.
        /// </summary>
        public static PhoenixMonitor ConvertReaderToPhoenixMonitor(IDataReader reader)
        {
            PhoenixMonitor monitor = new PhoenixMonitor();
            monitor.LocalStatus = (SEMObjectStatus)reader["LocalStatus"];
            monitor.LocalState = (SEMObjectStates)reader["LocalState"];
            monitor.LastUpdateTime = (DateTime)reader["LastUpdateTime"];

            // Id and MaterialId are parsed from their string form, so any numeric column type is
            // accepted. A DBNull there yields an empty string and Int64.Parse throws.
            monitor.ID = Int64.Parse(reader["Id"].ToString());
            monitor.MaterialId = Int64.Parse(reader["MaterialId"].ToString());
            monitor.ParentID = (Int64)reader["parentId"];
            monitor.ServerStatus = (SEMObjectServerStatus)reader["ServerStatus"];
            monitor.HasChangedChild = (bool)reader["HasChangedChild"];
            // The account comes from shared static state, not from the row. A zero account id
            // leaves the monitor's AccountId untouched.
            if (0 != PhoenixUtility.accountID)
            {
                monitor.AccountId = PhoenixUtility.accountID;
            }

            // DBNull.ToString() returns an empty string, so this check is how NULL optional
            // columns are skipped. For example, a NULL TrackingId leaves TrackingId unset, while
            // "123" parses to 123.
            if (!string.IsNullOrEmpty(reader["TrackingId"].ToString()))
            {
                monitor.TrackingId = Int64.Parse(reader["TrackingId"].ToString());
            }
            if (!string.IsNullOrEmpty(reader["AdGroupId"].ToString()))
            {
                monitor.AdGroupId = long.Parse(reader["AdGroupId"].ToString());
            }
            if (!string.IsNullOrEmpty(reader["CampaignId"].ToString()))
            {
                monitor.CampaignId = long.Parse(reader["CampaignId"].ToString());
            }

            if (!string.IsNullOrEmpty(reader["MaterialType"].ToString()))
            {
                monitor.MaterialType = Int32.Parse(reader["MaterialType"].ToString());
            }

            return monitor;
        }

        /// <summary>
        /// Builds one monitor per remaining row and consumes the reader to its end. Column ordinals
        /// are looked up once before the loop, so every listed column must exist in the result set
        /// or GetOrdinal throws before any row is read.
        /// </summary>
        public static List<SEMObjectBase> ConvertReaderToPhoenixMonitors(IDataReader reader, bool hasPerformanceData)
        {
            #region orginal
            int localstatusOrdinal = reader.GetOrdinal("LocalStatus");
            int localstateOrdinal = reader.GetOrdinal("LocalState");
            int lastupdatetimeOrdinal = reader.GetOrdinal("LastUpdateTime");

            int idOrdinal = reader.GetOrdinal("Id");
            int materialIdOrdinal = reader.GetOrdinal("MaterialId");

            int parentIdOrdinal = reader.GetOrdinal("parentId");

            int trackingidOridial = reader.GetOrdinal("TrackingId");

            int serverstatusOrdinal = reader.GetOrdinal("ServerStatus");
            int haschangedchildOrdinal = reader.GetOrdinal("HasChangedChild");

            int adgroupidOridial = reader.GetOrdinal("AdGroupId");
            int campaignidOridial = reader.GetOrdinal("CampaignId");
            int typeOridial = reader.GetOrdinal("MaterialType");

            List<SEMObjectBase> monitors = new List<SEMObjectBase>();
            

            while (reader.Read())
            {
                PhoenixMonitor monitor = new PhoenixMonitor();
                monitor.LocalStatus = (SEMObjectStatus)reader.GetValue(localstatusOrdinal);
                monitor.LocalState = (SEMObjectStates)reader.GetValue(localstateOrdinal);
                // A NULL LastUpdateTime is replaced with the current local time instead of failing
                // the cast.
                if (reader.GetValue(lastupdatetimeOrdinal) == System.DBNull.Value)
                    monitor.LastUpdateTime = DateTime.Now;
                else
                    monitor.LastUpdateTime = (DateTime)reader.GetValue(lastupdatetimeOrdinal);

                monitor.ID = long.Parse(reader.GetValue(idOrdinal).ToString());
                // Here parentId and, below, MaterialId are cast directly to long. The column must
                // therefore hold a 64-bit integer, not another numeric type.
                monitor.ParentID = (long)reader.GetValue(parentIdOrdinal);
                if (0 != PhoenixUtility.accountID)
                {
                    monitor.AccountId = PhoenixUtility.accountID;
                }

                // Optional columns are assigned only when non-empty, as in the single-row
                // converter.
                if (!string.IsNullOrEmpty(reader.GetValue(trackingidOridial).ToString()))
                {
                    monitor.TrackingId = Int64.Parse(reader.GetValue(trackingidOridial).ToString());
                }
                if (!string.IsNullOrEmpty(reader.GetValue(adgroupidOridial).ToString()))
                {
                    monitor.AdGroupId = long.Parse(reader.GetValue(adgroupidOridial).ToString());
                }
                if (!string.IsNullOrEmpty(reader.GetValue(campaignidOridial).ToString()))
                {
                    monitor.CampaignId = long.Parse(reader.GetValue(campaignidOridial).ToString());
                }

                if (!string.IsNullOrEmpty(reader.GetValue(typeOridial).ToString()))
                {
                    monitor.MaterialType = Int32.Parse(reader.GetValue(typeOridial).ToString());
                }

                monitor.MaterialId = (long)reader.GetValue(materialIdOrdinal);
                monitor.ServerStatus = (SEMObjectServerStatus)reader.GetValue(serverstatusOrdinal);
                monitor.HasChangedChild = (bool)reader.GetValue(haschangedchildOrdinal);

                // Performance figures are read from the same row, so when hasPerformanceData is
                // true the result set must also carry the columns that
                // SEMObjectSimplePerfBase.ConvertFromReader expects.
                if (hasPerformanceData) { monitor.Performance = SEMObjectSimplePerfBase.ConvertFromReader(reader); }
                monitors.Add(monitor);
            }
            return monitors;
            #endregion
        }

        #endregion

        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            // Only a PhoenixMonitor target receives the monitor-specific values. Any other target
            // gets just the base copy.
            PhoenixMonitor monitor = toObject as PhoenixMonitor;
            if (monitor != null)
            {
                monitor.MaterialId = this.MaterialId;
                // Assigned after MaterialId, so a non-null MonitorObject replaces MaterialId,
                // AdGroupId and CampaignId with values derived from the item. AdGroupId is then
                // assigned explicitly afterwards. Both objects share the same linked item rather
                // than a copy of it.
                monitor.MonitorObject = this.MonitorObject;
                monitor.AdGroupId = this.AdGroupId;
                // This line writes the campaignId field directly rather than going through the
                // CampaignId setter.
                monitor.campaignId = this.CampaignId;
                monitor.MaterialType = this.MaterialType;
            }

            return base.CopyTo(toObject, deepCopy);
        }

        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            PhoenixMonitor monitor = toObject as PhoenixMonitor;
            if (monitor != null)
            {
                // Same ordering as CopyTo: MonitorObject is set after MaterialId and overrides it
                // whenever an item is linked.
                monitor.MaterialId = this.MaterialId;
                monitor.MonitorObject = this.MonitorObject;
                monitor.AdGroupId = this.AdGroupId;
                monitor.campaignId = this.CampaignId;
                monitor.MaterialType = this.MaterialType;
            }

            return base.CopyValue(toObject);
        }

        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            PhoenixMonitor monitor = semObject as PhoenixMonitor;
            // Two monitors clash only when their effective IDs are equal and the other one is not
            // locally deleted. A non-monitor object never matches.
            if (monitor != null && monitor.ID == this.ID && monitor.LocalStatus != SEMObjectStatus.Deleted)
            {
                return true;
            }
            return false;
        }

        public override string GetPropertyName(string property)
        {
            return base.GetPropertyName(property);
        }

        /// <summary>
        /// Derived purely from ServerStatus, with no separate flag stored.
        /// </summary>
        public override bool IsServerDeleted { get { return SEMObjectServerStatus.Deleted == this.ServerStatus; } }

        public override SEMObjectStatus LocalStatus
        {
            get { return status; }
            set
            {
                // Assigning Submitted, or the value already held, is ignored without raising a
                // change notification. In those cases the status keeps its previous value.
                if (this.status != value && value != SEMObjectStatus.Submitted)
                {
                    using (this.GetPropertyChanger("LocalStatus", status, value))
                    {
                        this.status = value;
                    }
                }
            }
        }
    }

    public class PhoenixMonitorSemanticValidator : SEMObjectBaseValidator
    {
        #region constructor
        public PhoenixMonitorSemanticValidator() { }

        #endregion

        /// <summary>
        /// Every overload reports success and leaves result null, so callers reading result must
        /// handle null.
        /// </summary>
        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            return true;
        }

        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            return true;
        }
    }

    public class PhoenixMonitorSyntaxValidator : SEMObjectBaseValidator
    {
        #region constructor
        public PhoenixMonitorSyntaxValidator() { }

        #endregion

        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            return true;
        }

        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            PhoenixMonitor monitor = semComponent as PhoenixMonitor;
            // Passes the monitor's Parent only when it is a PhoenixFolder. Otherwise folder is
            // null, as is the monitor itself when the component is of another type.
            return TryValidate(monitor, propertyName, propertyValue, monitor == null ? null : monitor.Parent as PhoenixFolder, out result);
        }

        public static bool TryValidate(PhoenixMonitor monitor, string propertyName, object propertyValue, PhoenixFolder folder, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            return true;
        }
    }
    /// <summary>
    /// 为枚举类型提供属性帮助类，使枚举类型能通过扩展方法提供与自身相关的属性，而不必使用转换器
    /// </summary>
    public static class PhoenixObjectPropertyExtension
    {
        #region PhoenixAccount

        /// <summary>
        /// 帐户相关属性扩展，使用枚举属性的GetText()方法时提供
        /// </summary>
        /// <remarks>使用示例 prop.GetText()</remarks>
        /// <param name="value">操作"this"的枚举类型</param>
        /// <returns>返回改枚举类型启用扩展后的文本内容</returns>
        public static string GetText(this PhoenixAccountProperty value)
        {
            // Unmapped enum values, including ones added later, fall to the default case and yield
            // an empty string rather than throwing.
            switch ((PhoenixAccountProperty)value)
            {
                case PhoenixAccountProperty.Budget: return SR.Property_Common_Budget;
                case PhoenixAccountProperty.ExcludeIp: return SR.Property_Common_ExcludeIP;
                case PhoenixAccountProperty.RegionTarget: return SR.Property_Common_RegionTarget;
                default: return String.Empty;
            }
        }

        #endregion

        #region PhoenixCampaign

        /// <summary>
        /// PhoenixCampaign类相关属性扩展，使用枚举属性的GetText()方法时提供
        /// </summary>
        /// <remarks>使用示例 prop.GetText()</remarks>
        /// <param name="value">操作"this"的枚举类型</param>
        /// <returns>返回改枚举类型启用扩展后的文本内容</returns>
        public static string GetText(this PhoenixCampaignProperty value)
        {
            // Several campaign properties share the common labels (budget, status, pause, region,
            // IP and word exclusions), so those texts match across entity types.
            switch ((PhoenixCampaignProperty)value)
            {
                case PhoenixCampaignProperty.Name: return SR.Property_Campaign_Name;
                case PhoenixCampaignProperty.Budget: return SR.Property_Common_Budget;
                case PhoenixCampaignProperty.Status: return SR.Property_Common_Status;
                case PhoenixCampaignProperty.Pause: return SR.Property_Common_Pause;
                case PhoenixCampaignProperty.RegionTarget: return SR.Property_Common_RegionTarget;
                case PhoenixCampaignProperty.Schedule: return SR.Property_Campaign_Schedule;
                case PhoenixCampaignProperty.ExcludeIp: return SR.Property_Common_ExcludeIP;
                case PhoenixCampaignProperty.ExcludeWord: return SR.Property_Common_ExcludeWord;
                case PhoenixCampaignProperty.ShowProb: return SR.Property_Campaign_ShowProb;
                case PhoenixCampaignProperty.BudgetOfflineTime: return SR.Property_Campaign_BugetOfflineTime;
                case PhoenixCampaignProperty.Device: return SR.Property_Campaign_Device;
                case PhoenixCampaignProperty.MobilePriceRatio: return SR.Property_Campaign_MobilePriceRatio;
                default: return String.Empty;
            }
        }

        #endregion

        #region PhoenixAdGroup

        /// <summary>
        /// PhoenixAdGroup类相关属性扩展，使用枚举属性的GetText()方法时提供
        /// </summary>
        /// <remarks>使用示例 prop.GetText()</remarks>
        /// <param name="value">操作"this"的枚举类型</param>
        /// <returns>返回改枚举类型启用扩展后的文本内容</returns>
        public static string GetText(this PhoenixAdGroupProperty value)
        {
            // Only the five listed ad group properties have labels. Every other value maps to an
            // empty string.
            switch ((PhoenixAdGroupProperty)value)
            {
                case PhoenixAdGroupProperty.Name: return SR.Property_AdGroup_Name;
                case PhoenixAdGroupProperty.MaxPrice: return SR.Property_AdGroup_MaxPrice;
                case PhoenixAdGroupProperty.Pause: return SR.Property_Common_Pause;
                case PhoenixAdGroupProperty.Status: return SR.Property_Common_Status;
                case PhoenixAdGroupProperty.ExcludeWord: return SR.Property_Common_ExcludeWord;
                default: return String.Empty;
            }
        }

        #endregion

        #region PhoenixAd

        /// <summary>
        /// PhoenixAd类相关属性扩展，使用枚举属性的GetText()方法时提供
        /// </summary>
        /// <remarks>使用示例 prop.GetText()</remarks>
        /// <param name="value">操作"this"的枚举类型</param>
        /// <returns>返回改枚举类型启用扩展后的文本内容</returns>
        public static string GetText(this PhoenixAdProperty value)
        {
            // AdStatus shares the common status label used by the other entity types.
            switch ((PhoenixAdProperty)value)
            {
                case PhoenixAdProperty.Title: return SR.Property_Ad_Title;
                case PhoenixAdProperty.Description1: return SR.Property_Ad_Description1;
                case PhoenixAdProperty.Description2: return SR.Property_Ad_Description2;
                case PhoenixAdProperty.ShowUrl: return SR.Property_Ad_ShowUrl;
                case PhoenixAdProperty.LinkUrl: return SR.Property_Ad_LinkUrl;
                case PhoenixAdProperty.Pause: return SR.Property_Common_Pause;
                case PhoenixAdProperty.AdStatus: return SR.Property_Common_Status;
                default: return String.Empty;
            }
        }

        #endregion

        #region PhoenixKeyword

        /// <summary>
        /// PhoenixKeyword类相关属性扩展，使用枚举属性的GetText()方法时提供
        /// </summary>
        /// <remarks>使用示例 prop.GetText()</remarks>
        /// <param name="value">操作"this"的枚举类型</param>
        /// <returns>返回改枚举类型启用扩展后的文本内容</returns>
        public static string GetText(this PhoenixKeywordProperty value)
        {
            // The keyword text is labelled with the order item name resource, and MatchType uses
            // the order item type label.
            switch ((PhoenixKeywordProperty)value)
            {
                case PhoenixKeywordProperty.Keyword: return SR.Property_OrderItem_Name;
                case PhoenixKeywordProperty.LinkUrl: return SR.Property_OrderItem_LinkURL;
                case PhoenixKeywordProperty.Quality: return SR.Property_OrderItem_Quality;
                case PhoenixKeywordProperty.MatchType: return SR.Property_OrderItem_Type;
                case PhoenixKeywordProperty.Pause: return SR.Property_Common_Pause;
                case PhoenixKeywordProperty.KeywordStatus: return SR.Property_Common_Status;
                case PhoenixKeywordProperty.Price: return SR.Property_OrderItem_Price;
                default: return String.Empty;
            }
        }

        #endregion

    }
}
