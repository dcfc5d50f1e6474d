/*
 * Menu command handlers for the Beidou editor panel: copy, keyword and trade tools, site and
 * exclude-word actions, pasting from the clipboard, download, upload, settings and tree
 * drag-moves. Most handlers open a modal dialog, act through shared managers such as
 * SEMObjectManagementManager, CopyManager and the download and upload managers, then refresh
 * editorPane.CurrentPage or the object tree. They share sourceObject.CurrentParent as the target
 * for new or pasted objects, so handlers that move or publish objects reset it. Each command
 * handler returns true once the command has been handled, whatever its outcome; only
 * PasteSEMObject and Beidou_hell report failure through false.
 */
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Design.EditTool.CopyTool;
using GarveRel.Beidou.Design.EditTool.KR;
using GarveRel.Beidou.Design.TabPages;
using GarveRel.Beidou.Design.TabPages.GroupMarketPages;
using GarveRel.Beidou.Design.TabPages.GroupMarketPages.DisplaySiteTabPage;
using GarveRel.Beidou.Design.TabPages.QTWordTabPage;
using GarveRel.Beidou.Entity;
using GarveRel.OptionConfig;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.AdManagement.Controls.ObjectTree;
using GarveRel.Search.AdManagement.Setting;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using static GarveRel.Shared.TaskRunner;
using GarveRel.Shared.TraceManage;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarveRel.AutoUpdate;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.Search.AdManagement
{
	public partial class BeidouEditorPanel2 : BeidouMaterialPanelBase
	{
		/// <summary>
		/// Pastes the objects chosen in the copy tool into the target parents picked in that
		/// dialog, then shows a success or error message. Nothing happens if the dialog is
		/// cancelled or nothing is selected.
		/// </summary>
		private bool Begin_CopyTool(MenuCommand command)
		{
			using (CopyToolForm copyToolForm = new CopyToolForm(SEMObjectManagementManager.Manager.CurrentAccount))
			{
				if (DialogResult.OK == copyToolForm.ShowDialog() && copyToolForm.SelectedObjects != null && copyToolForm.SelectedObjects.Count > 0)
				{
					if (CopyManager.Manager.PastObjects(copyToolForm.TargetParents, null, copyToolForm.SelectedObjectType, copyToolForm.SelectedObjects, copyToolForm.IsReplace))
					{
						// Only the page that lists the copied type is reloaded, since other pages
						// cannot show the new objects.
						if (editorPane.CurrentPage != null && editorPane.CurrentPage.PageDetailType == copyToolForm.SelectedObjectType)
						{
							editorPane.CurrentPage.ActiveControl();
						}
						SageMessageBox.Show(this, "粘贴成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						SageMessageBox.Show(this, "发生错误，粘贴失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
			return true;
		}

		private bool Begin_GoBeidouAdMaker(MenuCommand command)
		{
			// Opens the ad maker page in the default handler for the address; a failure to launch
			// is logged and shown to the user rather than thrown.
			string adMakerUrl = "http://admaker.example";
			try
			{
				Process.Start(adMakerUrl);
			}
			catch (Exception ex)
			{
				ExceptionHandler.LogError(ex);
				SageMessageBox.Show(this, SR.Browser_Error(adMakerUrl), SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return true;
		}

		private bool Begin_KeywordTool(MenuCommand command)
		{
			// A failed account confirmation ends the command quietly, still returning true so the
			// menu treats it as handled.
			if (!AccountConfirmManagement.ConfirmAccount())
			{
				return true;
			}
			// The confirm delegate is handed to the form so it can repeat the account check later
			// without depending on this panel.
			using (BeidouKeywordToolForm beidouKeywordToolForm = new BeidouKeywordToolForm(SEMObjectManagementManager.Manager.CurrentAccount, sourceObject.CurrentParent)
			{
				ConfirmAccount = AccountConfirmManagement.ConfirmAccount
			})
			{
				// Only keyword and ad group pages are reloaded, because those are the pages that
				// show what the tool adds.
				if (DialogResult.OK == beidouKeywordToolForm.ShowDialog() && editorPane.CurrentPage != null && (editorPane.CurrentPage.PageDetailType == SEMObjectDetailType.BeidouQTWord || editorPane.CurrentPage.PageDetailType == SEMObjectDetailType.BeidouAdGroup))
				{
					editorPane.CurrentPage.ActiveControl();
				}
			}
			return true;
		}

		private bool Begin_BatchAddTrade(MenuCommand command)
		{
			using (BatchAddTradeForm batchAddTradeForm = new BatchAddTradeForm())
			{
				// The new trades go under the parent selected in the tree, and the current page is
				// reloaded after OK.
				batchAddTradeForm.SetParent(sourceObject.CurrentParent);
				if (DialogResult.OK == batchAddTradeForm.ShowDialog())
				{
					editorPane.CurrentPage.ActiveControl();
				}
			}
			return true;
		}

		private bool Begin_DelFromExcludeWord(MenuCommand command)
		{
			// Assumes the current page's grid is a QTWordGridViewControl; the grid itself removes
			// the selected words from the exclude list.
			QTWordGridViewControl qTWordGridViewControl = editorPane.CurrentPage.PageGridView as QTWordGridViewControl;
			qTWordGridViewControl.DelFromExcludeWord();
			return true;
		}

		private bool AddToSelectSite(MenuCommand command)
		{
			// Assumes a DisplaySiteGridView on the current page; the selected sites are moved to
			// the chosen site list.
			DisplaySiteGridView displaySiteGridView = editorPane.CurrentPage.PageGridView as DisplaySiteGridView;
			displaySiteGridView.AddToSelect();
			return true;
		}

		private bool StopDisplaySite(MenuCommand command)
		{
			// Stopping a site means adding the selected rows to the grid's exclusion list.
			DisplaySiteGridView displaySiteGridView = editorPane.CurrentPage.PageGridView as DisplaySiteGridView;
			displaySiteGridView.AddToExclude();
			return true;
		}

		/// <summary>
		/// Pastes the clipboard objects into the current page and returns true only when the paste
		/// went ahead. In simple view a missing parent level can be created first, and before a
		/// site or keyword paste any matching exclusions in the target ad group are marked deleted
		/// after the user confirms.
		/// </summary>
		public bool PasteSEMObject()
		{
			ClipboardObject singletonInstance = ClipboardObject.SingletonInstance;
			if (ClipboardEngine.IsClipboardEffective())
			{
				SEMAccountBase currentAccount = SEMObjectManagementManager.Manager.CurrentAccount;
				if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.SimpleView)
				{
					// When the deepest creatable level is not Account and its enum value is lower
					// than the clipboard type, the user is asked to create that level first;
					// cancelling aborts the paste with false.
					sourceObject.UpdateLeastParentType();
					if (sourceObject.LeastCreateSEMObjectType != SEMObjectType.Account && sourceObject.LeastCreateSEMObjectType < singletonInstance.ObjectType)
					{
						if (DialogResult.OK == SageMessageBox.Show(SR.QuickEdit_Paste_NullParentMessage(SEMObjectUtils.GetBeidouObjectTypeText(sourceObject.LeastCreateSEMObjectType)), SR.MessageBox_Caption_Question, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
						{
							Beidou_AddSEMObject(sourceObject.LeastCreateSEMObjectType);
						}
						else
						{
							return false;
						}
					}
				}
				SEMObjectType objectType = singletonInstance.ObjectType;
				SEMObjectType objectDetailType = singletonInstance.ObjectType;
				// Beidou_ExchangParent must succeed before anything is pasted; on failure the
				// method falls through and returns false.
				if (Beidou_ExchangParent(objectType, objectDetailType))
				{
					if (sourceObject.CurrentParent is BeidouAdGroup && editorPane.CurrentPage is BeidouMultiSubTabPage && (editorPane.CurrentPage as BeidouMultiSubTabPage).PageType == SEMObjectType.GroupMarket)
					{
						BeidouAdGroup beidouAdGroup = sourceObject.CurrentParent as BeidouAdGroup;
						// Choosing industries makes no sense when the group already targets the
						// whole network, so the paste is refused with a message.
						if (beidouAdGroup.TargetRangeType == AdgroupTargetRangeType.All)
						{
							SageMessageBox.Show("推广组的投放网络均为全网，无法设置自选行业。");
							return false;
						}
					}
					else
					{
						if (editorPane.CurrentPage is BeidouMultiSubTabPage && (editorPane.CurrentPage as BeidouMultiSubTabPage).PageType == SEMObjectType.SiteAdd)
						{
							BeidouGenericTabPage beidouGenericTabPage = (editorPane.CurrentPage as BeidouMultiSubTabPage).SubTabPage.CurrentPage as BeidouGenericTabPage;
							if (sourceObject.CurrentParent != null)
							{
								BeidouAdGroup targetAdGroup = sourceObject.CurrentParent as BeidouAdGroup;
								// Intersect yields the distinct URLs found both among the group's
								// non-deleted excluded sites and in the copied sites. For example,
								// excluded {a, b} and copied {b, c} give [b].
								List<string> urls = (from i in targetAdGroup.AdgroupExcludeSite.Where((BeidouExcludeSite j) => j.LocalStatus != SEMObjectStatus.Deleted).Select((BeidouExcludeSite j) => j.URL).Intersect<string>(from BeidouSite i in singletonInstance.CopiedObjects.SEMObjects
												select i.URL)
								select i).ToList<string>();
								if (urls != null && urls.Count > 0)
								{
									// HellForm lists the conflicting URLs; only OK continues to
									// remove them from the exclusions. Either way the paste below
									// still runs.
									HellForm hellForm = new HellForm(urls);
									if (hellForm.ShowDialog() == DialogResult.OK)
									{
										List<SEMObjectBase> sitesToDelete = null;
										if (beidouGenericTabPage != null && targetAdGroup != null)
										{
											sitesToDelete = (from SEMObjectBase i in
												(from j in targetAdGroup.AdgroupExcludeSite
												where urls.Contains(j.URL) && j.LocalStatus != SEMObjectStatus.Deleted
												select j)
											select i).ToList<SEMObjectBase>();
											// Exclusions are soft-deleted by setting LocalStatus,
											// which keeps them in memory until they are synced,
											// and then the sub-page grid is redrawn.
											SEMObjectManagementManager.Manager.UpdateObjects(sitesToDelete, "LocalStatus", SEMObjectStatus.Deleted);
											beidouGenericTabPage.PageGridView.Refresh();
										}
									}
								}
							}
						}
						else
						{
							if (editorPane.CurrentPage is BeidouGenericTabPage && (editorPane.CurrentPage as BeidouGenericTabPage).PageType == SEMObjectType.BeidouKeyword)
							{
								BeidouGenericTabPage beidouGenericTabPage = editorPane.CurrentPage as BeidouGenericTabPage;
								if (sourceObject.CurrentParent != null)
								{
									BeidouAdGroup targetAdGroup = sourceObject.CurrentParent as BeidouAdGroup;
									// Same conflict check as for sites, but it matches copied
									// object names against the group's non-deleted exclude words.
									List<string> names = (from i in targetAdGroup.AdGroupExWordTarget.Where((BeidouGroupTargetBase j) => j.LocalStatus != SEMObjectStatus.Deleted).Select((BeidouGroupTargetBase j) => j.Name).Intersect<string>(from i in singletonInstance.CopiedObjects.SEMObjects
												select i.Name)
									select i).ToList<string>();
									if (names != null && names.Count > 0)
									{
										HellForm hellForm = new HellForm(names, true);
										if (hellForm.ShowDialog() == DialogResult.OK)
										{
											List<SEMObjectBase> excludeWordsToDelete = null;
											if (beidouGenericTabPage != null && targetAdGroup != null)
											{
												excludeWordsToDelete = (from SEMObjectBase i in
													(from j in targetAdGroup.AdGroupExWordTarget
													where names.Contains(j.Name) && j.LocalStatus != SEMObjectStatus.Deleted
													select j)
												select i).ToList<SEMObjectBase>();
												SEMObjectManagementManager.Manager.UpdateObjects(excludeWordsToDelete, "LocalStatus", SEMObjectStatus.Deleted);
												beidouGenericTabPage.PageGridView.Refresh();
											}
										}
									}
								}
							}
						}
					}
					(editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase).PasteObjects();
					// The click trace id is the clipboard detail type's numeric value plus one.
					TraceUtils.GetInstance().TraceClickActionMain((int)singletonInstance.ObjectDetailType + 1);
					editorPane.Refresh();
					return true;
				}
			}
			return false;
		}

		private bool Begin_DownLoadSEMObject(MenuCommand command)
		{
			// Updates are switched off while the download runs and switched back on once
			// DownloadAccount returns.
			BaiduQuickEditor.EnableUpdate = false;
			bool result = DownloadAccount();
			BaiduQuickEditor.EnableUpdate = true;
			return result;
		}

		/// <summary>
		/// 下载当前账户
		/// </summary>
		/// <returns></returns>
		private bool DownloadAccount()
		{
			// Aborts when the account is not confirmed, no account is loaded, or sync rules forbid
			// a download now; the rules supply the message that is shown.
			if (!AccountConfirmManagement.ConfirmAccount())
			{
				return true;
			}
			SEMAccountBase currentAccount = SEMObjectManagementManager.Manager.CurrentAccount;
			if (currentAccount == null)
			{
				return true;
			}
			string message;
			if (!ServerSycnUtils.AllowableSync(SyncStatus.Download, out message))
			{
				SageMessageBox.Show(message, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return true;
			}
			bool isOverwrite = false;
			bool isIncluedImages = true;
			// The arguments map to isDownloadAll = false and isOverwrite = true, so the campaign
			// selection branch of BeidouDownloadSEMObject runs.
			BeidouDownloadSEMObject(isOverwrite, isIncluedImages);
			// After the download, names across the account's children are validated in memory.
			SEMObjectManagementManager.Manager.ValidateInMemoryObjects(currentAccount.Children, new string[]
			{
				"Name"
			}, false);
			return true;
		}

		/// <summary>
		/// 推广物料下载
		/// </summary>
		/// <param name="isDownloadAll">是否下载全部物料</param>
		/// <param name="isOverwrite">是否覆盖本地未发布修改</param>
		private int BeidouDownloadSEMObject(bool isDownloadAll, bool isOverwrite)
		{
			// Partial overwrite: the user picks campaigns, and the download then runs on the
			// calling thread before the progress dialog is shown with its grid hidden.
			if (!isDownloadAll && isOverwrite)
			{
				using (CampaignSelectDialog campaignSelectDialog = new CampaignSelectDialog(true, false))
				{
					DialogResult dialogResult = campaignSelectDialog.ShowDialog(this);
					if (dialogResult == DialogResult.OK)
					{
						// The selection dialog is hidden so it does not stay behind the progress
						// dialog while the download runs.
						campaignSelectDialog.Hide();
						using (BeidouDownloadDialog beidouDownloadDialog = new BeidouDownloadDialog())
						{
							// The manager is reset before each download so no state carries over
							// from the previous run.
							BeidouDownloadManager.Manager.Reset();
							BeidouDownloadManager.Manager.Download(SEMObjectManagementManager.Manager.CurrentAccount, campaignSelectDialog.Campaigns, isOverwrite, campaignSelectDialog.IsIncludedImages);

							if (!beidouDownloadDialog.IsDisposed)
							{
								beidouDownloadDialog.IsDisplayGridview = false;
								beidouDownloadDialog.ShowDialog(this);
							}
						}
					}
				}
			}
			else
			{
				if (isDownloadAll && isOverwrite)
				{
					// Full overwrite: the download runs on a separate thread while the modal
					// progress dialog blocks the UI, always including images. Any other flag
					// combination does nothing, and the result is always 0.
					using (BeidouDownloadDialog beidouDownloadDialog = new BeidouDownloadDialog())
					{
						BeidouDownloadManager.Manager.Reset();
						new Thread(delegate ()
						{
							BeidouDownloadManager.Manager.Download(SEMObjectManagementManager.Manager.CurrentAccount, null, isOverwrite, true);
						}).Start();
						if (!beidouDownloadDialog.IsDisposed)
						{
							beidouDownloadDialog.IsDisplayGridview = false;
							beidouDownloadDialog.ShowDialog(this);
						}
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// 上载推广物料
		/// </summary>
		private bool UploadSEMObject()
		{
			if (!AccountConfirmManagement.ConfirmAccount())
			{
				return true;
			}
			string message;
			if (!ServerSycnUtils.AllowableSync(SyncStatus.Upload, out message))
			{
				SageMessageBox.Show(message, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return true;
			}
			// The upload runs for the chosen campaigns while the modal dialog shows progress; the
			// dialog reports whether publishing finished.
			bool isPublishComplete = false;
			using (CampaignSelectDialog campaignSelectDialog = new CampaignSelectDialog(false, false))
			{
				if (campaignSelectDialog.ShowDialog(this) != DialogResult.OK)
				{
					return true;
				}
				using (BeidouUploadDialog beidouUploadDialog = new BeidouUploadDialog())
				{
					BeidouUploadManager.Manager.Upload(SEMObjectManagementManager.Manager.CurrentAccount, campaignSelectDialog.Campaigns);
					beidouUploadDialog.ShowDialog();
					isPublishComplete = beidouUploadDialog.IsPublishComplete;
				}
			}
			// After a complete publish the tree is reloaded from the root, with the account
			// selected as the current parent.
			if (isPublishComplete)
			{
				sourceObject.CurrentParent = SEMObjectManagementManager.Manager.CurrentAccount;
				beidouTreePanel.AdObjTree.LoadRootNode(true);
				beidouTreePanel.AdObjTree.SelectTreeNode(sourceObject.CurrentParent);
			}
			return true;
		}

		/// <summary>
		/// Download, upload and progress each have an End_ handler with nothing to do, which only
		/// reports the command as handled.
		/// </summary>
		private bool End_DownLoadSEMObject(MenuCommand command)
		{
			return true;
		}

		private bool Begin_UpLoadSEMObject(MenuCommand command)
		{
			// Same bracketing as the download: updates stay off for the whole upload.
			BaiduQuickEditor.EnableUpdate = false;
			bool result = UploadSEMObject();
			BaiduQuickEditor.EnableUpdate = true;
			return result;
		}

		private bool End_UpLoadSEMObject(MenuCommand command)
		{
			return true;
		}

		private bool Begin_ShowProgress(MenuCommand command)
		{
			return ShowProgress();
		}

		/// <summary>
		/// Shows the shared progress dialog modally and disposes it on close.
		/// </summary>
		private bool ShowProgress()
		{
			using (DownloadUploadProgressDialog downloadUploadProgressDialog = new DownloadUploadProgressDialog())
			{
				downloadUploadProgressDialog.ShowDialog(this);
			}
			return true;
		}

		private bool End_ShowProgress(MenuCommand command)
		{
			return true;
		}

		/// <summary>
		/// Opens the settings dialog modally; the result is not checked.
		/// </summary>
		private bool Begin_Setting(MenuCommand command)
		{
			using (SettingDialog settingDialog = new SettingDialog())
			{
				settingDialog.ShowDialog();
			}
			return true;
		}


		/// <summary>
		/// Moves a dragged tree object under its drop target by copying it there and soft-deleting
		/// the original. A drop onto its current parent does nothing.
		/// </summary>
		private void Beidou_AdObjTree_NodeMoved(object sender, DragArgs e)
		{
			if (e.FromObject.Parent == e.ToObject)
			{
				return;
			}
			// Runs on the task runner's worker, so the thread culture is set to match the UI
			// before any messages are reported.
			Action action = delegate ()
			{
				Thread.CurrentThread.CurrentCulture = (Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo);
				sourceObject.CurrentParent = e.ToObject;
				SEMObjectType targetChildrenType = e.FromObject.ObjectType;
				SEMObjectType targetPageType = e.FromObject.ObjectType;
				bool exchange = false;
				Action exchangeParent = delegate ()
				{
					exchange = Beidou_ExchangParent(targetChildrenType, targetPageType);
				};
				// Beidou_ExchangParent touches UI state, so it is marshalled to the UI thread
				// through Invoke, and its result is captured in a local.
				Invoke(exchangeParent);
				if (!exchange)
				{
					return;
				}
				TaskRunnerInstance.ReportMessage(this, SR.TaskRunner_MoveingObjects);
				TaskRunnerInstance.ReportProgress(this, 40, 100);
				// Copy first, then mark the source deleted: if the copy throws, the original is
				// left untouched. Progress goes to 40, 70 and 100.
				SEMObjectManagementManager.Manager.CopyObjects(e.ToObject, e.FromObject.Parent, e.FromObject.ObjectDetailType, new SEMObjectBase[]
				{
				e.FromObject
				}, false);
				TaskRunnerInstance.ReportProgress(this, 70, 100);
				SEMObjectManagementManager.Manager.UpdateObject(e.FromObject, "LocalStatus", SEMObjectStatus.Deleted);
				Action selectNewParentNode = delegate ()
				{
					beidouTreePanel.AdObjTree.SelectTreeNode(sourceObject.CurrentParent);
				};
				// Selecting the new parent node is also done on the UI thread.
				Invoke(selectNewParentNode);
				TaskRunnerInstance.ReportProgress(this, 100, 100);
			};
			TaskRunnerInstance.RunAction(action, false, true, true);
		}

		/// <summary>
		/// Removes from the ad group's exclude list every excluded site whose URL matches a site
		/// selected on the current sub-page. Returns false when the page, sub-page or owning ad
		/// group cannot be resolved.
		/// </summary>
		private bool Beidou_hell()
		{
			BeidouMultiSubTabPage beidouMultiSubTabPage = editorPane.CurrentPage as BeidouMultiSubTabPage;
			if (beidouMultiSubTabPage != null)
			{
				BeidouGenericTabPage beidouGenericTabPage = beidouMultiSubTabPage.SubTabPage.CurrentPage as BeidouGenericTabPage;
				if (beidouGenericTabPage != null)
				{
					// The ad group is taken from the parent of the grid's active object, so it
					// assumes the selection belongs to one group.
					BeidouAdGroup beidouAdGroup = beidouGenericTabPage.PageGridView.SelectedObject.ActiveObject.Parent as BeidouAdGroup;
					if (beidouAdGroup != null)
					{
						List<string> urls = (from j in beidouGenericTabPage.PageGridView.SelectedObject.SEMObjects.Cast<BeidouSite>()
											 select j.URL).ToList<string>();
						// Unlike the paste path, this match does not skip entries that are already
						// deleted, so those are set to Deleted again.
						List<SEMObjectBase> excludedSitesToDelete = (from SEMObjectBase j in
														from j in beidouAdGroup.AdgroupExcludeSite
														where urls.Contains(j.URL)
														select j
													select j).ToList<SEMObjectBase>();
						SEMObjectManagementManager.Manager.UpdateObjects(excludedSitesToDelete, "LocalStatus", SEMObjectStatus.Deleted);
						beidouGenericTabPage.PageGridView.Refresh();
						return true;
					}
				}
			}
			return false;
		}

	}
}
