/*
 * Public validation contract, taking the object, its original and a list of disabled operation
 * names.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.OperationValidation
{
    public interface ISEMObjectOperationValidation
    {
        bool TryValidate(SEMObjectBase semObj, SEMObjectBase originalSemObj, List<string> disableOperations, out IEnumerable<SEMObjectValidationResult> result);
    }
}
