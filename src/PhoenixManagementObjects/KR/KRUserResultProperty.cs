/*
 * Two enums numbered from 1, not 0: eleven result properties ending at QUOTE_SCORE, then three
 * match types.
 */
namespace GarveRel.PhoenixManagementObjects.KR
{
    public enum KRUserResultProperty
    {
        Word = 1,
        ExactPV = 2,
        PhrasePV = 3,
        BroadPV = 4,
        Competition = 5,
        HotMonth = 6,
        HotMonthPV = 7,
        Group = 8,
        Flag1 = 9,
        Flag2 = 10,
        QUOTE_SCORE = 11
    }

    /// <summary>
    /// Starts at 1, so the default value 0 names no member.
    /// </summary>
    public enum MatchType
    {
        PreciseMatch = 1,
        PhraseMatch = 2,
        BroadMatch = 3
    }
}
