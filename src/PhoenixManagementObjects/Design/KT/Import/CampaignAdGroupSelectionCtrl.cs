using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    /// <summary>
    /// Picks a campaign of an account and one of its ad groups in two drop-downs. With allowNew
    /// the lists also offer a new campaign and a new ad group, handed back as objects of ID -1 (the
    /// exporter creates them). NeedRefreshUI is called after each choice.
    /// </summary>
    public class CampaignAdGroupSelectionCtrl : UserControl
    {
        /// <summary>ID of the campaign or ad group that is still to be created.</summary>
        public const long NewObjectId = -1L;

        private readonly bool allowNew;
        private readonly Label labelCampaign;
        private readonly ComboBox comboCampaign;
        private readonly Label labelAdGroup;
        private readonly ComboBox comboAdGroup;
        private SEMObjectBase account;

        /// <summary>Called when the choice changed, so the owner can update its buttons.</summary>
        public Action NeedRefreshUI;

        public CampaignAdGroupSelectionCtrl(SEMObjectBase account, bool allowNew)
        {
            this.account = account;
            this.allowNew = allowNew;

            this.labelCampaign = new Label { AutoSize = true, Text = "推广计划：", Location = new Point(0, 4) };
            this.comboCampaign = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(70, 0), Width = 200 };
            this.comboCampaign.SelectedIndexChanged += this.ComboCampaign_SelectedIndexChanged;

            this.labelAdGroup = new Label { AutoSize = true, Text = "推广单元：", Location = new Point(0, 32) };
            this.comboAdGroup = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(70, 28), Width = 200 };
            this.comboAdGroup.SelectedIndexChanged += delegate { this.OnSelectedAdGroupChanged(); };

            this.Controls.Add(this.labelCampaign);
            this.Controls.Add(this.comboCampaign);
            this.Controls.Add(this.labelAdGroup);
            this.Controls.Add(this.comboAdGroup);
            this.Size = new Size(280, this.comboAdGroup.Bottom + 2);
        }

        /// <summary>The account whose campaigns are offered.</summary>
        public SEMObjectBase Account
        {
            get { return this.account; }
        }

        /// <summary>The campaign chosen, null when none.</summary>
        public SEMObjectBase SelectedCampaign
        {
            get { return GetObject(this.comboCampaign.SelectedItem); }
        }

        /// <summary>The ad group chosen, null when none.</summary>
        public SEMObjectBase SelectedAdGroup
        {
            get { return GetObject(this.comboAdGroup.SelectedItem); }
        }

        /// <summary>Whether a campaign and an ad group to export into are chosen.</summary>
        public bool ReadyForExport
        {
            get { return this.SelectedCampaign != null && this.SelectedAdGroup != null; }
        }

        /// <summary>
        /// When true the ad group list starts with an entry for the whole campaign, which gives a
        /// null ad group.
        /// </summary>
        protected bool OfferWholeCampaign { get; set; }

        public void GetSelectedCampAdGroup(out SEMObjectBase camp, out SEMObjectBase adgroup)
        {
            camp = this.SelectedCampaign;
            adgroup = this.SelectedAdGroup;
        }

        /// <summary>
        /// Offers the campaigns of another account (null: none). May be called from any thread.
        /// </summary>
        public void ReLoadCampaigns(SEMObjectBase account, IEnumerable<SEMObjectBase> campaigns)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => this.ReLoadCampaigns(account, campaigns)));
                return;
            }

            this.account = account;
            this.comboCampaign.Items.Clear();
            this.comboAdGroup.Items.Clear();
            if (account != null)
            {
                if (this.allowNew)
                {
                    this.comboCampaign.Items.Add(new Item(SR.KR_PARENT_NEW_CAMPAIGN, new PhoenixCampaign(NewObjectId)));
                }
                if (campaigns != null)
                {
                    foreach (SEMObjectBase campaign in campaigns.Where(c => c != null))
                    {
                        this.comboCampaign.Items.Add(new Item(campaign.Name, campaign));
                    }
                }
            }

            if (this.comboCampaign.Items.Count > 0)
            {
                this.comboCampaign.SelectedIndex = 0;
            }
            else
            {
                this.OnNeedRefreshUI();
            }
        }

        protected virtual void OnSelectedAdGroupChanged()
        {
            this.OnNeedRefreshUI();
        }

        protected void OnNeedRefreshUI()
        {
            if (this.NeedRefreshUI != null)
            {
                this.NeedRefreshUI();
            }
        }

        private void ComboCampaign_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.comboAdGroup.Items.Clear();
            SEMObjectBase campaign = this.SelectedCampaign;
            if (campaign != null)
            {
                if (this.OfferWholeCampaign)
                {
                    this.comboAdGroup.Items.Add(new Item("全部推广单元", null));
                }
                if (this.allowNew)
                {
                    this.comboAdGroup.Items.Add(new Item(SR.KR_PARENT_NEW_ADGROUP, new PhoenixAdGroup(NewObjectId)));
                }
                if (campaign.ID != NewObjectId && campaign.Children != null)
                {
                    foreach (SEMObjectBase adGroup in campaign.Children)
                    {
                        this.comboAdGroup.Items.Add(new Item(adGroup.Name, adGroup));
                    }
                }
            }

            if (this.comboAdGroup.Items.Count > 0)
            {
                this.comboAdGroup.SelectedIndex = 0;
            }
            else
            {
                this.OnSelectedAdGroupChanged();
            }
        }

        private static SEMObjectBase GetObject(object item)
        {
            Item entry = item as Item;
            return entry == null ? null : entry.Object;
        }

        /// <summary>A drop-down entry: the text shown and the object it stands for.</summary>
        private class Item
        {
            public Item(string text, SEMObjectBase obj)
            {
                this.Text = text;
                this.Object = obj;
            }

            public string Text { get; private set; }

            public SEMObjectBase Object { get; private set; }

            public override string ToString()
            {
                return this.Text;
            }
        }
    }
}
