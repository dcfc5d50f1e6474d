/*
 * Shows a modal progress window while one EOS fetch runs on a thread-pool worker: recommended
 * trades, recommended keywords, more keywords, or building and importing a schema. The caller sets
 * the matching request or SchemaStatus property and then shows the form; when it becomes visible,
 * the worker for the chosen FetchOperationType is queued. Workers send every UI change (progress,
 * labels, dialogs, closing) to the UI thread through Invoke, and end by closing the form with OK
 * while QueryResult or SaveSchemaSuccessful carries the outcome. The cancel button sets a shared
 * flag that workers check after each long call, and it closes the form with Cancel.
 */
using System;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjectManagement;
using System.Collections.Generic;
using GarveRel.Search.Presentation;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using System.Linq;
using GarveRel.PhoenixManagementObjects.AO.Online;
using System.Threading;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.OnlineService;

namespace GarveRel.PhoenixManagementObjects.Design.AO {
	public partial class LoadingForm : SageForm {
		/// <summary>
		/// Upper bound of the bar for schema builds; the query workers pass 100 directly.
		/// </summary>
		private int maxProgress = 100;
		/// <summary>
		/// Milliseconds slept between task-state polls in SubmitSchemaAndWaitSchemaReady.
		/// </summary>
		private int interval = 2000;
		/// <summary>
		/// Set on the UI thread by cancelBtn_Click and read by the worker, which then returns
		/// without writing QueryResult or calling SafeExit.
		/// </summary>
		private bool canceled = false;
		private FetchOperationType optType;
		private EosLoadCtrl loadCtrl = null;

		//EOS 方案状态
		private EosSchemaStatus schemaStatus;
		private bool saveSchemaSuccessful = false;
		/// <summary>
		/// Running schema progress, shared by BuildSchema, SubmitSchemaAndWaitSchemaReady and
		/// SaveSchema; it can pass maxProgress because ReportProgress clamps it.
		/// </summary>
		private int progress;

		//EOS方案查询请求
		public EosRecmTradeRequest RecmTradeRequest { get; set; }
		public EosRecmWordRequest RecmWordRequest { get; set; }
		public EosRecmMoreWordRequest RecmMoreWordRequest { get; set; }
		public EosSchemaTaskRequest SchemaTastRequest { get; set; }
		public EosQueryResultType QueryResult { get; set; }
		/// <summary>
		/// Set by the caller before showing: Initial submits a task and waits, Ready goes straight
		/// to download, and any other value makes BuildSchema do nothing but exit.
		/// </summary>
		public EosSchemaStatus SchemaStatus {
			get { return schemaStatus; }
			set { schemaStatus = value; }
		}
		/// <summary>
		/// True only once SaveSchema returns without throwing, including when the schema converts
		/// to no campaigns.
		/// </summary>
		public bool SaveSchemaSuccessful {
			get { return saveSchemaSuccessful; }
			set { saveSchemaSuccessful = value; }
		}

		public LoadingForm() {
			InitializeComponent();
		}

		/// <summary>
		/// Only the Schema operation gets the extra EosLoadCtrl, placed at y = 120 below the
		/// designer controls.
		/// </summary>
		public LoadingForm(FetchOperationType operationType) {
			InitializeComponent();
			this.optType = operationType;
			if (operationType == FetchOperationType.Schema) {
				loadCtrl = new EosLoadCtrl();
				this.Controls.Add(loadCtrl);
				loadCtrl.Location = new System.Drawing.Point(0, 120);
			}
		}

