/*
 * Turns one BeidouWordCreative into a single tab-separated export row. BuildExportColumns always
 * registers campaign, ad group, title and icon path. With HasProperty it adds both description
 * lines, click and display links, status and pause state. GetExportValue parses each key back to a
 * BeidouWordCreativeProperty and appends the value, using helper text for status and pause and a
 * dash for an empty icon path.
 */
using System;
using System.Linq;
using System.Text;
using Design = GarveRel.Beidou.Design;
using MaterialStatus = GarveRel.Beidou.MaterialStatus;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou;

namespace GarveRel.Search.AdManagement.Export.Beidou
{
    class BeidouExportWordAd : ExportSEMObjectBase
    {
        #region << 构造函数 >>

        public BeidouExportWordAd(ExportOptions option)
            : base(option)
        {
        }

        public BeidouExportWordAd(BeidouWordCreative adGroup, ExportOptions option)
            : base(adGroup, option)
        {
        }

        #endregion

        #region << 工具方法 >>
        protected override void BuildExportColumns()
        {
            // Cleared first so a repeated build does not add the same keys twice.
            ExportColumns.Clear();
            ExportColumns.Add(BeidouWordCreativeProperty.CampaignName.ToString(), "推广计划");
            ExportColumns.Add(BeidouWordCreativeProperty.AdGroupName.ToString(), "推广组");
            ExportColumns.Add(BeidouWordCreativeProperty.WordCreativeName.ToString(), "文字创意标题");
            ExportColumns.Add(BeidouWordCreativeProperty.ImageFullName.ToString(), "图标地址");
            // With HasProperty fully set, six more columns are added, so a row has four or ten
            // fields.
            if ((ExportType & ExportOptions.HasProperty) == ExportOptions.HasProperty)
            {
                ExportColumns.Add(BeidouWordCreativeProperty.Description1.ToString(), "描述第一行");
                ExportColumns.Add(BeidouWordCreativeProperty.Description2.ToString(), "描述第二行");
                ExportColumns.Add(BeidouWordCreativeProperty.LinkUrl.ToString(), "点击链接");
                ExportColumns.Add(BeidouWordCreativeProperty.ShowUrl.ToString(), "显示链接");
                ExportColumns.Add(BeidouWordCreativeProperty.Status.ToString(), "状态");
                ExportColumns.Add(BeidouWordCreativeProperty.Pause.ToString(), "启用/暂停");
            }
        }
        protected override string GetExportValue()
        {
            BeidouWordCreative cre = ExportObject as BeidouWordCreative;

            StringBuilder sb = new StringBuilder(1024);
            foreach (string columnName in ExportColumns.Keys)
            {
                // If ExportObject is not a BeidouWordCreative, each column is written as a bare
                // tab so the row keeps its width.
                if (null == cre)
                {
                    sb.Append('\t');
                    continue;
                }

                // Keys are enum member names, so Enum.Parse restores the member; every field ends
                // with a tab, so the row does too.
                switch ((BeidouWordCreativeProperty)Enum.Parse(typeof(BeidouWordCreativeProperty), columnName))
                {
                    case BeidouWordCreativeProperty.CampaignName:
                        sb.Append(cre.CampaignName).Append('\t');
                        break;
                    case BeidouWordCreativeProperty.AdGroupName:
                        sb.Append(cre.AdGroupName).Append('\t');
                        break;
                    case BeidouWordCreativeProperty.WordCreativeName:
                        // The creative-name column is filled from the Title property.
                        sb.Append(cre.Title).Append('\t');
                        break;
                    case BeidouWordCreativeProperty.ImageFullName:
                        // A null or empty icon path is written as a dash, so this field never
                        // appears blank.
                        if (string.IsNullOrEmpty(cre.ImageFullName))
                        {
                            sb.Append(@"-").Append('\t');
                        }
                        else
                        {
                            sb.Append(cre.ImageFullName).Append('\t');
                        }
                        break;
                    case BeidouWordCreativeProperty.Description1:
                        sb.Append(cre.Description1).Append('\t');
                        break;
                    case BeidouWordCreativeProperty.Description2:
                        sb.Append(cre.Description2).Append('\t');
                        break;
                    case BeidouWordCreativeProperty.LinkUrl:
                        sb.Append(cre.LinkUrl).Append('\t');
                        break;
                    case BeidouWordCreativeProperty.ShowUrl:
                        sb.Append(cre.ShowUrl).Append('\t');
                        break;
                    case BeidouWordCreativeProperty.Status:
                        // Status is turned into its string form before the lookup, because
                        // GetAdStatusText is called with a string.
                        sb.Append(MaterialStatus.MaterialStatusEngine.GetAdStatusText(cre.Status.ToString())).Append('\t');
                        break;
                    case BeidouWordCreativeProperty.Pause:
                        // The column holds the text returned by
                        // Design.BeidouObjectUtils.GetPaused, not the raw Pause value.
                        sb.Append(Design.BeidouObjectUtils.GetPaused(cre.Pause)).Append('\t');
                        break;
                }
            }

            return sb.ToString();
        }

        
        #endregion
    }
}
