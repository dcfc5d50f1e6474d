using System.Text;
using GarveRel.Beidou.Entity;

namespace GarveRel.Search.AdManagement.Export.Beidou
{
    /// <summary>
    /// Writes a Beidou account as a single-column row holding its name, as the Phoenix account
    /// export does.
    /// </summary>
    class BeidouExportAccount : ExportSEMObjectBase
    {
        private const string AccountNameColumn = "AccountName";

        public BeidouExportAccount(ExportOptions option)
            : base(option)
        {
        }

        public BeidouExportAccount(BeidouAccount account, ExportOptions option)
            : base(account, option)
        {
        }

        protected override void BuildExportColumns()
        {
            ExportColumns.Clear();
            ExportColumns.Add(AccountNameColumn, "账户名称");
        }

        protected override string GetExportValue()
        {
            BeidouAccount account = ExportObject as BeidouAccount;
            StringBuilder sb = new StringBuilder();
            foreach (string key in ExportColumns.Keys)
            {
                // A missing account still writes one tab per column, so the row lines up.
                if (account == null)
                {
                    sb.Append('\t');
                    continue;
                }
                if (key == AccountNameColumn)
                {
                    sb.Append(account.Name).Append('\t');
                }
            }
            return sb.ToString();
        }
    }
}
