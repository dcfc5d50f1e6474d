/*
 * Builds one tab-separated keyword row for the export. BuildExportColumns sets the column keys and
 * their header text. GetExportValue then walks those keys and appends one cell per key, each
 * followed by a tab. ExportObject must be set before a row is built. A null UserResult only
 * empties the two figure cells.
 */
using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.PhoenixManagementObjects.KR;

namespace GarveRel.Search.AdManagement.Export
{
    /// <summary>
    /// Exports one keyword chosen in the keyword tool per row: keyword text, match type, the
    /// daily searches for that match type and the competition, each cell followed by a tab.
    /// </summary>
    class ExportKRKeyword : ExportBase
    {
        private const string COLUMN_KEYWORD_LITERAL = "KEYWORD_LITERAL";
        private const string COLUMN_KEYWORD_MATCH_TYPE = "KEYWORD_MATCH_TYPE";
        private const string COLUMN_KEYWORD_DAILY_PV = "KEYWORD_DAILY_PV";
        private const string COLUMN_KEYWORD_COMPETITION = "KEYWORD_COMPETITION";

        /// <summary>
        /// This constructor leaves ExportObject and UserResult unset, so both are assigned through
        /// their properties before export.
        /// </summary>
        public ExportKRKeyword() { }

        /// <summary>
        /// userResult may be null when the tool has no figures for the keyword; its cells are
        /// then left empty.
        /// </summary>
        public ExportKRKeyword(PairKRUserResultMatchType keyword, KRUserResult userResult)
        {
            ExportObject = keyword;
            UserResult = userResult;
        }

        public PairKRUserResultMatchType ExportObject
        {
            set;
            get;
        }

        public KRUserResult UserResult
        {
            set;
            get;
        }

        protected override void BuildExportColumns()
        {
            // Clearing first lets the columns be rebuilt from scratch each time instead of adding
            // to earlier entries.
            ExportColumns.Clear();
            ExportColumns.Add(COLUMN_KEYWORD_LITERAL, global::GarveRel.Search.AdManagement.SR.KRG_EXPORT_COLUMN_NAME_KEYWORD_LITERAL);
            ExportColumns.Add(COLUMN_KEYWORD_MATCH_TYPE, global::GarveRel.Search.AdManagement.SR.KR_EXPORT_COLUMN_NAME_KEYWORD_MATCH_TYPE);
            ExportColumns.Add(COLUMN_KEYWORD_DAILY_PV, "日均搜索量");
            ExportColumns.Add(COLUMN_KEYWORD_COMPETITION, "竞争激烈程度");
        }

        protected override string GetExportValue()
        {
            PairKRUserResultMatchType keyword = ExportObject;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);
            // Cells come out in the order of the ExportColumns keys. A key without a case below
            // writes nothing, not even its tab, which would shift the later cells.
            foreach (string column in ExportColumns.Keys)
            {
                switch (column)
                {
                    case COLUMN_KEYWORD_LITERAL:
                        sb.Append(keyword.Keyword).Append('\t');
                        break;
                    case COLUMN_KEYWORD_MATCH_TYPE:
                        sb.Append(KRResultUtil.GetMatchTypeStr(keyword.MatchType)).Append('\t');
                        break;
                    case COLUMN_KEYWORD_DAILY_PV:
                        // The daily figure is picked by the keyword's own match type, so one
                        // UserResult can give different numbers for the same text under different
                        // match types.
                        sb.Append(UserResult == null ? string.Empty : KRResultUtil.GetDailyPVStr(keyword.MatchType, UserResult)).Append('\t');
                        break;
                    case COLUMN_KEYWORD_COMPETITION:
                        sb.Append(UserResult == null ? string.Empty : UserResult.Competition.ToString()).Append('\t');
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
