/*
 * Runs a find-and-replace over the text properties of the selected ads or keywords. The user picks
 * a property group, enters find and replace text and can choose to edit in place or to make edited
 * copies. The constructor picks an IAdvancedReplaceText implementation for the active object's
 * type and fills the property list from it. The Find button first counts matches, which also
 * records the chosen properties. After the user confirms, either ReplaceText or CopyAndReplaceText
 * runs the edit through TaskRunner with weighted progress tasks. Objects changed in place are
 * collected by ID so callers can read ChangedList once the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.ProgressTask;
using GarveRel.Search.Presentation;
using GarveRel.Shared.CultureChanger;
using System.Threading;
using GarveRel.Beidou.Design.EditTool.AdvancedEditObject.ReplaceText;
using System.Text.RegularExpressions;
using static GarveRel.Shared.TaskRunner;
using GarveRel.Beidou.Design.EditTool.AdvancedEditObject;
using EditToolUtils = GarveRel.PhoenixManagementObjects.Design.EditTool.EditToolUtils;

namespace GarveRel.Beidou.Design.EditTool
{
    public class BeidouAdvancedReplaceTextDialog : GarveRel.Search.Presentation.Controls.SageForm
    {
        /// <summary>
        /// Chosen in InitEditObject from the active object's type; it does all matching, replacing
        /// and copying.
        /// </summary>
        private IAdvancedReplaceText _replaceTextObject;
        /// <summary>
        /// Set by GetMatchedItemsCount from the chosen combo item; ReplaceText and CopyData read
        /// it, so the count must run first.
        /// </summary>
        private List<string> _selectedProperties;
        private SelectedObject selectedObject;
        private SEMObjectType objectType;
        private SEMObjectDetailType objectDetailType;
        /// <summary>
        /// Objects changed in place, keyed by ID so one object edited under several properties is
        /// listed once.
        /// </summary>
        private Dictionary<long, SEMObjectBase> _changeDict = new Dictionary<long, SEMObjectBase>();

        /// <summary>
        /// Set to true after CopyAndReplaceText has saved copies, so callers can tell new objects
        /// were added.
        /// </summary>
        public bool IsAddSEMObject
        {
            get;
            set;
        }
        /// <summary>
        /// Builds a new list from the dictionary values on each read.
        /// </summary>
        public List<SEMObjectBase> ChangedList
        {
            get
            {
                return _changeDict.Values.ToList();
            }
        }

        /// <summary>
        /// The static constructor subscribes the handler once for the type, not once per dialog.
        /// </summary>
        static BeidouAdvancedReplaceTextDialog()
        {
            SubscribeCultureChangedEvent();
        }

        private static void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        private static void CultureChangedHandler(object sender, CultureChangeEvent e)
        {

        }

        public BeidouAdvancedReplaceTextDialog(SelectedObject selectedObj)
        {
            InitializeComponent();
            selectedObject = selectedObj;
            InitEditObject(selectedObj);
            InitControl();
        }

        private void InitEditObject(SelectedObject selObj)
        {
            // ImageAd and WordAd replacers take a UI mode worked out from the selected objects;
            // the keyword replacer takes none.
            UIMode uiMode = selObj == null ? UIMode.Common : BeidouMobileUtil.GetUIMode(selObj.SEMObjects);
            var type = selObj.ActiveObject.ObjectType;
            switch (type)
            {
                case SEMObjectType.ImageAd:
                    _replaceTextObject = new ReplaceTextImgAd(uiMode);
                    break;
                case SEMObjectType.WordAd:
                    _replaceTextObject = new ReplaceTextWordAd(uiMode);
                    break;
                case SEMObjectType.BeidouKeyword:
                    _replaceTextObject = new ReplaceTextQt();
                    break;
                // Other object types leave _replaceTextObject unassigned.
                default:
                    break;
            }
        }

        private void InitControl()
        {
            objectType = selectedObject.ActiveObject.ObjectType;
            objectDetailType = selectedObject.ActiveObject.ObjectDetailType;
            cbPropertys.Items.AddRange(_replaceTextObject.GetEditProperties().ToArray());
            // Selects the first property group, so Find works at once.
            cbPropertys.SelectedIndex = 0;

            // These label texts are set in code after the designer applies its resources, so they
            // override the resource text.
            label2.Text = "查找文字：";
            label3.Text = "查找范围：";
        }

        private void txtFindText_TextChanged(object sender, EventArgs e)
        {
            // Text made only of whitespace keeps Find disabled, but the pattern itself is built
            // from the untrimmed text.
            btnFind.Enabled = !String.IsNullOrEmpty(txtFindText.Text.Trim());
        }

        private Regex GenerateMatchPattern()
        {

            // The text is normalized the same way as the replace text, then escaped so it matches
            // literally. For example, "a.b" becomes "a\.b" and matches only "a.b", not "axb". The
            // designer starts cboxMatchCase checked, so matching is case-sensitive by default.
            var normalizedPattern = Regex.Escape(BeidouObjectUtils.NormalizedString(txtFindText.Text));
            Regex matchPattern =
                new Regex(normalizedPattern, cboxMatchCase.Checked ? RegexOptions.None : RegexOptions.IgnoreCase);
            return matchPattern;
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            var matchPattern = GenerateMatchPattern();
            // Also sets _selectedProperties, which the replace and copy paths below depend on.
            var influenceCount = GetMatchedItemsCount(matchPattern);
            if (influenceCount == 0)
            {
                EditToolUtils.ShowInvalidAdvancedEditMessage();
                return;
            }

            if (EditToolUtils.ConfirmAdvancedEdit(influenceCount))
            {
                using (new WaitCursor(this))
                {
                    if (cboxCopy.Checked)
                    {
                        CopyAndReplaceText(matchPattern);
                    }
                    else
                    {
                        ReplaceText(matchPattern);
                    }
                }
                // The dialog closes only when the user confirms; after a decline it stays open for
                // another try.
                Close();
            }
        }

        private void ReplaceText(Regex matchPattern)
        {
            // Collects every object updated under any property, so related objects are validated
            // once at the end.
            HashSet<SEMObjectBase> allUpdatedObjs = new HashSet<SEMObjectBase>();
            Action action = () =>
            {
                TaskRunnerInstance.BeginAllProgressTasks();
                TaskRunnerInstance.BeginNewLevelProgressTask();
                //Preparing
                TaskRunnerInstance.EndProgressTask(TaskRunnerInstance.AddProgressTask(0.1));

                // Sets the running thread's cultures to the current CultureChanger culture before
                // any work.
                System.Threading.Thread.CurrentThread.CurrentCulture
                    = System.Threading.Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                foreach (string item in _selectedProperties)
                {
                    // Preparation takes 0.1 of the progress and the rest is split evenly across
                    // properties, with 20% for the query and 80% for the update. With 3 properties
                    // each gets 0.3, split into 0.06 and 0.24.
                    double phaseUnitWork = 0.9 / _selectedProperties.Count;
                    //update SEMObeject 
                    var prepareTask = TaskRunnerInstance.AddProgressTask(phaseUnitWork * 0.2);
                    QueryUpateData(item, matchPattern, out List<SEMObjectBase> objLists, out string targetProperty, out List<string> replaceResult);
                    TaskRunnerInstance.EndProgressTask(prepareTask);

                    var updateTask = TaskRunnerInstance.AddProgressTask(phaseUnitWork * 0.8);
                    // Updates only when something matched and there is exactly one result per
                    // object; otherwise this property's update task just ends.
                    if (objLists.Count > 0 && objLists.Count == replaceResult.Count)
                    {
                        AddChangedList(objLists);
                        allUpdatedObjs.UnionWith(objLists);

                        //Update
                        using (new ProgressTaskDisabler())
                        {
                            SEMObjectManagementManager.Manager.
                            UpdateObjects(objLists, targetProperty, replaceResult);
                        }
                    }

                    TaskRunnerInstance.EndProgressTask(updateTask);
                }

                TaskRunnerInstance.EndNewLevelProgressTask();
                TaskRunnerInstance.EndAllProgressTasks();
            };
            TaskRunnerInstance.RunAction(action, false, true, true);
            // Runs after RunAction returns, on every object updated in place.
            SEMObjectManagementManager.Manager.ValidateRelatedObjects(allUpdatedObjs);

        }

        /// <summary>
        /// Keeps the first object stored for each ID; later duplicates are ignored. A null sequence
        /// adds nothing.
        /// </summary>
        private void AddChangedList(IEnumerable<SEMObjectBase> semObjs)
        {
            if (semObjs == null)
            {
                return;
            }
            foreach (var item in semObjs)
            {
                if (!_changeDict.ContainsKey(item.ID))
                {
                    _changeDict.Add(item.ID, item);
                }
            }
        }

        /// <summary>
        /// The copies are built with the new text before the background action starts; the action
        /// only saves them through CopyObjects.
        /// </summary>
        private void CopyAndReplaceText(Regex matchPattern)
        {
            var results = CopyData(matchPattern);
            var autoEvent = new AutoResetEvent(false);
            Action action = () =>
            {
                System.Threading.Thread.CurrentThread.CurrentCulture
                    = System.Threading.Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                TaskRunnerInstance.BeginAllProgressTasks();
                TaskRunnerInstance.BeginNewLevelProgressTask();
                //Preparing
                TaskRunnerInstance.EndProgressTask(TaskRunnerInstance.AddProgressTask(0.1));
                //replaceing
                var replaceTask = TaskRunnerInstance.AddProgressTask(0.9);
                SEMObjectManagementManager.Manager.CopyObjects(results);
                IsAddSEMObject = true;
                TaskRunnerInstance.EndProgressTask(replaceTask);

                TaskRunnerInstance.EndNewLevelProgressTask();
                TaskRunnerInstance.EndAllProgressTasks();
                autoEvent.Set();
            };
            TaskRunnerInstance.RunAction(action, false, true, true);
            // Blocks the caller until the action signals that the copies have been saved.
            autoEvent.WaitOne();

        }


        /// <summary>
        /// The replace text is normalized like the find text, then the replacer returns the objects
        /// to change, the property to write and the new values.
        /// </summary>
        private void QueryUpateData(string property, Regex regex, out List<SEMObjectBase> updateSemObjs, out string targetProperty, out List<string> results)
        {
            string replaceText = BeidouObjectUtils.NormalizedString(txtReplaceText.Text);
            _replaceTextObject.RunReplaceText(selectedObject.SEMObjects, property, regex, replaceText,
                                                out updateSemObjs, out targetProperty, out results);
        }

        private int GetMatchedItemsCount(Regex regex)
        {
            // The combo holds EditPropertyObject items, and each can cover several properties.
            var selectObjItem = cbPropertys.SelectedItem as EditPropertyObject;
            _selectedProperties = new List<string>(selectObjItem.Properties);
            // Passes the copy flag, so the count can differ between copying and editing in place.
            return _replaceTextObject.GetMatchedItemsCount(selectedObject.SEMObjects, _selectedProperties, regex, cboxCopy.Checked);

        }

        /// <summary>
        /// Uses the properties recorded by the latest GetMatchedItemsCount call.
        /// </summary>
        private IEnumerable<SEMObjectBase> CopyData(Regex regex)
        {
            string replaceText = BeidouObjectUtils.NormalizedString(txtReplaceText.Text);
            return _replaceTextObject.CopyAndReplaceSEMOBjects(selectedObject.SEMObjects, _selectedProperties,
                                                                regex, replaceText);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeidouAdvancedReplaceTextDialog));
            this.label2 = new System.Windows.Forms.Label();
            this.txtFindText = new GarveRel.Search.Presentation.Controls.CustomTextBox();
            this.cboxMatchCase = new System.Windows.Forms.CheckBox();
            this.txtReplaceText = new GarveRel.Search.Presentation.Controls.CustomTextBox();
            this.cboxCopy = new System.Windows.Forms.CheckBox();
            this.btnFind = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnCancel = new GarveRel.Search.Presentation.Controls.SageButton();
            this.cbPropertys = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTips = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtFindText
            // 
            resources.ApplyResources(this.txtFindText, "txtFindText");
            this.txtFindText.Name = "txtFindText";
            this.txtFindText.TextChanged += new System.EventHandler(this.txtFindText_TextChanged);
            // 
            // cboxMatchCase
            // 
            resources.ApplyResources(this.cboxMatchCase, "cboxMatchCase");
            this.cboxMatchCase.Checked = true;
            this.cboxMatchCase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboxMatchCase.Name = "cboxMatchCase";
            this.cboxMatchCase.UseVisualStyleBackColor = true;
            // 
            // txtReplaceText
            // 
            resources.ApplyResources(this.txtReplaceText, "txtReplaceText");
            this.txtReplaceText.Name = "txtReplaceText";
            // 
            // cboxCopy
            // 
            resources.ApplyResources(this.cboxCopy, "cboxCopy");
            this.cboxCopy.Name = "cboxCopy";
            this.cboxCopy.UseVisualStyleBackColor = true;
            // 
            // btnFind
            // 
            resources.ApplyResources(this.btnFind, "btnFind");
            this.btnFind.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFind.ExtraTextSize = new System.Drawing.Size(2, 0);
            this.btnFind.Name = "btnFind";
            this.btnFind.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ExtraTextSize = new System.Drawing.Size(2, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cbPropertys
            // 
            resources.ApplyResources(this.cbPropertys, "cbPropertys");
            this.cbPropertys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPropertys.FormattingEnabled = true;
            this.cbPropertys.Name = "cbPropertys";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblTips
            // 
            resources.ApplyResources(this.lblTips, "lblTips");
            this.lblTips.Name = "lblTips";
            // 
            // BeidouAdvancedReplaceTextDialog
            // 
            this.AcceptButton = this.btnFind;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbPropertys);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.cboxCopy);
            this.Controls.Add(this.cboxMatchCase);
            this.Controls.Add(this.txtReplaceText);
            this.Controls.Add(this.txtFindText);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeidouAdvancedReplaceTextDialog";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label2;
        private GarveRel.Search.Presentation.Controls.CustomTextBox txtFindText;
        private System.Windows.Forms.CheckBox cboxMatchCase;
        private GarveRel.Search.Presentation.Controls.CustomTextBox txtReplaceText;
        private System.Windows.Forms.CheckBox cboxCopy;
        private GarveRel.Search.Presentation.Controls.SageButton btnFind;
        private GarveRel.Search.Presentation.Controls.SageButton btnCancel;
        private System.Windows.Forms.ComboBox cbPropertys;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblTips;
        #endregion

        /// <summary>
        /// ToString returns Text, which is what a ComboBox shows for an item.
        /// </summary>
        private class PropertyObject
        {
            public string Text { get; set; }
            public string Property { get; set; }
            public PropertyObject(string text, string property)
            {
                Text = text;
                Property = property;
            }

            public override string ToString()
            {
                return Text;
            }
        }


    }
}
