/*
 * Contract for a strategy that applies its optimization to one given idea.
 */
namespace GarveRel.SEMObjects
{
    public interface IOptimizeStrategy
    {
        void Optimize(AOIdeaBase idea);
    }
}
