/*
 * Writes a Phoenix sublink ad as one tab-separated row that follows the ad columns of the export.
 * BuildExportColumns always lists the five sublink text and URL pairs and adds status and pause
 * when the HasProperty flag is set. GetExportValue then walks ExportColumns in the order given,
 * parses each key back to PhoenixSublinkAdProperty and appends the matching field plus a tab. The
 * two methods share the key set, so a new column needs both an Add call and a case in the switch.
 */
using System;
using System.Text;

using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.MaterialStatus;

namespace GarveRel.Search.AdManagement.Export
{
    /// <summary>
    /// Exports a sublink ad after the ad columns: the five sublink texts with their links, and
    /// with HasProperty its status and pause state, as the ad export does.
    /// </summary>
    public class ExportSublinkAd : ExportSEMObjectBase
    {
        public ExportSublinkAd(ExportOptions option) : base(option) { }

        public ExportSublinkAd(PhoenixSublinkAd sublinkAd, ExportOptions option)
            : base(sublinkAd, option)
        {
        }

        /// <summary>
        /// Keys are PhoenixSublinkAdProperty names because GetExportValue parses them back with
        /// Enum.Parse.
        /// </summary>
        protected override void BuildExportColumns()
        {
            // Clearing first makes a repeat build start from an empty column set; otherwise the
            // keys from the last build would be added a second time.
            ExportColumns.Clear();

            // The ten sublink columns are added whatever the flags are, in pairs of text followed
            // by its URL, so a sublink and its link always sit next to each other in the row.
            ExportColumns.Add(PhoenixSublinkAdProperty.Sublink1.ToString(), GarveRel.PhoenixManagementObjects.SR.Property_Ad_Sublink1);
            ExportColumns.Add(PhoenixSublinkAdProperty.Sublink1URL.ToString(), GarveRel.PhoenixManagementObjects.SR.Property_Ad_Sublink1_URL);
            ExportColumns.Add(PhoenixSublinkAdProperty.Sublink2.ToString(), GarveRel.PhoenixManagementObjects.SR.Property_Ad_Sublink2);
            ExportColumns.Add(PhoenixSublinkAdProperty.Sublink2URL.ToString(), GarveRel.PhoenixManagementObjects.SR.Property_Ad_Sublink2_URL);
            ExportColumns.Add(PhoenixSublinkAdProperty.Sublink3.ToString(), GarveRel.PhoenixManagementObjects.SR.Property_Ad_Sublink3);
            ExportColumns.Add(PhoenixSublinkAdProperty.Sublink3URL.ToString(), GarveRel.PhoenixManagementObjects.SR.Property_Ad_Sublink3_URL);
            ExportColumns.Add(PhoenixSublinkAdProperty.Sublink4.ToString(), GarveRel.PhoenixManagementObjects.SR.Property_Ad_Sublink4);
            ExportColumns.Add(PhoenixSublinkAdProperty.Sublink4URL.ToString(), GarveRel.PhoenixManagementObjects.SR.Property_Ad_Sublink4_URL);
            ExportColumns.Add(PhoenixSublinkAdProperty.Sublink5.ToString(), GarveRel.PhoenixManagementObjects.SR.Property_Ad_Sublink5);
            ExportColumns.Add(PhoenixSublinkAdProperty.Sublink5URL.ToString(), GarveRel.PhoenixManagementObjects.SR.Property_Ad_Sublink5_URL);
            // The flag adds two columns at the end. Without it a row has 10 fields, and with it
            // 12, status first and then pause.
            if ((this.ExportType & ExportOptions.HasProperty) == ExportOptions.HasProperty)
            {
                // Status and pause headers come from a different resource class than the sublink
                // headers above; only the keys have to match the enum.
                ExportColumns.Add(PhoenixSublinkAdProperty.SublinkAdStatus.ToString(), SR.ExportColumnName_AdStatus);
                ExportColumns.Add(PhoenixSublinkAdProperty.Pause.ToString(), SR.ExportColumnName_AdPause);
            }
        }

        protected override string GetExportValue()
        {
            // The as cast gives null both for a missing object and for an object of another type,
            // and both cases produce an empty row of tabs.
            PhoenixSublinkAd ad = ExportObject as PhoenixSublinkAd;
            // A null object still writes one tab per column, so rows stay aligned.
            StringBuilder builder = new StringBuilder(1024);
            foreach (string property in ExportColumns.Keys)
            {
                if (ad == null)
                {
                    builder.Append('\t');
                    continue;
                }
                // Enum.Parse only accepts keys that are PhoenixSublinkAdProperty member names,
                // which holds for every key BuildExportColumns adds. Any other key throws
                // ArgumentException instead of being skipped.
                switch ((PhoenixSublinkAdProperty)Enum.Parse(typeof(PhoenixSublinkAdProperty), property))
                {
                    case PhoenixSublinkAdProperty.Sublink1:
                        // Sublink texts and URLs are copied as stored. A null value appends
                        // nothing, so the field is empty but its tab keeps the columns aligned.
                        builder.Append(ad.Sublink1).Append('\t');
                        break;
                    case PhoenixSublinkAdProperty.Sublink1URL:
                        builder.Append(ad.Sublink1URL).Append('\t');
                        break;
                    case PhoenixSublinkAdProperty.Sublink2:
                        builder.Append(ad.Sublink2).Append('\t');
                        break;
                    case PhoenixSublinkAdProperty.Sublink2URL:
                        builder.Append(ad.Sublink2URL).Append('\t');
                        break;
                    case PhoenixSublinkAdProperty.Sublink3:
                        builder.Append(ad.Sublink3).Append('\t');
                        break;
                    case PhoenixSublinkAdProperty.Sublink3URL:
                        builder.Append(ad.Sublink3URL).Append('\t');
                        break;
                    case PhoenixSublinkAdProperty.Sublink4:
                        builder.Append(ad.Sublink4).Append('\t');
                        break;
                    case PhoenixSublinkAdProperty.Sublink4URL:
                        builder.Append(ad.Sublink4URL).Append('\t');
                        break;
                    case PhoenixSublinkAdProperty.Sublink5:
                        builder.Append(ad.Sublink5).Append('\t');
                        break;
                    case PhoenixSublinkAdProperty.Sublink5URL:
                        builder.Append(ad.Sublink5URL).Append('\t');
                        break;
                    case PhoenixSublinkAdProperty.SublinkAdStatus:
                        // Status goes through MaterialStatusEngine's sublink-specific text lookup,
                        // not the raw status value.
                        builder.Append(MaterialStatusEngine.GetSublinkAdStatusText(ad.Status)).Append('\t');
                        break;
                    case PhoenixSublinkAdProperty.Pause:
                        // Pause text here comes from PhoenixObjectUtils, while the Beidou exports
                        // use BeidouObjectUtils for the same column.
                        builder.Append(PhoenixObjectUtils.GetPaused(ad.Pause)).Append('\t');
                        break;
                }
            }
            // Each field ends with a tab, including the last one, so a full row with HasProperty
            // holds 12 tabs.
            return builder.ToString();
        }
    }
}
