/*
 * Contract for a load operation that returns a long.
 */
namespace GarveRel.SEMObjectManagement.KT.Service
{
    public interface ILoadService
    {
        long Load();
    }
}
