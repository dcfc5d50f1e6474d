/*
 * Accepts everything: both TryValidate overloads set a null result and return true, for a whole
 * component or a single property, so no semantic rule here rejects a campaign.
 */
namespace GarveRel.Beidou.Entity
{
    using System.Collections.Generic;
    using GarveRel.SEMObjects;
    using GarveRel.Shared;

    public class BeidouCampaignSemanticValidator : SEMObjectBaseValidator
    {
        public BeidouCampaignSemanticValidator()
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
