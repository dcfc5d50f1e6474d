/*
 * Collects the settings for a Beidou performance export and runs the export when the dialog closes
 * with OK. The date range comes from a popup under lblDate, the objects from the tree view, the
 * report content from comboReportType, and the day or summary mode from the radio buttons. dtBegin
 * and dtEnd are shared state: InitData, the popup callback and the keyword date clamp all write
 * them, and FormClosing reads them. Tree check changes can disable the campaign report content,
 * and choosing keyword content can move the start date forward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using GarveRel.Search.Presentation;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.Beidou.Performance;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.AdManagement.Export.Beidou;

namespace GarveRel.Search.AdManagement.Export
{
    public partial class BeidouExportPerformanceDialog : Form
    {
        private Dictionary<string, SEMObjectDetailType> dicPerformanceType;
        /// <summary>
        /// DateTime.MinValue means no range has been loaded; comboBox1_TextChanged skips its
        /// keyword clamp in that case.
        /// </summary>
        private DateTime dtBegin = DateTime.MinValue;
        private DateTime dtEnd = DateTime.MinValue;

        /// <summary>
        /// InitControl must run before InitData, because the SelectedIndex assignment in InitData
        /// relies on the TextChanged handler already being attached.
        /// </summary>
        public BeidouExportPerformanceDialog()
        {
            InitializeComponent();

            InitControl();

            InitData();
        }

        private void InitControl()
        {
            this.exportSEMObjectTreeView1.TreeNodeCheckedChange = this.OnTreeNodeCheckedChange;
            this.exportSEMObjectTreeView1.HideTitle();

            lblDate.MouseDown += new MouseEventHandler(editorViewReportButton1_MouseDown);
            lblDate.Paint += new PaintEventHandler(lblDate_Paint);
            this.FormClosing += new FormClosingEventHandler(BeidouExportPerformanceDialog_FormClosing);
            this.comboReportType.TextChanged += new EventHandler(comboBox1_TextChanged);

            // The radio buttons share a group, so checking this one unchecks the
            // summary-without-info button that the designer checked by default.
            this.rbtSummaryWithInfo.Checked = true;
        }

        private void InitData()
        {

            // The keys match combo items 1 to 6; the placeholder at index 0 is left out on
            // purpose, so FormClosing treats it as no content chosen.
            this.dicPerformanceType = new Dictionary<string, SEMObjectDetailType>();
            this.dicPerformanceType.Add("推广计划", SEMObjectDetailType.BeidouCampaign);
            this.dicPerformanceType.Add("推广组", SEMObjectDetailType.BeidouAdGroup);
            this.dicPerformanceType.Add("创意", SEMObjectDetailType.BeidouAd);
            this.dicPerformanceType.Add("投放网络", SEMObjectDetailType.BeidouQTWord);
            this.dicPerformanceType.Add("关键词", SEMObjectDetailType.BeidouKeywordStat);
            this.dicPerformanceType.Add("兴趣", SEMObjectDetailType.BeidouInterest);

            DateTime[] dates;
            if (BeidouCommonDateRangeUtils.HasRecentUse)
                BeidouCommonDateRangeUtils.TryGetDateRange(BeidouCommonDateRange.DR_RecentDay, out dates);
            else
                BeidouCommonDateRangeUtils.TryGetDateRange(BeidouCommonDateRange.DR_Yesterday, out dates);
            // The range is applied only when exactly two dates come back. Otherwise both dates
            // stay at MinValue and lblDate keeps its designer text.
            if (dates != null && dates.Length == 2)
            {
                SetReportButtonText(BeidouPerformanceUtils.ConvertToString(dates[0], dates[1]));
                dtBegin = dates[0];
                dtEnd = dates[1];
            }
            this.comboReportType.SelectedIndex = 0;
        }

        void lblDate_Paint(object sender, PaintEventArgs e)
        {
            // Draws a small triangle on the right edge so the label looks like a drop-down.
            RibbonPaintUtils.PaintSmallTriangle(e.Graphics,
                                                lblDate.ClientRectangle,
                                                HorizontalAlignment.Right,
                                                System.Windows.Forms.VisualStyles.VerticalAlignment.Center,
                                                5,
                                                new Padding(5, 5, 5, 5),
                                                Color.FromArgb(102, 102, 102));
        }

        private void BeidouExportPerformanceDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Validation runs only for an OK result. The cancel button sets Cancel before closing,
            // so it skips all of this.
            if (this.DialogResult == DialogResult.OK)
            {
                if (!exportSEMObjectTreeView1.HasCheckedNode())
                {
                    SageMessageBox.Show(SR.BeidouExportNotSelectAnything, SR.TitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }


                if (!dicPerformanceType.ContainsKey(this.comboReportType.Text))
                {
                    SageMessageBox.Show("请选择要导出的报告内容", SR.TitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }

                SaveFileDialog sf = new SaveFileDialog();
                sf.AddExtension = true;
                sf.OverwritePrompt = true;

                // Ad and QTWord reports are saved as zip files; every other content type is saved
                // as CSV.
                if (dicPerformanceType[this.comboReportType.Text]==SEMObjectDetailType.BeidouQTWord || dicPerformanceType[this.comboReportType.Text]==SEMObjectDetailType.BeidouAd)
                {
                    sf.Filter = ExportUtility.FileFilterZip;
                    sf.DefaultExt = ExportUtility.DefaultExtentionZip;
                }
                else
                {
                    sf.Filter = ExportUtility.FileFilterCsv;
                    sf.DefaultExt = ExportUtility.DefaultExtention;
                }
                sf.Title = "导出统计报告";
                sf.FileName = BeidouExportManagement.GetBeidouExportFileName(SEMObjectManagementManager.Manager.CurrentAccount.Name, dicPerformanceType[this.comboReportType.Text], dtBegin, dtEnd);


                DialogResult dr = sf.ShowDialog();
                // If the export fails, or the user dismisses the save dialog, the close is
                // cancelled so the user can change the settings and try again.
                if (dr == DialogResult.OK)
                {
                    string path = sf.FileName;

                    if (!BeidouPerformanceUtils.EnsurePerformanceExistAndExport(exportSEMObjectTreeView1.GetSelectedObjects(), dicPerformanceType[this.comboReportType.Text], dtBegin, dtEnd, GetExportOption(), path))
                        e.Cancel = true;

                    return;
                }
                e.Cancel = true;

            }
        }

        /// <summary>
        /// Summary with info gives AccountPerformance|HasProperty|Summary, summary without info
        /// gives AccountPerformance|Summary, and per-day gives AccountPerformance|EveryDays.
        /// </summary>
        private ExportOptions GetExportOption()
        {
            ExportOptions rst = ExportOptions.AccountPerformance;

            if (this.rbtSummaryWithInfo.Checked)
                rst |= ExportOptions.HasProperty;

            if (this.rbtEveryDay.Checked)
                rst |= ExportOptions.EveryDays;
            else
                rst |= ExportOptions.Summary;

            return rst;
        }

        private void editorViewReportButton1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                lblDateWarning.Visible = false;
                // A new date control is built on each left click. Keyword content passes
                // BeidouKeywordStat, and everything else passes BeidouCampaign.
                BeidouDateRangeControl content = new BeidouDateRangeControl(this.comboReportType.Text=="关键词"?SEMObjectDetailType.BeidouKeywordStat:SEMObjectDetailType.BeidouCampaign);
                content.DateRangeChoosed += new Action<SEMObjectDetailType, BeidouCommonDateRange, DateTime, DateTime>(drc_DateRangeChoosed);
                PopupMenuTool.CreatePopup(content, lblDate, PopupLocation.Below, PopupAlignment.Right, Color.FromArgb(255, 126, 174, 213));
            }
        }

        /// <summary>
        /// Only the begin and end dates are kept; the detail type and the named range are ignored.
        /// </summary>
        private void drc_DateRangeChoosed(SEMObjectDetailType detailType, BeidouCommonDateRange dateRange, DateTime beginDate, DateTime endDate)
        {
            SetReportButtonText(BeidouPerformanceUtils.ConvertToString(beginDate, endDate));
            dtBegin = beginDate;
            dtEnd = endDate;
        }

        private void SetReportButtonText(string txt)
        {
            lblDate.Text = txt;
        }

        private void OnTreeNodeCheckedChange(TreeViewEventArgs e)
        {
            var tupples = exportSEMObjectTreeView1.GetSelectedObjects();

            bool hasCampaignChecked = false;

            // A campaign report is only offered when an account or campaign node is fully checked
            // (CheckType.Checked). Partial checks or checks on groups alone do not count.
            foreach (var tupple in tupples)
            if (tupple.CheckType == CheckType.Checked && (tupple.SEMObject.ObjectDetailType == SEMObjectDetailType.BeidouAccount || tupple.SEMObject.ObjectDetailType == SEMObjectDetailType.BeidouCampaign))
            {
                hasCampaignChecked = true;
                break;
            }

            // An empty selection also lifts the restriction. In the other branch, combo index 1,
            // the campaign entry, is disabled.
            if (hasCampaignChecked || tupples.Count() == 0)
            {
                this.comboReportType.DisableItemIndexs = null;
                this.lblWarning.Visible = false;
            }
            else
            {
                if (this.comboReportType.Text == "推广计划")
                {
                    // Resetting to the placeholder fires the text handler, which hides lblWarning
                    // for any non-campaign text. That is why the warning is shown only after the
                    // reset.
                    this.comboReportType.Text = "请选择";
                    this.comboReportType.SelectedIndex = 0;
                    this.lblWarning.Visible = true;
                }

                this.comboReportType.DisableItemIndexs = new int[] { 1 };
            }

        }

        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            if (this.comboReportType.Text != "推广计划")
            {
                this.lblWarning.Visible = false;
            }


            // Keyword statistics have a minimum start date. If the range begins earlier, the begin
            // date is moved up to that minimum, and the end date is moved too if it is also
            // earlier. For example, a range ending before the minimum becomes the single-day range
            // at the minimum. A range ending after the minimum keeps its end date and only moves
            // its start.
            if (this.comboReportType.Text == "关键词" && dtBegin != DateTime.MinValue && dtBegin < BeidouPerformanceConstants.BeidouKeywordMinimumStartDate)
            {
                this.dtBegin = BeidouPerformanceConstants.BeidouKeywordMinimumStartDate;
                if (this.dtEnd < BeidouPerformanceConstants.BeidouKeywordMinimumStartDate)
                    this.dtEnd = BeidouPerformanceConstants.BeidouKeywordMinimumStartDate;


                SetReportButtonText(BeidouPerformanceUtils.ConvertToString(this.dtBegin, this.dtEnd));

                lblDateWarning.Visible = true;
            }
            else
            {
                lblDateWarning.Visible = false;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting Cancel before Close makes the FormClosing handler skip validation and
            // export.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
