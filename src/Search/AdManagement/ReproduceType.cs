/*
 * Reproducibility categories with explicit values 1 to 5, so the default value 0 matches no
 * member.
 */
namespace GarveRel.Search.AdManagement
{
    //是否能够重现,1:总能重现且操作习惯引发,2:总能重现且可能依赖数据,3:总能重现且必须传递账户,4:不能重现,5:不清楚
    internal enum ReproduceType : int
    {
        LocalSometimes = 1,
        LocalAlways = 2,
        OtherAlways = 3,
        NotReproduce = 4,
        NotClear = 5
    }
}
