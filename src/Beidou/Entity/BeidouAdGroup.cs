/*
 * Models one Beidou ad group as an SEM object. It stores the unit's own settings, such as name,
 * price, pause, status, display type and targeting modes, and reads device and status information
 * from its parent campaign. It also owns a set of child collections for targeting entries and
 * creatives, each created lazily. Every collection getter first asks ManagementService to load
 * data and only then creates an empty collection, whose change events are forwarded to the base
 * class. GetAPITargetInfoType and GetAPISiteConfigType turn the current settings into API request
 * objects, while AddChildren, HasChild and the collection listing methods route children to the
 * right collection by runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;
using System.Collections;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Beidou.OnlineService;
using GarveRel.Shared;
using GarveRel.Beidou.OnlineService.Proxy;
using System.Xml.Serialization;
using System.ComponentModel;
using GarveRel.LocationManagement;
using GarveRel.Beidou.Manager;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// Several getters return a derived value rather than the stored field. Status folds in the
    /// parent campaign's state. DisplayType and AdGroupTargetType change for campaigns whose
    /// CampDevice is OnlyM. The change flags are computed rather than stored while the object is
    /// New. Code that needs the raw stored value reads the field or uses TrueDisplayType.
    /// </summary>
    public class BeidouAdGroup : SEMAdGroupBase
    {
        #region BeidouChildrenCount
        /// <summary>
        /// Count() runs over the outer sequence returned by GetAllChildrenCollections. With the
        /// override in this class the result is the number of collections in that array, 13, not
        /// the number of objects inside them. Each read also runs every lazy collection getter,
        /// because the array is built eagerly.
        /// </summary>
        public int TotalChildrenCount
        {
            get
            {
                return GetAllChildrenCollections().Count();
            }
        }
        #endregion
        #region Define
        /// <summary>
        /// These are the defaults for a new group: an empty name, no price and not paused. Status
        /// reads pause.Value, so Pause is expected to hold a value whenever Status is read.
        /// </summary>
        private string name = "";
        private double? price = null;
        private bool? pause = false;

        /// <summary>
        /// This is the stored status. The Status getter may report a different, derived value built
        /// from it, while CopyTo and CopyValue copy this raw field.
        /// </summary>
        private BeidouAdGroupStatus bstatus = BeidouAdGroupStatus.Valid;
        /// <summary>
        /// The field initializer bypasses the DisplayType setter, so this default does not fill
        /// StandardFormat. The format list is built only when DisplayType is assigned, apart from
        /// the size that the StandardFormat getter may add.
        /// </summary>
        private AdgroupDisplayTypes displayType = AdgroupDisplayTypes.Fix | AdgroupDisplayTypes.Float;
        private AdgroupInterestInfoType adGroupInterestType = AdgroupInterestInfoType.All;

        /// <summary>
        /// Backing field for HasChangedChild.
        /// </summary>
        private bool test;
        /// <summary>
        /// These stored change flags are returned by their properties only when LocalStatus is not
        /// New. For New objects the properties compute the flag from the current settings instead.
        /// </summary>
        private bool changedTarget;
        private bool vtChanged;
        private bool rtChanged;
        private bool changedRange;
        private bool interestTypeChanged;
        /// <summary>
        /// The ExcludeIp setter raises excluedeIPChanged each time the array is assigned.
        /// </summary>
        private string[] excludeIp;
        private bool excluedeIPChanged;
        /// <summary>
        /// RegionTarget has its own flag, regionTargetChanged, which its setter does not touch.
        /// </summary>
        private int[] regionTarget;
        private bool regionTargetChanged;
        /// <summary>
        /// This is held apart from displayType, and nothing in this class derives one from the
        /// other.
        /// </summary>
        private AdgroupDisplayTypes serverDisplayType;
        private AdgroupExcludeGenderTypes excludeGenderType;
        private List<Format> _standardFormat;
        private AdgroupTargetRangeType targetRangeType;
        private AdgroupTargetInfoType adGroupTargetType;
        /// <summary>
        /// A value of 0 means unset. The AdGroupQueryType getter replaces it with 7 on the first
        /// read.
        /// </summary>
        private int adGroupQueryType;
        /// <summary>
        /// Null means unset. GetAPITargetInfoType then sends 30 for aliveDays and 7 for the query
        /// aliveDays.
        /// </summary>
        private int? aliveDays;
        private int? qtAliveDays;
        /// <summary>
        /// These child collections start null. Each is created on first access by its Ensure method
        /// or by its property getter.
        /// </summary>
        private SEMObjectCollection<BeidouGroupTargetBase> adGroupQTTarget;
        private SEMObjectCollection<BeidouGroupTargetBase> adGroupExcludeIp;
        private SEMObjectCollection<BeidouGroupTargetBase> adGroupExWordTarget;
        private SEMObjectCollection<BeidouTrade> adgroupTrade;
        private SEMObjectCollection<BeidouSite> adgroupSite;
        private SEMObjectCollection<BeidouExcludeSite> adgroupExcludeSite;
        private SEMObjectCollection<BeidouGroupTargetBase> adgroupPeople;
        private SEMObjectCollection<BeidouExcludePeople> adgroupExcludePeople;
        private SEMObjectCollection<BeidouGroupTargetBase> adgroupRT;
        private SEMObjectCollection<BeidouInterest> adgroupInterest;
        private SEMObjectCollection<BeidouExcludeInterest> adgroupExcludeInterest;
        #endregion
        #region Constructor
        public BeidouAdGroup()
        {
            Initialize();
        }

        /// <summary>
        /// The id is passed to the base constructor and then assigned again through the ID setter,
        /// this time inside a GetPropertyChanger scope.
        /// </summary>
        public BeidouAdGroup(long id)
            : base(id)
        {
            ID = id;
            Initialize();
        }

        /// <summary>
        /// ParentCampaign is set after Initialize, so Initialize runs before the group has a
        /// parent.
        /// </summary>
        public BeidouAdGroup(BeidouCampaign campaign)
        {
            Initialize();
            ParentCampaign = campaign;
        }

        /// <summary>
        /// Empty hook that each constructor calls.
        /// </summary>
        public void Initialize()
        {
        }
        #endregion

        #region API2.0

        /// <summary>
        /// Maps AdGroupTargetType to an API type code: None gives 3, Retargeting 1, Query 2 and
        /// Visiting 4. Each branch other than None also fills the matching rtItem, ktItem or
        /// vtItem. The type is read through the property, so on an OnlyM campaign a stored
        /// Retargeting or Visiting value arrives as None and yields code 3 with only groupId set. A
        /// type matching none of these branches returns the result with its default field values.
        /// </summary>
        public TargetInfoType GetAPITargetInfoType(IEnumerable<BeidouGroupTargetBase> objects)
        {
            TargetInfoType result = new TargetInfoType();
            if (this.AdGroupTargetType == AdgroupTargetInfoType.None)
            {
                result.groupId = ID;
                result.type = 3;
            }
            else
            {
                if (this.AdGroupTargetType == AdgroupTargetInfoType.Retargeting)
                {
                    result.type = 1;
                    result.groupId = ID;
                    // When no list is passed, the group's own AdGroupRT collection supplies the
                    // relations.
                    if (objects == null)
                    {
                        objects = this.AdGroupRT;
                    }
                    // aliveDays falls back to 30 when AliveDays is null; for example, AliveDays =
                    // 14 sends 14. Every element of objects is cast to BeidouRTRelation, and one
                    // RtRelationType is produced per element in the same order.
                    RtItemType apiRt = new RtItemType
                    {
                        aliveDays = AliveDays == null ? 30 : AliveDays.Value,
                        rtRelationList = Array.ConvertAll(
                        objects.ToArray<BeidouGroupTargetBase>(),
                        (r) =>
                        {
                            RtRelationType rRel = new RtRelationType();
                            BeidouRTRelation rtr = r as BeidouRTRelation;
                            rRel.relationType = rtr.RelationType;
                            rRel.fcPlanId = rtr.FcPlanID;
                            // Relation type 0 carries a unit id, so FcUnitID must hold a value in
                            // that case, and fcUnitIdSpecified marks the id as present. For any
                            // other relation type the flag stays false and no unit id is attached.
                            if (rtr.RelationType == 0)
                            {
                                rRel.fcUnitId = rtr.FcUnitID.Value;
                                rRel.fcUnitIdSpecified = true;
                            }
                            else
                            {
                                rRel.fcUnitIdSpecified = false;
                            }
                            return rRel;

                        })
                    };
                    result.rtItem = apiRt;

                }
                else if (this.AdGroupTargetType == AdgroupTargetInfoType.Query)
                {
                    result.type = 2;
                    result.groupId = ID;
                    // targetType comes from BeidouUtility.QueryInfoTypeConvert applied to
                    // AdGroupQueryType, which reads as 7 when the stored value is 0. aliveDays
                    // falls back to 7 when QTAliveDays is null; for example, QTAliveDays = 3 sends
                    // 3.
                    KtItemType apiKt = new KtItemType
                    {
                        targetType = BeidouUtility.QueryInfoTypeConvert(AdGroupQueryType),
                        aliveDays = QTAliveDays == null ? 7 : QTAliveDays.Value
                    };
                    if (objects == null)
                    {
                        objects = AdGroupQTTarget;
                    }
                    KeywordType ktWords = new KeywordType
                    {//for api2.0, keywords cannot be empty string, we use * as default keyword
                        keyword = "*"
                    };
                    // The word list sent is always this single entry.
                    apiKt.ktWordList = new KeywordType[] { ktWords };
                    result.ktItem = apiKt;
                }
                else if (this.AdGroupTargetType == AdgroupTargetInfoType.Visiting)
                {
                    // For Visiting, relatedPeopleIds are read from AdGroupPeople, with every
                    // element cast to BeidouPeople. unRelatePeopleIds take only those excluded
                    // people whose LocalStatus equals default(SEMObjectStatus), so excluded
                    // entries in any other local status are not sent.
                    result.type = 4;
                    result.groupId = ID;

                    if (objects == null)
                    {
                        objects = AdGroupPeople;
                    }
                    //the include people id
                    //the exclude people id
                    VtItemType apiVt = new VtItemType
                    {
                        relatedPeopleIds = AdGroupPeople.Select(x => (x as BeidouPeople).PeopleID).ToArray(),
                        unRelatePeopleIds = AdgroupExcludePeople.Where
                        (x => x.LocalStatus == default(SEMObjectStatus)).Select(x => x.PeopleID).ToArray()
                    };
                    result.vtItem = apiVt;
                }
            }

            return result;
        }

        /// <summary>
        /// This is a plain get and set over the test field. CopyTo carries the value over to the
        /// target group.
        /// </summary>
        public override bool HasChangedChild { get => test; set => test = value; }

        /// <summary>
        /// Builds the site configuration from ID and TargetRangeType. allSite is true only when the
        /// range is All. For any other range, siteList and categoryList are each sent with the
        /// single entry -1.
        /// </summary>
        public SiteConfigType GetAPISiteConfigType(IEnumerable<SEMObjectBase> sites, IEnumerable<SEMObjectBase> trades)
        {
            SiteConfigType sct = new SiteConfigType();

            sct.groupId = ID;

            sct.allSite = TargetRangeType == AdgroupTargetRangeType.All;

            if (sct.allSite == false)
            {
                sct.siteList = new string[] { "-1" };
                sct.categoryList = new int[] { -1 };
            }

            return sct;
        }

        #endregion
    
        #region SEMUnit members

        /// <summary>
        /// These type tags tell the framework that this object is an AdGroup, that its Children are
        /// Word objects and that its parent is a Campaign.
        /// </summary>
        public override SEMObjectDetailType ObjectDetailType
        {
            get { return BeidouObjectDetailType.AdGroup; }
        }

        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return BeidouObjectDetailType.Word; }
        }

        public override SEMObjectDetailType ParentObjectDetailType
        {
            get
            {
                return BeidouObjectDetailType.Campaign;
            }
        }

        #endregion

        #region ISEMObject Members

        /// <summary>
        /// Ties every ad group to the Beidou search engine type.
        /// </summary>
        public override SearchEngineType SearchEngineID
        {
            get
            {
                return SearchEngineType.Beidou;
            }
        }

        /// <summary>
        /// Looks only at ServerStatus. A group deleted locally but not yet on the server still
        /// reports false here.
        /// </summary>
        public override bool IsServerDeleted
        {
            get
            {
                return SEMObjectServerStatus.Deleted == ServerStatus;
            }
        }

        /// <summary>
        /// XmlIgnore keeps ID out of XML serialization, and Browsable(false) hides it from property
        /// grids. The setter assigns inside the GetPropertyChanger scope, which receives the
        /// property name together with the old and new values.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public override long ID
        {
            get
            {
                return id;
            }
            set
            {
                using (GetPropertyChanger("ID", id, value))
                {
                    id = value;
                }
            }
        }
        /// <summary>
        /// Name of AdGroup
        /// </summary>
        public override string Name
        {
            get
            {
                return name;
            }
            set
            {
                using (GetPropertyChanger("Name", name, value))
                {
                    name = value;
                }
            }
        }
        #endregion


        #region ISEMAdGroup members

        /// <summary>
        /// ReadOnly(true) only affects designers. The setter still writes through to ParentID and
        /// its owner check.
        /// </summary>
        [ReadOnly(true)]
        [XmlIgnore]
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
            get
            {
                return parentID;
            }
            // After the id changes, an existing Owner whose Parent.ID no longer matches is
            // cleared, so the group does not stay attached to a campaign with another id. For
            // example, with Parent.ID 5, setting ParentID to 7 sets Owner to null, while setting
            // it to 5 keeps Owner.
            set
            {
                using (GetPropertyChanger("ParentId", parentID, value))
                {
                    parentID = value;
                    if (Owner != null && Parent.ID != parentID)
                    {
                        Owner = null;
                    }
                }
            }
        }

        /// <summary>
        /// This is an alias of ID, and its setter goes through the ID setter's changer.
        /// </summary>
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

        /// <summary>
        /// This is an alias of Name, and its setter goes through the Name setter's changer.
        /// </summary>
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
        /// Null means that no price is set on the group.
        /// </summary>
        [XmlIgnore]
        public double? Price
        {
            get
            {
                return price;
            }
            set
            {
                using (GetPropertyChanger("Price", price, value))
                {
                    price = value;
                }
            }
        }

        /// <summary>
        /// The setter assigns directly, outside any GetPropertyChanger scope, unlike Price and most
        /// other setters here.
        /// </summary>
        [XmlIgnore]
        public bool? Pause
        {
            get
            {
                return pause;
            }
            set
            {
                pause = value;
            }
        }

        /// <summary>
        /// Returns a derived view of the status. While the group is not deleted, not paused and has
        /// a parent, the campaign's state is checked in this order: deleted, paused, Offline,
        /// NotInRange and InvalidAdPlace. A paused unit reports Pause even when its campaign is
        /// deleted, because the campaign checks need pause to be false. For example, pause false
        /// with a paused campaign gives CampaignPaused, and a LocalStatus of Deleted gives Deleted
        /// whatever pause holds.
        /// </summary>
        [XmlIgnore]
        public int Status
        {
            get
            {
                // Parent is cast to BeidouCampaign in every check below, so the parent is expected
                // to be of that type.
                if ((LocalStatus != SEMObjectStatus.Deleted) && (pause.Value == false) && Parent != null)
                {
                    if (((BeidouCampaign)Parent).LocalStatus == SEMObjectStatus.Deleted)
                    {
                        return (int)BeidouAdGroupStatus.CampaignDeleted;  //Parent 删除
                    }
                    if (((BeidouCampaign)Parent).Pause != null)
                    {
                        if (((BeidouCampaign)Parent).Pause.Value == true)
                            return (int)BeidouAdGroupStatus.CampaignPaused;   //Parent 暂停
                    }
                    if (((BeidouCampaign)Parent).Status == (int)BeidouCampaignStatus.Offline)
                    {
                        return (int)BeidouAdGroupStatus.CampaignOffline;  //parent 预算不足
                    }
                    if (((BeidouCampaign)Parent).Status == (int)BeidouCampaignStatus.NotInRange)
                    {
                        return (int)BeidouAdGroupStatus.ParentNoTimeRange;  //parent不在推广时间
                    }
                    if (((BeidouCampaign)Parent).Status == (int)BeidouCampaignStatus.InvalidAdPlace)
                    {
                        return (int)BeidouAdGroupStatus.ParentNoAdArea;     //parent 地域设置不当
                    }
                }
                if (pause.Value == true && LocalStatus != SEMObjectStatus.Deleted)
                {
                    return (int)BeidouAdGroupStatus.Pause;  //unit 暂停
                }
                if (LocalStatus == SEMObjectStatus.Deleted)
                {
                    return (int)BeidouAdGroupStatus.Deleted;    //已删除
                }
                // For example, a stored bstatus of Pause with pause false and no parent reads back
                // as Valid.
                if (bstatus == BeidouAdGroupStatus.Pause && pause.Value == false)
                {
                    return (int)BeidouAdGroupStatus.Valid;    //像API返回转换，要转回原来的状态
                }

                // Otherwise the stored status is returned as it is. The setter writes to bstatus
                // directly, so a derived status such as CampaignPaused set through it is kept as
                // the stored value.
                return (int)bstatus;
            }
            // The int is cast straight to BeidouAdGroupStatus and stored. The changer receives the
            // stored bstatus as the old value, not the derived getter value.
            set
            {
                using (GetPropertyChanger("Status", (int)bstatus, value))
                {
                    bstatus = (BeidouAdGroupStatus)value;
                }
            }
        }

        /// <summary>
        /// This read-only alias returns the derived Status, not the stored bstatus.
        /// </summary>
        [XmlIgnore]
        public int AdGroupStatus
        {
            get
            {
                return Status;
            }
        }

        /// <summary>
        /// Returns null when there is no parent; otherwise it returns the name of ParentCampaign.
        /// </summary>
        [XmlIgnore]
        public string CampaignName
        {
            get
            {
                if (Parent == null)
                    return null;
                return ParentCampaign.Name;
            }
        }

        /// <summary>
        /// Casts ParentCampaign to BeidouCampaign and returns that campaign's derived Status, so a
        /// parent campaign has to be set.
        /// </summary>
        [XmlIgnore]
        public int CampaignStatus
        {
            get
            {
                return ((BeidouCampaign)ParentCampaign).Status;
            }
        }

        /// <summary>
        /// Counts only Children. Image creatives and targeting entries are not included, and the
        /// result is 0 when Children is null.
        /// </summary>
        [XmlIgnore]
        public int AdCount
        {
            get
            {
                if (Children == null)
                    return 0;
                return Children.Count();
            }
        }

        #endregion
        /// <summary>
        /// For a New group the flag is computed from the raw field: any target type other than None
        /// counts as a change. For other groups the stored flag is returned. The setter always
        /// stores the value, but the stored value is only seen once the group is no longer New.
        /// </summary>
        public bool ChangedTarget
        {
            get { return LocalStatus == SEMObjectStatus.New ? adGroupTargetType != AdgroupTargetInfoType.None : changedTarget; }

            set { changedTarget = value; }
        }
        /// <summary>
        /// Unlike ChangedTarget, VTChanged and RTChanged read the AdGroupTargetType property, which
        /// turns Retargeting and Visiting into None on OnlyM campaigns. For example, a New group
        /// with a stored Retargeting type under an OnlyM campaign gives ChangedTarget true but
        /// RTChanged false.
        /// </summary>
        public bool VTChanged
        {
            get { return LocalStatus == SEMObjectStatus.New ? AdGroupTargetType == AdgroupTargetInfoType.Visiting : vtChanged; }

            set { vtChanged = value; }
        }

        public bool RTChanged
        {
            get { return LocalStatus == SEMObjectStatus.New ? AdGroupTargetType == AdgroupTargetInfoType.Retargeting : rtChanged; }

            set { rtChanged = value; }
        }

        /// <summary>
        /// For a New group this is true when the raw range field is anything other than All.
        /// </summary>
        public bool ChangedRange { get { return LocalStatus == SEMObjectStatus.New ? targetRangeType != AdgroupTargetRangeType.All : changedRange; } set { changedRange = value; } }
        /// <summary>
        /// For a New group this is true when the interest type is anything other than All.
        /// </summary>
        public bool InterestTypeChanged
        {
            get { return LocalStatus == SEMObjectStatus.New ? AdGroupInterestType != AdgroupInterestInfoType.All : interestTypeChanged; }

            set { interestTypeChanged = value; }
        }
        /// <summary>
        /// Always returns null, because the group exposes no keyword collection through this
        /// member.
        /// </summary>
        public override SEMObjectCollection<SEMOrderItemBase> Keywords
        {
            get
            {
                return null;
            }
        }

        #region BeidouAdGroup members

        /// <summary>
        /// Each assignment, even of an equal array, also sets ExcluedeIPChanged to true inside the
        /// same changer scope. The array is stored as given. CopyTo and CopyValue pass it through
        /// SEMObjectUtils.CloneStringArray before handing it to the target.
        /// </summary>
        [XmlIgnore]
        public string[] ExcludeIp
        {
            get
            {
                return this.excludeIp;
            }

            set
            {
                using (GetPropertyChanger("ExcludeIp", this.excludeIp, value))
                {
                    this.excludeIp = value;
                    this.ExcluedeIPChanged = true;
                }
            }
        }

        /// <summary>
        /// This flag is raised by the ExcludeIp setter. Resetting it to false is left to whoever
        /// processes the change.
        /// </summary>
        public bool ExcluedeIPChanged
        {
            get
            {
                return this.excluedeIPChanged;
            }
            set
            {
                using (GetPropertyChanger("ExcludeIpChanged", this.excluedeIPChanged, value))
                {
                    this.excluedeIPChanged = value;
                }
            }
        }

        /// <summary>
        /// Unlike ExcludeIp, this setter leaves RegionTargetChanged as it was, so that flag has to
        /// be set separately.
        /// </summary>
        [XmlIgnore]
        public int[] RegionTarget
        {
            get
            {
                return this.regionTarget;
            }
            set
            {
                using (GetPropertyChanger("RegionTarget", regionTarget, value))
                {
                    this.regionTarget = value;
                }
            }
        }

        public bool RegionTargetChanged
        {
            get
            {
                return this.regionTargetChanged;
            }
            set
            {
                using (GetPropertyChanger("RegionTargetChanged", regionTargetChanged, value))
                {
                    this.regionTargetChanged = value;
                }
            }
        }

        /// <summary>
        /// The server-side display type has its own setter and changer, independent of DisplayType.
        /// </summary>
        public AdgroupDisplayTypes ServerDisplayType { get => this.serverDisplayType; set { using (GetPropertyChanger("ServerDisplayType", this.serverDisplayType, value)) { this.serverDisplayType = value; } } }

        /// <summary>
        /// Returns the raw stored display type, without the OnlyM adjustment that the DisplayType
        /// getter applies.
        /// </summary>
        public AdgroupDisplayTypes TrueDisplayType => displayType;


        [XmlIgnore]
        public AdgroupDisplayTypes DisplayType
        {
            // For an OnlyM campaign whose range is All, a stored Patch reads as Fix, Float and
            // Patch together. Any other combination returns the stored value. For example, a
            // stored Patch with a Custom range reads as plain Patch.
            get
            {
                if (CampDevice == DeviceType.OnlyM && displayType == AdgroupDisplayTypes.Patch && TargetRangeType == AdgroupTargetRangeType.All)
                {
                    //默认手机端都是fix float
                    return AdgroupDisplayTypes.Fix | AdgroupDisplayTypes.Float | AdgroupDisplayTypes.Patch;
                }
                return this.displayType;
            }
            // Stores the raw value and then rebuilds StandardFormat to match it. Each
            // StandardFormat access below goes through its getter. That getter may append 640x96
            // when the mobile whitelist check passes and Fix is set, so that size can reappear
            // after the Clear.
            set
            {
                using (GetPropertyChanger("DisplayType", displayType, value))
                {
                    displayType = value;
                    if (this.StandardFormat != null)
                    {
                        this.StandardFormat.Clear();
                    }
                    if (value != 0)
                    {
                        if (this.StandardFormat == null)
                        {
                            this.StandardFormat = new List<Format>();
                        }
                        // 300x250 is added once when Fix or Float is present, not once for each
                        // flag. For example, Fix and Float give 1 + 14 fix sizes + 3 float sizes =
                        // 18 entries. Adding Patch makes 19, not counting any 640x96 that the
                        // getter appends.
                        if ((value & AdgroupDisplayTypes.Fix) == AdgroupDisplayTypes.Fix || (value & AdgroupDisplayTypes.Float) == AdgroupDisplayTypes.Float)
                        {
                            this.StandardFormat.Add(new Format(300, 250));
                        }
                        if ((value & AdgroupDisplayTypes.Fix) == AdgroupDisplayTypes.Fix)
                        {
                            this.StandardFormat.AddRange(new System.Collections.Generic.List<Format>{
                                //横幅（Banner）
                                new Format(760,90),new Format(728,90),new Format(580,90),
                                new Format(468,60),new Format(960,60),

                                //漂浮（Float
                                new Format(460,60),new Format(640,60), new Format(960,90),

                                //弹窗（Popup）
                                new Format(250,250),new Format(200,200),new Format(336,280),

                                //旗帜
                                new Format(360,300),new Format(160, 600),new Format(120,600)
                            });
                        }
                        if ((value & AdgroupDisplayTypes.Float) == AdgroupDisplayTypes.Float)
                        {
                            this.StandardFormat.AddRange(new System.Collections.Generic.List<Format>{
                                //漂浮
                                new Format(120,270),new Format(250,200),new Format(120,120)
                            });
                        }
                        if ((value & AdgroupDisplayTypes.Patch) == AdgroupDisplayTypes.Patch)
                        {
                            //对联
                            StandardFormat.Add(new Format(400, 300));
                        }
                    }
                    else
                    {
                        // A value of 0 means no flag is set. The list is then replaced, through
                        // the private setter, by a fixed list of 20 entries instead of being
                        // cleared and refilled.
                        this.StandardFormat = new List<Format>{
                                //横幅（Banner）
                                new Format(760,90),new Format(728,90),new Format(580,90),
                                new Format(468,60),new Format(960,60),

                                //漂浮（Float
                                new Format(460,60),new Format(640,60), new Format(960,90),

                                //弹窗（Popup）
                                new Format(250,250),new Format(200,200),new Format(336,280),

                                //漂浮
                                new Format(300,250),

                                //旗帜
                                new Format(360,300),new Format(160,600),new Format(120,600),
                                new Format(120,270),new Format(300,250),new Format(250,200),new Format(120,120),
                                //对联
                                new Format(400,300)};
                    }
                }
            }
        }

        public AdgroupExcludeGenderTypes ExcludeGenderType { get => this.excludeGenderType; set { using (GetPropertyChanger("ExcludeGenderType", this.excludeGenderType, value)) { this.excludeGenderType = value; } } }

        /// <summary>
        /// The list is created empty on the first read. When BeidouTradeEngine reports the mobile
        /// whitelist, each read with a DisplayType of 0, or one including Fix, appends 640x96 if
        /// Contains does not find it. The getter reads DisplayType, which in turn reads CampDevice
        /// and Parent. The list instance itself is returned, so callers change it in place.
        /// </summary>
        public List<Format> StandardFormat
        {
            get
            {
                if (_standardFormat == null)
                {
                    _standardFormat = new List<Format>();
                }
                if (BeidouTradeEngine.Instance.IsMobileWhiteList())
                {
                    if (this.DisplayType == 0 || (this.DisplayType & AdgroupDisplayTypes.Fix) == AdgroupDisplayTypes.Fix)
                    {
                        var fm = new Format(640, 96);
                        if (!_standardFormat.Contains(fm))
                        {
                            _standardFormat.Add(fm);
                        }
                    }
                }
                return _standardFormat;
            }
            // Only the DisplayType setter replaces the whole list.
            private set
            {
                _standardFormat = value;
            }
        }

        public AdgroupTargetRangeType TargetRangeType { get => this.targetRangeType; set { using (GetPropertyChanger("TargetRangeType", this.targetRangeType, value)) { this.targetRangeType = value; } } }

        /// <summary>
        /// The changer receives the current value through the property, which returns the same
        /// field it replaces.
        /// </summary>
        public AdgroupInterestInfoType AdGroupInterestType { get => this.adGroupInterestType; set { using (GetPropertyChanger("AdGroupInterestType", this.AdGroupInterestType, value)) { this.adGroupInterestType = value; } } }

        public AdgroupTargetInfoType AdGroupTargetType
        {
            // Under an OnlyM campaign, a stored Retargeting or Visiting type reads as None. The
            // stored value is kept and shows again if the campaign device changes. The setter
            // always stores the raw value.
            get
            {
                if (CampDevice == DeviceType.OnlyM)
                {
                    if (adGroupTargetType == AdgroupTargetInfoType.Retargeting || adGroupTargetType == AdgroupTargetInfoType.Visiting)
                        return AdgroupTargetInfoType.None;
                }
                return this.adGroupTargetType;
            }
            set { using (GetPropertyChanger("AdGroupTargetType", this.adGroupTargetType, value)) { this.adGroupTargetType = value; } }
        }

        public int AdGroupQueryType
        {
            // Reading an unset 0 stores 7 into the field, without going through a property
            // changer; the setter also assigns directly. For example, set 0 and then read gives 7,
            // and the field now holds 7.
            get
            {
                if (this.adGroupQueryType == 0)
                {
                    this.adGroupQueryType = 7;
                }
                return this.adGroupQueryType;
            }
            set => this.adGroupQueryType = value;
        }

        /// <summary>
        /// Both alive-day values are nullable, so GetAPITargetInfoType can tell an unset value from
        /// a set one and choose its default.
        /// </summary>
        public int? AliveDays { get => this.aliveDays; set { using (GetPropertyChanger("AliveDays", this.aliveDays, value)) { this.aliveDays = value; } } }

        public int? QTAliveDays { get => this.qtAliveDays; set { using (GetPropertyChanger("QTAliveDays", this.qtAliveDays, value)) { this.qtAliveDays = value; } } }

        /// <summary>
        /// Reading always returns a collection, because EnsureAdGroupQTTargetCollection runs first.
        /// The setter applies -= for the four change events on the old collection, stores the new
        /// one, and lets OnNewAdGroupQTTargetCollection subscribe to it and set its ElementType.
        /// </summary>
        public SEMObjectCollection<BeidouGroupTargetBase> AdGroupQTTarget
        {
            get
            {
                EnsureAdGroupQTTargetCollection();
                return this.adGroupQTTarget;
            }

            set
            {
                if (this.adGroupQTTarget != null)
                {
                    this.adGroupQTTarget.CollectionChanging -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adGroupQTTarget, e));
                    this.adGroupQTTarget.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adGroupQTTarget, e));
                    this.adGroupQTTarget.CollectionBatchChanging -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adGroupQTTarget, e));
                    this.adGroupQTTarget.CollectionBatchChanged -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adGroupQTTarget, e));
                }

                this.adGroupQTTarget = value;
                OnNewAdGroupQTTargetCollection();
            }
        }

        /// <summary>
        /// Forwards all four collection events to the base OnSEMObjectCollection handlers, passing
        /// this collection in place of the event sender. It then tags the elements as AdGroupQt.
        /// </summary>
        protected virtual void OnNewAdGroupQTTargetCollection()
        {
            if (this.adGroupQTTarget != null)
            {
                this.adGroupQTTarget.CollectionChanging += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adGroupQTTarget, e));

                this.adGroupQTTarget.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adGroupQTTarget, e));

                this.adGroupQTTarget.CollectionBatchChanging += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adGroupQTTarget, e));

                this.adGroupQTTarget.CollectionBatchChanged += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adGroupQTTarget, e));
            }

            this.adGroupQTTarget.ElementType = BeidouObjectDetailType.AdGroupQt;
        }


        /// <summary>
        /// Creates the collection with a double check under lock(this).
        /// ManagementService.EnsureDataLoaded runs between the checks, and the field is tested
        /// again afterwards. A collection assigned during loading is therefore kept instead of
        /// being replaced by an empty one, and a new collection owned by this group is created only
        /// if the field is still null.
        /// </summary>
        protected void EnsureAdGroupQTTargetCollection()
        {
            if (this.adGroupQTTarget == null)
            {
                lock (this)
                {
                    if (this.adGroupQTTarget == null)
                    {
                        if (ManagementService != null)
                        {
                            ManagementService.EnsureDataLoaded();
                        }
                        if (this.adGroupQTTarget == null)
                        {
                            this.adGroupQTTarget = new SEMObjectCollection<BeidouGroupTargetBase>(this);
                            this.adGroupQTTarget.ElementType = BeidouObjectDetailType.AdGroupQt;
                            OnNewAdGroupQTTargetCollection();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same lazy pattern and setter behaviour as AdGroupQTTarget, with ElementType
        /// AdGroupExcludeIp. GetRealAllChildrenCollections always includes it.
        /// </summary>
        public SEMObjectCollection<BeidouGroupTargetBase> AdGroupExcludeIp
        {
            get
            {
                EnsureAdGroupExcludeIpCollection();
                return this.adGroupExcludeIp;
            }

            set
            {
                if (this.adGroupExcludeIp != null)
                {
                    this.adGroupExcludeIp.CollectionChanging -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adGroupExcludeIp, e));
                    this.adGroupExcludeIp.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adGroupExcludeIp, e));
                    this.adGroupExcludeIp.CollectionBatchChanging -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adGroupExcludeIp, e));
                    this.adGroupExcludeIp.CollectionBatchChanged -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adGroupExcludeIp, e));
                }

                this.adGroupExcludeIp = value;
                OnNewAdGroupExcludeIpCollection();
            }
        }

        /// <summary>
        /// Subscribes to the four events and tags the elements as AdGroupExcludeIp.
        /// </summary>
        protected virtual void OnNewAdGroupExcludeIpCollection()
        {
            if (this.adGroupExcludeIp != null)
            {
                this.adGroupExcludeIp.CollectionChanging += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adGroupExcludeIp, e));

                this.adGroupExcludeIp.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adGroupExcludeIp, e));

                this.adGroupExcludeIp.CollectionBatchChanging += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adGroupExcludeIp, e));

                this.adGroupExcludeIp.CollectionBatchChanged += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adGroupExcludeIp, e));
            }

            this.adGroupExcludeIp.ElementType = BeidouObjectDetailType.AdGroupExcludeIp;
        }

        /// <summary>
        /// Follows the same double-checked creation as the QT target collection, including the
        /// recheck after EnsureDataLoaded.
        /// </summary>
        protected void EnsureAdGroupExcludeIpCollection()
        {
            if (this.adGroupExcludeIp == null)
            {
                lock (this)
                {
                    if (this.adGroupExcludeIp == null)
                    {
                        if (ManagementService != null)
                        {
                            ManagementService.EnsureDataLoaded();
                        }
                        if (this.adGroupExcludeIp == null)
                        {
                            this.adGroupExcludeIp = new SEMObjectCollection<BeidouGroupTargetBase>(this);
                            this.adGroupExcludeIp.ElementType = BeidouObjectDetailType.AdGroupExcludeIp;
                            OnNewAdGroupExcludeIpCollection();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same lazy pattern as AdGroupQTTarget, with ElementType AdGroupExWord.
        /// GetRealAllChildrenCollections always includes it, whatever the target type.
        /// </summary>
        public SEMObjectCollection<BeidouGroupTargetBase> AdGroupExWordTarget
        {
            get
            {
                EnsureAdGroupExWordTargetCollection();
                return this.adGroupExWordTarget;
            }

            set
            {
                if (this.adGroupExWordTarget != null)
                {
                    this.adGroupExWordTarget.CollectionChanging -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adGroupExWordTarget, e));
                    this.adGroupExWordTarget.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adGroupExWordTarget, e));
                    this.adGroupExWordTarget.CollectionBatchChanging -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adGroupExWordTarget, e));
                    this.adGroupExWordTarget.CollectionBatchChanged -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adGroupExWordTarget, e));
                }

                this.adGroupExWordTarget = value;
                OnNewAdGroupExWordTargetCollection();
            }
        }

        /// <summary>
        /// Subscribes to the four events and tags the elements as AdGroupExWord.
        /// </summary>
        protected virtual void OnNewAdGroupExWordTargetCollection()
        {
            if (this.adGroupExWordTarget != null)
            {
                this.adGroupExWordTarget.CollectionChanging += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adGroupExWordTarget, e));

                this.adGroupExWordTarget.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adGroupExWordTarget, e));

                this.adGroupExWordTarget.CollectionBatchChanging += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adGroupExWordTarget, e));

                this.adGroupExWordTarget.CollectionBatchChanged += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adGroupExWordTarget, e));
            }

            this.adGroupExWordTarget.ElementType = BeidouObjectDetailType.AdGroupExWord;
        }


        /// <summary>
        /// Creates the collection once under lock. A collection set during EnsureDataLoaded takes
        /// precedence over a new empty one.
        /// </summary>
        protected void EnsureAdGroupExWordTargetCollection()
        {
            if (this.adGroupExWordTarget == null)
            {
                lock (this)
                {
                    if (this.adGroupExWordTarget == null)
                    {
                        if (ManagementService != null)
                        {
                            ManagementService.EnsureDataLoaded();
                        }
                        if (this.adGroupExWordTarget == null)
                        {
                            this.adGroupExWordTarget = new SEMObjectCollection<BeidouGroupTargetBase>(this);
                            this.adGroupExWordTarget.ElementType = BeidouObjectDetailType.AdGroupExWord;
                            OnNewAdGroupExWordTargetCollection();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same lazy pattern, with ElementType AdGroupTrade.
        /// GetRealAllChildrenCollections includes it only for a Custom range when DisplayType is
        /// anything other than exactly Patch.
        /// </summary>
        public SEMObjectCollection<BeidouTrade> AdgroupTrade
        {
            get
            {
                EnsureTradesCollection();
                return this.adgroupTrade;
            }
            set
            {
                if (this.adgroupTrade != null)
                {
                    this.adgroupTrade.CollectionChanging -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adgroupTrade, e));
                    this.adgroupTrade.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adgroupTrade, e));
                    this.adgroupTrade.CollectionBatchChanging -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adgroupTrade, e));
                    this.adgroupTrade.CollectionBatchChanged -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adgroupTrade, e));
                }

                this.adgroupTrade = value;
                OnNewAdGroupTradeCollection();
            }
        }

        /// <summary>
        /// Subscribes to the four events and tags the elements as AdGroupTrade.
        /// </summary>
        protected virtual void OnNewAdGroupTradeCollection()
        {
            if (this.adgroupTrade != null)
            {
                this.adgroupTrade.CollectionChanging += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adgroupTrade, e));

                this.adgroupTrade.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adgroupTrade, e));

                this.adgroupTrade.CollectionBatchChanging += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adgroupTrade, e));

                this.adgroupTrade.CollectionBatchChanged += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adgroupTrade, e));
            }

            this.adgroupTrade.ElementType = BeidouObjectDetailType.AdGroupTrade;
        }


        /// <summary>
        /// Follows the same double-checked creation, with a recheck after data loading.
        /// </summary>
        protected void EnsureTradesCollection()
        {
            if (this.adgroupTrade == null)
            {
                lock (this)
                {
                    if (this.adgroupTrade == null)
                    {
                        if (ManagementService != null)
                        {
                            ManagementService.EnsureDataLoaded();
                        }
                        if (this.adgroupTrade == null)
                        {
                            this.adgroupTrade = new SEMObjectCollection<BeidouTrade>(this);
                            this.adgroupTrade.ElementType = BeidouObjectDetailType.AdGroupTrade;
                            OnNewAdGroupTradeCollection();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same lazy pattern, with ElementType AdGroupSite.
        /// GetRealAllChildrenCollections includes it only for a Custom range on a campaign whose
        /// CampDevice is All.
        /// </summary>
        public SEMObjectCollection<BeidouSite> AdgroupSite
        {
            get
            {
                EnsureAdgroupSiteCollection();
                return this.adgroupSite;
            }

            set
            {
                if (this.adgroupSite != null)
                {
                    this.adgroupSite.CollectionChanging -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adgroupSite, e));
                    this.adgroupSite.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adgroupSite, e));
                    this.adgroupSite.CollectionBatchChanging -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adgroupSite, e));
                    this.adgroupSite.CollectionBatchChanged -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adgroupSite, e));
                }

                this.adgroupSite = value;
                OnNewAdgroupSiteCollection();
            }
        }

        /// <summary>
        /// Subscribes to the four events and tags the elements as AdGroupSite.
        /// </summary>
        protected virtual void OnNewAdgroupSiteCollection()
        {
            if (this.adgroupSite != null)
            {
                this.adgroupSite.CollectionChanging += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adgroupSite, e));

                this.adgroupSite.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adgroupSite, e));

                this.adgroupSite.CollectionBatchChanging += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adgroupSite, e));

                this.adgroupSite.CollectionBatchChanged += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adgroupSite, e));
            }

            this.adgroupSite.ElementType = BeidouObjectDetailType.AdGroupSite;
        }


        /// <summary>
        /// Follows the same double-checked creation, with a recheck after data loading.
        /// </summary>
        protected void EnsureAdgroupSiteCollection()
        {
            if (this.adgroupSite == null)
            {
                lock (this)
                {
                    if (this.adgroupSite == null)
                    {
                        if (ManagementService != null)
                        {
                            ManagementService.EnsureDataLoaded();
                        }
                        if (this.adgroupSite == null)
                        {
                            this.adgroupSite = new SEMObjectCollection<BeidouSite>(this);
                            this.adgroupSite.ElementType = BeidouObjectDetailType.AdGroupSite;
                            OnNewAdgroupSiteCollection();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same lazy pattern, with ElementType AdGroupExcludeSite.
        /// GetRealAllChildrenCollections includes it whatever the range setting.
        /// </summary>
        public SEMObjectCollection<BeidouExcludeSite> AdgroupExcludeSite
        {
            get
            {
                EnsureAdgroupExcludeCollection();
                return this.adgroupExcludeSite;
            }

            set
            {
                if (this.adgroupExcludeSite != null)
                {
                    this.adgroupExcludeSite.CollectionChanging -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adgroupExcludeSite, e));
                    this.adgroupExcludeSite.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adgroupExcludeSite, e));
                    this.adgroupExcludeSite.CollectionBatchChanging -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adgroupExcludeSite, e));
                    this.adgroupExcludeSite.CollectionBatchChanged -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adgroupExcludeSite, e));
                }

                this.adgroupExcludeSite = value;
                OnNewAdgroupExcludeSiteCollection();
            }
        }

        /// <summary>
        /// Subscribes to the four events and tags the elements as AdGroupExcludeSite.
        /// </summary>
        protected virtual void OnNewAdgroupExcludeSiteCollection()
        {
            if (this.adgroupExcludeSite != null)
            {
                this.adgroupExcludeSite.CollectionChanging += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adgroupExcludeSite, e));

                this.adgroupExcludeSite.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adgroupExcludeSite, e));

                this.adgroupExcludeSite.CollectionBatchChanging += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adgroupExcludeSite, e));

                this.adgroupExcludeSite.CollectionBatchChanged += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adgroupExcludeSite, e));
            }

            this.adgroupExcludeSite.ElementType = BeidouObjectDetailType.AdGroupExcludeSite;
        }


        /// <summary>
        /// Creates the excluded-site collection with the same double check and recheck after data
        /// loading.
        /// </summary>
        protected void EnsureAdgroupExcludeCollection()
        {
            if (this.adgroupExcludeSite == null)
            {
                lock (this)
                {
                    if (this.adgroupExcludeSite == null)
                    {
                        if (ManagementService != null)
                        {
                            ManagementService.EnsureDataLoaded();
                        }
                        if (this.adgroupExcludeSite == null)
                        {
                            this.adgroupExcludeSite = new SEMObjectCollection<BeidouExcludeSite>(this);
                            this.adgroupExcludeSite.ElementType = BeidouObjectDetailType.AdGroupExcludeSite;
                            OnNewAdgroupExcludeSiteCollection();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Created with the same double-checked lock and ElementType AdGroupPeople, but neither the
        /// getter nor the setter attaches change handlers. Changes to this collection therefore do
        /// not pass through the OnSEMObjectCollection handlers. GetAPITargetInfoType reads it for
        /// the Visiting type.
        /// </summary>
        public SEMObjectCollection<BeidouGroupTargetBase> AdGroupPeople
        {
            get
            {
                if (this.adgroupPeople == null)
                {
                    lock (this)
                    {
                        if (this.adgroupPeople == null)
                        {
                            if (ManagementService != null)
                            {
                                ManagementService.EnsureDataLoaded();
                            }
                            if (this.adgroupPeople == null)
                            {
                                this.adgroupPeople = new SEMObjectCollection<BeidouGroupTargetBase>(this);
                                this.adgroupPeople.ElementType = BeidouObjectDetailType.AdGroupPeople;
                            }
                        }
                    }
                }
                return this.adgroupPeople;
            }

            set
            {

                this.adgroupPeople = value;
            }
        }
        /// <summary>
        /// Follows the same lazy pattern, with ElementType AdGroupExcludePeople.
        /// GetAPITargetInfoType sends only the entries whose LocalStatus is the default value.
        /// </summary>
        public SEMObjectCollection<BeidouExcludePeople> AdgroupExcludePeople
        {
            get
            {
                EnsureAdgroupExcludePeopleCollection();
                return this.adgroupExcludePeople;
            }

            set
            {
                if (this.adgroupExcludePeople != null)
                {
                    this.adgroupExcludePeople.CollectionChanging -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adgroupExcludePeople, e));
                    this.adgroupExcludePeople.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adgroupExcludePeople, e));
                    this.adgroupExcludePeople.CollectionBatchChanging -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adgroupExcludePeople, e));
                    this.adgroupExcludePeople.CollectionBatchChanged -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adgroupExcludePeople, e));
                }

                this.adgroupExcludePeople = value;
                OnNewAdgroupExcludePeopleCollection();
            }
        }

        /// <summary>
        /// Subscribes to the four events and tags the elements as AdGroupExcludePeople.
        /// </summary>
        protected virtual void OnNewAdgroupExcludePeopleCollection()
        {
            if (this.adgroupExcludePeople != null)
            {
                this.adgroupExcludePeople.CollectionChanging += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adgroupExcludePeople, e));

                this.adgroupExcludePeople.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adgroupExcludePeople, e));

                this.adgroupExcludePeople.CollectionBatchChanging += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adgroupExcludePeople, e));

                this.adgroupExcludePeople.CollectionBatchChanged += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adgroupExcludePeople, e));
            }

            this.adgroupExcludePeople.ElementType = BeidouObjectDetailType.AdGroupExcludePeople;
        }


        /// <summary>
        /// Follows the same double-checked creation, with a recheck after data loading.
        /// </summary>
        protected void EnsureAdgroupExcludePeopleCollection()
        {
            if (this.adgroupExcludePeople == null)
            {
                lock (this)
                {
                    if (this.adgroupExcludePeople == null)
                    {
                        if (ManagementService != null)
                        {
                            ManagementService.EnsureDataLoaded();
                        }
                        if (this.adgroupExcludePeople == null)
                        {
                            this.adgroupExcludePeople = new SEMObjectCollection<BeidouExcludePeople>(this);
                            this.adgroupExcludePeople.ElementType = BeidouObjectDetailType.AdGroupExcludePeople;
                            OnNewAdgroupExcludePeopleCollection();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Created like AdGroupPeople, with ElementType AdGroupRT and no change handlers attached.
        /// GetAPITargetInfoType uses it when it is given no relation list.
        /// </summary>
        public SEMObjectCollection<BeidouGroupTargetBase> AdGroupRT
        {
            get
            {
                if (this.adgroupRT == null)
                {
                    lock (this)
                    {
                        if (this.adgroupRT == null)
                        {
                            if (ManagementService != null)
                            {
                                ManagementService.EnsureDataLoaded();
                            }
                            if (this.adgroupRT == null)
                            {
                                this.adgroupRT = new SEMObjectCollection<BeidouGroupTargetBase>(this);
                                this.adgroupRT.ElementType = BeidouObjectDetailType.AdGroupRT;
                            }
                        }
                    }
                }
                return this.adgroupRT;
            }

            set
            {
                this.adgroupRT = value;
            }
        }
        /// <summary>
        /// Follows the same lazy pattern, with ElementType AdGroupInterest.
        /// GetRealAllChildrenCollections includes it only when AdGroupInterestType is Custom.
        /// </summary>
        public SEMObjectCollection<BeidouInterest> AdgroupInterest
        {
            get
            {
                EnsureInterestsCollection();

                return this.adgroupInterest;
            }

            set
            {
                if (this.adgroupInterest != null)
                {
                    this.adgroupInterest.CollectionChanging -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adgroupInterest, e));
                    this.adgroupInterest.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adgroupInterest, e));
                    this.adgroupInterest.CollectionBatchChanging -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adgroupInterest, e));
                    this.adgroupInterest.CollectionBatchChanged -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adgroupInterest, e));
                }

                this.adgroupInterest = value;
                OnNewAdGroupInterestCollection();
            }
        }

        /// <summary>
        /// Subscribes to the four events and tags the elements as AdGroupInterest.
        /// </summary>
        protected virtual void OnNewAdGroupInterestCollection()
        {
            if (this.adgroupInterest != null)
            {
                this.adgroupInterest.CollectionChanging += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adgroupInterest, e));

                this.adgroupInterest.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adgroupInterest, e));

                this.adgroupInterest.CollectionBatchChanging += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adgroupInterest, e));

                this.adgroupInterest.CollectionBatchChanged += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adgroupInterest, e));
            }

            this.adgroupInterest.ElementType = BeidouObjectDetailType.AdGroupInterest;
        }

        /// <summary>
        /// Follows the same double-checked creation, with a recheck after data loading.
        /// </summary>
        protected void EnsureInterestsCollection()
        {
            if (this.adgroupInterest == null)
            {
                lock (this)
                {
                    if (this.adgroupInterest == null)
                    {
                        if (ManagementService != null)
                        {
                            ManagementService.EnsureDataLoaded();
                        }
                        if (this.adgroupInterest == null)
                        {
                            this.adgroupInterest = new SEMObjectCollection<BeidouInterest>(this);
                            this.adgroupInterest.ElementType = BeidouObjectDetailType.AdGroupInterest;
                            OnNewAdGroupInterestCollection();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same lazy pattern, with ElementType AdGroupExcludeInterest.
        /// GetRealAllChildrenCollections always includes it.
        /// </summary>
        public SEMObjectCollection<BeidouExcludeInterest> AdgroupExcludeInterest
        {
            get
            {
                this.EnsureExcludeInterestsCollection();
                return this.adgroupExcludeInterest;
            }

            set
            {
                if (this.adgroupExcludeInterest != null)
                {
                    this.adgroupExcludeInterest.CollectionChanging -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adgroupExcludeInterest, e));
                    this.adgroupExcludeInterest.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adgroupExcludeInterest, e));
                    this.adgroupExcludeInterest.CollectionBatchChanging -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adgroupExcludeInterest, e));
                    this.adgroupExcludeInterest.CollectionBatchChanged -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adgroupExcludeInterest, e));
                }

                this.adgroupExcludeInterest = value;
                OnNewAdGroupExcludeInterestCollection();
            }
        }

        /// <summary>
        /// Subscribes to the four events and tags the elements as AdGroupExcludeInterest.
        /// </summary>
        protected virtual void OnNewAdGroupExcludeInterestCollection()
        {
            if (this.adgroupExcludeInterest != null)
            {
                this.adgroupExcludeInterest.CollectionChanging += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(this.adgroupExcludeInterest, e));

                this.adgroupExcludeInterest.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(this.adgroupExcludeInterest, e));

                this.adgroupExcludeInterest.CollectionBatchChanging += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(this.adgroupExcludeInterest, e));

                this.adgroupExcludeInterest.CollectionBatchChanged += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(this.adgroupExcludeInterest, e));
            }

            this.adgroupExcludeInterest.ElementType = BeidouObjectDetailType.AdGroupExcludeInterest;
        }

        /// <summary>
        /// Follows the same double-checked creation, with a recheck after data loading.
        /// </summary>
        protected void EnsureExcludeInterestsCollection()
        {
            if (this.adgroupExcludeInterest == null)
            {
                lock (this)
                {
                    if (this.adgroupExcludeInterest == null)
                    {
                        if (ManagementService != null)
                        {
                            ManagementService.EnsureDataLoaded();
                        }
                        if (this.adgroupExcludeInterest == null)
                        {
                            this.adgroupExcludeInterest = new SEMObjectCollection<BeidouExcludeInterest>(this);
                            this.adgroupExcludeInterest.ElementType = BeidouObjectDetailType.AdGroupExcludeInterest;
                            OnNewAdGroupExcludeInterestCollection();
                        }
                    }
                }
            }
        }
        #endregion

        #region SEMObjectBase Members

        /// <summary>
        /// Copying onto the same instance returns at once. For a BeidouAdGroup target, the group's
        /// own fields are copied through the target's setters, so each change goes through that
        /// setter's changer. The two arrays pass through SEMObjectUtils clone helpers. DisplayType
        /// and AdGroupTargetType are copied as their getters report them: an OnlyM source with
        /// Retargeting hands None to the target, and assigning DisplayType rebuilds the target's
        /// StandardFormat. Base members are copied last by base.CopyTo.
        /// </summary>
        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {

            if (object.ReferenceEquals(this, toObject))
            {
                return this;
            }
            BeidouAdGroup bAdGroup = toObject as BeidouAdGroup;

            if (bAdGroup != null)
            {
                bAdGroup.Price = Price;
                bAdGroup.Name = Name;
                bAdGroup.Pause = Pause;
                // The raw stored status is copied, not a computed value such as CampaignPaused
                // from the derived getter.
                bAdGroup.Status = (int)bstatus;

                bAdGroup.RegionTarget = SEMObjectUtils.CloneIntArray(RegionTarget);
                bAdGroup.ExcludeIp = SEMObjectUtils.CloneStringArray(ExcludeIp);

                bAdGroup.DisplayType = DisplayType;
                bAdGroup.ExcludeGenderType = ExcludeGenderType;
                bAdGroup.AdGroupTargetType = AdGroupTargetType;

                bAdGroup.TargetRangeType = TargetRangeType;
                bAdGroup.AdGroupInterestType = AdGroupInterestType;

                bAdGroup.HasChangedChild = HasChangedChild;

            }
            return base.CopyTo(toObject, deepCopy);
        }

        /// <summary>
        /// This is a narrower copy than CopyTo. Only price, name, pause, the raw status and the two
        /// arrays are copied before base.CopyValue runs. Display, gender, target, range and
        /// interest settings and HasChangedChild stay as they are on the target.
        /// </summary>
        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            if (object.ReferenceEquals(this, toObject))
            {
                return this;
            }

            BeidouAdGroup bAdGroup = toObject as BeidouAdGroup;
            if (bAdGroup != null)
            {
                bAdGroup.Price = Price;
                bAdGroup.Name = Name;
                bAdGroup.Pause = Pause;
                bAdGroup.Status = (int)bstatus;

                bAdGroup.RegionTarget = SEMObjectUtils.CloneIntArray(RegionTarget);
                bAdGroup.ExcludeIp = SEMObjectUtils.CloneStringArray(ExcludeIp);
            }

            return base.CopyValue(toObject);
        }

        /// <summary>
        /// Compares only the names, ignoring case through string.Compare, and ignores every other
        /// field. For example, "Brand" and "BRAND" count as duplicates. Two groups with null names
        /// also compare equal, and an argument that is not a BeidouAdGroup gives false.
        /// </summary>
        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            BeidouAdGroup bAdGroup = semObject as BeidouAdGroup;

            if (bAdGroup != null && (string.Compare(bAdGroup.Name, this.Name, true)) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The name is lower-cased first, so "Name" and "TEXT" both map to the ad group name
        /// resource and "MaxPrice" maps to the max price resource. Every other name falls through
        /// to base.GetPropertyName.
        /// </summary>
        public override string GetPropertyName(string property)
        {
            switch (property.ToLower())
            {
                case "text":
                case "name":
                    return SR.Property_AdGroup_Name;
                case "maxprice":
                    return SR.Property_AdGroup_MaxPrice;
            }

            return base.GetPropertyName(property);
        }

        /// <summary>
        /// The whole batch is routed by the runtime type of its first element and cast to that
        /// collection's element type, so a batch is expected to hold one kind of child. The checks
        /// run top to bottom and the first matching type test wins. An empty batch returns without
        /// touching any collection, and unmatched types go to base.AddChildren.
        /// </summary>
        public override void AddChildren(IEnumerable<SEMObjectBase> children)
        {
            SEMObjectBase firstChild = children.FirstOrDefault();
            if (firstChild == null)
                return;

            if (firstChild is BeidouImageCreative)
            {
                this.ImageCreatives.AddRange(children.Cast<BeidouImageCreative>());
            }
            else if (firstChild is BeidouQTWord)
            {
                this.AdGroupQTTarget.AddRange(children.Cast<BeidouGroupTargetBase>());
            }
            else if (firstChild is BeidouSite)
            {
                this.AdgroupSite.AddRange(children.Cast<BeidouSite>());
            }
            else if (firstChild is BeidouExcludeSite)
            {
                this.AdgroupExcludeSite.AddRange(children.Cast<BeidouExcludeSite>());
            }
            else if (firstChild is BeidouTrade)
            {
                this.AdgroupTrade.AddRange(children.Cast<BeidouTrade>());
            }
            else if (firstChild is BeidouPeople)
            {
                this.AdGroupPeople.AddRange(children.Cast<BeidouGroupTargetBase>());
            }
            else if (firstChild is BeidouRTRelation)
            {
                this.AdGroupRT.AddRange(children.Cast<BeidouGroupTargetBase>());
            }
            else if (firstChild is BeidouInterest)
            {
                this.AdgroupInterest.AddRange(children.Cast<BeidouInterest>());
            }
            else if (firstChild is BeidouExcludeInterest)
            {
                this.AdgroupExcludeInterest.AddRange(children.Cast<BeidouExcludeInterest>());
            }
            else if (firstChild is BeidouExcludeWord)
            {
                this.AdGroupExWordTarget.AddRange(children.Cast<BeidouGroupTargetBase>());
            }
            else if (firstChild is BeidouExcludeIp)
            {
                this.AdGroupExcludeIp.AddRange(children.Cast<BeidouGroupTargetBase>());
            }
            else if (firstChild is BeidouExcludePeople)
            {
                this.AdgroupExcludePeople.AddRange(children.Cast<BeidouExcludePeople>());
            }
            else
            {
                base.AddChildren(children);
            }
        }

        /// <summary>
        /// Routed by the child's own runtime type, so each listed type is looked up only in its own
        /// collection. Types not listed here are answered by base.HasChild.
        /// </summary>
        public override bool HasChild(SEMObjectBase child)
        {
            if (child is BeidouImageCreative)
            {
                return this.ImageCreatives.Contains((BeidouImageCreative)child);
            }
            else if (child is BeidouQTWord)
            {
                return this.AdGroupQTTarget.Contains((BeidouQTWord)child);
            }
            else if (child is BeidouSite)
            {
                return this.AdgroupSite.Contains((BeidouSite)child);
            }
            else if (child is BeidouExcludeSite)
            {
                return this.AdgroupExcludeSite.Contains((BeidouExcludeSite)child);
            }
            else if (child is BeidouTrade)
            {
                return this.AdgroupTrade.Contains((BeidouTrade)child);
            }
            else if (child is BeidouPeople)
            {
                return this.AdGroupPeople.Contains((BeidouPeople)child);
            }
            else if (child is BeidouRTRelation)
            {
                return this.AdGroupRT.Contains((BeidouRTRelation)child);
            }
            else if (child is BeidouInterest)
            {
                return this.AdgroupInterest.Contains((BeidouInterest)child);
            }
            else if (child is BeidouExcludeInterest)
            {
                return this.AdgroupExcludeInterest.Contains((BeidouExcludeInterest)child);
            }
            else if (child is BeidouExcludeIp)
            {
                return this.AdGroupExcludeIp.Contains((BeidouExcludeIp)child);
            }
            else if (child is BeidouExcludePeople)
            {
                return this.AdgroupExcludePeople.Contains((BeidouExcludePeople)child);
            }

            return base.HasChild(child);
        }

        /// <summary>
        /// For example, an ID of 42 gives "Unit ID =42".
        /// </summary>
        public override string ToString()
        {
            return "Unit ID =" + ID.ToString();
        }

        /// <summary>
        /// Both GetValue and SetValue only delegate to the base class and add no ad group
        /// properties.
        /// </summary>
        public override bool GetValue(string propertyName, out object value)
        {
            return base.GetValue(propertyName, out value);
        }

        public override bool SetValue(string propertyName, object value)
        {
            return base.SetValue(propertyName, value);
        }

        /// <summary>
        /// Returns a fresh default group, with no id, parent or copied values.
        /// </summary>
        public override SEMObjectBase CreateNew()
        {
            return new BeidouAdGroup();
        }
        #endregion

        #region BeidouAdGroup members
        /// <summary>
        /// This is another view of Children, excluded from XML serialization.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<SEMObjectBase> WordCreatives { get { return this.Children; } }

        /// <summary>
        /// Returns the eleven targeting collections, without Children and ImageCreatives. Building
        /// the array calls each getter, which creates any missing collection and may trigger
        /// EnsureDataLoaded.
        /// </summary>
        public IEnumerable<IEnumerable<SEMObjectBase>> GetAllChildrenCollectionsNoCreative()
        {
            return new IEnumerable<SEMObjectBase>[] {
                AdGroupQTTarget.Cast<SEMObjectBase>(), AdGroupExWordTarget.Cast<SEMObjectBase>(),
                AdgroupSite.Cast<SEMObjectBase>(), AdgroupExcludeSite.Cast<SEMObjectBase>(), 
                AdgroupTrade.Cast<SEMObjectBase>(), AdGroupPeople.Cast<SEMObjectBase>(), AdGroupRT.Cast<SEMObjectBase>(),
                AdgroupInterest.Cast<SEMObjectBase>(), AdgroupExcludeInterest.Cast<SEMObjectBase>(),AdGroupExcludeIp.Cast<SEMObjectBase>(),
                AdgroupExcludePeople.Cast<SEMObjectBase>()
            };
        }

        /// <summary>
        /// Returns Children first, then ImageCreatives, in a new list on each call.
        /// </summary>
        public IEnumerable<IEnumerable<SEMObjectBase>> GetCreativeChildrenCollections()
        {
            List<IEnumerable<SEMObjectBase>> ancestors =
                new List<IEnumerable<SEMObjectBase>>{
                this.Children, ImageCreatives.Cast<SEMObjectBase>()
            };
            return ancestors;
        }

        /// <summary>
        /// Returns every child collection whatever the settings: Children, ImageCreatives and the
        /// eleven targeting collections, 13 in all. GetRealAllChildrenCollections narrows this to
        /// the collections the current settings use.
        /// </summary>
        public override IEnumerable<IEnumerable<SEMObjectBase>> GetAllChildrenCollections()
        {
            return new IEnumerable<SEMObjectBase>[] { this.Children, ImageCreatives.Cast<SEMObjectBase>(),
                AdGroupQTTarget.Cast<SEMObjectBase>(), AdGroupExWordTarget.Cast<SEMObjectBase>(),
                AdgroupSite.Cast<SEMObjectBase>(), AdgroupExcludeSite.Cast<SEMObjectBase>(),
                AdgroupTrade.Cast<SEMObjectBase>(),
                AdGroupPeople.Cast<SEMObjectBase>(), AdGroupRT.Cast<SEMObjectBase>(),
                AdgroupInterest.Cast<SEMObjectBase>(), AdgroupExcludeInterest.Cast<SEMObjectBase>(),
                AdGroupExcludeIp.Cast<SEMObjectBase>(),
                AdgroupExcludePeople.Cast<SEMObjectBase>()};
        }

        /// <summary>
        /// Copies every object from GetRealAllChildrenCollections into a new list on each read.
        /// Collection changes made after a read do not show up in a list already returned.
        /// </summary>
        public IEnumerable<SEMObjectBase> RealAllChildren
        {
            get
            {
                List<SEMObjectBase> temp = new List<SEMObjectBase>();

                foreach (var children in GetRealAllChildrenCollections())
                {
                    temp.AddRange(children);
                }

                return temp;
            }
        }


        /// <summary>
        /// Lists only the collections the current settings use. For example, Fix display, Query
        /// target, Custom range, CampDevice All and Custom interest give 11 sequences: creatives,
        /// Children, QT, excluded words, people and IPs, sites, trades, excluded sites, interests
        /// and excluded interests. Display without Fix, target None and both range and interest set
        /// to All give 6.
        /// </summary>
        public override IEnumerable<IEnumerable<SEMObjectBase>> GetRealAllChildrenCollections()
        {
            List<IEnumerable<SEMObjectBase>> gac = new List<IEnumerable<SEMObjectBase>> { ImageCreatives.Cast<SEMObjectBase>() };
            // Word creatives in Children count only when the display type, as the DisplayType
            // getter reports it, includes Fix.
            if ((this.DisplayType & AdgroupDisplayTypes.Fix) == AdgroupDisplayTypes.Fix)
            {
                gac.Add(this.Children);
            }

            // Only the collection for the active target type is added, and None adds nothing. The
            // property is read, so Retargeting and Visiting add nothing on OnlyM campaigns.
            switch (AdGroupTargetType)
            {
                case AdgroupTargetInfoType.Query:
                    gac.Add(AdGroupQTTarget.Cast<SEMObjectBase>());
                    break;
                case AdgroupTargetInfoType.Retargeting:
                    gac.Add(AdGroupRT.Cast<SEMObjectBase>());
                    break;
                case AdgroupTargetInfoType.Visiting:
                    gac.Add(AdGroupPeople.Cast<SEMObjectBase>());
                    break;
            }
            gac.Add(AdGroupExWordTarget.Cast<SEMObjectBase>());
            gac.Add(AdgroupExcludePeople.Cast<SEMObjectBase>());
            gac.Add(AdGroupExcludeIp.Cast<SEMObjectBase>());

            // Site and trade lists count only for a Custom range. Sites also need CampDevice All,
            // and trades need a display type other than exactly Patch, so Fix with Patch still
            // includes trades.
            if (TargetRangeType == AdgroupTargetRangeType.Custom)
            {
                if (CampDevice == DeviceType.All)
                {
                    //手机端没有网站推广
                    gac.Add(AdgroupSite.Cast<SEMObjectBase>());
                }
                if (this.DisplayType != AdgroupDisplayTypes.Patch)
                {
                    gac.Add(AdgroupTrade.Cast<SEMObjectBase>());
                }
            }
            gac.Add(AdgroupExcludeSite.Cast<SEMObjectBase>());

            if (this.AdGroupInterestType == AdgroupInterestInfoType.Custom)
            {
                gac.Add(AdgroupInterest.Cast<SEMObjectBase>());
            }
            gac.Add(AdgroupExcludeInterest.Cast<SEMObjectBase>());

            return gac;
        }

        /// <summary>
        /// XmlArrayItem names each serialized element BeidouImageCreative. The property follows the
        /// same lazy pattern as the targeting collections, but its Ensure and OnNew hooks are
        /// overridable.
        /// </summary>
        [XmlArrayItem(typeof(BeidouImageCreative), ElementName = "BeidouImageCreative")]
        public virtual SEMObjectCollection<BeidouImageCreative> ImageCreatives
        {
            get
            {
                EnsureImageCreativesCollection();
                return imageCreatives;
            }
            set
            {
                if (imageCreatives != null)
                {
                    imageCreatives.CollectionChanging -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(imageCreatives, e));
                    imageCreatives.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(imageCreatives, e));
                    imageCreatives.CollectionBatchChanging -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(imageCreatives, e));
                    imageCreatives.CollectionBatchChanged -= new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(imageCreatives, e));
                }

                imageCreatives = value;
                OnNewImageCreativesCollection();
            }
        }

        /// <summary>
        /// ElementType Creative is set only here, on the lazily created collection.
        /// OnNewImageCreativesCollection itself only subscribes to the events.
        /// </summary>
        protected virtual void EnsureImageCreativesCollection()
        {
            if (imageCreatives == null)
            {
                lock (this)
                {
                    if (imageCreatives == null)
                    {
                        if (ManagementService != null)
                        {
                            ManagementService.EnsureDataLoaded();
                        }
                        if (imageCreatives == null)
                        {
                            imageCreatives = new SEMObjectCollection<BeidouImageCreative>(this);
                            imageCreatives.ElementType = BeidouObjectDetailType.Creative;
                            OnNewImageCreativesCollection();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Forwards the four events with this collection passed as the source. A collection
        /// assigned through the setter keeps whatever ElementType it already had.
        /// </summary>
        protected virtual void OnNewImageCreativesCollection()
        {
            if (imageCreatives != null)
            {
                imageCreatives.CollectionChanging += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanging(imageCreatives, e));

                imageCreatives.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler((sender, e) => OnSEMObjectCollectionChanged(imageCreatives, e));

                imageCreatives.CollectionBatchChanging += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanging(imageCreatives, e));

                imageCreatives.CollectionBatchChanged += new CollectionBatchChangeEventHandler((sender, e) => OnSEMObjectCollectionBatchChanged(imageCreatives, e));
            }
        }
        #endregion

        /// <summary>
        /// Backing field for ImageCreatives, created in EnsureImageCreativesCollection.
        /// </summary>
        SEMObjectCollection<BeidouImageCreative> imageCreatives;

        /// <summary>
        /// Returns All when there is no parent or when the parent is not a BeidouCampaign;
        /// otherwise it returns the campaign's Device. DisplayType, AdGroupTargetType,
        /// StandardFormat and GetRealAllChildrenCollections all branch on this value, so changing
        /// the campaign device changes what those members report.
        /// </summary>
        public DeviceType CampDevice
        {
            get
            {
                if (Parent == null)
                {
                    return DeviceType.All;
                }
                var campaign = Parent as BeidouCampaign;
                if (campaign != null)
                {
                    return campaign.Device;
                }
                return DeviceType.All;
            }
        }
    }
}
