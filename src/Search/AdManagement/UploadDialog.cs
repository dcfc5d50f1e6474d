/*
 * Runs in two phases on one form. When the form is first shown, a BackgroundWorker walks the work
 * account's tree and sorts each changed object either into uploadObjects by detail type or into
 * failedObjects with a message. ValidateCompleted then shows the totals and the errors, and
 * enables Publish only when something passed. Publish hands uploadObjects to UploadManager,
 * subscribes to the online manager's status and progress events, and moves the bar from
 * UploadInfo.PublishCompleteCount until a final status arrives. The flags isValidating,
 * isPublishing and isCanceled are shared between the closing logic and the worker, which stops
 * walking once isCanceled is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Publishing the local changes of a Phoenix account (what UploadManager.InitUploadManager
    /// chose: the account, its selected campaigns and, when asked, its folders). First every new,
    /// changed or deleted object below them is checked (syntax, then meaning); the ones that pass
    /// are handed to UploadManager by detail type, parents before children, and those that fail
    /// are listed with their reason (an object under a failed parent fails with it). Publish sends
    /// them and follows the progress until the online manager is done; IsPublishComplete then
    /// tells the caller to reload. While the check or the publish runs, Cancel asks first.
    /// </summary>
    public class UploadDialog : SageForm
    {
        /// <summary>
        /// Only these detail types get a set in uploadObjects; a changed object of any other type
        /// passes the check but is neither queued nor counted.
        /// </summary>
        private static readonly SEMObjectDetailType[] UploadTypes =
        {
            SEMObjectDetailType.PhoenixAccount, SEMObjectDetailType.PhoenixCampaign, SEMObjectDetailType.PhoenixAdGroup,
            SEMObjectDetailType.PhoenixKeyword, SEMObjectDetailType.PhoenixAd, SEMObjectDetailType.PhoenixSublinkAd,
            SEMObjectDetailType.PhoenixFolder, SEMObjectDetailType.PhoenixMonitor
        };

        private Label lblTitle;
        private ProgressBar progress;
        private ListBox messageList;
        private Button btnPublish;
        private Button btnCancel;

        private readonly OnlineTaskObject uploadTask = OnlineTaskObject.UploadTask;
        /// <summary>
        /// Filled in the constructor with one empty set per upload type, so Validate only ever adds
        /// to an existing set.
        /// </summary>
        private readonly Dictionary<SEMObjectDetailType, HashSet<SEMObjectBase>> uploadObjects = new Dictionary<SEMObjectDetailType, HashSet<SEMObjectBase>>();
        private readonly List<string> validateErrors = new List<string>();
        /// <summary>
        /// Objects that failed the check; Validate looks up each object's ancestors here so that
        /// descendants fail with them.
        /// </summary>
        private readonly HashSet<SEMObjectBase> failedObjects = new HashSet<SEMObjectBase>();
        private BackgroundWorker validateWorker;
        private SEMOnlineManager onlineManager;
        private EventHandler statusHandler;
        private EventHandler<SEMManagementProgressEventArgs> progressHandler;
        private bool isValidating;
        private bool isPublishing;
        /// <summary>
        /// Volatile because the closing logic sets it on the UI thread while Walk reads it on the
        /// worker thread.
        /// </summary>
        private volatile bool isCanceled;

        public UploadDialog()
        {
            InitializeComponent();
            foreach (SEMObjectDetailType type in UploadTypes)
            {
                uploadObjects[type] = new HashSet<SEMObjectBase>();
            }
        }

        /// <summary>True once the publish has run to its end.</summary>
        public bool IsPublishComplete { get; private set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            isValidating = true;
            lblTitle.Text = SR.Upload_CheckMessage(SEMObjectUtils.GetObjectTypeText(uploadTask.WorkAccount.ObjectType), uploadTask.WorkAccount.Name);
            validateWorker = new BackgroundWorker();
            validateWorker.DoWork += (s, args) =>
            {
                // The worker thread takes the editor's chosen culture, so the messages built
                // during the check use the same language as the UI.
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                FindChangesAndValidate();
            };
            // Runs on completion whether the walk finished, stopped for a cancel or threw; a
            // thrown exception arrives here as args.Error.
            validateWorker.RunWorkerCompleted += (s, args) => ValidateCompleted(args.Error);
            validateWorker.RunWorkerAsync();
        }

        #region check

        private void FindChangesAndValidate()
        {
            ISEMObjectSyntaxValidation syntax = (ISEMObjectSyntaxValidation)SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectSyntaxValidation));
            ISEMObjectSemanticValidation semantic = (ISEMObjectSemanticValidation)SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectSemanticValidation));

            SEMAccountBase account = uploadTask.WorkAccount;
            // The account itself is checked but not walked; only the selected campaigns and, when
            // asked, the folders are searched below it.
            if (IsChanged(account))
            {
                Validate(account, syntax, semantic);
            }
            List<SEMObjectBase> roots = new List<SEMObjectBase>(uploadTask.SelectedCampaings.Cast<SEMObjectBase>());
            if (uploadTask.IsIncludedFolders)
            {
                // Folders are taken only from the account's direct children.
                roots.AddRange(account.Children.Where(c => c.ObjectDetailType == SEMObjectDetailType.PhoenixFolder));
            }
            foreach (SEMObjectBase root in roots)
            {
                Walk(root, syntax, semantic);
            }
        }

        /// <summary>
        /// Goes depth first with each parent before its children, which lets Validate see a
        /// parent's failure before it reaches that parent's descendants.
        /// </summary>
        private void Walk(SEMObjectBase semObject, ISEMObjectSyntaxValidation syntax, ISEMObjectSemanticValidation semantic)
        {
            // A cancel stops the recursion at the next object; ValidateCompleted then closes the
            // form without showing results.
            if (isCanceled)
            {
                return;
            }
            if (IsChanged(semObject))
            {
                Validate(semObject, syntax, semantic);
            }
            // An ad group's children are its ads; its keywords and sublinks are collections of their own.
            foreach (SEMObjectBase child in semObject.GetAllChildrenCollections().SelectMany(c => c).ToList())
            {
                // The children are copied into a list before recursing, so each level is walked
                // from a fixed snapshot.
                Walk(child, syntax, semantic);
            }
        }

        /// <summary>
        /// Unchanged objects are still walked for their children, but they are never checked or
        /// uploaded.
        /// </summary>
        private static bool IsChanged(SEMObjectBase semObject)
        {
            return semObject.LocalStatus == SEMObjectStatus.New
                || semObject.LocalStatus == SEMObjectStatus.Changed
                || semObject.LocalStatus == SEMObjectStatus.Deleted;
        }

        private void Validate(SEMObjectBase semObject, ISEMObjectSyntaxValidation syntax, ISEMObjectSemanticValidation semantic)
        {
            // Climbs through all ancestors, nearest first, so the message names the closest failed
            // one. Example: a keyword under a failed ad group, which sits under a passing
            // campaign, reports the ad group.
            for (SEMObjectBase parent = semObject.Parent; parent != null; parent = parent.Parent)
            {
                if (failedObjects.Contains(parent))
                {
                    Fail(semObject, SR.Upload_ParentValidateFailedInfo(SEMObjectUtils.GetObjectTypeText(parent.ObjectType), parent.Name));
                    return;
                }
            }
            // An object flagged with a download error fails before any content check.
            if ((semObject.LocalState & SEMObjectStates.DownloadError) == SEMObjectStates.DownloadError)
            {
                Fail(semObject, SR.IgnoreDownloadErrorObject);
                return;
            }
            // A deleted object is only removed online: its content is not checked.
            if (semObject.LocalStatus != SEMObjectStatus.Deleted)
            {
                IEnumerable<SEMObjectValidationResult> results;
                // An error from the syntax check skips the semantic check, so results still holds
                // the syntax results and their first error is reported. A TryValidate that returns
                // false with no SEMObjectValidationError among its results does not fail the
                // object.
                if ((!syntax.TryValidate(semObject, out results) && results.Any(r => r is SEMObjectValidationError))
                    || (!semantic.TryValidate(semObject, out results) && results.Any(r => r is SEMObjectValidationError)))
                {
                    // The UploadError flag marks the object locally; a later check that passes
                    // clears it below.
                    SEMObjectManagementManager.Manager.SetObjectState(semObject, semObject.LocalState | SEMObjectStates.UploadError);
                    Fail(semObject, results.First(r => r is SEMObjectValidationError).Message);
                    return;
                }
            }
            if ((semObject.LocalState & SEMObjectStates.UploadError) == SEMObjectStates.UploadError)
            {
                SEMObjectManagementManager.Manager.ResetObjectState(semObject, SEMObjectStates.UploadError);
            }
            HashSet<SEMObjectBase> set;
            // A type outside UploadTypes has no set, so such an object is left out here without a
            // message.
            if (uploadObjects.TryGetValue(semObject.ObjectDetailType, out set))
            {
                set.Add(semObject);
            }
        }

        private void Fail(SEMObjectBase semObject, string message)
        {
            failedObjects.Add(semObject);
            // Each failure becomes one line in the message list, built from the object's type, its
            // name and the reason.
            validateErrors.Add(SR.Upload_ValidateFailedInfo(SEMObjectUtils.GetObjectTypeText(semObject.ObjectType), semObject.Name, message));
        }

        private void ValidateCompleted(Exception error)
        {
            isValidating = false;
            // A cancel during the check closes the form here; isValidating is already false, so
            // OnFormClosing lets the close through without asking again.
            if (isCanceled)
            {
                Close();
                return;
            }
            if (error != null)
            {
                validateErrors.Add(error.Message);
            }
            // The number of passed objects across all sets. Passed plus failed gives the number of
            // changed objects looked at; for example, 5 passed and 2 failed gives 5 and 7.
            int count = uploadObjects.Values.Sum(set => set.Count);
            lblTitle.Text = SR.Upload_CheckComplete;
            messageList.Items.Clear();
            messageList.Items.Add(SR.Upload_TotalPublishInfo(count, count + failedObjects.Count));
            foreach (string message in validateErrors)
            {
                messageList.Items.Add(message);
            }
            // A full bar marks the end of the check.
            progress.Maximum = 1;
            progress.Value = 1;
            btnPublish.Enabled = count > 0;
        }

        #endregion

        #region publish

        private void btnPublish_Click(object sender, EventArgs e)
        {
            // When the last API use is too old, the account must be confirmed again. If it is not
            // confirmed, the form closes with Cancel, and because isPublishing is still false the
            // close is not questioned.
            if (!SecurityManager.SecurityManager.CheckLastUseAPITime(SEMObjectManagementManager.Manager.CurrentUser))
            {
                SageMessageBox.Show(this, SR.MessageBox_Password_Timeout, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (!AccountConfirmManagement.ConfirmAccount())
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }
            }

            btnPublish.Enabled = false;
            isPublishing = true;
            Text = SR.Upload_DialogPublishText;
            lblTitle.Text = SR.Upload_PublishMessage(SEMObjectUtils.GetObjectTypeText(uploadTask.WorkAccount.ObjectType), uploadTask.WorkAccount.Name);
            messageList.Items.Clear();

            UploadInfo info = UploadManager.Manager.UploadInfo;
            info.TotalPublishCount = uploadObjects.Values.Sum(set => set.Count);
            info.PublishCompleteCount = 0;
            // Keeps Maximum at 1 or more, so the bar stays valid even when nothing is counted.
            progress.Maximum = Math.Max(1, info.TotalPublishCount);
            progress.Value = 0;

            onlineManager = SEMOnlineManager.PhoenixUploadOnlineManager;
            // The wrapped delegates are kept in fields so that RemoveOnlineHandlers can detach
            // exactly these instances.
            statusHandler = new EventHandler(new EventHandlerForControl<EventArgs>(this, onlineManager_StatusChanged).EventHandler);
            progressHandler = new EventHandler<SEMManagementProgressEventArgs>(new EventHandlerForControl<SEMManagementProgressEventArgs>(this, onlineManager_ProgressChanged).EventHandler);
            onlineManager.StatusChanged += statusHandler;
            onlineManager.ProgressChanged += progressHandler;

            // The account is sent before its children.
            UploadManager.Manager.UploadObjects = uploadObjects;
            UploadManager.Manager.UploadAccount();
            UploadManager.Manager.UploadAllChildren();
        }

        private void onlineManager_ProgressChanged(object sender, SEMManagementProgressEventArgs e)
        {
            UploadInfo info = UploadManager.Manager.UploadInfo;
            // Clamped to the bar's range, because ProgressBar.Value throws on a value outside
            // Minimum to Maximum.
            progress.Value = Math.Min(progress.Maximum, Math.Max(0, info.PublishCompleteCount));
        }

        private void onlineManager_StatusChanged(object sender, EventArgs e)
        {
            // Running states are ignored; only WorkCompleted or Canceled ends the publish.
            if (onlineManager.Status != OnlineManagerStatus.WorkCompleted && onlineManager.Status != OnlineManagerStatus.Canceled)
            {
                return;
            }
            bool completed = onlineManager.Status == OnlineManagerStatus.WorkCompleted;
            // The handlers are detached first, so no later event changes the final display.
            RemoveOnlineHandlers();
            isPublishing = false;
            IsPublishComplete = completed;

            UploadInfo info = UploadManager.Manager.UploadInfo;
            // A cancel leaves the bar at the finished count, for example 3 of 10, instead of full.
            progress.Value = completed ? progress.Maximum : Math.Min(progress.Maximum, info.PublishCompleteCount);
            lblTitle.Text = completed ? SR.Upload_PublishComplete : SR.Upload_PublishCanceled;
            foreach (string message in info.AllErrorMessages)
            {
                messageList.Items.Add(message);
            }
            // With isPublishing now false, this button just closes the form and nothing is asked.
            btnCancel.Text = SR.UpdateInfoDialog_Close;
            btnCancel.Enabled = true;
        }

        private void RemoveOnlineHandlers()
        {
            if (onlineManager != null)
            {
                onlineManager.StatusChanged -= statusHandler;
                onlineManager.ProgressChanged -= progressHandler;
            }
        }

        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // While either phase runs, the close is always refused here. Answering Yes only starts
            // the cancel; the form closes later from ValidateCompleted, or through the Close
            // button once the final status has arrived.
            if (isValidating || isPublishing)
            {
                e.Cancel = true;
                if (SageMessageBox.Show(this, SR.Upload_CancelMessage, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    isCanceled = true;
                    // During the check there is nothing to cancel online; the worker sees
                    // isCanceled instead.
                    if (isPublishing)
                    {
                        onlineManager.Cancel();
                        // Stays disabled until the online manager reports a final status and
                        // onlineManager_StatusChanged turns it into a Close button.
                        btnCancel.Enabled = false;
                    }
                }
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Covers closes that never went through onlineManager_StatusChanged; when Publish was
            // never pressed, onlineManager is null and nothing is detached.
            RemoveOnlineHandlers();
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            lblTitle = new Label();
            progress = new ProgressBar();
            messageList = new ListBox();
            btnPublish = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblTitle.AutoSize = false;
            lblTitle.Location = new Point(12, 12);
            lblTitle.Size = new Size(516, 20);
            progress.Location = new Point(12, 38);
            progress.Size = new Size(516, 20);
            messageList.Location = new Point(12, 68);
            messageList.Size = new Size(516, 220);
            messageList.HorizontalScrollbar = true;
            btnPublish.Text = SR.Upload_DialogPublishText;
            btnPublish.Size = new Size(90, 25);
            btnPublish.Location = new Point(342, 300);
            btnPublish.Enabled = false;
            btnPublish.Click += new EventHandler(btnPublish_Click);
            btnCancel.Text = SR.Upload_CancelButtonText;
            btnCancel.Size = new Size(90, 25);
            btnCancel.Location = new Point(438, 300);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            ClientSize = new Size(540, 337);
            Controls.Add(lblTitle);
            Controls.Add(progress);
            Controls.Add(messageList);
            Controls.Add(btnPublish);
            Controls.Add(btnCancel);
            Text = SR.Upload_DialogPublishText;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
