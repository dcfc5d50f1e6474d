/*
 * Opens modal replace-text and append-text dialogs for the current selection, giving each dialog
 * an edit object chosen by the active object's detail type. Both methods follow the same steps:
 * get the selection through an overridable hook, do nothing if it is null or empty, show the
 * dialog, call OnSEMObjectAdded when the dialog reports added objects, then call SetControlValue.
 */
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.EditTool;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class PhoenixEditorBase : SEMObjectGenericNoControlEditorBase
    {
        public PhoenixEditorBase() : base()
        {
        }

        public PhoenixEditorBase(SelectedObject source, QuickEditorSourceObject parentSource) : base(source, parentSource)
        {
        }

        /// <summary>
        /// Subclasses can override this to supply a different selection. The base version yields
        /// null when selectObject is not a SelectedObject.
        /// </summary>
        protected virtual SelectedObject GetAdvancedEditSelectedObject()
        {
            return selectObject as SelectedObject;
        }

        public override void ShowAdvancedReplaceText()
        {
            SelectedObject so = GetAdvancedEditSelectedObject();
            if (so != null && so.SEMObjects.Count > 0)
            {
                using (AdvancedReplaceTextDialog dialog = new AdvancedReplaceTextDialog(so, AdvancedEditObjectFactory.GetReplaceTextObject(so.ActiveObject.ObjectDetailType)))
                {
                    dialog.ShowDialog();
                    if (dialog.IsAddSEMObject)
                    {
                        OnSEMObjectAdded();
                    }
                }
                // Runs after the dialog is closed and disposed, even when nothing was added.
                SetControlValue();
            }
        }

        public override void ShowAdvancedAppendText()
        {
            SelectedObject so = GetAdvancedEditSelectedObject();
            if (so != null && so.SEMObjects.Count > 0)
            {
                using (AdvancedAppendTextDialog dialog = new AdvancedAppendTextDialog(so, AdvancedEditObjectFactory.GetAppendTextObject(so.ActiveObject.ObjectDetailType)))
                {
                    dialog.ShowDialog();
                    if (dialog.IsAddSEMObject)
                    {
                        OnSEMObjectAdded();
                    }
                }
                // As with replace, this runs whether or not the dialog added objects.
                SetControlValue();
            }
        }
    }
}
