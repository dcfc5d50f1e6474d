/*
 * Edits phrase and exact negative keywords in two multi-line boxes, either as plain lists or for a
 * set of ad groups. For ad groups, the constructor wraps each group in a
 * SEMObjectNegativeWordEntity, hands every entity the words all groups share, and shows only those
 * shared words. After the dialog closes, the caller asks TryGetNegativeWordsNeedUpdate and
 * TryGetExactNegativeWordsNeedUpdate. Each of these first pushes the entered words into the
 * entities through NegativeWordUtility, then returns only the groups whose list changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.EditTool.NegativeWord;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    /// <summary>
    /// Edits negative keywords, phrase and exact, one a line. Opened on two lists it edits them
    /// (ExcludeWords, ExactNegativeWord give them back). Opened on several ad groups it shows the
    /// words they all share; on OK either every ad group gets the lists entered ("replace") or
    /// each keeps its own other words and gets the entered ones added, shared words removed in the
    /// box being removed from all ("merge"). TryGet…NeedUpdate then give the ad groups whose list
    /// changed and their new lists.
    /// </summary>
    public class PhoenixExcludeKeywordEditor : SageForm
    {
        /// <summary>
        /// Null when built from plain lists; both TryGet methods use that to return false.
        /// </summary>
        private readonly List<SEMObjectNegativeWordEntity> entities;
        private Label lblPhrase;
        private TextBox txtPhrase;
        private Label lblExact;
        private TextBox txtExact;
        private RadioButton rbMerge;
        private RadioButton rbReplace;
        private SageButton btnOK;
        private SageButton btnCancel;

        public PhoenixExcludeKeywordEditor(string[] excludeWords, string[] exactNegativeWords)
        {
            InitializeComponent(false);
            this.txtPhrase.Lines = excludeWords ?? new string[0];
            this.txtExact.Lines = exactNegativeWords ?? new string[0];
        }

        public PhoenixExcludeKeywordEditor(IEnumerable<PhoenixAdGroup> adGroups)
        {
            // Each entity holds the ad group with its current lists, so later changes can be
            // compared against them.
            this.entities = adGroups.Select(a => new SEMObjectNegativeWordEntity(a, a.ExcludeWord, a.ExactNegativeWord)).ToList();
            // The merge/replace choice is shown only for more than one ad group; otherwise merge
            // stays checked.
            InitializeComponent(this.entities.Count > 1);

            HashSet<string> commonWords = NegativeWordUtility.GetCommonNegativeWords(this.entities);
            HashSet<string> commonExactWords = NegativeWordUtility.GetCommonExactNegativeWords(this.entities);
            foreach (SEMObjectNegativeWordEntity entity in this.entities)
            {
                // Each entity gets the shared sets before the boxes are filled, so a merge can
                // tell its own words from the shared ones the boxes show.
                entity.SetRemainingNegativeWords(commonWords);
                entity.SetRemainingExactNegativeWords(commonExactWords);
            }
            // Sorted, so the box order does not depend on the order of the set.
            this.txtPhrase.Lines = commonWords.OrderBy(w => w).ToArray();
            this.txtExact.Lines = commonExactWords.OrderBy(w => w).ToArray();
        }

        /// <summary>The phrase negative words entered.</summary>
        public string[] ExcludeWords
        {
            get { return GetWords(this.txtPhrase); }
        }

        /// <summary>The exact negative words entered.</summary>
        public string[] ExactNegativeWord
        {
            get { return GetWords(this.txtExact); }
        }

        /// <summary>
        /// The ad groups whose phrase negative words change and their new lists (string[]); false
        /// when none changes or the editor was opened on plain lists.
        /// </summary>
        public bool TryGetNegativeWordsNeedUpdate(out List<SEMObjectBase> updatedObjects, out List<object> updatedValues)
        {
            updatedObjects = new List<SEMObjectBase>();
            updatedValues = new List<object>();
            if (this.entities == null)
            {
                return false;
            }

            // Replace is chosen only when rbReplace is checked; with it unchecked or hidden, the
            // words are merged.
            NegativeWordUtility.SetNewNegativeWords(this.entities, this.ExcludeWords, this.rbReplace.Checked);
            // Only entities whose list differs after the update are returned, each paired with its
            // new list at the same index.
            foreach (SEMObjectNegativeWordEntity entity in this.entities.Where(e => e.CheckNegativeWordsModified()))
            {
                updatedObjects.Add(entity.SEMObject);
                updatedValues.Add(entity.NewNegativeWords);
            }
            return updatedObjects.Count > 0;
        }

        /// <summary>
        /// As TryGetNegativeWordsNeedUpdate, for the exact negative words.
        /// </summary>
        public bool TryGetExactNegativeWordsNeedUpdate(out List<SEMObjectBase> updatedObjects, out List<object> updatedValues)
        {
            updatedObjects = new List<SEMObjectBase>();
            updatedValues = new List<object>();
            if (this.entities == null)
            {
                return false;
            }

            NegativeWordUtility.SetNewExactNegativeWords(this.entities, this.ExactNegativeWord, this.rbReplace.Checked);
            foreach (SEMObjectNegativeWordEntity entity in this.entities.Where(e => e.CheckExactNegativeWordsModified()))
            {
                updatedObjects.Add(entity.SEMObject);
                updatedValues.Add(entity.NewExactNegativeWords);
            }
            return updatedObjects.Count > 0;
        }

        /// <summary>
        /// Trimmed non-blank lines, each word once ignoring case.
        /// </summary>
        private static string[] GetWords(TextBox textBox)
        {
            // The case-insensitive Distinct keeps the first spelling, so "Shoe" then "shoe" gives
            // only "Shoe".
            return textBox.Lines.Select(x => x.Trim()).Where(x => x.Length > 0).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
        }

        /// <summary>
        /// showMode shows the radio buttons and moves the buttons 28 px down, so the client height
        /// is 262 + 37 = 299 without them and 327 with them. OK and Cancel close through their
        /// DialogResult with no checks. AcceptButton is null, so Enter adds a line instead of
        /// closing the dialog.
        /// </summary>
        private void InitializeComponent(bool showMode)
        {
            this.lblPhrase = new Label();
            this.txtPhrase = new TextBox();
            this.lblExact = new Label();
            this.txtExact = new TextBox();
            this.rbMerge = new RadioButton();
            this.rbReplace = new RadioButton();
            this.btnOK = new SageButton();
            this.btnCancel = new SageButton();
            this.SuspendLayout();

            this.lblPhrase.AutoSize = true;
            this.lblPhrase.Location = new Point(12, 10);
            this.lblPhrase.Text = SR.Property_ExcludeWord_Phrase;

            this.txtPhrase.AcceptsReturn = true;
            this.txtPhrase.Multiline = true;
            this.txtPhrase.ScrollBars = ScrollBars.Vertical;
            this.txtPhrase.Location = new Point(12, 32);
            this.txtPhrase.Size = new Size(220, 220);
            this.txtPhrase.TabIndex = 0;

            this.lblExact.AutoSize = true;
            this.lblExact.Location = new Point(248, 10);
            this.lblExact.Text = SR.Property_ExcludeWord_Exact;

            this.txtExact.AcceptsReturn = true;
            this.txtExact.Multiline = true;
            this.txtExact.ScrollBars = ScrollBars.Vertical;
            this.txtExact.Location = new Point(248, 32);
            this.txtExact.Size = new Size(220, 220);
            this.txtExact.TabIndex = 1;

            int y = 262;
            this.rbMerge.AutoSize = true;
            this.rbMerge.Location = new Point(12, y);
            this.rbMerge.Text = "保留各自的其他否定关键词";
            this.rbMerge.Checked = true;
            this.rbMerge.Visible = showMode;

            this.rbReplace.AutoSize = true;
            this.rbReplace.Location = new Point(248, y);
            this.rbReplace.Text = "全部替换为以上否定关键词";
            this.rbReplace.Visible = showMode;

            if (showMode)
            {
                y += 28;
            }

            this.btnOK.Location = new Point(312, y);
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "确定";
            this.btnOK.DialogResult = DialogResult.OK;

            this.btnCancel.Location = new Point(393, y);
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.AcceptButton = null;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(480, y + 37);
            this.Controls.Add(this.lblPhrase);
            this.Controls.Add(this.txtPhrase);
            this.Controls.Add(this.lblExact);
            this.Controls.Add(this.txtExact);
            this.Controls.Add(this.rbMerge);
            this.Controls.Add(this.rbReplace);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = SR.Campaign_Column_ExcludeWord;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
