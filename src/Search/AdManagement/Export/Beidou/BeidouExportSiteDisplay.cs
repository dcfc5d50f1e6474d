/*
 * Turns one BeidouDisplaySite into a single tab-separated export row with campaign, ad group and
 * URL columns. BuildExportColumns registers those three enum-name keys with their headers.
 * GetExportValue parses each key back to a BeidouDisplaySiteProperty to choose the value it
 * appends.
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
    class BeidouExportSiteDisplay : ExportSEMObjectBase
    {
        #region << 构造函数 >>

        public BeidouExportSiteDisplay(ExportOptions option)
            : base(option)
        {
        }

        public BeidouExportSiteDisplay(BeidouDisplaySite adGroup, ExportOptions option)
            : base(adGroup, option)
        {
        }

        #endregion

        #region << 工具方法 >>
        protected override void BuildExportColumns()
        {
            // Cleared first so a repeated build does not add the same keys twice.
            ExportColumns.Clear();
            ExportColumns.Add(BeidouDisplaySiteProperty.CampaignName.ToString(), "推广计划");
            ExportColumns.Add(BeidouDisplaySiteProperty.AdGroupName.ToString(), "推广组");
            ExportColumns.Add(BeidouDisplaySiteProperty.URL.ToString(), "网站");
        }

        protected override string GetExportValue()
        {
            BeidouDisplaySite bds = ExportObject as BeidouDisplaySite;

            StringBuilder sb = new StringBuilder(1024);
            foreach (string columnName in ExportColumns.Keys)
            {
                // If ExportObject is not a BeidouDisplaySite, each column still gets a tab, so an
                // empty row is three tabs long.
                if (null == bds)
                {
                    sb.Append('\t');
                    continue;
                }

                // Keys are enum member names, so Enum.Parse restores the member; every field is
                // followed by a tab, so the returned row also ends with one.
                switch ((BeidouDisplaySiteProperty)Enum.Parse(typeof(BeidouDisplaySiteProperty), columnName))
                {
                    case BeidouDisplaySiteProperty.CampaignName:
                        sb.Append(bds.CampaignName).Append('\t');
                        break;
                    case BeidouDisplaySiteProperty.AdGroupName:
                        sb.Append(bds.AdGroupName).Append('\t');
                        break;
                    case BeidouDisplaySiteProperty.URL:
                        sb.Append(bds.URL).Append('\t');
                        break;
                    case BeidouDisplaySiteProperty.Price:
                        sb.Append(BeidouObjectUtils.GetPrice(bds.Price)).Append('\t');
                        break;
                }                
            }

            return sb.ToString();
        }

        
        #endregion
    }
}
