/*
 * Builds strings for finding duplicate ads. The comparable key joins the parent's parent name, the
 * parent name, the title, both descriptions and four URLs, each followed by a newline. The update
 * string adds the paused state, so a change in that state shows up as a change.
 */
using System;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class DuplicatePhoenixAdManager:DuplicateManagerBase
    {
        /// <summary>
        /// The cast throws for anything that is not a PhoenixAd, and the parent chain must be set.
        /// Text fields go through GetTrimLowerString while URLs go through GetTrimString, so the
        /// two kinds are normalized differently. The newlines keep fields apart, so "ab"+"c" cannot
        /// match "a"+"bc".
        /// </summary>
        public override string ComparableString(SEMObjectBase a)
        {
            PhoenixAd ad = (PhoenixAd)a;
            return PhoenixObjectUtils.GetTrimLowerString(ad.Parent.Parent.Name)
                + Environment.NewLine + PhoenixObjectUtils.GetTrimLowerString(ad.Parent.Name)
                + Environment.NewLine + PhoenixObjectUtils.GetTrimLowerString(ad.Title)
                + Environment.NewLine + PhoenixObjectUtils.GetTrimLowerString(ad.Description1)
                + Environment.NewLine + PhoenixObjectUtils.GetTrimLowerString(ad.Description2)
                + Environment.NewLine + PhoenixObjectUtils.GetTrimString(ad.PCLinkUrl)
                + Environment.NewLine + PhoenixObjectUtils.GetTrimString(ad.PCShowUrl)
                + Environment.NewLine + PhoenixObjectUtils.GetTrimString(ad.MobileLinkUrl)
                + Environment.NewLine + PhoenixObjectUtils.GetTrimString(ad.MobileShowUrl)
                + Environment.NewLine;
        }

        /// <summary>
        /// Two ads with the same comparable key but a different pause state give different update
        /// strings.
        /// </summary>
        public override string UpdatebleString(SEMObjectBase a)
        {
            PhoenixAd ad = (PhoenixAd)a;
            return this.ComparableString(a) +
                PhoenixObjectUtils.GetPaused(ad.Pause);
        }
    }
}
