/*
 * Shows one optimization suggestion as a row with a picture check box, the idea's text, an
 * optional "new" badge and a view-detail link. Setting Idea fills the text, places the badge and
 * link after the measured text width, and restores the checked state from
 * AOStateManager.Instance.SelectedStateDict. The Checked setter writes back to that dictionary.
 * Clicking the check picture toggles Checked and raises OnCheckedChange. Clicking the link marks a
 * new idea viewed and opens a dialog or the detail view, chosen by SuggestType.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement.AO;

using GarveRel.Shared.TraceManage;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// 一个优化建议的人机交互界面
    /// </summary>
    public partial class SingleIdeaShowCtrl : UserControl, ISelectedIdea
    {
        /// <summary>
        /// 选择发生变化时候的委托
        /// </summary>
        public Action OnCheckedChange;

        private AOIdeaBase idea;
        private Theme theme;
        private Image unCheckedImage;
        private Image checkedImage;
        private bool isChecked;
        private int maxIdeaWidth;

        /// <summary>
        /// Reports 1 when checked and 0 otherwise, whether or not Idea has been set.
        /// </summary>
        public int SelectedCount
        {
            get
            {
                return isChecked ? 1 : 0;
            }
        }

        /// <summary>
        /// 优化建议对象
        /// </summary>
        public AOIdeaBase Idea
        {
            get
            {
                return idea;
            }
            set
            {
                idea = value;
                lblIdeaShowing.Text = idea.DisplayText;
                pbUpdated.Visible = idea.IsNew;
                // Extra gap before the badge is 40 px for ideas 202, 103 and 104 and 10 px for
                // others. Example: with the label at X 30 and measured text 120 wide, idea 202 in
                // the Chinese build puts the 50 px badge at X 190 and the link at X 290.
                int x = 10;
                if(idea.ID==202 || idea.ID==103 || idea.ID==104)
                {
                    x= 40;
                }

                if (idea.IsNew)
                {
                    if (AOUtil.IsChineseVersion())
                    {
                        pbUpdated.Image = Properties.Resources.Updated_cn;
                        pbUpdated.Size=new Size(50,20);
                    }
                    else
                    {
                        pbUpdated.Image = Properties.Resources.Updated_en;
                        pbUpdated.Size = new Size(56, 20);
                    }
                    pbUpdated.Location = new Point(lblIdeaShowing.Location.X + GetActualWidth(lblIdeaShowing)+x,
                        pbUpdated.Location.Y);
                    lblViewDetail.Location = new Point(pbUpdated.Location.X + pbUpdated.Width+50, lblViewDetail.Location.Y);
                }
                else
                {
                    lblViewDetail.Location = new Point(lblIdeaShowing.Location.X +
                        GetActualWidth(lblIdeaShowing) + 50, lblViewDetail.Location.Y);
                }

                // Restores the state saved under this idea's key. If nothing is stored, the
                // current value stays, which is true unless changed since construction.
                if (AOStateManager.Instance.SelectedStateDict.ContainsKey(GetKey(idea)))
                {
                    Checked = AOStateManager.Instance.SelectedStateDict[GetKey(idea)];
                }
                // Ideas 302 and 303 get no check box. isChecked is cleared directly, so the check
                // image and the stored dictionary entry keep their earlier values.
                if(idea.ID==302 || idea.ID==303)
                {
                    isChecked = false;
                    pictCheckBox.Visible = false;
                }
            }
        }
        /// <summary>
        /// 获取或设置是否选中
        /// </summary>
        public bool Checked
        {
            get
            {
                return isChecked;
            }
            set
            {
                isChecked = value;
                pictCheckBox.Image = isChecked ? checkedImage : unCheckedImage;
                // Before Idea is assigned there is no key, so only the image changes. After that,
                // every change is stored in the shared dictionary.
                if (idea != null)
                {
                    AOStateManager.Instance.SelectedStateDict[GetKey(idea)] = isChecked;
                }
            }
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        public SingleIdeaShowCtrl(int maxIdeaWidth)
        {
            InitializeComponent();
            theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            this.checkedImage = theme.GetPixel16Image("Control_Checkbox_Checked_16.png");
            this.unCheckedImage = theme.GetPixel16Image("Control_Checkbox_UnChecked_16.png");
            this.maxIdeaWidth = maxIdeaWidth;
            // Must run after both images are loaded, because the setter picks one of them.
            Checked = true; // 默认情况下是选中状态
        }

        /// <summary>
        /// 设置缩进
        /// </summary>
        public void SetIndent(int indent)
        {
            // Each call adds to the previous shift. The badge and link are placed from the label's
            // X only when Idea is set, so indent first.
            this.pictCheckBox.Location = new Point(pictCheckBox.Location.X + indent, pictCheckBox.Location.Y);
            this.lblIdeaShowing.Location = new Point(lblIdeaShowing.Location.X + indent, lblIdeaShowing.Location.Y);
        }

        private void lblViewDetail_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                //查看详情同时还要表明已查看标记
                bool hasChanged = false;// 是否在查看详情和设为已读操作中有值发生了变化
                // A new idea is marked viewed and the ribbon refreshed. hasChanged then forces
                // OnRefresh below even when the dialog is cancelled.
                if (idea.IsNew)
                {
                    AOSourceObject.Instance.SetAOIdeaViewed(idea);
                    AORefreshManager.Instance.OnRefreshRibbon();
                    hasChanged = true;
                }

                AOSourceObject.Instance.CurrentAOIdea = idea;
                if(idea.SuggestType==SuggestType.SetValue)
                {
                    using (BudgetEditDialog dlg = new BudgetEditDialog())
                    {
                        if (dlg.ShowDialog() == DialogResult.OK || hasChanged)
                        {
                            AOSourceObject.Instance.OnRefresh(); // 应用优化建议以后进入到已修改列表
                        }
                    }
                }
                else if(idea.SuggestType==SuggestType.SetSchedule)
                {
                    using (AOScheduleDialog dlg = new AOScheduleDialog(idea))
                    {
                        if (dlg.ShowDialog() == DialogResult.OK || hasChanged)
                        {
                            AOSourceObject.Instance.OnRefresh(); // 应用优化建议以后进入到已修改列表
                        }
                    }
                }
                else 
                {
                    // Suggestion types without a dialog switch the view to the detail page
                    // instead.
                    AOSourceObject.Instance.CurrentViewMode = AOViewMode.AdvancedViewAODetail;
                }
                TraceUtils.GetInstance().TraceAODetail(idea.ID);
            }
        }

        private void pictCheckBox_Click(object sender, EventArgs e)
        {
            // Goes through the setter so the image and stored state change before OnCheckedChange
            // runs.
            Checked = !Checked;
            if (OnCheckedChange != null)
            {
                OnCheckedChange();
            }
        }

        /// <summary>
        /// For ideas 202, 103 and 104 the key adds the first data item's ID, so each data item of
        /// such an idea has its own entry. For example, idea 103 with data item 7 gives key 110.
        /// These ideas need at least one data item.
        /// </summary>
        private long GetKey(AOIdeaBase idea)
        {
            if(idea.ID==202 || idea.ID==103 || idea.ID==104)
            {
                return idea.ID + idea.DataItems[0].ID;
            }
            return idea.ID;
        }

        private int GetActualWidth(Label lbl)
        {
            // Bold tags become spaces before measuring, so markup characters do not widen the
            // result.
            string text = lbl.Text.Replace("<B>", " ").Replace("</B>", " ");
            return TextRenderer.MeasureText(text, lbl.Font).Width;
        }

        public List<AOIdeaBase> GetSelectedAOIdeas()
        {
            // Returns null when unchecked, an empty list when checked without an idea, and
            // otherwise a one-item list.
            if (Checked)
            {
                List<AOIdeaBase> lstSelectedIdeas = new List<AOIdeaBase>();
                if (idea != null)
                {
                    lstSelectedIdeas.Add(idea);
                }

                return lstSelectedIdeas;
            }
            return null;
        }
    }
}
