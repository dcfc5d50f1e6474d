/*
 * Turns one account into a tab-separated export row. BuildExportColumns registers a single
 * account-name column with its localized header. GetExportValue walks those column keys and
 * appends the account name and a tab, or only a tab when the exported object is not a
 * PhoenixAccount.
 */
using System;
using System.Text;

using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Export
{
    public class ExportAccount : ExportSEMObjectBase
    {
        #region Constructor

        public ExportAccount(ExportOptions option)
            : base(option)
        {
        }

        public ExportAccount(PhoenixAccount account, ExportOptions option)
            : base(account, option)
        {
        }

        #endregion Constructor

        #region Override method

        protected override void BuildExportColumns()
        {
            // Clearing first means a rebuild does not add the account-name key a second time.
            this.ExportColumns.Clear();

            this.ExportColumns.Add(PhoenixAccountProperty.Monitor_Account_Name.ToString(), SR.ExportColumnName_AccountName);
        }

        protected override string GetExportValue()
        {
            PhoenixAccount account = this.ExportObject as PhoenixAccount;
            StringBuilder sb = new StringBuilder();
            foreach (string key in this.ExportColumns.Keys)
            {
                // A missing or non-account object still yields one tab per column, so the row
                // keeps the same column count as a filled row.
                if (account == null)
                {
                    sb.Append('\t');
                    continue;
                }

                // Keys were stored as enum names in BuildExportColumns, so parsing them back picks
                // the case; a parsed value with no case appends nothing.
                PhoenixAccountProperty property = (PhoenixAccountProperty)Enum.Parse(typeof(PhoenixAccountProperty), key);
                switch (property)
                {
                    case PhoenixAccountProperty.Monitor_Account_Name:
                        sb.Append(account.Name).Append('\t');
                        break;
                }
            }

            return sb.ToString();
        }

        #endregion Override method
    }
}
