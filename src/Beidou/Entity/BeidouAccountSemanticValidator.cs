/*
 * Semantic validation for Beidou accounts that accepts everything: both the whole-object and
 * single-property overloads set the result to null and report success, so no semantic rule ever
 * blocks an account.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Entity
{
    public class BeidouAccountSemanticValidator : SEMObjectBaseValidator
    {
        public BeidouAccountSemanticValidator()
            : base()
        {
        }

        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            return true;
        }

        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            return true;
        }
    }
}
