/*
 * Builds the value choices the filter dialogs offer for each enumerated field. Each choice is an
 * ObjectBase that pairs a display name with the value a condition stores. The type of the stored
 * value varies by field and must match what the filter compares against. It may be an enum member
 * (EditingStatus), an int (statuses, devices, ranges), a bool (Paused) or an enum member name
 * string (display type, gender, target type). Several lists come from enums through Enum.GetValues
 * and the BeidouObjectUtils display-text helpers, so adding an enum member adds a choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Design.FilterObjects
{
    /// <summary>
    /// The values the Beidou filter dialogs offer for each listed ValueObjectType: a Name shown
    /// to the user and the value the condition stores. Statuses of the server are stored as their
    /// numbers, the editing status as its SEMObjectStatus member and the pause state as a bool
    /// (see BeidouFilterObjects.IsStatusProperty).
    /// </summary>
    public class BeidouValueTypeCollection
    {
        /// <summary>
        /// All lists are built once here and are never rebuilt. A culture change does not refresh
        /// their display names.
        /// </summary>
        public BeidouValueTypeCollection()
        {
            // These values are SEMObjectStatus members themselves, not ints, unlike the other
            // status lists.
            this.EditingStatus = new List<ObjectBase>
            {
                new ObjectBase("新增", SEMObjectStatus.New),
                new ObjectBase("修改", SEMObjectStatus.Changed),
                new ObjectBase("删除", SEMObjectStatus.Deleted),
                new ObjectBase("未修改", SEMObjectStatus.Original)
            };
            // The local-state flags the navigation tree filters on too.
            this.ValidationStatus = new List<ObjectBase>
            {
                new ObjectBase("校验警告", (int)SEMObjectStates.ValidationWarning),
                new ObjectBase("校验错误", (int)SEMObjectStates.ValidationError),
                new ObjectBase("下载失败", (int)SEMObjectStates.DownloadError),
                new ObjectBase("上传失败", (int)SEMObjectStates.UploadError)
            };
            // The display text comes from BeidouObjectUtils.GetPaused for each bool, and the bool
            // is stored as the value.
            this.Paused = new List<ObjectBase>
            {
                new ObjectBase(BeidouObjectUtils.GetPaused(false), false),
                new ObjectBase(BeidouObjectUtils.GetPaused(true), true)
            };
            // Server statuses are stored as the enum's int value. The six members are listed by
            // hand, and any other member has no choice.
            this.CampaignStatus = new List<ObjectBase>
            {
                new ObjectBase("有效", (int)BeidouCampaignStatus.Valid),
                new ObjectBase("暂停", (int)BeidouCampaignStatus.Pause),
                new ObjectBase("未开始", (int)BeidouCampaignStatus.Pending),
                new ObjectBase("已结束", (int)BeidouCampaignStatus.Completed),
                new ObjectBase("已下线", (int)BeidouCampaignStatus.Offline),
                new ObjectBase("已删除", (int)BeidouCampaignStatus.Delete)
            };
            this.AdGroupStatus = new List<ObjectBase>
            {
                new ObjectBase("有效", (int)BeidouAdGroupStatus.Valid),
                new ObjectBase("暂停", (int)BeidouAdGroupStatus.Pause),
                new ObjectBase("推广计划暂停", (int)BeidouAdGroupStatus.CampaignPaused),
                new ObjectBase("推广计划未开始", (int)BeidouAdGroupStatus.CampaignPending),
                new ObjectBase("推广计划已结束", (int)BeidouAdGroupStatus.CampaignCompleted),
                new ObjectBase("推广计划已下线", (int)BeidouAdGroupStatus.CampaignOffline),
                new ObjectBase("推广计划已删除", (int)BeidouAdGroupStatus.CampaignDeleted),
                new ObjectBase("已删除", (int)BeidouAdGroupStatus.Deleted)
            };
            this.CreativeStatus = new List<ObjectBase>
            {
                new ObjectBase("有效", (int)BeidouCreativeStatus.Valid),
                new ObjectBase("暂停", (int)BeidouCreativeStatus.Pause),
                new ObjectBase("审核中", (int)BeidouCreativeStatus.Checking),
                new ObjectBase("审核拒绝", (int)BeidouCreativeStatus.Refused),
                new ObjectBase("推广组暂停", (int)BeidouCreativeStatus.AdgroupPaused),
                new ObjectBase("推广组已删除", (int)BeidouCreativeStatus.AdgroupDeleted),
                new ObjectBase("推广计划暂停", (int)BeidouCreativeStatus.CampaignPaused),
                new ObjectBase("推广计划未开始", (int)BeidouCreativeStatus.CampaignPending),
                new ObjectBase("推广计划已结束", (int)BeidouCreativeStatus.CampaignCompleted),
                new ObjectBase("推广计划已下线", (int)BeidouCreativeStatus.CampaignOffline),
                new ObjectBase("推广计划已删除", (int)BeidouCreativeStatus.CampaignDeleted),
                new ObjectBase("已删除", (int)BeidouCreativeStatus.Deleted)
            };
            // Plain numbers 0 and 1 with no enum behind them.
            this.QTWordDisplayStatus = new List<ObjectBase>
            {
                new ObjectBase("有效", 0),
                new ObjectBase("搜索量过低", 1)
            };
            // Values are member-name strings from FlagList, not ints.
            this.AdGroupDisplayType = FlagList<AdgroupDisplayTypes>(t => BeidouObjectUtils.GetDisplayType(t));
            // The advanced filter offers each display type and the combinations the editor sets.
            this.AdGroupDisplayType_Advanced = new List<ObjectBase>(this.AdGroupDisplayType);
            // The stored value is the enum's ToString of the combined value, and its display text
            // comes from GetDisplayType.
            this.AdGroupDisplayType_Advanced.Add(NewFlag(AdgroupDisplayTypes.Fix | AdgroupDisplayTypes.Float));
            this.AdGroupDisplayType_Advanced.Add(NewFlag(AdgroupDisplayTypes.Fix | AdgroupDisplayTypes.Float | AdgroupDisplayTypes.Patch));
            this.AdGroupExcludeGenderType = FlagList<AdgroupExcludeGenderTypes>(t => BeidouObjectUtils.GetExcludeGenderTypeDisplayText(t));
            this.AdGroupTargetRangeType = new List<ObjectBase>();
            // Enum.GetValues returns one entry per member name, so two names with the same number
            // would repeat. Distinct keeps a single choice per value, stored as an int.
            foreach (AdgroupTargetRangeType type in Enum.GetValues(typeof(AdgroupTargetRangeType)).Cast<AdgroupTargetRangeType>().Distinct())
            {
                this.AdGroupTargetRangeType.Add(new ObjectBase(BeidouObjectUtils.GetRangeType(type), (int)type));
            }
            this.AdGroupTargetType = new List<ObjectBase>();
            this.AdGroupTargetTypeKVList = new List<KeyValuePair<ObjectBase, List<ObjectBase>>>();
            // Unlike the loops above, there is no Distinct here. Members that share a value would
            // each get their own entry.
            foreach (AdgroupTargetInfoType type in Enum.GetValues(typeof(AdgroupTargetInfoType)))
            {
                if (type == AdgroupTargetInfoType.None)
                {
                    continue;
                }
                // Target types are stored by their English name (GetFilterName reads them back
                // with GetTargetInfoTypeFromTypeName_En); the search-word type groups its query kinds.
                ObjectBase item = new ObjectBase(BeidouObjectUtils.GetTargetInfoType(type), type.ToString());
                this.AdGroupTargetType.Add(item);
                // Each target type gets a child list, even when it is empty, so
                // AdGroupTargetTypeKVList has one pair per AdGroupTargetType entry, in the same
                // order.
                List<ObjectBase> children = new List<ObjectBase>();
                // Only Query has sub-choices, one per AdgroupQueryInfoType member, also stored by
                // name.
                if (type == AdgroupTargetInfoType.Query)
                {
                    foreach (AdgroupQueryInfoType query in Enum.GetValues(typeof(AdgroupQueryInfoType)))
                    {
                        children.Add(new ObjectBase(BeidouObjectUtils.GetTargetQueryInfoType(query), query.ToString()));
                    }
                }
                this.AdGroupTargetTypeKVList.Add(new KeyValuePair<ObjectBase, List<ObjectBase>>(item, children));
            }
            // 1 means a schedule is set and 0 means none, with the true case listed first.
            this.CampaignSchedule = new List<ObjectBase>
            {
                new ObjectBase(BeidouObjectUtils.GetScheduleDisplayText(true), 1),
                new ObjectBase(BeidouObjectUtils.GetScheduleDisplayText(false), 0)
            };
            this.CampaignDevice = new List<ObjectBase>();
            // One choice per distinct DeviceType value, labelled by BeidouMobileUtil and stored as
            // an int.
            foreach (DeviceType type in Enum.GetValues(typeof(DeviceType)).Cast<DeviceType>().Distinct())
            {
                this.CampaignDevice.Add(new ObjectBase(BeidouMobileUtil.GetCampaignDevice(type), (int)type));
            }
            // The mobile device members are listed by hand, with All first.
            this.CampaignMobileDevice = new List<ObjectBase>
            {
                new ObjectBase("全部", (int)MobileDevices.All),
                new ObjectBase("iPhone", (int)MobileDevices.iPhone),
                new ObjectBase("iPad", (int)MobileDevices.iPad),
                new ObjectBase("Android", (int)MobileDevices.Android),
                new ObjectBase("其他", (int)MobileDevices.Other)
            };
            // 0 stands for all regions and 1 for chosen regions, as literal ints.
            this.AdgroupRegion = new List<ObjectBase>
            {
                new ObjectBase("全部地域", 0),
                new ObjectBase("自选地域", 1)
            };
            this.AdgroupInterest = new List<ObjectBase>();
            // Same pattern as the range type: distinct values, stored as ints.
            foreach (AdgroupInterestInfoType type in Enum.GetValues(typeof(AdgroupInterestInfoType)).Cast<AdgroupInterestInfoType>().Distinct())
            {
                this.AdgroupInterest.Add(new ObjectBase(BeidouObjectUtils.GetInterestInfoType(type), (int)type));
            }
            // 1 means the word creative has an icon and 0 means it has none.
            this.WordCreativeImg = new List<ObjectBase>
            {
                new ObjectBase("有图标", 1),
                new ObjectBase("无图标", 0)
            };
            // The standard image sizes of all display types, written as the creatives write
            // their size (width*height).
            this.ExtendImageCreativeSize = new List<ObjectBase>();
            // Each row is one width and height pair. The array has 19 rows.
            int[,] sizes = { { 760, 90 }, { 728, 90 }, { 580, 90 }, { 468, 60 }, { 960, 60 }, { 460, 60 }, { 640, 60 },
                { 960, 90 }, { 250, 250 }, { 200, 200 }, { 336, 280 }, { 300, 250 }, { 360, 300 }, { 160, 600 },
                { 120, 600 }, { 120, 270 }, { 250, 200 }, { 120, 120 }, { 400, 300 } };
            // GetLength(0) counts rows, not the 38 elements. For example, row 0 gives "760*90" as
            // both the display name and the stored value.
            for (int i = 0; i < sizes.GetLength(0); i++)
            {
                string size = sizes[i, 0] + "*" + sizes[i, 1];
                this.ExtendImageCreativeSize.Add(new ObjectBase(size, size));
            }
        }

        public List<ObjectBase> EditingStatus { get; private set; }
        public List<ObjectBase> ValidationStatus { get; private set; }
        public List<ObjectBase> Paused { get; private set; }
        public List<ObjectBase> CampaignStatus { get; private set; }
        public List<ObjectBase> AdGroupStatus { get; private set; }
        public List<ObjectBase> CreativeStatus { get; private set; }
        public List<ObjectBase> QTWordDisplayStatus { get; private set; }
        public List<ObjectBase> AdGroupDisplayType { get; private set; }
        public List<ObjectBase> AdGroupDisplayType_Advanced { get; private set; }
        public List<ObjectBase> AdGroupExcludeGenderType { get; private set; }
        public List<ObjectBase> AdGroupTargetRangeType { get; private set; }
        public List<ObjectBase> AdGroupTargetType { get; private set; }
        public List<KeyValuePair<ObjectBase, List<ObjectBase>>> AdGroupTargetTypeKVList { get; private set; }
        public List<ObjectBase> CampaignSchedule { get; private set; }
        public List<ObjectBase> CampaignDevice { get; private set; }
        public List<ObjectBase> CampaignMobileDevice { get; private set; }
        public List<ObjectBase> AdgroupRegion { get; private set; }
        public List<ObjectBase> AdgroupInterest { get; private set; }
        public List<ObjectBase> WordCreativeImg { get; private set; }

        public List<ObjectBase> ExtendImageCreativeSize { get; private set; }

        /// <summary>
        /// One entry per single flag of a [Flags] enum (None left out), stored as the enum's
        /// member name.
        /// </summary>
        private static List<ObjectBase> FlagList<T>(Func<T, string> name) where T : struct
        {
            List<ObjectBase> list = new List<ObjectBase>();
            // Distinct drops repeats when several member names share one value, and the first
            // member name returned is kept.
            foreach (T value in Enum.GetValues(typeof(T)).Cast<T>().Distinct())
            {
                if (Convert.ToInt32(value) != 0)
                {
                    list.Add(new ObjectBase(name(value), value.ToString()));
                }
            }
            return list;
        }

        /// <summary>
        /// Labels a combined display type with GetDisplayType and stores its ToString, matching the
        /// format FlagList uses for single members.
        /// </summary>
        private static ObjectBase NewFlag(AdgroupDisplayTypes type)
        {
            return new ObjectBase(BeidouObjectUtils.GetDisplayType(type), type.ToString());
        }
    }
}
