/*
 * Three keyword properties numbered 0 to 2: Keyword, POS and PV.
 */
namespace GarveRel.PhoenixManagementObjects.KT
{
    public enum KTKeywordProperty
    {
        Keyword = 0,
        POS = 1,
        PV = 2
    }
}
