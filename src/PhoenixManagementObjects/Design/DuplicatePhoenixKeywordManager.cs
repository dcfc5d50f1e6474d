/*
 * Builds strings for finding duplicate keywords. The key is the parent's parent name, the parent
 * name and the keyword text, one per line. The update string adds link URLs, match type, pause
 * state and price, so a change in any of these shows up.
 */
using System;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class DuplicatePhoenixKeywordManager : DuplicateManagerBase
    {
        /// <summary>
        /// Match type is not part of this key, so the same keyword text under the same parents
        /// counts as a duplicate whatever its match type.
        /// </summary>
        public override string ComparableString(SEMObjectBase a)
        {
            PhoenixOrderItem item = (PhoenixOrderItem)a;
            return PhoenixObjectUtils.GetTrimLowerString(item.Parent.Parent.Name)
                + Environment.NewLine + PhoenixObjectUtils.GetTrimLowerString(item.Parent.Name)
                + Environment.NewLine + PhoenixObjectUtils.GetTrimLowerString(item.Keyword)
                + Environment.NewLine;
        }

        /// <summary>
        /// Price comes last, formatted by its own ToString, with no trailing newline.
        /// </summary>
        public override string UpdatebleString(SEMObjectBase a)
        {
            PhoenixOrderItem item = (PhoenixOrderItem)a;
            return this.ComparableString(a) +
                PhoenixObjectUtils.GetTrimString(item.PCLinkUrl) + Environment.NewLine +
                PhoenixObjectUtils.GetTrimString(item.MobileLinkUrl) + Environment.NewLine +                
                PhoenixObjectUtils.GetKeywordType(item.MatchType) + Environment.NewLine +
                PhoenixObjectUtils.GetPaused(item.Pause) + Environment.NewLine +
                item.Price;
        }
    }
}
