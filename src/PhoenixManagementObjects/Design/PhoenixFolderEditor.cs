/*
 * Edits a Phoenix folder's name and shows a count in a label, following the base editor's
 * callbacks for single, multiple, all and none selections. Each mode setter sets ignoreEvent,
 * binds the name box to the selection, fills the count label and enables or disables the name box
 * by lock state, then clears the flag. Unlocked selections also run a clipboard check, marshalled
 * onto the control's thread. A culture change reapplies resources and default texts before
 * reloading values, and Dispose removes the culture subscription.
 */
using System;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public partial class PhoenixFolderEditor : SEMObjectGenericEditorBase
    {
        public PhoenixFolderEditor()
            : this(null, null)
        {
        }
        
        /// <summary>
        /// InitializeComponent must run first so that txtFolderName exists before it is tied to the
        /// Name property with its single- and multi-select default texts.
        /// </summary>
        public PhoenixFolderEditor(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
            : base(sourceSEMObjs, parentSource)
        {
            InitializeComponent();
            // The name box shows and stores the folder's name.
            txtFolderName.SetControlBaseValue(SR.Folder_Editor_FolderName_Default, SR.Editor_MultiSelected_Value,
                PhoenixFolderProperty.Name.ToString(), 0);
            BindControlData();
        }

        /// <summary>
        /// The base handler runs only while visible. The resource reapply, string reload and
        /// default-text reset always run, and UpdateControlValue comes last so values are redrawn
        /// with the new texts.
        /// </summary>
        protected override void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            if (Visible)
            {
                base.CultureChangedHandler(sender, e);
            }
            CultureChanger.Instance.ApplyCultureToForm(this);

            PhoenixObjectUtils.ReLoadStringValues();

            txtFolderName.DefaultSingleDisplayText = SR.Folder_Editor_FolderName_Default;
            txtFolderName.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;

            UpdateControlValue();
        }

        /// <summary>
        /// Nothing happens with no selection or in Insert mode. Otherwise the check goes through
        /// Invoke, so it runs on the thread that owns the control.
        /// </summary>
        protected override void ChangedClipboard()
        {
            SelectedObject selectedObject = this.selectObject as SelectedObject;
            if (selectedObject != null && selectedObject.SelectMode != SourceMode.Insert)
            {
                Action method = () =>
                {
                    ClipboardObject.SingletonInstance.IsAdGroupInClipboard(SearchEngineType.Phoenix);
                    return;
                };
                this.Invoke(method);
            }
        }

        /// <summary>
        /// Clears the box only when it still shows the default placeholder text, so typing starts
        /// from an empty field.
        /// </summary>
        private void txtFolderName_GotFocus(object sender, EventArgs e)
        {
            if (txtFolderName.Text == txtFolderName.GetDefaultText())
            {
                txtFolderName.Text = string.Empty;
            }
        }

        protected override void SetSingleModeControlValue()
        {
            // ignoreEvent is raised for the whole load and cleared at the end, the same pattern as
            // the other mode setters.
            ignoreEvent = true;
            SelectedObject selectedObject = this.selectObject as SelectedObject;

            PhoenixFolder folder = selectedObject.ActiveObject as PhoenixFolder;

            txtFolderName.SetSource(selectedObject);

            // Single mode shows this folder's MonitorCount directly. A locked folder disables the
            // name box; otherwise the box is enabled and the clipboard check runs.
            lbKeywordCountDisplay.Text = folder.MonitorCount.ToString();

            if (SEMObjectDesignUtils.IsLocked(folder))
            {
                SetControlStatus(false, false);
            }
            else
            {
                SetControlStatus(true, true);
                ChangedClipboard();
            }
            ignoreEvent = false;
        }

        protected override void SetMultipleModeControlValue()
        {
            ignoreEvent = true;
            SelectedObject selectedObject = this.selectObject as SelectedObject;

            txtFolderName.SetSource(selectedObject);

            string text = PhoenixObjectUtils.GetCount(selectedObject);
            // When the combined count text is null or empty, the label falls back to the
            // multi-selected placeholder.
            lbKeywordCountDisplay.Text = string.IsNullOrEmpty(text) ? SR.Editor_MultiSelected_Value : text;

            // Find returns the first locked object or null, so one locked folder is enough to
            // disable everything. With none locked, the name box still stays disabled, because the
            // first argument passed is false.
            if (selectedObject.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                SetControlStatus(false, false);
            }
            else
            {
                SetControlStatus(false, true);
                ChangedClipboard();
            }
            ignoreEvent = false;
        }

        protected override void SetNoneModeControlValue()
        {
            ignoreEvent = true;

            SelectedObject selectedObject = this.selectObject as SelectedObject;

            txtFolderName.SetSource(selectedObject);

            // With nothing selected, the count is blanked and the name box disabled, and no
            // clipboard check runs.
            lbKeywordCountDisplay.Text = string.Empty;

            SetControlStatus(false, false);
            ignoreEvent = false;
        }

        protected override void SetAllModeControlValue()
        {
            ignoreEvent = true;
            SelectedObject selectedObject = this.selectObject as SelectedObject;

            txtFolderName.SetSource(selectedObject);

            // Uses the same count fallback and lock handling as multiple mode.
            string text = PhoenixObjectUtils.GetCount(selectedObject);
            lbKeywordCountDisplay.Text = string.IsNullOrEmpty(text) ? SR.Editor_MultiSelected_Value : text;

            if (selectedObject.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                SetControlStatus(false, false);
            }
            else
            {
                SetControlStatus(false, true);
                ChangedClipboard();
            }
            ignoreEvent = false;
        }


        /// <summary>
        /// Only the first argument is applied, to the name box's Enabled state.
        /// </summary>
        private void SetControlStatus(bool name, bool commonStatus)
        {
            txtFolderName.Enabled = name;
        }

        public override void SelectedEditorControl(string propertyName)
        {
            // Enum.Parse throws when propertyName is not a PhoenixFolderProperty member name. Any
            // member other than Name leaves control null, and the null is what the base overload
            // receives.
            PhoenixFolderProperty p = (PhoenixFolderProperty)Enum.Parse(typeof(PhoenixFolderProperty), propertyName);
            Control control = null;
            switch (p)
            {
                case PhoenixFolderProperty.Name:
                    control = txtFolderName;
                    break;
            }
            SelectedEditorControl(control);
        }
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The culture subscription is removed whatever the value of disposing, before the base
            // class disposes.
            UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }
        #endregion
    }
}
