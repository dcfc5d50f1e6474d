/*
 * Decides whether an idea passes a filter, giving the idea to display through an out parameter.
 */
namespace GarveRel.SEMObjects
{
    public interface IIdeaShow
    {
        bool IsSatisfiedForDisplay(AOIdeaBase original, AOFilter filter, out AOIdeaBase idea);
    }
}
