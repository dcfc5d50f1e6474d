/*
 * A tool strip with transfer-keywords and delete-keywords buttons that start disabled and forward
 * their clicks to the public OnTransferKeyword_Clicked and OnDeleteKeyword_Clicked delegates. The
 * host enables or disables both together through SetKeywordsBtnState, according to whether any
 * result row is checked, and does the actual work in the delegates it assigns.
 */
using System;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.TraceControl;
using GarveRel.Search.Presentation.Controls;
namespace GarveRel.PhoenixManagementObjects.Design.KR.KRG
{
    public partial class KRGKeywordToolStrip : SageUserControl
    {
        private ToolStripButton delKeywordsButton;
        private ToolStripButton transferKeywordsButton;

        /// <summary>
        /// The setter only swaps the field. The buttons added in InitControl stay on the strip they
        /// were added to.
        /// </summary>
        public SageToolStrip ToolStrip
        {
            get { return toolStripKRGResult; }
            set { toolStripKRGResult = value; }
        }

        public KRGKeywordToolStrip()
        {
            InitializeComponent();
            InitControl();
        }

        private void InitControl()
        {
            // Removes any existing items so the strip holds only the two buttons added below,
            // transfer first and then delete.
            this.toolStripKRGResult.Items.Clear();

            transferKeywordsButton = new TraceToolStripButton("KRGToolStrip->transferKeywordsButton");
            transferKeywordsButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.TransferKeyword];
            transferKeywordsButton.Text = SR.KRG_TRANSFER_KEYWORD;
            transferKeywordsButton.Margin = new System.Windows.Forms.Padding(10, 4, 6, 4);
            transferKeywordsButton.Visible = true;
            // Both buttons stay disabled until SetKeywordsBtnState(true) is called.
            transferKeywordsButton.Enabled = false;
            transferKeywordsButton.ToolTipText = string.Empty;
            transferKeywordsButton.AutoToolTip = false;
            transferKeywordsButton.Click += new EventHandler(transferKeywordsButton_Clicked);
            this.toolStripKRGResult.Items.Add(transferKeywordsButton);

            delKeywordsButton = new TraceToolStripButton("KRGToolStrip->delKeywordsButton");
            delKeywordsButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Remove];
            delKeywordsButton.Text = SR.KRG_DEL_KEYWORD;
            delKeywordsButton.Margin = new System.Windows.Forms.Padding(2, 4, 6, 4);
            delKeywordsButton.Visible = true;
            delKeywordsButton.Enabled = false;
            delKeywordsButton.ToolTipText = string.Empty;
            delKeywordsButton.AutoToolTip = false;
            delKeywordsButton.Click += new EventHandler(delKeywordsButton_Clicked);
            this.toolStripKRGResult.Items.Add(delKeywordsButton);
        }

        void transferKeywordsButton_Clicked(object sender, EventArgs e)
        {
            // With no delegate assigned, a click does nothing.
            if (OnTransferKeyword_Clicked != null)
            {
                OnTransferKeyword_Clicked();
            }
        }

        void delKeywordsButton_Clicked(object sender, EventArgs e)
        {
            if (OnDeleteKeyword_Clicked != null)
            {
                // Always passes true, then zero and false, which are the default values of long
                // and bool.
                OnDeleteKeyword_Clicked(true, default(long), default(bool));
            }
        }

        /// <summary>
        /// 设置菜单状态
        /// </summary>
        /// <param name="HasSelectRow">如果结果中含有选中行(checked==true)则为 true，否则为 false</param>
        public void SetKeywordsBtnState(bool HasSelectRow)
        {
            // Both buttons always share one state, so neither can be enabled alone.
            if (HasSelectRow)
            {
                transferKeywordsButton.Enabled = true;
                delKeywordsButton.Enabled = true;
            }
            else
            {
                transferKeywordsButton.Enabled = false;
                delKeywordsButton.Enabled = false;
            }
        }

        /// <summary>
        /// These are public fields, not events, so assigning one replaces any earlier handler.
        /// </summary>
        public Action OnTransferKeyword_Clicked;

        public Action<bool, long, bool> OnDeleteKeyword_Clicked;
    }
}
