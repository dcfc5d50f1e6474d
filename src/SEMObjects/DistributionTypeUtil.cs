/*
 * Maps a DistributionTypes value to its display text, either as fixed literals or as
 * culture-dependent text from SR.
 */
using System;

namespace GarveRel.SEMObjects
{
    public sealed class DistributionTypeUtil
    {
        [Obsolete("Do not use this method")]
        public static string GetDistributionText(DistributionTypes type)
        {
            // Any value without a case returns this empty string; for example All in this obsolete
            // method.
            string renameText = string.Empty;
            switch (type)
            {
                case DistributionTypes.Union:
                    renameText = "网盟推广";
                    break;
                case DistributionTypes.Search:
                    renameText = "搜索推广";
                    break;
            }
            return renameText;
        }

        /// <summary>
        /// Unlike the obsolete method, this reads its text from SR and also covers All; other
        /// values still yield an empty string.
        /// </summary>
        public static string GetCultureRelatedDistributionText(DistributionTypes type)
        {
            string renameText = string.Empty;
            switch (type)
            {
                case DistributionTypes.Union:
                    renameText = SR.NetworkMarketing;
                    break;
                case DistributionTypes.Search:
                    renameText = SR.SearchMarketing;
                    break;
                case DistributionTypes.All:
                    renameText = SR.AllMarketingMethod;
                    break;
            }
            return renameText;
        }
    }
}
