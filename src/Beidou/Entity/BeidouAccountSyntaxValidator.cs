/*
 * Syntax validation for Beidou accounts with one rule, at most 100 live campaigns per account,
 * checked only when the whole account is validated; single-property validation always passes.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;
using System.Linq;

namespace GarveRel.Beidou.Entity
{
    public class BeidouAccountSyntaxValidator : SEMObjectBaseValidator
    {
        public const int MaxCampaignCount = 100;

        public BeidouAccountSyntaxValidator()
        {
        }

        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            BeidouAccount account = semComponent as BeidouAccount;

            List<SEMObjectValidationResult> resultList = new List<SEMObjectValidationResult>(10);

            // An account whose local status is exactly Deleted skips the check and passes.
            if (SEMObjectStatus.Deleted == account.LocalStatus)
            {
                return true;
            }

            // A campaign counts unless it is deleted on the server or has the Deleted flag
            // locally; 101 such campaigns plus 5 deleted ones gives 101, over 100, so an error is
            // added.
            if (account.Campaigns.Count(item => !item.IsServerDeleted && !((item.LocalStatus & SEMObjectStatus.Deleted) == SEMObjectStatus.Deleted)) > 100)
            {
                resultList.Add(new SEMObjectValidationError(SR.AccountCampaignCountError, semComponent, null));
            }

            // result stays null on success and holds the collected errors on failure.
            if (resultList.Count > 0)
            {
                result = resultList;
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
