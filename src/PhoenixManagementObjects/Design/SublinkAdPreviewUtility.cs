/*
 * Produces HTML preview sections for a sublink. The creative with the lowest positive ID in the
 * sublink's ad group fills the main fields, or defaults are used when none qualifies, and the
 * sublink's own values are added before formatting. Only PP and PPIM sections are offered.
 */
using System.Linq;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public static class SublinkAdPreviewUtility
    {
        /// <summary>
        /// 寻找ID最小的创意
        /// </summary>
        /// <param name="sublinkAd">子链</param>
        /// <param name="ad">若寻找到则赋给ad一个值</param>
        /// <returns>寻找到返回true,寻不到返回false</returns>
        public static bool TryGetLowestIdCreative(PhoenixSublinkAd sublinkAd, out PhoenixAd ad) {
            // ParentAdGroup is dereferenced without a check, so both sublinkAd and its group must
            // be non-null.
            PhoenixAdGroup adGroup = sublinkAd.ParentAdGroup;
            if (adGroup.Children != null) {
                // Creatives marked Deleted locally are skipped, as are IDs of zero or less.
                // Example: children with IDs 0, 12 and 7, where 7 is Deleted, leave only 12.
                if (adGroup.Children.Any(o => o.LocalStatus != SEMObjects.SEMObjectStatus.Deleted && o.ID > 0)) {
                    var children = adGroup.Children.Where(o => o.LocalStatus != SEMObjects.SEMObjectStatus.Deleted && o.ID > 0);
                    var lowestId = children.Min(o => o.ID);
                    // First is taken among the matches, so if several share the lowest ID the
                    // first in enumeration order wins.
                    ad = children.Where(o=>o.ID==lowestId).First() as PhoenixAd;
                    return true;
                }
            }
            // An out parameter must be assigned on every path, so it is set to null when nothing
            // qualifies.
            ad = null;
            return false;
        }

        private static string GetSublinkPreviewSectionHtml(PhoenixSublinkAd sublinkAd, AdPreviewStyle style, string templateString) {
            SublinkAdPreviewFormat format = new SublinkAdPreviewFormat(templateString);
            format.PreviewStyle = style;
            PhoenixAd lowestIdCreative;
            // The sublink values are set after the creative values, whichever branch ran.
            if (TryGetLowestIdCreative(sublinkAd, out lowestIdCreative)) {
                format.SetNormalAdValue(lowestIdCreative);
            } else {
                format.SetNormalAdDefaultValue();
            }
            format.SetSublinkValues(sublinkAd);
            return format.Format();
        }

        public static string GetSublinkPPPreviewHtmlSection(PhoenixSublinkAd sublinkAd) {
            return GetSublinkPreviewSectionHtml(sublinkAd, AdPreviewStyle.PP, AdPreviewTemplateDefinition.PreviewTempStr_Sublink_PP_Sec());
        }

        public static string GetSublinkPPIMPreviewHtmlSection(PhoenixSublinkAd sublinkAd) {
            return GetSublinkPreviewSectionHtml(sublinkAd, AdPreviewStyle.PPIM, AdPreviewTemplateDefinition.PreviewTempStr_Sublink_PPIM_Sec());
        }

    }
}
