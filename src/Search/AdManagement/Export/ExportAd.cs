/*
 * Turns one PhoenixAd into a tab-separated row whose cells follow the key order of ExportColumns.
 * BuildExportColumns fills that map with property-name keys and localized headers according to
 * ExportType. GetExportValue walks the keys and parses each one back into PhoenixAdProperty to
 * pick the value. Title is always a column, the other fields appear only with HasProperty, and the
 * PC URL pair appears only when ExportManagement's ExportDeviceStatus is DeviceStatus.All.
 */
using System;
using System.Text;

using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.SEMObjectManagement;

namespace GarveRel.Search.AdManagement.Export
{
    public class ExportAd : ExportSEMObjectBase
    {
        public ExportAd(ExportOptions option) : base(option) { }

        public ExportAd(PhoenixAd ad, ExportOptions option)
            : base(ad, option)
        {
        }

        protected override void BuildExportColumns()
        {
            // Cleared first so that a rebuild starts from an empty set of columns.
            ExportColumns.Clear();

            ExportColumns.Add(PhoenixAdProperty.Title.ToString(), SR.ExportColumnName_Title);
            if ((this.ExportType & ExportOptions.HasProperty) == ExportOptions.HasProperty)
            {
                ExportColumns.Add(PhoenixAdProperty.Description1.ToString(), SR.ExportColumnName_Description1);
                ExportColumns.Add(PhoenixAdProperty.Description2.ToString(), SR.ExportColumnName_Description2);
                // The PC link and display URLs are added only when all devices are exported. The
                // mobile URLs are added whenever HasProperty is set.
                if (ExportManagement.Instance.ExportDeviceStatus == DeviceStatus.All)
                {
                    ExportColumns.Add(PhoenixAdProperty.PCLinkUrl.ToString(), SR.ExportColumnName_LinkUrl);
                    ExportColumns.Add(PhoenixAdProperty.PCShowUrl.ToString(), SR.ExportColumnName_ShowUrl);
                }
                ExportColumns.Add(PhoenixAdProperty.MobileLinkUrl.ToString(), SR.ExportColumnName_MobileLinkUrl);
                ExportColumns.Add(PhoenixAdProperty.MobileShowUrl.ToString(), SR.ExportColumnName_MobileShowUrl);
                ExportColumns.Add(PhoenixAdProperty.AdStatus.ToString(), SR.ExportColumnName_AdStatus);
                ExportColumns.Add(PhoenixAdProperty.Pause.ToString(), SR.ExportColumnName_AdPause);
            }
        }

        protected override string GetExportValue()
        {
            // The as cast yields null for a missing object or for an object that is not an ad.
            PhoenixAd ad = ExportObject as PhoenixAd;
            StringBuilder builder = new StringBuilder(1024);
            foreach (string property in ExportColumns.Keys)
            {
                if (ad == null)
                {
                    // A null ad still produces one tab per column, so the row keeps the same
                    // number of cells as the header.
                    builder.Append('\t');
                }
                else
                {
                    // Each key was made with PhoenixAdProperty.ToString in BuildExportColumns, so
                    // Enum.Parse maps it back. A key that is not a member name would throw here.
                    switch ((PhoenixAdProperty)Enum.Parse(typeof(PhoenixAdProperty), property))
                    {
                        case PhoenixAdProperty.Title:
                            builder.Append(ad.Title).Append('\t');
                            break;
                        case PhoenixAdProperty.Description1:
                            builder.Append(ad.Description1).Append('\t');
                            break;
                        case PhoenixAdProperty.Description2:
                            builder.Append(ad.Description2).Append('\t');
                            break;
                        case PhoenixAdProperty.Pause:
                            builder.Append(PhoenixObjectUtils.GetPaused(ad.Pause)).Append('\t');
                            break;
                        case PhoenixAdProperty.PCShowUrl:
                            builder.Append(ad.PCShowUrl).Append('\t');
                            break;
                        case PhoenixAdProperty.PCLinkUrl:
                            builder.Append(ad.PCLinkUrl).Append('\t');
                            break;
                        case PhoenixAdProperty.MobileShowUrl:
                            builder.Append(ad.MobileShowUrl).Append('\t');
                            break;
                        case PhoenixAdProperty.MobileLinkUrl:
                            builder.Append(ad.MobileLinkUrl).Append('\t');
                            break;
                        case PhoenixAdProperty.AdStatus:
                            // The ad status text comes from the keyword status helper of
                            // MaterialStatusEngine.
                            builder.Append(MaterialStatusEngine.GetKeywordStatusText(ad.Status)).Append('\t');
                            break;
                    }
                }
            }
            // Every cell, including the last, ends with a tab. Example: with only Title as a
            // column, the row is the title followed by one tab.
            return builder.ToString();
        }
    }
}
