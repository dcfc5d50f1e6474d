/*
 * Lets the user edit the conditions of one Beidou keyword filter template and then save it and run
 * a search. The template is either a named one or the single unnamed one. The constructor reloads
 * the stored templates through BeidouFilterHelper, fills pnlFilters with condition controls, and
 * then clears the modified flags that setup itself raises. On OK, or on a confirmed close,
 * EditingFilterClose copies the panel's conditions into BeidouFilterHelper.CustomFilter and
 * empties the panel. SaveFilter then writes the storage to disk, and the ExecuteSearch and
 * UpdateFilterList events pass the chosen name and unnamed flag back to the caller. Declining the
 * save prompt reloads the file instead, which drops the in-memory edits.
 */
namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    using GarveRel.Search.AdManagement;
    using GarveRel.Search.Presentation;
    using GarveRel.Search.Presentation.Controls;
    using GarveRel.SEMObjects;
    using SR = GarveRel.Search.AdManagement.SR;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// 高级搜索界面
    /// </summary>
    public class BeidouAdvancedFilterDialog : SageForm
    {
        #region 定义常量

        //高级搜索模板最大个数
        private const int MaxNamedFilterCount = 8;

        #endregion

        #region 事件

        /// <summary>
        /// 点确定按钮查询
        /// </summary>
        public event Action<string, bool> ExecuteSearch;

        /// <summary>
        /// 修改选中的可用的默认模板名
        /// </summary>
        public event Action<string> UpdateFilterList;

        #endregion

        #region 定义字段

        //是否自定义过滤器
        private bool isCustomFiter;

        //是否是无名模板
        private bool isUnnamedFilter;

        //是否初始为无名模板
        private bool isInitUnnamed;

        //过滤器名称
        private string filterName;

        Theme theme;

        //当前正修改的过滤器
        public IEnumerable<ConditionObject> needSavedUnnamedFilter;

        //标识Filter是否有修改
        private bool allModified;
        /// <summary>
        /// filterModified can be reset by InitFilter, while allModified records whether anything
        /// changed during the whole session and decides if closing asks to save.
        /// </summary>
        private bool filterModified;

        #endregion


        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="isCustomFilter"></param>
        /// <param name="isUnnamedFilter"></param>
        /// <param name="filterName"></param>
        public BeidouAdvancedFilterDialog(bool isCustomFilter, bool isUnnamedFilter, string filterName)
        {
            // Makes FilterBeenModified ignore the panel's change notifications while the
            // constructor fills the panel; it is cleared only at the end of the constructor.
            this.isInitDialog = true;
            // Replaces CustomFilter with the file's contents, so unsaved in-memory template
            // changes are dropped before the dialog reads them.
            BeidouFilterHelper.LoadFilter();
            this.theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;

            this.InitializeComponent();

            // Both panel events are wired before InitFilter inserts controls, so notifications
            // raised during filling already reach this form.
            this.pnlFilters.ControlBeenModified += FilterBeenModified;
            this.pnlFilters.UpdateFilterName += this.UpdateSelectFilterName;

            this.isCustomFiter = isCustomFilter;
            this.IsUnnamedFilter = isUnnamedFilter;
            // isInitUnnamed keeps the argument as given, while the FilterName assignments below
            // recompute IsUnnamedFilter from the name; a custom filter whose name equals the
            // temporary-template text still ends up unnamed.
            this.isInitUnnamed = isUnnamedFilter;
            this.FilterModified = false;
            if (this.isCustomFiter)
            {
                if (!this.IsUnnamedFilter)
                    this.FilterName = filterName;
                else
                    this.FilterName = SR.Filter_AdvancedFilter_TempSearchTemplate;
            }
            else
            {
                this.FilterName = SR.Filter_AdvancedFilter_TempSearchTemplate;
                // A non-custom start sets the stored unnamed conditions to null.
                // EditingFilterClose then saves the panel as the unnamed filter even when nothing
                // was edited.
                BeidouFilterHelper.CustomFilter.AddUnNamedFilter(null);
            }




            //初始化控件
            this.initButtons();
            // Passing false leaves FilterModified false after the panel is filled.
            this.InitFilter(false);

            // initButtons sets the name text box, which raises TextChanged and marks the filter
            // modified; both flags are reset here so that only the user's edits count.
            this.allModified = false;
            this.FilterModified = false;

            this.isInitDialog = false;
        }

        #endregion

        #region 成员方法

        /// <summary>
        /// 初始化界面按钮
        /// </summary>
        private void initButtons()
        {
            // These fixed bounds override whatever InitializeComponent applied to the buttons from
            // resources.
            this.btnOK.Location = new Point(360, 420);
            this.btnOK.Size = new Size(100, 24);

            this.btnCancel.Location = new Point(470, 420);
            this.btnCancel.Size = new Size(100, 24);

            if (this.isUnnamedFilter)
            {
                // With 8 or more named templates already stored, no name is proposed and the text
                // box is left empty.
                if (BeidouFilterHelper.CustomFilter.GetNamedFilter().Count >= BeidouAdvancedFilterDialog.MaxNamedFilterCount)
                {
                    this.isSaveFilterCheckBox.Enabled = true;
                    filterNameTextBox.Text = string.Empty;
                }
                else
                {
                    //为模板自动取名
                    this.isSaveFilterCheckBox.Enabled = true;
                    // Tries suffixes from 1 upward until ContainsFilter, which ignores case, finds
                    // no template with that name; if suffixes 1 and 2 are taken, the proposal ends
                    // in 3.
                    int i = 1;
                    while (BeidouFilterHelper.CustomFilter.ContainsFilter(SR.Filter_AdvancedFilter_NewSearchTemplate + " " + i.ToString()))
                    {
                        i++;
                    }
                    this.filterNameTextBox.Text = SR.Filter_AdvancedFilter_NewSearchTemplate + " " + i.ToString();
                }
                // An unnamed session starts with saving switched off: the name box stays disabled
                // until the check box is ticked.
                filterNameTextBox.Enabled = false;
                this.isSaveFilterCheckBox.Checked = false;
            }
            else
            {
                this.isSaveFilterCheckBox.Enabled = true;
                // When this tick changes the state, isSaveFilterCheckBox_CheckedChanged runs; it
                // enables the name box and leaves the filter named.
                this.isSaveFilterCheckBox.Checked = true;
                this.filterNameTextBox.Text = this.FilterName;
            }

        }

        /// <summary>
        /// 是否正在初始化Dialog
        /// </summary>
        private bool isInitDialog = true;

        /// <summary>
        /// 是否是默认模板
        /// </summary>
        public bool IsUnnamedFilter
        {
            get { return this.isUnnamedFilter; }
            set { this.isUnnamedFilter = value; }
        }

        /// <summary>
        /// 过滤器是否修改
        /// </summary>
        public bool FilterModified
        {
            get { return this.filterModified; }
            // Only a true value is copied to allModified, so once set, allModified stays set even
            // after filterModified is reset.
            set
            {
                this.filterModified = value;
                if (this.filterModified)
                    this.allModified = true;
            }
        }

        /// <summary>
        /// Handler for the panel's ControlBeenModified; it does nothing while the constructor is
        /// still running.
        /// </summary>
        public void FilterBeenModified()
        {
            if (!this.isInitDialog)
            {
                this.FilterModified = true;
                this.allModified = true;
            }
        }

        /// <summary>
        /// 过滤器名称
        /// </summary>
        public string FilterName
        {
            get { return this.filterName; }
            // Also decides named versus unnamed: the temporary-template text from the resources
            // marks the filter unnamed, and any other value, including null, marks it named.
            set
            {
                this.filterName = value;
                if (this.filterName == SR.Filter_AdvancedFilter_TempSearchTemplate)
                    this.IsUnnamedFilter = true;
                else
                    this.IsUnnamedFilter = false;
            }
        }

        /// <summary>
        /// 模板名是否为空
        /// </summary>
        /// <returns></returns>
        private bool isEmptyFilterName()
        {
            // An unnamed filter never needs a name. A named one fails only on a null or empty text
            // box, so a name of only spaces passes this check.
            if (this.isUnnamedFilter)
                return false;
            else if (string.IsNullOrEmpty(this.filterNameTextBox.Text))
                return true;
            return false;
        }

        /// <summary>
        /// 确认，进行查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //判断无名与有名
            if (isEmptyFilterName())
            {
                SageMessageBox.Show(this, SR.Filter_BeidouAdvancedFilter_FilterNameIsEmpty, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A name that is already stored (compared ignoring case) is rejected unless it exactly
            // equals, case included, the name the template was opened with.
            if (!this.isUnnamedFilter && BeidouFilterHelper.CustomFilter.ContainsFilter(this.filterNameTextBox.Text) && this.filterNameTextBox.Text != this.filterName)
            {
                SageMessageBox.Show(this, SR.Filter_AdvancedFilter_FilterNameExist, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                FilterNameTxtboxGetFocus();
                return;
            }

            // Must come before SaveFilter: it moves the panel's conditions into CustomFilter and
            // then empties the panel.
            this.EditingFilterClose();
            BeidouFilterHelper.SaveFilter();


            // Callers hear about the template list only when something changed or the filter
            // switched between named and unnamed; an unnamed filter is reported with an empty
            // name.
            if (this.allModified || this.isUnnamedFilter != this.isInitUnnamed)
            {
                this.UpdateFilterList(this.isUnnamedFilter ? string.Empty : this.filterNameTextBox.Text);
            }

            this.ExecuteSearch(this.filterNameTextBox.Text, this.IsUnnamedFilter);
            // Cleared before Close so that AdvancedFilterDialog_FormClosing returns without asking
            // to save again; the emptied panel also gives it no name edit control.
            allModified = false;

            this.Close();
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing runs AdvancedFilterDialog_FormClosing, which asks whether to save if
            // anything changed.
            this.Close();
        }

        /// <summary>
        /// 关闭界面时的确认处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdvancedFilterDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If any child control fails validation, the dialog stays open.
            if (!ValidateChildren())
            {
                e.Cancel = true;
                return;
            }

            //关闭Dialog时若名称不为空，保存为名称；因为切换模板类型时不会调用FilterNameEditControl的LostFocus
            AvatarFilterNameEditControl filterNameEditControl = this.GetFilterNameEditControl();
            if (filterNameEditControl != null && filterNameEditControl.IsFitlerNameEditing)
            {
                filterNameEditControl.SaveFilterName();

                //如果保存模板名为空，中断dialog关闭操作
                if (filterNameEditControl.IsFitlerNameEditing)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // With no change in this session, the dialog closes without a prompt.
            if (!this.allModified) return;

            DialogResult ret = SageMessageBox.Show(SR.Filter_AdvancedFilter_ConfirmToSave, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, "saveBoxType");
            if (ret == DialogResult.Yes)
            {
                //保存无名和当前选中模板
                if (string.IsNullOrEmpty(this.filterNameTextBox.Text))
                {
                    // An empty name makes the conditions be saved as the unnamed filter; the field
                    // is written directly, so FilterName is not touched.
                    this.isUnnamedFilter = true;
                }
                this.EditingFilterClose();
                BeidouFilterHelper.SaveFilter();
                // Unlike OK, Yes raises both events without checking whether anything changed.
                this.UpdateFilterList(this.isUnnamedFilter ? string.Empty : this.filterNameTextBox.Text);

                this.ExecuteSearch(this.filterNameTextBox.Text, this.IsUnnamedFilter);
            }
            else if (ret == DialogResult.No)
            {
                // No reloads from disk, which discards in-memory changes such as the constructor's
                // cleared unnamed filter and templates stored through UpdateSelectFilterName.
                BeidouFilterHelper.LoadFilter();
            }
            else if (ret == DialogResult.Cancel)
            {
                // Cancel keeps the dialog open with its edits intact.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 单击空白处时焦点的丢失
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ClickMovieFocus(object sender, EventArgs e)
        {
            // A click on empty form or panel space runs validation on the active user control's
            // children, because focus would otherwise stay in that control.
            if (this.ActiveControl != null)
            {
                var userControl = this.ActiveControl as UserControl;
                if (userControl != null)
                {
                    userControl.ValidateChildren();
                }
            }
        }

        /// <summary>
        /// 模板名文本框获取焦点
        /// </summary>
        void FilterNameTxtboxGetFocus()
        {
            AvatarFilterNameEditControl filterNameEditControl = this.GetFilterNameEditControl();
            if (filterNameEditControl != null)
            {
                filterNameEditControl.FilterNameTextGetFocus();
            }
        }

        /// <summary>
        /// 获取模板名编辑控件
        /// </summary>
        /// <returns></returns>
        AvatarFilterNameEditControl GetFilterNameEditControl()
        {
            // Each pass tests the panel's last child, whatever i is. The result is that child when
            // it is an AvatarFilterNameEditControl, and null otherwise, including for an empty
            // panel.
            var controlCount = this.pnlFilters.Controls.Count;
            AvatarFilterNameEditControl nameControl = null;
            for (int i = controlCount - 1; i >= 0; i--)
            {
                if (this.pnlFilters.Controls[this.pnlFilters.Controls.Count - 1] is AvatarFilterNameEditControl)
                {
                    nameControl = this.pnlFilters.Controls[this.pnlFilters.Controls.Count - 1] as AvatarFilterNameEditControl;
                    return nameControl;
                }
            }

            return null;
        }

        /// <summary>
        /// 初始化过滤器
        /// </summary>
        /// <param name="IsModified"></param>
        private void InitFilter(bool IsModified)
        {
            // allModified is saved and restored around the inserts so that filling the panel and
            // the FilterModified assignment never mark the session as changed.
            bool tempFilterModified = this.allModified;
            if (!this.IsUnnamedFilter)
            {
                // Both branches insert the add-filter control first and scroll to the top; they
                // differ only in whether the conditions come from the named template or from the
                // unnamed one.
                this.pnlFilters.InsertAddFilterControl();
                this.pnlFilters.InsertNamedFilterConditionControl(this.FilterName);
                this.pnlFilters.AutoScrollPosition = new Point(0, 0);
            }
            else
            {
                this.pnlFilters.InsertAddFilterControl();
                this.pnlFilters.InsertUnnamedFilterConditionControl();
                this.pnlFilters.AutoScrollPosition = new Point(0, 0);
            }
            this.FilterModified = IsModified;
            this.allModified = tempFilterModified;
        }

        /// <summary>
        /// 移除控件对象
        /// </summary>
        /// <param name="control"></param>
        private void RemoveAllControls(Control control)
        {
            // The children are copied into an array first, because removing them while enumerating
            // Controls would change the collection being iterated.
            int controlNumber = control.Controls.Count;

            Control[] DestroyControl = new Control[controlNumber];

            int controlIndex = 0;
            foreach (Control subControl in control.Controls)
            {
                DestroyControl[controlIndex] = subControl;
                controlIndex++;
            }

            foreach (Control subControl in DestroyControl)
            {
                control.Controls.Remove(subControl);
            }
        }

        /// <summary>
        /// 更新保存有名模板
        /// </summary>
        private void UpdateNeedSavedNamedFilter()
        {
            // Writes only when something changed or the filter moved from unnamed to named.
            if (this.FilterModified || this.isUnnamedFilter != this.isInitUnnamed)
            {
                string newFilterName = null;

                List<ConditionObject> filters = new List<ConditionObject>();
                // There is one slot fewer than panel children, so exactly one child must not be a
                // condition control. Each conditionIndex must be a distinct value from 0 to
                // controlNumber - 1; for example, an add control plus three condition controls
                // give slots 0 to 2. An unfilled slot makes AddRange throw.
                int controlNumber = this.pnlFilters.Controls.Count - 1;

                Array filterArrayHost = Array.CreateInstance(typeof(IEnumerable<ConditionObject>), controlNumber);
                foreach (Control control in this.pnlFilters.Controls)
                {
                    if (control is BeidouAvatarFilterConditionControl)
                    {
                        int index = (control as BeidouAvatarFilterConditionControl).conditionIndex;
                        filterArrayHost.SetValue((control as BeidouAvatarFilterConditionControl).GetElements(), index);
                    }
                }

                // Conditions are joined in conditionIndex order, not in the order the controls sit
                // in the panel.
                for (int i = 0; i < controlNumber; i++)
                {
                    filters.AddRange(filterArrayHost.GetValue(i) as IEnumerable<ConditionObject>);
                }

                // The name comes from the text box, while filterName still holds the name the
                // template had before.
                newFilterName = this.filterNameTextBox.Text;
                if (this.isInitUnnamed)
                {
                    // A session that began unnamed either adds a new template or overwrites one
                    // with the same name; GetNamedFilterByName returns null when no template
                    // matches.
                    if (BeidouFilterHelper.CustomFilter.GetNamedFilterByName(newFilterName) == null)
                        BeidouFilterHelper.CustomFilter.AddNamedFilter(newFilterName, filters);
                    else
                        BeidouFilterHelper.CustomFilter.UpdateNamedFilter(newFilterName, filters);
                }
                else
                {
                    // Both paths remove and re-add the entry, so CreateTime becomes now; they
                    // throw if no template named filterName is stored.
                    if (this.filterName != newFilterName)
                    {
                        BeidouFilterHelper.CustomFilter.UpdateNamedFilter(this.filterName, newFilterName, filters);
                    }
                    else
                    {
                        BeidouFilterHelper.CustomFilter.UpdateNamedFilter(this.FilterName, filters);
                    }
                }
            }
        }

        /// <summary>
        /// 更新存储无名模板
        /// </summary>
        private void UpdateNeedSavedUnnameFilter()
        {
            List<ConditionObject> filters = new List<ConditionObject>();
            // Conditions are gathered with the same slot rules as UpdateNeedSavedNamedFilter, and
            // they replace the stored unnamed list as a whole.
            int controlNumber = this.pnlFilters.Controls.Count - 1;

            Array filterArrayHost = Array.CreateInstance(typeof(IEnumerable<ConditionObject>), controlNumber);
            foreach (Control control in this.pnlFilters.Controls)
            {
                if (control is BeidouAvatarFilterConditionControl)
                {
                    int index = (control as BeidouAvatarFilterConditionControl).conditionIndex;
                    filterArrayHost.SetValue((control as BeidouAvatarFilterConditionControl).GetElements(), index);
                }
            }

            for (int i = 0; i < controlNumber; i++)
            {
                filters.AddRange(filterArrayHost.GetValue(i) as IEnumerable<ConditionObject>);
            }
            BeidouFilterHelper.CustomFilter.AddUnNamedFilter(filters);
        }

        /// <summary>
        /// 保存最后修改项
        /// </summary>
        private void EditingFilterClose()
        {
            // An unnamed filter with no stored conditions, as after the constructor's non-custom
            // start, is always saved, even when nothing was edited.
            if (this.IsUnnamedFilter && BeidouFilterHelper.CustomFilter.GetUnNamedFilter() == null)
            {
                this.UpdateNeedSavedUnnameFilter();
                this.RemoveAllControls(pnlFilters);
                return;
            }

            // Otherwise the panel is saved only when something changed or the filter switched
            // between named and unnamed.
            if (this.FilterModified || this.isUnnamedFilter != this.isInitUnnamed)
            {
                if (this.IsUnnamedFilter)
                    this.UpdateNeedSavedUnnameFilter();
                else
                    this.UpdateNeedSavedNamedFilter();
            }
            // The panel is emptied on every path, so this belongs at the end of the dialog's life.
            this.RemoveAllControls(pnlFilters);
        }

        /// <summary>
        /// 更新选中名称
        /// </summary>
        /// <param name="newFilterName"></param>
        public void UpdateSelectFilterName(string newFilterName)
        {
            // Handler for the panel's UpdateFilterName; an unchanged name or one that fails
            // CheckFilterName leaves everything as it is.
            if (newFilterName == FilterName)
                return;
            if (!CheckFilterName(newFilterName))
                return;

            // This must run before FilterName changes, because UpdateNeedSavedNamedFilter treats
            // filterName as the old name and the text box as the new one.
            this.UpdateNeedSavedNamedFilter();
            this.FilterName = newFilterName;
        }

        /// <summary>
        /// 检查模板名字是否合法
        /// </summary>
        /// <param name="newFilterName"></param>
        /// <returns></returns>
        private bool CheckFilterName(string newFilterName)
        {
            // Each failure shows a message and moves focus to the name edit control.
            if (string.IsNullOrEmpty(newFilterName))
            {
                SageMessageBox.Show(this, SR.Filter_AdvancedFilter_FilterNameIsEmpty, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);

                var filterControl = this.pnlFilters.Controls[0];
                FilterNameTxtboxGetFocus();
                return false;
            }
            else if (invalidFilterName.Contains(newFilterName.Trim()))
            {
                SageMessageBox.Show(this, SR.Filter_AdvancedFilter_FilterNameInvalid, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                FilterNameTxtboxGetFocus();
                return false;
            }
            else if (BeidouFilterHelper.CustomFilter.ContainsFilter(newFilterName) && newFilterName != this.filterName)
            {
                SageMessageBox.Show(this, SR.Filter_AdvancedFilter_FilterNameExist, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                FilterNameTxtboxGetFocus();
                return false;
            }
            return true;
        }

        private void isSaveFilterCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // A session that began unnamed cannot turn into a new named template while 8 or more
            // named templates exist.
            if (isSaveFilterCheckBox.Checked && isInitUnnamed && BeidouFilterHelper.CustomFilter.GetNamedFilter().Count >= MaxNamedFilterCount)
            {
                // Unticking raises CheckedChanged again, so the nested call disables the name box
                // and marks the filter unnamed before the message appears.
                isSaveFilterCheckBox.Checked = false;
                SageMessageBox.Show("搜索模板数量超过8个，无法继续新建，请修改已有模板。");
            }

            // Enables the name box exactly when the box is ticked and sets the filter unnamed
            // exactly when it is not; the field is written directly, so FilterName is not touched.
            this.isUnnamedFilter = !(this.filterNameTextBox.Enabled = isSaveFilterCheckBox.Checked);
        }

        private void filterNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the name counts as a change and makes closing ask whether to save.
            this.FilterModified = true;
        }

        #endregion


        #region Code Generated by Visual Studio

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeidouAdvancedFilterDialog));
            this.btnCancel = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnOK = new GarveRel.Search.Presentation.Controls.SageButton();
            this.isSaveFilterCheckBox = new System.Windows.Forms.CheckBox();
            this.filterNameTextBox = new System.Windows.Forms.TextBox();
            this.pnlFilters = new GarveRel.Search.AdManagement.Filter.Beidou.BeidouFiltersPanel();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ExtraTextSize = new System.Drawing.Size(2, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // isSaveFilterCheckBox
            // 
            resources.ApplyResources(this.isSaveFilterCheckBox, "isSaveFilterCheckBox");
            this.isSaveFilterCheckBox.Name = "isSaveFilterCheckBox";
            this.isSaveFilterCheckBox.UseVisualStyleBackColor = true;
            this.isSaveFilterCheckBox.CheckedChanged += new System.EventHandler(this.isSaveFilterCheckBox_CheckedChanged);
            // 
            // filterNameTextBox
            // 
            resources.ApplyResources(this.filterNameTextBox, "filterNameTextBox");
            this.filterNameTextBox.Name = "filterNameTextBox";
            this.filterNameTextBox.MaxLength = 40;
            this.filterNameTextBox.TextChanged += new System.EventHandler(this.filterNameTextBox_TextChanged);
            // 
            // pnlFilters
            // 
            resources.ApplyResources(this.pnlFilters, "pnlFilters");
            this.pnlFilters.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlFilters.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFilters.Name = "pnlFilters";
            this.pnlFilters.Click += new System.EventHandler(this.ClickMovieFocus);
            // 
            // BeidouAdvancedFilterDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.filterNameTextBox);
            this.Controls.Add(this.isSaveFilterCheckBox);
            this.Controls.Add(this.pnlFilters);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeidouAdvancedFilterDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Click += new System.EventHandler(this.ClickMovieFocus);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AdvancedFilterDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Holds one add-filter control plus the condition controls, whose conditionIndex values
        /// decide the order in which conditions are saved.
        /// </summary>
        BeidouFiltersPanel pnlFilters;

        private SageButton btnCancel;
        private SageButton btnOK;
        private CheckBox isSaveFilterCheckBox;
        private TextBox filterNameTextBox;

        #endregion

        /// <summary>
        /// Names that CheckFilterName refuses for a template.
        /// </summary>
        static readonly string[] invalidFilterName = new string[] { "Last Unnamed Search", "Temporary Template", "临时模板", "上一次保存的临时模板" };
    }
}
