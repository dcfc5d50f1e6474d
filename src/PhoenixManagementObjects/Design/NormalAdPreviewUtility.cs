/*
 * Builds one-off HTML sections for a single ordinary creative, one method per style. Each call
 * uses a new NormalAdPreviewFormat, so nothing is shared with the interactive preview. Each public
 * method pairs a style with its section-only template, and that style sets the trimming rules.
 */
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public static class NormalAdPreviewUtility {

        private static string GetNormalPreviewSectionHtml(PhoenixAd ad, AdPreviewStyle style, string templateString) {
            NormalAdPreviewFormat format = new NormalAdPreviewFormat(templateString);
            format.PreviewStyle = style;
            // ad must not be null, or SetNormalAdValue throws ArgumentNullException.
            format.SetNormalAdValue(ad);
            return format.Format();
        }

        public static string GetNormalPPPreviewHtmlSection(PhoenixAd ad) {
            return GetNormalPreviewSectionHtml(ad, AdPreviewStyle.PP, AdPreviewTemplateDefinition.PreviewTempStr_Normal_PP_Sec());
        }

        public static string GetNormalPPIMPreviewHtmlSection(PhoenixAd ad) {
            return GetNormalPreviewSectionHtml(ad, AdPreviewStyle.PPIM, AdPreviewTemplateDefinition.PreviewTempStr_Normal_PPIM_Sec());
        }

        public static string GetNormalRightPreviewHtmlSection(PhoenixAd ad) {
            return GetNormalPreviewSectionHtml(ad, AdPreviewStyle.Right, AdPreviewTemplateDefinition.PreviewTempStr_Normal_Right_Sec());
        }

        public static string GetNormalMobilePreviewHtmlSection(PhoenixAd ad) {
            return GetNormalPreviewSectionHtml(ad, AdPreviewStyle.Mobile, AdPreviewTemplateDefinition.PreviewTempStr_Normal_Mobile_Sec());
        }
    }
}
