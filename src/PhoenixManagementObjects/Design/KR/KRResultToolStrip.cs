/*
 * A user control hosting a toolstrip with three buttons (add all keywords, add selected keywords,
 * recommend) that forward their clicks to public Action fields set by the owner. The constructor
 * runs the designer layout, creates a MenuCommandService, then fills the strip with the buttons,
 * all disabled. Callers enable them later through SetMultiKeywordAddState, which also relabels the
 * add-all button with a count. Before the recommend callback runs, a trace event is chosen by the
 * current KRQueryManager query type. The command service is disposed together with the control.
 */
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.MenuManage;
using GarveRel.Shared.TraceControl;
using System;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    public partial class KRResultToolStrip : UserControl
    {
        private ToolStripButton addAllKeywordButton;
        private ToolStripButton addSelectedKeywordButton;
        protected MenuCommandService commandService;

        /// <summary>
        /// Plain delegate fields rather than events: each click handler checks for null, so a click
        /// on a button whose callback was never assigned does nothing.
        /// </summary>
        public Action OnAddAllKeywordClicked;
        public Action OnAddSelectedKeywordClicked;
        public Action OnRecommendSelectedKeywordClicked;
        private ToolStripButton recommendButton;

        /// <summary>
        /// count only sets the add-all button's initial label; the buttons are created disabled
        /// regardless of its value.
        /// </summary>
        public KRResultToolStrip(int count)
        {
            InitializeComponent();
            PreInit();
            InitControl(count);
        }

        private void PreInit()
        {
            this.commandService = new MenuCommandService(this.TopLevelControl);
        }

        /// <summary>
        /// The strip's items are cleared first, so what it holds afterwards is exactly, in order:
        /// add-all button, separator, add-selected button, separator, recommend button.
        /// </summary>
        private void InitControl(int count)
        {
            /////Clear the control
            //物料推荐2.0  关键词添加等  按钮 分开
            this.toolStripKRResult.Items.Clear();

            this.addAllKeywordButton = new TraceToolStripButton("KRResultToolStrip->addAllKeywordButton");
            this.addAllKeywordButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KR_ADD_ALL];
            this.addAllKeywordButton.AccessibleName = "addAllKeywordButton";
            // The label and tooltip come from the same count; SetAddAllKeywordButtonText rewrites
            // both later when the count changes.
            this.addAllKeywordButton.Text = SR.KR_ADD_All_KEYWORD((object)count);
            this.addAllKeywordButton.ToolTipText = SR.KR_ADD_All_KEYWORD(count);
            this.addAllKeywordButton.Margin = new Padding(2, 4, 6, 4);
            this.addAllKeywordButton.Click += new EventHandler(this.addAllKeywordButton_Click);
            this.addAllKeywordButton.Visible = true;
            // Disabled until SetMultiKeywordAddState is called with a positive count.
            this.addAllKeywordButton.Enabled = false;
            this.toolStripKRResult.Items.Add(this.addAllKeywordButton);

            var separateBar = new ToolStripSeparator();
            separateBar.Visible = true;
            this.toolStripKRResult.Items.Add(separateBar);

            // Uses a larger left margin (10) than the add-all button (2) to space it after the
            // separator.
            this.addSelectedKeywordButton = new TraceToolStripButton("KRResultToolStrip->addSelectedKeywordButton");
            this.addSelectedKeywordButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KR_ADD_SELECT];
            this.addSelectedKeywordButton.Text = SR.KR_ADD_Select_KEYWORD;
            this.addSelectedKeywordButton.ToolTipText = SR.KR_ADD_Select_KEYWORD;
            this.addSelectedKeywordButton.Margin = new Padding(10, 4, 6, 4);
            this.addSelectedKeywordButton.Click += new EventHandler(this.addSelectedKeywordButton_Click);
            this.addSelectedKeywordButton.Visible = true;
            this.addSelectedKeywordButton.Enabled = false;
            this.toolStripKRResult.Items.Add(this.addSelectedKeywordButton);

            separateBar = new ToolStripSeparator();
            separateBar.Visible = true;
            this.toolStripKRResult.Items.Add(separateBar);
            
            recommendButton = new TraceToolStripButton("KRResultToolStrip->recommendButton");
            recommendButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Recommend];
            recommendButton.Text = SR.KR_KEYWORD_RECOMMEND;
            recommendButton.ToolTipText = SR.KR_KEYWORD_RECOMMEND;
            recommendButton.Margin = new Padding(10, 4, 6, 4);
            recommendButton.Click += new EventHandler(RecommendSelectedKeywordButton_Click);
            recommendButton.Visible = true;
            recommendButton.Enabled = false;
            this.toolStripKRResult.Items.Add(recommendButton);
        }

        private void addAllKeywordButton_Click(object sender, EventArgs e)
        {
            if (OnAddAllKeywordClicked != null)
                OnAddAllKeywordClicked();
        }

        private void addSelectedKeywordButton_Click(object sender, EventArgs e)
        {
            if(OnAddSelectedKeywordClicked != null)
                OnAddSelectedKeywordClicked();
        }

        /// <summary>
        /// Nothing at all happens, not even tracing, when no recommend callback is assigned.
        /// </summary>
        private void RecommendSelectedKeywordButton_Click(object sender, EventArgs e)
        {
            if (OnRecommendSelectedKeywordClicked != null)
            {
                // Each of the three known query types records its own click trace id before the
                // callback. Any other query type records nothing but still invokes the callback.
                switch (KRQueryManager.Instance.GetKRQueryType)
                {
                    case KRQueryType.KRCustomQuery:
                        //客户文件推荐
                        Shared.TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2278);
                        break;
                    case KRQueryType.KRIndustryQuery:
                        //导入行业词表推荐
                        Shared.TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2277);
                        break;
                    case KRQueryType.KRKeywordQuery:
                        //按关键词推荐
                        Shared.TraceManage.TraceUtils.GetInstance().TraceClickActionMain(2276);
                        break;
                    default:
                        break;
                }
                OnRecommendSelectedKeywordClicked();
            }
        }

        /// <summary>
        /// AllEnabledCount both relabels the add-all button and decides whether it is enabled. For
        /// example, 5 gives the label for 5 and enables it, while 0 or a negative value relabels
        /// and disables it. The other two flags are applied unchanged to their buttons.
        /// </summary>
        public void SetMultiKeywordAddState(int AllEnabledCount, bool enabled, bool recommendButtonEnabled)
        {
            if (addAllKeywordButton != null)
            {
                this.SetAddAllKeywordButtonText(AllEnabledCount);
                if (AllEnabledCount > 0)
                    addAllKeywordButton.Enabled = true;
                else
                    addAllKeywordButton.Enabled = false;
            }
            if (addSelectedKeywordButton != null)
                addSelectedKeywordButton.Enabled = enabled;
            if (recommendButton != null)
                recommendButton.Enabled = recommendButtonEnabled;
        }

        /// <summary>
        /// Text and tooltip are always set to the same string so the hover text matches the visible
        /// label.
        /// </summary>
        public void SetAddAllKeywordButtonText(int count)
        {
            this.addAllKeywordButton.Text = SR.KR_ADD_All_KEYWORD(count);
            this.addAllKeywordButton.ToolTipText = SR.KR_ADD_All_KEYWORD(count);
        }

        /// <summary>
        /// Disposes the designer components only when disposing is true. The command service
        /// created in PreInit is disposed whenever it is non-null, whatever the flag. Base disposal
        /// runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (this.commandService != null)
            {
                this.commandService.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
