/*
 * A user control for choosing the parent (account, campaign or ad group) that objects of a given
 * child type will be placed under. InitialParents must be called first. It finds the account from
 * the given object, works out from the child type which parent level is needed and which combo
 * panels show, fills the campaign combo and reselects the original parent. Picking a campaign
 * reloads the ad group combo from that campaign's children. When the combo for the direct parent
 * level changes, SelectedParent is set and TargetParentChanged is raised. The campaigns and
 * adGroups lists are kept in the same order as their combo items, so a combo index maps straight
 * to a list element.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;
using System.Windows.Forms;
using System.Linq;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.ConfigManage;

namespace GarveRel.Search.AdManagement.Controls
{
    public partial class SEMObjectParentSelect : UserControl
    {
        #region 属性
        //原始父层
        private SEMObjectBase parentSource;

        /// <summary>
        /// Shows or hides the whole campaign panel, label included; only GetDirectParentType sets
        /// it.
        /// </summary>
        internal bool CampaignVisible
        {
            get { return panelCampaign.Visible; }
            private set { panelCampaign.Visible = value; }
        }
        internal bool AdGroupVisible
        {
            get { return panelAdgroup.Visible; }
            private set { panelAdgroup.Visible = value; }
        }

        //直属父层对象类型
        private SEMObjectType directParentType;

        //子层对象类型
        private SEMObjectType childrenObjectType;

        //当前投放平台
        private DestinationType destinationType;

        //当前账户对象
        private SEMObjectBase account;

        //当前计划列表
        private List<SEMObjectBase> campaigns = null;

        //当前推广组列表
        private List<SEMObjectBase> adGroups;

        /// <summary>
        /// Backing delegate for TargetParentChanged; OnParentChanged invokes it.
        /// </summary>
        private ParentLocalizerEventHandler targetParentChanged;

        //父层变更事件
        public event ParentLocalizerEventHandler TargetParentChanged
        {
            add { targetParentChanged += value; }
            remove { targetParentChanged -= value; }
        }

        /// <summary>
        /// The object chosen at the direct parent level, or null when an ad group is required but
        /// the chosen campaign has none.
        /// </summary>
        public SEMObjectBase SelectedParent { get; set; }
        #endregion

        public SEMObjectParentSelect()
        {
            InitializeComponent();
            campaigns = new List<SEMObjectBase>();
        }

        /// <summary>
        /// parent must not be null, because its ObjectType is read before SelectParent's null
        /// check. GetDirectParentType must run before SelectParent, since the selection handlers
        /// fired while filling the combos compare against directParentType.
        /// </summary>
        public void InitialParents(SEMObjectBase parent,
            SEMObjectType objectType, DestinationType destinationType)
        {
            this.destinationType = destinationType;
            account = parent.ObjectType == SEMObjectType.Account ?
                parent : parent.GetParentByParentType(SEMObjectType.Account);
            parentSource = parent;
            childrenObjectType = objectType;
            GetDirectParentType();
            SelectParent();
            ConfigService.GetConfigService<IFileConfig>();
            campaignLable.Text = SEMObjectUtils.GetObjectTypeText(SEMObjectType.Campaign) + ":";
            adGroupLabel.Text = SEMObjectUtils.GetObjectTypeText(SEMObjectType.AdGroup) + ":";
        }

        /// <summary>
        /// Campaign children need an Account parent and no panels. AdGroup children need a Campaign
        /// parent and the campaign panel only. Any other type needs an AdGroup parent and both
        /// panels.
        /// </summary>
        private void GetDirectParentType()
        {
            switch (childrenObjectType)
            {
                case SEMObjectType.Campaign:
                    directParentType = SEMObjectType.Account;
                    CampaignVisible = false;
                    AdGroupVisible = false;
                    break;
                case SEMObjectType.AdGroup:
                    directParentType = SEMObjectType.Campaign;
                    CampaignVisible = true;
                    AdGroupVisible = false;
                    break;
                default:
                    directParentType = SEMObjectType.AdGroup;
                    AdGroupVisible = true;
                    CampaignVisible = true;
                    break;
            }
        }

        /// <summary>
        /// Projects each object to its Name, keeping list positions, so combo item i names
        /// children[i].
        /// </summary>
        static string[] GetNames(List<SEMObjectBase> children)
        {
            return children.ConvertAll(account => account.Name).ToArray();
        }

        private void SelectParent()
        {
            if (parentSource == null) return;
            //如果设置推广组以下层级则只显示不为空的计划
            if (childrenObjectType > SEMObjectType.AdGroup)
            {
                // For child types ordered after AdGroup, only campaigns with at least one child
                // are listed.
                campaigns = account.Children.Where(compain => compain.Children.Count != 0).ToList();
            }
            else
            {
                campaigns = account.Children.ToList();
            }
            //排序
            campaigns.Sort();
            campaignComboBox.Items.Clear();
            campaignComboBox.Items.AddRange(GetNames(campaigns));
            // Setting index 0 fires the handler, which loads the first campaign's ad groups. With
            // no campaigns, the ad group combo is simply emptied.
            if (campaigns.Count > 0)
                campaignComboBox.SelectedIndex = 0;
            else
                adgroupComboBox.Items.Clear();
            // For an ad group, its campaign is selected first, because that reloads adGroups,
            // which SelectAdGroup then searches.
            switch (parentSource.ObjectType)
            {
                case SEMObjectType.Campaign:
                    SelectCampaign(parentSource);
                    break;
                case SEMObjectType.AdGroup:
                    SelectCampaign(parentSource.Parent);
                    SelectAdGroup(parentSource);
                    break;
            }
        }

        /// <summary>
        /// Reads SelectedIndex back after the assignment, rather than using the IndexOf result, to
        /// report whether anything is selected.
        /// </summary>
        private bool SelectCampaign(SEMObjectBase campaign)
        {
            campaignComboBox.SelectedIndex = campaigns.IndexOf(campaign);
            return campaignComboBox.SelectedIndex != -1;
        }

        private bool SelectAdGroup(SEMObjectBase adGroup)
        {
            adgroupComboBox.SelectedIndex = adGroups.IndexOf(adGroup);
            return adgroupComboBox.SelectedIndex != -1;
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            // A cleared selection snaps back to the first item whenever the combo has items.
            if (cmb.Items.Count > 0 && cmb.SelectedIndex < 0)
                cmb.SelectedIndex = 0;
            // The designer tags the combos "Campaign" and "AdGroup", which parse to the level that
            // changed.
            SEMObjectType type = (SEMObjectType)Enum.Parse(typeof(SEMObjectType), cmb.Tag.ToString());
            int index = cmb.SelectedIndex;
            SEMObjectBase obj = null;
            switch (type)
            {
                case SEMObjectType.Campaign:
                    obj = campaigns[index];
                    adGroups = new List<SEMObjectBase>();
                    adGroups = campaigns[index].Children.ToList();
                    //排序
                    adGroups.Sort();
                    adgroupComboBox.Items.Clear();
                    adgroupComboBox.Items.AddRange(GetNames(adGroups));
                    if (adGroups.Count > 0)
                        adgroupComboBox.SelectedIndex = 0;
                    else
                    {
                        // No ad groups while an ad group parent is required, so listeners are told
                        // the parent is now null.
                        if (directParentType == SEMObjectType.AdGroup)
                        {
                            SelectedParent = null;
                            OnParentChanged(null);
                        }
                    }
                    break;
                default:
                    obj = adGroups[index];
                    break;
            }
            // Only the direct parent level publishes a change. For children below AdGroup, a
            // campaign change reaches listeners only through the ad group combo's own change
            // event.
            if (directParentType == type)
            {
                SelectedParent = obj;
                OnParentChanged(obj);
            }
        }

        //父层变更时触发事件
        private void OnParentChanged(SEMObjectBase parent)
        {
            if (targetParentChanged != null)
                targetParentChanged(this, new ParentLocalizerEventArgs(parent));
        }

        public bool HaveObject()
        {
            // Because == binds tighter than ||, a visible campaign combo with items gives true. A
            // hidden one with no items also gives true (false == false).
            return campaignComboBox.Visible == campaignComboBox.Items.Count > 0
                || (!campaignComboBox.Visible && adgroupComboBox.Items.Count > 0);
        }

        public void SetSelectedNode(SEMObjectBase campaign, SEMObjectBase adGroup)
        {
            if (campaign != null && SelectCampaign(campaign))
            {
                // The ad group is applied only when the campaign was found and ad groups are in
                // use.
                if (childrenObjectType > SEMObjectType.AdGroup)
                {
                    if (adGroup != null)
                        SelectAdGroup(adGroup);
                }
            }
        }

        public bool HasSelectedNode()
        {
            // Looks only at whether the ad group combo has items, not at its selection or
            // visibility.
            if (adgroupComboBox.Items == null || adgroupComboBox.Items.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Selects the first item whose text matches nodeText exactly. If none matches, it returns
        /// false and leaves the selection unchanged.
        /// </summary>
        internal static bool TrySelecteNode(ComboBox comBox, string nodeText)
        {
            for (int i = 0; i < comBox.Items.Count; i++)
                if (comBox.Items[i].ToString().Equals(nodeText))
                {
                    comBox.SelectedIndex = i;
                    return true;
                }
            return false;
        }
    }
}
