/*
 * Checks a keyword's own fields before upload. The whole-object TryValidate calls the per-property
 * TryValidate once each for Keyword, Price, PCLinkUrl and MobileLinkUrl. It gathers the results of
 * every field that fails into one list, so the user sees all problems at once rather than only the
 * first. The per-property overload picks its rule by the property name. Text lengths are checked
 * through SEMObjectValidationUtility, and the bid bounds are read from the campaign validator's
 * constants.
 */
using System;
using System.Collections.Generic;

using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// 关键词语法校验: the keyword is 1 to 40 long, a set bid lies in the price range of
    /// PhoenixCampaignSyntaxValidator (0.01 to 999.99) and a link url, which a keyword may leave
    /// empty, is at most 1024 long as for ads. Keywords deleted locally are always valid.
    /// </summary>
    public class PhoenixOrderItemSyntaxValidator : SEMObjectBaseValidator
    {
        public const int MaxKeywordLength = 40;
        public const int MaxUrlLength = 1024;

        public PhoenixOrderItemSyntaxValidator()
        {
        }

        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            PhoenixOrderItem item = semComponent as PhoenixOrderItem;

            IEnumerable<SEMObjectValidationResult> errors;
            List<SEMObjectValidationResult> validateResult = new List<SEMObjectValidationResult>(10);

            if (item.LocalStatus == SEMObjectStatus.Deleted)
            {
                return true;
            }

            // The same errors variable is reused for each field. Every call reassigns it before
            // AddRange reads it, and only a failing call adds anything.
            if (!TryValidate(item, "Keyword", item.Keyword, out errors))
                validateResult.AddRange(errors);
            if (!TryValidate(item, "Price", item.Price, out errors))
                validateResult.AddRange(errors);
            if (!TryValidate(item, PhoenixKeywordProperty.PCLinkUrl.ToString(), item.PCLinkUrl, out errors))
                validateResult.AddRange(errors);
            if (!TryValidate(item, PhoenixKeywordProperty.MobileLinkUrl.ToString(), item.MobileLinkUrl, out errors))
                validateResult.AddRange(errors);

            // result stays null on success, so callers get a list only when at least one field
            // failed, and then it holds the errors of all failing fields.
            if (validateResult.Count > 0)
            {
                result = validateResult;
                return false;
            }
            return true;
        }

        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            PhoenixOrderItem item = semComponent as PhoenixOrderItem;
            if (item == null)
                throw new ArgumentException();

            switch (propertyName)
            {
                case "Keyword":
                    // 1 to 40 long, the input limit of the keyword name column.
                    result = SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(item, propertyName, propertyValue, 1, MaxKeywordLength);
                    break;
                case "Price":
                    // A null bid means the ad group's bid and is not an error.
                    if (propertyValue != null)
                    {
                        double price = Convert.ToDouble(propertyValue);
                        if (price < PhoenixCampaignSyntaxValidator.MinCproPrice || price > PhoenixCampaignSyntaxValidator.MaxCproPrice)
                            result = new SEMObjectValidationResult[]{new SEMObjectValidationError(
                                SR.PriceRangeError(item.GetPropertyName(propertyName), PhoenixCampaignSyntaxValidator.MinCproPrice.ToString(), PhoenixCampaignSyntaxValidator.MaxCproPrice.ToString()), item, propertyName)};
                    }
                    break;
                // These labels must equal the PhoenixKeywordProperty names produced by ToString in
                // the whole-object overload. If an enum member is renamed, that url is silently no
                // longer checked.
                case "PCLinkUrl":
                case "MobileLinkUrl":
                    result = SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(item, propertyName, propertyValue, 0, MaxUrlLength);
                    break;
            }
            // A property name no case lists leaves result null and so counts as valid.
            return result == null;
        }
    }
}
