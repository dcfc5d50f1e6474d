/*
 * Shows one AOIdeaBase as a collapsible group: a header with a three-state checkbox and a list of
 * SingleIdeaShowCtrl rows, one per sub-idea. Setting Idea rebuilds the rows, recomputes the header
 * checkbox, restores or picks the collapsed state and resizes. Row checkbox changes come back
 * through OnSubIdeaCheckedChange, which updates the header image. A header click pushes its state
 * down to every row through BatchSetChildrenCtrl. Each resize is reported through OnHeightChange
 * so the container can lay itself out again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GarveRel.Search.Presentation;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement.AO;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public partial class CompIdeaShowCtrl : UserControl, ISelectedIdea
    {
        /// <summary>
        /// Raised after the header state is recomputed from the rows, and after a batch set even
        /// when there are no rows.
        /// </summary>
        public Action OnCheckedChange;

        /// <summary>
        /// Receives the control's new height after every collapse, expand or idea change.
        /// </summary>
        public Action<int> OnHeightChange;

        AOIdeaBase idea = null;

        /// <summary>
        /// True means collapsed, so only the header is visible.
        /// </summary>
        bool isShrink = false;
        /// <summary>
        /// Also false in the half-selected state, so the header treats "some" the same as "none"
        /// when toggled.
        /// </summary>
        bool isAllSelected = false;

        Theme theme = null;
        Image unCheckedImage; // not selected
        Image checkedImage; // selected
        Image halfCheckedImage; // half selected

        /// <summary>
        /// Passed unchanged to every row control.
        /// </summary>
        int maxIdeaWidth;

        public CompIdeaShowCtrl(int maxIdeaWidth)
        {
            this.InitializeComponent();

            this.theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            this.checkedImage = this.theme.GetPixel16Image("Control_Checkbox_Checked_16.png");
            this.unCheckedImage = this.theme.GetPixel16Image("Control_Checkbox_UnChecked_16.png");
            this.halfCheckedImage = this.theme.GetPixel16Image("Control_Checkbox_HalfChecked_16.png");
            this.pictCheckedBox.Image = this.unCheckedImage;
            this.maxIdeaWidth = maxIdeaWidth;
        }

        public bool IsAllSelected { 
            get {
                return this.isAllSelected;
            }
            // Rows are updated before the image, and the image shows fully checked or unchecked,
            // never half.
            set {
                this.isAllSelected = value;
                this.BatchSetChildrenCtrl(this.isAllSelected);
                if (this.isAllSelected) {
                    this.pictCheckedBox.Image = this.checkedImage;
                }
                else {
                    this.pictCheckedBox.Image = this.unCheckedImage;
                }
            }
        }

        public AOIdeaBase Idea { 
            get {
                return this.idea;
            }
            set {
                // Setting the same reference does nothing; the value must not be null, because
                // DisplayText is read straight away.
                if (this.idea != value) {
                    this.idea = value;
                    this.lblIdeaShowing.Text = idea.DisplayText;

                    // Puts the shrink label 30 px past the idea label's right edge, e.g. X=10 and
                    // width 120 give X=160.
                    int textX = this.lblIdeaShowing.Location.X + this.lblIdeaShowing.Width + 30;

                    this.lblShrink.Location = new Point(textX, this.lblShrink.Location.Y);

                    this.LoadIdeaList(this.idea.SubIdeaList);
                    // Syncs the header checkbox with the new rows and raises OnCheckedChange if
                    // any rows exist.
                    this.OnSubIdeaCheckedChange();

                    // The remembered state is keyed by PackageType in a shared singleton, so every
                    // control for the same package type opens the same way.
                    if (AOStateManager.Instance.ShrinkStateDict.ContainsKey(this.idea.PackageType)) {
                        // 优先使用记忆的状态
                        this.isShrink = AOStateManager.Instance.ShrinkStateDict[this.idea.PackageType];
                    }
                    else {
                        // 没有使用默认状态
                        if (this.idea.SubIdeaList.Count > 2) {
                            this.isShrink = true;
                        }
                        else {
                            this.isShrink = false;
                        }
                    }

                    this.OnShrink();
                }
            }
        }

        void LoadIdeaList(List<AOIdeaBase> ideas) {
            this.pnlIdeaList.Controls.Clear();

            foreach (AOIdeaBase item in ideas) {
                SingleIdeaShowCtrl singleIdea = new SingleIdeaShowCtrl(this.maxIdeaWidth);
                singleIdea.Dock = DockStyle.Top;
                singleIdea.Idea = item;
                singleIdea.OnCheckedChange = this.OnSubIdeaCheckedChange;
                singleIdea.SetIndent(20);
                // Must match the 35 px per row used by OnShrink to size the expanded control.
                singleIdea.Height = 35;
                this.pnlIdeaList.Controls.Add(singleIdea);
            }
        }

        /// <summary>
        /// Only a left click toggles, and the new state is remembered for this PackageType.
        /// </summary>
        private void lblShrink_Click(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                this.isShrink = !this.isShrink;

                if (this.idea != null) {
                    AOStateManager.Instance.ShrinkStateDict[this.idea.PackageType] = this.isShrink;
                }

                this.OnShrink();
            }
        }

        void OnShrink() {
            if (this.isShrink) {
                this.Height = this.pnlHeader.Height;
                this.lblShrink.Text = SR.AO_Suggestions_Expand;
            }
            else {
                // Needs a non-null idea; for example, a 30 px header with four sub-ideas gives 30
                // + 4 × 35 = 170.
                this.Height = this.pnlHeader.Height + (this.idea.SubIdeaList.Count) * 35;
                this.lblShrink.Text = SR.AO_Suggestions_Shrink;
            }

            if (this.OnHeightChange != null) {
                this.OnHeightChange(this.Height);
            }
        }

        /// <summary>
        /// Sums each row's own SelectedCount, so a row may add more than one.
        /// </summary>
        public int SelectedCount { 
            get {
                int count = 0;
                foreach (Control item in this.pnlIdeaList.Controls) {
                    SingleIdeaShowCtrl singleIdea = item as SingleIdeaShowCtrl;
                    if (singleIdea != null) {
                        count += singleIdea.SelectedCount;
                    }
                }

                return count;
            }
        }

        void OnSubIdeaCheckedChange() {
            // With no rows, neither the image nor isAllSelected changes and no event is raised.
            if (this.pnlIdeaList.Controls.Count > 0) {
                int selectedCount = 0;
                foreach (Control item in this.pnlIdeaList.Controls) {
                    SingleIdeaShowCtrl singleIdea = item as SingleIdeaShowCtrl;
                    if (singleIdea != null) {
                        selectedCount += singleIdea.SelectedCount;
                    }
                }

                // Compares the summed row counts with the number of rows: with three rows, a total
                // of 0 means unchecked, 3 means checked, and 1 or 2 means half.
                if (selectedCount == 0) {
                    this.isAllSelected = false;
                    this.pictCheckedBox.Image = this.unCheckedImage;
                }
                else if (selectedCount == this.pnlIdeaList.Controls.Count) {
                    this.isAllSelected = true;
                    this.pictCheckedBox.Image = this.checkedImage;
                }
                else {
                    this.isAllSelected = false;
                    this.pictCheckedBox.Image = this.halfCheckedImage;
                }

                if (this.OnCheckedChange != null) {
                    this.OnCheckedChange();
                }
            }


        }

        void BatchSetChildrenCtrl(bool isChecked) {
            if (this.pnlIdeaList.Controls.Count > 0) {
                foreach (Control item in this.pnlIdeaList.Controls) {
                    SingleIdeaShowCtrl singleIdea = item as SingleIdeaShowCtrl;
                    singleIdea.Checked = isChecked;
                }
            }

            // Raised once for the whole batch, whatever the row count.
            if (this.OnCheckedChange != null) {
                this.OnCheckedChange();
            }
        }

        /// <summary>
        /// Goes through the property so the rows follow; from the half state this selects all.
        /// </summary>
        private void pictCheckedBox_Click(object sender, EventArgs e) {
            this.IsAllSelected = !this.isAllSelected;
        }

        /// <summary>
        /// Joins each row's selected ideas in Controls order, skipping rows that return null or an
        /// empty list.
        /// </summary>
        public List<AOIdeaBase> GetSelectedAOIdeas()
        {
            List<AOIdeaBase> SelectedAOIdeas = new List<AOIdeaBase>();
            if (this.pnlIdeaList.Controls != null)
            {
                foreach (Control item in this.pnlIdeaList.Controls)
                {
                    SingleIdeaShowCtrl singleIdea = item as SingleIdeaShowCtrl;
                    List<AOIdeaBase> aoList = singleIdea.GetSelectedAOIdeas();
                    if (aoList != null && aoList.Count > 0)
                    {
                        SelectedAOIdeas.AddRange(aoList);
                    }
                }
            }
            return SelectedAOIdeas;
        }
    }
}
