/*
 * A dialog for choosing accounts. The left grid lists every entry of accountList: entries whose
 * username matches a name in accounts are marked as already added and drawn grey, and the rest can
 * be picked. The toolstrip button moves picked rows into SelectAccountList, which the right grid
 * (dgvSelectedAccounts) shows. Removing a row there hands the accounts back. The left grid runs in
 * virtual mode, so each cell is computed on request from sorted lists that share one key: the
 * lowercased, trimmed username. A search or a header click changes only which list and order those
 * requests read from. The refresh button reloads the data through RefreshAccountList and keeps any
 * picks that are still valid.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.Properties;
using System.Collections;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using com.phoenix.v2;

#endregion

namespace GarveRel.Search.AdManagement.AccountManagement
{
    public partial class AdminAccountDialog : SageForm
    {
        #region private properties
        /// <summary>
        /// Grey is for rows that can no longer be picked (already added or already selected); black
        /// is for rows that are still pickable. Both are applied in dgvAccounts_CellPainting.
        /// </summary>
        private static readonly Color GRIDVIEW_DISABLE_FORCOLOR = Color.FromArgb(153, 153, 153);
        private static readonly Color GRIDVIEW_ENABLE_FORCOLOR = Color.FromArgb(0, 0, 0);
        /// <summary>
        /// Border colour used by the panel paint handlers below.
        /// </summary>
        private static readonly Color lineColor = ColorTranslator.FromHtml("#C6C6C6");
        private static readonly Color wordColor = ColorTranslator.FromHtml("#313158");
        /// <summary>
        /// Format for the selected-count label; for example, 3 picks display as "(3)".
        /// </summary>
        private static readonly string countTemplate = "({0})";
        /// <summary>
        /// Source of all left-grid rows; btnRefresh_Click replaces it with the result of
        /// RefreshAccountList.
        /// </summary>
        private IEnumerable<AccountList> accountList = null;
        /// <summary>
        /// Names in this collection mark an account as already added; InitData matches them to
        /// usernames ignoring case.
        /// </summary>
        private IEnumerable<SEMObjectBase> accounts = null;
        /// <summary>
        /// When non-empty, dgvAccounts_CellValueNeeded reads the filtered lists instead of the full
        /// ones.
        /// </summary>
        private string searchText;
        /// <summary>
        /// Ascending or Descending sorts by name with unadded rows first; null means added rows
        /// come first.
        /// </summary>
        private SortOrder? nameSortOrder;
        /// <summary>
        /// Only read in the header-click handler, where it records whether the "added" column view
        /// is active.
        /// </summary>
        private SortOrder? addedSortOrder;
        #endregion

        #region ctors
        /// <summary>
        /// ctor
        /// </summary>
        public AdminAccountDialog(string username, IEnumerable<AccountList> accountList, IEnumerable<SEMObjectBase> accounts)
        {
            InitializeComponent();
            InitControls(username);
            InitEvents();

            nameSortOrder = SortOrder.Ascending;
            addedSortOrder = null;
            this.accountList = accountList;
            this.accounts = accounts;
            SelectAccountList = new List<AccountList>();
            // These collections must exist before InitData, which clears and fills them, and
            // before RefreshAccounts, which sizes the grid from their counts.
            _AddedAccountList = new SortedList<string, AccountList>();
            _SearchedAddedAccountList = new SortedList<string, AccountList>();
            _OthersAccountList = new SortedList<string, AccountList>();
            _SearchedOthersAccountList = new SortedList<string, AccountList>();
            _SelectedAccountList = new Dictionary<string, AccountList>();
            _NotAddedAccountList = new Dictionary<string, AccountList>();

            InitData();
            RefreshAccounts();
        }
        #endregion

        #region properties
        /// <summary>
        /// The methods below cast this to List&lt;AccountList&gt; to add, replace and remove
        /// entries, so it must hold a List.
        /// </summary>
        public IEnumerable<AccountList> SelectAccountList { get; set; }
        /// <summary>
        /// Keys are lowercased, trimmed usernames. SortedList keeps them in key order, and the
        /// grid's index arithmetic depends on that order.
        /// </summary>
        private SortedList<string, AccountList> _AddedAccountList;
        private SortedList<string, AccountList> _SearchedAddedAccountList;
        private SortedList<string, AccountList> _OthersAccountList;
        private SortedList<string, AccountList> _SearchedOthersAccountList;
        /// <summary>
        /// Each account that was not already added sits in exactly one of these two dictionaries,
        /// moving between them as it is picked or handed back.
        /// </summary>
        private Dictionary<string, AccountList> _SelectedAccountList;
        private Dictionary<string, AccountList> _NotAddedAccountList;
        /// <summary>
        /// Supplies fresh data for the refresh button; while it is null the button does nothing.
        /// </summary>
        public Func<IEnumerable<AccountList>> RefreshAccountList = null;
        #endregion

        #region methods
        /// <summary>
        /// init controls
        /// </summary>
        private void InitControls(string username)
        {
            StartPosition = FormStartPosition.CenterParent;
            quickSearchCtrl.SetWidth(140);
            quickSearchCtrl.Comment = SR.AdminAccount_QueryAccount;
            btnAddAccount.Enabled = false;
            label1.ForeColor = wordColor;
            label2.ForeColor = wordColor;
            // The label's resource text serves as a format string, with the username filling {0}.
            label2.Text = string.Format(label2.Text, username);
            // With virtual mode on, the grid stores no values; every cell is filled by
            // dgvAccounts_CellValueNeeded.
            dgvAccounts.VirtualMode = true;
            // 如果是Bravo，则不显示刷新账户列表按钮
            if (SwitchService.Instance.CurrentEngineType == SearchEngineType.BaiduBravo)
            {
                btnRefresh.Visible = btnRefresh.Enabled = false;
            }
        }

        /// <summary>
        /// init events
        /// </summary>
        private void InitEvents()
        {
            FormClosing += AdminAccountDialog_FormClosing;
            dgvSelectedAccounts.OnRemoveAccount += UpdateAccounts;
            // This is an assignment, not +=, so it replaces whatever search callback the control
            // held before.
            quickSearchCtrl.OnSearch = quickSearchCtrl_OnSearch;
            dgvAccounts.CellValueNeeded += dgvAccounts_CellValueNeeded;
            dgvAccounts.ColumnHeaderMouseClick += dgvAccounts_ColumnHeaderMouseClick;
            dgvAccounts.CellPainting += dgvAccounts_CellPainting;
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            _AddedAccountList.Clear();
            _SearchedAddedAccountList.Clear();
            _OthersAccountList.Clear();
            _SearchedOthersAccountList.Clear();
            _SelectedAccountList.Clear();
            _NotAddedAccountList.Clear();

            // SortedList.Add and Dictionary.Add throw on a repeated key, so two usernames that
            // differ only in case or in surrounding spaces stop the load.
            foreach (AccountList account in accountList)
            {
                if (accounts.Any(acc => acc.Name.Equals(account.username, StringComparison.OrdinalIgnoreCase)))
                {
                    _AddedAccountList.Add(account.username.ToLower().Trim(), account);
                }
                else
                {
                    _OthersAccountList.Add(account.username.ToLower().Trim(), account);
                    _NotAddedAccountList.Add(account.username.ToLower().Trim(), account);
                }
            }
        }
        /// <summary>
        /// 刷新列表
        /// </summary>
        private void RefreshAccounts()
        {
            if (accountList == null)
                return;

            // Clearing the search text makes the cell callback read the full lists again.
            searchText = string.Empty;
            dgvAccounts.Rows.Clear();
            // Setting the row count makes the grid request the values of that many rows; the added
            // and unadded groups together fill the grid.
            dgvAccounts.RowCount = _AddedAccountList.Count + _OthersAccountList.Count;
            dgvAccounts.Refresh();
            CheckCanAddAccount();
        }
        /// <summary>
        /// 更新账号数据
        /// </summary>
        private void UpdateAccounts()
        {
            dgvAccounts.Refresh();
            // The OK button is enabled only while at least one account is picked.
            lblSelectedCount.Text = string.Format(countTemplate, SelectAccountList.Count());
            if (SelectAccountList.Count() > 0)
                btnAddAccount.Enabled = true;
            else
                btnAddAccount.Enabled = false;
            CheckCanAddAccount();
            UpdateSelectedAccounts();
        }
        /// <summary>
        /// 更新账号数据(从右侧已选账户列表移除账户时,需要刷新左侧列表数据)
        /// </summary>
        /// <param name="deletedAccountList"></param>
        private void UpdateAccounts(IEnumerable<AccountList> deletedAccountList)
        {
            // Handler for the right grid's removal event: each removed account becomes pickable
            // again on the left.
            foreach (AccountList account in deletedAccountList)
            {
                string accountName = account.username.ToLower().Trim();
                _SelectedAccountList.Remove(accountName);
                // Dictionary.Add throws if the key is already present, so an account must not be
                // handed back twice.
                _NotAddedAccountList.Add(accountName, account);
            }
            UpdateAccounts();
        }
        /// <summary>
        /// 右侧"添加账户"按钮是否可点击
        /// </summary>
        private void CheckCanAddAccount()
        {
            foreach (DataGridViewRow row in dgvAccounts.SelectedRows)
            {
                // Cell text carries a leading space (see dgvAccounts_CellValueNeeded); Trim
                // removes it, so " Alice" becomes the key "alice".
                if (_NotAddedAccountList.ContainsKey(row.Cells[0].Value.ToString().ToLower().Trim()))
                {
                    tsBtnAddAccount.Enabled = true;
                    return;
                }
            }
            tsBtnAddAccount.Enabled = false;
        }
        /// <summary>
        /// 更新右侧列表
        /// </summary>
        private void UpdateSelectedAccounts()
        {
            // Passes the same list object to the right grid, so it shows the current picks.
            dgvSelectedAccounts.UpdateAccounts(SelectAccountList as List<AccountList>);
        }
        /// <summary>
        /// 合并，以SelectAccountList为准
        /// </summary>
        private void MergeSelectedAccounts()
        {
            var beforeCnt = SelectAccountList.Count();
            // Walks backwards so that RemoveAt does not shift entries that are still to be
            // visited.
            for (int i = beforeCnt - 1; i >= 0; i--)
            {
                string accountName = (SelectAccountList as List<AccountList>)[i].username.ToLower().Trim();
                if (_NotAddedAccountList.ContainsKey(accountName))
                {
                    (SelectAccountList as List<AccountList>)[i] = _NotAddedAccountList[accountName];
                    _SelectedAccountList.Add(accountName, _NotAddedAccountList[accountName]);
                    _NotAddedAccountList.Remove(accountName);
                }
                else
                {
                    (SelectAccountList as List<AccountList>).RemoveAt(i);
                }                
            }
            // After this, a pick survives only if it is still present and still not added. For
            // example, picks [a, b], where the refresh now reports b as added, leave [a].
            quickSearchCtrl.ResetSearch();
        }
        #endregion

        #region events
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // The refresh depends on the caller supplying a loader; without one the click has no
            // effect.
            if (RefreshAccountList == null)
            {
                return;
            }
            accountList = RefreshAccountList();
            // The order matters: InitData rebuilds every map and forgets picks,
            // MergeSelectedAccounts restores the valid ones, and RefreshAccounts then resizes the
            // grid.
            InitData();
            MergeSelectedAccounts();
            UpdateSelectedAccounts();
            RefreshAccounts();
        }
        /// <summary>
        /// 右侧添加账户
        /// </summary>
        private void tsBtnAddAccount_Click(object sender, EventArgs e)
        {
            // Rows that are already added or already picked are skipped, so a mixed selection adds
            // only the pickable names.
            foreach (DataGridViewRow row in dgvAccounts.SelectedRows)
            {
                string accountName = row.Cells[0].Value.ToString().ToLower().Trim();
                if (_NotAddedAccountList.ContainsKey(accountName))
                {
                    _SelectedAccountList.Add(accountName, _NotAddedAccountList[accountName]);
                    (SelectAccountList as List<AccountList>).Add(_NotAddedAccountList[accountName]);
                    _NotAddedAccountList.Remove(accountName);
                }
            }
            UpdateAccounts();
        }

        private void dgvAccounts_SelectionChanged(object sender, EventArgs e)
        {
            CheckCanAddAccount();
        }
        #endregion

        #region window ui events
        private void btnAddAccount_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void AdminAccountDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The confirmation is shown only when closing without OK while picks exist; this
            // includes the title-bar close and the Cancel button.
            if (DialogResult != DialogResult.OK && SelectAccountList.Count() != 0)
            {
                if (DialogResult.Yes == SageMessageBox.Show(SR.AdminAccount_AbandonSelectedAccounts(SelectAccountList.Count()),
                    SR.MessageBox_Caption_Question,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question))
                {
                    DialogResult = DialogResult.Cancel;
                }
                else
                {
                    // Answering No keeps the dialog open along with its picks.
                    e.Cancel = true;
                }
            }
        }
        #endregion

        #region quick search
        private void quickSearchCtrl_OnSearch(string s)
        {
            // Keys are lowercase, so lowercasing the query makes the match ignore case.
            searchText = s.ToLower();
            _SearchedAddedAccountList.Clear();
            _SearchedOthersAccountList.Clear();
            if (!string.IsNullOrEmpty(searchText))
            {
                foreach (var pair in _AddedAccountList)
                {
                    // This is a substring match on the key; for example, "ob" matches "bob" and
                    // "robin".
                    if (pair.Key.Contains(searchText))
                        _SearchedAddedAccountList.Add(pair.Key, pair.Value);
                }
                foreach (var pair in _OthersAccountList)
                {
                    if (pair.Key.Contains(searchText))
                        _SearchedOthersAccountList.Add(pair.Key, pair.Value);
                }
                // Setting the count to zero first drops the existing rows, so every row is
                // requested again even when the new count equals the old one.
                dgvAccounts.RowCount = 0;
                dgvAccounts.RowCount = _SearchedAddedAccountList.Count + _SearchedOthersAccountList.Count;
            }
            else
            {
                dgvAccounts.RowCount = 0;
                dgvAccounts.RowCount = _AddedAccountList.Count + _OthersAccountList.Count;
            }

            // Row indexes now point to other accounts, so the old selection is cleared.
            dgvAccounts.ClearSelection();
            dgvAccounts.Refresh();
        }
        #endregion

        #region account list (custom grid view)
        private void dgvAccounts_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
                SortedList<string, AccountList> _CurrentAddedAccountList;
                SortedList<string, AccountList> _CurrentOthersAccountList;
                // The same flag that the search handler sets decides whether filtered or full
                // lists back the rows.
                if (!string.IsNullOrEmpty(searchText))
                {
                    _CurrentAddedAccountList = _SearchedAddedAccountList;
                    _CurrentOthersAccountList = _SearchedOthersAccountList;
                }
                else
                {
                    _CurrentAddedAccountList = _AddedAccountList;
                    _CurrentOthersAccountList = _OthersAccountList;
                }

                // Rejects indexes outside the current total, for example while the row count is
                // being changed.
                if (e.RowIndex < 0 || e.RowIndex >= (_CurrentAddedAccountList.Count + _CurrentOthersAccountList.Count))
                    return;

                if (nameSortOrder.HasValue)
                {
                    // Ascending example: unadded ["a","c"] and added ["b"] give row 0 " a", row 1
                    // " c", and row 2 " b" with the "added" text in column 1.
                    if (nameSortOrder == SortOrder.Ascending)
                    {
                        if (e.RowIndex < _CurrentOthersAccountList.Count)
                        {
                            if (e.ColumnIndex == 0)
                            {
                                e.Value = " " + _CurrentOthersAccountList.Values[e.RowIndex].username;
                                return;
                            }
                        }
                        else
                        {
                            if (e.ColumnIndex == 0)
                            {
                                e.Value = " " + _CurrentAddedAccountList.Values[e.RowIndex - _CurrentOthersAccountList.Count].username;
                                return;
                            }
                            else if (e.ColumnIndex == 1)
                            {
                                e.Value = " " + SR.AccountManagement_HasAdded;
                                return;
                            }
                        }
                    }
                    else if (nameSortOrder == SortOrder.Descending)
                    {
                        if (e.RowIndex < _CurrentOthersAccountList.Count)
                        {
                            if (e.ColumnIndex == 0)
                            {
                                // Descending keeps unadded rows first but reverses each group.
                                // With 3 unadded rows, row 1 reads index 3-1-1=1 and row 3 reads
                                // the last added entry.
                                e.Value = " " + _CurrentOthersAccountList.Values[_CurrentOthersAccountList.Count - 1 - e.RowIndex].username;
                                return;
                            }
                        }
                        else
                        {
                            if (e.ColumnIndex == 0)
                            {
                                e.Value = " " + _CurrentAddedAccountList.Values[_CurrentAddedAccountList.Count - 1 - (e.RowIndex - _CurrentOthersAccountList.Count)].username;
                                return;
                            }
                            else if (e.ColumnIndex == 1)
                            {
                                e.Value = " " + SR.AccountManagement_HasAdded;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // With no name order, added rows come first, both groups ascending; column 1
                    // stays empty for unadded rows.
                    if (e.RowIndex < _CurrentAddedAccountList.Count)
                    {
                        if (e.ColumnIndex == 0)
                        {
                            e.Value = " " + _CurrentAddedAccountList.Values[e.RowIndex].username;
                            return;
                        }
                        else if (e.ColumnIndex == 1)
                        {
                            e.Value = " " + SR.AccountManagement_HasAdded;
                            return;
                        }
                    }
                    else
                    {
                        if (e.ColumnIndex == 0)
                        {
                            e.Value = " " + _CurrentOthersAccountList.Values[e.RowIndex - _CurrentAddedAccountList.Count].username;
                            return;
                        }
                    }
                }
            
        }
        /// <summary>
        /// 列头点击回调
        /// </summary>
        private void dgvAccounts_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                // Clicking the name column switches between ascending and descending, and starts
                // ascending when the added-first view was active.
                if (nameSortOrder == SortOrder.Ascending)
                {
                    nameSortOrder = SortOrder.Descending;
                }
                else if (nameSortOrder == SortOrder.Descending || nameSortOrder == null)
                {
                    nameSortOrder = SortOrder.Ascending;
                }
                addedSortOrder = null;
            }
            else if (e.ColumnIndex == 1)
            {
                // Clicking the second column switches into the added-first view, and back to name
                // ascending on the next click.
                if (addedSortOrder == null)
                {
                    nameSortOrder = null;
                    addedSortOrder = SortOrder.Descending;
                }
                else if (addedSortOrder == SortOrder.Descending)
                {
                    nameSortOrder = SortOrder.Ascending;
                    addedSortOrder = null;
                }
            }
            // The row count is unchanged, so a repaint is enough for the cell callback to serve
            // the new order.
            dgvAccounts.Refresh();
        }
        /// <summary>
        /// 单元格绘制回调,处理单元格效果(置灰,改色)
        /// </summary>
        private void dgvAccounts_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Negative row indexes are header cells, which keep their default style.
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex == 0)
            {
                // The cell's own text, with its leading space trimmed, decides the colour;
                // SelectionForeColor is set too, so selected rows keep the grey or black.
                if (_NotAddedAccountList.ContainsKey(e.Value.ToString().ToLower().Trim()))
                {
                    e.CellStyle.ForeColor = GRIDVIEW_ENABLE_FORCOLOR;
                    e.CellStyle.SelectionForeColor = GRIDVIEW_ENABLE_FORCOLOR;
                }
                else
                {
                    e.CellStyle.ForeColor = GRIDVIEW_DISABLE_FORCOLOR;
                    e.CellStyle.SelectionForeColor = GRIDVIEW_DISABLE_FORCOLOR;
                }
            }
            else if (e.ColumnIndex == 1)
            {
                // The second column has no name of its own, so its colour follows the name in
                // column 0 of the same row.
                if (_NotAddedAccountList.ContainsKey(dgvAccounts.Rows[e.RowIndex].Cells[0].Value.ToString().ToLower().Trim()))
                {
                    e.CellStyle.ForeColor = GRIDVIEW_ENABLE_FORCOLOR;
                    e.CellStyle.SelectionForeColor = GRIDVIEW_ENABLE_FORCOLOR;
                }
                else
                {
                    e.CellStyle.ForeColor = GRIDVIEW_DISABLE_FORCOLOR;
                    e.CellStyle.SelectionForeColor = GRIDVIEW_DISABLE_FORCOLOR;
                }
            }
        }
        #endregion

        #region draw lines
        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            DrawRectangle(e.Graphics, panel2.ClientRectangle);
        }
        private void panel3_Paint(object sender, PaintEventArgs e)
        {
            DrawRectangle(e.Graphics, panel3.ClientRectangle);
        }
        private void panel5_Paint(object sender, PaintEventArgs e)
        {
            DrawBottomLine(e.Graphics, panel5.ClientRectangle);
        }
        private void panel6_Paint(object sender, PaintEventArgs e)
        {
            DrawTopLine(e.Graphics, panel6.ClientRectangle);
            DrawBottomLine(e.Graphics, panel6.ClientRectangle);
        }
        private void DrawRectangle(Graphics g, Rectangle rect)
        {
            using (Pen pen = new Pen(lineColor))
            {
                // Width and height are reduced by one because a one-pixel rectangle outline covers
                // Left+Width and Top+Height, which lie just outside the client area.
                Rectangle r = new Rectangle(rect.Left, rect.Top, rect.Width - 1, rect.Height - 1);
                g.DrawRectangle(pen, r);
            }
        }
        private void DrawTopLine(Graphics g, Rectangle rect)
        {
            using (Pen pen = new Pen(lineColor))
            {
                g.DrawLine(pen, new Point(rect.Left, rect.Top), new Point(rect.Right - 1, rect.Top));
            }
        }
        private void DrawBottomLine(Graphics g, Rectangle rect)
        {
            using (Pen pen = new Pen(lineColor))
            {
                // Bottom is exclusive, so the last visible pixel row is Bottom - 1.
                g.DrawLine(pen, new Point(rect.Left, rect.Bottom - 1), new Point(rect.Right - 1, rect.Bottom - 1));
            }
        }
        #endregion
    }
}
