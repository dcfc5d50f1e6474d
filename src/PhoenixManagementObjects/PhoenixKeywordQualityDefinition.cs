/*
 * Turns numeric keyword quality codes into PhoenixKeywordQualityType values through two lookup
 * tables, one for PC codes and one for mobile codes, which the static constructor fills once
 * before any member is used. PC codes include 1, 2 and 3 as well as 11 to 13, 21 and 22, so 1 and
 * 12 both give OneStar and 2 and 21 both give TwoStar. Lookups fall back to None for codes missing
 * from a table. GetMobileQualityValue turns a mobile code into its text.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;
using com.phoenix.v3;
using System.Web;

namespace GarveRel.PhoenixManagementObjects
{
    public class PhoenixKeywordQualityDefinition
    {
        public const int PC_QUALITY_ONE_STAR_HARD = 11;
        public const int PC_QUALITY_OLD_ONE_STAR = 1;
        public const int PC_QUALITY_ONE_STAR = 12;
        public const int PC_QUALITY_ONE_STAR_EASY = 13;
        public const int PC_QUALITY_OLD_TWO_STAR = 2;
        public const int PC_QUALITY_TWO_STAR = 21;
        public const int PC_QUALITY_TWO_STAR_EASY = 22;
        public const int PC_QUALITY_THREE_STAR = 3;

        public const int MOBILE_QUALITY_ONE_STAR = 1;
        public const int MOBILE_QUALITY_TWO_STAR = 2;
        public const int MOBILE_QUALITY_THREE_STAR = 3;

        /// <summary>
        /// Keyed by code; both tables are written only from the static constructor and only read
        /// afterwards.
        /// </summary>
        private static Dictionary<int, PhoenixKeywordQualityType> s_codeToPCQuality;
        private static Dictionary<int, PhoenixKeywordQualityType> s_codeToMobileQuality;

        static PhoenixKeywordQualityDefinition()
        {
            s_codeToPCQuality = new Dictionary<int, PhoenixKeywordQualityType>();
            s_codeToMobileQuality = new Dictionary<int, PhoenixKeywordQualityType>();

            // Dictionary.Add throws on a duplicate key, so each code can be registered once per
            // table; the tables are separate, so code 1 appears in both.
            AddCodeToPCQuality(PC_QUALITY_ONE_STAR_HARD, PhoenixKeywordQualityType.OneStarHard);

            AddCodeToPCQuality(PC_QUALITY_OLD_ONE_STAR, PhoenixKeywordQualityType.OneStar);
            AddCodeToPCQuality(PC_QUALITY_ONE_STAR, PhoenixKeywordQualityType.OneStar);

            AddCodeToPCQuality(PC_QUALITY_ONE_STAR_EASY, PhoenixKeywordQualityType.OneStarEasy);

            AddCodeToPCQuality(PC_QUALITY_OLD_TWO_STAR, PhoenixKeywordQualityType.TwoStar);
            AddCodeToPCQuality(PC_QUALITY_TWO_STAR, PhoenixKeywordQualityType.TwoStar);

            AddCodeToPCQuality(PC_QUALITY_TWO_STAR_EASY, PhoenixKeywordQualityType.TwoStarEasy);

            AddCodeToPCQuality(PC_QUALITY_THREE_STAR, PhoenixKeywordQualityType.ThreeStar);

            AddCodeToMobileQuality(MOBILE_QUALITY_ONE_STAR, PhoenixKeywordQualityType.OneStar);
            AddCodeToMobileQuality(MOBILE_QUALITY_TWO_STAR, PhoenixKeywordQualityType.TwoStar);
            AddCodeToMobileQuality(MOBILE_QUALITY_THREE_STAR, PhoenixKeywordQualityType.ThreeStar);
        }

        private static void AddCodeToPCQuality(int code, PhoenixKeywordQualityType quality)
        {
            s_codeToPCQuality.Add(code, quality);
        }

        private static void AddCodeToMobileQuality(int code, PhoenixKeywordQualityType quality)
        {
            s_codeToMobileQuality.Add(code, quality);
        }

        /// <summary>
        /// Returns None for an unknown code such as 0 or 14 instead of throwing; 22 gives
        /// TwoStarEasy.
        /// </summary>
        public static PhoenixKeywordQualityType GetPCQualityType(int code)
        {
            PhoenixKeywordQualityType qt;
            if (!s_codeToPCQuality.TryGetValue(code, out qt))
            {
                qt = PhoenixKeywordQualityType.None;
            }

            return qt;
        }

        /// <summary>
        /// Only 1, 2 and 3 are known here, so 12 gives None even though it is a valid PC code.
        /// </summary>
        public static PhoenixKeywordQualityType GetMobileQualityType(int code)
        {
            PhoenixKeywordQualityType qt;
            if (!s_codeToMobileQuality.TryGetValue(code, out qt))
            {
                qt = PhoenixKeywordQualityType.None;
            }

            return qt;
        }

        /// <summary>
        /// Returns the decimal text for 1, 2 or 3 and an empty string for any other code: 2 gives
        /// "2", and 12 gives empty.
        /// </summary>
        public static string GetMobileQualityValue(int code)
        {
            switch (code)
            {
                case MOBILE_QUALITY_ONE_STAR:
                    int one = MOBILE_QUALITY_ONE_STAR;
                    return one.ToString();
                case MOBILE_QUALITY_TWO_STAR:
                    int two = MOBILE_QUALITY_TWO_STAR;
                    return two.ToString();
                case MOBILE_QUALITY_THREE_STAR:
                    int three = MOBILE_QUALITY_THREE_STAR;
                    return three.ToString();
                default:
                    return string.Empty;
            }
        }
    }
}
