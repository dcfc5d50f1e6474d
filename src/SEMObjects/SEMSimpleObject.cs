/*
 * Delegate that builds a simple performance object from one data reader row.
 */
using System.Data;

namespace GarveRel.SEMObjects
{
    public delegate SEMObjectSimplePerfBase SEMSimpleObjectBuilder(IDataReader reader);
}
