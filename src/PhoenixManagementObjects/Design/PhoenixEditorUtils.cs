/*
 * Opens the advanced replace-text, append-text and replace-URL dialogs for an editor's current
 * selection, and formats a byte-count label. Each dialog helper does nothing unless the selection
 * holds at least one object. It builds its dialog with an edit object chosen by the active
 * object's detail type, shows it modally and disposes it. It then calls the editor's
 * SetControlValue so the editor redraws from the possibly changed objects.
 */
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.EditTool;

namespace GarveRel.PhoenixManagementObjects.Design
{
    internal static class PhoenixEditorUtils
    {
        public static void ShowAdvancedReplaceText(SEMObjectEditorBase editor, SelectedObject selectedObject)
        {
            // A null or empty selection returns at once, without opening a dialog or refreshing
            // the editor.
            if (selectedObject != null && selectedObject.SEMObjects.Count > 0)
            {
                using (AdvancedReplaceTextDialog dialog = new AdvancedReplaceTextDialog(selectedObject,
                                                                                        AdvancedEditObjectFactory.
                                                                                            GetReplaceTextObject(
                                                                                                selectedObject.
                                                                                                    ActiveObject.
                                                                                                    ObjectDetailType)))
                {
                    dialog.ShowDialog();
                    // IsAddSEMObject is read after ShowDialog returns but before the using block
                    // disposes the dialog. When it is true, the editor is told objects were added,
                    // and this happens ahead of the control refresh.
                    if (dialog.IsAddSEMObject)
                    {
                        editor.OnSEMObjectAdded();
                    }
                }
                // The refresh runs after the dialog is disposed, whether or not anything was
                // added.
                editor.SetControlValue();
            }
        }

        public static void ShowAdvancedAppendText(SEMObjectEditorBase editor, SelectedObject selectedObject)
        {
            if (selectedObject != null && selectedObject.SEMObjects.Count > 0)
            {
                using (AdvancedAppendTextDialog dialog = new AdvancedAppendTextDialog(selectedObject,
                                                                                      AdvancedEditObjectFactory.
                                                                                          GetAppendTextObject(
                                                                                              selectedObject.
                                                                                                  ActiveObject.
                                                                                                  ObjectDetailType)))
                {
                    dialog.ShowDialog();
                    if (dialog.IsAddSEMObject)
                    {
                        editor.OnSEMObjectAdded();
                    }
                }
                editor.SetControlValue();
            }
        }

        public static void ShowAdvancedReplaceUrl(SEMObjectEditorBase editor, SelectedObject selectedObject)
        {
            if (selectedObject != null && selectedObject.SEMObjects.Count > 0)
            {
                using (
                    AdvancedReplaceUrlDialog dialog = new AdvancedReplaceUrlDialog(selectedObject,
                                                                                   AdvancedEditObjectFactory.
                                                                                       GetReplaceUrlObject(
                                                                                           selectedObject.ActiveObject.
                                                                                               ObjectDetailType)))
                {
                    // Unlike the two text dialogs, no added-object result is checked here; only
                    // the control refresh follows.
                    dialog.ShowDialog();
                }
                editor.SetControlValue();
            }
        }

        /// <summary>
        /// The byte count is taken from the text after PhoenixSyntaxUtility.TrimWildcardAndEnter,
        /// not from the raw input. It is paired with maxLength as two strings in the
        /// resource-formatted count text.
        /// </summary>
        public static string GetByteCountText(string currentString, int maxLength)
        {
            return SR.Ad_Editor_Count_Text(
                SEMObjectDesignUtils.GetByteCount(PhoenixSyntaxUtility.TrimWildcardAndEnter(currentString)).ToString(),
                maxLength.ToString());
        }
    }
}
