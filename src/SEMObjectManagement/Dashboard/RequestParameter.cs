using System;

using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.Dashboard
{
    /// <summary>
    /// What one dashboard report download asks for: the account and its user, the days, the
    /// metrics, and the folder the report files go to.
    /// </summary>
    public class RequestParameter : ICloneable
    {
        public DistributionTypes Platform { get; set; }

        public string Format { get; set; }

        public string Name { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public SEMAccountBase Account { get; set; }

        public SEMUserBase User { get; set; }

        /// <summary>
        /// The download runs in the background, without the progress dialog.
        /// </summary>
        public bool DownloadBack { get; set; }

        /// <summary>
        /// The folder of this run's report files.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// The metrics to download (click, cost, impression, ...).
        /// </summary>
        public string[] PerformanceData { get; set; }

        /// <summary>
        /// A copy whose properties can be set without changing this one.
        /// </summary>
        public object Clone()
        {
            var copy = (RequestParameter)MemberwiseClone();
            if (PerformanceData != null)
            {
                copy.PerformanceData = (string[])PerformanceData.Clone();
            }
            return copy;
        }
    }
}
