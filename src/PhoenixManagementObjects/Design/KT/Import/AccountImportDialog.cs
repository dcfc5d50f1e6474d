/*
 * Lists the current user's accounts in a grid with a search box above it, and hosts an import-mode
 * control that imports data into the one selected account. Selection drives everything: exactly
 * one selected row enables the import panel and hands its account to the control, while zero or
 * several rows disable both the panel and OK. The control calls back through AdjustSize to grow
 * the dialog and through RefreshUI to re-check whether OK can be pressed. OK runs the import and
 * then validates, shows and refreshes the shared import result; Cancel releases the control's
 * resources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjects;
namespace GarveRel.PhoenixManagementObjects.Design.KT.Import {
    /// <summary>
    /// 推广组核心数据导入对话框
    /// </summary>
    public partial class AccountImportDialog : SageForm {

        /// <summary>
        /// Taken from the selected row's Tag and passed on to the import-mode control.
        /// </summary>
        private SEMObjectBase currentAccount;//当前操作的账户对象
        /// <summary>
        /// Filled by AddAccountRow in the same order as the grid rows.
        /// </summary>
        private List<SEMObjectBase> accounts = new List<SEMObjectBase>();//帐户对象集合列表
        //导入方式界面
        private AccountImportMode importModeCtrl;
        private Color panelBorderColor = Color.FromArgb(168, 204, 237);
        
        /// <summary>
        /// InitControl must run before InitData. It hooks the SelectionChanged handler and creates
        /// importModeCtrl, and InitData's selection of row 0 raises that handler, which reads
        /// importModeCtrl.
        /// </summary>
        public AccountImportDialog() {
            InitializeComponent();
            InitControl();
            InitData();
        }

        private void DrawPanelBorder() {
            accountImportPanel.Paint += new PaintEventHandler(panel_Paint);
        }

        /// <summary>
        /// Panel绘制边框
        /// </summary>
        private void panel_Paint(object sender, PaintEventArgs e) {
            Panel pan = sender as Panel;
            // Draws a 1-pixel solid border in panelBorderColor on all four sides of the panel's
            // client area on every repaint.
            ControlPaint.DrawBorder(e.Graphics, pan.ClientRectangle, panelBorderColor, 1,
                    ButtonBorderStyle.Solid, panelBorderColor, 1, ButtonBorderStyle.Solid,
                    panelBorderColor, 1, ButtonBorderStyle.Solid, panelBorderColor, 1,
                    ButtonBorderStyle.Solid);
        }

        private void InitControl() {
            DrawPanelBorder();

            //初始化账户搜索框
            QuickSearch accountSearchBox = new QuickSearch();
            accountSearchBox.Comment = SR.KT_Search_Accounts;
            accountSearchBox.SetSize(new Size(accountInfoPanel.Width, 20));
            accountSearchBox.Location = new Point(0, 0);
            accountInfoPanel.Controls.Add(accountSearchBox);
            // Each query re-filters the grid rows through GetAccounts.
            accountSearchBox.QueryHandler += GetAccounts;

            InitAccountGridViewCtrl();

            //初始化导入方式
            importModeCtrl = new AccountImportMode();
            importModeCtrl.Dock = DockStyle.Fill;
            importModeCtrl.AdjustSize = OnAdjustSize;
            importModeCtrl.RefreshUI = OnRefreshUI;
            accountImportPanel.Controls.Add(importModeCtrl);
            // OK stays off until one row is selected and the control reports ReadyForImport.
            okButton.Enabled = false;
        }

        /// <summary>
        /// 初始化账户视图
        /// </summary>
        private void InitAccountGridViewCtrl() {
            BuildAccountColumns();
            accountGridView.SelectionChanged += new EventHandler(dgvAccounts_SelectionChanged);
        }

        /// <summary>
        /// 初始化账户数据
        /// </summary>
        private void InitData() {
            SEMUserBase semUser = KTObjectManagementManager.Manager.CurrentUser;
            // With no accounts the grid stays empty, the import panel is disabled and OK stays
            // off.
            if (semUser.Children.Count == 0) {
                accountImportPanel.Enabled = false;
                return;
            }
            foreach (SEMObjectBase account in semUser.Children) {
                AddAccountRow(account);
            }
            // Clearing first leaves exactly one row selected, which is the case that enables the
            // import panel.
            if (accountGridView.Rows.Count > 0) {
                accountGridView.ClearSelection();
                accountGridView.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// 初始化两列，账户名和日期
        /// </summary>
        private void BuildAccountColumns() {
            DataGridViewTextBoxColumn accountName = new DataGridViewTextBoxColumn();
            accountName.Name = "AccountName";
            accountName.HeaderText = SR.KT_Account_Name;
            accountName.ReadOnly = true;
            accountName.Frozen = true;
            accountName.Width = 270;

            DataGridViewTextBoxColumn lastOptTime = new DataGridViewTextBoxColumn();
            lastOptTime.Name = "LastUpdateDateTime";
            lastOptTime.HeaderText = SR.KT_Account_LastUpdateTime;
            lastOptTime.ReadOnly = true;
            lastOptTime.Frozen = true;
            // The date column takes the rest of the panel width, for example 130 on a 400-wide
            // panel, next to the 270-wide name column.
            lastOptTime.Width = accountInfoPanel.Width - 270;

            accountGridView.Columns.AddRange(new DataGridViewColumn[] { accountName, lastOptTime });
        }

        /// <summary>
        /// 自适应高度
        /// </summary>
        private void OnAdjustSize(int height) {
            //窗口高度自适应
            this.Size = new Size(this.Size.Width, this.Height + height);
            // A positive height grows the form and the panel and moves both buttons down by the
            // same amount. For example, 40 moves OK from y=300 to y=340. A negative value shrinks
            // them.
            accountImportPanel.Size = new Size(accountImportPanel.Size.Width, accountImportPanel.Size.Height + height);
            okButton.Location = new Point(okButton.Location.X, okButton.Location.Y + height);
            cancelBtn.Location = new Point(cancelBtn.Location.X, cancelBtn.Location.Y + height);
        }

        /// <summary>
        /// 添加账户行
        /// </summary>
        /// <param name="account">账户对象</param>
        private void AddAccountRow(SEMObjectBase account) {
            // Cells are filled by position: 0 is the name and 1 is the update time, matching the
            // column order from BuildAccountColumns.
            int index = accountGridView.Rows.Add();
            DataGridViewRow dr = accountGridView.Rows[index];
            dr.Cells[0].Value = account.Name;
            dr.Cells[1].Value = account.LastUpdateTime;
            dr.Tag = account;
            accounts.Add(account);
        }

        /// <summary>
        /// 账户列表选择状态改变
        /// </summary>
        private void dgvAccounts_SelectionChanged(object sender, EventArgs e) {
            //未选择或选择多行
            if (accountGridView.SelectedRows.Count > 1 || accountGridView.SelectedRows.Count <= 0) {
                // Selecting zero rows or several rows leaves no single account to import into.
                accountImportPanel.Enabled = false;
                okButton.Enabled = false;
                return;
            }
            if (accountGridView.SelectedRows.Count == 1) {
                accountImportPanel.Enabled = true;
                okButton.Enabled = importModeCtrl.ReadyForImport;
            }
            currentAccount = accountGridView.SelectedRows[0].Tag as SEMObjectBase;
            // If the account is not an SEMAccountBase, the control receives null.
            importModeCtrl.SetAccount(currentAccount as SEMAccountBase);
        }

        /// <summary>
        /// 账户搜索
        /// </summary>
        /// <param name="query">查询字符串</param>
        private void GetAccounts(string query) {
            int resultCount = 0;
            int firstOccurance = -1;
            foreach (DataGridViewRow dr in accountGridView.Rows) {
                // Only rows whose name contains the query become visible; both the name and the
                // query are lowercased, so matching ignores case. An empty query matches every row.
                dr.Visible = dr.Cells[0].Value.ToString().ToLower().Contains(query.ToLower());
                if (dr.Visible) {
                    if (firstOccurance == -1) {
                        firstOccurance = dr.Index;
                    }
                    resultCount++;
                }
            }
            //选择已选中的项，不做跳转
            if (accountGridView.SelectedRows.Count != 0 && accountGridView.SelectedRows[0].Visible) {
                return;
            }
            //无结果
            if (resultCount == 0) {
                // When nothing matches, the selection is cleared and importing is blocked.
                accountImportPanel.Enabled = false;
                okButton.Enabled = false;
                accountGridView.ClearSelection();
                return;
            }
            accountGridView.ClearSelection();
            // Selecting the first match raises SelectionChanged, which re-enables the panel and
            // passes that account to the control.
            accountGridView.Rows[firstOccurance].Selected = true;
        }

        /// <summary>
        /// 导入操作
        /// </summary>
        private void okButton_Click(object sender, EventArgs e) {
            bool success = importModeCtrl.OnImport();
            // Even when OnImport fails, NeedRefreshUI can still trigger validation and the result
            // display.
            if (success || ImportTaskResult.Instance.NeedRefreshUI) {
                //验证账户下推广组核心数据对象，存在错误则屏蔽该账户相关数据
                KTObjectValidation.Validate();
                ImportTaskResult.Instance.ShowResult(); //显示导入结果
                ImportTaskResult.Instance.RefreshUI();
                // The shared result instance is reset only after it has been shown and the UI
                // refreshed.
                ImportTaskResult.Instance.Reset();
            }
            // The dialog closes whether or not the import succeeded.
            this.Close();
        }

        /// <summary>
        /// 取消操作
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e) {
            importModeCtrl.ReleaseResource();
            this.Close();
        }
        private void OnRefreshUI() {
            // Invoked by the import-mode control through its RefreshUI callback.
            okButton.Enabled = importModeCtrl.ReadyForImport;
        } 
    }
}
