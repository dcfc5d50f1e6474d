/*
 * Checks the syntax of an ad group before it is saved or sent: the name length and the bid range.
 * The whole-object TryValidate skips ad groups whose local status is Deleted. It collects the
 * errors from the per-property check for Name and MaxPrice. The per-property overload passes the
 * ad group's parent campaign to the static method, which holds the rules. A null result together
 * with true means the check passed.
 */
using System;
using System.Collections.Generic;

using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// 推广组语法校验: the name is 1 to 30 long and a set bid lies in the price range of
    /// PhoenixCampaignSyntaxValidator (0.01 to 999.99). Ad groups deleted locally are always valid.
    /// </summary>
    public class PhoenixAdGroupSyntaxValidator : SEMObjectBaseValidator
    {
        public const int MaxNameLength = 30;

        public PhoenixAdGroupSyntaxValidator()
        {
        }

        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            // Stays null on success, including the early return for deleted ad groups.
            result = null;
            PhoenixAdGroup adgroup = semComponent as PhoenixAdGroup;

            IEnumerable<SEMObjectValidationResult> errors;
            List<SEMObjectValidationResult> validateResult = new List<SEMObjectValidationResult>(10);

            if (adgroup.LocalStatus == SEMObjectStatus.Deleted)
            {
                return true;
            }

            // Only these two properties are checked. Errors from both are gathered, so one bad
            // field does not hide the other.
            if (!TryValidate(adgroup, "Name", adgroup.Name, out errors))
            {
                validateResult.AddRange(errors);
            }
            if (!TryValidate(adgroup, "MaxPrice", adgroup.MaxPrice, out errors))
            {
                validateResult.AddRange(errors);
            }

            if (validateResult.Count > 0)
            {
                result = validateResult;
                return false;
            }
            return true;
        }

        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            PhoenixAdGroup adgroup = semComponent as PhoenixAdGroup;
            // When the ad group's parent is not a PhoenixCampaign, the campaign passed on is null.
            return PhoenixAdGroupSyntaxValidator.TryValidate(adgroup, propertyName, propertyValue, adgroup == null ? null : adgroup.Parent as PhoenixCampaign, out result);
        }

        /// <summary>
        /// 一一校验推广组的属性; the campaign is the one the ad group is (to be) created in.
        /// </summary>
        /// <returns>如果为false表示语法错误，否则表示语法正确</returns>
        public static bool TryValidate(PhoenixAdGroup adgroup, string propertyName, object propertyValue, PhoenixCampaign campaign, out IEnumerable<SEMObjectValidationResult> result)
        {
            // A null ad group is rejected with ArgumentException instead of a null result.
            if (adgroup == null)
                throw new ArgumentException();

            result = null;
            switch (propertyName)
            {
                case "Name":
                    // 1 to 30 long, the input limit of the ad group name column.
                    result = SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(adgroup, propertyName, propertyValue, 1, MaxNameLength);
                    break;
                case "MaxPrice":
                    // A null bid is not an error.
                    if (propertyValue != null)
                    {
                        double price = Convert.ToDouble(propertyValue);
                        if (price < PhoenixCampaignSyntaxValidator.MinCproPrice || price > PhoenixCampaignSyntaxValidator.MaxCproPrice)
                            result = new SEMObjectValidationResult[]{new SEMObjectValidationError(
                                SR.PriceRangeError(adgroup.GetPropertyName(propertyName), PhoenixCampaignSyntaxValidator.MinCproPrice.ToString(), PhoenixCampaignSyntaxValidator.MaxCproPrice.ToString()), adgroup, propertyName)};
                    }
                    break;
                // Property names that are not handled here always pass.
                default:
                    break;
            }
            return result == null;
        }
    }
}
