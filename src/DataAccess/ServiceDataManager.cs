using System;
using System.Collections.Generic;

using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// What the data services share with the rest of the program: whether a write to a store
    /// failed, what the account's object tree is doing, and the dashboard's performance data with
    /// the account and dates it was loaded for.
    /// </summary>
    public static class ServiceDataManager
    {
        private static readonly Dictionary<long, SEMObjectTreeState> accountStates = new Dictionary<long, SEMObjectTreeState>();

        static ServiceDataManager()
        {
            ClearDashboardData();
        }

        /// <summary>
        /// Set when a write to an account store failed: the objects in memory then differ from
        /// the store.
        /// </summary>
        public static bool IsUpdateDBFailed { get; set; }

        public static List<SEMObjectPerfBase> PerformanceAdData { get; set; }

        public static List<SEMObjectPerfBase> PerformanceKwData { get; set; }

        public static List<SEMObjectPerfBase> PerformanceDateAccount { get; set; }

        public static DateTime DashboardStartTime { get; set; }

        public static DateTime DashboardEndTime { get; set; }

        public static long DashboardDataAccountID { get; set; }

        /// <summary>
        /// Forgets the dashboard's data: no account, an empty date range.
        /// </summary>
        public static void ClearDashboardData()
        {
            PerformanceAdData = new List<SEMObjectPerfBase>();
            PerformanceKwData = new List<SEMObjectPerfBase>();
            PerformanceDateAccount = new List<SEMObjectPerfBase>();
            DashboardStartTime = DateTime.MaxValue;
            DashboardEndTime = DateTime.MinValue;
            DashboardDataAccountID = -1;
        }

        public static SEMObjectTreeState GetCurrentAccountState(SEMAccountBase account)
        {
            if (account == null)
            {
                return SEMObjectTreeState.NoData;
            }
            lock (accountStates)
            {
                SEMObjectTreeState state;
                return accountStates.TryGetValue(account.ID, out state) ? state : SEMObjectTreeState.NoData;
            }
        }

        internal static void SetAccountState(long accountId, SEMObjectTreeState state)
        {
            lock (accountStates)
            {
                if (state == SEMObjectTreeState.NoData)
                {
                    accountStates.Remove(accountId);
                }
                else
                {
                    accountStates[accountId] = state;
                }
            }
        }
    }
}
