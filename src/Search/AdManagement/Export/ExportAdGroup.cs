/*
 * Turns one PhoenixAdGroup into a tab-separated row whose cells follow the key order of
 * ExportColumns. ExportType decides the columns: Structure keeps only the name, HasProperty adds
 * status, pause and max price, and ExtendInfo together with HasProperty adds the two lists of
 * negative words. GetExportValue parses each key back into PhoenixAdGroupProperty and appends the
 * matching formatted value.
 */
using System;
using System.Text;

using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.SEMObjectManagement;

namespace GarveRel.Search.AdManagement.Export
{
    public class ExportAdGroup : ExportSEMObjectBase
    {
        public ExportAdGroup(ExportOptions option) : base(option) { }

        public ExportAdGroup(PhoenixAdGroup adGroup, ExportOptions option)
            : base(adGroup, option)
        {
        }

        protected override void BuildExportColumns()
        {
            // Cleared first so that a rebuild starts from an empty set of columns.
            ExportColumns.Clear();

            ExportColumns.Add(PhoenixAdGroupProperty.Name.ToString(), SR.ExportColumnName_AdGroupName);
            // A structure-only export stops after the name, whatever other flags are set. Example:
            // Structure | HasProperty still yields one column.
            if ((this.ExportType & ExportOptions.Structure) == ExportOptions.Structure)
            {
                return;
            }

            if ((this.ExportType & ExportOptions.HasProperty) == ExportOptions.HasProperty)
            {
                ExportColumns.Add(PhoenixAdGroupProperty.Status.ToString(), SR.ExportColumnName_AdGroupStatus);
                ExportColumns.Add(PhoenixAdGroupProperty.Pause.ToString(), SR.ExportColumnName_AdGroupPause);
                ExportColumns.Add(PhoenixAdGroupProperty.MaxPrice.ToString(), SR.ExportColumnName_AdGroupMaxPrice);
                // The two word lists appear only when both HasProperty and ExtendInfo are set.
                if ((ExportType & ExportOptions.ExtendInfo) == ExportOptions.ExtendInfo)
                {
                    ExportColumns.Add(PhoenixAdGroupProperty.ExcludeWord.ToString(), SR.ExportColumnName_AdGroupExcludeWord);
                    ExportColumns.Add(PhoenixAdGroupProperty.ExactNegativeWord.ToString(), SR.ExportColumnName_AdGroupExactNegativeWord);
                }
            }
        }

        protected override string GetExportValue()
        {
            // The as cast yields null for a missing object or for an object that is not an ad
            // group.
            PhoenixAdGroup adGroup = ExportObject as PhoenixAdGroup;
            StringBuilder builder = new StringBuilder(1024);
            foreach (string property in ExportColumns.Keys)
            {
                if (adGroup == null)
                {
                    // A null group still produces one tab per column, so the row stays aligned
                    // with the header.
                    builder.Append('\t');
                }
                else
                {
                    switch ((PhoenixAdGroupProperty)Enum.Parse(typeof(PhoenixAdGroupProperty), property))
                    {
                        case PhoenixAdGroupProperty.Name:
                            builder.Append(adGroup.Name).Append('\t');
                            break;
                        case PhoenixAdGroupProperty.MaxPrice:
                            // The max price is formatted through PhoenixObjectUtils rather than
                            // written raw.
                            builder.Append(PhoenixObjectUtils.GetAdGroupPrice(adGroup.MaxPrice)).Append('\t');
                            break;
                        case PhoenixAdGroupProperty.Status:
                            builder.Append(MaterialStatusEngine.GetAdGroupStatusText(adGroup.Status)).Append('\t');
                            break;
                        case PhoenixAdGroupProperty.Pause:
                            builder.Append(PhoenixObjectUtils.GetPaused(adGroup.Pause)).Append('\t');
                            break;
                        case PhoenixAdGroupProperty.ExcludeWord:
                            // The words are joined with '|', and a null list gives an empty cell.
                            // Example: ["a","b"] becomes "a|b" followed by a tab.
                            builder.Append(adGroup.ExcludeWord == null ? string.Empty : String.Join("|", adGroup.ExcludeWord)).Append('\t');
                            break;
                        case PhoenixAdGroupProperty.ExactNegativeWord:
                            builder.Append(adGroup.ExactNegativeWord == null ? string.Empty : String.Join("|", adGroup.ExactNegativeWord)).Append('\t');
                            break;
                         // A key with no case appends nothing, not even a tab, so every column
                         // added in BuildExportColumns needs a case here to keep the cells
                         // aligned.
                         default:
                            break;
                    }
                }
            }
            // Every cell ends with a tab, so the row also ends with a trailing tab.
            return builder.ToString();
        }
    }
}
