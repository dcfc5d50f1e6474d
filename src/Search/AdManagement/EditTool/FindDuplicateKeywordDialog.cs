/*
 * Edits the duplicate-keyword search conditions held in
 * FilterHelper.CustomFilter.DuplicateCondition. The constructor builds the controls and then loads
 * the stored conditions into them. Find writes the control states back, saves the filter and
 * closes with DialogResult.Yes, while Cancel closes without writing anything.
 */
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement.EditTool
{
    public partial class FindDuplicateKeywordDialog : SageForm
    {
        public FindDuplicateKeywordDialog()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because it sets Checked on the controls that
            // call creates.
            InitData();
        }

        private void InitData()
        {
            if (FilterHelper.CustomFilter.DuplicateCondition.IsMatchType)
            {
                this.rbMatchTypeTrue.Checked = true;
            }
            else
            {
                this.rbMatchTypeFalse.Checked = true;
            }
            // An ObjectType other than these three leaves the designer default, the ad group
            // option, selected.
            switch (FilterHelper.CustomFilter.DuplicateCondition.ObjectType)
            {
                case SEMObjects.SEMObjectType.Account:
                    this.rbAccount.Checked = true;
                    break;
                case SEMObjects.SEMObjectType.Campaign:
                    this.rbCampaign.Checked = true;
                    break;
                case SEMObjects.SEMObjectType.AdGroup:
                    this.rbAdGroup.Checked = true;
                    break;
            }

            // Only ever sets the boxes; a false flag relies on the designer leaving them
            // unchecked.
            if (FilterHelper.CustomFilter.DuplicateCondition.isMatchDeleted)
            {
                cboxDelete.Checked = true;
            }
            if (FilterHelper.CustomFilter.DuplicateCondition.isMatchPaused)
            {
                cboxPaused.Checked = true;
            }
        }

        private void btnFind_Click(object sender, System.EventArgs e)
        {
            if (this.rbMatchTypeTrue.Checked)
            {
                FilterHelper.CustomFilter.DuplicateCondition.IsMatchType = true;
            }
            else
            {
                FilterHelper.CustomFilter.DuplicateCondition.IsMatchType = false;
            }
            if (this.rbAdGroup.Checked)
            {
                FilterHelper.CustomFilter.DuplicateCondition.ObjectType = SEMObjects.SEMObjectType.AdGroup;
            }
            else if (rbCampaign.Checked)
            {
                FilterHelper.CustomFilter.DuplicateCondition.ObjectType = SEMObjects.SEMObjectType.Campaign;
            }
            else
            {
                // Any state where neither ad group nor campaign is checked is saved as Account.
                FilterHelper.CustomFilter.DuplicateCondition.ObjectType = SEMObjects.SEMObjectType.Account;
            }
            if (cboxDelete.Checked)
            {
                FilterHelper.CustomFilter.DuplicateCondition.isMatchDeleted = true;
            }
            else
            {
                FilterHelper.CustomFilter.DuplicateCondition.isMatchDeleted = false;
            }
            if (cboxPaused.Checked)
            {
                FilterHelper.CustomFilter.DuplicateCondition.isMatchPaused = true;
            }
            else
            {
                FilterHelper.CustomFilter.DuplicateCondition.isMatchPaused = false;
            }
            // Persists the updated conditions before closing; callers must test for
            // DialogResult.Yes, not OK, to know Find was used.
            FilterHelper.SaveFilter();
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Leaves DuplicateCondition unchanged; the designer gives this button
            // DialogResult.Cancel.
            this.Close();
        }
    }
}
