/*
 * Renders a preview of an ad as HTML through PhoenixAdToPreviewBase, using both description lines.
 * It names the embedded template, trims the fields, and formats them into the template. FinalTrim
 * removes line breaks from the title and both descriptions and cuts every field to its limit.
 * GetAdPreviewCore fills placeholders 0 to 4 with the title, first description, second
 * description, shown URL and link URL.
 */
namespace GarveRel.PhoenixManagementObjects.Design
{
    internal class PhoenixAdToPPPreview : PhoenixAdToPreviewBase
    {
        #region field

        static PhoenixAdToPPPreview instance;

        #endregion

        #region Instance

        /// <summary>
        /// Created lazily under singletonLock, with a second check inside the lock so only one
        /// instance is built. The setter can swap it out, and a null value makes the next get
        /// create a new one.
        /// </summary>
        public static PhoenixAdToPPPreview Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (singletonLock)
                    {
                        if (instance == null)
                        {
                            instance = new PhoenixAdToPPPreview();
                        }
                    }
                }
                return PhoenixAdToPPPreview.instance;
            }
            set { PhoenixAdToPPPreview.instance = value; }
        }

        #endregion

        protected override string TemplateName
        {
            get { return "GarveRel.PhoenixManagementObjects.Design.PhoenixObjectToPreview." + SR.Phoenix_PP_HTML_Template; }
        }

        protected override string GetAdPreviewCore(string template, string title, string des1, string des2, string showURL, string linkURL)
        {
            return string.Format(template, GetIncludeWildcardHTMLPath(title), GetIncludeWildcardHTMLPath(des1), GetIncludeWildcardHTMLPath(des2), showURL, linkURL);
        }

        protected override void FinalTrim(ref string title, ref string des1, ref string des2, ref string showURL, ref string linkURL)
        {
            title = PhoenixSyntaxUtility.RemoveAllEnter(title);
            // Each description is cut to 80 and the title to 50. The shown URL is cut to 36 and
            // the link URL to 1024, and neither URL has its line breaks removed.
            title = PhoenixSyntaxUtility.GetSuitSizeSubString(title, 50);
            des1 = PhoenixSyntaxUtility.RemoveAllEnter(des1);
            des1 = PhoenixSyntaxUtility.GetSuitSizeSubString(des1, 80);
            des2 = PhoenixSyntaxUtility.RemoveAllEnter(des2);
            des2 = PhoenixSyntaxUtility.GetSuitSizeSubString(des2, 80);
            showURL = PhoenixSyntaxUtility.GetSuitSizeSubString(showURL, 36);
            linkURL = PhoenixSyntaxUtility.GetSuitSizeSubString(linkURL, 1024);
        }
    }
}
