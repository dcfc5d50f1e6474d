/*
 * Downloads an account's folders and monitor keywords from the online service and merges them into
 * local data. Start fetches both lists, and ImportFile merges the folders first, then the
 * monitors, recording counts in the shared task result. Start raises the monitor-complete signal
 * only after ImportFile finishes. The hasException flag is checked between steps so that a failure
 * stops every step after it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects;


namespace GarveRel.SEMObjectManagement
{
	public class DownloadRecentFolderTask:DownloadRecentBase
	{
		/// <summary>
		/// Filled by Start and read by ImportFile to merge and count the folders.
		/// </summary>
		List<SEMFolderBase> downloadedFolders;
		/// <summary>
		/// Holds the folder list first and is then overwritten with the monitor keywords, which is
		/// what ImportFile merges.
		/// </summary>
		IEnumerable<SEMObjectBase> children = null;		


		public DownloadRecentFolderTask(DownloadAllCondition cond)
			: base(cond)			
		{
			
		}

		/// <summary>
		/// When task runs , method will be run.
		/// </summary>
		public override void Start()
		{
            // Applies the application's chosen culture to this thread, so the SR progress strings
            // come out localized.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;

			if (hasException)
				return;
			RefreshProgress(SR.DownloadFolder_Recent);
			downloadedFolders = new List<SEMFolderBase>();
			children = null;
			try
			{
				children = PhoenixOnlineService.OnlineService.GetChildObjects(account, account, SEMObjectDetailType.PhoenixFolder);
			}
			catch(Exception e)
			{
				ExceptionHandler.LogError(e);
				// Rethrowing after logging lets the caller see the failure, and the later steps do
				// not run.
				throw;
			}
			if (children != null)
			{
				// Cast throws if any child is not a SEMFolderBase.
				downloadedFolders.AddRange(children.Cast<SEMFolderBase>());
				LogUtil.Debug("downloadedFolders's count : " + children.Count());
			}
			if (hasException)
				return;
			RefreshProgress(SR.DownloadMonitor_Recent);
			try
			{
				children = PhoenixOnlineService.OnlineService.GetMonitorKeywords(account);
			}
			catch(Exception e)
			{
				ExceptionHandler.LogError(e);
				throw;
			}

			if (hasException)
				return;
			ImportFile();
			if (hasException)
				return;
			DownloadTaskSignal.MonitorComplete = true;
		}

		protected override void ImportFile()
		{
			if (hasException)
				return;
			RefreshProgress(SR.UpdateFolder_Recent);
			SEMObjectManagementManager.Manager.Merge(account, downloadedFolders.Cast<SEMObjectBase>(), SEMObjectDetailType.PhoenixFolder, false, false);
            // The folder count is assigned, while the keyword count below is added to a running
            // total.
            DownloadRecentManager.Instance.TaskResult.MonitorFolderCount = downloadedFolders.Count;
			if (hasException)
				return;
			RefreshProgress(SR.UpdateMonitor_Recent);
			SEMObjectManagementManager.Manager.Merge(account, children, SEMObjectDetailType.PhoenixMonitor, false, false);
            DownloadRecentManager.Instance.TaskResult.MonitorKeywordCount += children.Count();
		}
	}
}
