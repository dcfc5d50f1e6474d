using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.WizardFramework;

namespace GarveRel.Search.AdManagement.Import.Wizard
{
    /// <summary>
    /// The Phoenix bulk import / bulk delete wizard: the bulk input page (what to import and
    /// where), then the validation page (what the import will add, update, delete or ignore).
    /// Finish writes the validated objects under the account through ReadExcelEngine.ImportObjects;
    /// the wizard closes with OK once they are written.
    /// </summary>
    public class ImportWizard : WizardFrameForm
    {
        private readonly WizardPage[] pages;

        public ImportWizard(TitleObject titleObject, DestinationType destinationType)
        {
            // The pages read these back when they are first entered.
            Inputs["TitleObject"] = titleObject;
            Inputs["DestinationType"] = destinationType;

            ImportPreBulkInput bulkInputPage = new ImportPreBulkInput(this);
            ImportValidationWizardPage validationPage = new ImportValidationWizardPage(this);
            bulkInputPage.Next = validationPage;
            FirstPage = bulkInputPage;
            pages = new WizardPage[] { bulkInputPage, validationPage };

            ImportWizardHelper.ResetTitle(this, destinationType, titleObject.ObjectType);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                // Cancel waits for a page's background work to stop before the wizard closes.
                CancelEventArgs args = new CancelEventArgs();
                foreach (WizardPage page in pages)
                {
                    IImportWizardPageCancel cancelPage = page as IImportWizardPageCancel;
                    if (cancelPage != null && cancelPage.IsBusy())
                    {
                        cancelPage.OnCancel(args);
                    }
                }
                e.Cancel = args.Cancel;
            }
            base.OnFormClosing(e);
            if (e.Cancel || DialogResult != DialogResult.OK)
            {
                return;
            }

            ImportWizardHelper.ShowWaitCursor(this);
            try
            {
                ReadExcelEngine.ImportObjects(ReadExcelEngine.ImportManager);
            }
            catch (Exception ex)
            {
                // ImportObjects has logged the error; what was written before it stays, so the
                // wizard still closes with OK and the caller shows the objects.
                SageMessageBox.Show(this, ImportWizardHelper.GetProcess(ImportProcess.OperationError) + ex.Message,
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                ImportWizardHelper.DisposeWaitCursor(this);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Detaches the pages from the engine's static events; before the first scan there is
            // no import manager and nothing is attached.
            if (ReadExcelEngine.ImportManager != null)
            {
                foreach (WizardPage page in pages)
            {
                    IImportDisposableDelegate disposable = page as IImportDisposableDelegate;
                    if (disposable != null)
                    {
                        disposable.Release();
                    }
                }
            }
            base.OnFormClosed(e);
        }
    }
}
