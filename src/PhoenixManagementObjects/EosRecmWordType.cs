/*
 * Four word types numbered 0 to 3; ALL is 2, not the last value.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum EosRecmWordType
    {
        Expand = 0,
        Template = 1,
        ALL = 2,
        Second = 3
    }
}
