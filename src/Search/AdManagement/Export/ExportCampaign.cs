/*
 * Turns one campaign into a tab-separated export row, with the columns chosen by the export option
 * flags. BuildExportColumns fills ExportColumns with keys that are PhoenixCampaignProperty names,
 * each mapped to a header text. GetExportValue walks those keys, parses each back to the enum and
 * writes the matching formatted value plus a tab, so values line up with headers by key. The two
 * Converter overloads turn a schedule array into per-day text.
 */
using System;
using System.Linq;
using System.Text;
using com.phoenix.v2;

using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement.MobilePhoenix;


namespace GarveRel.Search.AdManagement.Export
{
    public class ExportCampaign : ExportSEMObjectBase
    {
        public ExportCampaign(ExportOptions option)
            : base(option)
        {
        }

        public ExportCampaign(PhoenixCampaign campaign, ExportOptions option)
            : base(campaign, option)
        {
        }

        protected override void BuildExportColumns()
        {
            // Clearing first means a repeated call rebuilds the columns instead of stacking them
            // on an earlier build; the name column is always the first one added.
            ExportColumns.Clear();
            ExportColumns.Add(PhoenixCampaignProperty.Name.ToString(), SR.ExportColumnName_CampaignName);

            // A structure-only export keeps just the name column and returns here, even when
            // HasProperty or ExtendInfo are also set.
            if ((ExportType & ExportOptions.Structure) == ExportOptions.Structure) {
                return;
            }

            // Flags are tested by masking, so options combine as bits; ExtendInfo adds columns
            // only inside this HasProperty branch.
            if ((ExportType & ExportOptions.HasProperty) == ExportOptions.HasProperty) {
                ExportColumns.Add(PhoenixCampaignProperty.CampaignStatus.ToString(), SR.ExportColumnName_CampaignStatus);
                ExportColumns.Add(PhoenixCampaignProperty.Pause.ToString(), SR.ExportColumnName_CampaignPause);
                ExportColumns.Add(PhoenixCampaignProperty.Budget.ToString(), SR.ExportColumnName_CampaignBudget);
                ExportColumns.Add(PhoenixCampaignProperty.ShowProb.ToString(), SR.ExportColumnName_CampaignShowProb);

                if ((ExportType & ExportOptions.ExtendInfo) == ExportOptions.ExtendInfo) {
                    ExportColumns.Add(PhoenixCampaignProperty.Schedule.ToString(), SR.ExportColumnName_CampaignSchedule);
                    ExportColumns.Add(PhoenixCampaignProperty.RegionTarget.ToString(), SR.ExportColumnName_CampaignRegionTarget);
                    ExportColumns.Add(PhoenixCampaignProperty.ExcludeWord.ToString(), SR.ExportColumnName_CampaignExcludeWord);
                    ExportColumns.Add(PhoenixCampaignProperty.ExactNegativeWord.ToString(), SR.ExportColumnName_CampaignExactNegativeWord);
                    ExportColumns.Add(PhoenixCampaignProperty.ExcludeIp.ToString(), SR.ExportColumnName_CampaignExcludeIp);
                    ExportColumns.Add(PhoenixCampaignProperty.BudgetOfflineTime.ToString(), SR.ExportColumnName_CampaignBudgetOfflineTime);
                    // The device column appears only for mobile-only accounts, while the
                    // price-ratio column after it is added in every extended export.
                    if (MobileWhiteListManager.IsMobileOnlyAccount()) {
                        ExportColumns.Add(PhoenixCampaignProperty.Device.ToString(), SR.ExportColumnName_CampaignDevice);
                    }
                    ExportColumns.Add(PhoenixCampaignProperty.MobilePriceRatio.ToString(), SR.ExportColumnName_CampaignPriceRatio);
                }
            }
        }

