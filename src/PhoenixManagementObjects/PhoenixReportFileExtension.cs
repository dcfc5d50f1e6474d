/*
 * Eight distinct report file extensions, each a dot followed by three letters starting with p; as
 * const strings they are fixed at compile time.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public static class PhoenixReportFileExtension
    {
        public const string PhoenixKeywordSearch = ".pks";
        public const string PhoenixIdeaSearch = ".pis";
        public const string PhoenixIdeaPlacement = ".pip";
        public const string PhoenixArea = ".par";
        public const string PhoenixReverseSearchTerms = ".prs";
        public const string PhoenixAccountSearch = ".pas";
        public const string PhoenixCampaignSearch = ".pcs";
        public const string PhoenixAdgroupSearch = ".pgs";
    }
}
