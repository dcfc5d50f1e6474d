/*
 * Lets the user either pick an existing campaign and adgroup in a KRGComboBox or type new ones
 * into a KRGUserInputBox, each on its own tab. The three constructors differ only in how those two
 * controls are built and in the title and save-button text. Each constructor then calls
 * InitControls, which routes every change event and both tab Selected events to SetSaveBtnEnable.
 * Save records which tab was active in UserChoose and closes with OK, and the caller then reads
 * the matching control through the public properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.EditorControl;

namespace GarveRel.PhoenixManagementObjects.Design.KR.KRG
{
    public partial class KRGSelectCampaignAdgroup : SageForm
    {
     
        EditorTab _tabAlreadyExist;
        EditorTab _tabNew;
        KRGComboBox chooseCampaignAdgroup;
        KRGUserInputBox inputCampainAdgroup;
        KRGCtl.Entrance userChoose;

        /// <summary>
        /// 创建时选择，增加推广组
        /// </summary>
        /// <param name="campaign"></param>
        /// <param name="adgroups"></param>
        public KRGSelectCampaignAdgroup(SEMObjectBase campaign, List<SEMObjectBase> adgroups)
        {
            // InitializeComponent must run first so that krgTabControl, btnSave and lblTip exist
            // before InitControls uses them.
            InitializeComponent();
            // Only this overload passes a single campaign to both controls; the other two build
            // the input box with no arguments.
            chooseCampaignAdgroup = new KRGComboBox(campaign, adgroups);
            inputCampainAdgroup = new KRGUserInputBox(campaign);
            this.Text = SR.KRG_ADD_ADGROUP;
            btnSave.Text = SR.KRG_BTN_ADD;
            btnClose.Text = SR.KRG_BTN_CANCLE;
            InitControls();
        }

        /// <summary>
        /// 创建时选择，增加推广计划
        /// </summary>
        /// <param name="campaigns"></param>
        public KRGSelectCampaignAdgroup(List<SEMObjectBase> campaigns)
        {
            InitializeComponent();
            chooseCampaignAdgroup = new KRGComboBox(campaigns);
            inputCampainAdgroup = new KRGUserInputBox();
            this.Text = SR.KRG_ADD_CAMPAIGN;
            btnSave.Text = SR.KRG_BTN_ADD;
            btnClose.Text = SR.KRG_BTN_CANCLE;
            InitControls();
        }

        /// <summary>
        /// 移动时选择，迁移关键词
        /// </summary>
        /// <param name="campaigns"></param>
        /// <param name="adgroups"></param>
        public KRGSelectCampaignAdgroup(List<SEMObjectBase> campaigns, List<SEMObjectBase> adgroups)
        {
            InitializeComponent();
            chooseCampaignAdgroup = new KRGComboBox(campaigns, adgroups);
            inputCampainAdgroup = new KRGUserInputBox();
            this.Text = SR.KRG_TRANSFER_KEYWORDS;
            btnSave.Text = SR.KRG_BTN_TRANSFER;
            btnClose.Text = SR.KRG_BTN_CANCLE;
            InitControls();
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControls()
        {
            lblTip.Text = SR.KRG_CREATE_ADGROUP_TIP;
            lblTip.Visible = true;
            // Every edit or selection on either tab re-runs SetSaveBtnEnable, so the save button
            // follows whichever tab is showing.
            inputCampainAdgroup.OntbxCampaign_TextChanged = SetSaveBtnEnable;
            inputCampainAdgroup.OntbxAdgroup_TextChanged = SetSaveBtnEnable;
            chooseCampaignAdgroup.OnSelectedAdgroupChanged = SetSaveBtnEnable;
            chooseCampaignAdgroup.OnSelectedCampaignChanged = SetSaveBtnEnable;
            // Starts disabled because nothing is chosen yet, and the first tab selection below
            // happens before the Selected handlers are attached.
            btnSave.Enabled = false;

            //Tab 页增加组件
            _tabAlreadyExist = new KRGTab(SR.KRG_SELECT_ALREADY_EXIST);
            _tabNew = new KRGTab(SR.KRG_SELECT_NEW);
            //KRG顶部tab样式
            _tabAlreadyExist.TabHeight = _tabNew.TabHeight = 32;
            _tabAlreadyExist.TabWidth = _tabNew.TabWidth = 100;
            _tabAlreadyExist.AutoLayout = _tabNew.AutoLayout = false;

            this.krgTabControl.Add(_tabAlreadyExist, chooseCampaignAdgroup);
            this.krgTabControl.Add(_tabNew, inputCampainAdgroup);
      
            krgTabControl.SelectedTab = _tabAlreadyExist;

            _tabAlreadyExist.Selected += new EventHandler(SelectedTab_Changed);
            _tabNew.Selected += new EventHandler(SelectedTab_Changed);
            krgTabControl.AdjustTabsPosition();
        }

        //选择标签后是否允许提交
        private void SelectedTab_Changed(object sender, EventArgs e)
        {
            SetSaveBtnEnable();
        }



        private void btnSave_Click(object sender, EventArgs e)
        {
            // A reference comparison: the existing tab maps to ChooseAlreadyExist, and any other
            // selected tab maps to ChooseNewCreate.
            if (krgTabControl.SelectedTab == _tabAlreadyExist)
            {
                userChoose = KRGCtl.Entrance.ChooseAlreadyExist;
            }
            else
            {
                userChoose = KRGCtl.Entrance.ChooseNewCreate;
            }
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            // userChoose is assigned only here, so UserChoose means something only after an OK
            // result.
            this.DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return Cancel, and userChoose
            // stays unassigned.
            this.Close();
        }


        private void SetSaveBtnEnable()
        {
            // The existing tab needs both a campaign and an adgroup; the new tab needs only
            // hasInput(). For example, a chosen campaign with no adgroup keeps Save disabled.
            if (krgTabControl.SelectedTab == _tabAlreadyExist)
            {//如果是选择已经存在的账户结构，推广计划和推广组都已选择时提交按钮可用
                if (chooseCampaignAdgroup.hasSelectedCampaign() && chooseCampaignAdgroup.hasSelectedAdgroup())
                {
                    btnSave.Enabled = true;
                }
                else
                {
                    btnSave.Enabled = false;
                }
            }
            else//创建新的账户结构，有输入时提交按钮可用
            {
                if (inputCampainAdgroup.hasInput())
                {
                    btnSave.Enabled = true;
                }
                else
                {
                    btnSave.Enabled = false;
                }
            }

        }


        #region 对外暴露属性
        /// <summary>
        /// 用户的选择：是选择已经存储的账户结构还是输入新的账户结构
        /// </summary>
        public KRGCtl.Entrance UserChoose
        {
            get { return userChoose; }
        }

        /// <summary>
        /// 选择已经存储的账户结构的控件
        /// </summary>
        public KRGComboBox ChooseCampaignAdgroup
        {
            get { return chooseCampaignAdgroup; }
        }
        /// <summary>
        /// 创建新的账户结构的输入控件
        /// </summary>
        public KRGUserInputBox InputCampainAdgroup
        {
            get { return inputCampainAdgroup; }
        }
        #endregion











































    }
}
