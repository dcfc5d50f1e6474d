/*
 * Pages report whether they are busy and respond to cancellation through CancelEventArgs.
 */
using System.ComponentModel;

namespace GarveRel.Search.AdManagement.Import.Wizard
{
    interface IImportWizardPageCancel
    {
        bool IsBusy();
        void OnCancel(CancelEventArgs e);
    }
}
