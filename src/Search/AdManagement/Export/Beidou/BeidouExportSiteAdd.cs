/*
 * Turns one BeidouSite into a single tab-separated export row of campaign, ad group and site URL.
 * A price column is added when HasProperty is set. BuildExportColumns registers enum-name keys
 * with their Chinese headers. GetExportValue parses each key back to a BeidouSiteProperty and
 * appends the matching value followed by a tab.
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
    class BeidouExportSiteAdd : ExportSEMObjectBase
    {
        #region << 构造函数 >>

        public BeidouExportSiteAdd(ExportOptions option)
            : base(option)
        {
        }

        public BeidouExportSiteAdd(BeidouSite adGroup, ExportOptions option)
            : base(adGroup, option)
        {
        }

        #endregion

        #region << 工具方法 >>
        protected override void BuildExportColumns()
        {
            // Cleared first so a repeated build does not add the same keys twice.
            ExportColumns.Clear();
            ExportColumns.Add(BeidouSiteProperty.CampaignName.ToString(), "推广计划");
            ExportColumns.Add(BeidouSiteProperty.AdGroupName.ToString(), "推广组");
            ExportColumns.Add(BeidouSiteProperty.URL.ToString(), "网站");
            if ((ExportType & ExportOptions.HasProperty) == ExportOptions.HasProperty)
            {
                ExportColumns.Add(BeidouSiteProperty.Price.ToString(), "出价");
            }
        }
        protected override string GetExportValue()
        {
            BeidouSite bs = ExportObject as BeidouSite;

            StringBuilder sb = new StringBuilder(1024);
            foreach (string columnName in ExportColumns.Keys)
            {
                // If ExportObject is not a BeidouSite, each column gets only a tab, e.g. three or
                // four tabs, so the row keeps its width.
                if (null == bs)
                {
                    sb.Append('\t');
                    continue;
                }

                switch ((BeidouSiteProperty)Enum.Parse(typeof(BeidouSiteProperty), columnName))
                {
                    case BeidouSiteProperty.CampaignName:
                        sb.Append(bs.CampaignName).Append('\t');
                        break;
                    case BeidouSiteProperty.AdGroupName:
                        sb.Append(bs.AdGroupName).Append('\t');
                        break;
                    case BeidouSiteProperty.URL:
                        sb.Append(bs.URL).Append('\t');
                        break;
                    case BeidouSiteProperty.Price:
                        // The price text comes from BeidouObjectUtils.GetBeidouSitePrice, which
                        // receives the whole site object rather than a single field.
                        sb.Append(BeidouObjectUtils.GetBeidouSitePrice(bs)).Append('\t');       
                        break;
                }                
            }

            return sb.ToString();
        }
        
        #endregion
    }
}
