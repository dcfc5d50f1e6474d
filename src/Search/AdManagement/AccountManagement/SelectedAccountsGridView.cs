using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using com.phoenix.v2;

namespace GarveRel.Search.AdManagement.AccountManagement
{
    /// <summary>
    /// The right-hand list of the admin account dialog: the accounts picked so far, one a row,
    /// each with a remove mark. Clicking the mark (or pressing Delete on selected rows) takes the
    /// accounts off the list and tells the dialog through OnRemoveAccount.
    /// </summary>
    public class SelectedAccountsGridView : SageGridView
    {
        private const string RemoveMark = "×";

        private readonly DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
        private readonly DataGridViewLinkColumn removeColumn = new DataGridViewLinkColumn();
        private List<AccountList> accounts = new List<AccountList>();

        /// <summary>
        /// Accounts the user took off the list.
        /// </summary>
        public event Action<IEnumerable<AccountList>> OnRemoveAccount;

        public SelectedAccountsGridView()
        {
            this.nameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.nameColumn.ReadOnly = true;
            this.removeColumn.Width = 30;
            this.removeColumn.ReadOnly = true;
            this.Columns.AddRange(new DataGridViewColumn[] { this.nameColumn, this.removeColumn });
        }

        /// <summary>
        /// Shows the given accounts (none when null). The list is kept, not copied: a removal takes
        /// the account out of the dialog's own list of picks, which the dialog does not do itself.
        /// </summary>
        public void UpdateAccounts(List<AccountList> selectedAccounts)
        {
            this.accounts = selectedAccounts ?? new List<AccountList>();
            this.RowCount = this.accounts.Count;
            this.Invalidate();
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            if (e.RowIndex < 0 || e.RowIndex >= this.accounts.Count)
                return;
            e.Value = e.ColumnIndex == this.removeColumn.Index ? RemoveMark : this.accounts[e.RowIndex].username;
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            if (e.ColumnIndex == this.removeColumn.Index && e.RowIndex >= 0 && e.RowIndex < this.accounts.Count)
            {
                this.Remove(new List<AccountList> { this.accounts[e.RowIndex] });
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode != Keys.Delete)
                return;
            List<AccountList> removed = new List<AccountList>();
            foreach (DataGridViewRow row in this.SelectedRows)
            {
                if (row.Index >= 0 && row.Index < this.accounts.Count)
                    removed.Add(this.accounts[row.Index]);
            }
            if (removed.Count > 0)
                this.Remove(removed);
        }

        private void Remove(List<AccountList> removed)
        {
            foreach (AccountList account in removed)
            {
                this.accounts.Remove(account);
            }
            this.RowCount = this.accounts.Count;
            this.Invalidate();
            if (this.OnRemoveAccount != null)
                this.OnRemoveAccount(removed);
        }
    }
}
