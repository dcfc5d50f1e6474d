/*
 * Lets the user apply one bulk URL edit to chosen URL properties of the selected SEM objects:
 * replace, append text, remove a parameter, or delete the value. The constructor asks the
 * IAdvancedReplaceUrl object for its edit properties. It shows a single property in the label, or
 * builds one checkbox per property. Radio buttons, text boxes and checkboxes all feed
 * SetChangeButtonEnabled, so btnChange is enabled only when a property is chosen and the active
 * mode's text is non-blank. On click, the chosen mode's Try method counts affected items, asks for
 * confirmation, then runs one callback per property name inside a progress task and waits for it
 * before the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.Shared;
using GarveRel.Shared.ProgressTask;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    public class AdvancedReplaceUrlDialog : SageForm
    {
        /// <summary>
        /// Supplies the edit properties, the affected-item counts and the per-property queries that
        /// decide which objects change and to what.
        /// </summary>
        private IAdvancedReplaceUrl _replaceUrlObject = null;
        /// <summary>
        /// Set only when exactly one edit property exists; no checkboxes are built then, and
        /// selection helpers return this property alone.
        /// </summary>
        private EditPropertyObject _onlyOneEditProp = null;

        /// <summary>
        /// One checkbox per edit property when there are two or more, each carrying its
        /// EditPropertyObject in Tag.
        /// </summary>
        List<CheckBox> _allPropCheckBoxes = new List<CheckBox>();
        private SelectedObject selectedObject;

        public AdvancedReplaceUrlDialog(SelectedObject selectedObj)
        {
        }

        public AdvancedReplaceUrlDialog(SelectedObject selectedObj
            , IAdvancedReplaceUrl replaceUrlObject)
        {
            // Controls must exist before the lines below touch them.
            InitializeComponent();


            selectedObject = selectedObj;
            // This raises radioButton_CheckedChanged before any property is known, so btnChange
            // starts disabled because IsAnyPropChecked sees no checked box.
            this.rbReplaceUrl.Checked = true;
            this.cbLinkUrl.Visible = false;
            this.cbShowUrl.Visible = false;
            // Must be assigned before GenerateAllPropertiesCheckBox, which reads it.
            this._replaceUrlObject = replaceUrlObject;
            GenerateAllPropertiesCheckBox();

            Load += AdvancedReplaceUrlDialog_Load;
            Closed += AdvancedReplaceUrlDialog_Closed;
        }

        void AdvancedReplaceUrlDialog_Closed(object sender, EventArgs e)
        {
            FormMemoryStorageManager.GetInstance().FormClose(this);
        }

        void AdvancedReplaceUrlDialog_Load(object sender, EventArgs e)
        {
            // Caret placement waits for Load because focusing a control has no effect before the
            // form is shown.
            FormMemoryStorageManager.GetInstance().FormLoad(this);
            setCursorPosition();
        }

        private void GenerateAllPropertiesCheckBox()
        {
            // A null or empty list throws from the constructor, so the dialog cannot be built
            // without at least one property.
            IEnumerable<EditPropertyObject> targetEditPropertyList = _replaceUrlObject.GetEditProperties();
            if (targetEditPropertyList == null || targetEditPropertyList.Count() == 0)
            {
                throw new Exception("_replaceUrlObject.GetEditProperties() return value Error!!!");
            }
            else if (targetEditPropertyList.Count() == 1)
            {
                // With a single property the label text is extended with its name and the method
                // returns before any checkbox is created.
                _onlyOneEditProp = targetEditPropertyList.First();
                label1.Text += _onlyOneEditProp.Text;
                return;
            }

            foreach (var editProp in targetEditPropertyList)
            {
                // Every checkbox starts checked, so all properties are selected until the user
                // clears some.
                CheckBox prop = new CheckBox()
                {
                    Name = selectedObject.ActiveObject.ObjectDetailType.ToString() + "_" + editProp.Text,
                    Text = editProp.Text,
                    Visible = true,
                    Checked = true,
                    Margin = new Padding(0, 0, 0, 0),
                    Padding = new Padding(0),
                    AutoSize = true,
                    Tag = editProp
                };
                prop.CheckedChanged += cbProp_CheckedChanged;
                flowLayoutPanelAllUrlProp.Controls.Add(prop);
                _allPropCheckBoxes.Add(prop);
            }
        }

        private IEnumerable<String> GetSelectedPropertyNames()
        {
            if (_onlyOneEditProp != null)
            {
                return _onlyOneEditProp.Properties;
            }

            // One edit property may stand for several property names, and SelectMany flattens
            // them: checked boxes holding ["A","B"] and ["C"] give A, B, C.
            return _allPropCheckBoxes.Where(cb => cb.Checked)
                .SelectMany(cb => (cb.Tag as EditPropertyObject).Properties);
        }

        private IEnumerable<EditPropertyObject> GetSelectedEditProperties()
        {
            if (_onlyOneEditProp != null)
            {
                return new EditPropertyObject[] {_onlyOneEditProp};
            }

            // Yields the checked boxes' EditPropertyObjects in panel order; an empty result is
            // possible, and btnChange_Click guards against it.
            return _allPropCheckBoxes.Where(cb => cb.Checked)
                .Select(cb => cb.Tag as EditPropertyObject);
        }

        private void cbProp_CheckedChanged(object sender, EventArgs e)
        {
            SetChangeButtonEnabled();
        }

        /// <summary>
        /// Handles cbLinkUrl and cbShowUrl, which only refresh the button state.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            SetChangeButtonEnabled();
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Enables only the text box of the checked mode; with rbRemoveURL checked all three
            // are disabled.
            this.txtReplaceUrl.Enabled = rbReplaceUrl.Checked;
            this.txtAppendText.Enabled = rbAppendText.Checked;
            this.txtRemoveParameter.Enabled = rbRemoveParameter.Checked;

            setCursorPosition();
            SetChangeButtonEnabled();
        }

        public void setCursorPosition()
        {
            // Focuses the first enabled box and puts the caret after its text; when none is
            // enabled, focus is left unchanged.
            if (this.txtReplaceUrl.Enabled)
            {
                txtReplaceUrl.TabIndex = 0;
                txtReplaceUrl.Focus();
                txtReplaceUrl.Select(txtReplaceUrl.Text.Length, 0);
            }
            else if (this.txtAppendText.Enabled)
            {
                txtAppendText.TabIndex = 0;
                txtAppendText.Focus();
                txtAppendText.Select(txtAppendText.Text.Length, 0);
            }
            else if (this.txtRemoveParameter.Enabled)
            {
                txtRemoveParameter.TabIndex = 0;
                txtRemoveParameter.Focus();
                txtRemoveParameter.Select(txtRemoveParameter.Text.Length, 0);
            }
        }

        private void txtReplaceUrl_TextChanged(object sender, EventArgs e)
        {
            // Only the selected mode's box is enabled for typing, so this matches
            // SetChangeButtonEnabled for that mode; whitespace-only text keeps the button
            // disabled.
            this.btnChange.Enabled = !String.IsNullOrEmpty(this.txtReplaceUrl.Text.Trim()) && IsAnyPropChecked();
        }

        private void txtAppendText_TextChanged(object sender, EventArgs e)
        {
            this.btnChange.Enabled = !String.IsNullOrEmpty(this.txtAppendText.Text.Trim()) && IsAnyPropChecked();
        }

        private void txtRemoveParameter_TextChanged(object sender, EventArgs e)
        {
            this.btnChange.Enabled = !String.IsNullOrEmpty(this.txtRemoveParameter.Text.Trim()) && IsAnyPropChecked();
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            // The Enter key is bound to btnChange through AcceptButton, so the selection is
            // checked again here.
            if (!IsAnyPropChecked())
            {
                return;
            }

            bool needClose = true;
            // The wait cursor lasts for the count query, the confirmation and the whole update,
            // and is restored when the using block ends.
            using (WaitCursor wc = new WaitCursor(this))
            {
                
                // Copied into a list so the selection is fixed before the long update runs.
                List<String> propertyNames = new List<string>(GetSelectedPropertyNames());
                IEnumerable<EditPropertyObject> editProperties = GetSelectedEditProperties();

                if (rbRemoveURL.Checked)
                {
                    // A false result means nothing matched or the user declined, and the early
                    // return keeps the dialog open for another try.
                    if (!TryDeleteURL(propertyNames, editProperties))
                    {
                        return;
                    }

                }
                else if (rbReplaceUrl.Checked)
                {
                    if (!TryReplaceURL(propertyNames))
                    {
                        return;
                    }
                }
                else if (rbAppendText.Checked)
                {
                    if (!TryAppendURL(propertyNames))
                    {
                        return;
                    }
                }
                else
                {
                    if (!TryRemoveURLParameter(propertyNames))
                    {
                        return;
                    }
                }
            }
            
            if (needClose)
            {
                this.Close();
            }
        }

        private bool TryDeleteURL(List<string> propertyNames, IEnumerable<EditPropertyObject> editProperties)
        {
            // A zero count shows the invalid-edit message instead of a confirmation, and nothing
            // is changed.
            int objsCount = _replaceUrlObject.GetDeleteItemsCount(selectedObject.SEMObjects, propertyNames);
            if (objsCount == 0)
            {
                EditToolUtils.ShowInvalidAdvancedEditMessage();
                return false;
            }

            if (EditToolUtils.ConfirmAdvancedEdit(objsCount))
            {
                // Each property name is cleared by writing an empty string to every object the
                // query returns.
                UpdateSemObjsPropertiesWithProgress(selectedObject.SEMObjects, propertyNames,
                                                    DeleteSemObjsProperty);
                return true;
            }

            return false;
        }

        private bool TryReplaceURL(List<string> propertyNames)
        {
            // The trimmed text is captured once, so the count and every per-property callback use
            // the same value.
            String replaceText = txtReplaceUrl.Text.Trim();
            int objsCount = _replaceUrlObject.GetReplaceItemsCount(selectedObject.SEMObjects, propertyNames, replaceText);
            if (objsCount == 0)
            {
                EditToolUtils.ShowInvalidAdvancedEditMessage();
                return false;
            }

            if (EditToolUtils.ConfirmAdvancedEdit(objsCount))
            {
                UpdateSemObjsPropertiesWithProgress(selectedObject.SEMObjects, propertyNames,
                                                    (objs, p) => ReplaceSemObjsProperty(objs, p, replaceText));
                return true;
            }

            return false;
        }

        private bool TryAppendURL(List<string> propertyNames)
        {
            String appendText = txtAppendText.Text.Trim();
            // Unlike the replace and remove-parameter counts, this count is not given the text.
            int objsCount = _replaceUrlObject.GetAppendItemsCount(selectedObject.SEMObjects, propertyNames);
            if (objsCount == 0)
            {
                EditToolUtils.ShowInvalidAdvancedEditMessage();
                return false;
            }

            if (EditToolUtils.ConfirmAdvancedEdit(objsCount))
            {
                UpdateSemObjsPropertiesWithProgress(selectedObject.SEMObjects, propertyNames,
                                                    (objs, p) => AppendSemObjsProperty(objs, p, appendText));
                return true;
            }

            return false;
        }

        private bool TryRemoveURLParameter(List<string> propertyNames)
        {
            // Regex.Escape makes regex metacharacters literal, e.g. "a.b?" becomes "a\.b\?"; the
            // escaped form is used for both the count and the update.
            String removeParam = Regex.Escape(txtRemoveParameter.Text.Trim());
            int objsCount = _replaceUrlObject.GetRemoveUrlParameterItemsCount(selectedObject.SEMObjects, propertyNames, removeParam);
            if (objsCount == 0)
            {
                EditToolUtils.ShowInvalidAdvancedEditMessage();
                return false;
            }

            if (EditToolUtils.ConfirmAdvancedEdit(objsCount))
            {
                UpdateSemObjsPropertiesWithProgress(selectedObject.SEMObjects, propertyNames,
                                                    (objs, p) => RemoveUrlParameterSemObjsProperty(objs, p, removeParam));
                return true;
            }

            return false;
        }

        private void SetChangeButtonEnabled()
        {
            // The first checked mode decides; delete needs only a selected property because it
            // takes no text.
            if (rbReplaceUrl.Checked)
            {
                this.btnChange.Enabled = !String.IsNullOrEmpty(this.txtReplaceUrl.Text.Trim()) && IsAnyPropChecked();
            }
            else if (rbAppendText.Checked)
            {
                this.btnChange.Enabled = !String.IsNullOrEmpty(this.txtAppendText.Text.Trim()) && IsAnyPropChecked();
            }
            else if (rbRemoveParameter.Checked)
            {
                this.btnChange.Enabled = !String.IsNullOrEmpty(this.txtRemoveParameter.Text.Trim()) && IsAnyPropChecked();
            }
            else if (rbRemoveURL.Checked)
            {
                this.btnChange.Enabled = IsAnyPropChecked();
            }
        }

        private bool IsAnyPropChecked()
        {
            // True whenever a single edit property exists, since it cannot be unchecked.
            return _onlyOneEditProp != null || _allPropCheckBoxes.Any(cb => cb.Checked);
        }

        #region
        private void UpdateSemObjsPropertiesWithProgress(IEnumerable<SEMObjectBase> sourceObjs
            , IEnumerable<String> propertyNames, Action<IEnumerable<SEMObjectBase>, String> callBack)
        {
            // Signalled by the task when it ends, so the caller can block until the update
            // finishes.
            AutoResetEvent autoEvent = new AutoResetEvent(false);

            TaskRunner.TaskRunnerInstance.RunAction(() =>
                {
                    // The try/finally makes sure the event is set even if a callback throws, so
                    // WaitOne below cannot wait forever on a failed update.
                    try
                    {
                        TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                        TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

                        // A 0.1 weight step is added and ended at once, before and after the
                        // per-property work.
                        TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));

                        foreach (String property in propertyNames)
                        {
                            // The 0.9 weight is split evenly between properties, e.g. three names
                            // give 0.3 each, ending after that property's callback returns.
                            ProgressTask task = TaskRunner.TaskRunnerInstance.AddProgressTask(0.9 / propertyNames.Count());
                            callBack(sourceObjs, property);
                            TaskRunner.TaskRunnerInstance.EndProgressTask(task);
                        }

                        TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));

                        TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
                        TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                    }
                    finally
                    {
                        autoEvent.Set();
                    }
                }, false, true, true);

            // Blocks the calling thread until the task finishes, so btnChange_Click closes the
            // dialog only after all updates are done.
            autoEvent.WaitOne();
        }
        #endregion

        private void DeleteSemObjsProperty(IEnumerable<SEMObjectBase> sourceObjs, String property)
        {
            List<SEMObjectBase> updateSemObjs;
            String targetProperty;
            // The query returns the objects to change and the property name to write, which may
            // differ from the name passed in.
            _replaceUrlObject.QueryDeleteUrlSemObjs(sourceObjs
                , property, out updateSemObjs, out targetProperty);
            UpdateObjects(updateSemObjs, targetProperty, String.Empty);
        }

        private void ReplaceSemObjsProperty(IEnumerable<SEMObjectBase> sourceObjs, String property, String replaceText)
        {
            List<SEMObjectBase> updateSemObjs;
            String targetProperty;
            String searchPattern;
            _replaceUrlObject.QueryReplaceUrlSemObjs(sourceObjs
                , property, replaceText, out updateSemObjs, out targetProperty, out searchPattern);
            
            // The string returned as searchPattern is written as one shared value to every
            // returned object.
            UpdateObjects(updateSemObjs, targetProperty, searchPattern);
        }

        private void AppendSemObjsProperty(IEnumerable<SEMObjectBase> sourceObjs, String property, String appendText)
        {
            List<SEMObjectBase> updateSemObjs;
            String targetProperty;
            List<String> results;
            // Returns one result string per object, to be paired with updateSemObjs by position.
            _replaceUrlObject.QueryAppendUrlSemObjs(sourceObjs
                , property, appendText, out updateSemObjs, out targetProperty, out results);

            UpdateObjects(updateSemObjs, targetProperty, results);
        }

        private void RemoveUrlParameterSemObjsProperty(IEnumerable<SEMObjectBase> sourceObjs, String property, String removeParam)
        {
            List<SEMObjectBase> updateSemObjs;
            String targetProperty;
            List<String> results;
            // removeParam is already regex-escaped by TryRemoveURLParameter.
            _replaceUrlObject.QueryRemoveUrlParameterSemObjs(sourceObjs
                , property, removeParam, out updateSemObjs, out targetProperty, out results);

            UpdateObjects(updateSemObjs, targetProperty, results);
        }

        private void UpdateObjects(List<SEMObjectBase> updateSemObjs, String targetProperty, List<String> results)
        {
            // Skips the update when there is nothing to change or when the objects and results
            // differ in length, so values can be paired by index.
            if (updateSemObjs.Count > 0 && updateSemObjs.Count == results.Count)
            {
                SEMObjectManagementManager.Manager.UpdateObjects(updateSemObjs, targetProperty, results);
            }
        }

        private void UpdateObjects(List<SEMObjectBase> updateSemObjs, String targetProperty, String uniqueResult)
        {
            // Writes the same value to every object; an empty list writes nothing.
            if (updateSemObjs.Count > 0)
            {
                SEMObjectManagementManager.Manager.UpdateObjects(updateSemObjs, targetProperty, uniqueResult);
            }
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container-owned components, so the
            // null check is needed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedReplaceUrlDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.rbReplaceUrl = new System.Windows.Forms.RadioButton();
            this.txtReplaceUrl = new CustomTextBox();
            this.btnChange = new SageButton();
            this.rbAppendText = new System.Windows.Forms.RadioButton();
            this.txtAppendText = new CustomTextBox();
            this.rbRemoveParameter = new System.Windows.Forms.RadioButton();
            this.txtRemoveParameter = new CustomTextBox();
            this.btnCancel = new SageButton();
            this.cbLinkUrl = new System.Windows.Forms.CheckBox();
            this.cbShowUrl = new System.Windows.Forms.CheckBox();
            this.rbRemoveURL = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanelAllUrlProp = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.MinimumSize = new System.Drawing.Size(0, 16);
            this.label1.Name = "label1";
            // 
            // rbReplaceUrl
            // 
            resources.ApplyResources(this.rbReplaceUrl, "rbReplaceUrl");
            this.rbReplaceUrl.Name = "rbReplaceUrl";
            this.rbReplaceUrl.UseVisualStyleBackColor = true;
            this.rbReplaceUrl.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // txtReplaceUrl
            // 
            resources.ApplyResources(this.txtReplaceUrl, "txtReplaceUrl");
            this.txtReplaceUrl.Name = "txtReplaceUrl";
            this.txtReplaceUrl.TextChanged += new System.EventHandler(this.txtReplaceUrl_TextChanged);
            // 
            // btnChange
            // 
            resources.ApplyResources(this.btnChange, "btnChange");
            this.btnChange.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChange.ExtraTextSize = new System.Drawing.Size(2, 0);
            this.btnChange.Name = "btnChange";
            this.btnChange.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // rbAppendText
            // 
            resources.ApplyResources(this.rbAppendText, "rbAppendText");
            this.rbAppendText.Name = "rbAppendText";
            this.rbAppendText.TabStop = true;
            this.rbAppendText.UseVisualStyleBackColor = true;
            this.rbAppendText.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // txtAppendText
            // 
            resources.ApplyResources(this.txtAppendText, "txtAppendText");
            this.txtAppendText.Name = "txtAppendText";
            this.txtAppendText.TextChanged += new System.EventHandler(this.txtAppendText_TextChanged);
            // 
            // rbRemoveParameter
            // 
            resources.ApplyResources(this.rbRemoveParameter, "rbRemoveParameter");
            this.rbRemoveParameter.Name = "rbRemoveParameter";
            this.rbRemoveParameter.TabStop = true;
            this.rbRemoveParameter.UseVisualStyleBackColor = true;
            this.rbRemoveParameter.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // txtRemoveParameter
            // 
            resources.ApplyResources(this.txtRemoveParameter, "txtRemoveParameter");
            this.txtRemoveParameter.Name = "txtRemoveParameter";
            this.txtRemoveParameter.TextChanged += new System.EventHandler(this.txtRemoveParameter_TextChanged);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ExtraTextSize = new System.Drawing.Size(2, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cbLinkUrl
            // 
            resources.ApplyResources(this.cbLinkUrl, "cbLinkUrl");
            this.cbLinkUrl.Checked = true;
            this.cbLinkUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLinkUrl.Name = "cbLinkUrl";
            this.cbLinkUrl.UseVisualStyleBackColor = true;
            this.cbLinkUrl.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // cbShowUrl
            // 
            resources.ApplyResources(this.cbShowUrl, "cbShowUrl");
            this.cbShowUrl.Checked = true;
            this.cbShowUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowUrl.Name = "cbShowUrl";
            this.cbShowUrl.UseVisualStyleBackColor = true;
            this.cbShowUrl.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // rbRemoveURL
            // 
            resources.ApplyResources(this.rbRemoveURL, "rbRemoveURL");
            this.rbRemoveURL.Name = "rbRemoveURL";
            this.rbRemoveURL.TabStop = true;
            this.rbRemoveURL.UseVisualStyleBackColor = true;
            this.rbRemoveURL.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // flowLayoutPanelAllUrlProp
            // 
            resources.ApplyResources(this.flowLayoutPanelAllUrlProp, "flowLayoutPanelAllUrlProp");
            this.flowLayoutPanelAllUrlProp.Name = "flowLayoutPanelAllUrlProp";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanelAllUrlProp, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // AdvancedReplaceUrlDialog
            // 
            this.AcceptButton = this.btnChange;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.rbRemoveURL);
            this.Controls.Add(this.cbShowUrl);
            this.Controls.Add(this.cbLinkUrl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.txtRemoveParameter);
            this.Controls.Add(this.txtAppendText);
            this.Controls.Add(this.txtReplaceUrl);
            this.Controls.Add(this.rbRemoveParameter);
            this.Controls.Add(this.rbAppendText);
            this.Controls.Add(this.rbReplaceUrl);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedReplaceUrlDialog";
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer container for components; Dispose releases it only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbReplaceUrl;
        private CustomTextBox txtReplaceUrl;
        private SageButton btnChange;
        private System.Windows.Forms.RadioButton rbAppendText;
        private CustomTextBox txtAppendText;
        private System.Windows.Forms.RadioButton rbRemoveParameter;
        private CustomTextBox txtRemoveParameter;
        private SageButton btnCancel;
        private System.Windows.Forms.CheckBox cbLinkUrl;
        private System.Windows.Forms.CheckBox cbShowUrl;
        private System.Windows.Forms.RadioButton rbRemoveURL;
        /// <summary>
        /// Receives the generated property checkboxes at run time; it stays empty when only one
        /// edit property exists.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelAllUrlProp;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        #endregion

    }
}
