using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.Presentation;
using GarveRel.SEMObjects;
using GarveRel.Shared.WizardFramework;

namespace GarveRel.Search.AdManagement.Import.Wizard
{
    /// <summary>
    /// What the Phoenix and Beidou import wizard pages share: the wait cursor over the wizard
    /// while data is read or validated, the wizard's title for the operation and object type,
    /// and the progress text of each import step.
    /// </summary>
    public static class ImportWizardHelper
    {
        private static readonly Dictionary<WizardFrameForm, WaitCursor> waitCursors = new Dictionary<WizardFrameForm, WaitCursor>();

        /// <summary>
        /// Shows the wait cursor over the wizard until DisposeWaitCursor; a second call while it
        /// shows changes nothing.
        /// </summary>
        public static void ShowWaitCursor(WizardFrameForm wizard)
        {
            if (wizard == null || wizard.IsDisposed)
            {
                return;
            }
            if (wizard.InvokeRequired)
            {
                wizard.Invoke(new Action<WizardFrameForm>(ShowWaitCursor), wizard);
                return;
            }

            if (!waitCursors.ContainsKey(wizard))
            {
                waitCursors.Add(wizard, new WaitCursor(wizard));
            }
        }

        /// <summary>
        /// Puts back the cursor the wizard had before ShowWaitCursor.
        /// </summary>
        public static void DisposeWaitCursor(WizardFrameForm wizard)
        {
            if (wizard == null)
            {
                return;
            }
            if (wizard.InvokeRequired && !wizard.IsDisposed)
            {
                wizard.Invoke(new Action<WizardFrameForm>(DisposeWaitCursor), wizard);
                return;
            }

            WaitCursor waitCursor;
            if (waitCursors.TryGetValue(wizard, out waitCursor))
            {
                waitCursors.Remove(wizard);
                waitCursor.Dispose();
            }
        }

        /// <summary>
        /// Titles the wizard after what it does: deleting, or adding and updating, objects of the type.
        /// </summary>
        public static void ResetTitle(WizardFrameForm wizard, DestinationType destinationType, SEMObjectType importObjectType)
        {
            if (wizard == null || wizard.IsDisposed)
            {
                return;
            }

            string typeText = SEMObjectUtils.GetObjectTypeText(importObjectType);
            string title = destinationType == DestinationType.Delete
                ? SR.Bulk_Delete_Form_Title(typeText.ToLower())
                : SR.Bulk_Replace_Form_Title(typeText);

            if (wizard.InvokeRequired)
            {
                wizard.Invoke(new Action(() => wizard.Text = title));
            }
            else
            {
                wizard.Text = title;
            }
        }

        /// <summary>
        /// The progress text of an import step; the error steps end so that the error message can follow.
        /// </summary>
        public static string GetProcess(ImportProcess process)
        {
            switch (process)
            {
                case ImportProcess.PreScanStart:
                    return SR.ImportProcess_PreScanStart;
                case ImportProcess.PreScanEnd:
                    return SR.ImportProcess_PreScanEnd;
                case ImportProcess.ValidateStart:
                    return SR.ImportProcess_ValidateStart;
                case ImportProcess.ValidateProcess:
                    return SR.ImportProcess_ValidateProcess;
                case ImportProcess.ValidateEnd:
                    return SR.ImportProcess_ValidateEnd;
                case ImportProcess.OperationStart:
                    return SR.ImportProcess_OperationStart;
                case ImportProcess.OperationEnd:
                    return SR.ImportProcess_OperationEnd;
                case ImportProcess.CreatingParent:
                    return SR.ImportProcess_CreatingParent;
                case ImportProcess.Creating:
                    return SR.ImportProcess_Creating;
                case ImportProcess.Deleting:
                    return SR.ImportProcess_Deleting;
                case ImportProcess.Updating:
                    return SR.ImportProcess_Updating;
                case ImportProcess.ValidateError:
                    return SR.ImportProcess_ValidateError;
                case ImportProcess.OperationError:
                    return SR.ImportProcess_OperationError;
                case ImportProcess.InvalidDate:
                    return SR.ImportProcess_InvalidDate;
                default:
                    return string.Empty;
            }
        }
    }
}
