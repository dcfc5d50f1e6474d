/*
 * Lets the user pick one property group offered by the replace object and type a find text and a
 * replace text, then either rewrites matching values on the selected objects or adds edited copies
 * of them. The constructor builds the controls and fills them in InitControl. Load then runs
 * FormMemoryStorageManager.FormLoad and applies the copy and Find rules again. On Find, the chosen
 * group is captured into _selectedProperties and a literal Regex is built. The replace object
 * counts the matches, and after the user confirms, ReplaceText or CopyAndReplaceText runs under a
 * wait cursor and the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    /// <summary>
    /// Finds a text in one property (or group of properties) of the selected objects and
    /// replaces it, in place or on copies of the objects. The replace object of the objects'
    /// type lists the properties and does the matching and replacing.
    /// </summary>
    public class AdvancedReplaceTextDialog : SageForm
    {
        /// <summary>
        /// Supplies the property groups, whether copying is possible and the title prompt, and does
        /// all the counting, matching, replacing and copying; the dialog never reads or writes
        /// property values itself.
        /// </summary>
        private readonly IAdvancedReplaceText _replaceTextObject;
        private readonly SelectedObject selectedObject;
        /// <summary>
        /// Filled on each Find click from the chosen EditPropertyObject; ReplaceText and
        /// CopyAndReplaceText read it, so they only work after btnFind_Click has set it.
        /// </summary>
        private List<string> _selectedProperties;

        /// <summary>
        /// Set when the dialog added objects (replacing on copies).
        /// </summary>
        public bool IsAddSEMObject { get; private set; }

        public AdvancedReplaceTextDialog(SelectedObject selectedObj, IAdvancedReplaceText replaceTextObject)
        {
            InitializeComponent();
            this.selectedObject = selectedObj;
            this._replaceTextObject = replaceTextObject;
            // Must follow InitializeComponent, since it fills controls that method creates.
            InitControl();

            Load += AdvancedReplaceTextDialog_Load;
            Closed += AdvancedReplaceTextDialog_Closed;
        }

        private void InitControl()
        {
            // An empty list leaves nothing selected, and a Find click then returns without doing
            // anything.
            cbPropertys.Items.AddRange(_replaceTextObject.GetEditProperties().ToArray());
            if (cbPropertys.Items.Count > 0)
            {
                cbPropertys.SelectedIndex = 0;
            }
            // The remembered property choice is kept per object type.
            cbPropertys.Tag = EditToolUtils.GetMemoryKey(selectedObject.ActiveObject.ObjectDetailType);

            // Types that cannot be copied offer no copy.
            cboxCopy.Enabled = _replaceTextObject.IsReproducible();
            if (!cboxCopy.Enabled)
            {
                cboxCopy.Checked = false;
            }

            string titlePrompt;
            if (_replaceTextObject.TryGetTitlePrompt(out titlePrompt))
            {
                lblTips.Text = titlePrompt;
            }
            // Find stays off until the find text has a non-blank character; Load and TextChanged
            // re-evaluate this.
            btnFind.Enabled = false;
        }

        private void AdvancedReplaceTextDialog_Load(object sender, EventArgs e)
        {
            FormMemoryStorageManager.GetInstance().FormLoad(this);
            // Checked again after FormLoad, so whatever that call sets cannot leave copy checked
            // on a type that is not reproducible.
            if (!_replaceTextObject.IsReproducible())
            {
                cboxCopy.Checked = false;
            }
            // A text of only spaces keeps Find disabled, since "  " trims to an empty string.
            btnFind.Enabled = !string.IsNullOrEmpty(txtFindText.Text.Trim());
        }

        private void AdvancedReplaceTextDialog_Closed(object sender, EventArgs e)
        {
            FormMemoryStorageManager.GetInstance().FormClose(this);
        }

        private void txtFindText_TextChanged(object sender, EventArgs e)
        {
            btnFind.Enabled = !string.IsNullOrEmpty(txtFindText.Text.Trim());
        }

        /// <summary>
        /// The find text as a literal pattern: case-sensitive when asked, whole words only when
        /// asked.
        /// </summary>
        private Regex GenerateMatchPattern()
        {
            // Escape makes every character literal, so "a.b" matches only "a.b" and not "axb".
            string pattern = Regex.Escape(PhoenixObjectUtils.NormalizedString(txtFindText.Text));
            if (cboxMatchWord.Checked)
            {
                // With find text "cat", \b at both ends matches "cat food" but not "concatenate".
                pattern = @"\b" + pattern + @"\b";
            }
            // Match case starts checked in InitializeComponent, so a search is case-sensitive
            // unless the user unticks it.
            return new Regex(pattern, cboxMatchCase.Checked ? RegexOptions.None : RegexOptions.IgnoreCase);
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            EditPropertyObject property = cbPropertys.SelectedItem as EditPropertyObject;
            if (property == null)
            {
                return;
            }
            // A new list, so the replace methods walk their own list rather than
            // property.Properties.
            _selectedProperties = new List<string>(property.Properties);

            Regex matchPattern = GenerateMatchPattern();
            // The copy flag is passed so the count is taken for the same mode the replace will run
            // in.
            int influenceCount = _replaceTextObject.GetMatchedItemsCount(selectedObject.SEMObjects, _selectedProperties, matchPattern, cboxCopy.Checked);
            // Nothing matches: the dialog says so and stays open.
            if (influenceCount == 0)
            {
                EditToolUtils.ShowInvalidAdvancedEditMessage();
                return;
            }

            // Declining leaves the dialog open with nothing changed.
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
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Replaces the text in each chosen property of the objects and validates what changed.
        /// </summary>
        private void ReplaceText(Regex matchPattern)
        {
            // A null from NormalizedString becomes an empty string, so the replace object never
            // receives null.
            string replaceText = PhoenixObjectUtils.NormalizedString(txtReplaceText.Text) ?? string.Empty;
            HashSet<SEMObjectBase> allUpdatedObjs = new HashSet<SEMObjectBase>();
            // Each property is replaced in its own call, so an object matched in two properties is
            // updated twice, once per property.
            foreach (string property in _selectedProperties)
            {
                List<SEMObjectBase> updateSemObjs;
                string targetProperty;
                List<string> results;
                _replaceTextObject.RunReplaceText(selectedObject.SEMObjects, property, matchPattern, replaceText,
                    out updateSemObjs, out targetProperty, out results);

                // Objects are updated only when each has its own new value.
                if (updateSemObjs != null && results != null && updateSemObjs.Count > 0 && updateSemObjs.Count == results.Count)
                {
                    // Kept in a set so an object touched in several properties is validated only
                    // once.
                    allUpdatedObjs.UnionWith(updateSemObjs);
                    SEMObjectManagementManager.Manager.UpdateObjects(updateSemObjs, targetProperty, results);
                }
            }
            // Runs once after every property has been written; the set is empty when nothing was
            // updated.
            SEMObjectManagementManager.Manager.ValidateRelatedObjects(allUpdatedObjs);
        }

        /// <summary>
        /// Adds copies of the matching objects with the text replaced.
        /// </summary>
        private void CopyAndReplaceText(Regex matchPattern)
        {
            string replaceText = PhoenixObjectUtils.NormalizedString(txtReplaceText.Text) ?? string.Empty;
            IEnumerable<SEMObjectBase> copies = _replaceTextObject.CopyAndReplaceSEMOBjects(selectedObject.SEMObjects,
                _selectedProperties, matchPattern, replaceText);
            SEMObjectManagementManager.Manager.CopyObjects(copies);
            // Set only after CopyObjects returns; replacing in place leaves it false.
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
        /// The find box's TextChanged and Find's Click are wired here, while Load and Closed are
        /// wired in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFindText = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbPropertys = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtReplaceText = new System.Windows.Forms.TextBox();
            this.cboxMatchCase = new System.Windows.Forms.CheckBox();
            this.cboxMatchWord = new System.Windows.Forms.CheckBox();
            this.cboxCopy = new System.Windows.Forms.CheckBox();
            this.lblTips = new System.Windows.Forms.Label();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 15);
            this.label2.Name = "label2";
            this.label2.Text = SR.AdvancedReplaceText_FindText;
            //
            // txtFindText
            //
            this.txtFindText.Location = new System.Drawing.Point(100, 12);
            this.txtFindText.Name = "txtFindText";
            this.txtFindText.Size = new System.Drawing.Size(260, 21);
            this.txtFindText.TabIndex = 0;
            this.txtFindText.TextChanged += new System.EventHandler(this.txtFindText_TextChanged);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 45);
            this.label3.Name = "label3";
            this.label3.Text = SR.AdvancedReplaceText_FindRange;
            //
            // cbPropertys
            //
            this.cbPropertys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPropertys.FormattingEnabled = true;
            this.cbPropertys.Location = new System.Drawing.Point(100, 42);
            this.cbPropertys.Name = "cbPropertys";
            this.cbPropertys.Size = new System.Drawing.Size(260, 21);
            this.cbPropertys.TabIndex = 1;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 75);
            this.label4.Name = "label4";
            this.label4.Text = SR.AdvancedReplaceText_ReplaceWith;
            //
            // txtReplaceText
            //
            this.txtReplaceText.Location = new System.Drawing.Point(100, 72);
            this.txtReplaceText.Name = "txtReplaceText";
            this.txtReplaceText.Size = new System.Drawing.Size(260, 21);
            this.txtReplaceText.TabIndex = 2;
            //
            // cboxMatchCase
            //
            this.cboxMatchCase.AutoSize = true;
            this.cboxMatchCase.Checked = true;
            this.cboxMatchCase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboxMatchCase.Location = new System.Drawing.Point(100, 102);
            this.cboxMatchCase.Name = "cboxMatchCase";
            this.cboxMatchCase.TabIndex = 3;
            this.cboxMatchCase.Text = SR.AdvancedReplaceText_MatchCase;
            this.cboxMatchCase.UseVisualStyleBackColor = true;
            //
            // cboxMatchWord
            //
            this.cboxMatchWord.AutoSize = true;
            this.cboxMatchWord.Location = new System.Drawing.Point(230, 102);
            this.cboxMatchWord.Name = "cboxMatchWord";
            this.cboxMatchWord.TabIndex = 4;
            this.cboxMatchWord.Text = SR.AdvancedReplaceText_MatchWord;
            this.cboxMatchWord.UseVisualStyleBackColor = true;
            //
            // cboxCopy
            //
            this.cboxCopy.AutoSize = true;
            this.cboxCopy.Location = new System.Drawing.Point(100, 127);
            this.cboxCopy.Name = "cboxCopy";
            this.cboxCopy.TabIndex = 5;
            this.cboxCopy.Text = SR.AdvancedEdit_CopyObjects;
            this.cboxCopy.UseVisualStyleBackColor = true;
            //
            // lblTips
            //
            this.lblTips.Location = new System.Drawing.Point(12, 155);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(348, 30);
            //
            // btnFind
            //
            this.btnFind.Location = new System.Drawing.Point(204, 192);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 25);
            this.btnFind.TabIndex = 6;
            this.btnFind.Text = SR.AdvancedEdit_OK;
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(285, 192);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = SR.AdvancedEdit_Cancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // AdvancedReplaceTextDialog
            //
            this.AcceptButton = this.btnFind;
            this.CancelButton = this.btnCancel;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 229);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.cboxCopy);
            this.Controls.Add(this.cboxMatchWord);
            this.Controls.Add(this.cboxMatchCase);
            this.Controls.Add(this.txtReplaceText);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbPropertys);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtFindText);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedReplaceTextDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = SR.AdvancedReplaceText_Title;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFindText;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbPropertys;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtReplaceText;
        private System.Windows.Forms.CheckBox cboxMatchCase;
        private System.Windows.Forms.CheckBox cboxMatchWord;
        private System.Windows.Forms.CheckBox cboxCopy;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Button btnCancel;

        #endregion
    }
}
