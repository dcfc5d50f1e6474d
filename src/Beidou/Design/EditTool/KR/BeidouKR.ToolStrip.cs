/*
 * A result toolbar: a count label and three buttons built at runtime into the designer's tool
 * strip. Each button only raises its public Action (OnAddSelectedKeywordClicked,
 * OnAddAllKeywordClicked or OnSaveClicked), and only if the owner has set it, so the toolbar holds
 * no keyword logic itself. The owner drives the label text and button states through
 * SetMultiKeywordAddState or SetLabelKRResultText. Both rely on InitControl having created the
 * items, which both constructors do.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.TraceControl;

namespace GarveRel.Beidou.Design.EditTool.KR
{
    public partial class BeidouKRResultToolStrip : UserControl
    {
        private ToolStripButton addAllKeywordButton;
        private ToolStripButton addSelectedKeywordButton;
        private ToolStripButton saveButton;
        private ToolStripLabel lblKRResult;
        public Action OnAddAllKeywordClicked;
        public Action OnAddSelectedKeywordClicked;
        public Action OnSaveClicked;
        /// <summary>
        /// count only seeds the label text.
        /// </summary>
        public  BeidouKRResultToolStrip(int count)
        {
            InitializeComponent();
            InitControl(count);
        }

        /// <summary>
        /// Same as passing 0, which shows 推荐结果(0个).
        /// </summary>
        public BeidouKRResultToolStrip()
        {
            InitializeComponent();
            InitControl(0);
        }

        private void InitControl(int count)
        {   
            // Items are cleared so that only the four built below appear, in the order label,
            // add-selected, add-all, export.
            toolStripKRResult.Items.Clear();

            lblKRResult      = new ToolStripLabel();
            lblKRResult.Text = "推荐结果(" + count.ToString() + "个)";
            lblKRResult.Margin = new Padding(4, 4, 6, 4);
            lblKRResult.Visible = true;
            lblKRResult.BackColor = Color.Transparent;
            toolStripKRResult.Items.Add(lblKRResult);
            
            // Each TraceToolStripButton receives its own string identifier.
            addSelectedKeywordButton = new TraceToolStripButton("BeidouKRResultToolStrip->addSelectedKeywordButton");
            addSelectedKeywordButton.AccessibleName = "addSelectedKeywordButton";
            addSelectedKeywordButton.ToolTipText = "添加选中的关键词";
            // The left margin of 184 pushes the button group away from the label.
            addSelectedKeywordButton.Margin = new Padding(184, 4, 6, 4);
            addSelectedKeywordButton.Click += new System.EventHandler(addSelectedKeywordButton_Click);
            addSelectedKeywordButton.Visible = true;
            addSelectedKeywordButton.Enabled = true;
            addSelectedKeywordButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.button_pinshu_attendsel];
            toolStripKRResult.Items.Add(addSelectedKeywordButton);

            addAllKeywordButton = new TraceToolStripButton("BeidouKRResultToolStrip->addAllKeywordButton");
            addAllKeywordButton.AccessibleName = "addAllKeywordButton";
            addAllKeywordButton.ToolTipText = "添加列表中全部的关键词";
            addAllKeywordButton.Margin = new Padding(2, 4, 6, 4);
            addAllKeywordButton.Click += new System.EventHandler(addAllKeywordButton_Click);
            addAllKeywordButton.Visible = true;
            addAllKeywordButton.Enabled = true;
            addAllKeywordButton.Image = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.button_pinshu_attendall];
            toolStripKRResult.Items.Add(addAllKeywordButton);

            saveButton = new TraceToolStripButton("BeidouKRResultToolStrip->saveButton");
            saveButton.AccessibleName = "saveButton";
            saveButton.ToolTipText = "导出当前列表关键词";
            saveButton.Margin = new Padding(2, 4, 6, 4);
            // The export button's handler has a different name, but it raises OnSaveClicked.
            saveButton.Click += new System.EventHandler(this.RecommendSelectedKeywordButton_Click);
            saveButton.Visible = true;
            saveButton.Enabled = true;
            saveButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.button_pinshu_kresult_export];
            toolStripKRResult.Items.Add(saveButton);
        }

        /// <summary>
        /// 添加所有的关键词
        /// </summary>
        private void addAllKeywordButton_Click(object sender, EventArgs e)
        {
            // With no subscriber, the click does nothing.
            if (OnAddAllKeywordClicked != null)
            {
                OnAddAllKeywordClicked();
            }
        }

        /// <summary>
        /// 添加选中的关键词
        /// </summary>        
        private void addSelectedKeywordButton_Click(object sender, EventArgs e)
        {
            if (OnAddSelectedKeywordClicked != null)
            {
                OnAddSelectedKeywordClicked();
            }
        }
        /// <summary>
        /// 导出当前列表关键词
        /// </summary>
        private void RecommendSelectedKeywordButton_Click(object sender, EventArgs e)
        {
            if (OnSaveClicked != null)
            {
                OnSaveClicked();
            }
        }

        /// <summary>
        /// 设置按钮的enable状态
        /// </summary>
        /// <param name="AllEnabledCount"></param>
        /// <param name="enabled"></param>
        /// <param name="saveButtonEnabled"></param>
        public void SetMultiKeywordAddState(int AllEnabledCount, bool enabled, bool saveButtonEnabled)
        {
            if (addAllKeywordButton != null)
            {
                // This also enables the save button, but the saveButtonEnabled assignment below
                // runs later and wins. For example, (0, false, false) leaves add-all, add-selected
                // and export all disabled, with the label reading 推荐结果(0个).
                SetLabelKRResultText(AllEnabledCount);
                

                // Add-all is enabled only for a positive count; zero or a negative count disables
                // it.
                if (AllEnabledCount > 0)
                {
                    addAllKeywordButton.Enabled = true;
                }
                else
                {
                    addAllKeywordButton.Enabled = false;
                }
            }
            if (addSelectedKeywordButton != null)
            {
                addSelectedKeywordButton.Enabled = enabled;
            }
            if (saveButton != null)
            {
                saveButton.Enabled = saveButtonEnabled;
            }
        }

        public void SetLabelKRResultText(int count)
        {
            lblKRResult.Text = "推荐结果(" + count.ToString() + "个)";
            // Calling this method alone always re-enables export, overriding any earlier disable.
            saveButton.Enabled = true;
        }
    }
}
