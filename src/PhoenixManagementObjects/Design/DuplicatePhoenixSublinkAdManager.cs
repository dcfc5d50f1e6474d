/*
 * Builds two newline-joined keys for a sublink ad from fields normalized by
 * PhoenixObjectUtils.GetTrimLowerString. One key holds the grandparent and parent names plus the
 * five sublink texts. The other holds the five text and URL pairs plus the pause state.
 */
using System;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class DuplicatePhoenixSublinkAdManager : DuplicateManagerBase
    {
        public override string ComparableString(SEMObjectBase a)
        {
            // The argument must be a PhoenixSublinkAd with a parent and a grandparent; otherwise
            // the cast yields null or the Parent chain is null, and the member access throws.
            PhoenixSublinkAd subLinkAd = a as PhoenixSublinkAd;

            // URLs are left out, so two ads under same-named parents with equal sublink texts give
            // equal strings even if their links differ. The newline after each field keeps field
            // boundaries apart: Sublink1 "a" with Sublink2 "bc" gives "a\nbc\n", not the "ab\nc\n"
            // of "ab" with "c".
            return PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Parent.Parent.Name) + Environment.NewLine +
                PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Parent.Name) + Environment.NewLine +
                PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Sublink1) + Environment.NewLine +
                PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Sublink2) + Environment.NewLine +
                PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Sublink3) + Environment.NewLine +
                PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Sublink4) + Environment.NewLine +
                PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Sublink5) + Environment.NewLine;
        }

        public override string UpdatebleString(SEMObjectBase a)
        {
            PhoenixSublinkAd subLinkAd = a as PhoenixSublinkAd;

            // Parent names are absent here and each URL follows its text, with GetPaused of Pause
            // last, so a change to any text, link or the pause state changes this string.
            return PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Sublink1) + Environment.NewLine +
                PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Sublink1URL) + Environment.NewLine +
                PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Sublink2) + Environment.NewLine +
                PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Sublink2URL) + Environment.NewLine +
                PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Sublink3) + Environment.NewLine +
                PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Sublink3URL) + Environment.NewLine +
                PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Sublink4) + Environment.NewLine +
                PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Sublink4URL) + Environment.NewLine +
                PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Sublink5) + Environment.NewLine +
                PhoenixObjectUtils.GetTrimLowerString(subLinkAd.Sublink5URL) + Environment.NewLine +
                PhoenixObjectUtils.GetPaused(subLinkAd.Pause);
        }
    }
}