        protected override string GetExportValue()
        {
            // A null or non-campaign ExportObject makes the as-cast yield null, and the loop then
            // writes one bare tab per column, keeping the row as wide as the headers.
            PhoenixCampaign campaign = ExportObject as PhoenixCampaign;
            StringBuilder columnValue = new StringBuilder(1024);
            // Every cell, the last included, ends with a tab, so the row carries a trailing tab.
            foreach (string propertyValue in ExportColumns.Keys) {
                if (campaign == null) {
                    columnValue.Append('\t');
                    continue;
                }

                // Keys were made with ToString on the enum, so Enum.Parse gets them back; a key
                // that is not a PhoenixCampaignProperty name would throw here, and a property with
                // no case below writes nothing, not even a tab.
                switch ((PhoenixCampaignProperty)Enum.Parse(typeof(PhoenixCampaignProperty), propertyValue)) {
                    case PhoenixCampaignProperty.Name:
                        columnValue.Append(campaign.Name).Append('\t');
                        break;

                    case PhoenixCampaignProperty.CampaignStatus:
                        columnValue.Append(MaterialStatusEngine.GetCampaignStatusText(campaign.Status)).Append('\t');
                        break;

                    case PhoenixCampaignProperty.Pause:
                        columnValue.Append(PhoenixObjectUtils.GetPaused(campaign.Pause)).Append('\t');
                        break;

                    case PhoenixCampaignProperty.Budget:
                        columnValue.Append(PhoenixObjectUtils.GetCampaignPrice(campaign.Budget)).Append('\t');
                        break;

                    case PhoenixCampaignProperty.RegionTarget:
                        string regionText = PhoenixObjectUtils.GetRegionFullText(campaign.RegionTarget, "|");
                        columnValue.Append(regionText).Append('\t');
                        break;

                    case PhoenixCampaignProperty.Schedule:
                        // Null and empty schedules both give an empty cell; otherwise the per-day
                        // text from Converter is used.
                        string scheduleText = campaign.Schedule == null || campaign.Schedule.Length == 0
                                         ? string.Empty
                                         : Converter(campaign.Schedule);
                        columnValue.Append(scheduleText).Append('\t');
                        break;

                    case PhoenixCampaignProperty.ShowProb:
                        columnValue.Append(PhoenixObjectUtils.GetShowProb(campaign.ShowProb)).Append('\t');
                        break;

                    case PhoenixCampaignProperty.ExcludeWord:
                        // Lists are joined with '|', so [a, b] becomes 'a|b'; null gives an empty
                        // cell.
                        columnValue.Append(campaign.ExcludeWord == null ? string.Empty : string.Join("|", campaign.ExcludeWord)).Append('\t');
                        break;

                    case PhoenixCampaignProperty.ExactNegativeWord:
                        columnValue.Append(campaign.ExactNegativeWord == null ? string.Empty : string.Join("|", campaign.ExactNegativeWord)).Append('\t');
                        break;

                    case PhoenixCampaignProperty.ExcludeIp:
                        columnValue.Append(campaign.ExcludeIp == null
                                                     ? string.Empty
                                                     : string.Join("|", campaign.ExcludeIp)).Append('\t');
                        break;

                    case PhoenixCampaignProperty.BudgetOfflineTime:
                        // A missing offline time is written as '0' rather than as an empty cell.
                        columnValue.Append(campaign.BudgetOfflineTime == null ? "0" : PhoenixObjectUtils.GetCampaignBudgetOfflineTime(campaign.BudgetOfflineTime)).Append('\t');
                        break;

                    case PhoenixCampaignProperty.Device:
                        columnValue.Append(CampaignDeviceUtils.GetDeviceText(campaign.Device)).Append('\t');
                        break;

                    case PhoenixCampaignProperty.MobilePriceRatio:
                        // The ratio is shown only when the campaign targets all devices; any other
                        // device setting writes '-'.
                        if (campaign.Device == DeviceStatus.All) {
                            columnValue.Append(campaign.MobilePriceRatio).Append('\t');
                        }
                        else {
                            columnValue.Append("-").Append('\t');
                        }
                        break;
                }
            }

            return columnValue.ToString();
        }

        /// <summary>
        /// Sorts entries by weekDay and writes each day's label once, followed by all its
        /// 'start-end;' ranges, with '|' between days. If the sorted entries are Mon 8-12, Mon
        /// 14-20 and Wed 9-18, the result is the Mon label, '8-12;14-20;', '|', the Wed label,
        /// '9-18;'. OrderBy is stable, so ranges of one day keep their input order; null or empty
        /// input gives an empty string.
        /// </summary>
        private string Converter(ScheduleTypeSchedule[] values)
        {
            StringBuilder _ret = new StringBuilder();
            if (values != null && values.Length > 0) {
                var schedules = values.OrderBy(schedule => schedule.weekDay);
                // Writing the first day's label up front lets the first entry take the same-day
                // branch, so no leading '|' appears.
                ScheduleTypeScheduleWeekDay weekDay = schedules.First().weekDay;
                _ret.Append(Converter(weekDay));
                foreach (var schedule in schedules) {
                    if (schedule.weekDay == weekDay) {
                        _ret.Append(schedule.startTime + "-" + schedule.endTime + ";");
                    }
                    else {
                        weekDay = schedule.weekDay;
                        _ret.Append("|")
                            .Append(Converter(weekDay))
                            .Append(schedule.startTime + "-" + schedule.endTime + ";");
                    }
                }
            }
            return _ret.ToString();
        }

        /// <summary>
        /// Maps a weekday to its label from SR; any value outside the seven named days throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string Converter(ScheduleTypeScheduleWeekDay weekDay)
        {
            switch (weekDay) {
                case ScheduleTypeScheduleWeekDay.Sun:
                    return SR.ScheduleType_Sun;
                case ScheduleTypeScheduleWeekDay.Mon:
                    return SR.ScheduleType_Mon;
                case ScheduleTypeScheduleWeekDay.Tue:
                    return SR.ScheduleType_Tue;
                case ScheduleTypeScheduleWeekDay.Wed:
                    return SR.ScheduleType_Wed;
                case ScheduleTypeScheduleWeekDay.Thu:
                    return SR.ScheduleType_Thu;
                case ScheduleTypeScheduleWeekDay.Fri:
                    return SR.ScheduleType_Fri;
                case ScheduleTypeScheduleWeekDay.Sat:
                    return SR.ScheduleType_Sat;
                default:
                    throw new ArgumentOutOfRangeException("weekDay", "Value not supported!");
            }
        }

    }
}
