/*
 * None is 0, which is also the default value, and the star levels run 1 to 6.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum PhoenixKeywordQualityType
    {
        None = 0,
        OneStarHard = 1,
        OneStar = 2,
        OneStarEasy = 3,
        TwoStar = 4,
        TwoStarEasy = 5,
        ThreeStar = 6
    }
}
