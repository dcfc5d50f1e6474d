/*
 * Turns one keyword into a tab-separated export row: BuildExportColumns stores
 * PhoenixKeywordProperty names as keys with header texts, and GetExportValue parses each key back
 * and appends the formatted value plus a tab. Which columns exist depends on the HasProperty flag
 * and on the device status held by ExportManagement.Instance, which is read when the columns are
 * built. The quality column is special: its header holds a tab and its value writes two cells,
 * quality and optimization level.
 */
using System;
using System.Linq;
using System.Text;

using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Export
{
    public class ExportKeyword : ExportSEMObjectBase
    {
        public ExportKeyword(ExportOptions option)
            : base(option)
        {
        }

        public ExportKeyword(PhoenixOrderItem keyword, ExportOptions option)
            : base(keyword, option)
        {
        }

        protected override void BuildExportColumns()
        {
            // Only the keyword column is exported unless HasProperty is set; there is no Structure
            // or ExtendInfo check here.
            ExportColumns.Clear();
            ExportColumns.Add(PhoenixKeywordProperty.Keyword.ToString(), SR.ExportColumnName_Keyword);
            if ((ExportType & ExportOptions.HasProperty) == ExportOptions.HasProperty) {
                // Quality and the PC link URL are added only when the export device status is All;
                // mobile quality and mobile link URL are always added with properties.
                bool hasQualityScore = ExportManagement.Instance.ExportDeviceStatus == DeviceStatus.All;

                ExportColumns.Add(PhoenixKeywordProperty.KeywordStatus.ToString(), SR.ExportColumnName_KeywordStatus);
                ExportColumns.Add(PhoenixKeywordProperty.MonitorsCount.ToString(), SR.ExportColumnName_MonitorsCount);
                ExportColumns.Add(PhoenixKeywordProperty.Pause.ToString(), SR.ExportColumnName_KeywordPause);
                ExportColumns.Add(PhoenixKeywordProperty.Price.ToString(), SR.ExportColumnName_KeywordPrice);
                if (hasQualityScore) {
                    // The header joins two names with a tab so it fills two columns, matching the
                    // two values GetExportValue writes for Quality.
                    ExportColumns.Add(PhoenixKeywordProperty.Quality.ToString(), SR.ExportColumnName_KeywordQuality + '\t' + SR.ExportColumnName_KeywordQualityOptLevel);
                }
                ExportColumns.Add(PhoenixKeywordProperty.MobileQuality.ToString(), SR.ExportColumnName_KeywordMobileQuality);
                ExportColumns.Add(PhoenixKeywordProperty.MatchType.ToString(), SR.ExportColumnName_KeywordMatchType);
                if (hasQualityScore) {
                    ExportColumns.Add(PhoenixKeywordProperty.KeywordLinkUrl.ToString(), SR.ExportColumnName_KeywordLinkUrl);
                }
                ExportColumns.Add(PhoenixKeywordProperty.KeywordMobileLinkUrl.ToString(), SR.ExportColumnName_KeywordMobileLinkUrl);
            }
        }

        protected override string GetExportValue()
        {
            // A null or non-keyword ExportObject becomes null here and yields a row of empty
            // cells, handled below.
            PhoenixOrderItem keyword = ExportObject as PhoenixOrderItem;
            StringBuilder columnValue = new StringBuilder(1024);
            bool hasQualityScoreSeperated = false;
            foreach (string propertyValue in ExportColumns.Keys) {
                if (keyword == null) {
                    columnValue.Append('\t');
                    // With no keyword, each column gets an empty cell, plus one more at the
                    // quality column to stand for the second column of the quality header.
                    if (!hasQualityScoreSeperated && propertyValue == PhoenixKeywordProperty.Quality.ToString()) {
                        columnValue.Append('\t');
                        hasQualityScoreSeperated = true;
                    }
                    continue;
                }

                // Keys round-trip through ToString and Enum.Parse; a property without a case
                // writes no cell at all, which would shift every later column.
                switch ((PhoenixKeywordProperty)Enum.Parse(typeof(PhoenixKeywordProperty), propertyValue)) {
                    case PhoenixKeywordProperty.Keyword:
                        columnValue.Append(keyword.Name).Append('\t');
                        break;

                    case PhoenixKeywordProperty.KeywordStatus:
                        columnValue.Append(MaterialStatusEngine.GetKeywordStatusText(keyword.Status)).Append('\t');
                        break;

                    case PhoenixKeywordProperty.Pause:
                        columnValue.Append(PhoenixObjectUtils.GetPaused(keyword.Pause)).Append('\t');
                        break;

                    // Two cells: the quality text, then the optimization level, both derived from
                    // keyword.Quality.
                    case PhoenixKeywordProperty.Quality:
                        columnValue.Append(QualityUtil.GetQuality(keyword.Quality)).Append('\t');
                        columnValue.Append(QualityUtil.GetOptLevel(keyword.Quality)).Append('\t');
                        break;

                    case PhoenixKeywordProperty.MobileQuality:
                        // A missing mobile quality leaves the cell empty but still writes its tab.
                        if (keyword.MobileQuality != null)
                            columnValue.Append(PhoenixKeywordQualityDefinition.GetMobileQualityValue(keyword.MobileQuality.Value));
                        columnValue.Append('\t');
                        break;

                    case PhoenixKeywordProperty.MatchType:
                        columnValue.Append(PhoenixObjectUtils.GetKeywordType(keyword.MatchType)).Append('\t');
                        break;

                    case PhoenixKeywordProperty.Price:
                        // Price is formatted from the whole keyword object rather than from one
                        // property.
                        columnValue.Append(PhoenixObjectUtils.GetKeywordPrice(keyword)).Append('\t');
                        break;

                    case PhoenixKeywordProperty.MonitorsCount:
                        columnValue.Append(PhoenixObjectUtils.GetValue(keyword.MonitorsCount)).Append('\t');
                        break;

                    case PhoenixKeywordProperty.KeywordLinkUrl:
                        // Null URLs become empty cells.
                        columnValue.Append(keyword.PCLinkUrl ?? string.Empty).Append('\t');
                        break;

                    case PhoenixKeywordProperty.KeywordMobileLinkUrl:
                        columnValue.Append(keyword.MobileLinkUrl ?? string.Empty).Append('\t');
                        break;
                }
            }

            return columnValue.ToString();
        }
    }
}
