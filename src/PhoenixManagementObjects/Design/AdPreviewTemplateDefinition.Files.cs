/*
 * Names the placeholder keys of the ad preview HTML templates and loads those templates from
 * resources embedded in this assembly. Each accessor passes a fixed file name to
 * GetHtmlTemplateFileString, which adds the resource namespace prefix and asks TemplateUtils for
 * the format string; every call goes through TemplateUtils again. NormalAdPreviewTool uses the
 * full-page Normal templates when the style is switched. NormalAdPreviewUtility and
 * SublinkAdPreviewUtility use the _Sec templates, which hold only the preview section.
 */
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class AdPreviewTemplateDefinition {

        /// <summary>
        /// These key strings must match the placeholder names inside the template files. The
        /// FillFormatArgs overrides write the same names as string literals rather than through
        /// these constants, so renaming a key here also means changing those literals.
        /// </summary>
        public const string FIXED_PREVIEW = "preview";
        public const string FIXED_MODIFIED_CREATIVE = "modifiedCreative";
        public const string FIXED_ONLINE_CREATIVE = "onlineCreative";
        public const string TITLE = "title";
        public const string DESCRIPTION_1 = "des1";
        public const string DESCRIPTION_2 = "des2";
        public const string DISPLAY_URL = "displayUrl";
        public const string LINK_URL = "linkUrl";
        public const string SUBLINK_NAMES = "sublinkNames";
        public const string OLD_SUBLINK_NAMES = "oldSublinkNames";
        public const string SUBLINK_URLS = "sublinkUrls";
        public const string OLD_SUBLINK_URLS = "oldSublinkUrls";
        public const string HAS_OLD_SUBLINK = "hasOldSublink";
        public const string SUBLINK_ICON_URL = "sublinkIconUrl";
        public const string HAS_OLD_AD = "hasOldAd";
        public const string OLD_TITLE = "oldTitle";
        public const string OLD_DESCRIPTION_1 = "oldDes1";
        public const string OLD_DESCRIPTION_2 = "oldDes2";
        public const string OLD_DISPLAY_URL = "oldDisplayUrl";
        public const string OLD_LINK_URL = "oldLinkUrl";
        public const string MOBILE_DISPLAY_URL = "mobileDisplayUrl";
        public const string MOBILE_LINK_URL = "mobileLinkUrl";
        public const string OLD_MOBILE_DISPLAY_URL = "oldMobileDisplayUrl";
        public const string OLD_MOBILE_LINK_URL = "oldMobileLinkUrl";
        
        /// <summary>
        /// The resource name is the namespace prefix plus the file name:
        /// NormalPP_Template_Source.htm becomes
        /// GarveRel.PhoenixManagementObjects.Design.AdPreviewSource.NormalPP_Template_Source.htm.
        /// Renaming or moving a template file breaks this lookup.
        /// </summary>
        private static string GetHtmlTemplateFileString(string filename) {
            return TemplateUtils.GetResourceFormatString(typeof(AdPreviewTemplateDefinition).Assembly, "GarveRel.PhoenixManagementObjects.Design.AdPreviewSource." + filename);
        }
        /// <summary>
        /// 不带侧面板子链的PP预览页面模板字符串
        /// </summary>
        public static string PreviewTempStr_Sublink_PP() {
            return GetHtmlTemplateFileString("SublinkPP_Template_Source.htm");
        }

        /// <summary>
        /// 不带侧面板子链的PPIM预览页面模板字符串
        /// </summary>
        public static string PreviewTempStr_Sublink_PPIM() {
            return GetHtmlTemplateFileString("SublinkPPIM_Template_Source.htm");
        }

        /// <summary>
        /// 只含预览部分的子链PP预览模板字符串
        /// </summary>
        public static string PreviewTempStr_Sublink_PP_Sec() {
            // The sublink section templates are filled by SublinkAdPreviewUtility, which offers
            // only PP and PPIM.
            return GetHtmlTemplateFileString("SublinkPP_Only_Preview_Section_Template_Source.htm");
        }

        /// <summary>
        /// 只含预览部分的PPIM预览模板字符串
        /// </summary>
        public static string PreviewTempStr_Sublink_PPIM_Sec() {
            return GetHtmlTemplateFileString("SublinkPPIM_Only_Preview_Section_Template_Source.htm");
        }

        /// <summary>
        /// PP--普通推广
        /// </summary>
        public static string PreviewTempStr_Normal_PP() {
            // This is also the template NormalAdPreviewTool starts with, before any style switch.
            return GetHtmlTemplateFileString("NormalPP_Template_Source.htm");
        }
        /// <summary>
        /// PPIM--普通推广
        /// </summary>
        public static string PreviewTempStr_Normal_PPIM() {
            return GetHtmlTemplateFileString("NormalPPIM_Template_Source.htm");
        }
        /// <summary>
        /// 右侧摘要--普通推广
        /// </summary>
        public static string PreviewTempStr_Normal_Right() {
            return GetHtmlTemplateFileString("NormalRight_Template_Source.htm");
        }
        /// <summary>
        /// MOBILE--普通推广
        /// </summary>
        public static string PreviewTempStr_Normal_Mobile() {
            // NormalAdPreviewTool pairs this template with AdPreviewStyle.Mobile, the only style
            // for which NormalAdPreviewFormat writes the mobile URL keys.
            return GetHtmlTemplateFileString("NormalMobile_Template_Source.htm");
        }
        /// <summary>
        /// 只含PC搜索中部摘要的模板--普通推广
        /// </summary>
        public static string PreviewTempStr_Normal_PP_Sec() {
            // NormalAdPreviewUtility fills each _Sec template together with its matching style,
            // and that style decides how the text is trimmed for this layout.
            return GetHtmlTemplateFileString("NormalPP_Only_Preview_Section_Template_Source.htm");
        }
        /// <summary>
        /// 只含PC搜索伙伴中部摘要的模板--普通推广
        /// </summary>
        public static string PreviewTempStr_Normal_PPIM_Sec() {
            return GetHtmlTemplateFileString("NormalPPIM_Only_Preview_Section_Template_Source.htm");
        }
        /// <summary>
        /// 只含右侧摘要的摘要模板--普通推广
        /// </summary>
        public static string PreviewTempStr_Normal_Right_Sec() {
            return GetHtmlTemplateFileString("NormalRight_Only_Preview_Section_Template_Source.htm");
        }
        /// <summary>
        /// 只含移动端--普通推广
        /// </summary>
        public static string PreviewTempStr_Normal_Mobile_Sec() {
            return GetHtmlTemplateFileString("NormalMobile_Only_Preview_Section_Template_Source.htm");
        }

    }
}
