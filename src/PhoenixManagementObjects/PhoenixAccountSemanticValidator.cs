/*
 * Semantic-validation hook for Phoenix accounts, built on SEMObjectBaseValidator. The shown code
 * adds no results in either overload. The whole-object check returns true because its list stays
 * empty, and the property check returns true with a null result for every property.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    public class PhoenixAccountSemanticValidator : SEMObjectBaseValidator
    {
        public PhoenixAccountSemanticValidator()
            : base()
        {
        }

        #region IValidator 成员

        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            List<SEMObjectValidationResult> results = new List<SEMObjectValidationResult>(10);

            if (results.Count > 0)
            {
                result = results;
                return false;
            }

            return true;
        }

        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            return true;
        }

        #endregion
    }
}
