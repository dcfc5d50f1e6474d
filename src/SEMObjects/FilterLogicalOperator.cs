/*
 * How filter conditions combine: And is 0, the default; Or is 1.
 */
namespace GarveRel.SEMObjects
{
    public enum FilterLogicalOperator
    {
        And,
        Or
    }
}
