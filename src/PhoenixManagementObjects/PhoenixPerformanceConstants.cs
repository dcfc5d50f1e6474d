using System;
using GarveRel.Shared.ConfigManage;

namespace GarveRel.PhoenixManagementObjects
{
    public static class PhoenixPerformanceConstants
    {
        /// <summary>
        /// Gets the default statistics DateRang interval. The System only supports368 daysone year ago. In order to set the interval safe, interval of the data range is set to 360.
        /// </summary>
        /// <value>The default statistics DateRang interval.</value>
        public const int DefaultStatisticsDateRangInterval = 360;

        /// <summary>
        /// Gets the minimum start date of Performance.
        /// </summary>
        public static readonly DateTime MinimumStartDate = new DateTime(2009, 12, 1);

        /// <summary>
        /// Stays 0 when the config key is missing or not a valid integer.
        /// </summary>
        public static readonly int MaxPerformanceDateRangInterval;

        static PhoenixPerformanceConstants()
        {
            // Runs once, on first use of the class, so config changes after that are not seen.
            IFileConfig fileConfig = ConfigService.GetConfigService<IFileConfig>();
            int configValue = 0;

            // MaxPerformanceDateRangInterval
            if (Int32.TryParse(fileConfig["MaxPerformanceDateRangInterval"], out configValue))
                MaxPerformanceDateRangInterval = configValue;
        }
    }
}
