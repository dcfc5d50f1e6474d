/*
 * Edit page of the keyword tool, where the keywords and the target ad groups are gathered before
 * the next step. Keyword changes from the input page and from the selected list, and check changes
 * in the account tree, all end in UpdateNextButton. That method reads the selected keywords from
 * the shared BeidouKRController.Controller and the checked groups from the tree. It raises
 * NextButtonEnableChanged only when the outcome differs from the last one raised.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Design.EditTool.KR
{
    /// <summary>
    /// The edit page of the Beidou keyword tool: the keyword input page and the selected-keyword
    /// list on the left, the account tree where the target ad groups are checked on the right,
    /// with the replace and match options under it. NextButtonEnableChanged tells the form
    /// whether "next" may be pressed: at least one ad group and one keyword chosen.
    /// </summary>
    public class BeidouKeywordToolBody : UserControl
    {
        /// <summary>
        /// 一次批量添加的最大行数（推广组数 × 关键词数）
        /// </summary>
        public readonly int COUNT_MAX = 5000;

        public event Action<bool> NextButtonEnableChanged;

        private BeidouKRInputPage inputPage;
        private BeidouKRSelectedKeyword selectedKeyword;
        private AccountTreeWithSearchButton accountTree;
        private Panel paneRight;
        private Label lblGroups;
        private CheckBox chkReplace;
        private CheckBox chkAdvanceMatchModel;
        /// <summary>
        /// Stays null until the first UpdateNextButton, so that first call always raises the event,
        /// even when the result is false.
        /// </summary>
        private bool? lastNextEnabled;

        public BeidouKeywordToolBody()
        {
            InitializeComponent();
            // Both keyword hooks go through OnKeywordsChanged, so the selected list is redrawn
            // before the next-button state is recomputed.
            this.inputPage.AfterMoveDataHandler = this.OnKeywordsChanged;
            this.selectedKeyword.AfterDeleteKeyword = this.OnKeywordsChanged;
            this.accountTree.SelectChanged = this.UpdateNextButton;
        }

        /// <summary>
        /// Asked by the input page before it loads keywords from an account.
        /// </summary>
        public Func<bool> ConfirmAccount
        {
            set { this.inputPage.CheckAccount = value; }
        }

        /// <summary>
        /// Shows the account's campaigns and ad groups in the tree.
        /// </summary>
        public void SetAccount(SEMAccountBase account)
        {
            this.accountTree.SetAccount(account, null);
            this.UpdateNextButton();
        }

        public void SetAccountTreeCheckNode(long[] ids)
        {
            this.accountTree.SetCheckedNodes(ids);
            this.UpdateNextButton();
        }

        /// <summary>
        /// The checked ad groups (checked campaigns only stand for their groups).
        /// </summary>
        public List<SEMObjectBase> GetSelectGroups()
        {
            // Keeps only ad-group nodes. Any other checked node, such as a campaign, is dropped.
            return this.accountTree.GetCheckedNodes()
                .Where(x => x.ObjectDetailType == SEMObjectDetailType.BeidouAdGroup)
                .ToList();
        }

        public bool GetReplaceChecked()
        {
            return this.chkReplace.Checked;
        }

        public bool GetAdvanceMatchModelChecked()
        {
            return this.chkAdvanceMatchModel.Checked;
        }

        private void OnKeywordsChanged()
        {
            this.selectedKeyword.ReFreshControl();
            this.UpdateNextButton();
        }

        private void UpdateNextButton()
        {
            bool enabled = BeidouKRController.Controller.BakSelectedKeywords.Count > 0 && this.GetSelectGroups().Count > 0;
            // Example: with 3 keywords and no group, the first call raises false. Checking a group
            // raises true. Checking a second group computes true again and returns here without
            // raising.
            if (this.lastNextEnabled == enabled)
            {
                return;
            }
            this.lastNextEnabled = enabled;
            if (this.NextButtonEnableChanged != null)
            {
                this.NextButtonEnableChanged(enabled);
            }
        }

        /// <summary>
        /// WinForms docks controls in reverse order of addition. So paneRight, added last, takes
        /// the right edge, selectedKeyword takes the right of what is left, and inputPage fills the
        /// rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.inputPage = new BeidouKRInputPage();
            this.selectedKeyword = new BeidouKRSelectedKeyword();
            this.paneRight = new Panel();
            this.lblGroups = new Label();
            this.accountTree = new AccountTreeWithSearchButton();
            this.chkReplace = new CheckBox();
            this.chkAdvanceMatchModel = new CheckBox();
            this.paneRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // inputPage
            // 
            this.inputPage.Dock = DockStyle.Fill;
            this.inputPage.Name = "inputPage";
            this.inputPage.TabIndex = 0;
            // 
            // selectedKeyword
            // 
            this.selectedKeyword.Dock = DockStyle.Right;
            this.selectedKeyword.Name = "selectedKeyword";
            this.selectedKeyword.Size = new Size(145, 466);
            this.selectedKeyword.TabIndex = 1;
            // 
            // lblGroups
            // 
            this.lblGroups.Dock = DockStyle.Top;
            this.lblGroups.Name = "lblGroups";
            this.lblGroups.Padding = new Padding(8, 6, 0, 0);
            this.lblGroups.Size = new Size(210, 24);
            this.lblGroups.Text = "添加到推广组：";
            // 
            // accountTree
            // 
            this.accountTree.Dock = DockStyle.Fill;
            this.accountTree.Name = "accountTree";
            this.accountTree.TabIndex = 0;
            // 
            // chkReplace
            // 
            this.chkReplace.Dock = DockStyle.Bottom;
            this.chkReplace.Name = "chkReplace";
            this.chkReplace.Padding = new Padding(8, 0, 0, 0);
            this.chkReplace.Size = new Size(210, 24);
            this.chkReplace.TabIndex = 1;
            this.chkReplace.Text = "替换推广组中原有的关键词";
            // 
            // chkAdvanceMatchModel
            // 
            this.chkAdvanceMatchModel.Dock = DockStyle.Bottom;
            this.chkAdvanceMatchModel.Name = "chkAdvanceMatchModel";
            this.chkAdvanceMatchModel.Padding = new Padding(8, 0, 0, 0);
            this.chkAdvanceMatchModel.Size = new Size(210, 24);
            this.chkAdvanceMatchModel.TabIndex = 2;
            this.chkAdvanceMatchModel.Text = "使用高级精确匹配";
            // 
            // paneRight
            // 
            this.paneRight.Controls.Add(this.accountTree);
            this.paneRight.Controls.Add(this.lblGroups);
            this.paneRight.Controls.Add(this.chkReplace);
            this.paneRight.Controls.Add(this.chkAdvanceMatchModel);
            this.paneRight.Dock = DockStyle.Right;
            this.paneRight.Name = "paneRight";
            this.paneRight.Size = new Size(210, 466);
            this.paneRight.TabIndex = 2;
            // 
            // BeidouKeywordToolBody
            // 
            this.Controls.Add(this.inputPage);
            this.Controls.Add(this.selectedKeyword);
            this.Controls.Add(this.paneRight);
            this.Name = "BeidouKeywordToolBody";
            this.Size = new Size(820, 466);
            this.paneRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
