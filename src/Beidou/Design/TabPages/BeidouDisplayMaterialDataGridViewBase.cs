/*
 * Shows a Beidou ad grid with a performance-report tip laid over its top edge, which the user can
 * dismiss. InitReportTip creates the tip inside a parent control, wires its view-report and
 * never-show callbacks, and hides it when the current account's BeidouShowPerformanceTip entry is
 * false. Resizing the grid keeps the tip under the column headers. Setting IsBeidouPerfMode
 * decides visibility again from the same per-account setting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GarveRel.SEMObjects;
using GarveRel.Beidou.Design.FilterObjects;

using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.Beidou.Design.BaseControl;
using GarveRel.Beidou.Entity;
using GarveRel.Search.Presentation;
using GarveRel.Shared.TraceControl;

namespace GarveRel.Beidou.Design.TabPages
{
    public class BeidouDisplayMaterialDataGridViewBase : BeidouDataGridViewBase
    {
        /// <summary>
        /// Created only by InitReportTip and null until then, which the SizeChanged handler checks
        /// for.
        /// </summary>
        private ReportTip reportTip;
        /// <summary>
        /// Invoked when the tip's view-report action fires; its bool result is ignored, and when it
        /// is null that action does nothing.
        /// </summary>
        public Func<bool> ViewReport;
        public BeidouDisplayMaterialDataGridViewBase()
            : this(null, string.Empty)
        {
        }
        public BeidouDisplayMaterialDataGridViewBase(SEMObjectBase parent, string filter) : base(SEMObjectDetailType.BeidouAd, null, parent, filter)
        { 
        }
        public BeidouDisplayMaterialDataGridViewBase(QuickEditorSourceObject sourceObj)
            : base(sourceObj, SEMObjectDetailType.BeidouAd, null)
        {
        }

        public void InitReportTip(Control parentCtrl)
        {
            this.reportTip = new ReportTip();
            // The tip lives in parentCtrl, not in this grid, and BringToFront keeps it drawn above
            // the grid it overlaps.
            parentCtrl.Controls.Add(reportTip);
            reportTip.BringToFront();

            this.SizeChanged += DisplaySiteGridView_SizeChanged;

            reportTip.ViewReport = reportTip_ViewReport;
            reportTip.NeverShowTip = reportTip_NeverShowTip;


            var account = SEMObjectManagementManager.Manager.CurrentAccount;
            if (account != null)
            {
                var key = account.ID;

                // A missing account key counts as showing the tip; only an explicit false entry
                // hides it.
                if (CustomerSettingHelper.QuickEditorSettings.BeidouShowPerformanceTip.ContainsKey(key)
                    && !CustomerSettingHelper.QuickEditorSettings.BeidouShowPerformanceTip[key])//要求隐藏
                {
                    reportTip.Visible = false;
                }
     
            }
        }

        void reportTip_NeverShowTip()
        {
            var account = SEMObjectManagementManager.Manager.CurrentAccount;
            if (account != null)
            {
                var key = account.ID;

                // Updates an existing entry or adds a new one, so repeated never-show clicks for
                // one account never add a duplicate key.
                if (CustomerSettingHelper.QuickEditorSettings.BeidouShowPerformanceTip.ContainsKey(key))
                {
                    CustomerSettingHelper.QuickEditorSettings.BeidouShowPerformanceTip[key] = false;
                }
                else
                {
                    CustomerSettingHelper.QuickEditorSettings.BeidouShowPerformanceTip.Add(key, false);
                }
            }

            reportTip.Visible = false;
        }

        void reportTip_ViewReport()
        {
            if (ViewReport != null)
            {
                ViewReport();
            }
        }

        void DisplaySiteGridView_SizeChanged(object sender, EventArgs e)
        {
            if (reportTip == null)
            {
                return;
            }

            // Keeps the tip one pixel inside each side and one pixel below the headers: a
            // 500-pixel grid gets a 498-pixel tip at X+1. Location is relative to this grid's
            // container, so the tip lines up when parentCtrl is that container.
            reportTip.Size = new Size(Width - 2, reportTip.Height);
            reportTip.Location = new Point(this.Location.X + 1, this.Location.Y + GridView.ColumnHeadersHeight + 1);
        }

        public override bool IsBeidouPerfMode
        {
            set
            {
                isBeidouPerfMode = value;

                bool visible = false;

                if (!value)
                {
                    var account = SEMObjectManagementManager.Manager.CurrentAccount;
                    if (account != null)
                    {
                        var key = account.ID;

                        if (CustomerSettingHelper.QuickEditorSettings.BeidouShowPerformanceTip.ContainsKey(key)
                            && !CustomerSettingHelper.QuickEditorSettings.BeidouShowPerformanceTip[key])//要求隐藏
                        {
                            visible = false;
                        }
                        else
                        {
                            visible = true;
                        }
                    }
                }

                // Visible only when perf mode is off, an account exists and its setting is not
                // false; reportTip must already exist, so InitReportTip has to run before this
                // setter.
                reportTip.Visible = visible;


            }
            get
            {
                return isBeidouPerfMode;
            }
        }
       
    }
}
