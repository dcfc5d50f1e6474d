using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Panel below a grid that edits the objects selected in it. SetSource hands it the
    /// selection (a SelectedObject); SetControlValue then fills the controls through one of the
    /// Set*ModeControlValue hooks: none (nothing selected), single (one object), multiple
    /// (several objects) or all (every object of the list). Edits go back through SetProperty:
    /// the SEMObjectPropertyUpdate names the stored properties and objects, the manager stores
    /// them, and SEMObjectPropertyChanged tells the page to refresh.
    /// </summary>
    public class SEMObjectEditorBase : SageUserControl
    {
        /// <summary>
        /// The selection shown (a SelectedObject, or null).
        /// </summary>
        protected object selectObject;

        /// <summary>
        /// Set while the controls are filled from the selection, so change handlers do not write
        /// the values back.
        /// </summary>
        protected bool ignoreEvent;

        /// <summary>
        /// What the editor's page lists.
        /// </summary>
        protected QuickEditorSourceObject parentSource;

        /// <summary>
        /// The property input boxes of the editor (set by editors that keep a list of them).
        /// </summary>
        protected SEMObjectInputTypePropertyEditor[] AllEdits;

        private readonly HashSet<SEMObjectInputTypePropertyEditor> managedEdits = new HashSet<SEMObjectInputTypePropertyEditor>();

        /// <summary>
        /// Raised after properties of the selection were stored.
        /// </summary>
        public event Action SEMObjectPropertyChanged;

        /// <summary>
        /// Raised after a tool of the editor added objects.
        /// </summary>
        public event Action SEMObjectsAdded;

        /// <summary>
        /// Raised with the validation results of the selection, for the error list.
        /// </summary>
        public event Action<SEMObjectPropertyErrorResultList> SetErrorInfoControl;

        /// <summary>
        /// Raised with the validation results of the selection, for marking the input boxes.
        /// </summary>
        public event Action<SEMObjectPropertyErrorResultList> SetTextBoxError;

        /// <summary>
        /// Called with the property name when an input box gets the focus.
        /// </summary>
        public event Action<string> EditFocusedCallback;

        /// <summary>
        /// Called with the property name when an input box loses the focus.
        /// </summary>
        public event Action<string> EditLeavedCallback;

        public SEMObjectEditorBase()
            : this(null, null)
        {
        }

        public SEMObjectEditorBase(SelectedObject source)
            : this(source, null)
        {
        }

        public SEMObjectEditorBase(SelectedObject source, QuickEditorSourceObject parentSource)
        {
            this.selectObject = source;
            this.parentSource = parentSource;
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        /// <summary>
        /// Names the stored properties behind an edited property (null: the property itself).
        /// </summary>
        public SEMObjectPropertyUpdateBase SEMObjectPropertyUpdate { get; set; }

        /// <summary>
        /// The selection shown, or null.
        /// </summary>
        public SelectedObject SelectedObject
        {
            get { return selectObject as SelectedObject; }
        }

        /// <summary>
        /// Whether the link to the monitoring folders is off.
        /// </summary>
        public bool DisableMonitoringFolders { get; set; }

        /// <summary>
        /// Whether a border line is drawn under the editor.
        /// </summary>
        public new bool HasBorder
        {
            get { return BorderAnchor != EditorBorderAnchorStyles.None; }
            set { BorderAnchor = value ? EditorBorderAnchorStyles.Bottom : EditorBorderAnchorStyles.None; }
        }

        /// <summary>
        /// Height the editor keeps at least.
        /// </summary>
        protected virtual int MinHeight
        {
            get { return MinimumSize.Height; }
        }

        /// <summary>
        /// Connects the editor's input boxes (those found among its controls).
        /// </summary>
        public virtual void BindControlData()
        {
            ChildControlBehaveManagement(FindEdits(this).ToArray());
        }

        /// <summary>
        /// Makes the boxes report their entries to SEMObjectInputTypePropertyEditor_ValueChanged
        /// and their focus to EditFocusedCallback / EditLeavedCallback. A box is connected once
        /// (also when its editor connected its focus itself).
        /// </summary>
        protected void ChildControlBehaveManagement(params SEMObjectInputTypePropertyEditor[] edits)
        {
            foreach (SEMObjectInputTypePropertyEditor edit in edits)
            {
                if (edit == null || !managedEdits.Add(edit))
                {
                    continue;
                }
                edit.ValueChanged += SEMObjectInputTypePropertyEditor_ValueChanged;
                edit.FocusedCallback -= TextBoxFocusedCallback;
                edit.FocusedCallback += TextBoxFocusedCallback;
                edit.LeavedCallback -= TextBoxLeavedCallback;
                edit.LeavedCallback += TextBoxLeavedCallback;
            }
        }

        private static IEnumerable<SEMObjectInputTypePropertyEditor> FindEdits(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                SEMObjectInputTypePropertyEditor edit = control as SEMObjectInputTypePropertyEditor;
                if (edit != null)
                {
                    yield return edit;
                }
                foreach (SEMObjectInputTypePropertyEditor child in FindEdits(control))
                {
                    yield return child;
                }
            }
        }

        protected void TextBoxFocusedCallback(string propertyName)
        {
            Action<string> callback = EditFocusedCallback;
            if (callback != null)
            {
                callback(propertyName);
            }
        }

        protected void TextBoxLeavedCallback(string propertyName)
        {
            Action<string> callback = EditLeavedCallback;
            if (callback != null)
            {
                callback(propertyName);
            }
        }

        /// <summary>
        /// Stores an entry of an input box on the selection.
        /// </summary>
        protected virtual void SEMObjectInputTypePropertyEditor_ValueChanged(object sender, string propertyName, object value)
        {
            if (ignoreEvent || string.IsNullOrEmpty(propertyName))
            {
                return;
            }
            SetProperty(propertyName, value);
        }

        /// <summary>
        /// Hands the editor a selection (a SelectedObject, or null) without showing it.
        /// </summary>
        public virtual void SetSource(object source)
        {
            this.selectObject = source;
        }

        /// <summary>
        /// Shows a selection and its validation results.
        /// </summary>
        public virtual void RefreshControl(object source)
        {
            SetSource(source);
            SetControlValue();
            UpdateValidationResult();
        }

        /// <summary>
        /// Fills the controls from the selection through the hook of its mode, then lays the editor
        /// out for the rows the fill shows or hides (the keyword editor's PC URL row).
        /// </summary>
        public void SetControlValue()
        {
            FillControlValue();
            ResizePanelSize();
        }

        private void FillControlValue()
        {
            SelectedObject selected = selectObject as SelectedObject;
            if (selected == null || selected.SEMObjects == null || selected.SEMObjects.Count == 0)
            {
                SetNoneModeControlValue();
                return;
            }

            switch (selected.SelectMode)
            {
                case SourceMode.All:
                case SourceMode.AllSelected:
                case SourceMode.ALLCell:
                case SourceMode.MultiSelectedAll:
                    SetAllModeControlValue();
                    return;
                case SourceMode.Multiple:
                case SourceMode.Multi:
                case SourceMode.MultiSelect:
                case SourceMode.MultiSelected:
                case SourceMode.MultiCell:
                case SourceMode.PartSelected:
                    SetMultipleModeControlValue();
                    return;
                case SourceMode.None:
                case SourceMode.Empty:
                    SetNoneModeControlValue();
                    return;
            }

            if (selected.SEMObjects.Count > 1)
            {
                SetMultipleModeControlValue();
            }
            else
            {
                SetSingleModeControlValue();
            }
        }

        /// <summary>
        /// Shows the selection again (e.g. after a change of language).
        /// </summary>
        protected void UpdateControlValue()
        {
            SetControlValue();
        }

        protected virtual void SetSingleModeControlValue()
        {
        }

        protected virtual void SetMultipleModeControlValue()
        {
        }

        protected virtual void SetAllModeControlValue()
        {
        }

        protected virtual void SetNoneModeControlValue()
        {
        }

        /// <summary>
        /// Hands the validation results of the shown object to the error list and the input
        /// boxes; with several objects the lists are emptied.
        /// </summary>
        protected virtual void UpdateValidationResult()
        {
            SEMObjectPropertyErrorResultList errors = new SEMObjectPropertyErrorResultList();
            SelectedObject selected = selectObject as SelectedObject;
            if (selected != null && selected.SEMObjects != null && selected.SEMObjects.Count == 1 && selected.ActiveObject != null)
            {
                errors.BuildErrorListFrom(selected.ActiveObject.ValidationErrors);
                errors.SingleOrNot = true;
            }

            Action<SEMObjectPropertyErrorResultList> errorInfo = SetErrorInfoControl;
            if (errorInfo != null)
            {
                errorInfo(errors);
            }
            Action<SEMObjectPropertyErrorResultList> textBoxError = SetTextBoxError;
            if (textBoxError != null)
            {
                textBoxError(errors);
            }
        }

        /// <summary>
        /// Marks the input boxes whose property has a validation result.
        /// </summary>
        public virtual void SetAllTextBoxErrors(SEMObjectPropertyErrorResultList errors)
        {
            IEnumerable<SEMObjectInputTypePropertyEditor> edits = AllEdits ?? FindEdits(this).ToArray();
            foreach (SEMObjectInputTypePropertyEditor edit in edits)
            {
                if (edit == null)
                {
                    continue;
                }
                edit.SetErrorInfo(errors);
            }
        }

        /// <summary>
        /// Puts the focus on the first input box that can take it.
        /// </summary>
        public void SetFocusColor()
        {
            IEnumerable<SEMObjectInputTypePropertyEditor> edits = AllEdits ?? FindEdits(this).ToArray();
            SEMObjectInputTypePropertyEditor first = edits.FirstOrDefault(e => e != null && e.Enabled && e.Visible && !e.ReadOnly);
            if (first != null)
            {
                first.Focus();
            }
        }

        /// <summary>
        /// Focuses the control that edits the named property.
        /// </summary>
        public virtual void SelectedEditorControl(string propertyName)
        {
            IEnumerable<SEMObjectInputTypePropertyEditor> edits = AllEdits ?? FindEdits(this).ToArray();
            SelectedEditorControl(edits.FirstOrDefault(e => e != null && e.PropertyName == propertyName));
        }

        /// <summary>
        /// Focuses a control of the editor and selects its text (null: nothing).
        /// </summary>
        protected void SelectedEditorControl(Control control)
        {
            if (control == null || !control.CanFocus)
            {
                return;
            }
            control.Focus();
            TextBoxBase textBox = control as TextBoxBase;
            if (textBox != null)
            {
                textBox.SelectAll();
            }
        }

        /// <summary>
        /// Whether the advanced edit tools may work on the selection: something is selected
        /// and nothing of it is locked.
        /// </summary>
        public virtual bool CanAdvancedEditor()
        {
            SelectedObject selected = selectObject as SelectedObject;
            return selected != null && selected.SEMObjects != null && selected.SEMObjects.Count > 0
                && selected.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) == null;
        }

        public virtual void ShowAdvancedReplaceText()
        {
        }

        public virtual void ShowAdvancedAppendText()
        {
        }

        public virtual void ShowAdvancedUrl()
        {
        }

        public virtual void ShowAdvancedBid()
        {
        }

        /// <summary>
        /// Stores a property on the selection.
        /// </summary>
        protected void SetProperty(Enum property, object currentValue)
        {
            SetProperty(property.ToString(), currentValue);
        }

        /// <summary>
        /// Stores a property on the selection.
        /// </summary>
        protected virtual void SetProperty(string propertyName, object currentValue)
        {
            SetProperty(selectObject, propertyName, currentValue);
        }

        /// <summary>
        /// Stores a property on the objects of obj (a SelectedObject): the update object names
        /// the stored properties and objects, the manager stores the value on them.
        /// </summary>
        protected virtual void SetProperty(object obj, string propertyName, object currentValue)
        {
            SelectedObject selected = obj as SelectedObject;
            if (selected == null || selected.SEMObjects == null || selected.SEMObjects.Count == 0)
            {
                return;
            }

            List<KeyValuePair<string, IEnumerable<SEMObjectBase>>> updateData;
            if (SEMObjectPropertyUpdate != null
                && SEMObjectPropertyUpdate.TryQueryUpdateData(selected.SEMObjects, propertyName, out updateData))
            {
                foreach (KeyValuePair<string, IEnumerable<SEMObjectBase>> item in updateData)
                {
                    SEMObjectManagementManager.Manager.UpdateObjects(item.Value, item.Key, currentValue);
                }
            }
            else
            {
                SEMObjectManagementManager.Manager.UpdateObjects(selected.SEMObjects, propertyName, currentValue);
            }
            OnSEMObjectPropertyChanged();
        }

        /// <summary>
        /// Stores one value each on several objects (values[i] on objects[i]).
        /// </summary>
        protected void SetMulityObjProperties(List<SEMObjectBase> objects, string propertyName, List<object> values)
        {
            if (objects == null || objects.Count == 0)
            {
                return;
            }
            SEMObjectManagementManager.Manager.UpdateObjects(objects, propertyName, values);
            OnSEMObjectPropertyChanged();
        }

        /// <summary>
        /// Tells the page that properties of the selection were stored.
        /// </summary>
        protected virtual void OnSEMObjectPropertyChanged()
        {
            Action handler = SEMObjectPropertyChanged;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Tells the page that objects were added.
        /// </summary>
        public void OnSEMObjectAdded()
        {
            Action handler = SEMObjectsAdded;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Called when the clipboard content may have changed.
        /// </summary>
        protected virtual void ChangedClipboard()
        {
        }

        /// <summary>
        /// Lays the controls out for the editor's size and the rows its selection shows.
        /// </summary>
        protected virtual void ResizePanelSize()
        {
        }

        /// <summary>
        /// Called when an edit of the editor is done.
        /// </summary>
        protected virtual void EditCompleted()
        {
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ResizePanelSize();
        }

        /// <summary>
        /// Shows the selection again in the new language.
        /// </summary>
        protected virtual void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            SetControlValue();
        }

        /// <summary>
        /// Stops the language notices (called when the editor is disposed).
        /// </summary>
        protected void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }
    }
}
