using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// One group of the optimization summary: a header and a check box for each suggestion
    /// (its sub-suggestions indented below it). Ticking a box calls CheckedChange; the ticked
    /// suggestions are read back with GetSelectedAOIdeas.
    /// </summary>
    public class AOGroupCtrl : UserControl
    {
        private const int RowHeight = 22;
        private const int SubIndent = 20;

        private readonly Label headerLabel;
        private readonly List<KeyValuePair<CheckBox, AOIdeaBase>> ideaBoxes = new List<KeyValuePair<CheckBox, AOIdeaBase>>();

        public AOGroupCtrl()
        {
            this.headerLabel = new Label();
            this.headerLabel.AutoSize = false;
            this.headerLabel.Location = new Point(6, 4);
            this.headerLabel.Height = RowHeight;
            this.headerLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.headerLabel.Font = new Font(this.Font, FontStyle.Bold);
            this.headerLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(this.headerLabel);
            this.Height = RowHeight + 8;
        }

        /// <summary>
        /// Caption of the group.
        /// </summary>
        public string Header
        {
            get { return this.headerLabel.Text; }
            set { this.headerLabel.Text = value; }
        }

        /// <summary>
        /// Called after a box was ticked or unticked.
        /// </summary>
        public Action CheckedChange { get; set; }

        /// <summary>
        /// Number of ticked suggestions.
        /// </summary>
        public int SelectedCount
        {
            get { return this.ideaBoxes.Count(pair => pair.Key.Checked); }
        }

        /// <summary>
        /// The ticked suggestions, in the order shown.
        /// </summary>
        public List<AOIdeaBase> GetSelectedAOIdeas()
        {
            return this.ideaBoxes.Where(pair => pair.Key.Checked).Select(pair => pair.Value).ToList();
        }

        /// <summary>
        /// Shows the suggestions, each ticked, with boxes ideaWidth pixels wide.
        /// </summary>
        public void SetAOIdeaList(List<AOIdeaBase> ideas, int ideaWidth)
        {
            this.Clear();
            this.SuspendLayout();
            int top = this.headerLabel.Bottom + 2;
            if (ideas != null)
            {
                foreach (AOIdeaBase idea in ideas)
                {
                    top = AddIdeaBox(idea, 16, top, ideaWidth);
                    if (idea.SubIdeaList != null)
                    {
                        foreach (AOIdeaBase subIdea in idea.SubIdeaList)
                        {
                            top = AddIdeaBox(subIdea, 16 + SubIndent, top, ideaWidth);
                        }
                    }
                }
            }
            this.Height = top + 4;
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Takes every suggestion out of the group.
        /// </summary>
        public void Clear()
        {
            foreach (KeyValuePair<CheckBox, AOIdeaBase> pair in this.ideaBoxes)
            {
                this.Controls.Remove(pair.Key);
                pair.Key.Dispose();
            }
            this.ideaBoxes.Clear();
            this.Height = this.headerLabel.Bottom + 4;
        }

        private int AddIdeaBox(AOIdeaBase idea, int left, int top, int width)
        {
            CheckBox box = new CheckBox();
            box.AutoSize = false;
            box.AutoEllipsis = true;
            box.Text = idea.DisplayText;
            box.Checked = true;
            box.Location = new Point(left, top);
            box.Size = new Size(Math.Max(40, width), RowHeight);
            box.CheckedChanged += IdeaBox_CheckedChanged;
            this.Controls.Add(box);
            this.ideaBoxes.Add(new KeyValuePair<CheckBox, AOIdeaBase>(box, idea));
            return top + RowHeight;
        }

        private void IdeaBox_CheckedChanged(object sender, EventArgs e)
        {
            Action handler = this.CheckedChange;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
