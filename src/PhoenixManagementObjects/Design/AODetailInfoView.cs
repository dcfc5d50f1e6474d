/*
 * Shows up to two AO ideas from the shared AOQueueManager queue and rotates them every 30 seconds
 * with a WinForms timer. ShowDetails takes the head idea, takes the next one too when it has the
 * same PackageType, and lays them out on two rows through ShowAOIdea. It then puts them back at
 * the tail, so repeated calls walk through the queue. Each idea row has a "view detail" label
 * whose Tag holds the idea, and the "more" label has a null Tag. OnViewDetail reads that Tag and
 * either opens an edit dialog or switches the AO tab and view mode. Dispose stops the timer and
 * drops the culture-change subscription that the constructor added.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.Presentation.Controls;
using GarveRel.PhoenixManagementObjects.Design.AO;
using GarveRel.DataAccess;
using GarveRel.Shared.TraceManage;
using GarveRel.Shared.CultureChanger;
using GarveRel.PhoenixManagementObjects.Design.Properties;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public partial class AODetailInfoView : UserControl
    {
        /// <summary>
        /// Called when a click finds that the idea needs no more work, so the host can reload the
        /// ideas; it may be null and is then skipped.
        /// </summary>
        public Action refreshAO;
        /// <summary>
        /// Only ShowDetails starts this timer, and it does so just when more ideas are waiting than
        /// the two rows can show.
        /// </summary>
        private Timer timer;
        private int interval = 30000; //30秒换一种Idea显示

        /// <summary>
        /// Set for the whole of ShowDetails; while it is set, Timer_Tick skips ShowDetails. It is
        /// cleared only on the last line of a full pass, not on the early returns.
        /// </summary>
        bool ignoreEvent = false;

        public AODetailInfoView()
        {
            InitializeComponent();

            timer = new Timer();
            timer.Interval = interval;
            timer.Tick += Timer_Tick;
            // The timer starts disabled, and the first ShowDetails call decides whether rotation
            // is needed.
            timer.Enabled = false;

            pictIdea1.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.c_ctxMenuStripAOOpen];
            // All three labels share one handler; the clicked label's Tag tells it which idea was
            // chosen, and a null Tag means the "more" label.
            lblIdea1ViewDetail.MouseClick += OnViewDetail;
            lblIdea2ViewDetail.MouseClick += OnViewDetail;
            lblViewAll.MouseClick += OnViewDetail;

            // Paired with the unsubscribe in Dispose, so the CultureChanger singleton holds no
            // handler for a disposed control.
            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// Does nothing when the timer is already stopped, so callers may call it at any time.
        /// </summary>
        public void Stop()
        {
            if (timer.Enabled)
            {
                timer.Stop();
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (!ignoreEvent)
            {
                ShowDetails();
            }
        }
        #region 为 Phoenix 平台添加，专用于处理多次调用 ShowDetails 方法导致的AO方案错乱的问题。
        /// <summary>
        /// 自动切换AO小秘方案时使用
        /// </summary>
        public void ShowDetails()
        {
            ignoreEvent = true;
            // Without AO access or outside the Phoenix editor, rotation stops and whatever rows
            // are on screen stay unchanged.
            if (!SmallFlowUtil.CanAccessAO() ||
               !SEMObjectServicesContainer.IsPhoenixEditor)
            {
                Stop();
                return;
            }

            if (AOQueueManager.Instance.Count == 0)
            {
                // With an empty queue, the "no idea for current" message replaces both rows and
                // rotation stops.
                ShowEmptyDetail(false);
                Stop();
                return;
            }

            AOIdeaBase currentIdea = null;
            AOIdeaBase nextIdea = null;
            bool needSetTimerEnable = false;
            //先取出最上面一项
            currentIdea = AOQueueManager.Instance.Dequeue();
            // Passed by ref so the first ShowAOIdea call fills row one and the second call fills
            // row two.
            int count = 0;
            //分析要显示的Idea内容，当前只能同时显示两个，并且这两个Idea要属于同一个Package
            ShowAOIdea(currentIdea, ref count);
            if (AOQueueManager.Instance.Count > 0)
            {
                nextIdea = AOQueueManager.Instance.Peek();
                if (nextIdea != null)
                {
                    // Example with queue [A(P), B(P), C(Q)]: A is shown, B has the same package
                    // and goes on row two, one idea remains, so the timer is needed; after
                    // re-enqueueing the queue is [C, A, B]. The next tick shows C alone because
                    // A's package differs.
                    if (currentIdea.PackageType == nextIdea.PackageType)
                    {
                        //Dequeue下一个Idea出来显示
                        nextIdea = AOQueueManager.Instance.Dequeue();
                        ShowAOIdea(nextIdea, ref count);
                        // When the pair empties the queue, there is nothing to rotate to and the
                        // timer is not needed.
                        needSetTimerEnable = AOQueueManager.Instance.Count > 0;
                    }
                    else
                    {
                        nextIdea = null;
                        // A different package is waiting behind, so it is shown alone on a later
                        // tick.
                        needSetTimerEnable = true;
                    }
                }
            }

            //当前的Idea不出队列，将它放回队列尾部(等到下一次显示)
            AOQueueManager.Instance.Enqueue(currentIdea);
            // Current goes back first and next second, so a same-package pair stays adjacent and
            // in order at the tail.
            if (nextIdea != null)
            {
                AOQueueManager.Instance.Enqueue(nextIdea);
            }

            // True when the package holds more ideas than the two rows, and only then is the
            // "more" label shown.
            bool isMore = AOQueueManager.Instance.GetAOIdeaCount(currentIdea.PackageType) > 2;
            if (isMore)
            {
                // Right-aligned 20 pixels from the control's edge and centered vertically across
                // both rows.
                lblViewAll.Location = new Point(Width - lblViewAll.Width - 20, Height / 2 - lblViewAll.Height / 2);
                // A null Tag makes OnViewDetail take its "more" branch.
                lblViewAll.Tag = null;
            }
            lblViewAll.Visible = isMore;

            //设置Timer设置
            if (!timer.Enabled)
            {
                if (needSetTimerEnable)
                {
                    timer.Start();       
                }
            }
            // With the block above: the timer starts when needed and idle, stops when not needed,
            // and keeps running untouched when it is needed and already running, so its 30-second
            // phase is not reset.
            if (!needSetTimerEnable && timer.Enabled)
            {
                timer.Stop();
            }
            ignoreEvent = false;
        }

        private void ShowEmptyDetail(bool isNewObj)
        {
            // In this class it is only called with false.
            if (isNewObj)
            {
                lblNoAOShowing.Text = SR.AO_Empty_Idea_For_New_Material;
            }
            else
            {
                lblNoAOShowing.Text = SR.AO_No_Idea_For_Current;
            }
            // Placed where row one would be, and the icon stays visible next to it.
            lblNoAOShowing.Location = new Point(35, 10);
            lblNoAOShowing.Visible = true;
            pictIdea1.Visible = true;
            lblIdea1.Visible = false;
            lblIdea1ViewDetail.Visible = false;
            lblIdea2.Visible = false;
            lblIdea2ViewDetail.Visible = false;
            lblViewAll.Visible = false;
            pbUpdated1.Visible = false;
            pbUpdated2.Visible = false;
        }

        /// <summary>
        /// Row layout example: label at x=35 with a measured text width of 120 puts the badge at
        /// 175 (y=7). With a 50-wide badge the link goes to 175+50+30=255; with no badge it goes to
        /// 35+120+30=185. Row two uses the same math at y=30 and y=27.
        /// </summary>
        private void ShowAOIdea(AOIdeaBase idea, ref int count)
        {
            count++;
            if (count == 1)
            {
                lblIdea1.Location = new Point(35, 10);
                lblIdea1.Text = "·" + idea.DisplayText;
                ShowImage(pbUpdated1, new Point(lblIdea1.Location.X + GetActualWidth(lblIdea1) + 20, 7), idea.IsNew);
                if (idea.IsNew)
                {
                    lblIdea1ViewDetail.Location = new Point(pbUpdated1.Location.X + pbUpdated1.Width + 30, 10);
                }
                else
                {
                    lblIdea1ViewDetail.Location = new Point(lblIdea1.Location.X + GetActualWidth(lblIdea1) + 30, 10);
                }

                // Keeps the link above the idea label where their bounds overlap, so it stays
                // clickable.
                lblIdea1ViewDetail.BringToFront();
                lblIdea1ViewDetail.Tag = idea;
                lblIdea1.Visible = true;
                lblIdea1ViewDetail.Visible = true;
                pictIdea1.Visible = true;
                lblNoAOShowing.Visible = false;
                // Row one hides row two, so a lone idea does not leave the previous pair's second
                // row on screen.
                lblIdea2.Visible = false;
                lblIdea2ViewDetail.Visible = false;
                pbUpdated2.Visible = false;
            }
            else
            {
                lblIdea2.Location = new Point(35, 30);
                lblIdea2.Text = "·" + idea.DisplayText;
                ShowImage(pbUpdated2, new Point(lblIdea2.Location.X + GetActualWidth(lblIdea2) + 20, 27), idea.IsNew);
                if (idea.IsNew)
                {
                    lblIdea2ViewDetail.Location = new Point(pbUpdated2.Location.X + pbUpdated2.Width + 30, 30);
                }
                else
                {
                    lblIdea2ViewDetail.Location = new Point(lblIdea2.Location.X + GetActualWidth(lblIdea2) + 30, 30);
                }
                lblIdea2ViewDetail.Tag = idea;
                lblIdea2ViewDetail.BringToFront();
                lblIdea2.Visible = true;
                lblIdea2ViewDetail.Visible = true;
            }
        }

        private void OnViewDetail(object sender, MouseEventArgs e)
        {
            // Only left clicks act, and other buttons are ignored.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            AOIdeaBase idea = (sender as Label).Tag as AOIdeaBase;
            // Set before any branch, so the tab and the dialogs all see the package of the idea in
            // row one.
            AOSourceObject.Instance.CurrentAOFilter = GetAOFilter();
            if (idea == null)//点击"more"游标
            {
                // Opens the AO tab for the current account only if it is not already open.
                if (!AOStateManager.Instance.IsAOTabOpen(SEMObjectManagementManager.Manager.CurrentAccount.ID))
                {
                    AOStateManager.Instance.OnOpenAOTab();
                }
                // In Review mode the AO tab is made current; in Detail mode it switches to Review.
                // Other modes are left unchanged.
                if (AOSourceObject.Instance.CurrentViewMode == AOViewMode.Review)
                {
                    AOSourceObject.Instance.SetAOCurrentTab();
                }
                else if (AOSourceObject.Instance.CurrentViewMode == AOViewMode.Detail)
                {
                    AOSourceObject.Instance.CurrentViewMode = AOViewMode.Review;
                }
                return;
            }

            bool isRefresh = false;
            // isRefresh makes OnRefresh run after a dialog even when it is cancelled, because the
            // viewed state has just changed.
            if (idea.IsNew)
            {
                //先将Idea设置为已读
                AOSourceObject.Instance.SetAOIdeaViewed(idea);
                //刷新AO List和Ribbon状态
                AORefreshManager.Instance.OnRefreshRibbon();
                isRefresh = true;
            }

            if (idea.SuggestType == SuggestType.UpdateField
                || idea.SuggestType == SuggestType.AddMaterial)
            {
                // An idea that is already satisfied shows a success message instead of a dialog
                // and hands the reload to refreshAO.
                if (CheckAOIdeaHasOptimized(idea))
                {
                    SageMessageBox.Show(SR.AO_Suggestion_Optimized_Successful, 
                                                            SR.MessageBox_Caption_Information, 
                                                            MessageBoxButtons.OK, 
                                                            MessageBoxIcon.Information);
                    if (refreshAO != null)
                    {
                        refreshAO();
                    }
                    return;
                }
                    
                // Saved here and restored after the dialog closes, so the dialog sees this idea
                // while the rest of the AO view keeps its own.
                var originalIdea = AOSourceObject.Instance.CurrentAOIdea;
                //暂时为弹出的编辑框设置一个CurrentAOIdea
                AOSourceObject.Instance.CurrentAOIdea = idea;
                if (idea.SuggestType == SuggestType.UpdateField)
                {
                    using (BudgetEditDialog dlg = new BudgetEditDialog())
                    {
                        if (dlg.ShowDialog() == DialogResult.OK || isRefresh)
                        {
                            AOSourceObject.Instance.OnRefresh();
                        }
                    }
                }
                if (idea.SuggestType == SuggestType.AddMaterial)
                {
                    using (AOScheduleDialog dlg = new AOScheduleDialog(idea))
                    {
                        if (dlg.ShowDialog() == DialogResult.OK || isRefresh)
                        {
                            AOSourceObject.Instance.OnRefresh();
                        }
                    }
                }
                //还原CurrentAOIdea
                AOSourceObject.Instance.CurrentAOIdea = originalIdea;
                // The filter set at the top of the handler has its ObjectDetailType cleared once a
                // dialog path ends.
                AOSourceObject.Instance.CurrentAOFilter.ObjectDetailType = null;
            }
            else
            {
                //Get Updated Idea
                var updatedIdea = AOIdeaEngine.Instance.CurrentAOIdeaManager.GetUpdatedIdea(idea, AOSourceObject.Instance.CurrentAOFilter);
                // A null result or one with no data items means nothing is left to optimize, so it
                // is reported as a success.
                if (updatedIdea == null || updatedIdea.DataItems.Count == 0)
                {
                    SageMessageBox.Show(SR.AO_Suggestion_Optimized_Successful,
                                                            SR.MessageBox_Caption_Information,
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Information);
                    if (refreshAO != null)
                    {
                        refreshAO();
                    }
                    return;
                }

                AOSourceObject.Instance.CurrentAOIdea = updatedIdea;

                //打开AO Tab
                if (!AOStateManager.Instance.IsAOTabOpen(SEMObjectManagementManager.Manager.CurrentAccount.ID))
                {
                    AOStateManager.Instance.OnOpenAOTab();
                }

                // ID 401 and generic suggestions target Review mode and all others target Detail
                // mode. When the view is already in the target mode, SetAOCurrentTab is called
                // instead of switching.
                if (updatedIdea.ID == 401 || updatedIdea.PackageType == AOPackageType.GenericSuggestion)
                {
                    if (AOSourceObject.Instance.CurrentViewMode == AOViewMode.Detail)
                    {
                        AOSourceObject.Instance.CurrentViewMode = AOViewMode.Review;
                    }
                    else
                    {
                        AOSourceObject.Instance.SetAOCurrentTab();
                    }
                }
                else
                {
                    if (AOSourceObject.Instance.CurrentViewMode == AOViewMode.Detail)
                    {
                        AOSourceObject.Instance.SetAOCurrentTab();
                    }
                    else if (AOSourceObject.Instance.CurrentViewMode == AOViewMode.Review)
                    {
                        AOSourceObject.Instance.CurrentViewMode = AOViewMode.Detail;
                    }
                }
            }

            // Logs the idea ID offset by 10000, for example 401 becomes 10401. It is reached only
            // on the dialog and tab paths, not after the "more" click or an early success return.
            TraceUtils.GetInstance().TraceAODetail(idea.ID + 10000);
        }      

        /// <summary>
        /// 判断指定的Idea是否已经得到了优化
        /// </summary>
        /// <param name="idea"></param>
        /// <returns></returns>
        private bool CheckAOIdeaHasOptimized(AOIdeaBase idea)
        {
            // Reads the first data item before checking the type, so every idea passed here must
            // have at least one.
            SEMObjectBase entity = idea.DataItems[0].Target;
            if (idea.SuggestType == SuggestType.UpdateField)
            {
                // Example: a suggested budget of 500 with a current budget of 600 returns true;
                // with a current budget of 450 it returns false. AddMaterial ideas always return
                // false.
                double suggestBudget = (double)idea.DataItems[0].Properties["suggestbudget"];
                //判断CurrentBudget是否等于或高于建议的预算
                var ac = AOUtil.GetPropertyAccessor(entity, "Budget");
                var currentValue = ac.GetValue(entity);

                // A null current budget also counts as optimized.
                if (currentValue == null || (double)currentValue >= suggestBudget)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取Label的实际显示宽度（忽略B标签）
        /// </summary>
        /// <param name="lbl"></param>
        /// <returns></returns>
        private int GetActualWidth(Label lbl)
        {
            // Each tag is measured as one space rather than its literal characters.
            string text = lbl.Text.Replace("<B>", " ").Replace("</B>", " ");
            return TextRenderer.MeasureText(text, lbl.Font).Width;
        }

        private AOFilter GetAOFilter()
        {
            AOFilter filter = new AOFilter();
            // The parent comes from the quick editor's current parent object.
            filter.Parent = QuickEditorSourceObject.Instance.CurrentParent;
            // The package is taken from line 1; if line 1 has no idea, the filter uses
            // UnKnown.
            AOIdeaBase currentIdea = lblIdea1ViewDetail.Tag as AOIdeaBase;
            if (currentIdea != null)
            {
                filter.PackageType = currentIdea.PackageType;
            }
            else
            {
                filter.PackageType = AOPackageType.UnKnown;
            }
            
            return filter;
        }

        /// <summary>
        /// 显示Image
        /// </summary>
        /// <param name="pb"></param>
        /// <param name="location"></param>
        /// <param name="show"></param>
        private void ShowImage(PictureBox pb, Point location,bool show)
        {           
            // A hidden badge keeps its old location and image.
            pb.Visible = show;
            if (!show)
            {
                return;
            }
            pb.Location = location;

            // The image and size depend on the language; each size matches its image, and the
            // width feeds the link position in ShowAOIdea.
            if (AOUtil.IsChineseVersion())
            {
                pb.Image = Resources.Updated_cn;
                pb.Size = new Size(50, 20);
            }
            else
            {
                pb.Image = Resources.Updated_en;
                pb.Size = new Size(56, 20);
            }
        }

        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        /// <summary>
        /// Only the link texts are updated; the idea rows keep their text until the next
        /// ShowDetails.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            lblIdea1ViewDetail.Text = SR.AO_ViewDetail;
            lblIdea2ViewDetail.Text = SR.AO_ViewDetail;
            lblViewAll.Text = SR.AO_ViewMore;
        }

        protected override void Dispose(bool disposing)
        {
            // Called before the disposing check, so the timer stops on both dispose paths.
            Stop();
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }
        #endregion 为 Phoenix 平台添加，专用于处理多次调用 ShowDetails 方法导致的AO方案错乱的问题。
    }
}
