/*
 * Shows a tool strip holding one add-selected button and reports its clicks to the owner through a
 * delegate field. The constructor builds the strip and then replaces its items with that button.
 * The owner assigns OnAddSelectedKeywordClicked to react and calls SetAddKeywordButton to enable
 * or disable it.
 */
using System;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared.TraceControl;

namespace GarveRel.PhoenixManagementObjects.Design.KT.KRTool
{
    /// <summary>
    /// 关键字视图 工具条
    /// </summary>
    public partial class KRToolStrip : UserControl
    {
        public KRToolStrip()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because krResultToolStrip is created there and
            // would be null before it.
            this.InitControl();
        }

        private void InitControl()
        {
            // Drops any items the designer placed, so the added button is the only one.
            this.krResultToolStrip.Items.Clear();

            this.addSelectedKeywordButton = new TraceToolStripButton("KRToolStrip->addSelectedKeywordButton");
            this.addSelectedKeywordButton.Text = "< " + SR.KT_KR_AddSelected;
            this.addSelectedKeywordButton.ToolTipText = SR.KT_KR_AddSelected;
            this.addSelectedKeywordButton.Margin = new Padding(5, 4, 6, 4);
            this.addSelectedKeywordButton.Click += new EventHandler(this.addSelectedKeywordButton_Click);
            this.addSelectedKeywordButton.Visible = true;
            this.addSelectedKeywordButton.Enabled = true;
            this.krResultToolStrip.Items.Add(this.addSelectedKeywordButton);
        }

        private void addSelectedKeywordButton_Click(object sender, EventArgs e)
        {
            // With no delegate assigned, the click is ignored.
            if (OnAddSelectedKeywordClicked != null)
            {
                OnAddSelectedKeywordClicked();
            }
        }

        public void SetAddKeywordButton(Boolean enable)
        {
            this.addSelectedKeywordButton.Enabled = enable;
        }

        #region field

        private System.Windows.Forms.ToolStripButton addSelectedKeywordButton;
        public System.Action OnAddSelectedKeywordClicked;

        #endregion
    }
}
