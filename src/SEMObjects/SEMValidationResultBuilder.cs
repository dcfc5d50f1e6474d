/*
 * Delegate that builds one validation result from the current data reader row.
 */
using System.Data;

namespace GarveRel.SEMObjects
{
    public delegate SEMObjectValidationResult SEMValidationResultBuilder(IDataReader reader);
}
