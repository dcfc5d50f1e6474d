/*
 * Filter template kinds numbered implicitly from 0, so None is the default value of the type.
 */
namespace GarveRel.Search.AdManagement.Filter
{
    public enum FilterTemplateType
    {
        None,
        RecommendQuality,
        RecommendKeyword,
        RecommendCreative,
        RecommendAll,
        CacheFilter,
        UnNamedAll,
        NamedAll,
    }
}
