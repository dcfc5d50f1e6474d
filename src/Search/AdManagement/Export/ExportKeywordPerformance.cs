/*
 * Turns one keyword performance record into a tab-separated export row. GetExportValue walks the
 * ExportColumns keys held by the base class in order. It parses each key as a
 * PhoenixPerformanceProperty and appends the matching value of the PerfPhoenixKeyword followed by
 * a tab, so the row ends with a trailing tab. The constructor that takes a keyword hands it to the
 * base, and GetExportValue reads it back through ExportObjectPerf.
 */
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjects;
using System;
using System.Linq;
using System.Text;

namespace GarveRel.Search.AdManagement.Export
{
    public class ExportKeywordPerformance : ExportPerformanceBase
    {
        public ExportKeywordPerformance()
        {
        }

        public ExportKeywordPerformance(PerfPhoenixKeyword keyword)
            : base(keyword)
        {
        }

        protected override string GetExportValue()
        {
            // If the base object is not a PerfPhoenixKeyword, the cast yields null and the loop
            // below writes only empty cells, one tab per column.
            PerfPhoenixKeyword keyword = ExportObjectPerf as PerfPhoenixKeyword;
            StringBuilder sb = new StringBuilder(1024);
            foreach (string key in ExportColumns.Keys)
            {
                if (keyword == null)
                {
                    sb.Append('\t');
                    continue;
                }
                // Enum.Parse throws if a key is not a member name of PhoenixPerformanceProperty. A
                // key that matches none of the cases appends nothing, so every cell after it
                // shifts one column left of its header.
                switch ((PhoenixPerformanceProperty)Enum.Parse(typeof(PhoenixPerformanceProperty), key))          
                {
                    case PhoenixPerformanceProperty.Date:
                        // ToShortDateString formats with the current culture, so the same date can
                        // be written differently on machines with different culture settings.
                        sb.Append(keyword.Date.ToShortDateString()).Append('\t');
                        break;
                    case PhoenixPerformanceProperty._AccountName:
                        sb.Append(keyword.Account).Append('\t');
                        break;
                    case PhoenixPerformanceProperty._CampaignName:
                        sb.Append(keyword.Campaign).Append('\t');
                        break;
                    case PhoenixPerformanceProperty._AdGroupName:
                        sb.Append(keyword.AdGroup).Append('\t');
                        break;
                    // Ad text columns have no keyword value, so a lone tab leaves an empty cell
                    // and keeps later values under their headers.
                    case PhoenixPerformanceProperty._Title:
                        sb.Append('\t');
                        break;
                    case PhoenixPerformanceProperty._Description1:
                    case PhoenixPerformanceProperty._Description2:
                        sb.Append('\t');
                        break;
                    case PhoenixPerformanceProperty._ShowUrl:
                        sb.Append('\t');
                        break;
                    case PhoenixPerformanceProperty.DestinationUrl:
                        sb.Append('\t');
                        break;
                    case PhoenixPerformanceProperty._Keyword:
                        sb.Append(keyword.Keyword).Append('\t');
                        break;
                    case PhoenixPerformanceProperty._Distribution:
                        // The stored distribution number is cast to DistributionTypes and turned
                        // into culture-specific text before it is written.
                        sb.Append(DistributionTypeUtil.GetCultureRelatedDistributionText((DistributionTypes)keyword.Distribution)).Append('\t');
                        break;
                    case PhoenixPerformanceProperty.Cost:
                        sb.Append(PhoenixObjectUtils.GetValue(keyword.Cost)).Append('\t');
                        break;
                    case PhoenixPerformanceProperty.AvgCPC:
                        sb.Append(PhoenixObjectUtils.GetValue(keyword.AvgCPC)).Append('\t');
                        break;
                    case PhoenixPerformanceProperty.Clicks:
                        sb.Append(keyword.Clicks).Append('\t');
                        break;
                    case PhoenixPerformanceProperty.Impressions:
                        sb.Append(keyword.Impressions).Append('\t');
                        break;
                    case PhoenixPerformanceProperty.CTR:
                        // CTR is formatted through GetPercent, while Cost, AvgCPC, AvgCPM and
                        // Conversion go through GetValue, and Clicks and Impressions are appended
                        // as they are.
                        sb.Append(PhoenixObjectUtils.GetPercent(keyword.CTR)).Append('\t');
                        break;
                    case PhoenixPerformanceProperty.AvgCPM:
                        sb.Append(PhoenixObjectUtils.GetValue(keyword.AvgCPM)).Append('\t');
                        break;
                    case PhoenixPerformanceProperty.Conversion:
                        sb.Append(PhoenixObjectUtils.GetValue(keyword.Conversion)).Append('\t');
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
