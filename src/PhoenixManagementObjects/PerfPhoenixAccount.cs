using System;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Performance record for one account, keyed by the account alone.
    /// </summary>
    public class PerfPhoenixAccount : PerfPhoenixBase
    {
        public override SEMObjectPerformanceType PerformanceType
        {
            get { return SEMObjectPerformanceType.PerfPhoenixAccount; }
        }

        public override PhoenixReportKey ToReportKey()
        {
            // Campaign, ad group, ad and keyword IDs are 0, so the key names the account alone.
            return new PhoenixReportKey(AccountID, 0, 0, 0, 0);
        }
    }
}
