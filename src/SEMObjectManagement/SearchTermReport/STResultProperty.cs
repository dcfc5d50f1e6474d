/*
 * Properties of a search term result row. Members are numbered from 1, so the default value 0
 * matches no member.
 */
namespace GarveRel.SEMObjectManagement.SearchTermReport
{
    public enum STResultProperty
    {
        KeywordName = 1,
        SearchTerm = 2,
        TermClick = 3,
        TermImpression = 4,
        TermDate = 5,
        AdgroupName = 6,
        CampaignName = 7,
        CreativeTitle = 8,
        CreativeDes1 = 9,
        CreativeDes2 = 10
    }
}
