/*
 * Contract for objects that run an optimization through one parameterless call.
 */
namespace GarveRel.SEMObjects
{
    public interface IOptimize
    {
        void PerformOptimization();
    }
}
