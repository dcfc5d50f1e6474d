/*
 * Turns one estimate keyword into a tab-separated export row. BuildExportColumns fills the shared
 * ExportColumns map with four entries keyed by PhoenixKeywordProperty names. GetExportValue walks
 * those keys in order, parses each back to the enum, and writes the matching keyword field
 * followed by a tab, so every row ends with a trailing tab.
 */
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.Estimate;
using GarveRel.SEMObjects;
using System;
using System.Linq;
using System.Text;

namespace GarveRel.Search.AdManagement.Export 
{
    public class ExportEstimateKeyword : ExportSEMObjectBase
    {
        public ExportEstimateKeyword()
            : base(ExportOptions.UnKnown)
        {
        }
        public ExportEstimateKeyword(PhoenixOrderItem keyword)
            : base(keyword, ExportOptions.UnKnown)
        {
        }

        protected override void BuildExportColumns()
        {
            // Clearing first means repeated calls rebuild the same four columns rather than adding
            // to earlier entries.
            ExportColumns.Clear();
            ExportColumns.Add(PhoenixKeywordProperty.Keyword.ToString(), SR.ExportColumnName_Keyword);
            ExportColumns.Add(PhoenixKeywordProperty.MatchType.ToString(), SR.ExportColumnName_KeywordMatchType);
            ExportColumns.Add(PhoenixKeywordProperty.EstimateState.ToString(), SR.ExportColumnName_EstimateState);
            ExportColumns.Add(PhoenixKeywordProperty.EstimateRank.ToString(), SR.ExportColumnName_EstimateRank);
        }

        protected override string GetExportValue()
        {
            PhoenixEstimateKeyword keyword = ExportObject as PhoenixEstimateKeyword;
            StringBuilder sb = new StringBuilder(1024);
            foreach (string key in ExportColumns.Keys)
            {
                // Without an estimate keyword, each column still gets a tab, so the row keeps one
                // empty cell per column; with the four columns built here that is four tabs.
                if (keyword == null)
                {
                    sb.Append('\t');
                    continue;
                }
                // Keys come from the enum's ToString calls above, so Enum.Parse finds them, but
                // any other key would make it throw. Price and keys with no case go back to the
                // loop without appending anything, so that column gets no cell.
                switch ((PhoenixKeywordProperty)Enum.Parse(typeof(PhoenixKeywordProperty), key))
                {
                    case PhoenixKeywordProperty.Price:
                        continue;
                    case PhoenixKeywordProperty.Keyword:
                        sb.Append(keyword.Name).Append('\t');
                        break;
                    case PhoenixKeywordProperty.Bid:
                        sb.Append(PhoenixObjectUtils.GetKeywordPrice(keyword)).Append('\t');
                        break;
                    case PhoenixKeywordProperty.MatchType:
                        sb.Append(PhoenixObjectUtils.GetKeywordType(keyword.MatchType)).Append('\t');
                        break;
                    case PhoenixKeywordProperty.EstimateState:
                        // A keyword that has no estimate result yet writes an empty cell instead
                        // of reading EstimateState from null.
                        sb.Append(keyword.phoenixEstimateResult == null ? string.Empty : keyword.phoenixEstimateResult.EstimateState).Append('\t');
                        break;
                    case PhoenixKeywordProperty.EstimateRank:
                        sb.Append(PhoenixObjectUtils.GetEstimateRank(keyword.phoenixEstimateResult)).Append('\t');
                        break;
                    default:
                        continue;
                }

            }
            return sb.ToString();
        }
    }
}
