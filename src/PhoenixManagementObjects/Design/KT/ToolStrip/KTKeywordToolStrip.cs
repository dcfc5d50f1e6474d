/*
 * Toolbar for a keyword list with refresh, delete and recommend buttons. Each button click is
 * forwarded to a public Action field that the owner assigns. SetToolStripState enables delete and
 * recommend only while keywords are selected, and it either shows the selected and total counts or
 * blanks the count label. Refresh stays enabled at all times.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Shared.TraceManage;

namespace GarveRel.PhoenixManagementObjects.Design.KT.ToolStrip
{
    public class KTKeywordToolStrip : SEMObjectToolStripBase
    {
        /// <summary>
        /// Callbacks set by the owning view; a click while its callback is null does nothing.
        /// </summary>
        public Action OnRefreshKeywords;
        public Action OnDeleteKeywords;
        public Action OnRecommend;

        private ToolStripButton refreshButton;
        private ToolStripButton deleteButton;
        private ToolStripButton recommendButton;
        private System.ComponentModel.IContainer components;

        public KTKeywordToolStrip()
        {
            InitializeComponent();
            // Starts the count label at zero selected of zero total before any data state is
            // known.
            UpdateCountLabel(0, 0);
        }

        protected override void BuildMenuItems()
        {
            // Base items are added first, so these buttons and separators follow them in the
            // strip.
            base.BuildMenuItems();

            this.refreshButton = new ToolStripButton();
            this.refreshButton.Text = SR.KT_Refresh_Keywords;
            this.refreshButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Refresh];
            this.refreshButton.ToolTipText = SR.KT_Refresh_Keywords_Tip;
            this.refreshButton.Margin = new System.Windows.Forms.Padding(10, 4, 6, 4);
            this.refreshButton.Enabled = true;
            this.refreshButton.Click += delegate
            {
                if (OnRefreshKeywords != null)
                    OnRefreshKeywords();
            };
            this.ToolStrip.Items.Add(this.refreshButton);

            ToolStripSeparator separator0 = new ToolStripSeparator();
            separator0.Margin = new Padding(0, 0, 0, 0);
            this.ToolStrip.Items.Add(separator0);

            this.deleteButton = new ToolStripButton();
            this.deleteButton.Text = SR.KT_Delete_SelectedKeywords;
            // Delete and recommend start disabled until ResetButtonsState sees a selection.
            this.deleteButton.Enabled = false;
            this.deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            this.deleteButton.ToolTipText = SR.KT_Delete_SelectedKeywords_Tip;
            this.deleteButton.Margin = new System.Windows.Forms.Padding(12, 4, 6, 4);
            this.deleteButton.Click += delegate
            {
                if (OnDeleteKeywords != null)
                    OnDeleteKeywords();
            };
            this.ToolStrip.Items.Add(this.deleteButton);

            ToolStripSeparator separator1 = new ToolStripSeparator();
            separator1.Margin = new Padding(0, 0, 0, 0);
            this.ToolStrip.Items.Add(separator1);

            this.recommendButton = new ToolStripButton();
            this.recommendButton.Text = SR.KT_Recommend_Keywords;
            this.recommendButton.Enabled = false;
            this.recommendButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Keyword];
            this.recommendButton.ToolTipText = SR.KT_Recommend_Keywords_Tip;
            this.recommendButton.Margin = new System.Windows.Forms.Padding(12, 4, 10, 4);
            this.recommendButton.Click += delegate
            {
                if (OnRecommend != null)
                {
                    OnRecommend();

                    // The click is traced only when a recommend handler exists, and only after
                    // that handler returns.
                    TraceUtils.GetInstance().TraceClickActionMain(2250);
                }
            };
            this.ToolStrip.Items.Add(this.recommendButton);
        }

        /// <summary>
        /// With noNeedShowCount true, the label is cleared. Otherwise it shows both counts; for
        /// example, 3 selected of 10 enables delete and recommend and passes 3 and 10 to the label.
        /// </summary>
        public void SetToolStripState(SEMCategoryBase category, int selectedKeywordCount, int totalKeywordCount, bool noNeedShowCount)
        {
            //check data state, and then reset the state of buttons
            ResetButtonsState(category, selectedKeywordCount > 0);

            if (noNeedShowCount)
            {
                UpdateCountLabel(string.Empty);
            }

            else
            {
                UpdateCountLabel(selectedKeywordCount, totalKeywordCount);
            }

        }


        /// <summary>
        /// Both selection-dependent buttons always switch together: no selection disables both, and
        /// any selection enables both.
        /// </summary>
        private void ResetButtonsState(SEMCategoryBase category, bool hasKeywordSelected)
        {
            if (!hasKeywordSelected)
            {
                this.recommendButton.Enabled = false;
                this.deleteButton.Enabled = false;
                return;
            }

            this.recommendButton.Enabled = true;
            this.deleteButton.Enabled = true;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Designer setup that sets the control name, a 455 by 35 size and font-based scaling while
        /// layout is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // KTKeywordToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "KTKeywordToolStrip";
            this.Size = new System.Drawing.Size(455, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
