/*
 * Validates Phoenix ad groups. The object-level TryValidate returns false with a null result for a
 * group deleted both locally and on the server, and true otherwise. The property-level overload
 * accepts every value.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    public class PhoenixAdGroupSemanticValidator : SEMObjectBaseValidator
    {
        public PhoenixAdGroupSemanticValidator()
            : base()
        { }

        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            List<SEMObjectValidationResult> listResult = new List<SEMObjectValidationResult>(10);

            PhoenixAdGroup order = semComponent as PhoenixAdGroup;

            // Both conditions are needed: a group deleted only locally, or only on the server,
            // passes.
            if (order.LocalStatus == SEMObjectStatus.Deleted && order.IsServerDeleted)
            {
                return false;
            }


            if (listResult.Count > 0)
            {
                result = listResult;
                return false;
            }

            return true;
        }

        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            return true;
        }
    }
}
