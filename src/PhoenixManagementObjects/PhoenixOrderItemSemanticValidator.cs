using System.Collections.Generic;

using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// 关键词语义校验; like the ad group's, it adds no validation messages of its own.
    /// </summary>
    public class PhoenixOrderItemSemanticValidator : SEMObjectBaseValidator
    {
        public PhoenixOrderItemSemanticValidator()
            : base()
        { }

        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            PhoenixOrderItem obj = semComponent as PhoenixOrderItem;

            // Objects deleted both locally and on the server are not uploaded.
            if (obj.LocalStatus == SEMObjectStatus.Deleted && obj.IsServerDeleted)
            {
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
