/*
 * Singleton renderer for one preview layout. FinalTrim first cuts each field to a fixed size, then
 * GetAdPreviewCore treats '^' as a line-break marker and fills a four-placeholder template with
 * the title, the first description and the two URLs. The second description is trimmed by the base
 * flow's escaping but is not placed in the template.
 */
using System;

using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects.Design
{
    internal class PhoenixAdToRightPreview : PhoenixAdToPreviewBase
    {
        private static PhoenixAdToRightPreview instance;
        /// <summary>
        /// Double-checked lazy creation under the base class's shared lock; the setter replaces the
        /// instance directly without locking.
        /// </summary>
        public static PhoenixAdToRightPreview Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (singletonLock)
                    {
                        if (instance == null)
                        {
                            instance = new PhoenixAdToRightPreview();
                        }
                    }

                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        protected override string TemplateName
        {
            // Embedded-resource name: a fixed namespace prefix followed by the localized template
            // file name from SR.
            get { return "GarveRel.PhoenixManagementObjects.Design.PhoenixObjectToPreview." + SR.Phoenix_Right_HTML_Template; }
        }

        /// <summary>
        /// Truncates the title at its first '^', for example "Spring^Sale" becomes "Spring". In
        /// des1, the part from the first '^' onward is size-limited to 40, and every remaining '^'
        /// then becomes "&lt;br /&gt;".
        /// </summary>
        protected override string GetAdPreviewCore(string template, string title, string des1, string des2, string showURL, string linkURL)
        {
            const int MAX_SHOWURL_LEN = 40;

            #region title
            {
                int pos = title.IndexOf('^');
                if (pos != -1)
                {
                    title = title.Substring(0, pos);
                }
            }
            #endregion

            #region des1
            {
                int pos = des1.IndexOf('^');
                if (pos != -1)
                {
                    des1 = des1.Substring(0, pos) + PhoenixSyntaxUtility.GetSuitSizeSubString(des1.Substring(pos), MAX_SHOWURL_LEN);
                }
            }
            #endregion

            // Placeholders are {0} title, {1} des1, {2} showURL and {3} linkURL; des2 is not
            // passed.
            string result = string.Format(
                template,
                GetIncludeWildcardHTMLPath(title),
                GetIncludeWildcardHTMLPath(des1).Replace("^", "<br />"),
                showURL, linkURL);

            LogUtil.Debug(result);

            return result;
        }

        /// <summary>
        /// Limits are 28 for the title, 80 for des1, 36 for showURL and 1024 for linkURL. In des1,
        /// line breaks are first reduced to the first one, which is removed if over 40. des2 is
        /// left unchanged.
        /// </summary>
        protected override void FinalTrim(ref string title, ref string des1, ref string des2, ref string showURL, ref string linkURL)
        {
            title = PhoenixSyntaxUtility.RemoveAllExceptFirstEnter(title);
            title = PhoenixSyntaxUtility.GetSuitSizeSubString(title, 28);

            des1 = PhoenixSyntaxUtility.RemoveAllExceptFirstEnter(des1);
            des1 = PhoenixSyntaxUtility.RemoveEnterIfOverLen(des1, 40);
            des1 = PhoenixSyntaxUtility.GetSuitSizeSubString(des1, 80);
            showURL = PhoenixSyntaxUtility.GetSuitSizeSubString(showURL, 36);
            linkURL = PhoenixSyntaxUtility.GetSuitSizeSubString(linkURL, 1024);
        }
    }
}
