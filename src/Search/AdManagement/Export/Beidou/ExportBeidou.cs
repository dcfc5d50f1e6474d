/*
 * Turns Beidou campaigns, image creatives and performance figures into tab-separated export rows,
 * with one exporter class per kind of object, each built on ExportSEMObjectBase. Each class first
 * fills ExportColumns in BuildExportColumns, mapping a property-enum name to a Chinese header and
 * picking columns by testing ExportType bit flags. GetExportValue then walks those keys, parses
 * each back into its enum and appends one value and a tab per column, so the columns must be built
 * before values are read. Campaign schedules, stored as weekday stop periods, are rewritten as day
 * labels followed by the running hours left between the stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MaterialStatusEngine = GarveRel.Beidou.MaterialStatus.MaterialStatusEngine;
using System.Text;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.OnlineService.Proxy;
namespace GarveRel.Search.AdManagement.Export.Beidou
{
    /// <summary>
    /// Exports one BeidouCampaign; the constructor without a campaign passes only the options to
    /// the base.
    /// </summary>
    class BeidouExportCampaign : ExportSEMObjectBase
    {
        public BeidouExportCampaign(ExportOptions option) : base(option) { }

        public BeidouExportCampaign(BeidouCampaign campaign, ExportOptions option)
            : base(campaign, option)
        {
        }

        /// <summary>
        /// Each flag is tested with a mask, so other bits set alongside it do not matter.
        /// AccountPerformance wins: with it set, only HasProperty is consulted, and Structure,
        /// ExtendInfo and _isWhiteAcc play no part.
        /// </summary>
        protected override void BuildExportColumns()
        {
            // Cleared first so that a repeated call starts from an empty column set instead of
            // adding the same keys again.
            ExportColumns.Clear();
            if ((this.ExportType & ExportOptions.AccountPerformance) == ExportOptions.AccountPerformance)
            {
                ExportColumns.Add(BeidouCampaignProperty.Name.ToString(), "推广计划");				
                if ((this.ExportType & ExportOptions.HasProperty) == ExportOptions.HasProperty)
                {
                    ExportColumns.Add(BeidouCampaignProperty.Status.ToString(), "状态");					
                    ExportColumns.Add(BeidouCampaignProperty.Pause.ToString(), "启用/暂停");
                    ExportColumns.Add(BeidouCampaignProperty.Budget.ToString(), "预算");
                    ExportColumns.Add(BeidouCampaignProperty.StartTime.ToString(), "开始日期");
                    ExportColumns.Add(BeidouCampaignProperty.EndTime.ToString(), "结束日期");
                    ExportColumns.Add(BeidouCampaignProperty.Schedule.ToString(), "投放日程");
                }
            }
            else
            {
                ExportColumns.Add(BeidouCampaignProperty.Name.ToString(), "推广计划名称");
                // With Structure set, the campaign export stops at the name column, so ExtendInfo
                // and _isWhiteAcc are never consulted.
                if ((this.ExportType & ExportOptions.Structure) == ExportOptions.Structure)
                {
                    return;
                }
                ExportColumns.Add(BeidouCampaignProperty.Status.ToString(), "推广计划状态");
                ExportColumns.Add(BeidouCampaignProperty.Pause.ToString(), "推广计划启用/暂停信息");
                ExportColumns.Add(BeidouCampaignProperty.Budget.ToString(), "推广计划每日预算");
                ExportColumns.Add(BeidouCampaignProperty.StartTime.ToString(), "开始时间");
                ExportColumns.Add(BeidouCampaignProperty.EndTime.ToString(), "结束时间");
                if ((this.ExportType & ExportOptions.ExtendInfo) == ExportOptions.ExtendInfo)
                {
                    ExportColumns.Add(BeidouCampaignProperty.Schedule.ToString(), "投放日程");
                }
                // When _isWhiteAcc is set, device type and mobile OS columns surround the price
                // ratio; otherwise the ratio column is added alone.
                if (this._isWhiteAcc)
                {
                    ExportColumns.Add(BeidouCampaignProperty.Device.ToString(), "推广类型");
                    ExportColumns.Add(BeidouCampaignProperty.MobilePriceRatio.ToString(), "移动出价比例");
                    ExportColumns.Add(BeidouCampaignProperty.MobileOS.ToString(), "移动操作系统");
                }
                else
                {
                    ExportColumns.Add(BeidouCampaignProperty.MobilePriceRatio.ToString(), "移动出价比例");
                }
            }        
        }

        /// <summary>
        /// Builds one row with one tab-terminated field per column key, in the order the keys
        /// enumerate, so the row always ends with a tab. When ExportObject is missing or is not a
        /// BeidouCampaign, only tabs are written, which keeps an empty row aligned with the
        /// headers.
        /// </summary>
        protected override string GetExportValue()
        {
            BeidouCampaign campaign = ExportObject as BeidouCampaign;
            StringBuilder sb = new StringBuilder(1024);
            foreach (string key in this.ExportColumns.Keys)
            {
                if (campaign == null)
                {
                    sb.Append('\t');
                }
                else
                {
                    // Enum.Parse throws on any key that is not a BeidouCampaignProperty name, so
                    // every column must be added through the enum's ToString as above.
                    BeidouCampaignProperty property = (BeidouCampaignProperty)Enum.Parse(typeof(BeidouCampaignProperty), key);
                    switch (property)
                    {
                        // These three properties append nothing, not even a tab. They are never
                        // added as columns here, but if one were, every later field would sit
                        // under the wrong header.
                        case BeidouCampaignProperty.Id:
                        case BeidouCampaignProperty.UserStatus:
                        case BeidouCampaignProperty.SubLinks:
                            continue;
                        case BeidouCampaignProperty.Status:
                            sb.Append(MaterialStatusEngine.GetCampaignStatusText(campaign.Status.ToString())).Append('\t');
                            continue;
                        case BeidouCampaignProperty.Name:
                            sb.Append(campaign.Name).Append('\t');
                            continue;
                        case BeidouCampaignProperty.Pause:
                            sb.Append(BeidouObjectUtils.GetPaused(campaign.Pause)).Append('\t');
                            continue;
                        case BeidouCampaignProperty.Budget:
                            sb.Append(campaign.Budget).Append('\t');
                            continue;
                        case BeidouCampaignProperty.StartTime:
                            // A missing start date prints a dash, and dates are written as
                            // year-month-day with no time part.
                            sb.Append(campaign.StartTime == null ? "-" : ((DateTime)campaign.StartTime).ToString("yyyy-MM-dd")).Append('\t');
                            continue;
                        case BeidouCampaignProperty.EndTime:
                            // A missing end date prints a fixed open-ended text rather than a
                            // dash.
                            sb.Append(campaign.EndTime == null ? "不限" : ((DateTime)campaign.EndTime).ToString("yyyy-MM-dd")).Append('\t');
                            continue;
                        case BeidouCampaignProperty.Schedule:
                            // A null or empty schedule means there are no stop periods and prints
                            // a fixed text; any other schedule is rewritten by Converter.
                            string schedule = campaign.Schedule == null || campaign.Schedule.Length == 0 ? "全部" : Converter(campaign.Schedule);
                            sb.Append(schedule).Append('\t');
                            continue;
                        case BeidouCampaignProperty.Device:
                            sb.Append(BeidouMobileUtil.GetCampaignDevice(campaign.Device)).Append('\t');
                            continue;
                        case BeidouCampaignProperty.MobilePriceRatio:
                            // For campaigns whose Device is OnlyM, a dash replaces the ratio
                            // value.
                            sb.Append(campaign.Device == DeviceType.OnlyM ? "-" : campaign.MobilePriceRatio.ToString()).Append('\t');
                            continue;
                        case BeidouCampaignProperty.MobileOS:
                            sb.Append(BeidouMobileUtil.GetCampaignMobileDevice(campaign)).Append('\t');
                            continue;                            
                    }
                }
            }

            return sb.ToString();
        }
            
        /// <summary>
        /// Renders weekly stop periods as running hours per day. Days 1 to 7 appear in order, each
        /// as its label followed by the hour ranges outside its stops, and days are joined by |.
        /// Days with no stop get 0-24, and a day whose stop covers 0-24 is left out. For example,
        /// stops Tue 0-8 and Tue 20-24 give Mon0-24;|Tue8-20;|Wed0-24; and so on through Sun0-24;,
        /// with labels taken from SR.
        /// </summary>
        private string Converter(ScheduleType[] values)
        {
            StringBuilder weekDaySpan = new StringBuilder();
            if (values != null && values.Length > 0)
            {
                // OrderBy is stable and sorts only by weekDay, so stops on the same day keep their
                // input order and must already be in ascending start order. The sequence is
                // deferred and is sorted again on each First() call and by the foreach.
                IEnumerable<ScheduleType> orderedWeekDayValues = values.OrderBy(schedule => schedule.weekDay);

                //起始天数不一定是从周一开始的
                int startWeekDay = orderedWeekDayValues.First().weekDay;

                int endTime = 0;
                int i = 1;
                // bNotFigureOut records whether any day has been written yet, so that | is written
                // before every later label and appears only between days.
                bool bNotFigureOut = false;

                // Days before the first day with a stop have no stops and are written as whole
                // days. For example, a first stop on day 3 writes days 1 and 2 as 0-24.
                for (; startWeekDay > i; i++)
                {
                    if (bNotFigureOut)
                    {
                        weekDaySpan.Append("|");
                    }
                    weekDaySpan.Append(Converter(i)).Append("0-24;");
                    bNotFigureOut = true;
                }

                // startTime and endTime bound the part of the current day not yet written. endTime
                // stays 24, and each stop moves startTime past itself.
                int startTime = 0;

                endTime = 24;
                string selectedSchedule = string.Empty;
                // The day label is written only when the first stop is not the whole day. A 0-24
                // stop leaves start=24, end=24, and the tail check then writes nothing for that
                // day.
                if (orderedWeekDayValues.First().endTime - orderedWeekDayValues.First().startTime != 24)
                {
                    if (bNotFigureOut)
                    {
                        weekDaySpan.Append("|");
                    }
                    weekDaySpan.Append(Converter(startWeekDay));
                    bNotFigureOut = true;
                }

                foreach (ScheduleType schedule in orderedWeekDayValues)
                {
                    // Each further stop on the same day emits the running range before it.
                    if (schedule.weekDay == startWeekDay)
                    {
                        selectedSchedule = GetSelectedSchedule(ref startTime, ref endTime, schedule.startTime, schedule.endTime);
                        if (!string.IsNullOrEmpty(selectedSchedule))
                        {
                            weekDaySpan.Append(selectedSchedule);
                        }
                    }
                    else
                    {
                        // On reaching a new day, the rest of the previous day after its last stop
                        // is flushed; for example, after a 12-14 stop the window 14-24 is written.
                        // The check skips a window emptied by a stop ending at 24, and also an
                        // untouched 0-24 window, whose day wrote no label.
                        if (startTime != endTime && endTime - startTime != 24)
                        {
                            weekDaySpan.Append(startTime + "-" + endTime + ";");	
                        }

                        startTime = 0;
                        endTime = 24;
                        // Days between two stop days have no stops and are written as 0-24,
                        // advancing startWeekDay one day at a time until it sits just before the
                        // new day.
                        while (schedule.weekDay > startWeekDay + 1)
                        {
                            if (bNotFigureOut)
                            {
                                weekDaySpan.Append("|");
                            }
                            weekDaySpan.Append(Converter(startWeekDay + 1)).Append("0-24;");
                            bNotFigureOut = true;

                            startWeekDay++;
              
                        }

                        startWeekDay = schedule.weekDay;

                        // A whole-day stop on a later day writes no label and leaves the window at
                        // 0-24, which the next flush check then ignores.
                        if (schedule.endTime - schedule.startTime != 24)
                        {
                            if (bNotFigureOut)
                            {
                                weekDaySpan.Append("|");
                            }
                            weekDaySpan.Append(Converter(startWeekDay));
                            bNotFigureOut = true;

                            selectedSchedule = GetSelectedSchedule(ref startTime, ref endTime, schedule.startTime, schedule.endTime);
                            if (!string.IsNullOrEmpty(selectedSchedule))
                            {
                                weekDaySpan.Append(selectedSchedule);
                            }
                        }
                    }
                }

                // Flushes the remaining window of the last stop day by the same rule used at a day
                // change.
                if (startTime != endTime && endTime - startTime != 24)
                {
                    weekDaySpan.Append(startTime + "-" + endTime + ";");
                }

                // Days after the last stop day are written as whole days through 7. The loop
                // condition keeps startWeekDay + 1 at 7 or below, which Converter accepts.
                while (startWeekDay < 7)
                {
                    if (bNotFigureOut)
                    {
                        weekDaySpan.Append("|");
                    }
                    weekDaySpan.Append(Converter(startWeekDay + 1)).Append("0-24;");
                    bNotFigureOut = true;

                    startWeekDay++;
                }
            }

            return weekDaySpan.ToString();
        }

        /// <summary>
        /// Returns the running range from start up to a stop and moves start to the stop's end. A
        /// stop that begins exactly at start has no running time before it, so nothing is returned.
        /// For example, start 0 and stop 12-14 return 0-12; and leave start at 14. end is only read
        /// here, never changed.
        /// </summary>
        private string GetSelectedSchedule(ref int start, ref int end, int stop_start, int stop_end)
        {
            // A stop covering the whole remaining window moves start to end. This is how a
            // 0-24 stop keeps the day out of the output.
            if (stop_start == start && stop_end == end)
            {
                start = stop_end;
                return string.Empty;
            }

            if (stop_start == start)
            {
                start = stop_end;
                return string.Empty;
            }
            string selectedSchedule = start + "-" + stop_start + ";";

            start = stop_end;     
            return selectedSchedule;
        }

        /// <summary>
        /// Maps 1 to 6 to the SR labels ScheduleType_Mon through ScheduleType_Sat and 7 to
        /// ScheduleType_Sun. Any other number, including a stored weekDay outside 1 to 7, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string Converter(int weekDay)
        {
            switch (weekDay)
            {
                case 7:
                    return SR.ScheduleType_Sun;
                case 1:
                    return SR.ScheduleType_Mon;
                case 2:
                    return SR.ScheduleType_Tue;
                case 3:
                    return SR.ScheduleType_Wed;
                case 4:
                    return SR.ScheduleType_Thu;
                case 5:
                    return SR.ScheduleType_Fri;
                case 6:
                    return SR.ScheduleType_Sat;
                default:
                    throw new ArgumentOutOfRangeException("weekDay", "Value not supported!");
            }
        }
    }

    /// <summary>
    /// Exports one BeidouImageCreative; its columns exist only for account-performance exports.
    /// </summary>
    class BeidouExportImageAd : ExportSEMObjectBase
    {
        public BeidouExportImageAd(ExportOptions option) : base(option) { }

        public BeidouExportImageAd(BeidouImageCreative adGroup, ExportOptions option)
            : base(adGroup, option)
        { 
        }

        /// <summary>
        /// Without the AccountPerformance flag no columns are added, so GetExportValue then returns
        /// an empty string.
        /// </summary>
        protected override void BuildExportColumns()
        {
            ExportColumns.Clear();
            if ((this.ExportType & ExportOptions.AccountPerformance) == ExportOptions.AccountPerformance)
            {                
                ExportColumns.Add(BeidouImageCreativeProperty.CampaignName.ToString(), "推广计划");
                ExportColumns.Add(BeidouImageCreativeProperty.AdGroupName.ToString(), "推广组");
                ExportColumns.Add(BeidouImageCreativeProperty.Title.ToString(), "图片名称");
                ExportColumns.Add(BeidouImageCreativeProperty.Url.ToString(), "图片地址");
                if ((this.ExportType & ExportOptions.HasProperty) == ExportOptions.HasProperty)
                {
                    ExportColumns.Add(BeidouImageCreativeProperty.LinkUrl.ToString(), "点击链接");
                    ExportColumns.Add(BeidouImageCreativeProperty.ShowUrl.ToString(), "显示链接");
                    ExportColumns.Add(BeidouImageCreativeProperty.Status.ToString(), "状态");
                    ExportColumns.Add(BeidouImageCreativeProperty.Pause.ToString(), "启用/暂停");
                }
            }
        }

        /// <summary>
        /// Uses the same row format as the campaign export: a tab after each field, and only tabs
        /// when ExportObject is not a BeidouImageCreative.
        /// </summary>
        protected override string GetExportValue()
        {
            BeidouImageCreative ad = ExportObject as BeidouImageCreative;
            StringBuilder sb = new StringBuilder(1024);
            foreach (string key in this.ExportColumns.Keys)
            {
                if (ad == null)
                {
                    sb.Append('\t');
                }
                else
                {
                    BeidouImageCreativeProperty property = (BeidouImageCreativeProperty)Enum.Parse(typeof(BeidouImageCreativeProperty), key);
                    switch (property)
                    {
                        case BeidouImageCreativeProperty.CampaignName:
                            sb.Append(ad.CampaignName).Append('\t');
                            continue;
                        case BeidouImageCreativeProperty.AdGroupName:
                            sb.Append(ad.AdGroupName).Append('\t');
                            continue;
                        case BeidouImageCreativeProperty.Url:
                            // The Url column shows ImageFullName, or a dash when it is null or
                            // empty.
                            sb.Append(string.IsNullOrEmpty(ad.ImageFullName) ? "-" : ad.ImageFullName).Append('\t');
                            continue;
                        case BeidouImageCreativeProperty.LinkUrl:
                            sb.Append(ad.LinkUrl).Append('\t');
                            continue;
                        case BeidouImageCreativeProperty.ShowUrl:
                            sb.Append(ad.ShowUrl).Append('\t');
                            continue;
                        case BeidouImageCreativeProperty.Status:
                            sb.Append(MaterialStatusEngine.GetAdStatusText(ad.Status.ToString())).Append('\t');
                            continue;
                        case BeidouImageCreativeProperty.Pause:
                            sb.Append(BeidouObjectUtils.GetPaused(ad.Pause)).Append('\t');
                            continue;
                        case BeidouImageCreativeProperty.Title:
                            sb.Append(ad.Title).Append('\t');
                            continue;
                        // Any other property appends nothing, so only the keys handled above keep
                        // the row aligned with its headers.
                        default:
                            continue;
                    }
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Exports the performance figures attached to any SEMObjectBase, not the object's own
    /// properties.
    /// </summary>
    class BeidouExportSEMObjectPerf : ExportSEMObjectBase
    {
        public BeidouExportSEMObjectPerf(ExportOptions option) : base(option) { }

        public BeidouExportSEMObjectPerf(SEMObjectBase semObject, ExportOptions option)
            : base(semObject, option)
        {
        }

        protected override void BuildExportColumns()
        {
            ExportColumns.Clear();
            
            AddPerfColumn();
        }

        /// <summary>
        /// Virtual so that a derived exporter can change the performance columns. Each key it adds
        /// must be handled in GetExportValue's switch, or that column gets no field at all.
        /// </summary>
        protected virtual void AddPerfColumn()
        {
            ExportColumns.Add(BeidouPerfProperty.Srchs.ToString(), "展现次数");
            ExportColumns.Add(BeidouPerfProperty.Srchuv.ToString(), "展现独立访客");
            ExportColumns.Add(BeidouPerfProperty.Srsur.ToString(), "展现频次");

            ExportColumns.Add(BeidouPerfProperty.Clicks.ToString(), "点击次数");
            ExportColumns.Add(BeidouPerfProperty.Clickuv.ToString(), "点击独立访客");            
            // The headers of the two rate columns state that the exported value is in units of
            // 1/10000, so the numbers are scaled rather than percentages.
            ExportColumns.Add(BeidouPerfProperty.CTR.ToString(), "点击率(1/10000:点击率=列值×1/10000)");            
            ExportColumns.Add(BeidouPerfProperty.Cusur.ToString(), "独立访客点击率(1/10000:独立访客点击率=列值×1/10000)");            
            ExportColumns.Add(BeidouPerfProperty.ACP.ToString(), "平均点击价格");
            ExportColumns.Add(BeidouPerfProperty.Cocur.ToString(), "平均独立访客点击价格");
            ExportColumns.Add(BeidouPerfProperty.CPM.ToString(), "千次展现成本");
            ExportColumns.Add(BeidouPerfProperty.Cost.ToString(), "总费用");
            ExportColumns.Add(BeidouPerfProperty.DirectTrans.ToString(), "直接转化");
            ExportColumns.Add(BeidouPerfProperty.InDirectTrans.ToString(), "间接转化");
        }

        /// <summary>
        /// Unlike the other exporters here, a missing object does not produce bare tabs. perf stays
        /// null and is still passed to the BeidouObjectUtils formatters, so what appears then
        /// depends on them. perf is also null when Performance is not a BeidouSimplePerfBase.
        /// </summary>
        protected override string GetExportValue()
        {
            BeidouSimplePerfBase perf = null;
            if (ExportObject != null)
            {
                perf = ExportObject.Performance as BeidouSimplePerfBase;
            }

            StringBuilder sb = new StringBuilder(1024);
            foreach (string key in this.ExportColumns.Keys)
            {
                // Enum.Parse throws on any key that is not a BeidouPerfProperty name, including a
                // key added by a subclass without using the enum.
                BeidouPerfProperty property = (BeidouPerfProperty)Enum.Parse(typeof(BeidouPerfProperty), key);
                switch (property)
                {
                    case BeidouPerfProperty.CTR:
                    case BeidouPerfProperty.Cusur:
                        // The two rate columns use the Extend formatter. Both formatters take
                        // BeidouExportManagement.Instance.EndTime, so every row is formatted
                        // against the one end time held by that shared instance.
                        sb.Append(BeidouObjectUtils.GetPerfDisplayValueExtend(perf, property, BeidouExportManagement.Instance.EndTime)).Append('\t');
                        break;
                    case BeidouPerfProperty.Srchs:
                    case BeidouPerfProperty.Clicks:                    
                    case BeidouPerfProperty.Cost:
                    case BeidouPerfProperty.ACP:
                    case BeidouPerfProperty.CPM:
                    case BeidouPerfProperty.Clickuv:
                    case BeidouPerfProperty.Srchuv:
                    case BeidouPerfProperty.Srsur:
                    case BeidouPerfProperty.Cocur:
                    case BeidouPerfProperty.DirectTrans:
                    case BeidouPerfProperty.InDirectTrans:
                        sb.Append(BeidouObjectUtils.GetPerfDisplayValue(perf, property, BeidouExportManagement.Instance.EndTime)).Append('\t');
                        break;
                }
            }

            return sb.ToString();
        }
    }
}
