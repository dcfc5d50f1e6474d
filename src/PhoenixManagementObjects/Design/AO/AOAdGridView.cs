/*
 * Adapts the ad grid for a quick-editor source. It turns off the filter grid and leaves the
 * content context menu empty. Keyboard handling is limited to Ctrl+C, Ctrl+X, Ctrl+V and Delete.
 * SetRowSelected selects the row holding a given object, and pasting is allowed only when the
 * clipboard holds ads.
 */
using System;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.EditorGridView;
using GarveRel.SEMObjectManagement;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceControl;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public class AOAdGridView : PhoenixTextAdGridView
    {
        public AOAdGridView(QuickEditorSourceObject sourceObj)
            : base(sourceObj)
        {
            this.isIncludeFilterGridView = false;
        }

        protected override void BuildMenuItem()
        {
            // The menu is cleared and nothing is added back, so none of the base grid's add,
            // delete, validate or revert items appear.
            this.ContentContextMenuStrip.Items.Clear();
        }

        protected override void PressDownKey(KeyEventArgs e)
        {
            pressMouseUp = false;
            if (e.Control)
            {
                // Each shortcut returns once handled; a Ctrl combination whose check fails does
                // nothing.
                if (e.KeyCode == Keys.C && CanCopy())
                {
                    SetClipboardObjects(ClipboardType.Copy);
                    return;
                }
                if (e.KeyCode == Keys.X && CanCut())
                {
                    SetClipboardObjects(ClipboardType.Cut);
                    return;
                }
                if (e.KeyCode == Keys.V && CanPaste())
                {
                    PasteObjects();
                    return;
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                DeleteObjects();
            }
        }

        public void SetRowSelected(SEMObjectBase semObj)
        {
            int index = SEMObjectCollection.IndexOf(semObj);
            // A negative index is skipped, so an object that is not in the collection leaves the
            // selection unchanged.
            if (index >= 0)
            {
                SelecRow(index);
            }
        }

        private bool CanPaste()
        {
            // The enums are compared by integer value, so a clipboard holding any other object
            // type blocks pasting.
            return ClipboardEngine.IsClipboardEffective() && (int)ClipboardObject.SingletonInstance.ObjectDetailType == (int)SEMObjectDetailType.PhoenixAd;
        }
    }
}
