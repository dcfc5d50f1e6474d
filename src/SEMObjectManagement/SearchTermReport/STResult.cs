/*
 * Holds one search-term report row and formats it as a tab-separated export line.
 */
namespace GarveRel.SEMObjectManagement.SearchTermReport
{
   public class STResult
    {
       public string AccountName;
        public long AccountID;

        public string CampaignName;
        public long CampaignID;

        public string AdgroupName;
        public long AdgroupID;

        public string KeywordName;
        public long KeywordID;

        public string CreativeTitle;

        public string CreativeDes1;
        public string CreativeDes2;

        public long CreativeID;

        public string SearchTerm;

        public string TermDate;

        public int TermClick;


        public int TermImpression;

        public string ToExportString()
        {
            // Columns run keyword, term, clicks, impressions, ad group, campaign, creative texts,
            // then date. IDs and account name are omitted, and a null string leaves its column
            // empty.
            return KeywordName + "\t" + SearchTerm + "\t" + TermClick + "\t" + TermImpression + "\t" + AdgroupName + "\t" + CampaignName + "\t" + CreativeTitle + "\t" + CreativeDes1 + "\t" + CreativeDes2 + "\t" + TermDate;
        }
    }
}
