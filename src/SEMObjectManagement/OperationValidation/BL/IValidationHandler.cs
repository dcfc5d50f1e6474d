/*
 * Internal validation handler that reports success as a bool and yields results through an out
 * parameter.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.OperationValidation.BL
{
    internal interface IValidationHandler
    {
        bool TryValidate(SEMObjectBase semObj, SEMObjectBase originalSemObj, List<string> disableOperations, out IEnumerable<SEMObjectValidationResult> result);
    }
}
