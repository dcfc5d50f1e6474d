/*
 * Checks a PhoenixAd's text and URL properties against length, line-break and wildcard rules
 * before it is accepted. The whole-ad TryValidate runs the per-property overload once for each
 * relevant property and gathers every failure into one list. Which URL properties it checks
 * depends on whether the parent campaign's device shows PC URLs. The per-property overload selects
 * rules by property name and merges several checks through ParallelValidation. A null result means
 * the value passed.
 */
using System;
using System.Collections.Generic;
using GarveRel.Shared;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
	/// <summary>
	/// Validates the text lengths, line-break marks and wildcards of an ad. Ads deleted locally are
	/// always valid.
	/// </summary>
	public class PhoenixAdSyntaxValidator : SEMObjectBaseValidator
	{
        /// <summary>
        /// Pattern form of the line-break mark, passed together with the mark itself to
        /// NotContainValidateTextField when Description2 is checked.
        /// </summary>
        private static readonly string EnterMarkRegex = @"\" + PhoenixSyntaxUtility.EnterMark;
        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            // The component must be a PhoenixAd, because ad is used below without a null check.
            var ad = semComponent as PhoenixAd;
            IEnumerable<SEMObjectValidationResult> subResult;
            var list = new List<SEMObjectValidationResult>(10);

            if (ad.LocalStatus == SEMObjectStatus.Deleted)
            {
                return true;
            }

			// Each property is checked separately and its results are appended, so a single call
			// reports every failing property instead of stopping at the first one.
			if (!TryValidate(ad, "Title", ad.Title, out subResult))
				list.AddRange(subResult);
			if (!TryValidate(ad, "Description1", ad.Description1, out subResult))
				list.AddRange(subResult);
			if (!TryValidate(ad, "Description2", ad.Description2, out subResult))
				list.AddRange(subResult);

            // When the campaign shows PC URLs, the PC URLs are required and the mobile URLs are
            // checked only when at least one has been entered. Otherwise the mobile URLs are
            // always checked.
            if (DeviceUtils.HasPCUrl(ad.CampaignDevice))
            {
                // Property names come from PhoenixAdProperty.ToString(), so the case labels in the
                // per-property overload must match those enum names exactly.
                if (!TryValidate(ad, PhoenixAdProperty.PCLinkUrl.ToString(), ad.PCLinkUrl, out subResult))
                    list.AddRange(subResult);
                if (!TryValidate(ad, PhoenixAdProperty.PCShowUrl.ToString(), ad.PCShowUrl, out subResult))
                    list.AddRange(subResult);

                // 移动设备没有输入，不用验证
                if (!string.IsNullOrEmpty(ad.MobileLinkUrl) || !string.IsNullOrEmpty(ad.MobileShowUrl))
                {
                    if (!TryValidate(ad, PhoenixAdProperty.MobileLinkUrl.ToString(), ad.MobileLinkUrl, out subResult))
                        list.AddRange(subResult);
                    if (!TryValidate(ad, PhoenixAdProperty.MobileShowUrl.ToString(), ad.MobileShowUrl, out subResult))
                        list.AddRange(subResult);
                }
            }
            else
            {
                // Here the mobile URLs are validated even when both are empty, so the minimum
                // length of 1 makes an empty mobile URL fail.
                if (!TryValidate(ad, PhoenixAdProperty.MobileLinkUrl.ToString(), ad.MobileLinkUrl, out subResult))
                    list.AddRange(subResult);
                if (!TryValidate(ad, PhoenixAdProperty.MobileShowUrl.ToString(), ad.MobileShowUrl, out subResult))
                    list.AddRange(subResult);
            }

			// When nothing failed, result stays null and the method returns true.
			if (list.Count > 0)
			{
				result = list;
				return false;
			}

			return true;
        }

		public override bool TryValidate(SEMObjectComponent semComponent, String propertyName,
										  object propertyValue,
										  out IEnumerable<SEMObjectValidationResult> result)
		{
			result = null;
			var ad = semComponent as PhoenixAd;
			// This overload accepts only a PhoenixAd and throws ArgumentException for any other
			// component.
			if (ad == null)
				throw new ArgumentException();

			switch (propertyName)
			{
			    case "Title":
			        // The length of 1 to 50 is measured after removing wildcards and line-break
			        // marks, and the line-break check receives the raw text. The same pattern
			        // applies to Description1 with a limit of 80.
			        var title = propertyValue.ToString();
			        result = PhoenixObjectValidationUtility.ParallelValidation(
			            SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(semComponent, propertyName, PhoenixSyntaxUtility.TrimWildcardAndEnter(title), 1, 50),
			            PhoenixObjectValidationUtility.ValidationEnterChar(semComponent, propertyName, title, 28),
			            PhoenixObjectValidationUtility.ValidationEmptyWildcard(semComponent, propertyName, title)
					);
			        break;
                case "Description1":
                    var description1 = propertyValue.ToString();
                    result = PhoenixObjectValidationUtility.ParallelValidation(
                        SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(semComponent, propertyName, PhoenixSyntaxUtility.TrimWildcardAndEnter(description1), 1, 80),
                        PhoenixObjectValidationUtility.ValidationEnterChar(semComponent, propertyName, description1, 40),
                        PhoenixObjectValidationUtility.ValidationEmptyWildcard(semComponent, propertyName, description1)
                    );
                    break;
                // Unlike Title and Description1, Description2 may be empty, which gives a length
                // of 0 to 80. Only wildcards are trimmed before the length is measured, and any
                // line-break mark is rejected outright instead of being counted against a limit.
                case "Description2":
                    result = PhoenixObjectValidationUtility.ParallelValidation(
                        SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(semComponent, propertyName, PhoenixSyntaxUtility.TrimWildcard(propertyValue.ToString()), 0, 80),
                        SEMObjectValidationUtility.NotContainValidateTextField(semComponent, propertyName, propertyValue, EnterMarkRegex, PhoenixSyntaxUtility.EnterMark),
                        PhoenixObjectValidationUtility.ValidationEmptyWildcard(semComponent, propertyName, propertyValue.ToString())
                    );
                    break;



				// Link URLs on both PC and mobile must be 1 to 1024 characters long and get no
				// wildcard or line-break handling.
				case "PCLinkUrl":
				case "MobileLinkUrl":
					result = SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(semComponent, propertyName, propertyValue, 1, 1024);				
					break;
				// Show URLs are held to a much shorter limit of 36 characters.
				case "PCShowUrl":
				case "MobileShowUrl":
					result = SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(semComponent, propertyName, propertyValue, 1 /* 最小的url为1个 */, 36);				
					break;
			}

			// Property names not handled above leave result null and count as valid.
			if (result == null)
				return true;
			// Any non-null result from a handled property is reported as a failure, so the
			// validation utilities must return null when a value passes.
			return false;
		}
    }
}
