/*
 * Declares a single parameterless void member, Reste, for implementers to provide.
 */
namespace GarveRel.Search.AdManagement.Performance
{
    public interface IViewState
    {
        void Reste();
    }
}
