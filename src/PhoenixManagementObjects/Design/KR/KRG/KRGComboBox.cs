/*
 * A user control with two dropdowns, one for campaigns and one for adgroups, whose choices are
 * read through SelectedCampaign, SelectedAdgroup and the has/IsNew predicates. Each constructor
 * stores its name-sorted lists, fixes an entrance mode and calls InitControl, which fills both
 * dropdowns and only then attaches the SelectedIndexChanged handlers. cbCampaigns and cbAdgroups
 * are rebuilt alongside the dropdown Items so that dropdown index i is resolved to list object i,
 * with a prompt placeholder normally at index 0. Picking a campaign rebuilds the adgroup dropdown
 * from that campaign's Children before OnSelectedCampaignChanged runs. In transfer-keyword mode,
 * lost campaigns and extra adgroups go after a blank entry listed in DisableItemIndexs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using GarveRel.PhoenixManagementObjects.Design.KR.KRG.KRGCtl;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using System.Collections;

namespace GarveRel.PhoenixManagementObjects.Design.KR.KRG
{
    /// <summary>
    /// 添加普品词获取计划创意选择控件
    /// </summary>
    public partial class KRGComboBox : UserControl
    {

        #region 全局参数

        /// <summary>
        /// 当前选择的计划
        /// </summary>
        SEMObjectBase selectedCampaign;

        /// <summary>
        /// 当前选择的单元
        /// </summary>
        SEMObjectBase selectedAdgroup;

        /// <summary>
        /// 计划列表
        /// </summary>
        List<SEMObjectBase> cbCampaigns = new List<SEMObjectBase>();

        /// <summary>
        /// 单元列表
        /// </summary>
        List<SEMObjectBase> cbAdgroups = new List<SEMObjectBase>();

        /// <summary>
        /// Panel边框颜色
        /// </summary>
        Color panelBorderColor = Color.FromArgb(0xbb, 0xbb, 0xbb);

        /// <summary>
        /// 选择了新的单元时触发此事件
        /// </summary>
        public Action OnSelectedAdgroupChanged;

        /// <summary>
        /// 选择了新的计划时触发此事件
        /// </summary>
        public Action OnSelectedCampaignChanged;

        // 当前入口
        Entrance entrance;
        #endregion


        #region 控件构造

        /// <summary>
        /// 公共创意获取计划:
        /// 当前登录用户的计划列表
        /// 公共创意使用计划:
        /// 当前账户下的所有非计算机硬件行业的计划
        /// </summary>
        /// <param name="campaigns">
        /// 计划列表
        /// </param>
        public KRGComboBox(List<SEMObjectBase> campaigns)
        {
            // 带默认资源的初始化控件, 默认的布局方式
            InitializeComponent();

            // The list is sorted by Name only here; InitCampaignCombox keeps this order when it
            // places it behind the prompt entry.
            cbCampaigns = campaigns.OrderBy(t => t.Name).ToList();

            // The entrance value decides which fill path InitControl takes, whether a new-adgroup
            // entry appears, and how hasSelectedCampaign and IsNewObject answer.
            entrance = Entrance.ChooseCampaign;

            InitControl();

        }

        /// <summary>
        /// 公共创意[选择单元]
        /// 当前计划下 所有非计算机硬件行业的单元
        /// </summary>
        /// <param name="campaign">
        /// 当前计划
        /// </param>
        /// <param name="adgroups">
        /// 单元列表
        /// </param>
        public KRGComboBox(SEMObjectBase campaign, List<SEMObjectBase> adgroups)
        {
            // 带默认资源的初始化控件, 默认的布局方式
            InitializeComponent();
            // The campaign is fixed in this mode: InitCampaignCombox shows only its name and
            // disables the box, and InitAdgroupCombox lists its Children.
            this.selectedCampaign = campaign;
            // These adgroups are not listed directly; InitAdgroupCombox removes any of them whose
            // ParentID matches the campaign from the Children it shows.
            cbAdgroups = adgroups.OrderBy(t => t.Name).ToList();

            entrance = Entrance.ChooseAdgroup;
            InitControl();
        }

        /// <summary>
        /// 关键词转移页面[选择关键词]
        /// </summary>
        /// <param name="campaigns"></param>
        /// <param name="adgroups"></param>
        public KRGComboBox(List<SEMObjectBase> campaigns, List<SEMObjectBase> adgroups)
        {
            // 带默认资源的初始化控件, 默认的布局方式
            InitializeComponent();

            this.cbCampaigns = campaigns.OrderBy(t => t.Name).ToList();
            // Adgroups given here are shown after a campaign's own Children, but only those whose
            // ParentID equals the chosen campaign's ID and that are not already among the
            // Children.
            this.cbAdgroups = adgroups.OrderBy(t => t.Name).ToList();

            entrance = Entrance.ChooseTransferKeyword;

            InitControl();

        }

        #endregion


        #region 控件初始化

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControl()
        {
            this.cbCampaign.DisplayMember = "Name";
            this.cbAdgroup.DisplayMember = "Name";

            InitPanelBorderColor();
            if (entrance == Entrance.ChooseTransferKeyword)
            {
                InitTransferKeywordData();
            }
            else
            {
                InitData();
            }

            // Handlers are attached last, so the SelectedIndex = 0 assignments made while filling
            // the dropdowns cannot run them or raise the public events.
            InitChanged();
        }


        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData()
        {
            // The campaign box is filled first because InitAdgroupCombox reads
            // cbCampaign.SelectedIndex; selectedCampaign is by then the prompt placeholder or the
            // fixed campaign.
            this.InitCampaignCombox(); // 加载 cbCampaign
            this.InitAdgroupCombox(selectedCampaign);   // 加载 cbAdgroup
        }

        /// <summary>
        /// 初始化值变化触发事件
        /// </summary>
        private void InitChanged()
        {
            cbCampaign.SelectedIndexChanged += new EventHandler(cbCampaign_SelectedIndexChanged);
            cbAdgroup.SelectedIndexChanged += new EventHandler(cbAdgroup_SelectedIndexChanged);
        }


        /// <summary>
        /// 初始化关键词转移推广内容数据
        /// </summary>
        public void InitTransferKeywordData()
        {
            // After the campaign fill, cbCampaign.SelectedIndex is 0, so the adgroup fill stops
            // once it has added its prompt entry.
            this.InitKeywordCampaignCombox(); // 加载 cbCampaign
            this.InitKeywordAdgroupCombox(selectedCampaign); // 加载 cbAdgroup
        }

        /// <summary>
        /// 初始化panel边框颜色
        /// </summary>
        private void InitPanelBorderColor()
        {
            pnlParent.Paint += new PaintEventHandler(pnlParent_Paint);
        }

        /// <summary>
        /// pnlPanel重绘边框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlParent_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel solid line on all four sides of the panel's client area in
            // panelBorderColor.
            ControlPaint.DrawBorder(e.Graphics, pnlParent.ClientRectangle, panelBorderColor, 1, ButtonBorderStyle.Solid, panelBorderColor, 1, ButtonBorderStyle.Solid, panelBorderColor, 1, ButtonBorderStyle.Solid, panelBorderColor, 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// 初始化计划
        /// </summary>
        private void InitCampaignCombox()
        {
            cbCampaign.Items.Clear();

            if (Entrance.ChooseCampaign == entrance)
            {
                // The sorted input is copied aside and cbCampaigns rebuilt with a placeholder
                // first, keeping indices paired; campaigns B, A give Items [prompt, A, B] and
                // cbCampaigns [placeholder, A, B].
                List<SEMObjectBase> temp = new List<SEMObjectBase>();
                temp.AddRange(cbCampaigns);
                cbCampaigns.Clear();

                cbCampaign.Items.Add(SR.KR_PARENT_SELECT_CAMPAIGN);
                cbCampaigns.Add(new PhoenixCampaign()
                {
                    Name = SR.KR_PARENT_SELECT_CAMPAIGN
                });
                cbCampaign.SelectedIndex = 0;
                // selectedCampaign becomes the placeholder object, not null; hasSelectedCampaign
                // still reports false because the index is 0.
                this.selectedCampaign = cbCampaigns[cbCampaign.SelectedIndex];

                foreach (SEMObjectBase item in temp)
                {
                    // Null entries are skipped in both collections together, so the index pairing
                    // holds.
                    if (item != null)
                    {
                        cbCampaign.Items.Add(item.Name);
                        cbCampaigns.Add(item);
                    }
                }
            }
            else
            {
                // In the adgroup-only mode cbCampaigns stays empty; the box has one disabled item,
                // and the change handler only indexes cbCampaigns when the index is above 0.
                cbCampaign.Items.Add(selectedCampaign.Name);
                cbCampaign.SelectedIndex = 0;
                cbCampaign.DrawMode = DrawMode.Normal;
                cbCampaign.Enabled = false;
            }
        }

        /// <summary>
        /// 初始化单元区域
        /// </summary>
        /// <param name="selectedCampaign"></param>
        private void InitAdgroupCombox(SEMObjectBase selectedCampaign)
        {

            // cbAdgroups is copied aside before being cleared, because it holds the passed-in
            // adgroups that the exclusion or restore steps below need.
            List<SEMObjectBase> temp = new List<SEMObjectBase>();
            temp.AddRange(cbAdgroups);
            cbAdgroup.Items.Clear();
            cbAdgroups.Clear();

            cbAdgroup.Items.Add(SR.KR_PARENT_SELECT_ADGROUP);
            cbAdgroups.Add(new PhoenixAdGroup()
            {
                Name = SR.KR_PARENT_SELECT_ADGROUP
            });
            cbAdgroup.SelectedIndex = 0;
            // Each rebuild resets selectedAdgroup to the prompt placeholder.
            selectedAdgroup = cbAdgroups[cbAdgroup.SelectedIndex];

            // With only the prompt chosen in campaign mode, the saved list is put back into
            // cbAdgroups so the next rebuild still finds the passed-in adgroups; the dropdown
            // keeps just the prompt.
            if (cbCampaign.SelectedIndex == 0 && Entrance.ChooseCampaign == entrance)
            {
                cbAdgroups.Clear();
                cbAdgroups = temp;
                return;
            }

            // In these modes index 1 becomes the new-adgroup entry, the position IsNewObject
            // tests.
            if (Entrance.ChooseAdgroup != entrance)
            {
                cbAdgroup.Items.Add(SR.KR_PARENT_NEW_ADGROUP);
                cbAdgroups.Add(new PhoenixAdGroup()
                {
                    Name = SR.KR_PARENT_NEW_ADGROUP
                });
            }

            if (selectedCampaign != null)
            {
                // 内容已经初始化
                var childAdgroups = selectedCampaign.Children.ToList().OrderBy(t => t.Name);
                // Picks the passed-in adgroups that belong to this campaign by ParentID.
                var passedInAdgroups = temp.Where(t => t.ParentID == selectedCampaign.ID);
                if (Entrance.ChooseAdgroup == entrance) // 只有公共创意使用单元时排除已有单元
                {
                    // Except compares with SEMObjectBase's equality, then the result is sorted
                    // again by Name.
                    childAdgroups = childAdgroups.Except(passedInAdgroups).OrderBy(t => t.Name);
                }


                foreach (SEMObjectBase item in childAdgroups)
                {
                    if (item != null)
                    {
                        cbAdgroup.Items.Add(item.Name);
                        cbAdgroups.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化关键词转移计划区域
        /// </summary>
        private void InitKeywordCampaignCombox()
        {
            // The Items collection is not cleared here; this path runs once, right after
            // InitializeComponent.
            List<SEMObjectBase> tempList = new List<SEMObjectBase>();
            tempList.AddRange(cbCampaigns);
            cbCampaigns.Clear();

            cbCampaign.Items.Add(SR.KR_PARENT_SELECT_CAMPAIGN);
            cbCampaigns.Add(new PhoenixCampaign()
            {
                Name = SR.KR_PARENT_SELECT_CAMPAIGN
            });
            cbCampaign.SelectedIndex = 0;
            this.selectedCampaign = cbCampaigns[cbCampaign.SelectedIndex];

            // Campaigns whose LocalStatus is Lose are split out to be listed after the valid ones.
            IEnumerable<SEMObjectBase> lostCampaigns = tempList.Where(t => t.LocalStatus == SEMObjectStatus.Lose).OrderBy(t => t.Name);
            IEnumerable<SEMObjectBase> validCampaigns = tempList.Except(lostCampaigns).OrderBy(t => t.Name);

            foreach (SEMObjectBase item in validCampaigns)
            {
                if (item != null)
                {
                    cbCampaign.Items.Add(item.Name);
                    cbCampaigns.Add(item);
                }
            }

            // A blank divider is added only when both groups are non-empty; valid A, B and lost C
            // give Items [prompt, A, B, "", C], DisableItemIndexs {3}, and a placeholder at list
            // index 3 so index 4 still maps to C.
            if (lostCampaigns.Count() != 0 && validCampaigns.Count() != 0)
            {
                // 计划为无效的计划
                cbCampaign.Items.Add("");
                cbCampaign.DisableItemIndexs = new int[] { cbCampaign.Items.Count - 1 };
                cbCampaigns.Add(new PhoenixCampaign()
                {
                    Name = "分隔"
                });
            }

            foreach (SEMObjectBase item in lostCampaigns)
            {
                if (item != null)
                {
                    cbCampaign.Items.Add(item.Name);
                    cbCampaigns.Add(item);
                }


            }
        }

        /// <summary>
        /// 初始化关键词转移的单元区域
        /// </summary>
        /// <param name="selectedCampaign"></param>
        private void InitKeywordAdgroupCombox(SEMObjectBase selectedCampaign)
        {

            List<SEMObjectBase> tempAdgroup = new List<SEMObjectBase>();
            tempAdgroup.AddRange(cbAdgroups);
            cbAdgroup.Items.Clear();
            // Clears any divider index left by a previous rebuild before the Items are refilled.
            cbAdgroup.DisableItemIndexs = new int[0];
            cbAdgroups.Clear();

            cbAdgroup.Items.Add(SR.KR_PARENT_SELECT_ADGROUP);
            cbAdgroups.Add(new PhoenixAdGroup()
            {
                Name = SR.KR_PARENT_SELECT_ADGROUP
            });
            cbAdgroup.SelectedIndex = 0;
            selectedAdgroup = cbAdgroups[cbAdgroup.SelectedIndex];

            // Index 0 means no campaign was picked; the saved list is restored for the next
            // rebuild and only the prompt is shown.
            if (cbCampaign.SelectedIndex == 0)
            {
                // 没有选择计划
                cbAdgroups.Clear();
                cbAdgroups = tempAdgroup;
                return;
            }
            else
            {
                // 关键词转移
                cbAdgroup.Items.Add(SR.KR_PARENT_NEW_ADGROUP);
                cbAdgroups.Add(new PhoenixAdGroup()
                {
                    Name = SR.KR_PARENT_NEW_ADGROUP
                });
            }

            if (selectedCampaign != null)
            {
                IEnumerable<SEMObjectBase> childAdgroups = selectedCampaign.Children.ToList().OrderBy(t => t.Name);
                // Extra adgroups are the saved ones whose ParentID matches the campaign, minus any
                // already among its Children.
                IEnumerable<SEMObjectBase> otherAdgroups = tempAdgroup.Where(t => t.ParentID == selectedCampaign.ID);
                otherAdgroups = otherAdgroups.Except(childAdgroups).OrderBy(t => t.Name);

                // 正常的单元
                foreach (SEMObjectBase item in childAdgroups)
                {
                    if (item != null)
                    {
                        cbAdgroup.Items.Add(item.Name);
                        cbAdgroups.Add(item);
                    }
                }

                // Divider rule as for campaigns: children [X], extra [Y] give Items [prompt, new,
                // X, "", Y] with index 3 listed in DisableItemIndexs.
                if (childAdgroups.Count() != 0 && otherAdgroups.Count() != 0)
                {
                    // 分隔正常单元与其余单元
                    cbAdgroup.Items.Add("");
                    cbAdgroup.DisableItemIndexs = new int[] { cbAdgroup.Items.Count - 1 };
                    cbAdgroups.Add(new PhoenixCampaign()
                    {
                        Name = "分隔"
                    });
                }

                foreach (SEMObjectBase item in otherAdgroups)
                {
                    if (item != null)
                    {
                        cbAdgroup.Items.Add(item.Name);
                        cbAdgroups.Add(item);
                    }
                }
                // The whole saved list is appended after the shown entries, so the next rebuild,
                // which copies cbAdgroups aside, still has the passed-in adgroups; these trailing
                // entries have no dropdown item.
                cbAdgroups.AddRange(tempAdgroup);
            }

        }

        #endregion


        #region 控件事件

        /// <summary>
        /// 计划改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbCampaign_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 (prompt) or -1 gives null; picking the divider also gives null because its
            // placeholder carries the literal name tested below.
            if (0 < cbCampaign.SelectedIndex)
            {
                selectedCampaign = cbCampaigns[cbCampaign.SelectedIndex];
                if ("分隔" == selectedCampaign.Name)
                {
                    selectedCampaign = null;
                }
            }
            else
            {
                selectedCampaign = null;
            }

            // The adgroup box is rebuilt for the new campaign before OnSelectedCampaignChanged
            // runs, so subscribers see the refreshed adgroup list.
            if (Entrance.ChooseTransferKeyword != entrance)
            {
                InitAdgroupCombox(selectedCampaign);
            }
            else
            {
                InitKeywordAdgroupCombox(selectedCampaign);
            }
            if (OnSelectedCampaignChanged != null)
            {
                OnSelectedCampaignChanged();
            }
        }

        /// <summary>
        /// 单元改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbAdgroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same mapping as for campaigns: prompt, no selection and the divider placeholder all
            // leave selectedAdgroup null.
            if (0 < cbAdgroup.SelectedIndex)
            {
                selectedAdgroup = cbAdgroups[cbAdgroup.SelectedIndex];
                if ("分隔" == selectedAdgroup.Name)
                {
                    selectedAdgroup = null;
                }
            }
            else
            {
                selectedAdgroup = null;
            }

            if (OnSelectedAdgroupChanged != null)
            {
                OnSelectedAdgroupChanged();
            }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 当前选择的计划
        /// </summary>
        public SEMObjectBase SelectedCampaign
        {
            // Until the user changes the campaign, this can return the prompt placeholder object
            // rather than null; hasSelectedCampaign tells the two apart.
            get
            {
                return selectedCampaign;
            }
        }

        /// <summary>
        /// 当前选择的单元
        /// </summary>
        public SEMObjectBase SelectedAdgroup
        {
            get
            {
                return selectedAdgroup;
            }
        }

        /// <summary>
        /// 公共创意:选择计划--判断是否有选择计划
        /// 公共创意:选择单元--判断是否有选择单元
        /// 公共创意:转移关键词--判断是否有选择计划
        /// </summary>
        /// <returns></returns>
        public bool hasSelectedCampaign()
        {
            // In adgroup-only mode the campaign box sits at index 0 yet the fixed campaign counts
            // as chosen; in other modes a real entry above 0 is needed, and the divider gives
            // null.
            return (0 < cbCampaign.SelectedIndex || Entrance.ChooseAdgroup == entrance)
                && selectedCampaign != null;
        }

        /// <summary>
        /// 公共创意:选择计划--判断是否有选择单元；转移关键词--判断是否有选择单元
        /// </summary>
        /// <returns></returns>
        public bool hasSelectedAdgroup()
        {
            // The prompt at index 0 is excluded, but the new-adgroup entry at index 1 counts as a
            // selection.
            return 0 < cbAdgroup.SelectedIndex && selectedAdgroup != null;
        }

        /// <summary>
        /// 选择 : "新单元" 时触发
        /// </summary>
        /// <returns></returns>
        public bool IsNewObject()
        {
            // Index 1 is the new-adgroup entry in every mode except adgroup-only, where it is the
            // first child adgroup.
            if (1 == cbAdgroup.SelectedIndex && Entrance.ChooseAdgroup != entrance)
            {
                return true;
            }
            return false;
        }

        #endregion


    }
}
