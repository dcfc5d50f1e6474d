/*
 * Builds a tool strip with two buttons, add keyword and add negative word, with a separator
 * between them. Both buttons start disabled and become clickable only when the owner calls
 * SetAddButtonState. A click runs the matching public Action field, if one is assigned, and then
 * records the click through TraceUtils; with no Action assigned, the click does nothing and
 * nothing is traced. The constructor runs the designer setup, then the style settings, then the
 * button construction, so the button fields are null until InitControl has run.
 */
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.TraceControl;
using GarveRel.Shared.TraceManage;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    public class STResultToolStrip : SEMObjectToolStripBase
    {
        private ToolStripButton addKeywordButton;
        private ToolStripButton addNegativewordButton;

        /// <summary>
        /// These are plain delegate fields, not events, so assigning one replaces any earlier
        /// handler and leaving one null turns its button into a no-op.
        /// </summary>
        public Action OnAddKeywordClicked;
        public Action OnAddNegativewordClicked;

        private System.ComponentModel.IContainer components;

        public STResultToolStrip()
        {
            InitializeComponent();
            // Styles are set on the inherited ToolStrip after InitializeComponent, so they
            // override anything the designer setup applied.
            PreInit();
            InitControl();
        }

        void PreInit()
        {
            this.ToolStrip.StyleName = "EditorToolStrip";
            this.StyleName = "EditorUserControl";
            this.BorderAnchor = Presentation.Controls.EditorBorderAnchorStyles.Bottom;
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
        }

        private void InitControl()
        {
            BuildMenuItems();

            // The string passed here identifies the button to the trace layer; keep it unique for
            // each button.
            this.addKeywordButton = new TraceToolStripButton("STResultToolStrip->AddKeywordButton");
            this.addKeywordButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.MC_ICO_Keyword];
            this.addKeywordButton.Text = SR.ST_AddKeyword_Text;
            this.addKeywordButton.ToolTipText = SR.ST_AddKeyword_Text;
            this.addKeywordButton.Margin = new System.Windows.Forms.Padding(10, 4, 20, 4);
            this.addKeywordButton.Click += addKeywordButton_Click;
            this.addKeywordButton.Visible = true;
            // The button starts disabled; in this class only SetAddButtonState enables it.
            this.addKeywordButton.Enabled = false;

            ToolStripSeparator toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator.Visible = true;

            this.addNegativewordButton = new TraceToolStripButton("STResultToolStrip->AddNegativewordButton");
            this.addNegativewordButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.MC_ICO_NegativeWord];
            this.addNegativewordButton.Text = SR.ST_AddNegativeword_Text;
            this.addNegativewordButton.ToolTipText = SR.ST_AddNegativeword_Text;
            // The 20-pixel right margin of the keyword button and the 20-pixel left margin here
            // leave even space on both sides of the separator.
            this.addNegativewordButton.Margin = new System.Windows.Forms.Padding(20, 4, 6, 4);
            this.addNegativewordButton.Click += addNegativewordButton_Click;
            this.addNegativewordButton.Visible = true;
            this.addNegativewordButton.Enabled = false;

            //Attach the items to the menu strip controls.
            this.ToolStrip.Items.Add(this.addKeywordButton);
            this.ToolStrip.Items.Add(toolStripSeparator);
            this.ToolStrip.Items.Add(this.addNegativewordButton);
        }



        private void addKeywordButton_Click(object sender, EventArgs e)
        {
            if (OnAddKeywordClicked != null)
            {
                // The callback runs before the trace call, so if it throws, the click is not
                // traced.
                OnAddKeywordClicked();

                TraceUtils.GetInstance().TraceClickActionMain((int)ClickAction.SRT_Add_Keyword);
            }
        }

        private void addNegativewordButton_Click(object sender, EventArgs e)
        {
            if (OnAddNegativewordClicked != null)
            {
                OnAddNegativewordClicked();

                TraceUtils.GetInstance().TraceClickActionMain((int)ClickAction.SRT_Add_Negativeword);
            }
        }

        /// <summary>
        /// Each flag drives its own button. For example, (true, false) enables adding keywords
        /// while adding negative words stays disabled.
        /// </summary>
        public void SetAddButtonState(bool btnKeywordEnable,bool btnNegativewordEnable)
        {
            this.addKeywordButton.Enabled = btnKeywordEnable;
            this.addNegativewordButton.Enabled = btnNegativewordEnable;
        }

        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets font-based scaling and a default size of 673x35 before PreInit and InitControl run.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // STResultToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "STResultToolStrip";
            this.Size = new System.Drawing.Size(673, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
