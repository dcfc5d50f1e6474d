/*
 * Comparison operators for a filter condition; values are implicit, Equal 0 through OfcontainLatin
 * 15, so reordering renumbers them.
 */
namespace GarveRel.SEMObjects
{
    public enum FilterComparer
    {
        Equal,
        Bigger,
        BiggerEqual,
        Less,
        LessEqual,
        NotEqual,
        LeftLike,
        RightLike,
        MiddleLike,
        NotLike,
        Is,
        IsNot,
        In,
        REGEXP,
        NOTREGEXP,
        OfcontainLatin
    }
}
