/*
 * Lets the user collect keywords in a multi-line box, pick a campaign, one of its ad groups and a
 * match type, and hand them to whatever is wired to DelegateSaveKeywords or
 * DelegateExportKeywords. Every text change runs the lines through STReportUtil.GetValidInputLine,
 * which works on the shared STController.Controller.Keywords list and returns the count kept in
 * wordNum. RefreshLinks turns that count and the ad group choice into the links' enabled state.
 * Choosing a campaign refills the ad group list, so a campaign must be selected before an ad group
 * can be.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.Design.KR;

using com.phoenix.v2;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    /// <summary>
    /// The search-term report's keyword panel: one keyword a line (kept in STController.Controller.Keywords),
    /// the campaign, ad group and match type to save them to, and links to save or export them.
    /// </summary>
    public class CtrSTKeyword : UserControl
    {
        private readonly SEMObjectBase account;
        private readonly TextBox textKeyword = new TextBox();
        private readonly ComboBox comboCampaign = new ComboBox();
        private readonly ComboBox comboAdgroup = new ComboBox();
        private readonly ComboBox comboMatchType = new ComboBox();
        private readonly LinkLabel linkSave = new LinkLabel();
        private readonly LinkLabel linkExport = new LinkLabel();
        /// <summary>
        /// Count returned by GetValidInputLine for the current text; the links are enabled only
        /// while it is above zero.
        /// </summary>
        private int wordNum;

        /// <summary>
        /// Left null, these delegates mean nothing is wired: the save and export links then do
        /// nothing, and text changes raise no notice.
        /// </summary>
        public Action<SEMObjectBase, SEMObjectBase, KeywordTypeMatchType, NewObjectType> DelegateSaveKeywords;
        public Action DelegateExportKeywords;
        public Action OnKeywordTextChanged;

        public CtrSTKeyword(SEMObjectBase account, SEMObjectBase sourceParent)
        {
            this.account = account;
            this.Size = new System.Drawing.Size(260, 300);

            textKeyword.Multiline = true;
            textKeyword.ScrollBars = ScrollBars.Vertical;
            textKeyword.SetBounds(4, 4, 252, 180);
            textKeyword.TextChanged += textKeyword_TextChanged;

            foreach (ComboBox combo in new[] { comboCampaign, comboAdgroup, comboMatchType })
            {
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            comboCampaign.DisplayMember = comboAdgroup.DisplayMember = "Name";
            comboCampaign.SetBounds(4, 190, 252, 21);
            comboAdgroup.SetBounds(4, 216, 252, 21);
            comboMatchType.SetBounds(4, 242, 252, 21);
            comboCampaign.Items.AddRange(account.Children.Cast<object>().ToArray());
            comboCampaign.SelectedIndexChanged += comboCampaign_SelectedIndexChanged;
            comboMatchType.Items.AddRange(new object[] { KeywordTypeMatchType.ExactMatch, KeywordTypeMatchType.PhraseMatch, KeywordTypeMatchType.AbroadMatch });
            // Exact match is the default, and the DropDownList style keeps an item selected, so
            // the cast in linkSave_LinkClicked finds a match type.
            comboMatchType.SelectedIndex = 0;

            linkSave.Text = SR.ST_AddKeyword_Text;
            linkSave.SetBounds(4, 270, 120, 20);
            linkSave.Enabled = false;
            linkSave.LinkClicked += linkSave_LinkClicked;
            linkExport.Text = SR.ST_Export_Keywords;
            linkExport.SetBounds(130, 270, 120, 20);
            linkExport.Enabled = false;
            linkExport.LinkClicked += (s, e) => { if (DelegateExportKeywords != null) DelegateExportKeywords(); };

            this.Controls.AddRange(new Control[] { textKeyword, comboCampaign, comboAdgroup, comboMatchType, linkSave, linkExport });

            // The report's source object preselects its campaign and ad group.
            SEMObjectBase adgroup = sourceParent != null && sourceParent.Parent != null && sourceParent.Parent != account ? sourceParent : null;
            // A sourceParent whose parent is neither null nor the account is taken as an ad group,
            // with its parent as the campaign; otherwise sourceParent itself is tried as the
            // campaign. Example: an ad group under campaign C gives C and that ad group; campaign
            // C under the account gives C and no ad group.
            SEMObjectBase campaign = adgroup != null ? adgroup.Parent : sourceParent;
            if (campaign != null && comboCampaign.Items.Contains(campaign))
            {
                // Setting the campaign raises SelectedIndexChanged, which fills the ad group list
                // and selects its first item; only after that can the next line find and select
                // the source ad group.
                comboCampaign.SelectedItem = campaign;
                if (adgroup != null && comboAdgroup.Items.Contains(adgroup)) comboAdgroup.SelectedItem = adgroup;
            }
        }

        /// <summary>
        /// Appends the words to the box, each on a line of its own.
        /// </summary>
        public void AddKeywords(List<string> keywords)
        {
            if (keywords == null || keywords.Count == 0)
            {
                return;
            }
            StringBuilder sb = new StringBuilder(textKeyword.Text);
            // A separator is added only when the box has text not already ending in a newline, so
            // no blank line appears: "a" plus ["b","c"] becomes a, b and c on three lines.
            if (sb.Length > 0 && !textKeyword.Text.EndsWith(Environment.NewLine))
            {
                sb.Append(Environment.NewLine);
            }
            sb.Append(string.Join(Environment.NewLine, keywords));
            // Assigning Text raises TextChanged, which recounts the keywords and refreshes the
            // links.
            textKeyword.Text = sb.ToString();
        }

        private void comboCampaign_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Old ad groups are cleared first; with no campaign, or a campaign without children,
            // the list stays empty and RefreshLinks disables saving.
            comboAdgroup.Items.Clear();
            SEMObjectBase campaign = comboCampaign.SelectedItem as SEMObjectBase;
            if (campaign != null)
            {
                comboAdgroup.Items.AddRange(campaign.Children.Cast<object>().ToArray());
                if (comboAdgroup.Items.Count > 0) comboAdgroup.SelectedIndex = 0;
            }
            RefreshLinks();
        }

        private void linkSave_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SEMObjectBase campaign = comboCampaign.SelectedItem as SEMObjectBase;
            SEMObjectBase adgroup = comboAdgroup.SelectedItem as SEMObjectBase;
            if (campaign == null || adgroup == null || DelegateSaveKeywords == null)
            {
                return;
            }
            DelegateSaveKeywords(campaign, adgroup, (KeywordTypeMatchType)comboMatchType.SelectedItem, NewObjectType.None);
            // Clearing the box after the save raises TextChanged, so the keyword list, wordNum and
            // the links are recomputed from the empty text.
            textKeyword.Text = string.Empty;
        }

        private void textKeyword_TextChanged(object sender, EventArgs e)
        {
            // The shared keyword list is passed by ref, so GetValidInputLine may replace it as
            // well as report the count.
            wordNum = STReportUtil.GetValidInputLine(textKeyword.Lines, ref STController.Controller.Keywords);
            RefreshLinks();
            if (OnKeywordTextChanged != null) OnKeywordTextChanged();
        }

        private void RefreshLinks()
        {
            linkExport.Enabled = wordNum > 0;
            // Export needs only keywords; saving also needs a target ad group.
            linkSave.Enabled = wordNum > 0 && comboAdgroup.SelectedItem != null;
        }
    }
}
