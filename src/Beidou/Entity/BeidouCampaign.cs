/*
 * Models a Beidou campaign as an SEM object whose parent is a Beidou account and whose children
 * are Beidou ad groups. Each editable property keeps its value in a private field. Each write goes
 * through GetPropertyChanger with the property name and the old and new value. Some getters derive
 * what they return. Status folds in Pause and LocalStatus. MobileOS reads null when it covers a
 * whole known OS table. MobilePriceRatio reads -1 for OnlyM. CopyTo and CopyValue copy fields onto
 * another campaign, taking the raw status and ratio, then hand off to the base class.
 */
namespace GarveRel.Beidou.Entity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;
    using GarveRel.Beidou.Manager;
    using GarveRel.Beidou.OnlineService.Proxy;
    using GarveRel.SEMObjects;
    using SR = GarveRel.Beidou.SR;
    using GarveRel.Shared;
    using GarveRel.LocationManagement;

    public class BeidouCampaign : SEMCampaignBase
    {
        /// <summary>
        /// Starts as an empty string, not null, so Name, CampaignName and the case-insensitive
        /// duplicate check all see text on a new campaign.
        /// </summary>
        private string name = "";
        private double? budget = null;
        /// <summary>
        /// Defaults to false, so a new campaign is unpaused; Status treats null and false alike.
        /// </summary>
        private bool? pause = false;
        /// <summary>
        /// Raw stored status, default Valid; the Status getter can report something else, and both
        /// copy methods take this raw value instead of the derived one.
        /// </summary>
        private BeidouCampaignStatus bstatus = BeidouCampaignStatus.Valid;
        private DateTime? startTime = null;
        private DateTime? endTime = null;
        private ScheduleType[] schedule;
        /// <summary>
        /// Kept as an int and exposed as DeviceType through Device, which casts in both directions.
        /// </summary>
        private int device;
        private MobileDevices mobileDevice;
        private long[] mobileOS;
        /// <summary>
        /// Raw mobile price ratio, default 1; MobilePriceRatio can hide it behind -1, while
        /// RealMobilePriceRatio always returns it.
        /// </summary>
        private double priceRatio = 1;

        public BeidouCampaign()
        {
            this.Initialize();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, then attaches the owning account.
        /// </summary>
        public BeidouCampaign(BeidouAccount account)
            : this()
        {
            this.ParentAccount = account;
        }

        private void Initialize()
        {
        }

        /// <summary>
        /// Returns the base Children collection as it is, with no filtering of locally deleted ad
        /// groups.
        /// </summary>
        public IEnumerable<SEMObjectBase> RealAllChildren
        {
            get
            {
                return this.Children;
            }
        }

        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouCampaign; }
        }

        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouAdGroup; }
        }

        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouAccount; }
        }

        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.Campaign; }
        }

        public override SearchEngineType SearchEngineID
        {
            get { return SearchEngineType.Beidou; }
        }

        /// <summary>
        /// Depends only on ServerStatus; a LocalStatus of Deleted does not make this true.
        /// </summary>
        public override bool IsServerDeleted
        {
            get { return SEMObjectServerStatus.Deleted == this.ServerStatus; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public override long ID
        {
            get
            {
                return this.id;
            }
            set
            {
                // Like every settable property here, the assignment happens inside the
                // GetPropertyChanger scope, which is created with the property name and the old
                // and new value before the field changes.
                using (this.GetPropertyChanger("ID", this.id, value))
                {
                    this.id = value;
                }
            }
        }

        public override string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                using (this.GetPropertyChanger("Name", this.name, value))
                {
                    this.name = value;
                }
            }
        }
        /// <summary>
        /// Read-only alias of Name, with no setter.
        /// </summary>
        public string CampaignName
        {
            get
            {
                return this.name;
            }
        }

        [XmlIgnore]
        public double? Budget
        {
            get
            {
                return this.budget;
            }
            set
            {
                using (this.GetPropertyChanger("Budget", this.budget, value))
                {
                    this.budget = value;
                }
            }
        }
        [XmlIgnore]
        public bool? Pause
        {
            get
            {
                return this.pause;
            }
            set
            {
                using (this.GetPropertyChanger("Pause", this.pause, value))
                {
                    this.pause = value;
                }
            }
        }
        [XmlIgnore]
        public ScheduleType[] Schedule
        {
            get
            {
                return this.schedule;
            }
            set
            {
                using (this.GetPropertyChanger("Schedule", this.schedule, value))
                {
                    this.schedule = value;
                }
            }
        }

        /// <summary>
        /// 状态
        /// </summary>
        [XmlIgnore]
        public int Status
        {
            get
            {
                // Step 1: an explicit Pause of true wins unless the campaign is locally deleted; a
                // paused and deleted campaign falls through and reads Delete.
                if (this.Pause != null && this.Pause.Value == true)
                {
                    //状态为暂停 
                    if (this.LocalStatus != SEMObjectStatus.Deleted)
                    {
                        return (int)BeidouCampaignStatus.Pause;
                    }
                }

                // Step 2: local deletion outranks every stored status and the Pause flag.
                if (this.LocalStatus == SEMObjectStatus.Deleted)
                {
                    return (int)BeidouCampaignStatus.Delete;
                }

                // Step 3: by here Pause is null or false, because a true value has already
                // returned, so a stored Pause status is reported as Valid. Example: bstatus Pause,
                // Pause null, not deleted reads Valid.
                if (this.bstatus == BeidouCampaignStatus.Pause && (!Pause.GetValueOrDefault()))
                {
                    return (int)BeidouCampaignStatus.Valid;
                }

                // The setter stores the raw value, so reading it back may differ: setting Valid
                // while Pause is true still reads Pause.
                return (int)this.bstatus;
            }
            set
            {
                using (this.GetPropertyChanger("Status", (int)this.bstatus, value))
                {
                    this.bstatus = (BeidouCampaignStatus)value;
                }
            }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? StartTime
        {
            get
            {
                return this.startTime;
            }
            set
            {
                using (this.GetPropertyChanger("StartTime", this.startTime, value))
                {
                    this.startTime = value;
                }
            }
        }
        /// <summary>
        /// Alias of Status in both directions, so it shares the derived read and the raw write.
        /// </summary>
        [XmlIgnore]
        public int CampaignStatus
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

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndTime
        {
            get
            {
                return this.endTime;
            }
            set
            {
                using (this.GetPropertyChanger("EndTime", this.endTime, value))
                {
                    this.endTime = value;
                }
            }
        }

        /// <summary>
        /// 最大关键字出价
        /// </summary>
        public double MaxChildPrice { get; set; }

        /// <summary>
        /// The setter hands the enum to GetPropertyChanger but stores its int value.
        /// </summary>
        [XmlIgnore]
        public DeviceType Device
        {
            get
            {
                return (DeviceType)this.device;
            }
            set
            {
                using (this.GetPropertyChanger("Device", this.device, value))
                {
                    this.device = (int)value;
                }
            }
        }

        /// <summary>
        /// Read-only alias of Device.
        /// </summary>
        public DeviceType CampDevice
        {
            get
            {
                return Device;
            }
        }
        [XmlIgnore]
        public MobileDevices MobileDevice
        {
            get
            {
                return this.mobileDevice;
            }
            set
            {
                using (this.GetPropertyChanger("MobileDevice", this.mobileDevice, value))
                {
                    this.mobileDevice = value;
                }
            }
        }
        [XmlIgnore]
        public long[] MobileOS
        {
            get
            {
                // Null or empty lists are returned unchanged without consulting any OS table.
                if (mobileOS == null || mobileOS.Count() == 0)
                {
                    return mobileOS;
                }

                // Exactly iPad, exactly iPhone, or both together use the iOS table; exactly
                // Android uses the Android table; any other value, including a mix with Android,
                // uses the general table.
                if (MobileDevice == MobileDevices.iPad || MobileDevice == MobileDevices.iPhone || MobileDevice == (MobileDevices.iPhone | MobileDevices.iPad))
                {
                    // Counts stored entries that are keys of the iOS table; when that count equals
                    // the table size the getter reads null. Example: with 4 iOS entries in the
                    // table, a stored list of those 4 reads null, while 3 of them returns the
                    // list.
                    var knownIOSCount = mobileOS.Where(x => BeidouMobileOSEngine.Instance.StaticiOSDict.ContainsKey(x)).Count();

                    if (knownIOSCount == BeidouMobileOSEngine.Instance.StaticiOSDict.Count)
                    {
                        return null;
                    }
                }
                else if (MobileDevice == MobileDevices.Android)
                {
                    // Same rule, checked against the Android table.
                    var knownAndroidCount = this.mobileOS.Where(x => BeidouMobileOSEngine.Instance.StaticAndroidDict.ContainsKey(x)).Count();
                    if (knownAndroidCount == BeidouMobileOSEngine.Instance.StaticAndroidDict.Count)
                    {
                        return null;
                    }
                }
                else
                {
                    // Same rule, checked against the general mobile OS table.
                    var knownOSCount = mobileOS.Where(x => BeidouMobileOSEngine.Instance.StaticMobileOSDict.ContainsKey(x)).Count();
                    if (knownOSCount == BeidouMobileOSEngine.Instance.StaticMobileOSDict.Count)
                    {
                        return null;
                    }
                }
                // A list that doesn't reach its table's size comes back as the stored array
                // itself, not a copy.
                return this.mobileOS;
            }
            set
            {
                using (this.GetPropertyChanger("MobileOS", this.mobileOS, value))
                {
                    this.mobileOS = value;
                }
            }
        }

        [XmlIgnore]
        public double MobilePriceRatio
        {
            get
            {
                // With DeviceType.OnlyM the ratio reads -1 whatever is stored; the syntax
                // validator reports an out-of-range ratio only when Device is All, so this -1
                // passes.
                if (this.Device == DeviceType.OnlyM)
                {
                    return -1;
                }
                else
                {
                    return priceRatio;
                }
            }
            set
            {
                using (GetPropertyChanger("MobilePriceRatio", priceRatio, value))
                {
                    priceRatio = value;
                }
            }
        }
        /// <summary>
        /// Stored ratio regardless of Device; the copy methods read it so a source's -1 reading is
        /// never written into another campaign.
        /// </summary>
        public double RealMobilePriceRatio
        {
            get
            {
                return priceRatio;
            }
        }
        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            // Copying onto itself returns at once and skips the base copy as well.
            if (ReferenceEquals(this, toObject))
            {
                return this;
            }

            BeidouCampaign campaign = toObject as BeidouCampaign;
            if (campaign != null)
            {
                campaign.CreateNewCampaignTypeInstance();
                campaign.Budget = this.Budget;
                campaign.Name = this.Name;
                campaign.Pause = this.Pause;
                campaign.StartTime = this.StartTime;
                campaign.EndTime = this.EndTime;
                // Non-empty schedules are rebuilt entry by entry so the target gets its own
                // ScheduleType objects; null entries are dropped, so three entries with one null
                // copy as two.
                if (this.Schedule != null && this.Schedule.Length > 0)
                {
                    List<ScheduleType> ls = new List<ScheduleType>(this.Schedule.Length);
                    for (int i = 0; i < this.Schedule.Length; i++)
                    {
                        ScheduleType s = this.Schedule[i];
                        if (s != null)
                        {
                            var item = new ScheduleType();
                            item.endTime = s.endTime;
                            item.startTime = s.startTime;
                            item.weekDay = s.weekDay;
                            ls.Add(item);
                        }
                    }
                    campaign.Schedule = ls.ToArray();
                }
                else
                {
                    // A null or empty schedule is assigned as it is, so an empty array ends up
                    // shared with the source.
                    campaign.Schedule = this.Schedule;
                }
                // Status copies the stored server status, not the derived reading, so the copy
                // reads paused or deleted only by its own Pause and LocalStatus.
                campaign.Status = (int)this.bstatus;
                // The copy's own Device, set on the next line, then decides whether its
                // MobilePriceRatio reads this value or -1.
                campaign.MobilePriceRatio = this.RealMobilePriceRatio;
                campaign.Device = this.Device;
                campaign.MobileDevice = this.MobileDevice;
                // Copied through the getter, so a list covering a whole known OS table arrives as
                // null, and any other list is the same array object the source holds.
                campaign.MobileOS = this.MobileOS;

            }
            // The base copy runs for any target, after the campaign fields when the target is a
            // BeidouCampaign.
            return base.CopyTo(toObject, deepCopy);
        }

        /// <summary>
        /// Copies the same fields as CopyTo, except that a null or empty source Schedule leaves the
        /// target's existing schedule in place instead of overwriting it.
        /// </summary>
        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            if (ReferenceEquals(this, toObject))
            {
                return this;
            }
            BeidouCampaign campaign = toObject as BeidouCampaign;
            if (campaign != null)
            {
                campaign.CreateNewCampaignTypeInstance();
                campaign.Budget = this.Budget;
                campaign.Name = this.Name;
                campaign.Pause = this.Pause;
                campaign.StartTime = this.StartTime;
                campaign.EndTime = this.EndTime;
                if (this.Schedule != null && this.Schedule.Length > 0)
                {
                    List<ScheduleType> ls = new List<ScheduleType>(this.Schedule.Length);
                    for (int i = 0; i < this.Schedule.Length; i++)
                    {
                        ScheduleType s = this.Schedule[i];
                        if (s != null)
                        {
                            var item = new ScheduleType();
                            item.endTime = s.endTime;
                            item.startTime = s.startTime;
                            item.weekDay = s.weekDay;
                            ls.Add(item);
                        }
                    }
                    campaign.Schedule = ls.ToArray();
                }

                // Raw stored status again, as in CopyTo, not the derived Status reading.
                campaign.Status = (int)this.bstatus;
                campaign.MobilePriceRatio = this.RealMobilePriceRatio;
                campaign.Device = this.Device;
                campaign.MobileDevice = this.MobileDevice;
                campaign.MobileOS = this.MobileOS;
            }

            return base.CopyValue(toObject);
        }

        /// <summary>
        /// Two campaigns count as duplicates when their names match by ordinal comparison ignoring
        /// case; no other property is compared, and a non-campaign object never matches.
        /// </summary>
        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            BeidouCampaign campaign = semObject as BeidouCampaign;
            if (campaign != null
                && campaign.Name.Equals(this.Name, StringComparison.OrdinalIgnoreCase)
                )
            {
                return true;
            }
            return false;
        }

        public override string GetPropertyName(string property)
        {
            // Lowercases the key so Name, name and Text all map to the campaign-name label; keys
            // without a case here fall through to the base class.
            switch (property.ToLower())
            {
                case "text":
                case "name":
                    return SR.Property_Campaign_Name;
                case "budget":
                    return SR.Property_Common_Budget;
            }

            return base.GetPropertyName(property);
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

        /// <summary>
        /// Returns a campaign with default field values and no parent account.
        /// </summary>
        public override SEMObjectBase CreateNew()
        {
            return new BeidouCampaign();
        }

        /// <summary>
        /// Shows only the ID, for example Plan ID =42 for ID 42.
        /// </summary>
        public override string ToString()
        {
            return "Plan ID =" + this.ID.ToString();
        }

        private CampaignType CreateNewCampaignTypeInstance()
        {
            CampaignType campaign = new CampaignType();
            return campaign;
        }
    }
}
