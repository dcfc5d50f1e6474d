/*
 * Checks the five name and five url fields of a sublink ad. The whole-object check runs the
 * per-property check on every field, collects all failures instead of stopping at the first, and
 * returns them together. The per-property check maps each field name to its length bound with a
 * minimum of 0, so empty fields pass.
 */
using System;
using System.Collections.Generic;

using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// 子链语法校验: each of the five sublink names is at most 16 long and each sublink url at
    /// most 1024, the limits the sublink grid applies. Sublinks deleted locally are always valid.
    /// </summary>
    public class PhoenixSubLinkAdSyntaxValidator : SEMObjectBaseValidator
    {
        public const int MaxNameLength = 16;
        public const int MaxUrlLength = 1024;

        public PhoenixSubLinkAdSyntaxValidator()
        {
        }

        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            PhoenixSublinkAd sublink = semComponent as PhoenixSublinkAd;

            if (sublink.LocalStatus == SEMObjectStatus.Deleted)
            {
                return true;
            }

            IEnumerable<SEMObjectValidationResult> errors;
            // The list collects errors from all ten fields, so a sublink with several bad fields
            // reports every one of them in a single result.
            List<SEMObjectValidationResult> validateResult = new List<SEMObjectValidationResult>(10);
            // The names and urls arrays line up by index, so index i holds sublink i+1. The
            // property names are built from i+1 to match the switch labels; for example, i = 2
            // gives Sublink3 and Sublink3URL.
            string[] names = { sublink.Sublink1, sublink.Sublink2, sublink.Sublink3, sublink.Sublink4, sublink.Sublink5 };
            string[] urls = { sublink.Sublink1URL, sublink.Sublink2URL, sublink.Sublink3URL, sublink.Sublink4URL, sublink.Sublink5URL };
            for (int i = 0; i < names.Length; i++)
            {
                if (!TryValidate(sublink, "Sublink" + (i + 1), names[i], out errors))
                    validateResult.AddRange(errors);
                if (!TryValidate(sublink, "Sublink" + (i + 1) + "URL", urls[i], out errors))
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
            result = null;
            if (!(semComponent is PhoenixSublinkAd))
                throw new ArgumentException();

            switch (propertyName)
            {
                case "Sublink1":
                case "Sublink2":
                case "Sublink3":
                case "Sublink4":
                case "Sublink5":
                    result = SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(semComponent, propertyName, propertyValue, 0, MaxNameLength);
                    break;
                case "Sublink1URL":
                case "Sublink2URL":
                case "Sublink3URL":
                case "Sublink4URL":
                case "Sublink5URL":
                    result = SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(semComponent, propertyName, propertyValue, 0, MaxUrlLength);
                    break;
            }
            // An unknown property name leaves result null and passes.
            return result == null;
        }
    }
}
