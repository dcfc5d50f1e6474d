/*
 * Base type requiring a PerformanceType; ConvertToSimplePerformance returns null unless a subclass
 * overrides it.
 */
namespace GarveRel.SEMObjects
{
    public abstract class SEMObjectPerfBase : SEMObjectComponent
    {
        public abstract SEMObjectPerformanceType PerformanceType { get; }

        public virtual SEMObjectSimplePerfBase ConvertToSimplePerformance()
        {
            return null;
        }
    }
}
