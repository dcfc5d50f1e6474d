using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    /// <summary>
    /// The condition rows of the Beidou advanced filter dialog: one
    /// BeidouAvatarFilterConditionControl per condition, numbered from 0, and below them one link
    /// that adds a condition. Besides the conditions the panel holds that link only, so
    /// Controls.Count - 1 is the number of conditions. At most one row is expanded at a time.
    /// </summary>
    public class BeidouFiltersPanel : Panel
    {
        private const int maxConditionNum = 10;

        private event Action controlBeenModified;
        public event Action ControlBeenModified
        {
            add { controlBeenModified += value; }
            remove { controlBeenModified -= value; }
        }

        private event Action<string> updateFilterName;
        public event Action<string> UpdateFilterName
        {
            add { updateFilterName += value; }
            remove { updateFilterName -= value; }
        }

        private LinkLabel addLink;
        private BeidouAvatarFilterConditionControl currentDetailControl;

        public BeidouFiltersPanel()
        {
            HScroll = false;
            AutoScroll = true;
        }

        /// <summary>
        /// Puts the link that adds a condition into the (empty) panel; the conditions are loaded
        /// after it.
        /// </summary>
        public void InsertAddFilterControl()
        {
            addLink = new LinkLabel();
            addLink.Text = SR.Filter_AdvancedFilter_AddFilter;
            addLink.AutoSize = false;
            addLink.Height = 26;
            addLink.TextAlign = ContentAlignment.MiddleLeft;
            addLink.Padding = new Padding(6, 0, 0, 0);
            addLink.Dock = DockStyle.Top;
            addLink.LinkClicked += new LinkLabelLinkClickedEventHandler(AddLink_LinkClicked);
            this.Controls.Add(addLink);
        }

        public void InsertNamedFilterConditionControl(string filterName)
        {
            AddConditionControls(BeidouFilterHelper.CustomFilter.GetNamedFilterByName(filterName));
        }

        public void InsertUnnamedFilterConditionControl()
        {
            AddConditionControls(BeidouFilterHelper.CustomFilter.GetUnNamedFilter());
        }

        private IEnumerable<BeidouAvatarFilterConditionControl> ConditionControls
        {
            get { return this.Controls.OfType<BeidouAvatarFilterConditionControl>(); }
        }

        private void AddConditionControls(IEnumerable<ConditionObject> conditions)
        {
            this.SuspendLayout();
            if (conditions != null)
            {
                foreach (ConditionObject condition in conditions)
                {
                    AddConditionControl(condition);
                }
            }
            // The panel is never left without a condition.
            if (!ConditionControls.Any())
            {
                AddConditionControl(null);
            }
            SetCurrentDetail(ConditionControls.OrderBy(c => c.ConditionIndex).First());
            this.ResumeLayout();
            UpdateConditionLocation();
        }

        private BeidouAvatarFilterConditionControl AddConditionControl(ConditionObject condition)
        {
            BeidouAvatarFilterConditionControl control = condition == null
                ? new BeidouAvatarFilterConditionControl()
                : new BeidouAvatarFilterConditionControl(condition);
            control.conditionIndex = ConditionControls.Count();
            control.Dock = DockStyle.Top;
            control.ConditionRemoved += new Action<BeidouAvatarFilterConditionControl>(Control_ConditionRemoved);
            control.ChangeToDetailMode += new Action<BeidouAvatarFilterConditionControl>(SetCurrentDetail);
            control.ControlBeenModified += new Action(OnControlBeenModified);
            this.Controls.Add(control);
            SetControlStatus();
            return control;
        }

        private void OnControlBeenModified()
        {
            Action handler = controlBeenModified;
            if (handler != null)
            {
                handler();
            }
        }

        private void AddLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (ConditionControls.Count() >= maxConditionNum)
                return;
            this.SuspendLayout();
            BeidouAvatarFilterConditionControl control = AddConditionControl(null);
            SetCurrentDetail(control);
            this.ResumeLayout();
            UpdateConditionLocation();
            ScrollControlIntoView(control);
            OnControlBeenModified();
        }

        /// <summary>
        /// Renumbers the rows after the removed one; if the removed row was the expanded one, the
        /// row now at its number (or else the one before) is expanded.
        /// </summary>
        private void Control_ConditionRemoved(BeidouAvatarFilterConditionControl removed)
        {
            this.SuspendLayout();
            Point scrollPosition = this.AutoScrollPosition;
            int index = removed.ConditionIndex;
            this.Controls.Remove(removed);
            foreach (BeidouAvatarFilterConditionControl control in ConditionControls)
            {
                if (control.ConditionIndex > index)
                    control.ConditionIndex -= 1;
            }
            if (removed == currentDetailControl)
            {
                currentDetailControl = null;
                BeidouAvatarFilterConditionControl next = ConditionControls.FirstOrDefault(c => c.ConditionIndex == index)
                    ?? ConditionControls.FirstOrDefault(c => c.ConditionIndex == index - 1);
                if (next != null)
                    SetCurrentDetail(next);
            }
            SetControlStatus();
            this.AutoScrollPosition = new Point(-scrollPosition.X, -scrollPosition.Y);
            this.ResumeLayout();
            OnControlBeenModified();
        }

        private void SetCurrentDetail(BeidouAvatarFilterConditionControl control)
        {
            if (currentDetailControl == control)
                return;
            if (currentDetailControl != null)
                currentDetailControl.IsShowOutline = true;
            currentDetailControl = control;
            currentDetailControl.IsShowOutline = false;
        }

        /// <summary>
        /// A single condition cannot be removed; no condition can be added past the limit.
        /// </summary>
        private void SetControlStatus()
        {
            int count = ConditionControls.Count();
            foreach (BeidouAvatarFilterConditionControl control in ConditionControls)
            {
                control.IsRemoveEnabled = count > 1;
            }
            if (addLink != null)
            {
                addLink.Enabled = count < maxConditionNum;
            }
        }

        /// <summary>
        /// Docked controls added last sit uppermost, so the add link goes in first and the
        /// conditions in descending order.
        /// </summary>
        private void UpdateConditionLocation()
        {
            this.SuspendLayout();
            List<BeidouAvatarFilterConditionControl> ordered = ConditionControls.OrderByDescending(c => c.ConditionIndex).ToList();
            this.Controls.Clear();
            if (addLink != null)
                this.Controls.Add(addLink);
            foreach (BeidouAvatarFilterConditionControl control in ordered)
            {
                this.Controls.Add(control);
            }
            this.ResumeLayout();
            this.PerformLayout();
        }
    }
}
