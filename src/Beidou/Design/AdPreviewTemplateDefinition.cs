/*
 * Names the argument keys that the formatters fill and loads the three HTML preview templates
 * stored as resources in this assembly. Each template is looked up by a fixed resource prefix plus
 * its file name and read through TemplateUtils.GetResourceFormatString.
 */
using System;
using System.Linq;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Beidou.Design
{
    /// <summary>
    /// 预览模板定义类
    /// </summary>
    public class AdPreviewTemplateDefinition
    {
        /// <summary>
        /// These keys must match the placeholders in the templates and the names passed to
        /// AddElement in the format classes.
        /// </summary>
        public const string ICON_URL = "iconUrl";
        public const string TITLE = "title";
        public const string DESCRIPTION_1 = "des1";
        public const string DESCRIPTION_2 = "des2";
        public const string DISPLAY_URL = "displayUrl";
        public const string LINK_URL = "linkUrl";
        public const string APP_PREVIEW_BG = "App_Preview_Bg";

        public const string MOBILE_DISPLAY_URL = "mobileDisplayUrl";
        public const string MOBILE_LINK_URL = "mobileLinkUrl";

        /// <summary>
        /// The file name is appended to the prefix as it is, so it must match the embedded resource
        /// name exactly.
        /// </summary>
        private static string GetHtmlTemplateFileString(string filename)
        {
            Type type = typeof(AdPreviewTemplateDefinition);
            string tempResourceName = String.Concat(@"GarveRel.Beidou.Design.BaseControl.AdPreview.AdPreviewSource.", filename);
            return TemplateUtils.GetResourceFormatString(type.Assembly, tempResourceName);
        }

        public static string PreviewTempStr_Normal_PC()
        {
            return GetHtmlTemplateFileString("NormalPC_Template_Source.htm");
        }

        public static string PreviewTempStr_Normal_APP()
        {
            return GetHtmlTemplateFileString("NormalAPP_Template_Source.htm");
        }

        public static string PreviewTempStr_Normal_Mobile()
        {
            return GetHtmlTemplateFileString("NormalMobile_Template_Source.htm");
        }
    }
}
