/*
 * Filter effect levels numbered 0 to 2, so Effective is the default value.
 */
namespace GarveRel.Search.AdManagement.Filter
{
    public enum FilterAffectStatus
    {
        Effective = 0,
        PartEffect = 1,
        NotEffect = 2,
    }
}
