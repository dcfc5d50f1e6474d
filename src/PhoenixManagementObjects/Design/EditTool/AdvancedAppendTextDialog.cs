/*
 * Dialog that puts a text before or after chosen properties of the selected objects, either in
 * place or on copies. InitControl fills the property list from the append object and works out
 * whether copying is allowed. Load then runs FormMemoryStorageManager and, for non-copyable types,
 * clears the copy box again. On OK, the append object counts the affected objects, the user
 * confirms, and then AppendText updates the objects or CopyAndAppendText adds copies. Both go
 * through the object manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    /// <summary>
    /// Puts a text before or after the value of one property (or group of properties) of the
    /// selected objects, in place or on copies of the objects. The append object of the objects'
    /// type lists the properties and builds the new values.
    /// </summary>
    public class AdvancedAppendTextDialog : SageForm
    {
        private readonly IAdvancedAppendText _appendTextObject;
        private readonly SelectedObject selectedObject;
        /// <summary>
        /// Filled on OK from the chosen list entry. It holds every property that entry covers.
        /// </summary>
        private List<string> _selectedProperties;

        /// <summary>
        /// Set when the dialog added objects (appending on copies).
        /// </summary>
        public bool IsAddSEMObject { get; private set; }

        /// <summary>
        /// InitControl runs before Load, so the defaults it sets are in place when FormLoad runs.
        /// </summary>
        public AdvancedAppendTextDialog(SelectedObject selectedObj, IAdvancedAppendText appendTextObject)
        {
            InitializeComponent();
            this.selectedObject = selectedObj;
            this._appendTextObject = appendTextObject;
            InitControl();

            Load += AdvancedAppendTextDialog_Load;
            Closed += AdvancedAppendTextDialog_Closed;
        }

        private void InitControl()
        {
            // Items are the append object's editable properties. An empty list leaves nothing
            // selected, and OK then returns without doing anything.
            cbPropertys.Items.AddRange(_appendTextObject.GetEditProperties().ToArray());
            if (cbPropertys.Items.Count > 0)
            {
                cbPropertys.SelectedIndex = 0;
            }
            // The remembered property choice is kept per object type.
            cbPropertys.Tag = EditToolUtils.GetMemoryKey(selectedObject.ActiveObject.ObjectDetailType);

            // Types that cannot be copied offer no copy.
            cboxCopy.Enabled = _appendTextObject.IsReproducible();
            if (!cboxCopy.Enabled)
            {
                cboxCopy.Checked = false;
            }

            string titlePrompt;
            if (_appendTextObject.TryGetTitlePrompt(out titlePrompt))
            {
                lblTips.Text = titlePrompt;
            }
            btnOK.Enabled = false;
        }

        /// <summary>
        /// The copy box is cleared again after FormLoad, so a non-copyable type never starts with
        /// copy ticked, whatever state FormLoad leaves.
        /// </summary>
        private void AdvancedAppendTextDialog_Load(object sender, EventArgs e)
        {
            FormMemoryStorageManager.GetInstance().FormLoad(this);
            if (!_appendTextObject.IsReproducible())
            {
                cboxCopy.Checked = false;
            }
            btnOK.Enabled = !string.IsNullOrEmpty(txtAppendText.Text);
        }

        private void AdvancedAppendTextDialog_Closed(object sender, EventArgs e)
        {
            FormMemoryStorageManager.GetInstance().FormClose(this);
        }

        private void txtAppendText_TextChanged(object sender, EventArgs e)
        {
            // Any non-empty text, including spaces only, enables OK.
            btnOK.Enabled = !string.IsNullOrEmpty(txtAppendText.Text);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // One entry can stand for several properties. All of them are processed.
            EditPropertyObject property = cbPropertys.SelectedItem as EditPropertyObject;
            if (property == null)
            {
                return;
            }
            _selectedProperties = new List<string>(property.Properties);

            // The count depends on the copy choice, because the append object is told whether
            // copies will be made.
            int influenceCount = _appendTextObject.GetAppendItemsCount(selectedObject.SEMObjects, _selectedProperties, cboxCopy.Checked);
            // No object takes the text: the dialog says so and stays open.
            if (influenceCount == 0)
            {
                EditToolUtils.ShowInvalidAdvancedEditMessage();
                return;
            }

            // If the user declines, the dialog stays open and nothing changes.
            if (EditToolUtils.ConfirmAdvancedEdit(influenceCount))
            {
                using (new WaitCursor(this))
                {
                    if (cboxCopy.Checked)
                    {
                        CopyAndAppendText();
                    }
                    else
                    {
                        AppendText();
                    }
                }
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Appends the text to each chosen property of the objects and validates what changed.
        /// </summary>
        private void AppendText()
        {
            // A set, so an object changed through several properties is validated only once.
            HashSet<SEMObjectBase> allUpdatedObjs = new HashSet<SEMObjectBase>();
            foreach (string property in _selectedProperties)
            {
                List<SEMObjectBase> updateSemObjs;
                string targetProperty;
                List<string> results;
                _appendTextObject.RunAppendText(selectedObject.SEMObjects, property, txtAppendText.Text, rboxBefore.Checked,
                    out updateSemObjs, out targetProperty, out results);

                // Objects are updated only when each has its own new value.
                if (updateSemObjs.Count > 0 && updateSemObjs.Count == results.Count)
                {
                    allUpdatedObjs.UnionWith(updateSemObjs);
                    // Values are paired with objects by position.
                    SEMObjectManagementManager.Manager.UpdateObjects(updateSemObjs, targetProperty, results);
                }
            }
            // Validation runs once, after all properties are written, and is called even when
            // nothing was updated.
            SEMObjectManagementManager.Manager.ValidateRelatedObjects(allUpdatedObjs);
        }

        /// <summary>
        /// Adds copies of the objects with the text appended.
        /// </summary>
        private void CopyAndAppendText()
        {
            IEnumerable<SEMObjectBase> copies = _appendTextObject.CopyAndAppendSEMObjects(selectedObject.SEMObjects,
                _selectedProperties, txtAppendText.Text, rboxBefore.Checked);
            SEMObjectManagementManager.Manager.CopyObjects(copies);
            IsAddSEMObject = true;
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
        /// rboxBefore starts checked, and the two radios share the form, so they are exclusive.
        /// Only rboxBefore is read. btnOK has no DialogResult, so Enter or a click runs
        /// btnOK_Click, which closes the form only after the edit is done.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label3 = new System.Windows.Forms.Label();
            this.cbPropertys = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAppendText = new System.Windows.Forms.TextBox();
            this.rboxBefore = new System.Windows.Forms.RadioButton();
            this.rboxBehind = new System.Windows.Forms.RadioButton();
            this.cboxCopy = new System.Windows.Forms.CheckBox();
            this.lblTips = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 15);
            this.label3.Name = "label3";
            this.label3.Text = SR.AdvancedAppendText_Range;
            //
            // cbPropertys
            //
            this.cbPropertys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPropertys.FormattingEnabled = true;
            this.cbPropertys.Location = new System.Drawing.Point(100, 12);
            this.cbPropertys.Name = "cbPropertys";
            this.cbPropertys.Size = new System.Drawing.Size(260, 21);
            this.cbPropertys.TabIndex = 0;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Text = SR.AdvancedAppendText_Text;
            //
            // txtAppendText
            //
            this.txtAppendText.Location = new System.Drawing.Point(100, 42);
            this.txtAppendText.Name = "txtAppendText";
            this.txtAppendText.Size = new System.Drawing.Size(260, 21);
            this.txtAppendText.TabIndex = 1;
            this.txtAppendText.TextChanged += new System.EventHandler(this.txtAppendText_TextChanged);
            //
            // rboxBefore
            //
            this.rboxBefore.AutoSize = true;
            this.rboxBefore.Checked = true;
            this.rboxBefore.Location = new System.Drawing.Point(100, 72);
            this.rboxBefore.Name = "rboxBefore";
            this.rboxBefore.TabIndex = 2;
            this.rboxBefore.TabStop = true;
            this.rboxBefore.Text = SR.AdvancedAppendText_Before;
            this.rboxBefore.UseVisualStyleBackColor = true;
            //
            // rboxBehind
            //
            this.rboxBehind.AutoSize = true;
            this.rboxBehind.Location = new System.Drawing.Point(230, 72);
            this.rboxBehind.Name = "rboxBehind";
            this.rboxBehind.TabIndex = 3;
            this.rboxBehind.Text = SR.AdvancedAppendText_Behind;
            this.rboxBehind.UseVisualStyleBackColor = true;
            //
            // cboxCopy
            //
            this.cboxCopy.AutoSize = true;
            this.cboxCopy.Location = new System.Drawing.Point(100, 100);
            this.cboxCopy.Name = "cboxCopy";
            this.cboxCopy.TabIndex = 4;
            this.cboxCopy.Text = SR.AdvancedEdit_CopyObjects;
            this.cboxCopy.UseVisualStyleBackColor = true;
            //
            // lblTips
            //
            this.lblTips.Location = new System.Drawing.Point(12, 128);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(348, 30);
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(204, 165);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = SR.AdvancedEdit_OK;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(285, 165);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = SR.AdvancedEdit_Cancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // AdvancedAppendTextDialog
            //
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 202);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.cboxCopy);
            this.Controls.Add(this.rboxBehind);
            this.Controls.Add(this.rboxBefore);
            this.Controls.Add(this.txtAppendText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbPropertys);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedAppendTextDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = SR.AdvancedAppendText_Title;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbPropertys;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtAppendText;
        private System.Windows.Forms.RadioButton rboxBefore;
        private System.Windows.Forms.RadioButton rboxBehind;
        private System.Windows.Forms.CheckBox cboxCopy;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        #endregion
    }
}
