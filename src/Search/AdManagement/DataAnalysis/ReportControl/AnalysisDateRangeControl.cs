/*
 * Shows a small popup of date-range links (yesterday, last 7 days and, when the shared
 * DataAnalysisManager has one, an origin range) and lets the user switch the manager's current
 * range. The constructor only builds the designer layout, so InitControl must be called before
 * showing. InitControl fills the label texts, marks the current range, then sizes the control from
 * the measured texts. Clicking a link removes the popup and asks the manager to switch. Paint
 * draws the popup-style background.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.AdManagement.Controls.Common;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.Search.AdManagement.DataAnalysis.ReportControl
{
    public partial class AnalysisDateRangeControl : UserControl
    {
        public AnalysisDateRangeControl()
        {
            InitializeComponent();
        }

        public void InitControl()
        {
            // Texts must be set before AdjustControlSize, which measures them.
            this.InitOriginDateRange();
            this.MarkSelectedDateRange();
            this.AdjustControlSize();
        }

        private void InitOriginDateRange()
        {
            DataAnalysisManager manager = DataAnalysisManager.Manager;
            this.linkLabelYesterday.Text  = PerformanceUtils.GenerateCommonDateRangeText(CommonDateRange.Yesterday);
            this.linkLabelLast7Days.Text  = PerformanceUtils.GenerateCommonDateRangeText(CommonDateRange.Last7Days);       

            CommonDateRange dateRange = manager.OriginDateRange;
            if (manager.HasOriginDateRange)
            {
                this.linkLabelOrigin.Visible = true;

                // An explicit origin range shows its begin and end dates; any other origin value
                // shows that common range's text.
                if (dateRange == CommonDateRange.OriginDateRange)
                {
                    DateTime originBeginDateTime = manager.OriginBeginDateTime;
                    DateTime originEndDateTime   = manager.OriginEndDateTime;
                    this.linkLabelOrigin.Text = PerformanceUtils.GenarateDateRangeText(originBeginDateTime, originEndDateTime);
                }
                else
                {
                    this.linkLabelOrigin.Text = PerformanceUtils.GenerateCommonDateRangeText(dateRange);
                }
            }
            else
            {
                this.linkLabelOrigin.Visible = false;
            }
        }

        private void MarkSelectedDateRange()
        {
            // CustomDateRange marks no label; every value not listed, including OriginDateRange,
            // marks the origin label.
            switch (DataAnalysisManager.Manager.CurrentDateRange)
            {
                case CommonDateRange.Yesterday:
                    MarkLabel(this.linkLabelYesterday);
                    break;
                case CommonDateRange.Last7Days:
                    MarkLabel(this.linkLabelLast7Days);
                    break;
                case CommonDateRange.CustomDateRange:
                    break;
                default:
                    MarkLabel(this.linkLabelOrigin);
                    break;
            }
        }

        private void MarkLabel(LinkLabel label)
        {
            ControlFontUtils.LabelToBoldFontNormal(label);
            label.LinkColor = Color.Black;
            // Disabling also stops a second click from re-selecting the range already in use.
            label.Enabled = false; // 已选中的时间范围不可选中
        }

        private void AdjustControlSize()
        {
            bool hasOriginDateRange = DataAnalysisManager.Manager.HasOriginDateRange;
            // Rows follow the visible labels: the origin row only counts when the manager has an
            // origin range.
            int rowCount = hasOriginDateRange ? 3 : 2;
            // Each row is 12 px, with 11 px gaps and 20 px padding; three rows give 36+22+20 = 78,
            // two give 24+11+20 = 55.
            int height = 12*rowCount+(rowCount-1)*11+20;
            int yesterdayWidth = ControlFontUtils.MeasureStringWidth(this.linkLabelYesterday,  this.linkLabelYesterday.Text);
            int last7DaysWidth = ControlFontUtils.MeasureStringWidth(this.linkLabelLast7Days,  this.linkLabelLast7Days.Text);
            // A hidden origin label contributes 0 so its stale text cannot widen the control.
            int originWidth = hasOriginDateRange ? ControlFontUtils.MeasureStringWidth(this.linkLabelOrigin, this.linkLabelOrigin.Text) : 0;
            int[] widths = new int[]{yesterdayWidth, last7DaysWidth, originWidth};
            // The widest text plus 20 px, but never under 100; widths 29, 47 and 125 give 145.
            int width = widths.Max()+20;
            width = Math.Max(100, width);
            this.Size = new Size(width, height);
        }

        private void linkLabelYesterday_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The popup is removed first, then the manager is switched.
            PopupMenuTool.RemovePopup(this);
            DataAnalysisManager.Manager.SwitchCurrentDateRange(CommonDateRange.Yesterday);
        }

        private void linkLabelLast7Days_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
            DataAnalysisManager.Manager.SwitchCurrentDateRange(CommonDateRange.Last7Days);
        }

        private void linkLabelOrigin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
            DataAnalysisManager.Manager.SwitchCurrentDateRangeToOriginDateRange(); 
        }

        private void AnalysisDateRangeControl_Paint(object sender, PaintEventArgs e)
        {
            CommonControlUtils.PaintPopupWindowBackground(e.Graphics, this.ClientRectangle);
        }
    }
}
