#region usings

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using com.phoenix.v2;

#endregion

namespace GarveRel.Search.AdManagement.AccountManagement
{
    /// <summary>
    /// The right-hand list of the admin account dialog: the accounts picked so far, one a row, each
    /// with a remove link. Removing takes the account out of the list the dialog handed over and
    /// tells the dialog through OnRemoveAccount.
    /// </summary>
    public class SelectedAccountsGridView : SageGridView
    {
        private const string RemoveText = "×";
        private readonly DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
        private readonly DataGridViewLinkColumn removeColumn = new DataGridViewLinkColumn();
        private List<AccountList> accounts = new List<AccountList>();

        /// <summary>
        /// Raised with the accounts the user removed from the list.
        /// </summary>
        public event Action<IEnumerable<AccountList>> OnRemoveAccount;

        public SelectedAccountsGridView()
        {
            nameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            nameColumn.ReadOnly = true;
            removeColumn.Width = 30;
            this.Columns.AddRange(new DataGridViewColumn[] { nameColumn, removeColumn });
            removeColumn.LinkBehavior = LinkBehavior.NeverUnderline;
            removeColumn.LinkColor = Color.Gray;
            removeColumn.ActiveLinkColor = Color.Gray;
            removeColumn.TrackVisitedState = false;
        }

        /// <summary>
        /// Shows the given accounts; the list is kept, and a removal takes the account out of it.
        /// </summary>
        public void UpdateAccounts(List<AccountList> accountList)
        {
            accounts = accountList ?? new List<AccountList>();
            this.RowCount = 0;
            this.RowCount = accounts.Count;
            this.Invalidate();
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            if (e.RowIndex < 0 || e.RowIndex >= accounts.Count)
            {
                return;
            }
            e.Value = e.ColumnIndex == nameColumn.Index ? (object)accounts[e.RowIndex].username : RemoveText;
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            if (e.ColumnIndex != removeColumn.Index || e.RowIndex < 0 || e.RowIndex >= accounts.Count)
            {
                return;
            }
            AccountList removed = accounts[e.RowIndex];
            accounts.RemoveAt(e.RowIndex);
            this.RowCount = accounts.Count;
            this.Invalidate();
            if (OnRemoveAccount != null)
            {
                OnRemoveAccount(new[] { removed });
            }
        }
    }
}
