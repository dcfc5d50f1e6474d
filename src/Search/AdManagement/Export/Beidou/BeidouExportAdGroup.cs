/*
 * Turns one Beidou ad group into a single tab-separated row whose fields line up with a header
 * row. BuildExportColumns fills ExportColumns according to the ExportType flags, using
 * BeidouAdGroupProperty member names as keys and display headers as values. GetExportValue walks
 * those keys, parses each one back to the enum and appends the matching value of the ad group, so
 * the column set built last decides both which fields appear and their order. A column and its
 * value case have to be added together: the switch is the only place where a key becomes a field.
 */
using System;
using System.Text;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.MaterialStatus;

namespace GarveRel.Search.AdManagement.Export.Beidou
{
    /// <summary>
    /// Exports one Beidou ad group as a tab-separated row. Like the campaign export, the
    /// account-performance layout names the campaign and the group; the structure layout carries
    /// the group name only; the full layout adds status, pause state, bid and targeting.
    /// </summary>
    class BeidouExportAdGroup : ExportSEMObjectBase
    {
        public BeidouExportAdGroup(ExportOptions option)
            : base(option)
        {
        }

        public BeidouExportAdGroup(BeidouAdGroup adGroup, ExportOptions option)
            : base(adGroup, option)
        {
        }

        /// <summary>
        /// Column keys are BeidouAdGroupProperty member names; GetExportValue parses them back.
        /// </summary>
        protected override void BuildExportColumns()
        {
            // Clearing first means a second build replaces the earlier column set instead of
            // adding to it, so a change of ExportType between builds is taken into account.
            ExportColumns.Clear();
            // This branch is chosen whenever the AccountPerformance bit is set, whatever the other
            // bits are. For example, AccountPerformance | Structure still gets the campaign and
            // group name, because the Structure test only runs in the else branch.
            if ((this.ExportType & ExportOptions.AccountPerformance) == ExportOptions.AccountPerformance)
            {
                ExportColumns.Add(BeidouAdGroupProperty.CampaignName.ToString(), "推广计划");
                ExportColumns.Add(BeidouAdGroupProperty.Name.ToString(), "推广组");
                // Here HasProperty adds status, pause and bid, but none of the targeting columns
                // of the full layout, giving at most five columns.
                if ((this.ExportType & ExportOptions.HasProperty) == ExportOptions.HasProperty)
                {
                    ExportColumns.Add(BeidouAdGroupProperty.AdGroupStatus.ToString(), "状态");
                    ExportColumns.Add(BeidouAdGroupProperty.Pause.ToString(), "启用/暂停");
                    ExportColumns.Add(BeidouAdGroupProperty.Price.ToString(), "出价");
                }
            }
            else
            {
                ExportColumns.Add(BeidouAdGroupProperty.Name.ToString(), "推广组名称");
                // Structure export carries only the ad group name.
                if ((this.ExportType & ExportOptions.Structure) == ExportOptions.Structure)
                {
                    return;
                }
                // With neither AccountPerformance nor Structure set, the row ends up with eight
                // columns: the name plus these seven.
                ExportColumns.Add(BeidouAdGroupProperty.AdGroupStatus.ToString(), "推广组状态");
                ExportColumns.Add(BeidouAdGroupProperty.Pause.ToString(), "推广组启用/暂停信息");
                ExportColumns.Add(BeidouAdGroupProperty.Price.ToString(), "推广组出价");
                ExportColumns.Add(BeidouAdGroupProperty.DisplayType.ToString(), "展现类型");
                ExportColumns.Add(BeidouAdGroupProperty.TargetRangeType.ToString(), "投放网络");
                ExportColumns.Add(BeidouAdGroupProperty.AdGroupTargetType.ToString(), "受众行为");
                ExportColumns.Add(BeidouAdGroupProperty.ExcludeGenderType.ToString(), "性别");
            }
        }

        protected override string GetExportValue()
        {
            // The as cast yields null when ExportObject is null or is not a BeidouAdGroup, and
            // then every column takes the empty-field path below.
            BeidouAdGroup adGroup = ExportObject as BeidouAdGroup;
            StringBuilder sb = new StringBuilder(1024);
            foreach (string key in this.ExportColumns.Keys)
            {
                // A missing ad group still writes one tab per column, so the row stays aligned
                // with the header.
                if (adGroup == null)
                {
                    sb.Append('\t');
                    continue;
                }
                // Parsing only succeeds because the keys were built with ToString of this same
                // enum. A key that is not a member name throws ArgumentException, and a member
                // without a case here writes no field and no tab.
                switch ((BeidouAdGroupProperty)Enum.Parse(typeof(BeidouAdGroupProperty), key))
                {
                    case BeidouAdGroupProperty.CampaignName:
                        // Name fields are written as they are, and a null string appends nothing,
                        // so the field is empty but its tab is still written.
                        sb.Append(adGroup.CampaignName).Append('\t');
                        break;
                    case BeidouAdGroupProperty.Name:
                        sb.Append(adGroup.Name).Append('\t');
                        break;
                    case BeidouAdGroupProperty.AdGroupStatus:
                        // From here on, values pass through display-text helpers instead of being
                        // written raw, so the row holds readable text rather than codes.
                        sb.Append(MaterialStatusEngine.GetAdGroupStatusText(adGroup.Status)).Append('\t');
                        break;
                    case BeidouAdGroupProperty.Pause:
                        sb.Append(BeidouObjectUtils.GetPaused(adGroup.Pause)).Append('\t');
                        break;
                    case BeidouAdGroupProperty.Price:
                        sb.Append(BeidouObjectUtils.GetAdGroupPrice(adGroup.Price)).Append('\t');
                        break;
                    case BeidouAdGroupProperty.DisplayType:
                        sb.Append(BeidouObjectUtils.GetDisplayType(adGroup.DisplayType)).Append('\t');
                        break;
                    case BeidouAdGroupProperty.TargetRangeType:
                        sb.Append(BeidouObjectUtils.GetRangeType(adGroup.TargetRangeType)).Append('\t');
                        break;
                    case BeidouAdGroupProperty.AdGroupTargetType:
                        sb.Append(BeidouObjectUtils.GetTargetInfoType(adGroup.AdGroupTargetType)).Append('\t');
                        break;
                    case BeidouAdGroupProperty.ExcludeGenderType:
                        sb.Append(BeidouObjectUtils.GetExcludeGenderTypeDisplayText(adGroup.ExcludeGenderType)).Append('\t');
                        break;
                }
            }
            // Every field, the last one included, ends with a tab, so a row of n columns holds
            // exactly n tabs.
            return sb.ToString();
        }
    }
}
