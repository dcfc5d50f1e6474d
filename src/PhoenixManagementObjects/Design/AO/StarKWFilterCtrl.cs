/*
 * Filter bar with one link-like label per entry of Levels. Entry 0 means all items, and 1 to 3 are
 * star levels. GetStarLevel maps an item's "showqstat" property, read through
 * PhoenixKeywordQualityDefinition, to a star level. SetAOIdea uses it to label each entry with a
 * count and lay the labels out in a row. A left click stores the label's level, disables that
 * label, and calls the base's refreshOnFilter. The caller then gets GetFilterExpression, which
 * keeps only the items of that level.
 */
namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using GarveRel.SEMObjects;
    using SR = GarveRel.PhoenixManagementObjects.Design.SR;

    /// <summary>
    /// Filter bar for the low-quality keyword suggestion: one label for all keywords and one per
    /// quality star level (from the item's "showqstat" code), each with its count; the selected
    /// label's level decides the expression GetFilterExpression returns.
    /// </summary>
    public class StarKWFilterCtrl : FilterCtrlBase
    {
        private const string QualityKey = "showqstat";

        /// <summary>Star level of each label; 0 stands for all items.</summary>
        private static readonly int[] Levels = { 0, 1, 2, 3 };

        private readonly Label lblAnalyze;
        /// <summary>
        /// Parallel to Levels. Each label's Tag holds its boxed level, which the click and layout
        /// code read back.
        /// </summary>
        private readonly Label[] filterLabels;
        private int currentLevel;

        /// <summary>
        /// The labels are created with no text or position. SetAOIdea fills them in and places
        /// them.
        /// </summary>
        public StarKWFilterCtrl()
        {
            this.BackColor = Color.Transparent;
            this.Height = 20;

            this.lblAnalyze = new Label { AutoSize = true, BackColor = Color.Transparent, Location = new Point(10, 3) };
            this.Controls.Add(this.lblAnalyze);

            this.filterLabels = new Label[Levels.Length];
            for (int i = 0; i < Levels.Length; i++)
            {
                Label label = new Label { AutoSize = true, BackColor = Color.Transparent, ForeColor = Color.Blue, Tag = Levels[i] };
                label.MouseClick += this.Label_Click;
                this.filterLabels[i] = label;
                this.Controls.Add(label);
            }

            // Starts on "all": that label is disabled and the star labels are clickable.
            this.SetCurrentLevel(0);
        }

        /// <summary>
        /// Star level of an item's quality code: 1 to 3, 0 when the item has no code.
        /// </summary>
        public static int GetStarLevel(AOIdeaItemBase item)
        {
            object code;
            if (item == null || !item.Properties.TryGetValue(QualityKey, out code) || !(code is int))
            {
                return 0;
            }

            switch (PhoenixKeywordQualityDefinition.GetPCQualityType((int)code))
            {
                case PhoenixKeywordQualityType.OneStarHard:
                case PhoenixKeywordQualityType.OneStar:
                case PhoenixKeywordQualityType.OneStarEasy:
                    return 1;
                case PhoenixKeywordQualityType.TwoStar:
                case PhoenixKeywordQualityType.TwoStarEasy:
                    return 2;
                case PhoenixKeywordQualityType.ThreeStar:
                    return 3;
                default:
                    return 0;
            }
        }

        public override Expression<Func<AOIdeaItemBase, bool>> GetFilterExpression()
        {
            // The level is copied to a local so that the expression keeps the level chosen now and
            // does not follow later clicks.
            int level = this.currentLevel;
            if (level == 0)
            {
                return x => true;
            }
            // For example, level 2 keeps items whose code maps to TwoStar or TwoStarEasy. Items at
            // level 0 pass only the "all" filter.
            return x => StarKWFilterCtrl.GetStarLevel(x) == level;
        }

        public override void SetAOIdea(AOIdeaBase idea)
        {
            this.lblAnalyze.Text = SR.AO_CoreWords_Analysis_Filter;
            // Labels go left to right: the first 25 pixels after lblAnalyze, each next one 20
            // pixels after the previous one's right edge. Right comes from the auto-sized width
            // after the new text is set. The control ends 20 pixels past the last label.
            int x = this.lblAnalyze.Right + 25;
            foreach (Label label in this.filterLabels)
            {
                int level = (int)label.Tag;
                // The star counts can add up to less than the "all" count, because items at level
                // 0 appear only in the total.
                int count = level == 0 ? idea.DataItems.Count : idea.DataItems.Count(item => GetStarLevel(item) == level);
                label.Text = string.Format("{0}({1})", GetLevelText(level), count);
                label.Location = new Point(x, this.lblAnalyze.Top);
                x = label.Right + 20;
            }
            this.Width = x;
        }

        public override void ResetControls()
        {
        }

        private static string GetLevelText(int level)
        {
            switch (level)
            {
                case 1:
                    return SR.KeywordQuality_OneStar;
                case 2:
                    return SR.KeywordQuality_TwoStar;
                case 3:
                    return SR.KeywordQuality_ThreeStar;
                default:
                    return SR.AO_CoreWords_Filter_All;
            }
        }

        /// <summary>
        /// Disables the current label and gives it the default cursor, so it cannot be clicked
        /// again. The other labels show a hand.
        /// </summary>
        private void SetCurrentLevel(int level)
        {
            this.currentLevel = level;
            foreach (Label label in this.filterLabels)
            {
                bool isCurrent = (int)label.Tag == level;
                label.Cursor = isCurrent ? Cursors.Default : Cursors.Hand;
                label.Enabled = !isCurrent;
            }
        }

        private void Label_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // The level is stored before the refresh so that GetFilterExpression, called during
            // the refresh, sees it.
            this.SetCurrentLevel((int)((Label)sender).Tag);
            if (this.refreshOnFilter != null)
            {
                this.refreshOnFilter();
            }
        }
    }
}
