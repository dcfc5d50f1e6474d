/*
 * Turns one creative into a tab-separated line. BuildExportColumns fills ExportColumns in column
 * order, keyed by property name, and GetExportValue walks the same keys in the same order, writing
 * each value followed by a tab, the last one included. Status and pause values are converted to
 * display text through MaterialStatusEngine and BeidouObjectUtils, while the others are written as
 * stored.
 */
using System;
using System.Text;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.MaterialStatus;

namespace GarveRel.Search.AdManagement.Export.Beidou
{
    /// <summary>
    /// Exports one Beidou creative (text or image) as a tab-separated row, with the columns the
    /// text-creative export writes for its properties.
    /// </summary>
    class BeidouExportAd : ExportSEMObjectBase
    {
        public BeidouExportAd(ExportOptions option)
            : base(option)
        {
        }

        public BeidouExportAd(BeidouCreative ad, ExportOptions option)
            : base(ad, option)
        {
        }

        /// <summary>
        /// Column keys are BeidouCreativeProperty member names; GetExportValue parses them back.
        /// Structure export carries only the title.
        /// </summary>
        protected override void BuildExportColumns()
        {
            // Cleared first, so every build starts from an empty set of columns.
            ExportColumns.Clear();
            ExportColumns.Add(BeidouCreativeProperty.Title.ToString(), "创意标题");
            // Flag test on ExportType: when the Structure bit is set, the title is the only
            // column.
            if ((this.ExportType & ExportOptions.Structure) == ExportOptions.Structure)
            {
                return;
            }
            ExportColumns.Add(BeidouCreativeProperty.Description1.ToString(), "描述第一行");
            ExportColumns.Add(BeidouCreativeProperty.Description2.ToString(), "描述第二行");
            ExportColumns.Add(BeidouCreativeProperty.LinkUrl.ToString(), "点击链接");
            ExportColumns.Add(BeidouCreativeProperty.ShowUrl.ToString(), "显示链接");
            ExportColumns.Add(BeidouCreativeProperty.Status.ToString(), "状态");
            ExportColumns.Add(BeidouCreativeProperty.Pause.ToString(), "启用/暂停");
        }

        protected override string GetExportValue()
        {
            BeidouCreative ad = ExportObject as BeidouCreative;
            StringBuilder sb = new StringBuilder(1024);
            foreach (string key in this.ExportColumns.Keys)
            {
                // A missing creative still writes one tab per column, so the row stays aligned.
                if (ad == null)
                {
                    sb.Append('\t');
                    continue;
                }
                // Keys are parsed back to the enum, so a key that names no member makes Enum.Parse
                // throw, and a member without a case writes nothing, not even a tab.
                switch ((BeidouCreativeProperty)Enum.Parse(typeof(BeidouCreativeProperty), key))
                {
                    case BeidouCreativeProperty.Title:
                        // A null value appends nothing, which leaves an empty field before the
                        // tab.
                        sb.Append(ad.Title).Append('\t');
                        break;
                    case BeidouCreativeProperty.Description1:
                        sb.Append(ad.Description1).Append('\t');
                        break;
                    case BeidouCreativeProperty.Description2:
                        sb.Append(ad.Description2).Append('\t');
                        break;
                    case BeidouCreativeProperty.LinkUrl:
                        sb.Append(ad.LinkUrl).Append('\t');
                        break;
                    case BeidouCreativeProperty.ShowUrl:
                        sb.Append(ad.ShowUrl).Append('\t');
                        break;
                    case BeidouCreativeProperty.Status:
                        // Status is passed in its text form and written as the text
                        // MaterialStatusEngine returns for it.
                        sb.Append(MaterialStatusEngine.GetAdStatusText(ad.Status.ToString())).Append('\t');
                        break;
                    case BeidouCreativeProperty.Pause:
                        sb.Append(BeidouObjectUtils.GetPaused(ad.Pause)).Append('\t');
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
