/*
 * Builds an object of a detail type from a reader row, told whether performance data is present.
 */
using System.Data;

namespace GarveRel.SEMObjects
{
    public delegate SEMObjectBase SEMObjectBuilder(IDataReader reader, SEMObjectDetailType type,
                                                   bool hasPerfData);
}
