/*
 * Date range set kinds; All is zero, so it is the default.
 */
namespace GarveRel.SEMObjectManagement.Report.PerfOrder
{
    public enum PerfDateRangeSetType
    {
        All = 0,
        Complete = 1,
        NoConversion = 2,
        NoImpression = 3
    }
}
