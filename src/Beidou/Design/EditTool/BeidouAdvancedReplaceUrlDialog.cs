/*
 * Batch-edits the URL properties of the selected objects in one of three ways: replace the
 * click/show URLs with new text, append text, or remove a URL parameter. The constructor picks a
 * UI mode from the selection, creates extra mobile controls when that mode needs them, and fills a
 * list of property checkboxes whose Tag carries the property names. Checkbox, radio button and
 * text changes all end in SetChangeButtonEnabled. The Change button gathers property names and
 * values, asks IAdvancedReplaceUrl how many items match, confirms, and then runs the update
 * through TaskRunner while the UI thread waits. Objects that are updated are collected by ID in
 * _changeDict and exposed through ChangedList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;

using GarveRel.SEMObjectManagement;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Shared.ProgressTask;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design.EditTool.AdvancedEditObject.ReplaceUrl;
using GarveRel.Beidou.Design.EditTool.AdvancedEditObject;
using EditToolUtils = GarveRel.PhoenixManagementObjects.Design.EditTool.EditToolUtils;

namespace GarveRel.Beidou.Design.EditTool
{
    /// <summary>
    /// 高级编辑：批量替换链接对话框
    /// </summary>
    public partial class BeidouAdvancedReplaceUrlDialog : SageForm
    {
        #region 成员定义

        /// <summary>
        /// Source of both the objects to edit (SEMObjects) and the active object whose type is read
        /// in the constructor.
        /// </summary>
        private SelectedObject selectedObject;
        private SEMObjectType objectType;
        /// <summary>
        /// Does the counting and querying for all three edit modes; these methods only work out
        /// which objects and values change, and the writes happen in UpdateObjects.
        /// </summary>
        private IAdvancedReplaceUrl _replaceUrlObject;

        /// <summary>
        /// The mobile controls below stay null unless ResetControl picks DeviceAll or DeviceM, so
        /// any code that can run in Common mode or before ResetControl must null-check them.
        /// </summary>
        private CheckBox cbMShowUrl;
        private CheckBox cbMLinkUrl;
        private Label lblMShowUrl;
        private Label lblMLinkUrl;
        private CustomTextBox txtReplaceUrlForMLink;
        private CustomTextBox txtReplaceUrlForMShow;
        /// <summary>
        /// Set once by ResetControl; the switches in the checkbox, click and enable logic all
        /// branch on it.
        /// </summary>
        private UIMode _mode;

        /// <summary>
        /// Builds a new list from the dictionary values on every read, so each object appears once
        /// no matter how many properties or passes touched it.
        /// </summary>
        public List<SEMObjectBase> ChangedList { get { return _changeDict.Values.ToList<SEMObjectBase>(); } }
        /// <summary>
        /// Filled by FillCheckCollection in a mode-dependent order that must stay aligned with the
        /// order CollectReplaceText adds values, because replacement values are matched to property
        /// names by position.
        /// </summary>
        private List<CheckBox> _allPropCheckBoxes = new List<CheckBox>();
        private Dictionary<long, SEMObjectBase> _changeDict = new Dictionary<long, SEMObjectBase>();
        /// <summary>
        /// Pixel gaps used as the dis argument of GetCtrlPos when the layout is rebuilt for the
        /// device modes.
        /// </summary>
        private int Horizontal_Dis = 5;
        private int Vertical_Dis = 10;
        #endregion

        #region ----------构造函数----------
        public BeidouAdvancedReplaceUrlDialog(SelectedObject selectedObj)
        {
            // The Designer controls must exist before any caption, event or layout code below
            // touches them.
            InitializeComponent();
            _replaceUrlObject = new ReplaceUrlAd();

            //初始化界面
            this.label1.Text = "更改所选项目中的";
            this.cbLinkUrl.Text = "点击链接";
            this.cbShowUrl.Text = "显示链接";

            selectedObject = selectedObj;
            // This raises radioButton_CheckedChanged before ResetControl has created the mobile
            // controls, which is why that handler and SetChangeButtonEnabled null-check them.
            this.rbReplaceUrl.Checked = true;
            this.objectType = this.selectedObject.ActiveObject.ObjectType;
            // 注册文本框的相关事件
            this.txtReplaceUrlForLink.Leave += new EventHandler(this.txtReplaceUrlForLink_Leave);
            this.txtReplaceUrlForShow.Leave += new EventHandler(this.txtReplaceUrlForShow_Leave);
            this.txtReplaceUrlForShow.GotFocus += new EventHandler(this.txtReplaceUrlForShow_GotFocus);
            // Order matters here: ResetControl sets _mode, changes the captions and creates the
            // mobile checkboxes; BindTag then reads those captions and needs the mobile checkboxes
            // to exist; FillCheckCollection depends on _mode.
            ResetControl();
            BindTag();
            FillCheckCollection();
        }
        #endregion

        #region ----------成员方法----------
        /// <summary>
        /// Stores in each checkbox's Tag an EditPropertyObject pairing its current caption with a
        /// property name; GetSelectedPropertyNames later reads the names back through Properties.
        /// </summary>
        private void BindTag()
        {
            cbLinkUrl.Tag = new EditPropertyObject(cbLinkUrl.Text, BeidouCreativeProperty.LinkUrl.ToString());
            cbShowUrl.Tag = new EditPropertyObject(cbShowUrl.Text, BeidouCreativeProperty.ShowUrl.ToString());
            if (cbMLinkUrl != null)
                cbMLinkUrl.Tag = new EditPropertyObject(cbMLinkUrl.Text, BeidouCreativeProperty.MobileLinkUrl.ToString());
            if (cbMShowUrl != null)
                cbMShowUrl.Tag = new EditPropertyObject(cbMShowUrl.Text, BeidouCreativeProperty.MobileShowUrl.ToString());
        }

        /// <summary>
        /// Only the checkboxes added here are considered by IsAnyPropChecked and
        /// GetSelectedPropertyNames. In DeviceM the desktop checkboxes are left out, so even though
        /// they still exist, they are never used as edit targets.
        /// </summary>
        private void FillCheckCollection()
        {
            switch (_mode)
            {
                case UIMode.Common:
                    _allPropCheckBoxes.Add(this.cbLinkUrl);
                    _allPropCheckBoxes.Add(this.cbShowUrl);
                    break;
                case UIMode.DeviceAll:
                    _allPropCheckBoxes.Add(this.cbLinkUrl);
                    _allPropCheckBoxes.Add(this.cbShowUrl);
                    _allPropCheckBoxes.Add(this.cbMLinkUrl);
                    _allPropCheckBoxes.Add(this.cbMShowUrl);
                    break;
                case UIMode.DeviceM:
                    _allPropCheckBoxes.Add(this.cbMLinkUrl);
                    _allPropCheckBoxes.Add(this.cbMShowUrl);
                    break;
            }
        }

        /// <summary>
        /// 在显示链接文本框获取光标时，如果文本为空，则显示点击链接的域名
        /// </summary>       
        #region 文本框处理
        private void txtReplaceUrlForShow_GotFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtReplaceUrlForShow.Text.Trim()) && this.txtReplaceUrlForShow.Enabled)
            {
                string domain = BeidouObjectUtils.GetUrlDomain(this.txtReplaceUrlForLink.Text);
                this.txtReplaceUrlForShow.Text = SEMObjectDesignUtils.AutoRemoveHttpPrefix(domain);
            }
        }
        /// <summary>
        /// 当文本框失去焦点时如果不为空自动添加http://
        /// </summary>
        private void txtReplaceUrlForLink_Leave(object sender, EventArgs e)
        {
            // Normalizes the link text first so that the domain is taken from the prefixed form.
            this.txtReplaceUrlForLink.Text = SEMObjectDesignUtils.BeidouAutoHttpPrefix(this.txtReplaceUrlForLink.Text.Trim());
            if (string.IsNullOrEmpty(this.txtReplaceUrlForShow.Text.Trim()) && this.txtReplaceUrlForShow.Enabled)
            {
                string domain = BeidouObjectUtils.GetUrlDomain(this.txtReplaceUrlForLink.Text);
                this.txtReplaceUrlForShow.Text = SEMObjectDesignUtils.AutoRemoveHttpPrefix(domain);
            }
        }
        /// <summary>
        /// 当文本框失去焦点时如果不为空自动去除http://
        /// </summary>
        private void txtReplaceUrlForShow_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtReplaceUrlForShow.Text.Trim()))
            {
                this.txtReplaceUrlForShow.Text = SEMObjectDesignUtils.AutoRemoveHttpPrefix(this.txtReplaceUrlForShow.Text);
            }
        }

        /// <summary>
        /// Mobile version of the show-box prefill, reading from the mobile link box; it is wired in
        /// CreateMobileCtrols.
        /// </summary>
        private void txtReplaceUrlForMShow_GotFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtReplaceUrlForMShow.Text.Trim()) && this.txtReplaceUrlForMShow.Enabled)
            {
                string domain = BeidouObjectUtils.GetUrlDomain(this.txtReplaceUrlForMLink.Text);
                this.txtReplaceUrlForMShow.Text = SEMObjectDesignUtils.AutoRemoveHttpPrefix(domain);
            }
        }

        /// <summary>
        /// Mobile version of the link normalization and show-box prefill.
        /// </summary>
        private void txtReplaceUrlForMLink_Leave(object sender, EventArgs e)
        {
            this.txtReplaceUrlForMLink.Text = SEMObjectDesignUtils.BeidouAutoHttpPrefix(this.txtReplaceUrlForMLink.Text.Trim());
            if (string.IsNullOrEmpty(this.txtReplaceUrlForMShow.Text.Trim()) && this.txtReplaceUrlForMShow.Enabled)
            {
                string domain = BeidouObjectUtils.GetUrlDomain(this.txtReplaceUrlForMLink.Text);
                this.txtReplaceUrlForMShow.Text = SEMObjectDesignUtils.AutoRemoveHttpPrefix(domain);
            }
        }

        /// <summary>
        /// Mobile version of the show-box prefix removal; it is skipped for blank text so an empty
        /// box stays empty.
        /// </summary>
        private void txtReplaceUrlForMShow_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtReplaceUrlForMShow.Text.Trim()))
            {
                this.txtReplaceUrlForMShow.Text = SEMObjectDesignUtils.AutoRemoveHttpPrefix(this.txtReplaceUrlForMShow.Text);
            }
        }
        #endregion
        #region 编辑设置
        /// <summary>
        /// CheckBox的CheckedChanged事件，需要同时设置相应的文本框是否可用和确认按钮是否可用
        /// </summary>     
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Each URL text box is enabled only when the Replace option is selected and its own
            // checkbox is ticked. Branching on _mode means that in Common mode the null mobile
            // boxes are never touched.
            switch (_mode)
            {
                case UIMode.Common:
                    this.txtReplaceUrlForLink.Enabled = this.rbReplaceUrl.Checked && this.cbLinkUrl.Checked;
                    this.txtReplaceUrlForShow.Enabled = this.rbReplaceUrl.Checked && this.cbShowUrl.Checked;
                    break;
                case UIMode.DeviceAll:
                    this.txtReplaceUrlForLink.Enabled = this.rbReplaceUrl.Checked && this.cbLinkUrl.Checked;
                    this.txtReplaceUrlForShow.Enabled = this.rbReplaceUrl.Checked && this.cbShowUrl.Checked;
                    this.txtReplaceUrlForMLink.Enabled = this.rbReplaceUrl.Checked && this.cbMLinkUrl.Checked;
                    this.txtReplaceUrlForMShow.Enabled = this.rbReplaceUrl.Checked && this.cbMShowUrl.Checked;
                    break;
                case UIMode.DeviceM:
                    this.txtReplaceUrlForMLink.Enabled = this.rbReplaceUrl.Checked && this.cbMLinkUrl.Checked;
                    this.txtReplaceUrlForMShow.Enabled = this.rbReplaceUrl.Checked && this.cbMShowUrl.Checked;
                    break;
            }

            // Called from here as well, because unticking the last ticked checkbox must disable
            // the Change button even if the text boxes still hold text.
            SetChangeButtonEnabled();
        }
        /// <Description>
        /// RadioButton的CheckedChanged事件，需要同时设置相应的文本框是否可用和确认按钮是否可用
        /// </Description>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs from the constructor while the mobile boxes are still null, hence the null
            // checks on the mobile boxes only.
            this.txtReplaceUrlForLink.Enabled = this.rbReplaceUrl.Checked && this.cbLinkUrl.Checked;
            this.txtReplaceUrlForShow.Enabled = this.rbReplaceUrl.Checked && this.cbShowUrl.Checked;
            if (txtReplaceUrlForMLink != null)
            {
                this.txtReplaceUrlForMLink.Enabled = this.rbReplaceUrl.Checked && this.cbMLinkUrl.Checked;
            }
            if (txtReplaceUrlForMShow != null)
            {
                this.txtReplaceUrlForMShow.Enabled = this.rbReplaceUrl.Checked && this.cbMShowUrl.Checked;
            }
            // Only the text box that belongs to the selected radio button stays enabled.
            this.txtAppendText.Enabled = this.rbAppendText.Checked;
            this.txtRemoveParameter.Enabled = this.rbRemoveParameter.Checked;
            this.SetChangeButtonEnabled();
        }

        private void TextChangedHandler(object sender, EventArgs e)
        {
            SetChangeButtonEnabled();
        }

        /// <summary>
        /// Property names from every ticked checkbox, in _allPropCheckBoxes order. Each checkbox
        /// contributes the names held in its Tag's Properties.
        /// </summary>
        private IEnumerable<string> GetSelectedPropertyNames()
        {
            return _allPropCheckBoxes.Where(cb => cb.Checked).SelectMany(cb => (cb.Tag as EditPropertyObject).Properties);
        }

        private bool IsAnyPropChecked()
        {
            return _allPropCheckBoxes.Any(cb => cb.Checked);
        }

        /// <summary>
        /// AcceptButton is btnChange, so pressing Enter can click it while a URL box still has
        /// focus and its Leave handler has not run.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (!IsAnyPropChecked())
                return;

            // Running the Leave handlers by hand applies the same prefix normalization and
            // show-box prefill before the values are read.
            switch (_mode)
            {
                case UIMode.Common:
                    txtReplaceUrlForLink_Leave(sender, e); break;
                case UIMode.DeviceAll:
                    txtReplaceUrlForLink_Leave(sender, e);
                    txtReplaceUrlForMLink_Leave(sender, e);
                    break;
                case UIMode.DeviceM:
                    txtReplaceUrlForMLink_Leave(sender, e);
                    break;
            }
            bool success = true;

            // The wait cursor stays up for the whole count, confirm and update sequence, and the
            // using block disposes it on every return path.
            using (WaitCursor wc = new WaitCursor(this))
            {
                List<string> propertyNames = new List<string>(GetSelectedPropertyNames());
                AutoResetEvent autoEvent = new AutoResetEvent(false);
                if (this.rbReplaceUrl.Checked)
                {
                    // Each Try method returns false when nothing matches or the user declines to
                    // confirm; the dialog then stays open and keeps its inputs.
                    if (!TryReplaceURL(propertyNames))
                    {
                        success = false;
                        return;
                    }
                }
                else if (this.rbAppendText.Checked)
                {
                    if (!TryAppendURL(propertyNames))
                    {
                        success = false;
                        return;
                    }
                }
                else
                {
                    if (!TryRemoveURLParameter(propertyNames))
                    {
                        success = false;
                        return;
                    }
                }
            }

            // 当操作成功时，自动关闭并返回Yes，否则恢复到之前界面
            if (success)
            {
                // Reached only after one of the Try methods has finished its update.
                base.Close();
            }
        }

        /// <summary>
        /// Values come from the ticked URL boxes in the same order as propertyNames. A count of
        /// zero shows the invalid-edit message instead of asking for confirmation.
        /// </summary>
        private bool TryReplaceURL(List<string> propertyNames)
        {
            List<string> replaceText = CollectReplaceText();
            int count = _replaceUrlObject.GetReplaceItemsCount(selectedObject.SEMObjects, propertyNames, replaceText);
            if (count == 0)
            {
                EditToolUtils.ShowInvalidAdvancedEditMessage();
                return false;
            }
            if (EditToolUtils.ConfirmAdvancedEdit(count))
            {
                // With Link and Show ticked, replaceText is [link, show] and propertyNames lists
                // LinkUrl then ShowUrl, so UpdateSemObjsPropertiesWithProgress gives the first
                // text to the first property and the second text to the second.
                UpdateSemObjsPropertiesWithProgress(selectedObject.SEMObjects, propertyNames, replaceText,
                    (objs, p, v) => ReplaceSemObjsProperty(objs, p, v));
                return true;
            }
            return false;
        }

        /// <summary>
        /// One append text is used for every selected property. The count depends only on the
        /// objects and the properties, not on the text.
        /// </summary>
        private bool TryAppendURL(List<string> propertyNames)
        {
            string appendText = this.txtAppendText.Text.Trim();
            int count = _replaceUrlObject.GetAppendItemsCount(selectedObject.SEMObjects, propertyNames);
            if (count == 0)
            {
                EditToolUtils.ShowInvalidAdvancedEditMessage();
                return false;
            }
            if (EditToolUtils.ConfirmAdvancedEdit(count))
            {
                UpdateSemObjsPropertiesWithProgress(selectedObject.SEMObjects, propertyNames, new List<string>() { appendText },
                    (objs, p, v) => AppendSemObjsProperty(objs, p, v));
                return true;
            }
            return false;
        }

        private bool TryRemoveURLParameter(List<string> propertyNames)
        {
            // Regex.Escape turns characters such as '.' and '?' into '\.' and '\?'. Both the count
            // and the update receive this escaped form.
            string replaceParameterText = Regex.Escape(this.txtRemoveParameter.Text.Trim());
            int count = _replaceUrlObject.GetRemoveUrlParameterItemsCount(selectedObject.SEMObjects, propertyNames, replaceParameterText);
            if (count == 0)
            {
                EditToolUtils.ShowInvalidAdvancedEditMessage();
                return false;
            }
            if (EditToolUtils.ConfirmAdvancedEdit(count))
            {
                UpdateSemObjsPropertiesWithProgress(selectedObject.SEMObjects, propertyNames, new List<string>() { replaceParameterText },
                    (objs, p, v) => RemoveUrlParameterSemObjsProperty(objs, p, v));
                return true;
            }
            return false;
        }

        /// <Description>
        /// 设置变更按钮是否可用
        /// </Description>
        private void SetChangeButtonEnabled()
        {
            // In Replace mode, every ticked checkbox needs a non-blank text box. Once enabled is
            // false, the nested if skips the later checks, so one empty box keeps the button
            // disabled.
            if (this.rbReplaceUrl.Checked)
            {
                bool enabled = true;
                bool prefixAdded = false;
                if (this.cbLinkUrl.Checked)
                {
                    enabled = !string.IsNullOrEmpty(this.txtReplaceUrlForLink.Text.Trim());
                    prefixAdded = true;
                }
                if (this.cbShowUrl.Checked)
                    if (enabled)
                    {
                        enabled = !string.IsNullOrEmpty(this.txtReplaceUrlForShow.Text.Trim());
                        prefixAdded = true;
                    }
                if (cbMLinkUrl != null && this.cbMLinkUrl.Checked)
                    if (enabled)
                    {
                        enabled = !string.IsNullOrEmpty(this.txtReplaceUrlForMLink.Text.Trim());
                        prefixAdded = true;
                    }
                if (cbMShowUrl != null && this.cbMShowUrl.Checked)
                    if (enabled)
                    {
                        enabled = !string.IsNullOrEmpty(this.txtReplaceUrlForMShow.Text.Trim());
                        prefixAdded = true;
                    }
                // prefixAdded is true only if at least one checkbox was ticked. With none ticked,
                // the button is disabled even though enabled is still true.
                this.btnChange.Enabled = (prefixAdded == true) ? enabled : false;
            }
            else
            {
                // In Append and Remove modes the URL boxes are ignored; the button needs non-blank
                // text in the active box and at least one ticked checkbox for the current mode.
                bool check = false;
                switch (_mode)
                {
                    case UIMode.Common:
                        check = (cbShowUrl.Checked | cbLinkUrl.Checked);
                        break;
                    case UIMode.DeviceAll:
                        check = (cbShowUrl.Checked | cbLinkUrl.Checked | cbMLinkUrl.Checked | cbMShowUrl.Checked);
                        break;
                    case UIMode.DeviceM:
                        check = (cbMLinkUrl.Checked | cbMShowUrl.Checked);
                        break;
                }

                if (this.rbAppendText.Checked)
                {
                    this.btnChange.Enabled = !string.IsNullOrEmpty(this.txtAppendText.Text.Trim()) & check;
                }
                if (this.rbRemoveParameter.Checked)
                {
                    this.btnChange.Enabled = !string.IsNullOrEmpty(this.txtRemoveParameter.Text.Trim()) & check;
                }
            }
        }

        /// <summary>
        /// Replace yields one result string for all matched objects. The matched objects are
        /// recorded as changed before the write.
        /// </summary>
        private void ReplaceSemObjsProperty(IEnumerable<SEMObjectBase> sourceObjs, string property, string replaceText)
        {
            List<SEMObjectBase> updateSemObjs;
            string targetProperty;
            string result;

            _replaceUrlObject.QueryReplaceUrlSemObjs(sourceObjs, property, replaceText, out updateSemObjs, out targetProperty, out result);
            AddChangedList(updateSemObjs);
            UpdateObjects(updateSemObjs, targetProperty, result);
        }

        /// <summary>
        /// Append and remove yield one result per object, so the list overload of UpdateObjects is
        /// used.
        /// </summary>
        private void AppendSemObjsProperty(IEnumerable<SEMObjectBase> sourceObjs, string property, string appendText)
        {
            List<SEMObjectBase> updateSemObjs;
            string targetProperty;
            List<string> results;

            _replaceUrlObject.QueryAppendUrlSemObjs(sourceObjs, property, appendText, out updateSemObjs, out targetProperty, out results);
            AddChangedList(updateSemObjs);
            UpdateObjects(updateSemObjs, targetProperty, results);
        }

        private void RemoveUrlParameterSemObjsProperty(IEnumerable<SEMObjectBase> sourceObjs, string property, string removeParam)
        {
            List<SEMObjectBase> updateSemObjs;
            string targetProperty;
            List<string> results;

            _replaceUrlObject.QueryRemoveUrlParameterSemObjs(sourceObjs, property, removeParam, out updateSemObjs, out targetProperty, out results);
            AddChangedList(updateSemObjs);
            UpdateObjects(updateSemObjs, targetProperty, results);
        }

        /// <summary>
        /// Keyed by object ID, so an object touched by several properties is stored once, and the
        /// first instance seen is kept. A null list is ignored.
        /// </summary>
        private void AddChangedList(IEnumerable<SEMObjectBase> semObjs)
        {
            if (semObjs == null)
                return;
            foreach (SEMObjectBase obj in semObjs)
                if (!_changeDict.ContainsKey(obj.ID))
                    _changeDict.Add(obj.ID, obj);
        }

        /// <summary>
        /// Runs callBack once for each property name on TaskRunner and blocks the calling thread on
        /// autoEvent until the action ends. The finally block sets the event even if a callback
        /// throws, so WaitOne cannot hang.
        /// </summary>
        private void UpdateSemObjsPropertiesWithProgress(IEnumerable<SEMObjectBase> sourceObjs, IEnumerable<string> propertyNames, List<string> values, Action<IEnumerable<SEMObjectBase>, string, string> callBack)
        {
            AutoResetEvent autoEvent = new AutoResetEvent(false);
            TaskRunner.TaskRunnerInstance.RunAction(new Action(() =>
            {
                try
                {
                    TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                    TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
                    TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));
                    int count = 0;
                    foreach (string property in propertyNames)
                    {
                        // Each property gets an equal share of 0.9 of the progress; with two
                        // properties each step is 0.45.
                        ProgressTask progressTask = TaskRunner.TaskRunnerInstance.AddProgressTask(0.9 / propertyNames.Count());
                        // A single value is shared by every property (append, remove, or a single
                        // ticked URL box). Otherwise values are taken by position, so values must
                        // hold at least as many entries as there are property names.
                        if (values.Count == 1)
                        {
                            callBack(sourceObjs, property, values[0]);
                        }
                        else
                        {
                            callBack(sourceObjs, property, values[count]);
                        }
                        count++;
                        TaskRunner.TaskRunnerInstance.EndProgressTask(progressTask);

                    }
                    TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));
                    TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
                    TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                }
                finally
                {
                    autoEvent.Set();
                }
            }),
                false, true, true);
            autoEvent.WaitOne();
        }

        /// <summary>
        /// Adds values in the fixed order Link, Show, MLink, MShow, skipping unticked boxes. This
        /// matches the order of _allPropCheckBoxes in every mode.
        /// </summary>
        private List<string> CollectReplaceText()
        {
            List<string> replaceText = new List<string>();
            if (cbLinkUrl.Checked)
            {
                replaceText.Add(this.txtReplaceUrlForLink.Text.Trim());
            }
            if (cbShowUrl.Checked)
            {
                replaceText.Add(this.txtReplaceUrlForShow.Text.Trim());
            }
            if (cbMLinkUrl != null && cbMLinkUrl.Checked)
            {
                replaceText.Add(this.txtReplaceUrlForMLink.Text.Trim());
            }
            if (cbMShowUrl != null && cbMShowUrl.Checked)
            {
                replaceText.Add(this.txtReplaceUrlForMShow.Text.Trim());
            }
            return replaceText;
        }

        private void UpdateObjects(List<SEMObjectBase> updateSemObjs, string targetProperty, List<string> results)
        {
            // Writes nothing when no object matched, or when the counts differ and per-object
            // results cannot be paired with objects.
            if (updateSemObjs.Count > 0 && updateSemObjs.Count == results.Count)
            {
                SEMObjectManagementManager.Manager.UpdateObjects(updateSemObjs, targetProperty, results);
            }
        }

        /// <summary>
        /// Applies the same value to every object in the list.
        /// </summary>
        private void UpdateObjects(List<SEMObjectBase> updateSemObjs, string targetProperty, string uniqueResult)
        {
            if (updateSemObjs.Count > 0)
            {
                SEMObjectManagementManager.Manager.UpdateObjects(updateSemObjs, targetProperty, uniqueResult);
            }
        }
        #endregion
        #region 页面显示自适应
        private void ResetControl()
        {
            // With no selection the dialog falls back to Common; otherwise the mode comes from the
            // selected objects.
            _mode = selectedObject == null ? UIMode.Common : BeidouMobileUtil.GetUIMode(selectedObject.SEMObjects);
            switch (_mode)
            {
                case UIMode.DeviceAll:
                    InitDeviceAllCtrl();
                    break;
                case UIMode.DeviceM:
                    InitDeviceMCtrl();
                    break;
                default:
                    // Common keeps the Designer layout and only resets the captions to their plain
                    // form.
                    ChangeUrlText(false);
                    break;
            }
        }

        /// <summary>
        /// Lays out the desktop and mobile URL boxes in two rows and pushes the lower controls
        /// down, then grows the form by 130 wide and 45 high. Each position is computed from a
        /// control that has already been placed, so the order of these statements matters.
        /// </summary>
        private void InitDeviceAllCtrl()
        {
            ChangeUrlText(true);
            cbLinkUrl.Location = GetCtrlPos(label1, Horizontal_Dis, 0);
            cbShowUrl.Location = GetCtrlPos(cbLinkUrl, Horizontal_Dis, 0);
            this.txtReplaceUrlForLink.Width = this.txtReplaceUrlForLink.Width + 38;
            this.txtReplaceUrlForShow.Width = this.txtReplaceUrlForShow.Width + 38;

            CreateMobileCtrols();

            cbMLinkUrl.Location = GetCtrlPos(cbShowUrl, Horizontal_Dis, 0);
            cbMShowUrl.Location = GetCtrlPos(cbMLinkUrl, Horizontal_Dis, 0);
            txtReplaceUrlForLink.Location = GetCtrlPos(lblLinkUrl, Horizontal_Dis, 0);
            lblShowUrl.Location = GetCtrlPos(txtReplaceUrlForLink, Horizontal_Dis, 0);
            txtReplaceUrlForShow.Location = GetCtrlPos(lblShowUrl, Horizontal_Dis, 0);
            lblMLinkUrl.Location = GetCtrlPos(lblLinkUrl, Vertical_Dis + 5, 1);
            lblMShowUrl.Location = GetCtrlPos(lblShowUrl, Vertical_Dis + 5, 1);
            txtReplaceUrlForMLink.Location = GetCtrlPos(txtReplaceUrlForLink, Vertical_Dis, 1);
            txtReplaceUrlForMShow.Location = GetCtrlPos(txtReplaceUrlForShow, Vertical_Dis, 1);

            // Passing a control as its own reference moves it down by its own height plus the gap.
            // For example, a 21-pixel-high control at y 100 with a gap of 20 moves to y 141.
            rbAppendText.Location = GetCtrlPos(rbAppendText, Vertical_Dis + 10, 1);
            txtAppendText.Location = GetCtrlPos(txtAppendText, Vertical_Dis + 10, 1);
            rbRemoveParameter.Location = GetCtrlPos(rbRemoveParameter, Vertical_Dis + 10, 1);
            txtRemoveParameter.Location = GetCtrlPos(txtRemoveParameter, Vertical_Dis + 10, 1);
            label2.Location = GetCtrlPos(label2, Vertical_Dis + 20, 1);
            txtAppendText.Width = txtAppendText.Width + 110 + Horizontal_Dis;
            txtRemoveParameter.Width = txtRemoveParameter.Width + 110 + Horizontal_Dis;

            // The buttons are moved twice: first down by their height plus 20, then right by their
            // width plus 40.
            btnChange.Location = GetCtrlPos(btnChange, 20, 1);
            btnCancel.Location = GetCtrlPos(btnCancel, 20, 1);

            btnChange.Location = GetCtrlPos(btnChange, 40, 0);
            btnCancel.Location = GetCtrlPos(btnCancel, 40, 0);

            this.Height = this.Height + 45;
            this.Width = this.Width + 130;
        }

        /// <summary>
        /// The mobile controls take the exact positions of the desktop ones (type 2 with an offset
        /// of 0), and the desktop controls are unticked and hidden. This leaves a single row of
        /// mobile fields.
        /// </summary>
        private void InitDeviceMCtrl()
        {
            ChangeUrlText(true);

            // Must run before cbLinkUrl is unticked below, because that fires
            // checkBox_CheckedChanged, which in DeviceM reads the mobile checkboxes and text
            // boxes.
            CreateMobileCtrols();

            this.cbMLinkUrl.Location = GetCtrlPos(cbLinkUrl, 0, 2);
            this.cbMShowUrl.Location = GetCtrlPos(cbShowUrl, 0, 2);
            lblMLinkUrl.Location = GetCtrlPos(lblLinkUrl, 0, 2);
            txtReplaceUrlForMLink.Location = GetCtrlPos(lblMLinkUrl, Horizontal_Dis, 0);
            lblMShowUrl.Location = GetCtrlPos(txtReplaceUrlForMLink, Horizontal_Dis, 0);
            txtReplaceUrlForMShow.Location = GetCtrlPos(lblMShowUrl, Horizontal_Dis, 0);

            cbLinkUrl.Checked = false;
            cbShowUrl.Checked = false;
            cbLinkUrl.Visible = false;
            cbShowUrl.Visible = false;
            lblLinkUrl.Visible = false;
            lblShowUrl.Visible = false;
            txtReplaceUrlForLink.Visible = false;
            txtReplaceUrlForShow.Visible = false;
            txtAppendText.Width = txtAppendText.Width + 40;
            txtRemoveParameter.Width = txtRemoveParameter.Width + 40;

            // Unlike GetCtrlPos type 0, this shifts the buttons by just 40 pixels, with no width
            // added.
            btnChange.Location = GetCtrlPosByXYOffset(btnChange, 40, 0);
            btnCancel.Location = GetCtrlPosByXYOffset(btnCancel, 40, 0);

            this.Width = this.Width + 40;
        }

        /// <summary>
        /// isWhite true selects the "default" captions used when mobile fields are shown alongside
        /// or instead of the plain ones.
        /// </summary>
        private void ChangeUrlText(bool isWhite)
        {
            cbLinkUrl.Text = isWhite ? "默认点击链接" : "点击链接";
            cbShowUrl.Text = isWhite ? "默认显示链接" : "显示链接";
            lblLinkUrl.Text = isWhite ? "默认点击链接" : "点击链接";
            lblShowUrl.Text = isWhite ? "默认显示链接" : "显示链接";
        }

        /// <summary>
        /// Creates the four mobile counterparts of the Designer's URL controls, ticked by default
        /// like the Designer checkboxes and sharing the same change handlers. Their positions are
        /// set by the caller afterwards.
        /// </summary>
        private void CreateMobileCtrols()
        {
            cbMLinkUrl = new CheckBox();
            cbMLinkUrl.Name = "cbMLinkUrl";
            cbMLinkUrl.Text = "移动点击链接";
            cbMLinkUrl.Checked = true;
            cbMLinkUrl.AutoSize = true;
            cbMLinkUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            cbMLinkUrl.UseVisualStyleBackColor = true;
            cbMLinkUrl.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            this.Controls.Add(cbMLinkUrl);

            cbMShowUrl = new CheckBox();
            cbMShowUrl.Name = "cbMShowUrl";
            cbMShowUrl.Text = "移动显示链接";
            cbMShowUrl.Checked = true;
            cbMShowUrl.AutoSize = true;
            cbMShowUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            cbMShowUrl.UseVisualStyleBackColor = true;
            cbMShowUrl.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            this.Controls.Add(cbMShowUrl);

            lblMLinkUrl = new Label();
            lblMLinkUrl.Name = "lblMLinkUrl";
            lblMLinkUrl.Text = "移动点击链接";
            lblMLinkUrl.AutoSize = true;
            this.Controls.Add(lblMLinkUrl);

            lblMShowUrl = new Label();
            lblMShowUrl.Name = "lblMShowUrl";
            lblMShowUrl.Text = "移动显示链接";
            lblMShowUrl.AutoSize = true;
            this.Controls.Add(lblMShowUrl);

            txtReplaceUrlForMLink = new CustomTextBox();
            txtReplaceUrlForMLink.Name = "txtReplaceUrlForMLink";
            // Copies the current desktop width, so in DeviceAll, where the desktop boxes were
            // widened by 38 beforehand, the mobile boxes match that width.
            txtReplaceUrlForMLink.Width = this.txtReplaceUrlForLink.Width; ;
            this.txtReplaceUrlForMLink.TextChanged += new EventHandler(TextChangedHandler);
            this.Controls.Add(txtReplaceUrlForMLink);

            txtReplaceUrlForMShow = new CustomTextBox();
            txtReplaceUrlForMShow.Name = "txtReplaceUrlForMShow";
            txtReplaceUrlForMShow.Width = this.txtReplaceUrlForShow.Width;
            this.txtReplaceUrlForMShow.TextChanged += new EventHandler(TextChangedHandler);
            this.Controls.Add(txtReplaceUrlForMShow);

            // 注册文本框的相关事件
            this.txtReplaceUrlForMLink.Leave += new EventHandler(this.txtReplaceUrlForMLink_Leave);
            this.txtReplaceUrlForMShow.Leave += new EventHandler(this.txtReplaceUrlForMShow_Leave);
            this.txtReplaceUrlForMShow.GotFocus += new EventHandler(this.txtReplaceUrlForMShow_GotFocus);
        }
        /// <summary>
        /// 获取相对目标控件的新位置
        /// </summary>
        /// <param name="relativeCtrl">相对控件</param>
        /// <param name="dis">偏离像素</param>
        /// <param name="type">0-X轴方向，1-Y轴方向,2-XY方向</param>
        /// <returns></returns>
        private Point GetCtrlPos(Control relativeCtrl, int dis, int type)
        {
            // For type 0 the result is just right of the reference control, for type 1 just below
            // it, and for type 2 it is offset diagonally. For example, a control at (10,20) that
            // is 100 wide and 21 high gives (115,20) for type 0 with dis 5, (10,51) for type 1
            // with dis 10, and (15,25) for type 2 with dis 5.
            switch (type)
            {
                case 0:
                    Point xPos = relativeCtrl.Location;
                    return new Point(xPos.X + relativeCtrl.Width + dis, relativeCtrl.Location.Y);
                case 1:
                    Point yPos = relativeCtrl.Location;
                    return new Point(yPos.X, relativeCtrl.Location.Y + relativeCtrl.Height + dis);
                case 2:
                    Point xyPos = relativeCtrl.Location;
                    return new Point(xyPos.X + dis, relativeCtrl.Location.Y + dis);
                default:
                    // Any other type places the control at the form's origin.
                    return new Point(0, 0);
            }
        }

        /// <summary>
        /// 获取新位置
        /// </summary>
        /// <param name="relativeCtrl"></param>
        /// <param name="xOffset"></param>
        /// <param name="yOffset"></param>
        /// <returns></returns>
        private Point GetCtrlPosByXYOffset(Control relativeCtrl, int xOffset, int yOffset)
        {
            Point pos = relativeCtrl.Location;
            return new Point(pos.X + xOffset, relativeCtrl.Location.Y + yOffset);
        }
        #endregion
        #endregion
    }
}
