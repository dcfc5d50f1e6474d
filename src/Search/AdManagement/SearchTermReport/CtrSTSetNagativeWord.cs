/*
 * A panel for choosing where negative words go: the user picks a campaign and an ad group from two
 * linked drop-downs and picks phrase or exact matching, and the choice is handed to the host
 * through delegate fields. Each drop-down's displayed text is kept in step with a parallel list of
 * SEMObjectBase entries, so a selected index reads the matching object, and fixed placeholder rows
 * sit ahead of the real campaigns and ad groups. The constructor fills both lists from the account
 * before it wires the change handlers, and the Load handler then reports the starting selection
 * through OnSelectedAdgroupChanged. Changing the campaign rebuilds the ad-group list, which in
 * turn raises the ad-group callback.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    public partial class CtrSTSetNagativeword : UserControl
    {
        /// <summary>
        /// Parallel to cbCampaign.Items: entry i is the object behind the text at index i, and the
        /// fixed rows hold PhoenixCampaign objects that carry only a Name. Both must be changed
        /// together, or index lookups read the wrong object.
        /// </summary>
        private List<SEMObjectBase> cbCampaigns = new List<SEMObjectBase>();
        /// <summary>
        /// Parallel to cbAdgroup.Items in the same way; after InitAdgroupCombox runs, index 0 is
        /// always a placeholder row.
        /// </summary>
        private List<SEMObjectBase> cbAdgroups = new List<SEMObjectBase>();
        /// <summary>
        /// Set only by the radio-button handlers. It starts false, which matches the phrase button;
        /// the designer checks that button before attaching its handler, so the handler does not
        /// run at startup.
        /// </summary>
        private bool isExactNegative;//true:精确否定 false:短语否定

        private SEMObjectBase account;//所属帐户
        private SEMObjectBase selectedCampaign;//当前选中的计划
        private SEMObjectBase selectedAdgroup;//当前选中的单元
        /// <summary>
        /// Passed to KRUtil to find the campaign ID and ad-group ID that are preselected when the
        /// lists are built.
        /// </summary>
        private SEMObjectBase sourceParent;//关键词当前选中的SEMObject，作为默认值

        public EventHandler CancelSetNegativewords;                     //取消设置否定词
        /// <summary>
        /// Called by SetNegativewords without a null check, so it must be assigned before the set
        /// button is clicked.
        /// </summary>
        public Action<SEMObjectBase, SEMObjectBase,bool> DelegateSetNegativewords;    //设置否定词
        public Action<SEMObjectBase, SEMObjectBase, bool> OnSelectedAdgroupChanged;   //选定的单元改变时触发

        /// <summary>
        /// CtrSTSetNagativeword UserControl带参构造函数
        /// </summary>
        /// <param name="account"></param>
        /// <param name="sourceParent"></param>
        public CtrSTSetNagativeword(SEMObjectBase account, SEMObjectBase sourceParent)
        {
            InitializeComponent();
            this.account = account;
            this.sourceParent = sourceParent;

            // Order matters: the lists are filled before InitChanged attaches the
            // SelectedIndexChanged handlers, so the selections made while building them raise no
            // callbacks; the Load handler reports them afterwards.
            InitControl();
            InitData();
            InitChanged();
        }

        /// <summary>
        /// 定位推荐计划
        /// </summary>
        /// <param name="ID"></param>
        public void SetRecmPlanSelected(long ID)
        {
            // Every entry is checked, placeholder rows included, and the loop does not stop at a
            // match, so if several entries share the ID the last one stays selected.
            int cout = cbCampaigns.Count();
            if (cout <= 0)
            {
                return;
            }

            for (int i = 0; i < cout; i++)
            {
                SEMObjectBase newCampaign = this.cbCampaigns[i];
                if (newCampaign.ID == ID)
                {
                    // Once handlers are wired, this assignment already raises
                    // cbCampaign_SelectedIndexChanged, which rebuilds the ad-group list. The next
                    // two lines then set the same state directly.
                    cbCampaign.SelectedIndex = i;

                    //当选择推荐计划时，则此刻控件的selectedCampaign,selectedAdgroup不是初始化数据
                    this.selectedCampaign = newCampaign;
                    InitAdgroupCombox(selectedCampaign);
                }
            }
        }

        /// <summary>
        /// 定位推荐计划下面的推后单元
        /// </summary>
        /// <param name="ID"></param>
        public void SetRecmUnitSelected(long ID)
        {
            // cbAdgroups holds only the ad groups of the campaign currently selected, so this is
            // meant to follow SetRecmPlanSelected.
            int count = cbAdgroups.Count();
            if (count <= 0)
            {
                return;
            }

            for (int i = 0; i < count; i++)
            {
                SEMObjectBase newAdgroup = this.cbAdgroups[i];
                if (newAdgroup.ID == ID)
                {
                    // This assignment raises cbAdgroup_SelectedIndexChanged, which notifies
                    // OnSelectedAdgroupChanged; the explicit call below notifies again with the
                    // same values.
                    cbAdgroup.SelectedIndex = i;
                    this.selectedAdgroup = newAdgroup;
                    
                    //执行切换单元的方法，为了刷新编辑器
                    if (OnSelectedAdgroupChanged != null)
                    {
                        OnSelectedAdgroupChanged(selectedCampaign, selectedAdgroup, this.isExactNegative);
                    }
                }
            }
        }

        /// <summary>
        /// 取得新对象类型（单元 or 计划）
        /// </summary>
        /// <returns></returns>
        public NewObjectType GetNewObjectType()
        {
            NewObjectType newType = NewObjectType.None;
            // Index 0 of the ad-group list is either the must-choose placeholder or the
            // set-to-campaign row, so it means the target is the campaign. Any other index,
            // including the all-ad-groups row, counts as an ad group. Exactly one flag is set.
            if (0 == cbAdgroup.SelectedIndex)
            {
                newType |= NewObjectType.NewCampaign;
            }
            else
            {
                newType |= NewObjectType.NewAdGroup;
            }

            return newType;
        }

        /// <summary>
        /// 初始化控件外观
        /// </summary>
        private void InitControl()
        {
            // A filled label with no text inside the padding panel draws a coloured rule under the
            // title, and the panel's height sets how thick it is.
            Label titleBottomBorder = new Label();
            titleBottomBorder.BackColor = Color.FromArgb(183, 193, 208);
            titleBottomBorder.AutoSize = false;
            titleBottomBorder.Dock = DockStyle.Fill;
            paneTopPadding.Controls.Add(titleBottomBorder);
            this.lblTitle.ForeColor = Color.FromArgb(31, 51, 74);
            cbCampaign.DisplayMember = "Name";
            cbAdgroup.DisplayMember = "Name";
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData()
        {
            // With no account, both lists stay empty and selectedCampaign and selectedAdgroup stay
            // null.
            if (account == null)
            {
                return;
            }

            InitCampaignCombox();
            // This reads the selectedCampaign that InitCampaignCombox has just chosen, so the two
            // calls must stay in this order.
            InitAdgroupCombox(selectedCampaign);
        }

        /// <summary>
        /// 初始化Changed事件
        /// </summary>
        private void InitChanged()
        {
            this.cbCampaign.SelectedIndexChanged += new EventHandler(cbCampaign_SelectedIndexChanged); //选择计划事件
            this.cbAdgroup.SelectedIndexChanged += new EventHandler(cbAdgroup_SelectedIndexChanged); //选择单位事件
            this.Load += new EventHandler(CtrSTSaveKeyword_Load);
        }

        /// <summary>
        /// 初始化第一次载入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CtrSTSaveKeyword_Load(object sender, EventArgs e)
        {
            //执行切换单元的方法，为了刷新编辑器
            if (OnSelectedAdgroupChanged != null)
            {
                // Load runs after the caller has been able to assign the callback, so this reports
                // the selection made in the constructor.
                OnSelectedAdgroupChanged(selectedCampaign, selectedAdgroup, this.isExactNegative);
            }
        }

        /// <summary>
        /// 初始化推广计划下拉列表(带有必选选项&全部计划选项)
        /// </summary>
        private void InitCampaignCombox()
        {
            // Row layout: 0 is the must-choose placeholder and 1 is all campaigns. Only when the
            // account has campaigns does 2 become a separator, followed by one row per non-null
            // campaign.
            cbCampaign.Items.Clear();
            cbCampaigns.Clear();
            cbCampaign.Items.Add(SR.ST_PARENT_SELECT_CAMPAIGN);
            this.cbCampaigns.Add(new PhoenixCampaign { Name = SR.ST_PARENT_SELECT_CAMPAIGN });
            // The placeholder is the default selection; it is replaced below only when a campaign
            // matches sourceParent.
            cbCampaign.SelectedIndex = 0;
            selectedCampaign = this.cbCampaigns[cbCampaign.SelectedIndex];  //赋初始值

            cbCampaign.Items.Add(SR.ST_PARENT_ALL_CAMPAIGN);
            this.cbCampaigns.Add(new PhoenixCampaign { Name = SR.ST_PARENT_ALL_CAMPAIGN });

            IList<SEMObjectBase> SEMObjectientCampaigns = account.Children;
            if (null == SEMObjectientCampaigns || 0 >= SEMObjectientCampaigns.Count)
            {
                return;
            }
            string splitLine = "--------------";
            cbCampaign.Items.Add(splitLine);
            this.cbCampaigns.Add(new PhoenixCampaign { Name = splitLine });

            // Zero means nothing is preselected, so the loop then adds rows without tracking an
            // index.
            long campaignID = KRUtil.GetCampaignID(this.sourceParent);
            // ij starts at the first campaign row (3) and grows once for each earlier campaign
            // that does not match, so it equals the matching row's index. For example, campaigns
            // with IDs 5, 7 and 9 and a campaignID of 7 give ij 3, then 4, and row 4 is selected.
            int ij = cbCampaign.Items.Count;
            foreach (SEMObjectBase campaign in SEMObjectientCampaigns)
            {
                if (null != campaign)
                {
                    cbCampaign.Items.Add(campaign.Name);
                    cbCampaigns.Add(campaign);
                    if (0 != campaignID)
                    {
                        if (campaignID == campaign.ID)
                        {
                            cbCampaign.SelectedIndex = ij;
                            this.selectedCampaign = (SEMObjectBase)campaign;     //推广计划的默认选中状态
                        }
                        else
                        {
                            ij++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初始化推广单元下拉列表(带有必选选项&全部单元选项)
        /// </summary>
        private void InitAdgroupCombox(SEMObjectBase selectedCampaign)
        {
            // The layout depends on cbCampaign.SelectedIndex, not on the parameter. Index 0 gives
            // only the must-choose placeholder. Any other index, including -1, gives
            // set-to-campaign at 0, all ad groups at 1, then a separator and the campaign's ad
            // groups from row 3.
            cbAdgroup.Items.Clear();
            cbAdgroups.Clear();
            if (0 == cbCampaign.SelectedIndex)
            {
                //必选
                cbAdgroup.Items.Add(SR.ST_PARENT_SELECT_ADGROUP);
                this.cbAdgroups.Add(new PhoenixAdGroup { Name = SR.ST_PARENT_SELECT_ADGROUP });
                cbAdgroup.SelectedIndex = 0;
                this.selectedAdgroup = cbAdgroups[cbAdgroup.SelectedIndex];  //设置空的状态

                return;
            }


            cbAdgroup.Items.Add(SR.ST_PARENT_SET_TO_CAMPAIGN);
            this.cbAdgroups.Add(new PhoenixAdGroup { Name = SR.ST_PARENT_SET_TO_CAMPAIGN });
            cbAdgroup.SelectedIndex = 0;
            this.selectedAdgroup = cbAdgroups[cbAdgroup.SelectedIndex];  //设置空的状态

            //添加全部单元
            cbAdgroup.Items.Add(SR.ST_PARENT_ALL_ADGROUP);
            this.cbAdgroups.Add(new PhoenixAdGroup { Name = SR.ST_PARENT_ALL_ADGROUP });

            long adgroupID = KRUtil.GetAdgroupID(sourceParent);

            // This is null when the campaign list has no selection, and then only the two fixed
            // rows remain. A fixed campaign row is passed as its placeholder object, and that
            // object's Children decide whether any ad groups are listed.
            if (null != selectedCampaign)
            {
                //推广单元
                IList<SEMObjectBase> SEMObjectientAdGroups = selectedCampaign.Children;
                if (null == SEMObjectientAdGroups || 0 >= SEMObjectientAdGroups.Count)
                {
                    return;
                }

                string splitLine = "--------------";
                cbAdgroup.Items.Add(splitLine);
                this.cbAdgroups.Add(new PhoenixCampaign { Name = splitLine });
                // ii works like ij in InitCampaignCombox: ad groups with IDs 11 and 12 and an
                // adgroupID of 12 give ii 3, then 4, and row 4 is selected.
                int ii = cbAdgroup.Items.Count;
                foreach (SEMObjectBase adGroup in SEMObjectientAdGroups)
                {
                    if (null != adGroup)
                    {
                        cbAdgroup.Items.Add(adGroup.Name);
                        this.cbAdgroups.Add(adGroup);

                        if (0 != adgroupID)
                        {
                            if (adgroupID == adGroup.ID)
                            {
                                cbAdgroup.SelectedIndex = ii;
                                this.selectedAdgroup = (SEMObjectBase)adGroup;
                            }
                            else
                            {
                                ii++;
                            }
                        }
                    }
                }
            }
        }

        #region 事件

        /// <summary>
        /// 推广计划下拉列表框选中值改变时的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbCampaign_SelectedIndexChanged(object sender, EventArgs e)
        {
            //获得当前选中的推广计划
            if (0 <= cbCampaign.SelectedIndex)
            {
                // The object is read from the parallel list rather than from the displayed text.
                // An index of -1 occurs when the list has no selection.
                selectedCampaign = cbCampaigns[cbCampaign.SelectedIndex];
            }
            else
            {
                selectedCampaign = null;
            }
            //初始化推广单元下拉列表
            InitAdgroupCombox(selectedCampaign);
        }

        /// <summary>
        /// 推广单元下拉列表框选中值改变时的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbAdgroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            //获得当前选中的推广单元
            if (0 <= cbAdgroup.SelectedIndex)
            {
                selectedAdgroup = cbAdgroups[cbAdgroup.SelectedIndex];
            }
            else
            {
                selectedAdgroup = null;
            }

            //执行切换单元的方法，为了刷新编辑器
            if (OnSelectedAdgroupChanged != null)
            {
                // This is raised on every selection change, including the reset to row 0 each time
                // InitAdgroupCombox rebuilds the list after a campaign change.
                OnSelectedAdgroupChanged(selectedCampaign, selectedAdgroup, this.isExactNegative);
            }

            //当选择单元为全部单元时，执行同时选定全部计划的例行化操作
            if (null != this.selectedAdgroup && this.selectedAdgroup.Name == SR.ST_PARENT_ALL_ADGROUP && 0 == this.cbCampaign.SelectedIndex)
            {
                // Moves the campaign list from the placeholder to the all-campaigns row. That
                // raises cbCampaign_SelectedIndexChanged, which rebuilds the ad-group list and
                // resets it to row 0.
                this.cbCampaign.SelectedIndex = 1;
                this.selectedCampaign = this.cbCampaigns[this.cbCampaign.SelectedIndex];
            }
        }

        /// <summary>
        /// 设置否定词
        /// </summary>
        private void SetNegativewords()
        {
            //未选中推广计划返回
            if (0 == cbCampaign.SelectedIndex)
            {
                // Row 0 is the must-choose placeholder, so the user is asked to pick a campaign
                // and nothing is passed on.
                GarveRel.Search.Presentation.Controls.SageMessageBox.Show(this, SR.KeywordsAdd_SelectInfo, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // selectedAdgroup may be a placeholder object such as the set-to-campaign row;
            // GetNewObjectType tells whether the chosen ad-group row means campaign level.
            DelegateSetNegativewords(selectedCampaign,selectedAdgroup,this.isExactNegative);
        }
        #endregion

        #region 窗体事件

        private void btnSet_Click(object sender, EventArgs e)
        {
            SetNegativewords();
        }

        /// <summary>
        /// 取消链接点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Cancelling is left to the host; with no handler assigned, the click does nothing.
            if (CancelSetNegativewords != null)
            {
                CancelSetNegativewords(sender, e);
            }
        }

        /// <summary>
        /// 短语否定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rBtnNegative_CheckedChanged(object sender, EventArgs e)
        {
            // Only the handler of the button that became checked acts. The button being unchecked
            // sees Checked false and leaves the flag alone.
            if (this.rBtnNegative.Checked)
            {
                this.rBtnExactNegative.Checked = false;
                this.isExactNegative = false;
            }
        }

        /// <summary>
        /// 精确否定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rBtnExactNegative_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rBtnExactNegative.Checked)
            {
                // Unchecking the other button explicitly keeps the pair exclusive and keeps the
                // flag in step with the visible choice.
                this.rBtnNegative.Checked = false;
                this.isExactNegative = true;
            }
        }

        #endregion
    }
}
