/*
 * One limit, MaximumBulkKRNumber, fixed at 10 as a compile-time constant.
 */
namespace GarveRel.PhoenixManagementObjects.KR
{
    public static class KRConstants
    {
        public const int MaximumBulkKRNumber = 10;
    }
}
