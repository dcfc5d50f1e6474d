/*
 * Shows a breadcrumb row of account, package and, when an idea is given, the idea, with arrow
 * labels between them. Callers pass an idea or null to SetNavigate. It fills the labels from the
 * current account and localized strings, places each label just right of the one before it, and
 * sets which labels are visible. With an idea, the package is shown as a blue link; a left click
 * on it leaves the edit page and switches the shared AO source object to package view. Without an
 * idea, plain package text ends the row.
 */
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    [System.ComponentModel.ToolboxItem(false)]
    public partial class NavigateLink : UserControl
    {
        public Action<SEMObjects.SEMObjectBase> ChangeScopeHandler;
        public NavigateLink()
        {
            // Transparent backgrounds let the parent show through each label, and double buffering
            // cuts flicker when the row is redrawn.
            InitializeComponent();
            BackColor = Color.Transparent;
            lblPackage.BackColor = Color.Transparent;
            lblAccount.BackColor = Color.Transparent;
            lblIdea.BackColor = Color.Transparent;
            lblPackageLink.BackColor = Color.Transparent;
            lblFirstArrow.BackColor = Color.Transparent;
            lblSecondArrow.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
        }

        private void PackageLinkLabel_Clicked(object sender, MouseEventArgs e)
        {
            // Only a left click navigates; other buttons are ignored.
            if (e.Button == MouseButtons.Left)
            {
                AOSourceObject.Instance.OnLeaveEditPage();
                AOSourceObject.Instance.CurrentViewMode = AOViewMode.AOPackageView;
            }
        }

        public void SetNavigate(SEMObjects.AOIdeaBase idea)
        {
            // Layout is suspended so that all text, position and visibility changes take effect in
            // a single layout pass.
            this.SuspendLayout();

            InternalSetNavigateLinks(idea);

            this.ResumeLayout();
            this.PerformLayout();
        }

        private void InternalSetNavigateLinks(SEMObjects.AOIdeaBase idea)
        {
            // With no current account the labels are left unchanged, keeping whatever text and
            // positions they had before.
            if (SEMObjectManagementManager.Manager.CurrentAccount == null)
                return;

            lblAccount.Text = SEMObjectManagementManager.Manager.CurrentAccount.Name;
            lblPackage.Text = GetPackageString(idea);
            // The link label copies the package text because only one of the two is visible at a
            // time, depending on whether an idea is shown.
            lblPackageLink.Text = lblPackage.Text;
            
            // adjust location
            lblFirstArrow.Location = new Point(lblAccount.Location.X + lblAccount.Width + 5, lblFirstArrow.Location.Y);
            // Each label starts 5 pixels past the right edge of the one before it: with the
            // account at X 27 and width 47, the arrow goes to 79, and with arrow width 16 the
            // package goes to 100.
            lblPackage.Location = new Point(lblFirstArrow.Location.X + lblFirstArrow.Width + 5, lblPackage.Location.Y);
            lblPackageLink.Location = new Point(lblFirstArrow.Location.X + lblFirstArrow.Width + 5, lblPackageLink.Location.Y);
            
            if (idea != null)
            {
                lblIdea.Text = GetIdeaString(idea);
                // The second arrow is placed after lblPackage's width even though lblPackage is
                // hidden in this branch.
                lblSecondArrow.Location = new Point(lblPackage.Location.X + lblPackage.Width + 5, lblSecondArrow.Location.Y);
                lblIdea.Location = new Point(lblSecondArrow.Location.X + lblSecondArrow.Width + 5, lblSecondArrow.Location.Y);
            }

            // With no idea, the row ends at the plain package text and the visibility settings
            // below are skipped.
            if (idea == null)
            {
                lblPackageLink.Visible = false;
                lblSecondArrow.Visible = false;
                lblPackage.Visible = true;
                lblIdea.Visible = false;
                return;
            }

            lblPackageLink.Visible = true;
            lblPackage.Visible = false;
            lblSecondArrow.Visible = true;
            lblIdea.Visible = true;
        }

        private string GetPackageString(SEMObjects.AOIdeaBase idea)
        {
            // Without an idea, the package type comes from the current AO filter.
            SEMObjects.AOPackageType type = (idea == null
                ? AOSourceObject.Instance.CurrentAOFilter.PackageType
                : idea.PackageType);

            switch (type)
            {
                case SEMObjects.AOPackageType.ExpandBusiness:
                    return SR.AO_Expand_Customer_Package;

                case SEMObjects.AOPackageType.EffectDump:
                    return SR.AO_Effect_Dump_Package;

                case SEMObjects.AOPackageType.QualityOptimization:
                    return SR.AO_Quality_Optimization_Package;

                case SEMObjects.AOPackageType.CoreWords:
                    return SR.AO_Core_Words_Package;

                case SEMObjects.AOPackageType.AddWords:
                    return SR.AO_Add_Words_Package;
            }
            // A package type not listed above leaves the package label blank.
            return string.Empty;
        }

        private string GetIdeaString(SEMObjects.AOIdeaBase idea)
        {
            // ID matches are checked before SuggestType, so an idea with a matching ID never
            // reaches the suggest-type branches; ID 303 with any startype other than "1" or "2"
            // returns empty.
            if (idea.ID == 303)
            {
                if (idea.Properties["startype"] == "1")
                    return SR.AO_OneStar_Quality_Idea;
                else if (idea.Properties["startype"] == "2")
                    return  SR.AO_SecondStar_Quality_Idea;
            }
            else if (idea.ID == 302)
                return SR.AO_NoAd_Unit_Idea;
            else if (idea.ID == 111)
                return SR.AO_Keywords_Search_Invalid;
            else if (idea.SuggestType == SEMObjects.SuggestType.AOStat_NewKeywordsSuggestion)
                return SR.AO_New_Keywords_Idea;
            else if (idea.SuggestType == SEMObjects.SuggestType.AOStat_KeywordsPriceSuggestion)
                return SR.AO_Keywords_Up_Price;
            else if (idea.SuggestType == SEMObjects.SuggestType.AOStat_KeywordsMatchSuggestion)
                return SR.AO_Keywords_Optimize_MatchType;
            else if (idea.SuggestType == SEMObjects.SuggestType.AOStat_FreqMissSuggestion)
                return string.Format(SR.AO_State_Start, SEMObjects.SEMObjectUtils.GetObjectTypeText(idea.ObjectType));

            // Empty when no ID or suggest type matches, which blanks the idea label.
            return string.Empty;
        }
    }
}
