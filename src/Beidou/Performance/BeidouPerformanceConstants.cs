/*
 * Holds the earliest dates for which overall, keyword and extended property data can be requested.
 * It also holds a default statistics interval in days and a maximum day span read once from
 * configuration.
 */
using System;
using GarveRel.Beidou.OnlineService.Manager;
using GarveRel.SEMObjects;
using GarveRel.Shared.ConfigManage;

namespace GarveRel.Beidou.Performance
{
    public static class BeidouPerformanceConstants
    {
        #region Aggregation Statisitcs

        public static readonly DateTime MinimumStartDate = new DateTime(2010, 8, 13);
        public static readonly DateTime BeidouKeywordMinimumStartDate = new DateTime(2011, 6, 23);
        public static readonly DateTime BeidouExtendPropertyMinimumStartDate = new DateTime(2012, 10, 21);

        public const int DefaultStatisticsDateRangInterval = 360;

        /// <summary>
        /// 最大的天数跨度
        /// </summary>
        public static readonly int MaxPerformanceDateRangInterval;

        #endregion

        static BeidouPerformanceConstants()
        {
            IFileConfig fileConfig = ConfigService.GetConfigService<IFileConfig>();
            int maxPerformanceDateRangInterval_string = 0;
            // If the MaxPerformanceDateRangInterval setting does not parse as an integer, the
            // field keeps its default of 0.
            if (Int32.TryParse(fileConfig["MaxPerformanceDateRangInterval"], out maxPerformanceDateRangInterval_string))
            {
                MaxPerformanceDateRangInterval = maxPerformanceDateRangInterval_string;
            }
        }
    }
}
