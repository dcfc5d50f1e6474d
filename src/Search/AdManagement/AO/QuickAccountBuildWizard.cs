using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.AO.Online;
using GarveRel.PhoenixManagementObjects.Design.AO;
using GarveRel.Search.AdManagement.AO.EOS;

namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// The quick account build: the business page (what the account sells, where, at what
    /// budget), then the keyword page. Finish hands the chosen keywords, the user type and the
    /// regions to the schema task (LoadingForm), which builds the campaigns and keeps them in
    /// EosQueyController.Controller.Campaigns. The wizard closes with OK only when the campaigns
    /// were saved; otherwise it stays open.
    /// </summary>
    public class QuickAccountBuildWizard : EosWizardFrameForm
    {
        public QuickAccountBuildWizard()
        {
            BusinessDescPage businessPage = new BusinessDescPage(this);
            KeywordPickPage keywordPage = new KeywordPickPage(this);
            businessPage.Next = keywordPage;
            StartPage = businessPage;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel || DialogResult != DialogResult.OK)
            {
                return;
            }

            List<string> words = Inputs[EOSWizardConstants.EOSSelectedKeywordsKey] as List<string>;
            List<int> regions = Inputs[EOSWizardConstants.EOSRegionCodeKey] as List<int>;
            EosUSerType userType = (EosUSerType)Inputs[EOSWizardConstants.EosUserTypeKey];
            using (LoadingForm loading = new LoadingForm(FetchOperationType.Schema))
            {
                loading.SchemaTastRequest = new EosSchemaTaskRequest(words, (int)userType, regions);
                loading.ShowDialog(this);
                if (!loading.SaveSchemaSuccessful)
                {
                    e.Cancel = true;
                    DialogResult = DialogResult.None;
                }
            }
        }
    }
}
