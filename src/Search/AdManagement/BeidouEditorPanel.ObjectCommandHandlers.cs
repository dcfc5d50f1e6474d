/*
 * Menu command handlers for the Beidou editor panel, mostly paired Begin_ and End_ methods that
 * return whether the command was handled. Most Begin_ handlers either open a modal dialog and
 * dispose it afterwards, or cast the current page's grid or editor and call one of its actions.
 * The paste, download and upload paths carry the real logic: paste checks the clipboard, parent
 * type and conflicting exclusions before handing off to the grid, while download and upload first
 * confirm the account and sync permission, then run the manager with a waiting dialog. Shared
 * state is the editor pane's current page, the source object's current parent and the static
 * BaiduQuickEditor.EnableUpdate switch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using System.Management;
using System.Windows.Forms;
using System.Threading;
using System.Linq;

using GarveRel.Beidou.Design;
using GarveRel.Beidou.Design.EditTool.CopyTool;
using GarveRel.Beidou.Design.EditTool.KR;
using GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage;
using GarveRel.Beidou.Design.TabPages.GroupMarketPages.DisplaySiteTabPage;
using GarveRel.Beidou.Design.TabPages.QTWordTabPage;

using GarveRel.Beidou.Design.TabPages.GroupMarketPages;
using GarveRel.Beidou.Entity;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.AdManagement.Beidou;
using GarveRel.Search.AdManagement.Export;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Search.AdManagement.Setting;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.Search.AdManagement
{
	public partial class BeidouEditorPanel : MainEditorPanel
	{
		#region Command Handlers

		/// <summary>
		/// Picks the editor base type by view mode: quick-edit pages are expected to host a
		/// SEMObjectGenericNoControlEditorBase, other pages a SEMObjectGenericEditorBase, and the
		/// page editor must match that type for ShowAdvancedUrl to be reached.
		/// </summary>
		private bool Begin_AdvancedURL(MenuCommand command)
		{
            if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.QuickEdit)
            {
                var quickPageEditor = this.editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                quickPageEditor.ShowAdvancedUrl();
            }
            else
            {
                var pageEditor = this.editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase;
                pageEditor.ShowAdvancedUrl();
            }

			return true;
		}

		private bool Begin_AdvancedSearch(MenuCommand command)
		{
			// Simulates a click so the filter panel's own button handler opens advanced search,
			// rather than duplicating that logic here.
			this.navigateSearchFilterPanel.AdvancedSearchButton.PerformClick();
			return true;
		}

		/// <summary>
		/// The End_ handlers in this region do no work and only report the command as handled.
		/// </summary>
		private bool End_AdvancedSearch(MenuCommand command)
		{
			return true;
		}

		private bool End_AddImgAd(MenuCommand command)
		{
			return true;
		}

		private bool End_AddBeidouCampaign(MenuCommand command)
		{
			return true;
		}

		private bool End_AddCTWord(MenuCommand command)
		{
			return true;
		}

		private bool End_AddQTWord(MenuCommand command)
		{
			return true;
		}

		private bool Begin_SwitchPlatform(MenuCommand command)
		{
			// Returns false when no SwitchPlatform handler is attached, so the command counts as
			// not handled; otherwise the handler's own result is passed through.
			return this.SwitchPlatform == null ? false : this.SwitchPlatform(command);
		}

		/// <summary>
		/// 打开导出账户窗口
		/// </summary>
		private bool Begin_Export(MenuCommand command)
		{
		    using (BeidouAccountBackupDialog dialog = new BeidouAccountBackupDialog())
		    {
                dialog.ShowDialog();
		    }

			return true;
		}

        private bool Begin_Export_AccountInfo(MenuCommand command)
        {
            using (ExportAccountInformationDialog dialog = new ExportAccountInformationDialog())
            {
                dialog.ShowDialog();
            }       
        
            return true;
        }

        private bool Begin_Export_Performance(MenuCommand command)
        {
            using (var dialog = new BeidouExportPerformanceDialog())
            {
                dialog.ShowDialog();
            }

            return true;
        }

		/// <summary>
		/// 打开导入账户窗口
		/// </summary>
		private bool Begin_Import(MenuCommand command)
		{
			// The import result is tri-state: true and false each show a message, while null shows
			// nothing and the method still returns true.
			Boolean? result = BeidouBackupManagement.Manager.Import();
			if (result != null)
			{
				if (result.Value)
				{
					// Reactivates the current page so it reloads and shows the imported objects
					// before the success message appears.
					this.editorPane.CurrentPage.ActiveControl();

					SageMessageBox.Show("导入副本成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					SageMessageBox.Show("导入副本失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			
			return true;
		}

		/// <summary>
		/// 打开复制工具窗口
		/// </summary>
		private bool Begin_CopyTool(MenuCommand command)
		{
			using (var copyToolForm = new CopyToolForm(SEMObjectManagementManager.Manager.CurrentAccount))
			{
				// Pastes only when the dialog closes with OK and at least one object was selected;
				// cancelling or an empty selection does nothing.
				if (copyToolForm.ShowDialog() == DialogResult.OK && copyToolForm.SelectedObjects != null && copyToolForm.SelectedObjects.Count > 0)
				{
					// Copies the selected objects under each chosen target parent, with the second
					// argument passed as null; IsReplace is passed through from the form.
					if (CopyManager.Manager.PastObjects(copyToolForm.TargetParents, null, copyToolForm.SelectedObjectType, copyToolForm.SelectedObjects, copyToolForm.IsReplace))
					{
						if (this.editorPane.CurrentPage != null)
						{
							// The page is refreshed only when it already lists the pasted object
							// type, so unrelated pages are not reloaded.
							if (this.editorPane.CurrentPage.PageDetailType == copyToolForm.SelectedObjectType)
							{
								this.editorPane.CurrentPage.ActiveControl();
							}
						}

						SageMessageBox.Show(this, "粘贴成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						SageMessageBox.Show(this, "发生错误，粘贴失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}

			return true;
		}

		private bool Begin_GoBeidouAdMaker(MenuCommand command)
		{
			string webUrl = "http://admaker.example";
			// Opens the address with the system's default handler; any failure is logged and the
			// user is shown the address to enter by hand, so the command still returns true.
			try
			{
				Process.Start(webUrl);
			}
			catch (Exception ex)
			{
				GarveRel.Shared.ExceptionHandler.LogError(ex);

				SageMessageBox.Show(this, "无法打开浏览器，错误：" + ex.Message + "\n请直接在浏览器中输入" + webUrl + "。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return true;
		}

		/// <summary>
		/// 打开关键词工具窗口
		/// </summary>
		private bool Begin_KeywordTool(MenuCommand command)
		{
			// The tool opens only after the account is confirmed, and the form gets the same
			// confirm method so it can repeat the check itself.
			if (AccountConfirmManagement.ConfirmAccount())
			{
				using (var keywordForm = new BeidouKeywordToolForm(SEMObjectManagementManager.Manager.CurrentAccount, this.sourceObject.CurrentParent))
				{
				    keywordForm.ConfirmAccount = AccountConfirmManagement.ConfirmAccount;
					if (keywordForm.ShowDialog() == DialogResult.OK)
					{
						if (this.editorPane.CurrentPage != null)
						{
							// After OK, only keyword or ad group pages are reactivated, since
							// those are the page types refreshed after the tool closes.
							if(this.editorPane.CurrentPage.PageType == SEMObjectType.BeidouKeyword || this.editorPane.CurrentPage.PageType == SEMObjectType.AdGroup)
							{
								this.editorPane.CurrentPage.ActiveControl();
							}
						}
					}
				}
			}

			return true;
		}

		private bool Begin_DeleteSEMObject(MenuCommand command)
		{
			return this.DeleteSEMObject();
		}
		
		/// <summary>
		/// 添加账户下的除账户和计划外的对象
		/// </summary>
		private bool Begin_AddExword(MenuCommand command)
		{
			// Adds an object of type QtWordDel through the one-argument overload, which sets the
			// isBeidouAdd flag around the add.
			return this.Beidou_AddSEMObject(SEMObjectType.QtWordDel);
		}
		
		/// <summary>
		/// 在否定关键词添加下从否定关键词添加
		/// </summary>
		private bool Begin_AddChooseFromExword(MenuCommand command)
		{
			// The current page grid must be an ExcludeWordGridViewControl for this command; the
			// grid performs the add itself.
			var _pageGridView = this.editorPane.CurrentPage.PageGridView as ExcludeWordGridViewControl;
			_pageGridView.AddChooseFromExword();
			return true;
		}
		
		/// <summary>
		/// 　去检索词添加从否定关键词
		/// </summary>
		private bool Begin_DelFromExcludeWord(MenuCommand command)
		{
			// Expects the current page grid to be a QTWordGridViewControl, which carries out the
			// removal.
			var _pageGridView = this.editorPane.CurrentPage.PageGridView as QTWordGridViewControl;
			_pageGridView.DelFromExcludeWord();
			return true;
		}

		/// <summary>
		/// 删除账户下的对象
		/// </summary>
		private Boolean DeleteSEMObject()
		{
			// Deletion is left to the grid, which works on its own selected rows; the method
			// always reports success.
			var pageGridView = this.editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase;
			pageGridView.DeleteObjects();

			return true;
		}

		private bool AddToSelectSite(MenuCommand command)
		{
			// Both site commands need a DisplaySiteGridView page; AddToSelect adds the chosen
			// sites to the selected list, while StopDisplaySite below calls AddToExclude.
			var pageGridView = this.editorPane.CurrentPage.PageGridView as DisplaySiteGridView;
			pageGridView.AddToSelect();
			return true;			
		}

		private bool StopDisplaySite(MenuCommand command)
		{
			var pageGridView = this.editorPane.CurrentPage.PageGridView as DisplaySiteGridView;
			pageGridView.AddToExclude();
			return true;			
		}

		private bool End_DeleteSEMObject(MenuCommand command)
		{
			return true;
		}

		private bool Begin_RevertSEMObject(MenuCommand command)
		{
			return this.RevertSEMObject();
		}

		private bool RevertSEMObject()
		{
			// Revert is also delegated to the grid's RevertObjects, acting on the current grid's
			// objects.
			var pageGridView = this.editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase;
			pageGridView.RevertObjects();

			return true;
		}

		private bool End_RevertSEMObject(MenuCommand command)
		{
			return true;
		}

		private bool Begin_Copy(MenuCommand command)
		{
			return this.CopySEMObject(ClipboardType.Normal);
		}

		private bool CopySEMObject(ClipboardType type)
		{
			var pageGridView = this.editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase;
			// Copy uses the Normal clipboard type; the grid fills the shared clipboard that
			// PasteSEMObject later reads.
			pageGridView.SetClipboardObjects(type);

			return true;
		}

		private bool End_Copy(MenuCommand command)
		{
			return true;
		}

		private bool Begin_PasteSEMObject(MenuCommand command)
		{
			return this.PasteSEMObject();
		}

		private bool PasteSEMObject()
		{
			// The paste returns true only when the clipboard is usable, the parent exchange
			// succeeds and no prompt or check aborts; every other path returns false.
			var clipboardObject = ClipboardObject.SingletonInstance;
			if (ClipboardEngine.IsClipboardEffective())
			{
                if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.QuickEdit)
				{
					// In quick edit, the lowest creatable type is refreshed first so the check
					// below uses the current tree state.
					this.sourceObject.UpdateLeastParentType();
					if (this.sourceObject.LeastCreateSEMObjectType != SEMObjectType.Account)
					{
						// When this type's enum value is smaller than the clipboard object's, the
						// user is offered to create a parent of that type first; cancel aborts the
						// paste with false, and OK adds that object and goes on.
						if (this.sourceObject.LeastCreateSEMObjectType < clipboardObject.ObjectType)
						{
							if (
								SageMessageBox.Show(
									SR.QuickEdit_Paste_NullParentMessage(SEMObjectUtils.GetBeidouObjectTypeText(this.sourceObject.LeastCreateSEMObjectType)),
									SR.MessageBox_Caption_Question,
									MessageBoxButtons.OKCancel,
									MessageBoxIcon.Question) == DialogResult.OK)
							{
								this.Beidou_AddSEMObject(this.sourceObject.LeastCreateSEMObjectType);
							}
							else
							{
								return false;
							}
						}
					}
				}

				// Source and target types are both the clipboard's object type;
				// Beidou_ExchangParent must return true for the paste to continue.
				var destType = clipboardObject.ObjectType;
				var targetType = clipboardObject.ObjectType;
				if (this.Beidou_ExchangParent(destType, targetType))
				{
                    #region 自选地域制定行业判断
                    // An ad group whose target range is All cannot take chosen industries, so
                    // pasting onto its group market page is refused with a message.
                    if (this.sourceObject.CurrentParent is BeidouAdGroup && this.editorPane.CurrentPage is BeidouMultiSubTabPage && (this.editorPane.CurrentPage as BeidouMultiSubTabPage).PageType == SEMObjectType.GroupMarket)
                    {
                        if ((this.sourceObject.CurrentParent as BeidouAdGroup).TargetRangeType == AdgroupTargetRangeType.All)
                        {
                            SageMessageBox.Show("推广组的投放网络均为全网，无法设置自选行业。");
                            return false;
                        }
                    }
                    else if (this.editorPane.CurrentPage is BeidouMultiSubTabPage && (this.editorPane.CurrentPage as BeidouMultiSubTabPage).PageType == SEMObjectType.AdGroup)
                    {
                        // On an ad group multi-page, the active sub-page is taken as a
                        // BeidouGenericTabPage so its grid can be refreshed once conflicting
                        // exclusions are removed.
                        var multiPage = (this.editorPane.CurrentPage as BeidouMultiSubTabPage).SubTabPage.CurrentPage as BeidouGenericTabPage;
                        if (this.sourceObject.CurrentParent != null)
                        {
                            var group = this.sourceObject.CurrentParent as BeidouAdGroup;
                            // Finds URLs that are both excluded on the group (ignoring deleted
                            // exclusions) and among the copied sites; copied objects must all be
                            // BeidouSite. Example: excluded {A, B} and copied {B, C} give {B}.
                            var coveredExcludeSiteURLList = (from s in @group.AdgroupExcludeSite where !(s.LocalStatus == SEMObjectStatus.Deleted) select s.URL).Intersect(from s in clipboardObject.CopiedObjects.SEMObjects.Cast<BeidouSite>() select s.URL).ToList();
                            if (coveredExcludeSiteURLList != null && coveredExcludeSiteURLList.Count > 0)
                            {
                                // The user must confirm; on OK the matching excluded sites are
                                // marked Deleted so the pasted sites no longer conflict, and on
                                // cancel the paste still goes on with the exclusions kept.
                                HellForm dialog = new HellForm(coveredExcludeSiteURLList);
                                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    BeidouAdGroup sourceGroup = null;
                                    List<SEMObjectBase> coveredExcludeSiteList = null;

                                    if (multiPage != null)
                                    {
                                        sourceGroup = group as BeidouAdGroup;
                                        if (sourceGroup != null)
                                        {
                                            coveredExcludeSiteList = (from s in sourceGroup.AdgroupExcludeSite where coveredExcludeSiteURLList.Contains(s.URL) && !(s.LocalStatus == SEMObjectStatus.Deleted) select s).Cast<SEMObjectBase>().ToList();
                                            // Marks the conflicts deleted through the object
                                            // manager by setting LocalStatus, then refreshes the
                                            // sub-page grid to show the change.
                                            SEMObjectManagementManager.Manager.UpdateObjects(coveredExcludeSiteList, "LocalStatus", SEMObjectStatus.Deleted);
                                            
                                            multiPage.PageGridView.Refresh();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (this.editorPane.CurrentPage is BeidouMultiSubTabPage && (this.editorPane.CurrentPage as BeidouMultiSubTabPage).PageType == SEMObjectType.QtWordDel)
                    {
                        var multiPage = (this.editorPane.CurrentPage as BeidouMultiSubTabPage).SubTabPage.CurrentPage as BeidouGenericTabPage;
                        if (this.sourceObject.CurrentParent != null)
                        {
                            var group = this.sourceObject.CurrentParent as BeidouAdGroup;
                            // Same conflict check for word targets, matched by Name: non-deleted
                            // exclusion word targets of the group are intersected with the names
                            // of the copied objects.
                            var coveredExactWordList = (from s in @group.AdGroupExWordTarget where !(s.LocalStatus == SEMObjectStatus.Deleted) select s.Name).Intersect(from s in clipboardObject.CopiedObjects.SEMObjects select s.Name).ToList();
                            if (coveredExactWordList != null && coveredExactWordList.Count > 0)
                            {
                                // The second argument selects the word variant of the conflict
                                // dialog; on OK the matching word targets are marked Deleted as
                                // with sites.
                                HellForm dialog = new HellForm(coveredExactWordList, true);
                                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    BeidouAdGroup sourceGroup = null;
                                    List<SEMObjectBase> coveredExactWordTargetList = null;

                                    if (multiPage != null)
                                    {
                                        sourceGroup = group;
                                        if (sourceGroup != null)
                                        {
                                            coveredExactWordTargetList = (from s in sourceGroup.AdGroupExWordTarget where coveredExactWordList.Contains(s.Name) && !(s.LocalStatus == SEMObjectStatus.Deleted) select s).Cast<SEMObjectBase>().ToList();
                                            SEMObjectManagementManager.Manager.UpdateObjects(coveredExactWordTargetList, "LocalStatus", SEMObjectStatus.Deleted);

                                            multiPage.PageGridView.Refresh();
                                        }
                                    }
                                }
                            }
                        }
                    }
                #endregion
                    // After the checks the grid performs the paste, then the whole pane is
                    // refreshed so tree and pages show the new objects.
                    var pageGridView = this.editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase;
					pageGridView.PasteObjects();
					
					this.editorPane.Refresh();

					return true;
				}
			}

			return false;
		}

		private bool End_PasteSEMObject(MenuCommand command)
		{
			return true;
		}

		private bool Begin_DownLoadSEMObject(MenuCommand command)
		{
		    // Updates are switched off in the quick editor while the download runs and switched
		    // back on once DownloadAccount returns.
		    BaiduQuickEditor.EnableUpdate = false;
		    var isSuccess =  DownloadAccount();
		    BaiduQuickEditor.EnableUpdate = true;

		    return isSuccess;
		}

        private bool DownloadAccount()
        {
            // Each early exit returns true: an unconfirmed account, no current account, or a sync
            // refused by ServerSycnUtils, whose reason is shown to the user.
            if (!AccountConfirmManagement.ConfirmAccount())
            {
                return true;
            }

            var account = SEMObjectManagementManager.Manager.CurrentAccount;
            if (account == null)
            {
                return true;
            }

            string info;
            if (!ServerSycnUtils.AllowableSync(SyncStatus.Download, out info))
            {
                SageMessageBox.Show(
                    info,
                    SR.MessageBox_Caption_Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                return true;
            }

            bool isOverwrite = false;
            bool isDownloadAll = true;
            // Arguments are passed by position, so the callee gets isDownloadAll = false and
            // isOverwrite = true, which takes its campaign selection branch.
            BeidouDownloadSEMObject(isOverwrite, isDownloadAll);
            // After the download, names of the account's child objects are checked in memory.
            SEMObjectManagementManager.Manager.ValidateInMemoryObjects(account.Children, new string[] {"Name"}, false);

            return true;
        }

        /// <summary>
        /// Runs one of two download flows by flags and always returns 0. With isDownloadAll false
        /// and isOverwrite true, the user picks campaigns; with both true the whole account
        /// downloads; other combinations do nothing.
        /// </summary>
        private int BeidouDownloadSEMObject(bool isDownloadAll, bool isOverwrite)
        {
            if (!isDownloadAll && isOverwrite)
            {
                using (var dialog = new CampaignSelectDialog(true, false))
                {
                    var result = dialog.ShowDialog(this);
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        // The selection dialog is hidden before the download so only the waiting
                        // dialog stays on screen.
                        dialog.Hide();

                        using (var waitingDialog = new BeidouDownloadDialog())
                        {
                            // Resets manager state, then calls Download on this thread with the
                            // chosen campaigns and image option before the waiting dialog opens.
                            BeidouDownloadManager.Manager.Reset();
                            BeidouDownloadManager.Manager.Download(SEMObjectManagementManager.Manager.CurrentAccount, dialog.Campaigns, isOverwrite, dialog.IsIncludedImages);
                            // The waiting dialog may already have been disposed by the time
                            // Download returns; it is shown only when still alive, with its grid
                            // hidden.
                            if (!waitingDialog.IsDisposed)
                            {
                                waitingDialog.IsDisplayGridview = false;
                                waitingDialog.ShowDialog(this);
                            }
                        }
                    }
                }
            }
            else
            {
                if (isDownloadAll)
                {
                    if (isOverwrite)
                    {
                        using (var waitingDialog = new BeidouDownloadDialog())
                        {
                            BeidouDownloadManager.Manager.Reset();
                            // The full download runs on a new thread so the modal waiting dialog
                            // can be shown on the UI thread while it works; null campaigns and
                            // true for images are passed.
                            new Thread(new ThreadStart(() =>
                            {
                                BeidouDownloadManager.Manager.Download(SEMObjectManagementManager.Manager.CurrentAccount, null, isOverwrite, true);
                            })).Start();

                            if (!waitingDialog.IsDisposed)
                            {
                                waitingDialog.IsDisplayGridview = false;
                                waitingDialog.ShowDialog(this);
                            }
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Uploads the campaigns the user selects and returns true on every path, including
        /// cancellation and refused sync.
        /// </summary>
        private Boolean UploadSEMObject()
		{
            if (!AccountConfirmManagement.ConfirmAccount())
            {
                return true;
            }

            string info;
            if (!ServerSycnUtils.AllowableSync(SyncStatus.Upload, out info))
            {
                SageMessageBox.Show(
                    info,
                    SR.MessageBox_Caption_Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                return true;
            }

            bool isComplete = false;
            using (var dialog = new CampaignSelectDialog(false, false))
            {
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return true;
				}

				using (var waitingDialog = new BeidouUploadDialog())
				{
                    // Upload is started before the waiting dialog opens; IsPublishComplete is read
                    // only after the dialog closes.
                    BeidouUploadManager.Manager.Upload(SEMObjectManagementManager.Manager.CurrentAccount, dialog.Campaigns);
                    waitingDialog.ShowDialog();
                    isComplete = waitingDialog.IsPublishComplete;
                }
            }

            // After a complete upload the current parent is reset to the account, the tree root is
            // reloaded and that node selected, so the view matches the server state.
            if (isComplete)
            {
                this.sourceObject.CurrentParent = SEMObjectManagementManager.Manager.CurrentAccount;
                this.beidouTreePanel.AdObjTree.LoadRootNode(true);
                this.beidouTreePanel.AdObjTree.SelectTreeNode(this.sourceObject.CurrentParent);
            }
            
            return true;
		}

		private bool End_DownLoadSEMObject(MenuCommand command)
		{
			return true;
		}

		private bool Begin_UpLoadSEMObject(MenuCommand command)
		{
		    // As with download, quick editor updates are off for the upload and turned back on
		    // when it returns.
		    BaiduQuickEditor.EnableUpdate = false;
		    var isSuccess = UploadSEMObject();
		    BaiduQuickEditor.EnableUpdate = true;

		    return isSuccess;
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
		/// 打开进度浮动窗口
		/// </summary>
		private Boolean ShowProgress()
		{
			// Shows the progress window modally and disposes it once closed.
			using (var dialog = new DownloadUploadProgressDialog())
			{
				dialog.ShowDialog(this);
			}

			return true;
		}

		private bool End_ShowProgress(MenuCommand command)
		{
			return true;
		}

		/// <summary>
		/// 打开设置窗口
		/// </summary>
		private bool Begin_Setting(MenuCommand command)
		{
			// Opens settings modally; any changes are applied by the dialog, and the command
			// always reports success.
			using(var dialog = new SettingDialog())
			{
				dialog.ShowDialog();
			}	
			
			return true;
		}
	#endregion

		#region Private Methods

		/// <summary>
		/// 添加账户
		/// 账户树右键【创建账户实体】菜单的响应方法
		/// </summary>
		/// <returns>是否成功</returns>
		private Boolean Beidou_AddSEMObject(SEMObjectType targetChildrenType)
		{
			// isBeidouAdd is true only while the two-argument overload runs, with the same type
			// passed for both arguments; the flag is cleared before the overload's result is
			// returned.
			this.isBeidouAdd = true;
			Boolean added = this.Beidou_AddSEMObject(targetChildrenType, targetChildrenType);
			this.isBeidouAdd = false;

			return added;
		}
		#endregion
	}
}
