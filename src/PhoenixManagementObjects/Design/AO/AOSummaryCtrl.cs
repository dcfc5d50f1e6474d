/*
 * A WinForms user control that sorts optimization ideas by their OptimizeType into six docked
 * group controls inside a scrolling panel, and reports through SelectedSuggestionChanged whether
 * anything is checked. SetAllIdeaCollection fills the groups. It hides any group with no ideas,
 * and it shows a placeholder view when the list is null or empty. ApplyAllSelectedSuggestions
 * gathers the checked ideas and passes them to a save dialog, then resets and refreshes shared
 * singleton state. The constructor subscribes to the CultureChanger singleton so group headers
 * follow language changes, and Dispose removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarveRel.SEMObjects;
using GarveRel.Search.Presentation;
using GarveRel.Shared.CultureChanger;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement.AO;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public class AOSummaryCtrl : UserControl
    {
        /// <summary>
        /// One group per OptimizeType value; SetAllIdeaCollection keeps each group's Visible flag
        /// in step with whether it holds ideas.
        /// </summary>
        private AOGroupCtrl groupForOptTime;
        private AOGroupCtrl groupForOptKeyword;
        private AOGroupCtrl groupForOptBid;
        private AOGroupCtrl groupForOptQuality;
        private AOGroupCtrl groupForOptCreative;
        private AOGroupCtrl groupForOptLeftKeywords;
        /// <summary>
        /// Created in InitControl but only placed in pnlMain while the last idea list was null or
        /// empty.
        /// </summary>
        private EmptyInfoView emptyInfoView;

        /// <summary>
        /// Public delegate field, may be null; OnCheckedChange invokes it with true when at least
        /// one visible group has a selected idea.
        /// </summary>
        public Action<bool> SelectedSuggestionChanged;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlMain;

        public AOSummaryCtrl()
        {
            // Must run before InitControl, which adds the groups to pnlMain, and pnlMain is only
            // created here.
            InitializeComponent();
            InitControl();
            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// Each group docks to the top of pnlMain, so they stack vertically in an order set by the
        /// order they are added here; all share OnCheckedChange as their checked callback.
        /// </summary>
        private void InitControl()
        {
            groupForOptBid = new AOGroupCtrl();
            groupForOptBid.Header = SR.AO_Summary_Price;
            groupForOptBid.CheckedChange = OnCheckedChange;
            groupForOptBid.Dock = DockStyle.Top;
            pnlMain.Controls.Add(groupForOptBid);

            groupForOptKeyword = new AOGroupCtrl();
            groupForOptKeyword.Header = SR.AO_Summary_Keyword;
            groupForOptKeyword.CheckedChange = OnCheckedChange;
            groupForOptKeyword.Dock = DockStyle.Top;
            pnlMain.Controls.Add(groupForOptKeyword);

            groupForOptTime = new AOGroupCtrl();
            groupForOptTime.Header = SR.AO_Summary_ShowTime;
            groupForOptTime.CheckedChange = OnCheckedChange;
            groupForOptTime.Dock = DockStyle.Top;
            pnlMain.Controls.Add(groupForOptTime);

            groupForOptCreative = new AOGroupCtrl();
            groupForOptCreative.Header = SR.AO_Summary_Add_Creative;
            groupForOptCreative.CheckedChange = OnCheckedChange;
            groupForOptCreative.Dock = DockStyle.Top;
            pnlMain.Controls.Add(groupForOptCreative);

            groupForOptLeftKeywords = new AOGroupCtrl();
            groupForOptLeftKeywords.Header = SR.AO_Summary_Opt_Left_Keywords;
            groupForOptLeftKeywords.CheckedChange = OnCheckedChange;
            groupForOptLeftKeywords.Dock = DockStyle.Top;
            pnlMain.Controls.Add(groupForOptLeftKeywords);

            groupForOptQuality = new AOGroupCtrl();
            groupForOptQuality.Header = SR.AO_Summary_Opt_Creative;
            groupForOptQuality.CheckedChange = OnCheckedChange;
            groupForOptQuality.Dock = DockStyle.Top;
            pnlMain.Controls.Add(groupForOptQuality);

            // Fill docking lets the placeholder take the panel's free space when it is added.
            emptyInfoView = new EmptyInfoView();
            emptyInfoView.Dock = DockStyle.Fill;
        }

        public void SetAllIdeaCollection(List<AOIdeaBase> ideaList)
        {
            // Removing the placeholder first keeps repeated calls from leaving a stale message
            // when a non-empty list arrives.
            if (pnlMain.Controls.Contains(emptyInfoView))
            {
                pnlMain.Controls.Remove(emptyInfoView);
            }
            // Processing continues after showing the placeholder, so every group is still hidden
            // and cleared below.
            if (ideaList == null || ideaList.Count == 0)
            {
                emptyInfoView.DisplayText = SR.AO_No_Idea_For_Current;
                pnlMain.Controls.Add(emptyInfoView);
            }

            List<AOIdeaBase> forOptTime = new List<AOIdeaBase>();
            List<AOIdeaBase> forOptKeyword = new List<AOIdeaBase>();
            List<AOIdeaBase> forOptBid = new List<AOIdeaBase>();
            List<AOIdeaBase> forOptQuality = new List<AOIdeaBase>();
            List<AOIdeaBase> forOptCreative = new List<AOIdeaBase>();
            List<AOIdeaBase> forOptLeftKeywords = new List<AOIdeaBase>();

            if (ideaList != null)
            {
                // Ideas whose OptimizeType matches none of the six branches are not placed in any
                // group.
                foreach (AOIdeaBase idea in ideaList)
                {
                    if (idea.OptimizeType == OptimizeType.OptimizeShowTime)
                    {
                        forOptTime.Add(idea);
                    }
                    else if (idea.OptimizeType == OptimizeType.OptimizeKeywords)
                    {
                        forOptKeyword.Add(idea);
                    }
                    else if (idea.OptimizeType == OptimizeType.OptimizePrice)
                    {
                        forOptBid.Add(idea);
                    }
                    else if (idea.OptimizeType == OptimizeType.OptimizeQuality)
                    {
                        forOptQuality.Add(idea);
                    }
                    else if (idea.OptimizeType == OptimizeType.OptimizeCreative)
                    {
                        forOptCreative.Add(idea);
                    }
                    else if (idea.OptimizeType == OptimizeType.OptimizeLeftKeywords)
                    {
                        forOptLeftKeywords.Add(idea);
                    }

                }
            }

            // The widest idea or sub-idea text, measured in pixels, sets one shared width for all
            // groups.
            int maxIdeaWidth = GetMaxAOIdeaWidth(ideaList);
            // With Width 765 and a widest text of 400, 620 is not above 765, so the width is 430.
            // With a widest text of 600, 820 exceeds 765, so the width is 765 - 220 = 545.
            maxIdeaWidth = (maxIdeaWidth + 220) > this.Width ? this.Width - 220 : maxIdeaWidth + 30;

            // Each group is shown and filled when it has ideas, otherwise hidden and cleared; the
            // same pattern repeats for all six.
            if (forOptTime.Count == 0)
            {
                groupForOptTime.Visible = false;
                groupForOptTime.Clear();
            }
            else
            {
                groupForOptTime.Visible = true;
                groupForOptTime.SetAOIdeaList(forOptTime, maxIdeaWidth);
            }

            if (forOptKeyword.Count == 0)
            {
                groupForOptKeyword.Visible = false;
                groupForOptKeyword.Clear();
            }
            else
            {
                groupForOptKeyword.Visible = true;
                groupForOptKeyword.SetAOIdeaList(forOptKeyword, maxIdeaWidth);
            }

            if (forOptBid.Count == 0)
            {
                groupForOptBid.Visible = false;
                groupForOptBid.Clear();
            }
            else
            {
                groupForOptBid.Visible = true;
                groupForOptBid.SetAOIdeaList(forOptBid, maxIdeaWidth);
            }

            if (forOptQuality.Count == 0)
            {
                groupForOptQuality.Visible = false;
                groupForOptQuality.Clear();
            }
            else
            {
                groupForOptQuality.Visible = true;
                groupForOptQuality.SetAOIdeaList(forOptQuality, maxIdeaWidth);
            }

            if (forOptLeftKeywords.Count == 0)
            {
                groupForOptLeftKeywords.Visible = false;
                groupForOptLeftKeywords.Clear();
            }
            else
            {
                groupForOptLeftKeywords.Visible = true;
                groupForOptLeftKeywords.SetAOIdeaList(forOptLeftKeywords, maxIdeaWidth);
            }

            if (forOptCreative.Count == 0)
            {
                groupForOptCreative.Visible = false;
                groupForOptCreative.Clear();
            }
            else
            {
                groupForOptCreative.Visible = true;
                groupForOptCreative.SetAOIdeaList(forOptCreative, maxIdeaWidth);
            }
            // For a null or empty list no change is raised here, so listeners keep their previous
            // enabled state.
            if (ideaList != null && ideaList.Count > 0)
            {
                OnCheckedChange();
            }
        }

        private void UpdateHeader(List<AOIdeaBase> ideaList)
        {
        }

        /// <summary>
        /// Does nothing unless the user confirms and at least one idea is selected. The dialog's
        /// result is not checked, so the reset and refresh below run whenever it closes.
        /// </summary>
        public void ApplyAllSelectedSuggestions()
        {
            if (SageMessageBox.Show(SR.AO_Confirm_Apply_All, SR.MessageBox_Caption_Information, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                //application is a valid operation when user checked some ideas 
                List<AOIdeaBase> AOIdeaList = GetAllSelectedIdeas();
                if (AOIdeaList != null && AOIdeaList.Count > 0)
                {
                    using (WaitCursor wait = new WaitCursor(this)) //显示等待光标
                    {
                        using (var form = new SaveAODialog())
                        {
                            form.IdeaList = AOIdeaList;
                            form.ShowDialog();
                        }
                        //应用优化建议后，需要重新分析，否则，优化建议不能正确显示
                        AOStateManager.Instance.Reset();
                        // Runs after the state reset, so the refresh starts from the cleared
                        // analysis state.
                        AOSourceObject.Instance.OnRefresh();
                        AORefreshManager.Instance.OnRefreshRibbon();
                    }
                }
            }
        }

        /// <summary>
        /// 获取所有已勾选建议
        /// </summary>
        /// <returns></returns>
        private List<AOIdeaBase> GetAllSelectedIdeas()
        {
            // Only the time, keyword, bid and left-keyword groups are read, and only while
            // visible; the quality and creative groups add nothing to this list.
            List<AOIdeaBase> result = new List<AOIdeaBase>();
            if (groupForOptTime.Visible)
            {
                result.AddRange(groupForOptTime.GetSelectedAOIdeas());
            }
            if (groupForOptKeyword.Visible)
            {
                result.AddRange(groupForOptKeyword.GetSelectedAOIdeas());
            }
            if (groupForOptBid.Visible)
            {
                result.AddRange(groupForOptBid.GetSelectedAOIdeas());
            }
            if (groupForOptLeftKeywords.Visible)
            {
                result.AddRange(groupForOptLeftKeywords.GetSelectedAOIdeas());
            }
            return result;
        }

        /// <summary>
        /// Sums SelectedCount over the visible groups. For example, two checked in the time group
        /// plus one in the bid group gives 3, so listeners receive true.
        /// </summary>
        public void OnCheckedChange()
        {
            int count = 0;
            if (groupForOptTime.Visible)
            {
                count += groupForOptTime.SelectedCount;
            }
            if (groupForOptKeyword.Visible)
            {
                count += groupForOptKeyword.SelectedCount;
            }
            if (groupForOptBid.Visible)
            {
                count += groupForOptBid.SelectedCount;
            }
            if (groupForOptQuality.Visible)
            {
                count += groupForOptQuality.SelectedCount;
            }
            if (groupForOptCreative.Visible)
            {
                count += groupForOptCreative.SelectedCount;
            }
            if (groupForOptLeftKeywords.Visible)
            {
                count += groupForOptLeftKeywords.SelectedCount;
            }
            if (SelectedSuggestionChanged != null)
            {
                SelectedSuggestionChanged(count != 0);
            }
        }

        /// <summary>
        /// Looks at each idea and one level of its SubIdeaList; deeper nesting is not measured. A
        /// null or empty list yields 0.
        /// </summary>
        private int GetMaxAOIdeaWidth(List<AOIdeaBase> ideaList)
        {
            int result = 0;
            if (ideaList != null)
            {
                int currWidth = 0;
                foreach (AOIdeaBase idea in ideaList)
                {
                    currWidth = GetAOIdeaWidth(idea);
                    if (currWidth > result)
                    {
                        result = currWidth;
                    }
                    if (idea.SubIdeaList != null && idea.SubIdeaList.Count > 0)
                    {
                        foreach (AOIdeaBase subIdea in idea.SubIdeaList)
                        {
                            currWidth = GetAOIdeaWidth(subIdea);
                            if (currWidth > result)
                            {
                                result = currWidth;
                            }
                        }
                    }
                }
            }
            return result;
        }

        //use linkLabel.LinkArea.Length is not very accurate
        private int GetAOIdeaWidth(AOIdeaBase idea)
        {
            // Bold tags are swapped for single spaces before measuring with the control's Font, so
            // "<B>x</B>" is measured as " x ".
            string text = idea.DisplayText.Replace("<B>", " ").Replace("</B>", " ");
            return TextRenderer.MeasureText(text, Font).Width;
        }

        private void UnsubscribeCultureChangedEvent()
        {
            // Called from Dispose. Without it the CultureChanger singleton keeps a reference to
            // this control.
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        /// <summary>
        /// Reapplies the same header-to-resource mapping used in InitControl, so both places must
        /// change together.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            groupForOptBid.Header = SR.AO_Summary_Price;
            groupForOptKeyword.Header = SR.AO_Summary_Keyword;
            groupForOptTime.Header = SR.AO_Summary_ShowTime;
            groupForOptQuality.Header = SR.AO_Summary_Opt_Creative;
            groupForOptLeftKeywords.Header = SR.AO_Summary_Opt_Left_Keywords;
            groupForOptCreative.Header = SR.AO_Summary_Add_Creative;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Runs only on explicit disposal, not from a finalizer pass.
                UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlMain fills the control and scrolls, so stacked groups taller than the control can be
        /// reached.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.AutoSize = true;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(765, 437);
            this.pnlMain.TabIndex = 1;
            // 
            // AOSummaryCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "AOSummaryCtrl";
            this.Size = new System.Drawing.Size(765, 437);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
