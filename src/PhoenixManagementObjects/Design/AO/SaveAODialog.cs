/*
 * Applies a list of optimization ideas on a pool thread while the dialog shows progress, then
 * shows a per-category summary and enables Close. Showing the dialog triggers ApplyIdeas. For each
 * idea the worker performs it, tallies it into the counters through UpdateInfo, advances the
 * progress bar and marks it viewed. FillGridView then turns the counters into rows, and
 * SetGridViewVisible grows the form to reveal them. IdeaList must be set before the dialog is
 * shown, because the worker gets the list that is current when the work is queued.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public partial class SaveAODialog : SageForm
    {
        /// <summary>
        /// A null list makes the worker return at once; the finally block still enables Close, the
        /// grid stays hidden and the label keeps its text.
        /// </summary>
        public List<AOIdeaBase> IdeaList { get; set; }

        /// <summary>
        /// Written only on the worker thread inside the loop, and read by FillGridView, which is
        /// queued after the loop has ended.
        /// </summary>
        private int changedBidKeywordCount = 0;
        private int changedMatchKeywordCount = 0;
        private int changedBudgetPlanCount = 0;
        private int changedSchedulePlanCount = 0;
        private int changedBudgetAccountCount = 0;
        private int newKeywordCount = 0;
        private int enablePlanCount = 0;
        private int enableUnitCount = 0;
        private int enableKeywordsCount = 0;

        public SaveAODialog()
        {
            InitializeComponent();
            InitControl();
        }

        private void InitControl()
        {
            // Stays disabled until the worker's finally block, so the dialog cannot be closed
            // mid-run.
            closeBtn.Enabled = false;
            // Runs from the constructor on the UI thread. It shrinks the form by the grid's height
            // so the summary area is collapsed at first.
            SetGridViewVisible(false);
        }

        public void ApplyIdeas()
        {
            ThreadPool.QueueUserWorkItem(obj =>
            {
                try
                {
                    // Pool threads do not inherit the UI culture, so both cultures are set from
                    // CultureChanger for any culture-dependent work done on this thread.
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;

                    var ideaList = obj as List<AOIdeaBase>;
                    if (ideaList == null)
                        return;
                    // Counts from 1, so after each success the bar shows the number done. With 4
                    // ideas it reads 1/4, 2/4, 3/4 and 4/4.
                    int index = 1;

                    foreach (var item in ideaList)
                    {
                        // A failing idea is logged and skipped without being tallied, counted or
                        // marked viewed. If the 2nd of 3 fails, the bar reads 1/3, then 2/3 after
                        // the third.
                        try
                        {
                            item.PerformOptimization();
                            UpdateInfo(item);
                            RefreshProgress(index, ideaList.Count);
                            index++;

                            AOSourceObject.Instance.SetAOIdeaViewed(item);
                        }
                        catch (Exception ex)
                        {
                            LogUtil.Error(ex.ToString());
                        }
                    }
                    // Fills the bar completely even when some ideas failed and the count never
                    // reached the total.
                    RefreshProgress(100, 100);
                    FillGridView();
                    // Like the other UI updates, this label write and the button enable below
                    // are marshalled to the UI thread.
                    this.BeginInvoke(new Action(() => this.lblCurrentInfo.Text = SR.AO_Save_Complete));
                    SetGridViewVisible(true);
                }
                catch
                {
                }
                finally
                {
                    // Runs even after an early return or a swallowed exception, so Close always
                    // becomes usable.
                    this.BeginInvoke(new Action(() => closeBtn.Enabled = true));
                }
            }, IdeaList);
        }

        private void RefreshProgress(int progress, int maxProgress)
        {
            Action action = () =>
            {
                this.saveProgressBar.Maximum = maxProgress;
                this.saveProgressBar.Value = progress;
            };

            // Invoke blocks the worker until the bar is updated, keeping the bar in step with the
            // loop.
            if (this.InvokeRequired)
                this.Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Budget and schedule ideas add 1 per idea; the other types add one per data item. A bid
        /// idea with 5 data items adds 5. Budget ideas are matched by exact runtime type, so
        /// neither counter counts any other class.
        /// </summary>
        private void UpdateInfo(AOIdeaBase idea)
        {
            switch (idea.SuggestType)
            {
                case SuggestType.BudgetOptimization:
                    if (idea.GetType() == typeof(AOAccountIdea))
                        changedBudgetAccountCount++;
                    else if (idea.GetType() == typeof(AOPlanIdea))
                        changedBudgetPlanCount++;
                    break;
                case SuggestType.ScheduleOptimization:
                    changedSchedulePlanCount++;
                    break;
                case SuggestType.MatchOptimization:
                    changedMatchKeywordCount += idea.DataItems.Count;
                    break;
                case SuggestType.BidOptimization:
                    changedBidKeywordCount += idea.DataItems.Count;
                    break;
                case SuggestType.AddKeywordOptimization:
                    newKeywordCount += idea.DataItems.Count;
                    break;
                case SuggestType.EnableOptimization:
                    // An enable idea for any other detail type is not counted.
                    if (idea.ObjectDetailType == SEMObjectDetailType.PhoenixAdGroup)
                        enableUnitCount += idea.DataItems.Count;
                    else if (idea.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
                        enablePlanCount += idea.DataItems.Count;
                    else if (idea.ObjectDetailType == SEMObjectDetailType.PhoenixKeyword)
                        enableKeywordsCount += idea.DataItems.Count;
                    break;
                default:
                    break;
            }
        }
        private void FillGridView()
        {
            // The call is marshalled asynchronously, so the rows may appear after the caller has
            // already moved on. The dialog is asked, not the grid: the grid, hidden until now, has
            // no handle yet, and Mono then says no invoke is required, so the grid was made on the
            // pool thread, whose window is never painted.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(FillGridView));
                return;
            }
            // Clearing first leaves exactly nine rows in fixed order. The null fills the image
            // column.
            infoGridView.Rows.Clear();
            infoGridView.Rows.Add(null, string.Format(SR.AO_Suggestions_AccountBudgetOptimiztion, changedBudgetAccountCount));
            infoGridView.Rows.Add(null, string.Format(SR.AO_Suggestions_PlanBudgetOptimiztion, changedBudgetPlanCount));
            infoGridView.Rows.Add(null, string.Format(SR.AO_Suggestions_PlanScheduleOptimiztion, changedSchedulePlanCount));
            infoGridView.Rows.Add(null, string.Format(SR.AO_Suggestions_PlanEnableOptimiztion, enablePlanCount));
            infoGridView.Rows.Add(null, string.Format(SR.AO_Suggestions_UnitEnableOptimiztion, enableUnitCount));
            infoGridView.Rows.Add(null, string.Format(SR.AO_Suggestions_KeywordsEnableOptimiztion, enableKeywordsCount));
            infoGridView.Rows.Add(null, string.Format(SR.AO_Suggestions_MatchTypeOptimiztion, changedMatchKeywordCount));
            infoGridView.Rows.Add(null, string.Format(SR.AO_Suggestions_NewKeywordsOptimiztion, newKeywordCount));
            infoGridView.Rows.Add(null, string.Format(SR.AO_Suggestions_BidOptimiztion, changedBidKeywordCount));
        }

        /// <summary>
        /// Adds or subtracts the grid's height from the form. With a 200-pixel form and a 150-pixel
        /// grid, hiding gives 50 and showing gives 200 again.
        /// </summary>
        private void SetGridViewVisible(bool IsVisible)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(SetGridViewVisible), new object[] { IsVisible });
                return;
            }

            int Height = 0;
            if (IsVisible)
            {
                Height = this.infoGridView.Height;
            }
            else
            {
                Height = -this.infoGridView.Height;
            }

            int FormHeight = this.Height + Height;
            // The limits are set before Height so the new height is not clamped by the old limits.
            // Equal minimum and maximum lock the size.
            this.MinimumSize = new System.Drawing.Size(this.Width, FormHeight);
            this.MaximumSize = new System.Drawing.Size(this.Width, FormHeight);

            this.Height = FormHeight;
            this.infoGridView.Visible = IsVisible;
        }

        /// <summary>
        /// Fires on each change of visibility, but a run starts only when the dialog becomes
        /// visible.
        /// </summary>
        private void saveAODialog_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
                ApplyIdeas();
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
