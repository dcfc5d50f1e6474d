/*
 * Load progress values: Initial 0, Loading 1, Partial 2, Completed 3.
 */
namespace GarveRel.SEMObjects
{
    public enum LoadStatus
    {
        Initial = 0,
        Loading = 1,
        Partial = 2,
        Completed = 3
    }
}
