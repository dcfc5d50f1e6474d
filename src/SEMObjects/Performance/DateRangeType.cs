/*
 * Date range choices numbered implicitly from LastSevenDays 0 to NotSet 5.
 */
namespace GarveRel.SEMObjects.Performance
{
    public enum DateRangeType
    {
        LastSevenDays,
        LastThirtyDays,
        LastMonthToToday,
        ThisMonthToToday,
        Customer,
        NotSet
    }
}
