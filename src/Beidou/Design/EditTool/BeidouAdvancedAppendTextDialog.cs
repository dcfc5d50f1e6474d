/*
 * Dialog that adds a typed text at the start or end of one chosen group of text fields across the
 * current selection. The active object's type picks a helper (image ad, word ad or keyword). The
 * helper supplies the field choices, whether copies are allowed and the title, and it computes the
 * new values. On OK the dialog gathers the helper's results for every property in the chosen group
 * and asks for confirmation with the count of distinct objects affected. It then writes the values
 * in place through the object manager, or clones the objects and adds the clones with the new
 * values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Design.EditTool.AdvancedEditObject.AppendText;
using GarveRel.Beidou.Entity;
using GarveRel.DataAccess.FastReflection;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Beidou.Design.EditTool
{
    /// <summary>
    /// Puts a text before or after a text field of the selected image ads, word ads or keywords,
    /// in place or on copies (where the kind of object allows copies). ChangedList gives the
    /// objects changed in place, IsAddSEMObject tells that copies were added.
    /// </summary>
    public class BeidouAdvancedAppendTextDialog : SageForm
    {
        /// <summary>
        /// Signature of the helpers' RunAppendText: for the given objects and property it returns
        /// the objects to update, the property to write and their new values in the same order, so
        /// results[i] belongs to updateSemObjs[i].
        /// </summary>
        private delegate void AppendFunc(IEnumerable<SEMObjectBase> semObjs, string property, string appendText, bool before,
            out List<SEMObjectBase> updateSemObjs, out string targetProperty, out List<string> results);

        private readonly SelectedObject selectedObject;
        private IAdvancedAppendText appendTextObject;
        private AppendFunc append;
        /// <summary>
        /// Keyed by object ID, so an object changed through several properties is listed once.
        /// </summary>
        private Dictionary<long, SEMObjectBase> changeDict = new Dictionary<long, SEMObjectBase>();

        private Label lblProperty;
        private ComboBox cbPropertys;
        private Label lblText;
        private CustomTextBox txtAppendText;
        private RadioButton rbEnd;
        private RadioButton rbBegin;
        private CheckBox cboxCopy;
        private Button btnOK;
        private Button btnCancel;

        public BeidouAdvancedAppendTextDialog(SelectedObject selectedObj)
        {
            InitializeComponent();
            this.selectedObject = selectedObj;
            InitEditObject(selectedObj);
            if (this.appendTextObject != null)
            {
                // The combo lists the helper's EditPropertyObject entries; each can stand for
                // several properties, which are written together on OK.
                this.cbPropertys.Items.AddRange(this.appendTextObject.GetEditProperties().Cast<object>().ToArray());
                // Copying is offered only for kinds the helper marks reproducible; a disabled
                // checkbox counts as unchecked on OK.
                this.cboxCopy.Enabled = this.appendTextObject.IsReproducible();
                string titlePrompt;
                if (this.appendTextObject.TryGetTitlePrompt(out titlePrompt))
                {
                    this.Text = titlePrompt;
                }
            }
            if (this.cbPropertys.Items.Count > 0)
            {
                this.cbPropertys.SelectedIndex = 0;
            }
            this.txtAppendText.TextChanged += (sender, e) => UpdateOK();
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // Called once here so OK starts disabled while the text box is empty.
            UpdateOK();
        }

        public bool IsAddSEMObject { get; private set; }

        /// <summary>
        /// The objects changed in place, each once; a new list on each call.
        /// </summary>
        public List<SEMObjectBase> ChangedList
        {
            get { return this.changeDict.Values.ToList(); }
        }

        private void InitEditObject(SelectedObject selObj)
        {
            if (selObj == null || selObj.ActiveObject == null)
            {
                return;
            }
            // The UI mode comes from the whole selection, but the helper is chosen from the active
            // object alone; for any other active type no helper is set and OK stays disabled.
            UIMode uiMode = BeidouMobileUtil.GetUIMode(selObj.SEMObjects);
            SEMObjectBase active = selObj.ActiveObject;
            if (active is BeidouImageCreative)
            {
                AppendTextImgAd imgAd = new AppendTextImgAd(uiMode);
                this.appendTextObject = imgAd;
                this.append = imgAd.RunAppendText;
            }
            else if (active is BeidouWordCreative)
            {
                AppendTextWordAd wordAd = new AppendTextWordAd(uiMode);
                this.appendTextObject = wordAd;
                this.append = wordAd.RunAppendText;
            }
            else if (active is BeidouQTWord)
            {
                AppendTextQt qt = new AppendTextQt();
                this.appendTextObject = qt;
                this.append = qt.RunAppendText;
            }
        }

        private void UpdateOK()
        {
            // Text made only of spaces keeps OK disabled; the text actually applied is the
            // normalized one.
            this.btnOK.Enabled = this.append != null && this.cbPropertys.SelectedItem != null
                && !string.IsNullOrEmpty(this.txtAppendText.Text.Trim());
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string appendText = BeidouObjectUtils.NormalizedString(this.txtAppendText.Text);
            bool atEnd = this.rbEnd.Checked;
            bool needCopy = this.cboxCopy.Enabled && this.cboxCopy.Checked;
            // Never null here, because OK is enabled only while an entry is selected.
            string[] properties = ((EditPropertyObject)this.cbPropertys.SelectedItem).Properties;

            // Per property: the objects it changes, the property written and their new values.
            List<KeyValuePair<string, KeyValuePair<List<SEMObjectBase>, List<string>>>> changes =
                new List<KeyValuePair<string, KeyValuePair<List<SEMObjectBase>, List<string>>>>();
            HashSet<SEMObjectBase> touched = new HashSet<SEMObjectBase>();
            foreach (string property in properties)
            {
                List<SEMObjectBase> objs;
                string targetProperty;
                List<string> results;
                // Each property runs over the whole selection and the helper picks the objects it
                // applies to; the before argument is true when 添加到开头 is chosen.
                this.append(this.selectedObject.SEMObjects, property, appendText, !atEnd, out objs, out targetProperty, out results);
                if (objs.Count > 0)
                {
                    changes.Add(new KeyValuePair<string, KeyValuePair<List<SEMObjectBase>, List<string>>>(
                        targetProperty, new KeyValuePair<List<SEMObjectBase>, List<string>>(objs, results)));
                    // Each object is counted once: adding to both title and description of the
                    // same 3 ads reports 3 objects, not 6.
                    touched.UnionWith(objs);
                }
            }

            // When nothing can change, or after Cancel in the confirmation, the dialog stays open
            // and nothing is written.
            if (touched.Count == 0)
            {
                SageMessageBox.Show(this, "没有可以修改的对象。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (DialogResult.OK != SageMessageBox.Show(this, string.Format("将修改{0}个对象，是否继续？", touched.Count), "提示",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                return;
            }

            Cursor old = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (needCopy)
                {
                    CopyAndAppend(changes);
                }
                else
                {
                    foreach (var change in changes)
                    {
                        foreach (SEMObjectBase item in change.Value.Key)
                        {
                            // Only the first object seen with a given ID is kept, so ChangedList
                            // holds one entry per ID.
                            if (!this.changeDict.ContainsKey(item.ID))
                            {
                                this.changeDict.Add(item.ID, item);
                            }
                        }
                        // One update call per property, with that property's objects and values
                        // matched by position.
                        SEMObjectManagementManager.Manager.UpdateObjects(change.Value.Key, change.Key, change.Value.Value);
                    }
                    // Related objects are validated once, after every property has been written.
                    SEMObjectManagementManager.Manager.ValidateRelatedObjects(touched);
                }
            }
            finally
            {
                // Restored even when an update throws; the exception then leaves the dialog open.
                this.Cursor = old;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Adds one copy of each object a property changes, carrying the new values; the copies
        /// keep the order of the selection.
        /// </summary>
        private void CopyAndAppend(List<KeyValuePair<string, KeyValuePair<List<SEMObjectBase>, List<string>>>> changes)
        {
            // Maps each selected object to a single clone, so an object changed through two
            // properties yields one copy carrying both new values.
            Dictionary<SEMObjectBase, SEMObjectBase> copies = new Dictionary<SEMObjectBase, SEMObjectBase>();
            foreach (var change in changes)
            {
                for (int i = 0; i < change.Value.Key.Count; i++)
                {
                    SEMObjectBase source = change.Value.Key[i];
                    SEMObjectBase copy;
                    if (!copies.TryGetValue(source, out copy))
                    {
                        copy = source.Clone();
                        copies.Add(source, copy);
                    }
                    // A copy whose SetValue does not name the property (the Beidou ones) takes it through
                    // its public property of that name, as the store's update writes it.
                    if (!copy.SetValue(change.Key, change.Value.Value[i]))
                    {
                        ReflectionPropertyInfoCache.GetPropertyAccessor(copy, change.Key)?.SetValue(copy, change.Value.Value[i]);
                    }
                }
            }
            // Walks the selection rather than the dictionary so copies are added in selection
            // order; objects no property touched are left out.
            SEMObjectManagementManager.Manager.CopyObjects(
                this.selectedObject.SEMObjects.Where(copies.ContainsKey).Select(o => copies[o]).ToList());
            // Copies are not recorded in changeDict, so ChangedList stays empty in this mode.
            this.IsAddSEMObject = true;
        }

        /// <summary>
        /// btnOK has no DialogResult, so clicking it or pressing Enter runs btnOK_Click, which
        /// closes the dialog only after a change is made; Cancel and Escape close it through
        /// btnCancel's DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProperty = new Label();
            this.cbPropertys = new ComboBox();
            this.lblText = new Label();
            this.txtAppendText = new CustomTextBox();
            this.rbEnd = new RadioButton();
            this.rbBegin = new RadioButton();
            this.cboxCopy = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblProperty
            // 
            this.lblProperty.AutoSize = true;
            this.lblProperty.Location = new Point(12, 14);
            this.lblProperty.Name = "lblProperty";
            this.lblProperty.Text = "添加范围：";
            // 
            // cbPropertys
            // 
            this.cbPropertys.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPropertys.Location = new Point(90, 10);
            this.cbPropertys.Name = "cbPropertys";
            this.cbPropertys.Size = new Size(250, 21);
            this.cbPropertys.TabIndex = 0;
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Location = new Point(12, 44);
            this.lblText.Name = "lblText";
            this.lblText.Text = "添加文字：";
            // 
            // txtAppendText
            // 
            this.txtAppendText.Location = new Point(90, 40);
            this.txtAppendText.Name = "txtAppendText";
            this.txtAppendText.Size = new Size(250, 20);
            this.txtAppendText.TabIndex = 1;
            // 
            // rbEnd
            // 
            this.rbEnd.AutoSize = true;
            this.rbEnd.Checked = true;
            this.rbEnd.Location = new Point(90, 70);
            this.rbEnd.Name = "rbEnd";
            this.rbEnd.TabIndex = 2;
            this.rbEnd.Text = "添加到结尾";
            // 
            // rbBegin
            // 
            this.rbBegin.AutoSize = true;
            this.rbBegin.Location = new Point(200, 70);
            this.rbBegin.Name = "rbBegin";
            this.rbBegin.TabIndex = 3;
            this.rbBegin.Text = "添加到开头";
            // 
            // cboxCopy
            // 
            this.cboxCopy.AutoSize = true;
            this.cboxCopy.Location = new Point(90, 96);
            this.cboxCopy.Name = "cboxCopy";
            this.cboxCopy.TabIndex = 4;
            this.cboxCopy.Text = "复制后再添加";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(184, 126);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(265, 126);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            // 
            // BeidouAdvancedAppendTextDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(352, 163);
            this.Controls.Add(this.lblProperty);
            this.Controls.Add(this.cbPropertys);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.txtAppendText);
            this.Controls.Add(this.rbEnd);
            this.Controls.Add(this.rbBegin);
            this.Controls.Add(this.cboxCopy);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeidouAdvancedAppendTextDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "高级添加文字";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
