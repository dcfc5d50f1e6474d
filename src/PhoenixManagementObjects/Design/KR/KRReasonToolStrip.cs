/*
 * Shows a caption, an "all" link and one image label per recognised flag value, and turns clicks
 * on them into result filters passed to ResultFilterHandler. Each SetFlags call rebuilds the whole
 * strip: Init clears the controls, re-adds the caption and creates a fresh label-to-expression
 * map, then GenerateImageLabels lays the link and labels out left to right. SetLocationX must be
 * called before SetFlags for the caption to be right-aligned to that x. The caption width measured
 * during layout is kept so the SizeChanged handler can shift the caption left if it grows
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects.KR;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    public partial class KRReasonToolStrip : UserControl
    {
        #region 成员
        /// <summary>
        /// Horizontal gap in pixels between neighbouring controls on the row.
        /// </summary>
        private const int Seperate = 8;
        /// <summary>
        /// Vertical position of every image label; llAll takes the caption's Y instead.
        /// </summary>
        private const int location_y = 10;
        #region 事件
        /// <summary>
        /// Receives the predicate of the clicked label; when null, clicks only update the enabled
        /// states.
        /// </summary>
        public Action<Expression<Func<KRUserResult, bool>>> ResultFilterHandler;
        #endregion
        /// <summary>
        /// Filled anew on every SetFlags, so labels from an earlier call never linger in it.
        /// </summary>
        private Dictionary<ImageLabel, Expression<Func<KRUserResult, bool>>> dicLabelExpression;
        private LinkLabel llAll;
        /// <summary>
        /// Caption width captured in Init_llAll; zero means no realignment is pending.
        /// </summary>
        private int reasonLabel_width = 0;
        /// <summary>
        /// X where the caption should end; zero or less keeps the designer location.
        /// </summary>
        private int location_x = 0;
        #endregion

        #region 构造方法
        public KRReasonToolStrip()
        {
            InitializeComponent();
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 设置展现理由X方向坐标
        /// </summary>
        /// <param name="location_x"></param>
        public void SetLocationX(int location_x)
        {
            this.location_x = location_x;
        }

        /// <summary>
        /// 设置Flag1，Flag2
        /// </summary>
        /// <param name="flag1Values"></param>
        /// <param name="flag2Values"></param>
        public void SetFlags(List<int> flag1Values, List<int> flag2Values)
        {
            // Init must run first, since it creates the dictionary that GenerateImageLabels adds
            // to.
            Init();

            GenerateImageLabels(flag1Values, flag2Values);
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // This also removes the caption, which is why it is added back just below.
            this.Controls.Clear();

            reasonLabel.Text = SR.KR_Reason_Text;
            this.Controls.Add(this.reasonLabel);
            // Right-aligns only when the caption fits left of location_x: location_x 100 and width
            // 65 give X 35, while location_x 50 leaves it unchanged.
            if (location_x > 0 && (location_x - reasonLabel.Width) > 0)
            {
                reasonLabel.Location = new Point(location_x - reasonLabel.Width, reasonLabel.Location.Y);
            }

            dicLabelExpression = new Dictionary<ImageLabel, Expression<Func<KRUserResult, bool>>>();
        }

        /// <summary>
        /// 生成图片类型Label
        /// </summary>
        /// <param name="flag1Values"></param>
        /// <param name="flag2Values"></param>
        private void GenerateImageLabels(List<int> flag1Values, List<int> flag2Values)
        {
            // llAll sits right after the caption, and the first image label starts at llAll's
            // right edge plus Seperate.
            int new_x = Init_llAll();

            #region Flag1
            if (flag1Values != null && flag1Values.Count > 0)
            {
                // Values for which no image and text are found are skipped without leaving a gap.
                flag1Values = flag1Values.OrderBy(item => item).ToList();//按编号先后顺序展现

                foreach (int flag_item in flag1Values)
                {
                    Image image;
                    Image imageMouseOver;
                    string text;
                    string tooltipText;

                    if (KRReasonUtility.TryGetFlag1TextAndTooltip(flag_item, out image, out imageMouseOver, out text, out tooltipText))
                    {
                        ImageLabel label = new ImageLabel(image, imageMouseOver, text, tooltipText);
                        label.Location = new Point(new_x, location_y);
                        label.ImageLabel_Click += new EventHandler(Label_Click);

                        #region toolTip
                        ToolTip toolTip = new ToolTip();
                        toolTip.SetToolTip(label, tooltipText);
                        #endregion
                        // Each label is a new instance, so keys never collide even if a flag value
                        // repeats.
                        dicLabelExpression.Add(label, KRReasonUtility.GetFlag1Expression(flag_item));
                        this.Controls.Add(label);
                        // A label at x 120 with width 50 puts the next one at 178.
                        new_x = new_x + label.Size.Width + Seperate;
                    }
                }
            }
            #endregion

            #region Flag2
            if (flag2Values != null && flag2Values.Count > 0)
            {
                // Flag2 labels continue on the same row after all Flag1 labels.
                flag2Values = flag2Values.OrderByDescending(item => item).ToList();//按编号倒序展现

                foreach (int flag_item in flag2Values)
                {
                    Image image;
                    Image imageMouseOver;
                    string text;
                    string tooltipText;

                    if (KRReasonUtility.TryGetFlag2TextAndTooltip(flag_item, out image, out imageMouseOver, out text, out tooltipText))
                    {
                        ImageLabel label = new ImageLabel(image, imageMouseOver, text, tooltipText);
                        label.Location = new Point(new_x, location_y);
                        label.ImageLabel_Click += new EventHandler(Label_Click);

                        #region toolTip
                        ToolTip toolTip = new ToolTip();
                        toolTip.SetToolTip(label, tooltipText);
                        #endregion
                        dicLabelExpression.Add(label, KRReasonUtility.GetFlag2Expression(flag_item));
                        this.Controls.Add(label);
                        new_x = new_x + label.Size.Width + Seperate;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 当reasonLabel大小变化时，重置reasonLabel的位置
        /// location_x>reasonLabel.Width
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReasonLabel_SizeChanged(object sender, EventArgs e)
        {
            // Fires only after Init_llAll recorded the width and only if the caption grew;
            // shifting left by the growth keeps its right edge where llAll begins, e.g. width 65
            // to 80 moves X left by 15. Resetting the field makes later size changes ignored.
            if (reasonLabel_width != 0 && reasonLabel != null && reasonLabel_width < reasonLabel.Width)
            {
                reasonLabel.Location = new Point(reasonLabel.Location.X - (reasonLabel.Width - reasonLabel_width), reasonLabel.Location.Y);
                reasonLabel_width = 0;
            }
        }

        /// <summary>
        /// 初始化llAll
        /// </summary>
        private int Init_llAll()
        {
            // Starts disabled because the unfiltered view is the initial state.
            this.llAll = new System.Windows.Forms.LinkLabel()
            {
                AutoSize = true,
                Text = SR.KR_RESULT_ALL_GROUP_TEXT,
                Enabled = false,
                ForeColor = Color.Black,
                LinkBehavior = LinkBehavior.HoverUnderline,
                Location = new Point(reasonLabel.Location.X + reasonLabel.Width, reasonLabel.Location.Y),
            };
            this.llAll.Click += new EventHandler(Label_Click);
            reasonLabel_width = reasonLabel.Width;
            this.Controls.Add(this.llAll);
            return this.llAll.Location.X + this.llAll.Size.Width + Seperate;
        }

        /// <summary>
        /// 为ImageLabel、llAll设置统一的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Label_Click(object sender, EventArgs e)
        {
            try
            {
                Expression<Func<KRUserResult, bool>> expression;
                // llAll, or any label missing from the map, falls back to an always-true predicate
                // that shows every result.
                if (!(sender is ImageLabel) || !dicLabelExpression.TryGetValue((sender as ImageLabel), out expression))
                {
                    expression = PredicateExtensions.True<KRUserResult>();//为非ExpressionLabel或未获取Expression时，展现所有结果
                }

                if (ResultFilterHandler != null)
                {
                    ResultFilterHandler(expression);
                }

                // Runs after the handler; if the handler throws, the exception is logged and
                // enabled states stay as they were.
                UpdateControlStatus(sender);
            }
            catch (Exception ex)
            {
                LogUtil.Fatal(ex.Message);
            }
        }

        /// <summary>
        /// 更新控件状态
        /// </summary>
        /// <param name="sender">事件发送者</param>
        private void UpdateControlStatus(object sender)
        {
            // Clicking llAll re-enables every image label and then disables llAll itself.
            if (sender is LinkLabel)
            {
                foreach (Control item in this.Controls)
                {
                    if (item is ImageLabel)
                    {
                        ((ImageLabel)item).Enabled = true;
                    }
                }

                this.llAll.Enabled = false;
            }
            else if (sender is ImageLabel)
            {
                foreach (Control item in this.Controls)
                {
                    // The clicked label is left in whatever state it has; all others and llAll
                    // become enabled.
                    if (item is ImageLabel && ((ImageLabel)item) != ((ImageLabel)sender))
                    {
                        ((ImageLabel)item).Enabled = true;
                    }
                }

                this.llAll.Enabled = true;
            }

            // Moves focus off the clicked control onto the caption.
            this.reasonLabel.Focus();
        }
        #endregion
    }
}
