/*
 * Pops up an editor for one Beidou column filter and saves what the user enters as that column's
 * filter. The constructor stores the condition, its index, the existing conditions and the object
 * type, and shows the condition's name as the title. On OK, the control starts an empty condition
 * list, lets a subclass fill it through BuildCondition, and wraps it in a Filter that carries the
 * condition's ID. It then registers that filter as the column filter on the container for the
 * object type, closes the popup, and records a trace click when the name-plus-type key is mapped.
 * Cancel and the close picture only remove the popup.
 */
#region Imports
using System;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.SEMObjects;
using System.Windows.Forms;
using GarveRel.Search.Presentation.EditorControl;
using System.Collections.Generic;
using System.Drawing;
using GarveRel.Shared.TraceManage;
using System.ComponentModel;
using GarveRel.Shared.CultureChanger;
#endregion

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    public class BeidouColunmnFilterControlBase : UserControl
    {
        /// <summary>
        /// Both constructors apply TextForeColor to the title label and BackgroudColor to the
        /// control's background.
        /// </summary>
        private Color TextForeColor = Color.FromArgb(38, 58, 83);
        private Color BorderColor = Color.FromArgb(127, 174, 213);
        private Color BackgroudColor = Color.FromArgb(250, 250, 250);

        /// <summary>
        /// 条件
        /// </summary>
        protected BeidouConditionObject _bdConditionObject;

        /// <summary>
        /// 条件对应的索引
        /// </summary>
        protected int _beidouCondtionIndex;

        /// <summary>
        /// 已存在的条件
        /// </summary>
        protected IEnumerable<ConditionObject> _existConditions;

        /// <summary>
        /// 用来构建 FilterObject.Condition
        /// </summary>
        protected List<ConditionObject> _columnFilterConditions;

        /// <summary>
        /// 对象类型
        /// </summary>
        protected SEMObjectType _objectType;

        private IContainer components;
        private Panel pnlTitle;
        protected Panel pnlButton;
        private Button btnCancle;
        protected Button btnOK;
        private Panel panel1;
        protected PictureBox pictureBox1;
        protected Label lblTitle;

        /// <summary>
        /// Leaves every condition field unset, so the title keeps the text that the resources give
        /// it.
        /// </summary>
        public BeidouColunmnFilterControlBase()
        {
            InitializeComponent();
            lblTitle.ForeColor = TextForeColor;
            BackColor = BackgroudColor;
        }

        /// <summary>
        /// The condition must not be null, because its Name is read at once for the title; the
        /// index and the existing conditions are only stored here, for subclasses to read.
        /// </summary>
        public BeidouColunmnFilterControlBase(BeidouConditionObject condition, int condtionIndex, IEnumerable<ConditionObject> conditionObjects, SEMObjectType type)
        {
            InitializeComponent();
            _bdConditionObject = condition;
            _beidouCondtionIndex = condtionIndex;
            _existConditions = conditionObjects;
            _objectType = type;
            this.lblTitle.Text = _bdConditionObject.Name;
            lblTitle.ForeColor = TextForeColor;
            BackColor = BackgroudColor;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A new list on each click stops conditions from an earlier OK from carrying over into
            // this filter.
            _columnFilterConditions = new List<ConditionObject>();
            BuildCondition();
            Filter filter = new Filter()
            {
                Conditions = _columnFilterConditions,
                ID = _bdConditionObject.ID
            };

            // The filter is registered before the popup closes, so the container already holds it
            // when the popup goes away.
            BeidouFilterServiceContainer.GetContainer(_objectType).SetFilter(FilterType.ColumnFilter, filter);
            PopupMenuTool.RemovePopup(this);
            // String plus enum uses the enum member's name, which gives keys shaped like the
            // entries in EditorTraceMapper; a key that is not mapped skips tracing without error.
            string traceKey = _bdConditionObject.Name + _objectType;
            if (EditorTraceMapper.ContainsKey(traceKey))
            {
                TraceUtils.GetInstance().TraceClickActionMain(EditorTraceMapper[traceKey]);
            }
        }

        /// <summary>
        /// 构建条件
        /// </summary>
        protected virtual void BuildCondition()
        { }

        /// <summary>
        /// Hover and leave swap the close picture between its highlighted image and its normal
        /// image.
        /// </summary>
        private void pictureBox1_MouseHover(object sender, EventArgs e)
        {
            pictureBox1.Image = Properties.Resources.pop_mouseover;
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            pictureBox1.Image = Properties.Resources.pop_default;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout, text and sizes come from the resource manager, and layout is suspended until
        /// every child panel and button has been added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColunmnFilterControlBase));
            this.pnlTitle = new Panel();
            this.panel1 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.lblTitle = new Label();
            this.pnlButton = new Panel();
            this.btnCancle = new Button();
            this.btnOK = new Button();
            this.pnlTitle.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.panel1);
            this.pnlTitle.Controls.Add(this.lblTitle);
            resources.ApplyResources(this.pnlTitle, "pnlTitle");
            this.pnlTitle.Name = "pnlTitle";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = Cursors.Hand;
            this.pictureBox1.Image = Properties.Resources.pop_default;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseLeave += new EventHandler(this.pictureBox1_MouseLeave);
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseHover += new EventHandler(this.pictureBox1_MouseHover);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnCancle);
            this.pnlButton.Controls.Add(this.btnOK);
            resources.ApplyResources(this.pnlButton, "pnlButton");
            this.pnlButton.Name = "pnlButton";
            // 
            // btnCancle
            // 
            resources.ApplyResources(this.btnCancle, "btnCancle");
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new EventHandler(this.btnCancle_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // ColunmnFilterControlBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.pnlTitle);
            this.Name = "ColunmnFilterControlBase";
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Maps the condition name joined to the object type's name onto the number passed to
        /// TraceClickActionMain.
        /// </summary>
        private static Dictionary<string, int> EditorTraceMapper =
            new Dictionary<string, int>() { 
    { "推广计划名称Campaign",2600},
    { "推广计划状态Campaign",2601},
    { "启用/暂停Campaign",2602},
    { "推广计划每日预算Campaign",2603},
    { "投放日程Campaign",2604},
    { "推广类型Campaign",2605},
    { "移动出价比例Campaign",2606},
    { "推广组名称AdGroup",2607},
    { "推广计划名称AdGroup",2608},
    { "推广组状态AdGroup",2609},
    { "启用/暂停AdGroup",2610},
    { "推广组展现类型AdGroup",2611},
    { "地域AdGroup",2612},
    { "兴趣AdGroup",2613},
    { "推广组投放网络AdGroup",2614},
    { "推广组行为AdGroup",2615},
    { "推广组出价AdGroup",2616},
    { "推广组受众性别AdGroup",2617},
    { "推广计划名称ImageAd",2618},
    { "推广组名称ImageAd",2619},
    { "创意尺寸ImageAd",2620},
    { "创意点击链接ImageAd",2621},
    { "创意显示链接ImageAd",2622},
    { "创意状态ImageAd",2623},
    { "启用/暂停ImageAd",2624},
    { "名称ImageAd",2625},
    { "移动点击链接ImageAd",2626},
    { "移动显示连接ImageAd",2627},
    { "文字创意标题/图片创意名称WordAd",2628},
    { "推广计划名称WordAd",2629},
    { "推广组名称WordAd",2630},
    { "第一行WordAd",2631},
    { "第二行WordAd",2632},
    { "添加图标WordAd",2633},
    { "创意点击链接WordAd",2634},
    { "创意显示链接WordAd",2635},
    { "创意状态WordAd",2636},
    { "启用/暂停WordAd",2637},
    { "移动点击链接WordAd",2638},
    { "移动显示连接WordAd",2639},
    { "行业名称Trade",2640},
    { "推广计划名称Trade",2641},
    { "推广组名称Trade",2642},
    { "行业出价Trade",2643},
    { "自选网站SiteAdd",2644},
    { "推广计划名称SiteAdd",2645},
    { "推广组名称SiteAdd",2646},
    { "网站出价SiteAdd",2647},
    { "网站DisplaySite",2648},
    { "推广计划名称DisplaySite",2649},
    { "推广组名称DisplaySite",2650},
    { "关键词QTWord",2651},
    { "推广计划名称QTWord",2652},
    { "推广组名称QTWord",2653},
    { "关键词展现资格QTWord",2654},
    { "兴趣/组合Interest",2655},
    { "推广计划名称Interest",2656},
    { "推广组名称Interest",2657}};
    }
}
