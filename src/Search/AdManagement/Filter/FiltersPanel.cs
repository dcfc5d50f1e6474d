/*
 * Keeps a vertical stack of AvatarFilterConditionControl rows under an
 * AvatarFilterNameEditControl, all docked to the top. Rows are built from a stored named or
 * unnamed filter. Each row's add, remove and detail-mode events come back here, where
 * ConditionIndex values are renumbered, the single detail row is chosen, and the child order is
 * rebuilt. SetControlStatus enables the add and remove buttons according to the child count.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement.Filter
{
    class FiltersPanel : Panel
    {


        /// <summary>
        /// This limit is compared against Controls.Count, which includes the name-edit control, so
        /// with that control present the add buttons switch off at ten rows.
        /// </summary>
        const int maxConditionNum = 10;

        /// <summary>
        /// These private backing fields sit behind the public events so that this class can hand
        /// their Invoke methods to child controls.
        /// </summary>
        private event Action controlBeenModified;
        public event Action ControlBeenModified
        {
            add
            {
                controlBeenModified += value;
            }
            remove
            {
                controlBeenModified -= value;
            }
        }

        private event Action<string> updateFilterName;
        public event Action<string> UpdateFilterName
        {
            add
            {
                updateFilterName += value;
            }
            remove
            {
                updateFilterName -= value;
            }
        }


        /// <summary>
        /// The row currently shown in detail mode (IsShowOutline false); switching to another row
        /// collapses this one back to outline first.
        /// </summary>
        AvatarFilterConditionControl currentDetailControl;




        public FiltersPanel()
        {
            HScroll = false;
        }

        void control_ConditionAdded(AvatarFilterConditionControl control)
        {
            this.SuspendLayout();
            if (currentDetailControl != null)
            {
                currentDetailControl.IsShowOutline = true;
            }
            // Rows after the source move down one place and the new row takes the slot right after
            // it. With rows 0, 1 and 2 and an add from row 1, old row 2 becomes 3 and the new row
            // gets 2.
            int index = control.ConditionIndex;
            UpdateConditionIndexForAdd(index);
            currentDetailControl = AddFilterControl(index + 1);
            currentDetailControl.IsShowOutline = false;
            this.ResumeLayout();
            // Rebuilds the child order by index so the new row appears after its source, then
            // scrolls to it.
            this.UpdateConditionLocation(currentDetailControl);
            ScrollControlIntoView(currentDetailControl);
        }

        void control_ConditionRemoved(AvatarFilterConditionControl control)
        {

            // 防止滚动条跳动
            this.SuspendLayout();
            // AutoScrollPosition reads back negative offsets but is set with positive ones, hence
            // the negation when it is restored below.
            Point scrollPostion =  this.AutoScrollPosition;
            // The row must leave Controls before renumbering; otherwise
            // UpdateConditionIndexForRemove would find the removed row itself at the vacated
            // index.
            this.Controls.Remove(control);
            this.SetControlStatus();
            // A replacement takes over detail mode only when the removed row was the detail row.
            if (!control.IsShowOutline)
            {
                currentDetailControl = UpdateConditionIndexForRemove(control);
                currentDetailControl.IsShowOutline = false;
                
            }
            else
            {
                UpdateConditionIndexForRemove(control);
            }
            this.AutoScrollPosition = new Point(-scrollPostion.X, -scrollPostion.Y);
            this.ResumeLayout();
        }

        void control_ChangeToDetailMode(AvatarFilterConditionControl control)
        {
            // Only one row is expanded through this path, because the previous detail row is
            // collapsed before the new one opens.
            if (currentDetailControl != control)
            {
                this.SuspendLayout();
                if (currentDetailControl != null)
                {
                    currentDetailControl.IsShowOutline = true;
                }
                currentDetailControl = control;
                this.ResumeLayout();
                currentDetailControl.IsShowOutline = false;
                
            }

        }

        /// <summary>
        /// Builds a row from a stored condition, or a blank row for null, wires its events and
        /// appends it. Its ConditionIndex is the child count before the add, so any name-edit
        /// control already present is counted.
        /// </summary>
        private AvatarFilterConditionControl InitFilterControl(ConditionObject condition) 
        {  
            AvatarFilterConditionControl newControl;
            if(condition == null)
            {
                newControl = new AvatarFilterConditionControl();
            }
            else
            {
                newControl = new AvatarFilterConditionControl(condition);
            }


            newControl.ConditionAdded += control_ConditionAdded;
            newControl.ConditionRemoved += control_ConditionRemoved;
            newControl.ChangeToDetailMode += control_ChangeToDetailMode;
            // controlBeenModified.Invoke captures only the handlers subscribed at this moment and
            // throws if there are none, so ControlBeenModified must be subscribed before rows are
            // created.
            newControl.ControlBeenModified += controlBeenModified.Invoke;
            newControl.Dock = DockStyle.Top;
            newControl.ConditionIndex = this.Controls.Count;
            newControl.Location = new Point(0, 30 * newControl.ConditionIndex);
            newControl.Height = 30;
            this.Controls.Add(newControl);
            this.SetControlStatus();
            return newControl;

        }

        
        /// <summary>
        /// Creates a blank row at a given index without positioning it; the caller shifts the other
        /// indices first, and UpdateConditionLocation places the row by the _conditionIndex field
        /// set here.
        /// </summary>
        private AvatarFilterConditionControl AddFilterControl(int index)
        {

            AvatarFilterConditionControl newControl;
            newControl = new AvatarFilterConditionControl();
            newControl.ConditionAdded += control_ConditionAdded;
            newControl.ConditionRemoved += control_ConditionRemoved;
            newControl.ChangeToDetailMode += control_ChangeToDetailMode;
            newControl.ControlBeenModified += controlBeenModified.Invoke;
            newControl.Dock = DockStyle.Top;
            newControl._conditionIndex = index;
            this.Controls.Add(newControl);
            this.SetControlStatus();
            
            return newControl; 
        }

        public void InsertNamedFilterConditionControl(string filterName)
        {
            var namedFilters = FilterHelper.CustomFilter.GetNamedFilterByName(filterName);
            AddContionControls(namedFilters);
            
        }

        public void InsertUnnamedFilterConditionControl()
        {
            var unnameFilters = FilterHelper.CustomFilter.GetUnNamedFilter();
            AddContionControls(unnameFilters);


        }

        /// <summary>
        /// The name-edit control must be added first. Count == 1 then means no row was created
        /// (null input, or every condition filtered out), and Controls[1] is the first row, which
        /// opens in detail mode.
        /// </summary>
        private void AddContionControls(IEnumerable<ConditionObject> conditions)
        {
            this.SuspendLayout();
            if (conditions == null)
            {
                InitFilterControl(null);
            }
            else
            {
                // Because && binds tighter than ||, the check below keeps conditions with a null
                // PropertyName and drops those named JoinCpro or CproPrice.
                foreach (var condition in conditions)
                {
                    //「商业推广」相关的指标，如价格默认条件无法正常使用
                    if (condition.PropertyName == null || 
                        !condition.PropertyName.Equals("JoinCpro")
                        && !condition.PropertyName.Equals("CproPrice"))
                    InitFilterControl(condition); 
                }
            }
            if (this.Controls.Count == 1)
            {
                InitFilterControl(null);                
            }
            if (this.Controls[1]!=null && this.Controls[1] is AvatarFilterConditionControl)
            {
                currentDetailControl = this.Controls[1] as AvatarFilterConditionControl;
                currentDetailControl.IsShowOutline = false;
            }
            this.ResumeLayout();
            UpdateConditionLocation(currentDetailControl);

        }


        /// <summary>
        /// Moves every row whose index is above the given one down by one, which frees index + 1
        /// for an inserted row.
        /// </summary>
        public void UpdateConditionIndexForAdd(int index)
        {
            foreach (var control in this.Controls)
            {
                if (control is AvatarFilterConditionControl)
                {
                    if ((control as AvatarFilterConditionControl).ConditionIndex > index)
                        (control as AvatarFilterConditionControl).ConditionIndex += 1;
                }
            }
        }


        /// <summary>
        /// Closes the gap left by a removed row and returns the row that takes over: the one that
        /// slid into its index, else the one before it, else null. Removing row 1 of rows 0-3
        /// renumbers 2 and 3 to 1 and 2 and returns the new row 1; removing the last row, 3,
        /// returns row 2.
        /// </summary>
        public AvatarFilterConditionControl UpdateConditionIndexForRemove(AvatarFilterConditionControl removedControl)
        {
            int index = removedControl.ConditionIndex;
            foreach (var control in this.Controls)
            {
                if (control is AvatarFilterConditionControl)
                {
                    if ((control as AvatarFilterConditionControl).ConditionIndex > index)
                        (control as AvatarFilterConditionControl).ConditionIndex -= 1;
                }
            }
            foreach (var control in this.Controls)
            {
                if (control is AvatarFilterConditionControl)
                {
                    if ((control as AvatarFilterConditionControl).ConditionIndex == index)
                        return control as AvatarFilterConditionControl;
                }
            }
            foreach (var control in this.Controls)
            {
                if (control is AvatarFilterConditionControl)
                {
                    if ((control as AvatarFilterConditionControl).ConditionIndex == index - 1)
                        return control as AvatarFilterConditionControl;
                }
            }
            return null;
        }

        public void UpdateConditionLocation(Control showDetailControl)
        {
            this.SuspendLayout();
            foreach (var control in this.Controls)
            {
                (control as Control).Dock = DockStyle.Top;
            }

            List<AvatarFilterConditionControl> conditionControlList = new List<AvatarFilterConditionControl>();
            // If no name-edit control is among the children, this new empty one is the one added
            // back below.
            AvatarFilterNameEditControl filterNameControl = new AvatarFilterNameEditControl();

            foreach (var control in this.Controls)
            {
                if (control is AvatarFilterConditionControl)
                {
                    conditionControlList.Add(control as AvatarFilterConditionControl);
                }
                else if(control is AvatarFilterNameEditControl)
                {
                    filterNameControl = control as AvatarFilterNameEditControl;
                }
            }

            // WinForms docks the last-added Top control first, at the top. Rows are therefore
            // added in descending index with the name control last, which puts the name control on
            // top, row 0 just beneath it and the rest in ascending order.
            var orderedControl = conditionControlList.OrderByDescending<AvatarFilterConditionControl, int>(delegate(AvatarFilterConditionControl control) { return control._conditionIndex; });

            this.Controls.Clear();

            foreach (var control in orderedControl)
            {
                this.Controls.Add(control);
            }

            this.Controls.Add(filterNameControl);

            this.ResumeLayout();
            this.PerformLayout();
        }


        /// <summary>
        /// Appends the filter name editor; its events are forwarded only when it is enabled, and
        /// then both backing events must already have subscribers, as with the rows.
        /// </summary>
        public void AddFilterNameControl(string filterName, bool enable)
        {
            AvatarFilterNameEditControl filterNameEditControl;
            if (filterName != null)
            {
                filterNameEditControl = new AvatarFilterNameEditControl(filterName);
            }
            else
            {
                filterNameEditControl = new AvatarFilterNameEditControl();
            }
            filterNameEditControl.Location = new Point(0, 0);
            filterNameEditControl.Enabled = enable;
            if (enable)
            {
                filterNameEditControl.ValueBeenModified += controlBeenModified.Invoke;
                filterNameEditControl.UpdateFilterName += updateFilterName.Invoke;
            }
            this.Controls.Add(filterNameEditControl);
        }
        



        /// <summary>
        /// 面板内只有一个条件时禁用remove按钮
        /// 控件数超过上限时禁用add按钮，其余情况add和remove按钮均启用
        /// </summary>
        private void SetControlStatus()
        {
            // The count includes the name-edit control, so 2 means a single row, whose remove
            // button is turned off.
            if (this.Controls.Count == 2)
            {
                foreach (var control in this.Controls)
                {
                    if(control is AvatarFilterConditionControl)
                        ((AvatarFilterConditionControl) control).IsRemoveEnabled = false;
                }
            }

            // Past maxConditionNum children, that is ten rows plus the name control, every row's
            // add button is turned off.
            if (this.Controls.Count > maxConditionNum)
            {
                foreach (var control in this.Controls)
                {
                    if (control is AvatarFilterConditionControl)
                        ((AvatarFilterConditionControl)control).IsAddEnabled = false;
                }
            }

            // With 3 to 10 children both buttons are turned back on; at exactly 2 the add button
            // keeps whatever state it already had.
            if (this.Controls.Count > 2 &&this.Controls.Count <= maxConditionNum)
            {
                foreach (var control in this.Controls)
                {
                    if (control is AvatarFilterConditionControl)
                    {
                        ((AvatarFilterConditionControl)control).IsAddEnabled = true;
                        ((AvatarFilterConditionControl)control).IsRemoveEnabled = true;
                    }
                }
            }


            

        }

    }
}
