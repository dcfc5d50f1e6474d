/*
 * Kinds of optimization, numbered explicitly 0 to 10; Unknown is zero, the default of an unset
 * field.
 */
namespace GarveRel.SEMObjects
{
    public enum OptimizeType
    {
        Unknown = 0,
        OptimizeShowTime = 1,
        OptimizeKeywords = 2,
        OptimizePrice = 3,
        OptimizeQuality = 4,
        OptimizeCreative = 5,
        OptimizeLeftKeywords = 6,
        IdeaNeedUpdate = 7,
        NewIdeaType_PainPoint = 8,
        Increase = 9,
        OneClick = 10
    }
}
