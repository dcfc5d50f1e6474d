/*
 * Turns one BeidouTrade entry into a single tab-separated export row. The row has campaign, ad
 * group, and first- and second-level category columns, plus price when HasProperty is set.
 * BuildExportColumns registers enum-name keys with their headers. GetExportValue parses each key
 * to a BeidouTradeProperty and appends the value. An entry with no parent category puts its own
 * name in the first-level column and a dash in the second.
 */
using System;
using System.Linq;
using System.Text;
using BeidouObjectUtils = GarveRel.Beidou.Design.BeidouObjectUtils;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou;

namespace GarveRel.Search.AdManagement.Export.Beidou
{
    class BeidouExportTrade : ExportSEMObjectBase
    {
        #region << 构造函数 >>

        public BeidouExportTrade(ExportOptions option)
            : base(option)
        {
        }

        public BeidouExportTrade(BeidouTrade adGroup, ExportOptions option)
            : base(adGroup, option)
        {
        }

        #endregion

        #region << 工具方法 >>
        protected override void BuildExportColumns()
        {
            // Cleared first so a repeated build does not add the same keys twice.
            ExportColumns.Clear();
            ExportColumns.Add(BeidouTradeProperty.CampaignName.ToString(), "推广计划");
            ExportColumns.Add(BeidouTradeProperty.AdGroupName.ToString(), "推广组");
            ExportColumns.Add(BeidouTradeProperty.ParentCategoryName.ToString(), "一级行业");
            ExportColumns.Add(BeidouTradeProperty.Name.ToString(), "二级行业");
            // The test needs every bit of HasProperty set in ExportType before the price column is
            // added.
            if ((ExportType & ExportOptions.HasProperty) == ExportOptions.HasProperty)
            {
                ExportColumns.Add(BeidouTradeProperty.Price.ToString(), "出价");
            }
        }
        protected override string GetExportValue()
        {
            BeidouTrade adGroup = ExportObject as BeidouTrade;

            StringBuilder sb = new StringBuilder(1024);
            foreach (string columnName in ExportColumns.Keys)
            {
                // If ExportObject is not a BeidouTrade, every column gets only a tab, so a four-
                // or five-column row stays that wide.
                if (null == adGroup)
                {
                    sb.Append('\t');
                    continue;
                }

                // Keys are enum member names added above, so Enum.Parse maps each back to a
                // BeidouTradeProperty.
                switch ((BeidouTradeProperty)Enum.Parse(typeof(BeidouTradeProperty), columnName))
                {
                    case BeidouTradeProperty.CampaignName:
                        sb.Append(adGroup.CampaignName).Append('\t');
                        break;
                    case BeidouTradeProperty.AdGroupName:
                        sb.Append(adGroup.AdGroupName).Append('\t');
                        break;
                    case BeidouTradeProperty.ParentCategoryName:
                        // Name C with no parent gives "C\t-\t"; C under parent P gives "P\tC\t",
                        // so both category columns are always filled.
                        if (string.IsNullOrEmpty(adGroup.ParentCategoryName))
                        {
                            sb.Append(adGroup.Name).Append('\t');
                        }
                        else
                        {
                            sb.Append(adGroup.ParentCategoryName).Append('\t');
                        }
                        break;
                    case BeidouTradeProperty.Name:
                        if (string.IsNullOrEmpty(adGroup.ParentCategoryName))
                        {
                            sb.Append(@"-").Append('\t');
                        }
                        else
                        {
                            sb.Append(adGroup.Name).Append('\t');
                        }
                        break;
                    case BeidouTradeProperty.Price:
                        {
                            bool? paused;
                            string pauseText;
                            // GetTradePrice also reports pause state through two out values; only
                            // its returned price text is written, and paused and pauseText go
                            // unused.
                            sb.Append(BeidouObjectUtils.GetTradePrice(adGroup, out paused, out pauseText)).Append('\t');
                        }
                        break;
                }                
            }

            return sb.ToString();
        }

        #endregion
    }
}
