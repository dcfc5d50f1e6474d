/*
 * Renders a preview of an ad as HTML through PhoenixAdToPreviewBase. It names the embedded
 * template, trims the ad fields to fit, and formats them into the template. FinalTrim removes line
 * breaks from the title and first description and cuts every field to its limit. GetAdPreviewCore
 * fills placeholders 0 to 3 with the title, first description, shown URL and link URL, and leaves
 * out the second description.
 */
namespace GarveRel.PhoenixManagementObjects.Design
{
    internal class PhoenixAdToPPIMPreview : PhoenixAdToPreviewBase
    {
        #region field

        static PhoenixAdToPPIMPreview instance;

        #endregion

        #region Instance

        /// <summary>
        /// Created lazily under singletonLock, with a second check inside the lock. The setter can
        /// replace the instance, and setting null makes the next get build a new one.
        /// </summary>
        public static PhoenixAdToPPIMPreview Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (singletonLock)
                    {
                        if (instance == null)
                        {
                            instance = new PhoenixAdToPPIMPreview();
                        }
                    }
                }
                return PhoenixAdToPPIMPreview.instance;
            }
            set { PhoenixAdToPPIMPreview.instance = value; }
        }

        #endregion

        protected override string TemplateName
        {
            get { return "GarveRel.PhoenixManagementObjects.Design.PhoenixObjectToPreview." + SR.Phoenix_PPIM_HTML_Template; }
        }

        protected override string GetAdPreviewCore(string template, string title, string des1, string des2, string showURL, string linkURL)
        {
            return string.Format(template, GetIncludeWildcardHTMLPath(title), GetIncludeWildcardHTMLPath(des1), showURL, linkURL);
        }

        protected override void FinalTrim(ref string title, ref string des1, ref string des2, ref string showURL, ref string linkURL)
        {
            title = PhoenixSyntaxUtility.RemoveAllEnter(title);
            // Limits are 50 for the title, 80 for the description, 36 for the shown URL and 1024
            // for the link URL; the URLs are only cut, not stripped of line breaks.
            title = PhoenixSyntaxUtility.GetSuitSizeSubString(title, 50);
            des1 = PhoenixSyntaxUtility.RemoveAllEnter(des1);
            des1 = PhoenixSyntaxUtility.GetSuitSizeSubString(des1, 80);
            showURL = PhoenixSyntaxUtility.GetSuitSizeSubString(showURL, 36);
            linkURL = PhoenixSyntaxUtility.GetSuitSizeSubString(linkURL, 1024);
        }
    }
}
