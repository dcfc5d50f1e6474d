/*
 * Tracks one report worker per search engine type, shared by all callers. Workers are created on
 * first request and never removed. A search engine counts as downloading while its worker has an
 * account set. All access to the worker map goes through one lock.
 */
using GarveRel.SEMObjects;
using System.Collections.Generic;
using System.Threading;
namespace GarveRel.SEMObjectManagement
{
	public static class ReportDownloadManager
	{
		private static readonly object syncRoot = new object();
		/// <summary>
		/// Guarded by syncRoot; entries are added only by GetReportWorker.
		/// </summary>
		private static Dictionary<SearchEngineType, ReportWorkerObject> workers = new Dictionary<SearchEngineType, ReportWorkerObject>();
		/// <summary>
		/// Repeated calls for the same type return the same worker instance.
		/// </summary>
		public static ReportWorkerObject GetReportWorker(SearchEngineType seType)
		{
			object lockObject;
			Monitor.Enter(lockObject = ReportDownloadManager.syncRoot);
			ReportWorkerObject result;
			try
			{
				ReportWorkerObject reportWorkerObject;
				if (!ReportDownloadManager.workers.TryGetValue(seType, out reportWorkerObject))
				{
					reportWorkerObject = new ReportWorkerObject();
					ReportDownloadManager.workers.Add(seType, reportWorkerObject);
				}
				result = reportWorkerObject;
			}
			finally
			{
				Monitor.Exit(lockObject);
			}
			return result;
		}
		public static ReportWorkerObject GetReportWorker(SEMAccountBase account)
		{
			return ReportDownloadManager.GetReportWorker(account.SearchEngineID);
		}
		public static bool IsPhoenixReportDownloading()
		{
			return ReportDownloadManager.IsReportDownloading(SearchEngineType.Phoenix);
		}
		/// <summary>
		/// Unlike GetReportWorker, this never creates a worker; an unknown type reports false.
		/// </summary>
		public static bool IsReportDownloading(SearchEngineType seType)
		{
			object lockObject;
			Monitor.Enter(lockObject = ReportDownloadManager.syncRoot);
			bool result;
			try
			{
				ReportWorkerObject reportWorkerObject;
				if (ReportDownloadManager.workers.TryGetValue(seType, out reportWorkerObject))
				{
					result = (reportWorkerObject.Account != null);
				}
				else
				{
					result = false;
				}
			}
			finally
			{
				Monitor.Exit(lockObject);
			}
			return result;
		}
		public static bool IsDownloadedAccount(SEMAccountBase account)
		{
			object lockObject;
			Monitor.Enter(lockObject = ReportDownloadManager.syncRoot);
			bool result;
			try
			{
				ReportWorkerObject reportWorkerObject;
				if (ReportDownloadManager.workers.TryGetValue(account.SearchEngineID, out reportWorkerObject))
				{
					// Accounts are matched by ID rather than by reference.
					result = (reportWorkerObject.Account != null && account != null && reportWorkerObject.Account.ID == account.ID);
				}
				else
				{
					result = false;
				}
			}
			finally
			{
				Monitor.Exit(lockObject);
			}
			return result;
		}
	}
}
