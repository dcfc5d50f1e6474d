/*
 * Checks an imported keyword or ad column value against that column's length limit and reports the
 * limit through maxLength. Each overload maps the column to a limit, strips uncounted marks from
 * ad texts, then compares the GB2312 byte count with the limit.
 */
using System.Text;

namespace GarveRel.PhoenixManagementObjects.Design.ImportManager
{
    /// <summary>
    /// Upper length limits of the columns read on import, the same the object validators apply:
    /// lengths in GB2312 bytes (a Chinese character counts 2); ad texts are counted without their
    /// wildcards and line-break marks as PhoenixAdSyntaxValidator counts them. Columns with no
    /// length rule always pass with maxLength 0.
    /// </summary>
    public static class ImportValidation
    {
        /// <summary>
        /// In this encoding a Chinese character is 2 bytes and an ASCII character 1, so 15 Chinese
        /// characters make 30 bytes and fit the campaign-name limit, while 16 do not.
        /// </summary>
        private static readonly Encoding CNEncoding = Encoding.GetEncoding("GB2312");

        // PhoenixCampaignSyntaxValidator: a campaign name is at most 30 long.
        private const int MaxCampaignNameLength = 30;

        public static bool IsValidLength(PhoenixKeywordProperty property, string value, out int maxLength)
        {
            switch (property)
            {
                case PhoenixKeywordProperty.CampaignName:
                    maxLength = MaxCampaignNameLength;
                    break;
                case PhoenixKeywordProperty.AdGroupName:
                    maxLength = PhoenixAdGroupSyntaxValidator.MaxNameLength;
                    break;
                case PhoenixKeywordProperty.Keyword:
                    maxLength = PhoenixOrderItemSyntaxValidator.MaxKeywordLength;
                    break;
                case PhoenixKeywordProperty.LinkUrl:
                case PhoenixKeywordProperty.PCLinkUrl:
                case PhoenixKeywordProperty.MobileLinkUrl:
                    maxLength = PhoenixOrderItemSyntaxValidator.MaxUrlLength;
                    break;
                default:
                    // Columns without a rule return true with maxLength 0, so there 0 means no
                    // limit was checked, not a limit of zero.
                    maxLength = 0;
                    return true;
            }
            return GetLength(value) <= maxLength;
        }

        public static bool IsValidLength(PhoenixAdProperty property, string value, out int maxLength)
        {
            switch (property)
            {
                case PhoenixAdProperty.CampaignName:
                    maxLength = MaxCampaignNameLength;
                    break;
                case PhoenixAdProperty.AdGroupName:
                    maxLength = PhoenixAdGroupSyntaxValidator.MaxNameLength;
                    break;
                case PhoenixAdProperty.Title:
                    maxLength = 50;
                    // Title and Description1 drop both wildcards and line-break marks before
                    // counting; a null value is counted as empty.
                    value = PhoenixSyntaxUtility.TrimWildcardAndEnter(value ?? string.Empty);
                    break;
                case PhoenixAdProperty.Description1:
                    maxLength = 80;
                    value = PhoenixSyntaxUtility.TrimWildcardAndEnter(value ?? string.Empty);
                    break;
                case PhoenixAdProperty.Description2:
                    maxLength = 80;
                    // Description2 drops only wildcards, so any line-break marks in it count
                    // toward the 80.
                    value = PhoenixSyntaxUtility.TrimWildcard(value ?? string.Empty);
                    break;
                case PhoenixAdProperty.PCLinkUrl:
                case PhoenixAdProperty.MobileLinkUrl:
                    // URLs are counted as given, with nothing stripped.
                    maxLength = 1024;
                    break;
                case PhoenixAdProperty.PCShowUrl:
                case PhoenixAdProperty.MobileShowUrl:
                    maxLength = 36;
                    break;
                default:
                    maxLength = 0;
                    return true;
            }
            return GetLength(value) <= maxLength;
        }

        private static int GetLength(string value)
        {
            // Null and empty both count 0, so they pass every limit.
            return string.IsNullOrEmpty(value) ? 0 : CNEncoding.GetByteCount(value);
        }
    }
}
