using System.Collections.Generic;
using System.Drawing;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    /// <summary>
    /// Picks what of an account is imported into the lexicon: a campaign, or one of its ad groups
    /// (the first entry of the ad group list stands for the whole campaign). An ad group's keywords
    /// go into a lexicon category chosen below, which shows only while an ad group is chosen.
    /// </summary>
    public class ComboSelectionCtrl : CampaignAdGroupSelectionCtrl
    {
        private readonly CategorySelectionCtrl categorySelCtrl;

        public ComboSelectionCtrl(SEMAccountBase account, IEnumerable<SEMObjectBase> campaigns)
            : base(account, false)
        {
            this.OfferWholeCampaign = true;

            this.categorySelCtrl = new CategorySelectionCtrl();
            this.categorySelCtrl.Location = new Point(0, this.Height + 8);
            this.categorySelCtrl.NeedRefreshUI = this.OnNeedRefreshUI;
            this.categorySelCtrl.Visible = false;
            this.Controls.Add(this.categorySelCtrl);
            this.Size = new Size(this.categorySelCtrl.Right, this.categorySelCtrl.Bottom + 2);

            this.ReLoadCampaigns(account, campaigns);
        }

        /// <summary>
        /// A campaign is chosen, and for an ad group also the category it goes into.
        /// </summary>
        public bool ReadyForImport
        {
            get
            {
                if (this.SelectedCampaign == null)
                {
                    return false;
                }
                return this.SelectedAdGroup == null || this.categorySelCtrl.ReadyForImport;
            }
        }

        /// <summary>The lexicon categories an ad group is imported into (null when not chosen).</summary>
        public void GetTargetCategory(out SEMCategoryBase category, out SEMCategoryBase secondCat)
        {
            this.categorySelCtrl.GetTargetCategory(out category, out secondCat);
        }

        protected override void OnSelectedAdGroupChanged()
        {
            if (this.categorySelCtrl != null)
            {
                this.categorySelCtrl.Visible = this.SelectedAdGroup != null;
            }
            base.OnSelectedAdGroupChanged();
        }
    }
}
