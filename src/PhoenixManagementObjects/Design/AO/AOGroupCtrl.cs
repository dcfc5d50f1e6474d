using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// One group of the optimization summary: a header and, for each suggestion, its show control
    /// (CompIdeaShowCtrl with its sub-suggestions below it, else SingleIdeaShowCtrl): its check box
    /// and its link to the suggestion's detail. Ticking a box calls CheckedChange; the ticked
    /// suggestions are read back with GetSelectedAOIdeas.
    /// </summary>
    public class AOGroupCtrl : UserControl
    {
        private const int RowHeight = 22;

        private readonly Label headerLabel;
        private readonly List<ISelectedIdea> ideaCtrls = new List<ISelectedIdea>();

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
            get { return this.ideaCtrls.Sum(ctrl => ctrl.SelectedCount); }
        }

        /// <summary>
        /// The ticked suggestions, in the order shown.
        /// </summary>
        public List<AOIdeaBase> GetSelectedAOIdeas()
        {
            return this.ideaCtrls.SelectMany(ctrl => ctrl.GetSelectedAOIdeas() ?? new List<AOIdeaBase>()).ToList();
        }

        /// <summary>
        /// Shows the suggestions, each ticked as it was last left (ticked at first).
        /// </summary>
        public void SetAOIdeaList(List<AOIdeaBase> ideas, int ideaWidth)
        {
            this.Clear();
            this.SuspendLayout();
            if (ideas != null)
            {
                foreach (AOIdeaBase idea in ideas)
                {
                    Control ctrl;
                    if (idea.SubIdeaList != null && idea.SubIdeaList.Count > 0)
                    {
                        CompIdeaShowCtrl comp = new CompIdeaShowCtrl(ideaWidth) { Idea = idea };
                        comp.OnCheckedChange = IdeaCtrl_CheckedChanged;
                        comp.OnHeightChange = height => LayoutIdeaCtrls();
                        ctrl = comp;
                    }
                    else
                    {
                        ctrl = new SingleIdeaShowCtrl(ideaWidth) { Idea = idea, OnCheckedChange = IdeaCtrl_CheckedChanged };
                    }
                    ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    this.Controls.Add(ctrl);
                    this.ideaCtrls.Add((ISelectedIdea)ctrl);
                }
            }
            LayoutIdeaCtrls();
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Takes every suggestion out of the group.
        /// </summary>
        public void Clear()
        {
            foreach (Control ctrl in this.ideaCtrls.Cast<Control>())
            {
                this.Controls.Remove(ctrl);
                ctrl.Dispose();
            }
            this.ideaCtrls.Clear();
            this.Height = this.headerLabel.Bottom + 4;
        }

        /// <summary>
        /// Stacks the suggestion controls under the header, each as high as it is (a
        /// CompIdeaShowCtrl changes its height when expanded or collapsed).
        /// </summary>
        private void LayoutIdeaCtrls()
        {
            int top = this.headerLabel.Bottom + 2;
            foreach (Control ctrl in this.ideaCtrls.Cast<Control>())
            {
                ctrl.SetBounds(0, top, this.ClientSize.Width, ctrl.Height);
                top += ctrl.Height;
            }
            this.Height = top + 4;
        }

        private void IdeaCtrl_CheckedChanged()
        {
            Action handler = this.CheckedChange;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
