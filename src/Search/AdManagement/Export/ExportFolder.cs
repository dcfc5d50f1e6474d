/*
 * Turns one folder into a tab-separated export row with a name column and a monitor-count column.
 * BuildExportColumns defines the keys and localized headers. GetExportValue writes one value and a
 * tab per key, in the order ExportColumns yields them.
 */
using System;
using System.Text;

using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Export
{
    public class ExportFolder : ExportSEMObjectBase
    {
        #region Constructor

        public ExportFolder(ExportOptions option)
            : base(option)
        {
        }

        public ExportFolder(PhoenixFolder folder, ExportOptions option)
            : base(folder, option)
        {
        }

        #endregion Constructor

        #region Override method

        protected override void BuildExportColumns()
        {
            // Clearing first stops a rebuild from adding the same two keys again.
            ExportColumns.Clear();

            ExportColumns.Add(PhoenixFolderProperty.Name.ToString(), SR.ExportColumnName_FolderName);
            ExportColumns.Add(PhoenixFolderProperty.MonitorCount.ToString(), SR.ExportColumnName_MonitorCount);
        }

        protected override string GetExportValue()
        {
            PhoenixFolder folder = ExportObject as PhoenixFolder;

            StringBuilder sb = new StringBuilder(1024);
            foreach (string key in ExportColumns.Keys)
            {
                // When the export object is not a PhoenixFolder, each column still gets a tab, so
                // a blank row has two tabs, the same as a filled one.
                if (folder == null)
                {
                    sb.Append('\t');
                    continue;
                }

                // Keys are the enum names added in BuildExportColumns, so Enum.Parse maps each
                // back to its case.
                switch ((PhoenixFolderProperty)Enum.Parse(typeof(PhoenixFolderProperty), key))
                {
                    case PhoenixFolderProperty.Name:
                        sb.Append(folder.Name).Append('\t');
                        break;
                    case PhoenixFolderProperty.MonitorCount:
                        sb.Append(folder.MonitorCount).Append('\t');
                        break;
                }
            }

            return sb.ToString();
        }

        #endregion Override method
    }
}
