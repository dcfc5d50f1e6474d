/*
 * Builds a cache key from a report request's type, detail level, time unit, platform, day range,
 * performance fields and attributes, joined by "|".
 */
using System.Linq;

using com.phoenix.v2;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    /// <summary>
    /// Turns a report request into a string that is equal for requests asking for the same report.
    /// </summary>
    public static class STReportRequestTypeUtil
    {
        public static string ToHashString(ReportRequestType request)
        {
            if (request == null)
            {
                return string.Empty;
            }
            // Attributes become key=v1,v2 pairs joined by ";", and their order and that of
            // performanceData change the string; statIds are left out, and STDataManager covers
            // them by adding the object IDs to its key.
            string attributes = request.attributes == null ? "" : string.Join(";", request.attributes.Select(a =>
                a.key + "=" + (a.value == null ? "" : string.Join(",", a.value))));
            return string.Join("|", new string[]
            {
                request.reportType.ToString(),
                request.levelOfDetails.ToString(),
                request.unitOfTime.ToString(),
                request.platform.ToString(),
                request.startDate.ToString("yyyyMMdd"),
                request.endDate.ToString("yyyyMMdd"),
                request.performanceData == null ? "" : string.Join(",", request.performanceData),
                attributes
            });
        }
    }
}
