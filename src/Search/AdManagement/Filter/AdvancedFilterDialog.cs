/*
 * Drives a modal dialog for editing saved search filters. The combo box lists the unnamed
 * temporary filter at index 0 and the named filters after it, newest first. The panel shows one
 * filter at a time as a name control plus condition controls. Before switching, adding or closing,
 * EditingFilterClose writes the panel's edits into FilterHelper.CustomFilter and empties the
 * panel, and InitFilter then rebuilds it. FilterModified tracks the filter now shown, while
 * allModified records whether anything changed in the session; that decides whether closing asks
 * to save and whether UpdateFilterList is raised.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation;
using System.Collections.Generic;
using GarveRel.Shared;
using GarveRel.Shared.TraceControl;


namespace GarveRel.Search.AdManagement.Filter
{
    public partial class AdvancedFilterDialog : SageForm
    {
        /// <summary>
        /// The limit counts combo items, including the unnamed entry at index 0. With 9 items
        /// (unnamed plus 8 named), btnAddFilter_Click refuses; with 8 it adds a ninth.
        /// </summary>
        private const int MaxNamedFilterCount = 8;

        private bool _isCustomFiter = false;

        public IEnumerable<ConditionObject> needSavedUnnamedFilter;

        /// <summary>
        /// Session-wide change flag. Setting FilterModified to true also sets it, but clearing
        /// FilterModified leaves it as is, so it stays set until OK or the constructor resets it.
        /// </summary>
        private bool allModified;

        private bool _isUnnamedFilter = false;
        /// <summary>
        /// The setter keeps the Remove button disabled while the unnamed filter is shown, since
        /// only named filters can be deleted.
        /// </summary>
        public bool IsUnnamedFilter
        {
            get
            {
                return _isUnnamedFilter;
            }
            set
            {
                _isUnnamedFilter = value;

                if (_isUnnamedFilter == true)
                {
                    btnRemoveFilter.Enabled = false;
                }
                else
                {
                    btnRemoveFilter.Enabled = true;
                }
            }
        }

        private bool filterModified = false;
        /// <summary>
        /// The flag covers only the filter now in the panel; InitFilter overwrites it each time the
        /// panel is rebuilt.
        /// </summary>
        public bool FilterModified
        {
            get
            {
                return filterModified;
            }
            set
            {
                filterModified = value;
                if (filterModified == true)
                {
                    allModified = true;
                }
            }
        }
        /// <summary>
        /// Handler for the panel's ControlBeenModified event. It is ignored while the constructor
        /// runs, so the controls built there do not count as user edits.
        /// </summary>
        public void FilterBeenModified()
        {
            if (!this._isInitDialog)
            {
                this.FilterModified = true;
                allModified = true;
            }
        }

        private string _filterName;
        /// <summary>
        /// The setter derives IsUnnamedFilter by comparing the name with the temporary template
        /// text, so assigning a name also updates the Remove button.
        /// </summary>
        public string FilterName
        {
            get
            {
                return _filterName;
            }
            set
            {
                _filterName = value;
                if (_filterName == SR.Filter_AdvancedFilter_TempSearchTemplate)
                {
                    IsUnnamedFilter = true;
                }
                else
                {
                    IsUnnamedFilter = false;
                }
            }
        }
         
        private Theme theme;
        

        /// <summary>
        /// Fixed layout for a form of about 570 pixels. The combo box starts 31 pixels right of the
        /// label and stretches to x = 570. For example, a label width of 80 gives X = 111 and width
        /// 459.
        /// </summary>
        private void initButtons()
        {
            this.btnAddFilter.Text = SR.Filter_AdvancedFilter_AddFilter;
            this.btnAddFilter.AutoSize = false;
            this.btnAddFilter.Height = 24;
            this.btnAddFilter.Image = theme.GetPixel16Image("Filter_AdvancedFilter_AddSearch.png");

            this.btnRemoveFilter.Height = 24;
            this.btnRemoveFilter.Text = SR.Filter_AdvancedFilter_RemoveFilter;
            this.btnRemoveFilter.Image = theme.GetPixel16Image("Filter_AdvancedFilter_RemoveSearch.png");
            // Places the Remove button 20 pixels right of the Add button's edge; the SizeChanged
            // handlers repeat this whenever either button resizes.
            this.btnRemoveFilter.Location = new Point(this.btnAddFilter.Location.X + this.btnAddFilter.Width + 20, 15);

            this.btnOK.Location = new Point(380, 465);
            this.btnOK.Size = new Size(100, 24);

            this.btnCancel.Location = new Point(490, 465);
            this.btnCancel.Size = new Size(80, 24);

            this.FilterNameList_ComboBox.Location = new Point(label1.Width + 31, 50);
            this.FilterNameList_ComboBox.Width = 570 - FilterNameList_ComboBox.Location.X;
        }
       
        /// <summary>
        /// Raised with the filter name and whether it is the unnamed one, after OK or after a Yes
        /// in the save prompt.
        /// </summary>
        public event Action<string, bool> ExecuteSearch;
        public event Action UpdateFilterList;//用于通知Filter事件
        /// <summary>
        /// Loading filters first and disabling the modification events through _isInitDialog lets
        /// the controls be built without marking the dialog as changed.
        /// </summary>
        public AdvancedFilterDialog(bool isCustomFilter, bool isUnnamedFilter, string filterName)
        {
            _isInitDialog = true;
            FilterHelper.LoadFilter();
            theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            InitializeComponent();
            initButtons();
            pnlFilters.ControlBeenModified += FilterBeenModified;
            pnlFilters.UpdateFilterName += UpdateSelectFilterName;
            _isCustomFiter = isCustomFilter;
            IsUnnamedFilter = isUnnamedFilter;
            // IsUnnamedFilter and FilterModified are set here only as starting values; the
            // FilterName assignments below recompute IsUnnamedFilter.
            FilterModified = false;
            if (_isCustomFiter == true)
            {
                if (IsUnnamedFilter == false)
                {
                    FilterName = filterName;
                }
                else
                {
                    FilterName = SR.Filter_AdvancedFilter_TempSearchTemplate;
                }
            }
            else
            {
                // When the dialog is not opened on a custom filter, the stored unnamed filter is
                // set to null. EditingFilterClose then saves the unnamed panel even if nothing was
                // edited.
                FilterName = SR.Filter_AdvancedFilter_TempSearchTemplate;
                FilterHelper.CustomFilter.AddUnNamedFilter(null);
            }
            Init_FilterNameList_ComboBox();
            // FilterName is already set, so the SelectedIndexChanged handler finds the text equal
            // to FilterName and does nothing.
            FilterNameList_ComboBox.SelectedItem = FilterName;
            InitFilter(false);
            // Clears any flags raised while building the first filter, so closing without edits
            // shows no save prompt.
            allModified = false;
            FilterModified = false;
            _isInitDialog = false;
           
        }

        /// <summary>
        /// Saves the panel into CustomFilter and persists it before raising events. Clearing
        /// allModified before Close makes FormClosing skip the save prompt.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            EditingFilterClose();
            FilterHelper.SaveFilter();

            if (allModified == true)
            {
                this.UpdateFilterList();
            }
            this.ExecuteSearch(FilterName, IsUnnamedFilter);

            allModified = false;
            Close();
        }
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs for OK, Cancel and the window's close box alike. The close is cancelled if
        /// validation fails, if a pending name edit is rejected, or if the user picks Cancel in the
        /// save prompt.
        /// </summary>
        private void AdvancedFilterDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!ValidateChildren())
            {
                e.Cancel = true;
                return;
            }
            AvatarFilterNameEditControl FilterEditTextBox = GetFilterNameEditControl();
            if (FilterEditTextBox != null && FilterEditTextBox.IsFitlerNameEditing == true)
            {
                FilterEditTextBox.SaveFilterName();
                // SaveFilterName leaves the control in editing mode when the name is refused, so
                // the dialog stays open for correction.
                if (FilterEditTextBox.IsFitlerNameEditing == true)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Nothing changed this session, so the dialog closes without a prompt.
            if (allModified == false) return;
            DialogResult res = SageMessageBox.Show(SR.Filter_AdvancedFilter_ConfirmToSave, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, "saveBoxType");
            if (res == System.Windows.Forms.DialogResult.Yes)
            {
                EditingFilterClose();
                FilterHelper.SaveFilter();
                this.UpdateFilterList();
                this.ExecuteSearch(FilterName, IsUnnamedFilter);
            }
            else if (res == System.Windows.Forms.DialogResult.No)
            {
                // Choosing No reloads the stored filters, discarding the in-memory edits made to
                // CustomFilter.
                FilterHelper.LoadFilter();
            }
            else if (res == System.Windows.Forms.DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }
       
        /// <summary>
        /// Clicks on the label, the panel or the form validate the children of the active
        /// UserControl, which commits or checks pending input in it.
        /// </summary>
        private void ClickMovieFocus(object sender, EventArgs e)
        {
            if (this.ActiveControl != null)
            {
                if(ActiveControl is UserControl)
                {
                    ((UserControl)ActiveControl).ValidateChildren();
           
                }
            }
        }

        /// <summary>
        /// Reselecting the current filter, or setting a selection that matches FilterName in code,
        /// is a no-op. Code that changes the selection sets FilterName first for this reason.
        /// </summary>
        private void FilterNameList_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterName != FilterNameList_ComboBox.Text)
            {
                // Must run while FilterName and IsUnnamedFilter still describe the old filter, so
                // its edits are saved under the old name before the switch.
                EditingFilterClose();
                
                if (FilterNameList_ComboBox.Text == SR.Filter_AdvancedFilter_TempSearchTemplate)
                {
                    IsUnnamedFilter = true;
                }
                else
                {
                    IsUnnamedFilter = false;
                }
                
                FilterName = FilterNameList_ComboBox.Text;
                InitFilter(false);
            }
        }

        /// <summary>
        /// Only named filters can be removed. The next selection is chosen before the item is
        /// removed from the combo box.
        /// </summary>
        private void btnRemoveFilter_Click(object sender, EventArgs e)
        {
            if (IsUnnamedFilter == true)
            {
                return ;
            }
            else
            {
                DialogResult res = SageMessageBox.Show(SR.Filter_AdvancedFilter_ConfirmRemoveFilter, SR.MessageBox_Caption_Information, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (res == System.Windows.Forms.DialogResult.Yes)
                {
                    RemoveAllControls(pnlFilters);
                    FilterHelper.CustomFilter.RemoveNamedFilter(FilterName);

                    // Example with items [Temp, A, B, C]: removing B (index 2) picks C at index 3;
                    // removing C picks A at index 1; with only [Temp, A], removing A falls back to
                    // index 0.
                    int selectedIndex = FilterNameList_ComboBox.SelectedIndex;
                    int newIndex = 0;

                    //so far，SelectedIndex一定>=1 
                    if (selectedIndex < FilterNameList_ComboBox.Items.Count - 1)//新的命名的Filter前移一位  
                    {
                        newIndex = selectedIndex + 1;
                    }
                    else 
                    {
                        if (FilterNameList_ComboBox.Items.Count > 2)
                        {
                            //新的命名的Filter后移一位（第一个是UnnamedFilter）
                            newIndex = 1;
                        }
                        else //命名的Filter只剩1个了
                        {
                            //ComboxBox列表里只剩下一个最后保存的UnnamedFilter
                            newIndex = 0;
                            // The unnamed flag is set directly; the FilterName assignment below
                            // then recomputes it from the temporary template name.
                            _isUnnamedFilter = true;
                        }
                    }
                    // FilterName is set before SelectedIndex so the change handler sees equal
                    // names and skips EditingFilterClose. The panel was already emptied and the
                    // filter deleted.
                    FilterName = FilterNameList_ComboBox.Items[newIndex].ToString();
                    FilterNameList_ComboBox.SelectedIndex = newIndex;

                    // Removal happens after the new selection is made, so newIndex still refers to
                    // the list before removal.
                    FilterNameList_ComboBox.Items.RemoveAt(selectedIndex);
                   
                    InitFilter(false);
                    allModified = true;
                }
            }
        }

        /// <summary>
        /// The index is computed before the limit check. The new filter gets the name
        /// "NewSearchTemplate N", with N one above the highest such number in the list, and it
        /// opens marked as modified.
        /// </summary>
        private void btnAddFilter_Click(object sender, EventArgs e)
        {
            int filterIndex = GetNewFilterIndex();
            int filterItemIndex = FilterNameList_ComboBox.Items.Count;
            if (filterItemIndex > MaxNamedFilterCount)
            {
                SageMessageBox.Show(SR.Filter_AdvancedFilter_NoMoreFilter, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            EditingFilterClose();
            string newFilterName = SR.Filter_AdvancedFilter_NewSearchTemplate + " " + filterIndex;
            FilterNameList_ComboBox.SuspendLayout();
            FilterNameList_ComboBox.Items.Add(newFilterName);
            FilterNameList_ComboBox.ResumeLayout();
            FilterName = newFilterName;
            IsUnnamedFilter = false;
            FilterNameList_ComboBox.SelectedItem = newFilterName;
            // The filter is created empty in CustomFilter first so that InitFilter can build its
            // controls from it.
            FilterHelper.CustomFilter.AddNamedFilter(newFilterName, null);
            InitFilter(true);

            allModified = true;

            // Moves keyboard focus to the name box of the freshly built filter so the user can
            // type the name right away.
            if (this.pnlFilters.Controls[this.pnlFilters.Controls.Count - 1] is AvatarFilterNameEditControl)
            {
                (this.pnlFilters.Controls[this.pnlFilters.Controls.Count - 1] as AvatarFilterNameEditControl).FilterNameTextGetFocus();
            }

            FilterNameTxtboxGetFocus();
     
        }

        /// <summary>
        /// // 获得FilterName的文本框，准备输入
        /// </summary>
        private void FilterNameTxtboxGetFocus()
        {
            AvatarFilterNameEditControl FilterEditTextBox = GetFilterNameEditControl();
            if (FilterEditTextBox != null)
            {
                FilterEditTextBox.FilterNameTextGetFocus();
            }    
        }

        /// <summary>
        /// 获得FilterName的编辑框
        /// </summary>
        private AvatarFilterNameEditControl GetFilterNameEditControl()
        {
            // Every pass of the loop tests the panel's last control. The result is that control
            // when it is the name edit control, and null otherwise, including for an empty panel.
            int count = this.pnlFilters.Controls.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                if (this.pnlFilters.Controls[this.pnlFilters.Controls.Count - 1] is AvatarFilterNameEditControl)
                {
                    return (this.pnlFilters.Controls[this.pnlFilters.Controls.Count - 1] as AvatarFilterNameEditControl);
                }
            }
            return null;
        }


        /// <summary>
        /// True only during the constructor; FilterBeenModified ignores events while it is set.
        /// </summary>
        private bool _isInitDialog = true;
        /// <summary>
        /// The panel must be empty, as EditingFilterClose or RemoveAllControls leaves it, because
        /// the controls are added rather than replaced.
        /// </summary>
        private void InitFilter(bool IsModified)
        {
            // Events raised while the controls are built may set allModified through
            // FilterModified. Restoring the saved value afterwards keeps a rebuild from counting
            // as a change.
            bool tempallModified = this.allModified;
            if (IsUnnamedFilter == false)
            {
                pnlFilters.AddFilterNameControl(FilterName, true);
                pnlFilters.InsertNamedFilterConditionControl(FilterName);
                pnlFilters.AutoScrollPosition = new Point(0, 0);
            }
            else
            {
                pnlFilters.AddFilterNameControl(FilterName, false);
                pnlFilters.InsertUnnamedFilterConditionControl();
                pnlFilters.AutoScrollPosition = new Point(0, 0);
            }
            FilterModified = IsModified;
            this.allModified = tempallModified;
        }

        /// <summary>
        /// Reserved names that CheckFilterName rejects after trimming. The match is exact and
        /// case-sensitive.
        /// </summary>
        private static readonly string[] invalidFilterName = new string[] { "Last Unnamed Search","Temporary Template", "临时模板", "上一次保存的临时模板"};

        /// <summary>
        /// Index 0 always holds the temporary template. Named filters follow, sorted by CreateTime
        /// with the newest first.
        /// </summary>
        private void Init_FilterNameList_ComboBox()
        {
            FilterNameList_ComboBox.Items.Add(SR.Filter_AdvancedFilter_TempSearchTemplate);
            Dictionary<FilterNameObject, IEnumerable<ConditionObject>> namedFilter = FilterHelper.CustomFilter.GetNamedFilter();
            Dictionary<DateTime, ToolStripMenuItem> FilterItemList = new Dictionary<DateTime, ToolStripMenuItem>();
            
            if (namedFilter != null && namedFilter.Count > 0)
            {
                ToolStripMenuItem Filter;
                foreach (KeyValuePair<FilterNameObject, IEnumerable<ConditionObject>> fileterItem in namedFilter)
                {
                    Filter = new TraceToolStripMenuItem("AdvancedFilterDialog->item");
                    Filter.Text = fileterItem.Key.FilterName;
                    Filter.Tag =fileterItem.Value;

                    // The dictionary is keyed by creation time, so two named filters with the same
                    // CreateTime would make Add throw.
                    FilterItemList.Add(fileterItem.Key.CreateTime, Filter);

                }
                var sortedItem = from t in FilterItemList orderby t.Key descending select t;

                foreach (KeyValuePair<DateTime, ToolStripMenuItem> filterMenuItem in sortedItem)
                {
                    FilterNameList_ComboBox.Items.Add(filterMenuItem.Value.Text);
                }

            }
        }

        /// <summary>
        /// The children are copied into an array first, because removing items from Controls while
        /// enumerating it would break the enumeration.
        /// </summary>
        private void RemoveAllControls(Control control)
        {
            var length = control.Controls.Count;
            Control[] controls = new Control[length];
            int i = 0;
            foreach (var item in control.Controls)
            {
                controls[i] = (Control)item;
                i++;
            }
            foreach (Control item in controls)
            {
                control.Controls.Remove(item);
            }

        }

        /// <summary>
        /// Does nothing unless the shown filter was modified. The old name comes from _filterName
        /// and the new one from the name edit box, so a rename and a content update happen in one
        /// call.
        /// </summary>
        private void UpdateNeedSavedNamedFilter()
        {
            if (this.FilterModified == true)
            {
                string newFilterName = null;
                List<ConditionObject> filterTable = new List<ConditionObject>();
                // Assumes exactly one non-condition control in the panel, the name control. For
                // example, [name, cond1, cond2] gives Count 3 and two slots.
                int filterItemCount = pnlFilters.Controls.Count - 1;
                Array itemConditionArray = Array.CreateInstance(typeof(IEnumerable<ConditionObject>), filterItemCount);
                foreach (Control ctl in pnlFilters.Controls)
                {
                    if (ctl is AvatarFilterConditionControl)
                    {
                        // Condition indexes are 1-based and must fill 1..filterItemCount without
                        // gaps. An empty slot would hand null to AddRange below.
                        int i = ((ctl as AvatarFilterConditionControl)._conditionIndex - 1);
                        itemConditionArray.SetValue((ctl as AvatarFilterConditionControl).GetElements(), i);
                    }
                    if (ctl is AvatarFilterNameEditControl)
                    {
                        newFilterName = (ctl as AvatarFilterNameEditControl).GetFilterNameBoxtext();
                        
                    }
                }
                // Concatenates the conditions in index order, whatever order the controls sit in
                // the panel.
                for (int i = 0; i < filterItemCount; i++)
                {
                    filterTable.AddRange(itemConditionArray.GetValue(i) as IEnumerable<ConditionObject>);
                }

                if (_filterName != newFilterName)
                {
        
                    FilterHelper.CustomFilter.UpdateNamedFilter(_filterName, newFilterName, filterTable);
                }
                else
                {
                    FilterHelper.CustomFilter.UpdateNamedFilter(FilterName, filterTable);
                }

            }
        }

        /// <summary>
        /// Same collection as the named version, but it runs whether or not the filter was
        /// modified, and it stores the result as the unnamed filter.
        /// </summary>
        private void UpdateNeedSavedUnnameFilter()
        {
            List<ConditionObject> filterTable = new List<ConditionObject>();
            int filterItemCount = pnlFilters.Controls.Count - 1;
            Array itemConditionArray = Array.CreateInstance(typeof(IEnumerable<ConditionObject>), filterItemCount);
            foreach (Control ctl in pnlFilters.Controls)
            {
                if (ctl is AvatarFilterConditionControl)
                {
                    int i = ((ctl as AvatarFilterConditionControl)._conditionIndex - 1);
                    itemConditionArray.SetValue((ctl as AvatarFilterConditionControl).GetElements(), i);
                }
            }
            for (int i = 0; i < filterItemCount; i++)
            {
                filterTable.AddRange(itemConditionArray.GetValue(i) as IEnumerable<ConditionObject>);
            }

            FilterHelper.CustomFilter.AddUnNamedFilter(filterTable);
        }

        /// <summary>
        /// Callers must run this before changing FilterName or the selection. The panel is always
        /// emptied, so InitFilter has to follow before the dialog shows a filter again.
        /// </summary>
        private void EditingFilterClose()
        {
            // A null stored unnamed filter, as set by the constructor, forces a save of the
            // panel's conditions even when nothing was edited.
            if (IsUnnamedFilter == true && FilterHelper.CustomFilter.GetUnNamedFilter() == null)
            {
                UpdateNeedSavedUnnameFilter();
                RemoveAllControls(pnlFilters);
                return;
            }
            if (FilterModified == true)
            {
                if (IsUnnamedFilter == true)
                {
                    UpdateNeedSavedUnnameFilter();
                }
                else
                {
                    // A modified named filter moves to index 1, the top of the newest-first list
                    // that Init_FilterNameList_ComboBox builds.
                    FilterNameList_ComboBox.Items.Remove(FilterName);
                    FilterNameList_ComboBox.Items.Insert(1, FilterName);

                    UpdateNeedSavedNamedFilter();
                }
            }
            RemoveAllControls(pnlFilters);
        }

        /// <summary>
        /// 通过事件，更新当前Filter Name
        /// </summary>
        /// <param name="newFilterName"></param>
        public void UpdateSelectFilterName(string newFilterName)
        {
            #region 检查输入的过滤器名称

            if (newFilterName == FilterName)
            {
                return ;
            }
            if (!CheckFilterName(newFilterName))
            {
                return ;
            }
            #endregion

            // Has to run while FilterName still holds the old name, because the update uses
            // _filterName as the key of the filter to rename.
            UpdateNeedSavedNamedFilter();
            FilterName = newFilterName;

            #region 更新Filter列表的选择项为新的Filter Name 
         
            FilterNameList_ComboBox.SuspendLayout();
            int selectedIndex = FilterNameList_ComboBox.SelectedIndex;
            // Replaces the text in place at the selected position rather than removing and
            // re-adding the item.
            FilterNameList_ComboBox.Items[selectedIndex] = newFilterName;
            FilterNameList_ComboBox.ResumeLayout();

            #endregion 
        }

        /// <summary>
        /// 检查用户输入的FilterName是否合法
        /// </summary>
        private bool  CheckFilterName(string newFilterName)
        {
            // Checks run in order: null or empty, then a reserved name, then a name used by
            // another filter. Each failure shows a message, refocuses the name box and returns
            // false. Keeping the current name passes the third check.
            if (string.IsNullOrEmpty(newFilterName))
            {
                SageMessageBox.Show(this, SR.Filter_AdvancedFilter_FilterNameIsEmpty, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Control control = pnlFilters.Controls[0];
                FilterNameTxtboxGetFocus();
                return false;
            }
            else if (invalidFilterName.Contains(newFilterName.Trim()))
            {
                SageMessageBox.Show(this, SR.Filter_AdvancedFilter_FilterNameInvalid, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                FilterNameTxtboxGetFocus();
                return false;
            }
            else if (FilterHelper.CustomFilter.ContainsFilter(newFilterName) && newFilterName != _filterName)
            {
                SageMessageBox.Show(this, SR.Filter_AdvancedFilter_FilterNameExist, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                FilterNameTxtboxGetFocus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Example: items "NewSearchTemplate 2" and "NewSearchTemplate 5" give 6, and with no such
        /// items the result is 1. Gaps in the numbering are not reused.
        /// </summary>
        public int GetNewFilterIndex()
        {
            int maxIndex = 0;

            int filterIndex = 0;
            
            foreach (string filterNameItem in FilterNameList_ComboBox.Items)
            {
                if (filterNameItem.StartsWith(SR.Filter_AdvancedFilter_NewSearchTemplate + " "))
                {
                    int indexPosition = SR.Filter_AdvancedFilter_NewSearchTemplate.Length + 1;
                    try
                    {
                        // If a suffix does not parse, the error is logged and filterIndex keeps
                        // its earlier value, which cannot raise the maximum.
                        filterIndex = int.Parse(filterNameItem.Substring(indexPosition));
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.LogError(ex);
                    }
                    if(maxIndex < filterIndex)
                        maxIndex = filterIndex;
                }
            }
            maxIndex++;
            return maxIndex;
        }

        /// <summary>
        /// Keeps the Remove button 20 pixels after the Add button's right edge at y = 15 when the
        /// Add button resizes, for example after its text changes.
        /// </summary>
        private void btnAddFilter_SizeChanged(object sender, EventArgs e)
        {
            btnRemoveFilter.Location = new Point(btnAddFilter.Location.X + btnAddFilter.Width + 20, 15);
        }

        private void btnRemoveFilter_SizeChanged(object sender, EventArgs e)
        {
            btnRemoveFilter.Location = new Point(btnAddFilter.Location.X + btnAddFilter.Width + 20, 15);
        }
    }
}
