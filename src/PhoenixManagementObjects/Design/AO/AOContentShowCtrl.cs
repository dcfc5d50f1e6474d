/*
 * Hosts the AO view in three docked panels: a chart on top, a summary toolstrip header below it,
 * and a scrolling summary list filling the rest. ActivateControl moves itself onto the UI thread,
 * then rebuilds the chart and the summary from AOSourceObject's current filter, in that order. The
 * header and the summary list talk only through this class: the header's apply action calls
 * ApplySelectedSuggestions on the list, and the list's selection callback turns the header's apply
 * button on or off. OnGetAOPackage is separate and downloads a package for the current account
 * when AORefreshManager says one is needed and the password check passes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using static GarveRel.Shared.TaskRunner;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public partial class AOContentShowCtrl : SageUserControl
    {
        #region UI Control
        /// <summary>
        /// Created on the first LoadAOSummary and reused on later loads, so its
        /// SelectedSuggestionChanged callback is wired only once.
        /// </summary>
        AOSummaryCtrl summaryCtrl;
        AOSummaryToolStrip summaryHeader;
        /// <summary>
        /// Kept between loads and rebuilt only when there is none yet or the package flags new
        /// flash data.
        /// </summary>
        AOStarKWChartView qualityChart;
        /// <summary>
        /// Package type that OnGetAOPackage checks and downloads; it starts as All.
        /// </summary>
        AOPackageType currentPkgType = AOPackageType.All;
        #endregion

        #region Constructor
        public AOContentShowCtrl()
        {
            InitializeComponent();
            this.HasBorder = false;
            this.StyleName = "MaterialUserControl";
            this.BorderAnchor = EditorBorderAnchorStyles.Left;
            // Runs after InitializeComponent because it adds the header to pnlSummaryHeader, which
            // must already exist.
            InitControl();
        }

        private void InitControl()
        {
            summaryHeader = new AOSummaryToolStrip();
            summaryHeader.Dock = DockStyle.Fill;
            this.pnlSummaryHeader.Controls.Add(summaryHeader);
            summaryHeader.ApplySelectedSuggestions = new System.Action(ApplyAllSelectedSuggestions);
        }
        #endregion

        #region Public Method

        public void ActivateControl()
        {
            // Invoke blocks until the call finishes on the UI thread, so both loads below always
            // touch the panels on that thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(ActivateControl));
                return;
            }
            LoadAOFlashChart();
            LoadAOSummary();
        }

        public void OnGetAOPackage()
        {
            // With no current account there is nothing to check or download, so the call does
            // nothing.
            if (SEMObjectManagementManager.Manager.CurrentAccount == null)
            {
                return;
            }
            if (AORefreshManager.Instance.NeedRefreshAO(
                SEMObjectManagementManager.Manager.CurrentAccount,
                this.currentPkgType))
            {
                // The password is checked only when a refresh is needed, and a failed check drops
                // the download without any other signal.
                if (!AOUtil.VerifiedPassword())
                {
                    return;
                }
                AODownloadManager.Instance.DownloadAOPackage(SEMObjectManagementManager.Manager.CurrentAccount,
                    this.currentPkgType);
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Removes and disposes the old chart before making a new one; the new view is not added
        /// here, LoadAOFlashChart adds it.
        /// </summary>
        private void CreateNewChartView()
        {
            if (qualityChart != null)
            {
                if (this.pnlAOFlashChart.Controls.Contains(qualityChart))
                {
                    this.pnlAOFlashChart.Controls.Remove(qualityChart);
                }
                qualityChart.Dispose();
                qualityChart = null;
            }
            qualityChart = new AOStarKWChartView();
            qualityChart.Dock = DockStyle.Fill;
        }

        private void LoadAOFlashChart()
        {
            // Clearing takes the chart out of the panel without disposing it, so the kept
            // qualityChart can be added back below.
            pnlAOFlashChart.Controls.Clear();
            AOPackageType packageType = AOSourceObject.Instance.CurrentAOFilter.PackageType;
            // These two package types show no chart: for example, with the filter set to All the
            // panel is hidden and the method ends before any package lookup.
            if (packageType == AOPackageType.NewCustomRecommend
                || packageType == AOPackageType.All)
            {
                this.pnlAOFlashChart.Visible = false;
                return;
            }
            AOPackage resultPackage = AOIdeaEngine.Instance.CurrentAOIdeaManager.GetAOPackage(AOSourceObject.Instance.CurrentAOFilter.PackageType);
            if (resultPackage == null)
            {
                this.pnlAOFlashChart.Visible = false;
                return;
            }
            this.pnlAOFlashChart.Visible = true;
            // The flag is reset right after rebuilding so later loads of the same package reuse
            // this view instead of making another one.
            if (qualityChart == null || resultPackage.NeedFlashDataUpdated)
            {
                CreateNewChartView();
                resultPackage.NeedFlashDataUpdated = false;
            }

            this.pnlAOFlashChart.Controls.Add(qualityChart);
            // A new model wraps the chart on every load and pushes the package's current FlashData
            // into it.
            AOStarKWChartModel model = new AOStarKWChartModel(qualityChart);
            model.SetFlashData(resultPackage.FlashData);
        }

        private void LoadAOSummary()
        {
            List<AOIdeaBase> resultIdeaList = AOIdeaEngine.Instance.CurrentAOIdeaManager.GetAllIdeas(AOSourceObject.Instance.CurrentAOFilter);
            // The header and the list get the same filtered idea list, so their counts match.
            this.summaryHeader.UpdateSummary(resultIdeaList);
            if (summaryCtrl == null)
            {
                summaryCtrl = new AOSummaryCtrl();
                summaryCtrl.Dock = DockStyle.Fill;
                summaryCtrl.SelectedSuggestionChanged = new Action<bool>(OnSelectedSuggestionChanged);
            }
            else
            {
                summaryCtrl.Dock = DockStyle.Fill;
            }
            this.pnlAOSummary.Controls.Add(summaryCtrl);
            summaryCtrl.SetAllIdeaCollection(resultIdeaList);
        }
        /// <summary>
        /// Does nothing if called before the first LoadAOSummary has created the list.
        /// </summary>
        private void ApplyAllSelectedSuggestions()
        {
            if (summaryCtrl != null)
            {
                summaryCtrl.ApplyAllSelectedSuggestions();
            }
        }

        private void OnSelectedSuggestionChanged(bool hasSelectedSuggestion)
        {
            summaryHeader.EnableApply = hasSelectedSuggestion;
        }
        #endregion
    }
}
