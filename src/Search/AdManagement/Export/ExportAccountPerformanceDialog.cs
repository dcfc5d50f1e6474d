/*
 * Reuses the information dialog's closing and background-write sequence for performance data.
 * InitControl is overridden to place a performance option panel instead. GetExportOption,
 * GetReportMessage and BuildFileName each read that panel to choose between a summary export and a
 * per-day export. The tree title shows the date range currently selected in PerformanceBase.
 */
using System;
using System.Windows.Forms;

using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects.Design.Performance;
using GarveRel.Shared;

namespace GarveRel.Search.AdManagement.Export
{
    public partial class ExportAccountPerformanceDialog : ExportAccountInformationDialog
    {
        /// <summary>
        /// Takes the place of the base informationOption, which stays null here because InitControl
        /// below does not call the base method.
        /// </summary>
        private Controls.ExportSEMObjectPerfOption performanceOption;

        public ExportAccountPerformanceDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Set after base.OnLoad, which creates the tree, so this title replaces any title set
            // there.
            treeView.Title = SR.Export_Performance_Description(PerformanceBase.ConvertToShortString(PerformanceBase.SelectedDateRange));
        }

        /// <summary>
        /// Without the base call, none of the non-Phoenix layout changes from the base dialog are
        /// applied.
        /// </summary>
        protected override void InitControl()
        {
            performanceOption = new Controls.ExportSEMObjectPerfOption();
            performanceOption.Dock = DockStyle.Bottom;
            panelTreeView.Controls.Add(performanceOption);
            SaveFileDialogTilte = SR.SaveAccountPerformanceTilte;
            SaveFileFilter = ExportUtility.FileFiltersExportAccount;
        }

        protected override ExportOptions GetExportOption()
        {
            // Summary and EveryDays are never both set. Example: property checked and summary
            // unchecked gives AccountPerformance | HasProperty | EveryDays.
            ExportOptions option = ExportOptions.AccountPerformance;
            if (performanceOption.IsExportProperty)
            {
                option = option | ExportOptions.HasProperty;
            }
            if (performanceOption.IsExportSummary)
            {
                option = option | ExportOptions.Summary;
            }
            else
            {
                option = option | ExportOptions.EveryDays;
            }
            return option;
        }

        protected override string GetReportMessage()
        {
            if (performanceOption.IsExportSummary)
            {
                return SR.ExportPerformance;
            }
            else
            {
                return SR.ExportPerformanceMsg(PerformanceBase.ConvertToString(PerformanceBase.SelectedDateRange));
            }
        }

        /// <summary>
        /// The campaign argument is not used. Example: account "A" with summary chosen gives "A_",
        /// then the summary label, "_" and today's date as yyyyMMdd.
        /// </summary>
        protected override string BuildFileName(string account, string campaign)
        {
            string fileName = account + "_";
            if (performanceOption.IsExportSummary)
            {
                fileName += SR.ExportPerformanceSummaryFileName + "_";
            }
            else
            {
                fileName += SR.ExportPerformanceEveryDayFileName + "_";
            }
            return fileName + DateTime.Now.Date.ToString("yyyyMMdd");
        }
    }
}
