/*
 * Turns one Beidou keyword (BeidouQTWord) into a single tab-separated export row.
 * BuildExportColumns picks the columns from the ExportType flags. GetExportValue reads them back
 * by parsing each key into a BeidouQTWordProperty. It writes display status as text from
 * MaterialStatusEngine, not as the raw value.
 */
using System;
using System.Linq;
using System.Text;
using MaterialStatus = GarveRel.Beidou.MaterialStatus;
using BeidouObjectUtils = GarveRel.Beidou.Design.BeidouObjectUtils;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou;

namespace GarveRel.Search.AdManagement.Export.Beidou
{
    class BeidouExportKeyword : ExportSEMObjectBase
    {
        #region << 构造函数 >>

        public BeidouExportKeyword(ExportOptions option)
            : base(option)
        {
        }

        public BeidouExportKeyword(BeidouQTWord adGroup, ExportOptions option)
            : base(adGroup, option)
        {
        }

        #endregion

        #region << 工具方法 >>
        protected override void BuildExportColumns()
        {
            // Cleared first so a repeated build starts empty instead of adding the same keys
            // again.
            ExportColumns.Clear();
            // With AccountPerformance the row carries campaign, ad group and keyword, and display
            // status only when HasProperty is also fully set.
            if ((ExportType & ExportOptions.AccountPerformance) == ExportOptions.AccountPerformance)
            {
                ExportColumns.Add(BeidouQTWordProperty.CampaignName.ToString(), "推广计划");
                ExportColumns.Add(BeidouQTWordProperty.AdgroupName.ToString(), "推广组");
                ExportColumns.Add(BeidouQTWordProperty.Name.ToString(), "关键词");
                if ((ExportType & ExportOptions.HasProperty) == ExportOptions.HasProperty)
                {
                    ExportColumns.Add(BeidouQTWordProperty.DisplayStatus.ToString(), "展现资格");
                }
            }
            else
            {
                ExportColumns.Add(BeidouQTWordProperty.Name.ToString(), "关键词");
                // Without AccountPerformance, a Structure export stops after the keyword column;
                // any other option set also gets display status, so the row has one or two fields.
                if ((ExportType & ExportOptions.Structure) == ExportOptions.Structure)
                {
                    return;
                }
                ExportColumns.Add(BeidouQTWordProperty.DisplayStatus.ToString(), "展现资格");
            }
        }
        protected override string GetExportValue()
        {
            BeidouQTWord word = ExportObject as BeidouQTWord;

            StringBuilder sb = new StringBuilder(1024);
            foreach (string columnName in ExportColumns.Keys)
            {
                // If ExportObject is not a BeidouQTWord, every registered column becomes an empty
                // tab-terminated field, keeping the column count.
                if (null == word)
                {
                    sb.Append('\t');
                    continue;
                }

                // Each key is an enum member name added above, so Enum.Parse turns it back into
                // that member for the switch.
                switch ((BeidouQTWordProperty)Enum.Parse(typeof(BeidouQTWordProperty), columnName))
                {
                    case BeidouQTWordProperty.CampaignName:
                        sb.Append(word.CampaignName).Append('\t');
                        break;
                    case BeidouQTWordProperty.AdgroupName:
                        sb.Append(word.AdgroupName).Append('\t');
                        break;
                    case BeidouQTWordProperty.Name:
                        sb.Append(word.Name).Append('\t');
                        break;
                    case BeidouQTWordProperty.MatchModel:
                        sb.Append(BeidouObjectUtils.GetQTMatchModel(word.MatchModel)).Append('\t');
                        break;
                    case BeidouQTWordProperty.DisplayStatus:
                        sb.Append(MaterialStatus.MaterialStatusEngine.GetQTWordDisplayStatusText(word.DisplayStatus)).Append('\t');
                        break;
                }                
            }

            return sb.ToString();
        }

        #endregion
    }
}
