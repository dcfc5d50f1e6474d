/*
 * Maps between the two display texts held in SearchPromotion and WebPromotion and the
 * DistributionTypes values, in both directions.
 */
namespace GarveRel.SEMObjects
{
    public static class SEMObjectPerformanceUtils
    {
        public const string SearchPromotion = "搜索推广";
        public const string WebPromotion = "网盟推广";

        /// <summary>
        /// Only an exact match with WebPromotion yields Union. Any other text, including null,
        /// yields Search.
        /// </summary>
        public static DistributionTypes GetDistributionType(string type)
        {
            DistributionTypes types = DistributionTypes.Search;
            if (type == "搜索推广")
            {
                return DistributionTypes.Search;
            }
            if (type == "网盟推广")
            {
                types = DistributionTypes.Union;
            }
            return types;
        }

        /// <summary>
        /// Values other than Search and Union return an empty string.
        /// </summary>
        public static string GetDistributionDisplay(DistributionTypes type)
        {
            switch (type)
            {
                case DistributionTypes.Search:
                    return "搜索推广";

                case DistributionTypes.Union:
                    return "网盟推广";
            }
            return string.Empty;
        }
    }
}