		/// <summary>
		/// The worker may still be blocked in a service call; EosDataManager.Cancel is asked to
		/// stop it, and the flag makes the worker skip its result.
		/// </summary>
		void cancelBtn_Click(object sender, EventArgs e) {
			canceled = true;
			EosDataManager.Instance.Cancel();
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// VisibleChanged also fires when the form hides, so work is queued only when it becomes
		/// visible; the worker runs off the UI thread so the dialog stays responsive.
		/// </summary>
		void LoadingForm_VisibleChanged(object sender, EventArgs e) {
			this.progressBar.Focus();

			if (this.Visible) {
				if (optType == FetchOperationType.Business) {
					System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(QueryBusiness));
				}
				// 关键词
				else if (optType == FetchOperationType.Keywords) {
					System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(QueryKeywords));
				}
				else if (optType == FetchOperationType.MoreKeywords) {
					System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(QueryMoreKeywords));
				}
				else if (optType == FetchOperationType.Schema) {
					System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(BuildSchema));
				}
			}
		}

		private void QueryBusiness(object state) {
			try {
				// Pool threads do not carry the application's culture, so it is copied here before
				// any SR resource text is read on this thread.
				System.Threading.Thread.CurrentThread.CurrentUICulture =
					System.Threading.Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;

				// With no request, QueryResult becomes Initial and the method returns before
				// SafeExit.
				if (RecmTradeRequest == null) {
					this.QueryResult = EosQueryResultType.Initial;
					return;
				}

				ReportProgress(30, 100);

				EosQueryResultType queryResutlt = EosQueyController.Controller.GetRecmTrade(RecmTradeRequest);

				if (canceled) {
					return;
				}

				if (queryResutlt == EosQueryResultType.NeedVCode || queryResutlt == EosQueryResultType.FailedByVCode) {
					Action action = () => {
						using (ValidationCodeDialog validationCodeDialog = new ValidationCodeDialog(ValidationType.RecommendTrade)) {
							validationCodeDialog.RecmTradeRequest = RecmTradeRequest;
							if (canceled) {
								return;
							}
							if (DialogResult.OK == validationCodeDialog.ShowDialog()) {
								queryResutlt = validationCodeDialog.QueryResultType;
							} else {
								// Closing the code dialog without OK leaves the result as
								// FailedByVCode.
								queryResutlt = EosQueryResultType.FailedByVCode;
							}
						}
					};

					if (InvokeRequired) {
						Invoke(action);
					} else {
						action();
					}
				}

				this.QueryResult = queryResutlt;
			} catch (Exception ex) {
				ExceptionHandler.LogError(ex);
				this.QueryResult = EosQueryResultType.Failed;
			}

			// 退出
			SafeExit();
		}

		/// <summary>
		/// Same flow as QueryBusiness, but for keyword recommendations and the RecommendKeyword
		/// validation dialog.
		/// </summary>
		private void QueryKeywords(object state) {
			try {
				System.Threading.Thread.CurrentThread.CurrentUICulture =
					System.Threading.Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;

				if (RecmWordRequest == null) {
					this.QueryResult = EosQueryResultType.Initial;
					return;
				}

				ReportProgress(30, 100);

				// 关键词
				EosQueryResultType queryResutlt  = EosQueyController.Controller.GetRecmWords(RecmWordRequest);

				if (canceled) {
					return;
				}

				if (queryResutlt ==  EosQueryResultType.NeedVCode || queryResutlt == EosQueryResultType.FailedByVCode) {
					Action action = () => {
						using (ValidationCodeDialog validationCodeDialog = new ValidationCodeDialog(ValidationType.RecommendKeyword)) {
							validationCodeDialog.RecmKeyordRequest = RecmWordRequest;
							if (canceled) {
								return;
							}
							if (DialogResult.OK == validationCodeDialog.ShowDialog()) {
								queryResutlt = validationCodeDialog.QueryResultType;
							} else {
								queryResutlt = EosQueryResultType.FailedByVCode;
							}
						}
					};

					if (InvokeRequired) {
						Invoke(action);
					} else {
						action();
					}
				}
				this.QueryResult = queryResutlt;
			} catch (Exception ex) {
				ExceptionHandler.LogError(ex);
				this.QueryResult = EosQueryResultType.Failed;
			}
			// 退出
			SafeExit();
		}

		/// <summary>
		/// Unlike the other queries, a NeedVCode result here is stored as is, with no validation
		/// dialog.
		/// </summary>
		private void QueryMoreKeywords(object state) {
			try {
				System.Threading.Thread.CurrentThread.CurrentUICulture =
					System.Threading.Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;

				if (RecmMoreWordRequest == null) {
					this.QueryResult = EosQueryResultType.Initial;
					return;
				}

				ReportProgress(40, 100);

				EosQueryResultType resutlt = EosQueyController.Controller.GetMoreRecmWords(RecmMoreWordRequest);

				if (canceled) {
					return;
				}
				this.QueryResult = resutlt;
			} catch (Exception ex) {
				ExceptionHandler.LogError(ex);
				this.QueryResult = EosQueryResultType.Failed;
			}
			// 退出
			SafeExit();
		}

		private void BuildSchema(object state) {
			try {
				System.Threading.Thread.CurrentThread.CurrentUICulture =
					System.Threading.Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
				// After a successful wait, SubmitSchemaAndWaitSchemaReady sets the status to Ready
				// so the next block runs in the same call; if canceled, the status stays Initial
				// and the block is skipped.
				if (schemaStatus == EosSchemaStatus.Initial) {
					ReportMessage(SR.EOS_Schema_Wait_Build, SR.EOS_Schema_Title);
					SubmitSchemaAndWaitSchemaReady();
				}
				if (schemaStatus == EosSchemaStatus.Ready) {
					if (canceled) {
						return;
					}
					// A schema already Ready starts at 30; after a submit and three polls progress
					// is only 20, so it is raised to 30 too.
					if (progress < 30) {
						progress = 30;
					}
					ReportMessage(SR.EOS_Schema_Ready_For_Download, SR.EOS_Schema_Title);
					ReportProgress(progress, maxProgress);
					EosSchemaRes eosSchema = GetSchema();
					if (canceled) {
						return;
					}
					// Then SaveSchema caps progress at 70 before splitting the rest among
					// campaigns.
					progress += 15;
					// 如果方案已完成，则禁用取消按钮
					DisabledCancel();
					ReportMessage(SR.EOS_Schema_Importing, SR.EOS_Schema_Title);
					SaveSchema(eosSchema);
					this.saveSchemaSuccessful = true;
				}
			} catch (Exception ex) {
				// Network-level failures get a generic message; any other exception, including the
				// resource strings thrown by the helpers below, is shown with its own text. A refusal
				// of the service comes as "code_code text _content content" (ErrorUtil): its text and
				// content are shown, as the upload and download dialogs show them.
				if (ex is System.Net.Sockets.SocketException || ex is System.Net.WebException || ex is InvalidOperationException) {
					SafeShowDialog(SR.EOS_Web_Exception, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				} else {
					// GetSchema wraps every failure, network ones included, in
					// EOS_Schema_Fetch_Fail, so those reach this branch rather than the generic
					// one.
					string message = ex.Message;
					if (message.Contains(ErrorUtil.ERROR_CODE)) {
						message = message.Substring(message.IndexOf(ErrorUtil.ERROR_CODE) + ErrorUtil.ERROR_CODE.Length);
					}
					SafeShowDialog(message.Replace(ErrorUtil.ERROR_CONTENT, string.Empty), SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				this.saveSchemaSuccessful = false;
			}
			// 退出
			SafeExit();
		}
		
		/// <summary>
		/// Throws on a missing account or request, on a refused submit, or on a failed or
		/// unreadable task state; each message is shown by BuildSchema's catch.
		/// </summary>
		private void SubmitSchemaAndWaitSchemaReady() {
			if (SEMObjectManagementManager.Manager.CurrentAccount == null || SchemaTastRequest == null) {
				throw new NullReferenceException("未能提交方案，请确认选中关键词");
			}
			EosResult submitResult = EosDataManager.Instance.SubmitTaskForSchema(SEMObjectManagementManager.Manager.CurrentAccount, SchemaTastRequest);
			if (submitResult.Status == EosResStatus.ReachTaskCountLimit) {
				throw new Exception(SR.EOS_Schema_Task_Exceeds_Limit);
			} else if (submitResult.Status != EosResStatus.OK) {
				throw new Exception(SR.EOS_Schema_Created_Fail);
			}
			// Each step adds 5: the submit, then every poll, e.g. submit plus four polls gives 25.
			progress += 5;
			ReportProgress(progress, maxProgress);

			bool statePass = false;
			// Polls every interval milliseconds until the status leaves Initial and Running.
			// There is no attempt limit; only cancel, a non-OK reply or a Failed status ends
			// the loop early.
			while (!statePass) {
				System.Threading.Thread.Sleep(interval);
				if (canceled) {
					return;
				}
				// Returning on cancel leaves schemaStatus unchanged, so BuildSchema skips the
				// download.
				EosTaskStateResult stateResult = EosDataManager.Instance.GetTaskState(SEMObjectManagementManager.Manager.CurrentAccount);
				if (stateResult.Status != EosResStatus.OK) {
					throw new Exception(SR.EOS_Schema_Fetch_State_Fail);
				} else {
					if (stateResult.State.SchemaStatus == EosSchemaStatus.Failed) {
						throw new Exception(SR.EOS_Schema_Created_Fail);
					}
					statePass = stateResult.State.SchemaStatus != EosSchemaStatus.Initial && stateResult.State.SchemaStatus != EosSchemaStatus.Running;
					progress += 5;
					ReportProgress(progress, maxProgress);
				}
			}
			schemaStatus = EosSchemaStatus.Ready;
		}

		/// <summary>
		/// 获取方案
		/// </summary>
		/// <returns>EOS方案结果</returns>
		private EosSchemaRes GetSchema() {
			EosSchemaRes eosSchema = null;
			try {
				// Internal customers get the detailed schema; others get the plain one.
				if (AOUtil.IsInternalCustomer()) {
					eosSchema = EosDataManager.Instance.GetDetailSchema(SEMObjectManagementManager.Manager.CurrentAccount);
				} else {
					eosSchema = EosDataManager.Instance.GetSchema(SEMObjectManagementManager.Manager.CurrentAccount);
				}
				EosResStatus resStatus = (EosResStatus)eosSchema.status;
				if (resStatus != EosResStatus.OK) {
					throw new Exception(SR.EOS_Schema_Fetch_Fail);
				}
			} catch (Exception ex) {
				// The non-OK exception thrown above is caught here as well and rewrapped with the
				// same message.
				throw new Exception(SR.EOS_Schema_Fetch_Fail, ex);
			}
			return eosSchema;
		}

		/// <summary>
		/// 保存方案
		/// </summary>
		/// <param name="schema">EOS方案结果</param>
		private void SaveSchema(EosSchemaRes schema) {
			SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
			// Campaigns come back as a tree: campaigns, their ad groups as Children, and keywords
			// and ads on each PhoenixAdGroup.
			List<SEMObjectBase> campaigns = EOSObjectConvertUtil.ConvertEosSchemaToPhoenixCampaigns(account, schema);
			if (campaigns != null && campaigns.Count > 0) {
				if (progress > 70) {
					progress = 70;
				}
				// The remaining range is split evenly, e.g. progress 70 with 4 campaigns gives
				// (100 - 70) / 4 = 7, so the bar goes 77, 84, 91, 98 and then 100 after the loop.
				int steper = (maxProgress - progress) / campaigns.Count;
				// With more than 30 campaigns the integer step would be 0, so it is forced to 1;
				// values past 100 are clamped by ReportProgress.
				if (steper == 0) {
					steper = 1;
				}
				foreach (SEMObjectBase campaign in campaigns) {
					progress += steper;
					ReportProgress(progress, maxProgress);
					// 保存计划
					SEMObjectManagementManager.Manager.CreateObject(account, campaign);

					SEMObjectManagementManager.Manager.CreateObjects(campaign, campaign.Children);
					foreach (SEMObjectBase adgroup in campaign.Children) {
						PhoenixAdGroup group = adgroup as PhoenixAdGroup;
						if (group != null) {
							// 保存推广组下的关键词和创意
							SEMObjectManagementManager.Manager.CreateObjects(group, group.Keywords.Cast<SEMObjectBase>());
							SEMObjectManagementManager.Manager.CreateObjects(group, group.Ads.Cast<SEMObjectBase>());
						}
					}
				}

				// Handed on through the shared controller only after every object is created; with
				// no campaigns, nothing is saved or stored here.
				EosQueyController.Controller.Campaigns = campaigns;
				ReportProgress(maxProgress, maxProgress);
			}
		}

		/// <summary>
		/// Every worker path that is not canceled ends here, so a finished task, even a failed one,
		/// closes with OK and QueryResult or SaveSchemaSuccessful tells the outcome.
		/// </summary>
		private void SafeExit() {
			Action action = () => {
				this.DialogResult = DialogResult.OK;
				this.Close();
			};

			if (InvokeRequired) {
				Invoke(action);
			} else {
				action();
			}
		}

		/// <summary>
		/// Invoke returns the lambda's value as object, hence the cast back to DialogResult.
		/// </summary>
		private DialogResult SafeShowDialog(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) {
			Func<DialogResult> func = () => {
				return SageMessageBox.Show(this, text, caption, buttons, icon);
			};
			if (InvokeRequired) {
				return (DialogResult)Invoke(func);
			} else {
				return func();
			}
		}

		/// <summary>
		/// The parameter shadows the progress field, so clamping changes only this call, e.g.
		/// ReportProgress(130, 100) shows 100 while the field stays 130.
		/// </summary>
		private void ReportProgress(int progress, int max) {
			Action action = () => {
				progressBar.Maximum = max;
				if (progress > progressBar.Maximum) {
					progress = progressBar.Maximum;
				}
				if (progress < progressBar.Minimum) {
					progress = progressBar.Minimum;
				}
				progressBar.Value = progress;
			};

			if (InvokeRequired) {
				Invoke(action);
			} else {
				action();
			}
		}

		/// <summary>
		/// Puts the step text in the label and the title in the caption, both on the UI thread.
		/// </summary>
		private void ReportMessage(string msg, string title) {
			Action action = () => {
				this.lblMessage.Text = msg;
				this.Text = title;
			};

			if (InvokeRequired) {
				Invoke(action);
			} else {
				action();
			}
		}

		/// <summary>
		/// Runs before SaveSchema, so a click can no longer set the cancel flag while objects are
		/// being created.
		/// </summary>
		private void DisabledCancel() {
			Action action = () => {
				this.cancelBtn.Enabled = false;
			};

			if (InvokeRequired) {
				Invoke(action);
			} else {
				action();
			}
		}
	}
}
