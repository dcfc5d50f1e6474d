/*
 * Builds a two-level picker, a campaign drop-down and an ad group drop-down filled from an
 * account's children, and reports which object a keyword query and a local filter should target.
 * Each drop-down's visible items are kept index-aligned with a parallel object list: index 0 is a
 * "select" placeholder, index 1 a "new" placeholder, and real children start at index 2. Changing
 * the campaign rebuilds the ad group list. Callers are told of changes through the public Action
 * fields, and when focus leaves a drop-down only if the query or filter target differs from the
 * one last reported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    public class KRParentCtl : UserControl
    {
        #region Variable

        private SEMObjectBase account;  
        private SEMObjectBase selectedCampaign;
        private SEMObjectBase selectedAdgroup;

        /// <summary>
        /// Must stay index-aligned with cbCampaign.Items, because the selection handler reads this
        /// list at cbCampaign.SelectedIndex.
        /// </summary>
        private List<SEMObjectBase> cbCampaigns = new List<SEMObjectBase>();  //real campaign container
        private List<SEMObjectBase> cbAdgroups = new List<SEMObjectBase>();   //real adgroup container

        /// <summary>
        /// Used only to preselect the source campaign and ad group while the constructor fills the
        /// lists; it is cleared right afterwards.
        /// </summary>
        private SEMObjectBase sourceParent;

        public Action OnSelectedCampaignChanged;
        public Action OnSelectedAdgroupChanged;
        public Action OnLeaveGetSpecificKRQuery;
        /// <summary>
        /// Set as a side effect of the two getters; the Leave handler copies these into the Last
        /// fields.
        /// </summary>
        private SEMObjectBase SpecificKRQuerySEMObject;
        private SEMObjectBase LocalFilterSEMObject;

        private SEMObjectBase LastKRQuerySEMObject;
        private SEMObjectBase LastLocalFilterSEMObject;

        private IContainer components;
        private ComboBox cbAdgroup;
        private ComboBox cbCampaign;

        #endregion

        #region 相关属性

        /// <summary>
        /// Number of fixed leading items, so CampaignItemsCount - 1 (index 1) is the "new campaign"
        /// entry.
        /// </summary>
        private int CampaignItemsCount
        {
            get
            {
                //select campaign && new campaign
                return 2;
            }
        }

        private int AdgroupItemsCount
        {
            get
            {
                //select adgroup && new adgroup
                return 2;
            }
        }       
        #endregion

        #region Construct Method 
        public KRParentCtl(SEMObjectBase account,SEMObjectBase sourceParent)
        {
            InitializeComponent();
            InitControl();
            //初始化数据
            this.account = account;
            this.sourceParent = sourceParent;                        
            InitData();
            // Cleared before InitChanged runs, so later rebuilds of the lists no longer have a
            // source object to preselect.
            this.sourceParent = null;

            // Handlers are attached only after the initial fill, so the SelectedIndex changes made
            // while filling do not fire them during construction.
            InitChanged();
        }

        private void InitControl()
        {
            cbCampaign.DisplayMember = "Name";
            cbAdgroup.DisplayMember = "Name";
        }

        private void InitChanged()
        {
            cbCampaign.SelectedIndexChanged += new EventHandler(cbCampaign_SelectedIndexChanged);
            cbAdgroup.SelectedIndexChanged += new EventHandler(cbAdgroup_SelectedIndexChanged);
        }

        void cbAdgroup_SelectedIndexChanged(object sender, EventArgs e)
        {            
            if (0 <= cbAdgroup.SelectedIndex)
            {
                selectedAdgroup = cbAdgroups[cbAdgroup.SelectedIndex];
            }
            else
            {
                selectedAdgroup = null;
            }
            if (null != OnSelectedAdgroupChanged)
            {
                OnSelectedAdgroupChanged();
            }
        }

        void cbCampaign_SelectedIndexChanged(object sender, EventArgs e)
        {            
            if (0 <= cbCampaign.SelectedIndex)
            {
                selectedCampaign = cbCampaigns[cbCampaign.SelectedIndex];
            }
            else
            {
                selectedCampaign = null;
            }

            // Rebuilds the ad group list for the new campaign before listeners are notified, so
            // they see a consistent pair.
            InitAdgroupCombox(selectedCampaign);
            if (null != OnSelectedCampaignChanged)
            {
                OnSelectedCampaignChanged();
            }
        }

        /// <summary>
        /// Shared Leave handler for both drop-downs.
        /// </summary>
        private void cbCombobox_Leave(object sender, EventArgs e)
        {
            if (null != OnLeaveGetSpecificKRQuery)
            {
                // Skips the notification when the query and filter targets match those recorded at
                // the last notification, so moving focus between the two drop-downs without
                // changing anything raises no new query.
                if (null != LastKRQuerySEMObject &&
                    LastKRQuerySEMObject == GetSpecificKRQuerySEMObject()
                    && LastLocalFilterSEMObject == GetLocalFilterSEMObject())
                {
                    return;
                }

                this.LastKRQuerySEMObject = this.SpecificKRQuerySEMObject;
                this.LastLocalFilterSEMObject = this.LocalFilterSEMObject;

                OnLeaveGetSpecificKRQuery();
            }
        }

        #endregion

        #region Init Data 

        /// <summary>
        /// Returns without touching the drop-downs when there is no account.
        /// </summary>
        public void InitData()
        {
            if (null == account)
            {
                return;
            }

            InitCampaignCombox(account);
            InitAdgroupCombox(selectedCampaign);
        }

        private void InitCampaignCombox(SEMObjectBase account)
        {
            cbCampaign.Items.Clear();
            cbCampaigns.Clear();
            if (null == account)
            {
                LogUtil.Fatal("KRSaveCtl.InitCampaignCombox(SEMObjectBase account) account argument is null");
                return;
            }

            long sourceCampaignID = 0;
            sourceCampaignID = KRUtil.GetCampaignID(this.sourceParent);

            //select campaign item
            cbCampaign.Items.Add(SR.KR_PARENT_SELECT_CAMPAIGN);
            // The object is added before SelectedIndex is set, because setting it can run the
            // selection handler once handlers are attached, and that handler indexes this list.
            cbCampaigns.Add(new PhoenixCampaign() { Name = SR.KR_PARENT_SELECT_CAMPAIGN });
            cbCampaign.SelectedIndex = 0;
            selectedCampaign = cbCampaigns[cbCampaign.SelectedIndex];
            //new campaign item
            cbCampaign.Items.Add(SR.KR_PARENT_NEW_CAMPAIGN);
            cbCampaigns.Add(new PhoenixCampaign() { Name = SR.KR_PARENT_NEW_CAMPAIGN });

            //get campaigns from account
            IList<SEMObjectBase> campaigns = account.Children;
            if (null == campaigns || 0 >= campaigns.Count)
            {
                return;
            }

            // Next index a real campaign will take. It advances only while a source ID is being
            // searched for. Example: children with IDs 5 and 7 and source ID 7 give 5 index 2 and
            // 7 index 3, so 7 is selected.
            int i = 2;
            foreach (SEMObjectBase campaign in campaigns)
            {
                if (null == campaign)
                {
                    continue;
                }

                cbCampaign.Items.Add(campaign.Name);
                cbCampaigns.Add(campaign);
                if (0 != sourceCampaignID)
                {
                    if (sourceCampaignID == campaign.ID)
                    {
                        cbCampaign.SelectedIndex = i;
                        selectedCampaign = campaign;
                    }
                    else
                    {
                        ++i;
                    }
                }
            }
        }

        private void InitAdgroupCombox(SEMObjectBase selectedCampaign)
        {
            //clear combox and combox container
            cbAdgroup.Items.Clear();
            cbAdgroups.Clear();

            long sourceAdgroupID = 0;
            sourceAdgroupID = KRUtil.GetAdgroupID(this.sourceParent);

            //select adgroup item
            cbAdgroup.Items.Add(SR.KR_PARENT_SELECT_ADGROUP);
            cbAdgroups.Add(new PhoenixAdGroup() { Name = SR.KR_PARENT_SELECT_ADGROUP });
            cbAdgroup.SelectedIndex = 0;
            selectedAdgroup = cbAdgroups[cbAdgroup.SelectedIndex];
            // With the "select campaign" placeholder chosen, only the "select ad group" item is
            // offered; there is no "new ad group" entry.
            if (cbCampaign.SelectedIndex == 0)
            {
                return;
            }
            //new adgroup item
            cbAdgroup.Items.Add(SR.KR_PARENT_NEW_ADGROUP);            
            cbAdgroups.Add(new PhoenixAdGroup() { Name = SR.KR_PARENT_NEW_ADGROUP });

            //get adgroups from campaign
            if(null != selectedCampaign)
            {
                IList<SEMObjectBase> adgroups = selectedCampaign.Children;
                if (null == adgroups || 0 >= adgroups.Count)
                {
                    return;
                }

                int i = 2;
                foreach (SEMObjectBase adgroup in adgroups)
                {
                    if (null == adgroup)
                    {
                        continue;
                    }

                    cbAdgroup.Items.Add(adgroup.Name);
                    cbAdgroups.Add(adgroup);
                    if (0 != sourceAdgroupID)
                    {
                        if (sourceAdgroupID == adgroup.ID)
                        {
                            cbAdgroup.SelectedIndex = i;
                            selectedAdgroup = adgroup;
                        }
                        else
                        {
                            ++i;
                        }
                    }
                }
            }                       
        }

        #endregion

        #region PublicMethod

        /// <summary>
        /// True only when neither drop-down shows its "select" placeholder; either "new" entry
        /// counts as a choice.
        /// </summary>
        public bool CanAddKeywords()
        {
            if (0 == cbCampaign.SelectedIndex)
            {
                return false;
            }

            if (0 == cbAdgroup.SelectedIndex)
            {
                return false;
            }

            return true;
        }

        public SEMObjectBase GetSpecificKRQuerySEMObject()
        {
            if (this.InvokeRequired)
            {
                // The return value of Invoke is ignored; the call on the UI thread stores its
                // result in the field, which is returned below.
                this.Invoke(new Func<SEMObjectBase>(GetSpecificKRQuerySEMObject));
            }

            else if (0 != cbAdgroup.SelectedIndex &&
                    AdgroupItemsCount - 1 != cbAdgroup.SelectedIndex &&
                    0 < selectedAdgroup.ID)
            {
                SpecificKRQuerySEMObject = selectedAdgroup;
            }
            else if (0 != cbCampaign.SelectedIndex &&
                    CampaignItemsCount - 1 != cbCampaign.SelectedIndex &&
                    0 < selectedCampaign.ID)
            {
                SpecificKRQuerySEMObject = selectedCampaign;
            }
            else
            {
                SpecificKRQuerySEMObject = account;
            }

            return SpecificKRQuerySEMObject;
        }

        public SEMObjectBase GetLocalFilterSEMObject()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Func<SEMObjectBase>(GetLocalFilterSEMObject));
            }
            else
            {
                //is new campaign or new adgroup.
                if ((AdgroupItemsCount - 1 == cbAdgroup.SelectedIndex && cbAdgroup.SelectedIndex != 0)
                    || CampaignItemsCount - 1 == cbCampaign.SelectedIndex)
                {
                    LocalFilterSEMObject = null;
                    return LocalFilterSEMObject;
                }

                // Unlike the query target, no ID check is made here; any non-placeholder selection
                // is used.
                if (0 != cbAdgroup.SelectedIndex)
                {
                    LocalFilterSEMObject = selectedAdgroup;
                }
                else if (0 != cbCampaign.SelectedIndex)
                {
                    LocalFilterSEMObject = selectedCampaign;
                }
                else
                {
                    LocalFilterSEMObject = account;
                }
            }

            return LocalFilterSEMObject;
        }

        /// <summary>
        /// Flags combine: choosing "new campaign" and then "new ad group" returns NewCampaign |
        /// NewAdGroup.
        /// </summary>
        public NewObjectType GetNewObjectType()
        {            
            NewObjectType result = NewObjectType.None;

            if (CampaignItemsCount - 1 == cbCampaign.SelectedIndex)
            {
                result |= NewObjectType.NewCampaign;
            }

            if (AdgroupItemsCount - 1 == cbAdgroup.SelectedIndex)
            {
                result |= NewObjectType.NewAdGroup;
            }

            return result;
        }
        #endregion

        #region 公有属性

        public SEMObjectBase SelectedAccount
        {
            get { return account; }
        }

        // get the campaign that selected.
        public SEMObjectBase SelectedCampaign
        {
            get { return selectedCampaign; }
        }

        // get the adgroup that selected.
        public SEMObjectBase SelectedAdgroup
        {
            get { return selectedAdgroup; }
        }

        public ComboBox getSelectedcbCampaign
        {
            get { return cbCampaign; }
        }

        public ComboBox getSelectedcbAdgroup
        {
            get { return cbAdgroup; }
        }

        #endregion

        #region 公有方法

        /// <summary>
        /// Counts either placeholder as selected; this is false only when the list has no selected
        /// item (index -1).
        /// </summary>
        public bool hasSelectedCampaign()
        {
            return 0 <= cbCampaign.SelectedIndex;
        }

        public bool hasSelectedAdgroup()
        {
            return 0 <= cbAdgroup.SelectedIndex;
        }

        /// <summary>
        /// Rebuilds the lists from the account's current children after a "new" entry was chosen,
        /// starting again from the placeholder item.
        /// </summary>
        public void RefreshKeywordParent()
        {
            if (CampaignItemsCount - 1 == cbCampaign.SelectedIndex)
            {
                // Once handlers are attached, setting the campaign index inside this call also
                // runs the campaign handler and notifies listeners.
                InitCampaignCombox(account);
                InitAdgroupCombox(selectedCampaign);
            }
            else if (AdgroupItemsCount - 1 == cbAdgroup.SelectedIndex)
            {
                InitAdgroupCombox(selectedCampaign);
            }
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DropDownList style stops typed text, so the selected index always points at a listed
        /// item; both drop-downs send Leave to the same handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbAdgroup = new ComboBox();
            this.cbCampaign = new ComboBox();
            this.SuspendLayout();
            // 
            // cbAdgroup
            // 
            this.cbAdgroup.Dock = DockStyle.Right;
            this.cbAdgroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAdgroup.DropDownWidth = 136;
            this.cbAdgroup.FormattingEnabled = true;
            this.cbAdgroup.Location = new Point(165, 0);
            this.cbAdgroup.Margin = new Padding(0);
            this.cbAdgroup.Name = "cbAdgroup";
            this.cbAdgroup.Size = new Size(160, 20);
            this.cbAdgroup.TabIndex = 6;
            this.cbAdgroup.Leave += new EventHandler(this.cbCombobox_Leave);
            // 
            // cbCampaign
            // 
            this.cbCampaign.Dock = DockStyle.Left;
            this.cbCampaign.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCampaign.DropDownWidth = 136;
            this.cbCampaign.FormattingEnabled = true;
            this.cbCampaign.Location = new Point(0, 0);
            this.cbCampaign.Margin = new Padding(0);
            this.cbCampaign.Name = "cbCampaign";
            this.cbCampaign.Size = new Size(160, 20);
            this.cbCampaign.TabIndex = 7;
            this.cbCampaign.Leave += new EventHandler(this.cbCombobox_Leave);
            // 
            // KRParentCtl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.cbCampaign);
            this.Controls.Add(this.cbAdgroup);
            this.Margin = new Padding(0);
            this.MinimumSize = new Size(325, 20);
            this.Name = "KRParentCtl";
            this.Size = new Size(325, 20);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
