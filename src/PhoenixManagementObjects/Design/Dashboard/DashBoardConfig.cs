using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using System;
using System.Collections.Generic;

namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    /// <summary>
    /// The dashboard's chart and performance sources, one of each per account, kept in the
    /// customer settings; and whether the last dashboard refresh succeeded.
    /// </summary>
    public class DashBoardConfig
    {
        private static DashBoardConfig instance;
        private Dictionary<long, ChartSourceObject> mulAccountChartSource;
        private Dictionary<long, DashBoardPerfSource> mulAccountPerfSource;
        private ChartSourceObject chartSource;
        private DashBoardPerfSource perfSource;
        private bool isRefreshSuc;

        private DashBoardConfig()
        {
        }

        /// <summary>
        /// Created on first access.
        /// </summary>
        public static DashBoardConfig Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DashBoardConfig();
                }
                return instance;
            }
        }

        /// <summary>
        /// Called with the new value each time IsRefreshSuc is set.
        /// </summary>
        public Action<bool> AfterRefreshSucChanged { get; set; }

        public bool IsRefreshSuc
        {
            get { return isRefreshSuc; }
            set
            {
                isRefreshSuc = value;
                if (AfterRefreshSucChanged != null)
                {
                    AfterRefreshSucChanged(value);
                }
            }
        }

        /// <summary>
        /// Loaded once from the customer settings, and the same object they hold, so sources
        /// added later are saved with them.
        /// </summary>
        public Dictionary<long, ChartSourceObject> MulAccountChartSource
        {
            get
            {
                if (mulAccountChartSource == null)
                {
                    mulAccountChartSource = CustomerSettingHelper.QuickEditorSettings.MulAccountChartSource as Dictionary<long, ChartSourceObject>;
                    if (mulAccountChartSource == null)
                    {
                        mulAccountChartSource = new Dictionary<long, ChartSourceObject>();
                        CustomerSettingHelper.QuickEditorSettings.MulAccountChartSource = mulAccountChartSource;
                    }
                }
                return mulAccountChartSource;
            }
        }

        public Dictionary<long, DashBoardPerfSource> MulAccountPerfSource
        {
            get
            {
                if (mulAccountPerfSource == null)
                {
                    mulAccountPerfSource = CustomerSettingHelper.QuickEditorSettings.MulAccountPerfSource as Dictionary<long, DashBoardPerfSource>;
                    if (mulAccountPerfSource == null)
                    {
                        mulAccountPerfSource = new Dictionary<long, DashBoardPerfSource>();
                        CustomerSettingHelper.QuickEditorSettings.MulAccountPerfSource = mulAccountPerfSource;
                    }
                }
                return mulAccountPerfSource;
            }
        }

        /// <summary>
        /// The chart source of the current account, made when the account has none. With no
        /// current account, the one of the last call (or null).
        /// </summary>
        public ChartSourceObject ChartSource
        {
            get
            {
                long accountId = CurrentAccountId();
                if (accountId != 0)
                {
                    if (!MulAccountChartSource.TryGetValue(accountId, out chartSource))
                    {
                        chartSource = new ChartSourceObject();
                        chartSource.AccountId = accountId;
                        MulAccountChartSource.Add(accountId, chartSource);
                    }
                }
                return chartSource;
            }
        }

        /// <summary>
        /// The performance source of the current account, made when the account has none.
        /// </summary>
        public DashBoardPerfSource PerfSource
        {
            get
            {
                long accountId = CurrentAccountId();
                if (accountId != 0)
                {
                    if (!MulAccountPerfSource.TryGetValue(accountId, out perfSource))
                    {
                        perfSource = new DashBoardPerfSource();
                        perfSource.AccountId = accountId;
                        MulAccountPerfSource.Add(accountId, perfSource);
                    }
                }
                return perfSource;
            }
        }

        /// <summary>
        /// The trend chart's saved date range of the account: null when the account has no chart
        /// source or no date menu choice.
        /// </summary>
        public DateTime[] GetDateRange(long accountId)
        {
            ChartSourceObject source;
            if (accountId == 0 || !MulAccountChartSource.TryGetValue(accountId, out source) || source == null)
            {
                return null;
            }
            if (!source.DateMenuIndex.HasValue)
            {
                return null;
            }
            return source.LastDateRange;
        }

        private static long CurrentAccountId()
        {
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            return account == null ? 0 : account.AccountId;
        }
    }
}
