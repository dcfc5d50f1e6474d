/*
 * A single rule of the kind both validators take in AddRule. It checks a component or one property
 * value, either through Validate or through TryValidate, which returns a flag and the results.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.SEMObjects
{
    public interface ISEMObjectValidation
    {
        void Validate(SEMObjectComponent semComponent);
        void Validate(SEMObjectComponent semComponent, String propertyName, Object propertyValue);
        bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result);
        bool TryValidate(SEMObjectComponent semComponent, string propertyName, Object propertyValue,
                         out IEnumerable<SEMObjectValidationResult> result);
    }
}
