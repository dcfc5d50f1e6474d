/*
 * Maps a nullable integer quality code to export text. GetQuality folds sub-codes into the levels
 * "1", "2" or "3". GetOptLevel maps the same codes to a localized optimization-difficulty label.
 * Null or an unlisted code yields an empty string in both.
 */
using GarveRel.Search.AdManagement.Export.Beidou;

namespace GarveRel.Search.AdManagement.Export
{
    internal class QualityUtil
    {

        public static string GetQuality(int? quality)
        {
            if (quality.HasValue == false)
            {
                return "";
            }
            // Sub-codes collapse to their level: 11, 12 and 13 give "1", and 21 and 22 give "2". A
            // value such as 4 gives "".
            switch (quality.GetValueOrDefault())
            {
                case 3:
                    return "3";

                case 1:
                case 11:
                case 12:
                case 13:
                    return "1";

                case 2:
                case 21:
                case 22:
                    return "2";
            }
            return "";
        }


        public static string GetOptLevel(int? quality)
        {
            if (quality.HasValue == false)
            {
                return "";
            }
            // The difficulty does not follow the level, e.g. 11 is hard, 12 is medium, 13 is easy,
            // 22 is easy and 3 is easy.
            switch (quality.GetValueOrDefault())
            {
                case 11:
                    return global::GarveRel.Search.AdManagement.SR.ExportKeywordQualityOptDifficultyHard;

                case 1:
                case 12:
                case 2:
                case 21:
                    return global::GarveRel.Search.AdManagement.SR.ExportKeywordQualityOptDifficultyMedium;

                case 13:
                case 22:
                case 3:
                    return global::GarveRel.Search.AdManagement.SR.ExportKeywordQualityOptDifficultyEasy;
            }
            return "";
        }
    }}
