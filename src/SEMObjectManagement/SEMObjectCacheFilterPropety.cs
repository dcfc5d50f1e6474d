/*
 * Filter property names for the cache, with one member so far.
 */
namespace GarveRel.SEMObjectManagement
{
    public enum SEMObjectCacheFilterPropety
    {
        CacheFilterNumber
    }
}
