/*
 * Turns one monitored keyword into a tab-separated export row. BuildExportColumns always adds
 * keyword, campaign and ad-group columns. When the export options include HasKeyword, it adds
 * status, count, pause, price, quality, match type and link columns, with the PC link only for
 * PC-only device status. GetExportValue then writes one cell and a tab per key, in the order
 * ExportColumns yields them, formatting values through helper utilities.
 */
using System;
using System.Text;

using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Export
{
    public class ExportMonitor : ExportSEMObjectBase
    {

        #region Constructor

        public ExportMonitor(ExportOptions option)
            : base(option)
        {
        }

        public ExportMonitor(PhoenixMonitor monitor, ExportOptions option)
            : base(monitor,option)
        {
        }

        #endregion Constructor

        #region Override method

        protected override void BuildExportColumns()
        {
            ExportColumns.Clear();

            // add display column
            ExportColumns.Add(PhoenixMonitorProperty.Keyword.ToString(), SR.ExportColumnName_Keyword);

            ExportColumns.Add(PhoenixMonitorProperty.CampaignName.ToString(), SR.ExportColumnName_CampaignName);
            ExportColumns.Add(PhoenixMonitorProperty.AdGroupName.ToString(), SR.ExportColumnName_AdGroupName);

            // Only the HasKeyword bit is tested, so other flags such as HasStatistics add no
            // columns here.
            if ((ExportType & ExportOptions.HasKeyword) == ExportOptions.HasKeyword)
            {
                ExportColumns.Add(PhoenixMonitorProperty.KeywordStatus.ToString(), SR.ExportColumnName_KeywordStatus);
                ExportColumns.Add(PhoenixMonitorProperty.MonitorsCount.ToString(), SR.ExportColumnName_MonitorsCount);
                ExportColumns.Add(PhoenixMonitorProperty.Pause.ToString(), SR.ExportColumnName_KeywordPause);
                ExportColumns.Add(PhoenixMonitorProperty.Price.ToString(), SR.ExportColumnName_KeywordPrice);
                // The header joins two titles with a tab, so this one key spans two output
                // columns, matching the quality and optimization-level values written for it
                // below.
                ExportColumns.Add(PhoenixMonitorProperty.Quality.ToString(), SR.ExportColumnName_KeywordQuality + '\t' + SR.ExportColumnName_KeywordQualityOptLevel);
                ExportColumns.Add(PhoenixMonitorProperty.MatchType.ToString(), SR.ExportColumnName_KeywordMatchType);

                // The PC link URL column exists only for PC-only device status, while the mobile
                // link URL column is always added with the keyword columns.
                if (ExportManagement.Instance.ExportDeviceStatus == DeviceStatus.PCOnly)
                {
                    ExportColumns.Add(PhoenixMonitorProperty.LinkUrl.ToString(), SR.ExportColumnName_KeywordLinkUrl);
                }

                ExportColumns.Add(PhoenixMonitorProperty.MobileLinkUrl.ToString(), SR.ExportColumnName_KeywordMobileLinkUrl);
            }
        }

        protected override string GetExportValue()
        {
            PhoenixMonitor monitor = ExportObject as PhoenixMonitor;
            StringBuilder sb = new StringBuilder(1024);

            // With a null monitor, every column gets one tab plus one extra tab once. With the
            // keyword columns this gives 11 tabs, or 12 when the PC link is included, the same
            // count a filled row gets from the two-cell quality column. Without the keyword
            // columns, a null row has 4 tabs against 3 in a filled row.
            bool isFillanKeyColumnBlank = false;    //是否已经填充关键词列的空白。

            foreach (string key in ExportColumns.Keys)
            {
                if (monitor == null)
                {
                    sb.Append('\t');

                    //需要填充空白，跳过监控对象的第一删除列"是否删除"。
                    if (!isFillanKeyColumnBlank)
                    {
                        sb.Append('\t');
                        isFillanKeyColumnBlank = true;
                    }
                    continue;
                }

                // MonitorObject may not be a PhoenixOrderItem, leaving item null; only the price
                // case uses it and passes it to GetKeywordPrice as is.
                PhoenixOrderItem item = monitor.MonitorObject as PhoenixOrderItem;
                // Each key is parsed back to its enum value; output order follows the column keys,
                // not the order of these cases.
                switch ((PhoenixMonitorProperty)Enum.Parse(typeof(PhoenixMonitorProperty), key))
                {
                    case PhoenixMonitorProperty.CampaignName:
                        sb.Append(monitor.CampaignName).Append('\t');
                        break;
                    case PhoenixMonitorProperty.AdGroupName:
                        sb.Append(monitor.AdGroupName).Append('\t');
                        break;
                    case PhoenixMonitorProperty.Keyword:
                        sb.Append(monitor.Name).Append('\t');
                        break;
                    case PhoenixMonitorProperty.KeywordStatus:
                        sb.Append(MaterialStatusEngine.GetKeywordStatusText(monitor.KeywordStatus)).Append('\t');
                        break;
                    case PhoenixMonitorProperty.Pause:
                        sb.Append(PhoenixObjectUtils.GetPaused(monitor.Pause)).Append('\t');
                        break;
                    case PhoenixMonitorProperty.Quality:
                        // Both quality values come from the same monitor.Quality and fill the two
                        // columns announced by the tab in the Quality header.
                        sb.Append(QualityUtil.GetQuality(monitor.Quality)).Append('\t');
                        sb.Append(QualityUtil.GetOptLevel(monitor.Quality)).Append('\t');
                        break;
                    case PhoenixMonitorProperty.MatchType:
                        sb.Append(PhoenixObjectUtils.GetKeywordType(monitor.MatchType)).Append('\t');
                        break;
                    case PhoenixMonitorProperty.Price:
                        sb.Append(PhoenixObjectUtils.GetKeywordPrice(item)).Append('\t');
                        break;
                    case PhoenixMonitorProperty.MonitorsCount:
                        sb.Append(PhoenixObjectUtils.GetValue(monitor.MonitorsCount)).Append('\t');
                        break;
                    case PhoenixMonitorProperty.LinkUrl:
                        // A null URL is written as empty, so the cell is still followed by its
                        // tab.
                        sb.Append(monitor.PCLinkUrl ?? string.Empty).Append('\t');
                        break;
                    case PhoenixMonitorProperty.MobileLinkUrl:
                        sb.Append(monitor.MobileLinkUrl ?? string.Empty).Append('\t');
                        break;
                }
            }

            return sb.ToString();
        }

        #endregion Override method

    }
}
