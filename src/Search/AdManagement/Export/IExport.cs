/*
 * Implementers return the whole of their export content as one string.
 */
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Export
{
    public interface IExport
    {
        string ExportToString();
    }
}
