/*
 * Builds one tab-separated export row for a keyword research result. The row holds the campaign
 * name, ad group name, keyword text and match-type text. The three-argument constructor fills the
 * Campaign, Adgroup and ExportObject properties. BuildExportColumns registers four column keys
 * with localized headers. GetExportValue walks the keys in the order ExportColumns.Keys yields
 * them and appends each value followed by a tab. The parameterless constructor leaves all three
 * properties null, so they must be assigned before GetExportValue runs.
 */
using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.PhoenixManagementObjects.KR;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Export
{
    class ExportKRGKeyword:ExportBase
    {

        /// <summary>
        /// These keys serve both when columns are registered and as switch labels in
        /// GetExportValue. Renaming one without the other silently drops that column's value.
        /// </summary>
        private const string COLUMN_KEYWORD_CAPMAIGN = "KEYWORD_CAMPAIGN";
        private const string COLUMN_KEYWORD_ADGROUP = "KEYWORD_ADGROUP";
        private const string COLUMN_KEYWORD_LITERAL = "KEYWORD_LITERAL";
        private const string COLUMN_KEYWORD_MATCH_TYPE = "KEYWORD_MATCH_TYPE";

        public ExportKRGKeyword() { }

        public ExportKRGKeyword(SEMObjectBase campaign, SEMObjectBase adgroup, PairKRUserResultMatchType krgUserResult)
        {
            Campaign = campaign;
            Adgroup = adgroup;
            ExportObject = krgUserResult;
        }

        public SEMObjectBase Campaign
        {
            set;
            get;
        }

        public SEMObjectBase Adgroup
        {
            set;
            get;
        }
        /// <summary>
        /// Supplies the Keyword and MatchType used for the last two columns.
        /// </summary>
        public PairKRUserResultMatchType ExportObject
        {
            set;
            get;
        }

        protected override void BuildExportColumns()
        {
            ExportColumns.Clear();
            ExportColumns.Add(COLUMN_KEYWORD_CAPMAIGN, global::GarveRel.Search.AdManagement.SR.KRG_EXPORT_COLUMN_NAME_CAMPAIGN);
            ExportColumns.Add(COLUMN_KEYWORD_ADGROUP, global::GarveRel.Search.AdManagement.SR.KRG_EXPORT_COLUMN_NAME_ADGROUP);
            ExportColumns.Add(COLUMN_KEYWORD_LITERAL, global::GarveRel.Search.AdManagement.SR.KRG_EXPORT_COLUMN_NAME_KEYWORD_LITERAL);
            ExportColumns.Add(COLUMN_KEYWORD_MATCH_TYPE, global::GarveRel.Search.AdManagement.SR.KRG_EXPORT_COLUMN_NAME_KEYWORD_MATCH_TYPE);
        }

        protected override string GetExportValue()
        {
            PairKRUserResultMatchType result = ExportObject;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);
            foreach (string column in ExportColumns.Keys)
            {
                // A key with no case here appends nothing, not even a tab.
                switch (column)
                {
                    case COLUMN_KEYWORD_CAPMAIGN:
                        // Campaign and Adgroup are dereferenced without a null check, so both must
                        // be set before export.
                        sb.Append(Campaign.Name).Append('\t');
                        break;
                    case COLUMN_KEYWORD_ADGROUP:
                        sb.Append(Adgroup.Name).Append('\t');
                        break;
                    case COLUMN_KEYWORD_LITERAL:
                        sb.Append(result.Keyword).Append('\t');
                        break;
                    case COLUMN_KEYWORD_MATCH_TYPE:
                        sb.Append(GetKRUserMatchTypeStr(result.MatchType)).Append('\t');
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Converts the match type to display text through KRResultUtil.GetMatchTypeStr.
        /// </summary>
        private string GetKRUserMatchTypeStr(MatchType matchType)
        {
            return KRResultUtil.GetMatchTypeStr(matchType);            
        }
    }


}
