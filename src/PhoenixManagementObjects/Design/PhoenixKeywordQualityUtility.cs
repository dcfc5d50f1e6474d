/*
 * Maps a keyword quality rating to the star icon and the localized tooltip shown for it. Both
 * methods switch over the same six ratings: icons come from the shared context menu image lookup
 * in SEMObjectDesignUtils, and text comes from the SR resources. Any other rating gives a null
 * image and an empty tooltip, so callers must handle both results.
 */
using System.Drawing;

namespace GarveRel.PhoenixManagementObjects.Design
{
    using GarveRel.SEMObjects.Design;

    public static class PhoenixKeywordQualityUtility
    {
        /// <summary>
        /// Each rating reads the ContextMenuImage entry of the same name, so a new rating needs
        /// both a case here and a matching image key.
        /// </summary>
        public static Image GetQualityStarImage(PhoenixKeywordQualityType qualityType)
        {
            Image image;
            switch (qualityType)
            {
                case PhoenixKeywordQualityType.OneStarHard:
                    image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.OneStarHard];
                    break;
                case PhoenixKeywordQualityType.OneStar:
                    image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.OneStar];
                    break;
                case PhoenixKeywordQualityType.OneStarEasy:
                    image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.OneStarEasy];
                    break;
                case PhoenixKeywordQualityType.TwoStar:
                    image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.TwoStar];
                    break;
                case PhoenixKeywordQualityType.TwoStarEasy:
                    image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.TwoStarEasy];
                    break;
                case PhoenixKeywordQualityType.ThreeStar:
                    image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ThreeStar];
                    break;
                // Unmapped ratings give null, so callers must check the result before drawing it
                // or assigning it.
                default:
                    image = null;
                    break;
            }
            return image;
        }

        /// <summary>
        /// Mirrors GetQualityStarImage case for case; keep the two switches in step so every rating
        /// with an icon also has a tooltip.
        /// </summary>
        public static string GetQualityTooltips(PhoenixKeywordQualityType qualityType)
        {
            string tooltip;
            switch (qualityType)
            {
                case PhoenixKeywordQualityType.OneStarHard:
                    tooltip = SR.KeywordQuality_OneStarHard;
                    break;
                case PhoenixKeywordQualityType.OneStar:
                    tooltip = SR.KeywordQuality_OneStar;
                    break;
                case PhoenixKeywordQualityType.OneStarEasy:
                    tooltip = SR.KeywordQuality_OneStarEasy;
                    break;
                case PhoenixKeywordQualityType.TwoStar:
                    tooltip = SR.KeywordQuality_TwoStar;
                    break;
                case PhoenixKeywordQualityType.TwoStarEasy:
                    tooltip = SR.KeywordQuality_TwoStarEasy;
                    break;
                case PhoenixKeywordQualityType.ThreeStar:
                    tooltip = SR.KeywordQuality_ThreeStar;
                    break;
                // Unmapped ratings give an empty string rather than null, unlike the image lookup,
                // so the result can be assigned straight to tooltip text.
                default:
                    tooltip = string.Empty;
                    break;
            }
            return tooltip;
        }
    }
}
