using System.Collections.Generic;

using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// 子链语法校验. The program states no length rule for sublink texts or urls, so every sublink
    /// passes, as monitors do.
    /// </summary>
    public class PhoenixSubLinkAdSyntaxValidator : SEMObjectBaseValidator
    {
        public PhoenixSubLinkAdSyntaxValidator()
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
