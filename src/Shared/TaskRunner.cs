/*
 * Runs one caller-supplied action or function at a time on a shared BackgroundWorker held by a
 * process-wide singleton, and can show a ProgressForm while it runs. A Run* method waits for the
 * previous run to end, stores the delegate and per-run flags in shared fields, starts the worker
 * and shows the form through DialogService. When the dialog is used, the worker thread waits on
 * autoEvent before it runs the delegate, and the completion handler closes the form and raises
 * RunWorkerCompleted. Progress reaches the form from ProgressTaskManager totals, from a simulated
 * timer, or from explicit ReportProgress calls. Status text goes through a second worker, one
 * message at a time. InitWorker clears subscribers and flags left by an earlier user of the
 * singleton.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarveRel.Shared.MessageManage;
using System.Threading;
using GarveRel.Search.Presentation;
using GarveRel.Shared.ProgressTask;
using GarveRel.Shared.CultureChanger;
using System.Timers;

namespace GarveRel.Shared
{
    public class TaskRunner
    {
        /// <summary>
        /// Progress dialog. Whichever Run* or Report* path needs it first creates it, and it is set
        /// back to null when the completion handler closes it, so each dialog run gets a new form.
        /// </summary>
        ProgressForm proFrm;
        BackgroundWorker backWorker;
        /// <summary>
        /// True while the current run shows the dialog. Each Run* method sets it, the completion
        /// handler resets it, and it gates every form update and every simulated tick.
        /// </summary>
        bool isShowDialog;
        /// <summary>
        /// Gates every ProgressTaskManager call and form update. ProgressTaskDisabler turns it off
        /// for a scope.
        /// </summary>
        bool enableProgressTask;

        /// <summary>
        /// Only one of these two delegates is used per run: DoWork checks backAction first. Both
        /// are cleared on completion.
        /// </summary>
        Func<object, object> backFunction;
        Action backAction;

        public bool IsShowDialog
        {
            get { return isShowDialog; }
        }

        private EventHandler<RunWorkerCompletedEventArgs> runWorkerCompleted;
        private EventHandler<ProgressChangedEventArgs> progressChanged;
        private EventHandler<DoWorkEventArgs> runWorderStarted;
        private Action<string> messageReportedHandler;

        private static readonly object syncObj = new object();

        /// <summary>
        /// Double-checked creation. The unlocked test skips the lock once the instance exists, and
        /// the locked test keeps two threads from both constructing it.
        /// </summary>
        public static TaskRunner TaskRunnerInstance
        {
            get
            {
                if (runner == null)
                {
                    lock (syncObj)
                    {
                        if (runner == null)
                            runner = new TaskRunner();
                    }
                }
                return runner;
            }
        }

        /// <summary>
        /// Starts unsignalled. In dialog runs the worker thread blocks on it before it runs the
        /// delegate, and the form is handed this event through AutoEvent.
        /// </summary>
        AutoResetEvent autoEvent = new AutoResetEvent(false);
        /// <summary>
        /// When false, DoWork returns without running anything and the completion handler raises no
        /// event. InitWorker sets it back to true.
        /// </summary>
        bool canWork = true;
        /// <summary>
        /// Drives simulated progress. Each ReportProgress(reporter, seconds) call stops the
        /// previous timer and replaces it.
        /// </summary>
        System.Timers.Timer virtualTimer;
        private static TaskRunner runner;
        /// <summary>
        /// Bound to the two-int ReportProgressInternal. BeginInvoke on it runs the form update on a
        /// thread-pool thread, so reporters never wait for the form.
        /// </summary>
        private ReportProgressHandler reportProgressHandler;

        /// <summary>
        /// Delivers status text off the calling thread. RunWorkerAsync is only called on it while
        /// it is idle, so it carries one message at a time.
        /// </summary>
        BackgroundWorker messageBackgroundWorker;

        /// <summary>
        /// private constructor
        /// </summary>
        private TaskRunner()
        {
            // The main worker must exist before any Run* method or the AllowCancel setter touches
            // it.
            InitialBackWorker();
            this.reportProgressHandler = new ReportProgressHandler(this.ReportProgressInternal);
            this.isShowDialog = false;
            this.enableProgressTask = false;
            // Cancellation support lets WaitTaskCompleted and OnWorkerCompleted call CancelAsync
            // on it without an exception.
            messageBackgroundWorker = new BackgroundWorker();
            messageBackgroundWorker.WorkerSupportsCancellation = true;
            messageBackgroundWorker.DoWork += new DoWorkEventHandler(backWorker_ReportMessage);
        }

        void backWorker_ReportMessage(object sender, DoWorkEventArgs e)
        {
            // A null argument, a non-string argument or an empty string is passed on as
            // string.Empty.
            this.ReportMessageInternal(this, e.Argument == null ? string.Empty :
                string.IsNullOrEmpty(e.Argument as string) ? string.Empty : e.Argument as string);
        }

        /// <summary>
        /// Initial backQorker
        /// </summary>
        private void InitialBackWorker()
        {
            Application.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backWorker = new BackgroundWorker();
            // The handlers are wired once here and the worker is reused for every run. For that
            // reason each Run* method waits for IsBusy to clear before it starts it again.
            backWorker.DoWork += backWorker_DoWork;
            backWorker.ProgressChanged += backWorker_ProgressChanged;
            backWorker.RunWorkerCompleted += backWorker_RunWorkerCompleted;
        }

        private void backWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clearing both delegates keeps a later run from invoking a stale one, because DoWork
            // picks whichever delegate is non-null.
            this.backAction = null;
            this.backFunction = null;
            // e.Cancelled is true only when a DoWork handler set e.Cancel. A RunWorderStarted
            // subscriber receives the same DoWorkEventArgs, so it can set it. Otherwise the next
            // Run* method clears isCancelPending.
            if (e.Cancelled)
            {
                this.isCancelPending = false;
            }

            this.isShowDialog = false;
            // LastError is recorded only when a dialog was visible. Without one, the error reaches
            // subscribers only through e.Error. The form is closed through Invoke on its own
            // thread, and proFrm is nulled inside that call.
            if (this.proFrm != null && this.proFrm.Visible)
            {
                if (e.Error != null)
                {
                    this.LastError = e.Error;
                }
                this.proFrm.Invoke(
                    new Action(delegate()
                {
                    this.proFrm.Close();
                    this.proFrm = null;
                }));
            }
            // With canWork false the form is still closed, but no completion event is raised.
            if (!this.canWork)
            {
                return;
            }
            this.OnWorkerCompleted(e);
        }

        private void backWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.OnWorkerProgressChanged(e);
        }

        /// <summary>
        /// Runs on a thread-pool thread supplied by BackgroundWorker, not on the thread that called
        /// a Run* method.
        /// </summary>
        void backWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!this.canWork)
                return;

            // Applies the application's chosen culture to this worker thread before any subscriber
            // or delegate runs, so text built here uses that culture.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CultureChanger.CurrentCultureInfo;
            // RunWorderStarted subscribers run on the worker thread before the wait on autoEvent,
            // so they run even while the dialog is still opening.
            this.OnWorkerStarted(e);

            if (this.backAction != null)
            {
                // In dialog runs this blocks until autoEvent is signalled. Without a dialog, the
                // action runs at once.
                if (this.isShowDialog)
                    this.autoEvent.WaitOne();
                this.backAction.Invoke();
                return;
            }

            if (this.backFunction != null)
            {
                if (this.isShowDialog)
                    this.autoEvent.WaitOne();
                // The function receives the arg that RunFunction passed to RunWorkerAsync,
                // delivered as DoWorkEventArgs.Argument.
                this.backFunction.Invoke(e.Argument);
            }
        }

        public bool EnableProgressTask
        {
            get { return enableProgressTask; }
            set { enableProgressTask = value; }
        }

        public Exception LastError { get; set; }

        /// <summary>
        /// 获取一个值，判断是否打断进行中的任务
        /// </summary>
        bool isCancelPending;

        /// <summary>
        /// The running delegate can poll this to notice CancelTask. It becomes true only if
        /// AllowCancel was true when the cancel was requested.
        /// </summary>
        public bool IsCancelPending
        {
            get { return isCancelPending; }
        }

        /// <summary>
        /// 获取或设置一个值，判断是否可以打断进行中的任务
        /// </summary>
        bool allowCancel;

        public bool AllowCancel
        {
            get { return allowCancel; }
            // This setter only ever turns WorkerSupportsCancellation on, so support stays on for
            // later runs. CancelTask checks allowCancel first, so CancelAsync runs only after this
            // setter has run with true.
            set 
            { 
                allowCancel = value;
                if (allowCancel)
                {
                    this.backWorker.WorkerSupportsCancellation = true;
                }
            }
        }

        /// <summary>
        /// Setting this false during a run suppresses the completion event. Setting it false before
        /// a run makes DoWork a no-op.
        /// </summary>
        public bool CanWork
        {
            get { return canWork; }
            set { canWork = value; }
        }

        /// <summary>
        /// 方法体为有返回值的方法，理论上应该只有"ProgressOfTask.DoWork"方法
        /// </summary>
        public void RunFunction(Func<object, object> func, object arg, bool supportCancel,
            bool showProgressDialog, bool enableProgressTask)
        {
            // Applies the application culture to the calling thread before a form is created or a
            // message is built here.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CultureChanger.CurrentCultureInfo;
            {
                lock (this)
                {
                    // Waits for any previous run to end. Application.DoEvents keeps this thread's
                    // message queue moving, so a completion posted back to this thread can run and
                    // clear IsBusy.
                    while (this.backWorker.IsBusy)
                    {
                        Application.DoEvents();
                    }
                }
                // The per-run settings go into shared fields that DoWork, the Report* methods and
                // the timer read later.
                this.isShowDialog = showProgressDialog;
                this.enableProgressTask = enableProgressTask;
                this.LastError = null;
                // Set through the property so that WorkerSupportsCancellation is turned on
                // whenever cancelling is allowed.
                this.AllowCancel = supportCancel;

                this.isCancelPending = false;
                // The form is created whenever the dialog is requested, so the modal call always
                // has a form that can signal autoEvent.
                if (this.isShowDialog)
                {
                    if (this.proFrm == null)
                    {
                        lock (this)
                        {
                            if (this.proFrm == null)
                            {
                                this.proFrm = new ProgressForm();
                                this.proFrm.Cancel += this.CancelTask;
                            }
                        }
                    }
                    // The Cancel button's visibility follows supportCancel for this run, and the
                    // form gets the event that gates the worker.
                    lock (this.proFrm)
                    {
                        this.proFrm.SetCancelButtonVisible(supportCancel);
                        this.proFrm.AutoEvent = autoEvent;
                    }
                }
                this.backFunction = func;
                // arg reaches the function as DoWorkEventArgs.Argument.
                this.backWorker.RunWorkerAsync(arg);

                if (this.isShowDialog)
                {
                    // The form shown here is closed by backWorker_RunWorkerCompleted when the
                    // worker finishes.
                    PresentationServiceContainer.GetService<DialogService>().
                        ShowModalDialog(this.proFrm);
                }
            }
        }

        /// <summary>
        /// Works like RunFunction with an argument-less action. It also posts the standard wait
        /// text to the dialog.
        /// </summary>
        public void RunAction(Action action, bool supportCancel,bool showProgressDialog, bool enableProgressTask)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CultureChanger.CurrentCultureInfo;
            {
                lock (this)
                {
                    while (this.backWorker.IsBusy)
                    {
                        Application.DoEvents();
                    }
                }

                this.isShowDialog = showProgressDialog;
                this.enableProgressTask = enableProgressTask;

                this.LastError = null;
                this.AllowCancel = supportCancel;
                this.isCancelPending = false;
                if (this.isShowDialog)
                {
                    if (this.proFrm == null)
                    {
                        lock (this)
                        {
                            if (this.proFrm == null)
                            {
                                this.proFrm = new ProgressForm();
                                this.proFrm.Cancel += this.CancelTask;
                            }
                        }
                    }

                    lock (this.proFrm)
                    {
                        this.proFrm.SetCancelButtonVisible(supportCancel);
                        this.proFrm.AutoEvent = autoEvent;
                    }
                }
                this.backAction = action;
                this.backWorker.RunWorkerAsync();
                if (this.isShowDialog)
                {
                    // The wait text is queued through the message worker before the dialog is
                    // shown.
                    this.ReportMessage(this, SR.Progress_Info_Wait);
                    PresentationServiceContainer.GetService<DialogService>().
                        ShowModalDialog(this.proFrm);
                }
            }
        }
        /// <summary>
        /// 以纯异步任务的方式执行Action,即统一由backWorker来执行指定的功能函数
        /// </summary>
        /// <param name="action"></param>
        /// <param name="supportCancel"></param>
        /// <param name="showProgressDialog"></param>
        /// <param name="enableProgressTask"></param>
        public void RunActionOpti(Action action, bool supportCancel, bool showProgressDialog, bool enableProgressTask)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CultureChanger.CurrentCultureInfo;
            {
                lock (this)
                {
                    while (this.backWorker.IsBusy)
                    {
                        Application.DoEvents();
                    }
                }

                this.isShowDialog = showProgressDialog;
                this.enableProgressTask = enableProgressTask;

                this.LastError = null;
                this.AllowCancel = supportCancel;
                this.isCancelPending = false;
                if (this.isShowDialog)
                {
                    if (this.proFrm == null)
                    {
                        lock (this)
                        {
                            if (this.proFrm == null)
                            {
                                this.proFrm = new ProgressForm();
                                this.proFrm.Cancel += this.CancelTask;
                            }
                        }
                    }

                    lock (this.proFrm)
                    {
                        this.proFrm.SetCancelButtonVisible(supportCancel);
                        this.proFrm.AutoEvent = autoEvent;
                    }
                }
                this.backAction = action;
                // Same sequence as RunAction, but no wait message is posted.
                this.backWorker.RunWorkerAsync();
                if (this.isShowDialog)
                {
                    PresentationServiceContainer.GetService<DialogService>().
                        ShowModalDialog(this.proFrm);
                }
            }
        }

        public void RunAction2(Action action, bool supportCancel, 
            bool showProgressDialog, string progressMsg,
            int virtualSencond, bool enableProgressTask)
        {
            // Forwards with an empty title, which keeps the form's current caption.
            this.RunAction2(action, supportCancel, showProgressDialog, 
                progressMsg, virtualSencond, enableProgressTask, string.Empty);
        }

        public void RunAction2(Action action, bool supportCancel,  bool showProgressDialog, 
            string progressMsg, int virtualSencond,  bool enableProgressTask, string progressTitle)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CultureChanger.CurrentCultureInfo;
            {
                lock (this)
                {
                    while (this.backWorker.IsBusy)
                    {
                        Application.DoEvents();
                    }
                }

                // The dialog appears only when both flags are true. For example,
                // showProgressDialog true with enableProgressTask false runs with no dialog and no
                // progress updates.
                this.isShowDialog = showProgressDialog && enableProgressTask;
                this.enableProgressTask = enableProgressTask;

                this.LastError = null;
                this.AllowCancel = supportCancel;
                this.isCancelPending = false;
                if (enableProgressTask && this.isShowDialog)
                {
                    if (proFrm == null)
                    {
                        lock (this)
                        {
                            if (this.proFrm == null)
                            {
                                this.proFrm = new ProgressForm();
                                this.proFrm.Cancel += this.CancelTask;
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(progressTitle))
                    {
                        // An empty title keeps whatever caption the form already has.
                        this.proFrm.Text = progressTitle;
                    }
                    this.proFrm.SetCancelButtonVisible(supportCancel);
                    this.proFrm.AutoEvent = autoEvent;
                }
                // Resets a form that already exists to zero before simulated progress starts.
                if (this.proFrm != null)
                    this.proFrm.RefreshProgress(this, 0);
                // Starts simulated progress, and a value of 0 is replaced by 100 seconds, which
                // gives a 1000 ms tick. For 5 seconds the tick is 5*1000/100 = 50 ms. Without a
                // dialog, the first tick stops the timer.
                this.ReportProgress(this, virtualSencond == 0 ? 100 : virtualSencond);

                this.backAction = action;
                this.backWorker.RunWorkerAsync();
                if (enableProgressTask && this.isShowDialog)
                {
                    // A caller-supplied message takes precedence over the standard wait text.
                    if (!string.IsNullOrEmpty(progressMsg))
                    {
                        ReportMessage(this, progressMsg);
                    }
                    else
                    {
                        ReportMessage(this, SR.Progress_Info_Wait);
                    }

                    PresentationServiceContainer.GetService<DialogService>().
                        ShowModalDialog(this.proFrm);
                }
            }
        }

        public void RunAction_TotallyAsyn(Action action, bool supportCancel, bool showProgressDialog,
            string progressMsg, int virtualSencond, bool enableProgressTask)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CultureChanger.CurrentCultureInfo;
            {
                lock (this)
                {
                    while (this.backWorker.IsBusy)
                    {
                        Application.DoEvents();
                    }
                }

                this.isShowDialog = showProgressDialog && enableProgressTask;
                this.enableProgressTask = enableProgressTask;

                this.LastError = null;
                this.AllowCancel = supportCancel;
                this.isCancelPending = false;
                if (enableProgressTask && this.isShowDialog)
                {
                    if (proFrm == null)
                    {
                        lock (this)
                        {
                            if (this.proFrm == null)
                            {
                                // progressMsg reaches the form only through this constructor, so
                                // it is used only when a new form is built here.
                                this.proFrm = new ProgressForm(progressMsg);
                                this.proFrm.Cancel += this.CancelTask;
                            }
                        }
                    }
                    this.proFrm.SetCancelButtonVisible(supportCancel);
                    this.proFrm.AutoEvent = autoEvent;
                }

                if (this.proFrm != null)
                    this.proFrm.RefreshProgress(this, 0);
                // Same simulated progress as RunAction2, with 0 again treated as 100 seconds.
                this.ReportProgress(this, virtualSencond == 0 ? 100 : virtualSencond);
                this.backAction = action;
                this.backWorker.RunWorkerAsync();
                if (enableProgressTask && this.isShowDialog)
                {
                    PresentationServiceContainer.GetService<DialogService>().
                        ShowModalDialog(this.proFrm);
                }
            }
        }

        /// <summary>
        /// Only acts when cancelling is allowed, because that is when WorkerSupportsCancellation
        /// was turned on. CancelAsync only sets CancellationPending; the delegate has to poll
        /// IsCancelPending to stop.
        /// </summary>
        public void CancelTask()
        {
            if (this.allowCancel)
            {
                this.isCancelPending = true;
                this.backWorker.CancelAsync();
            }
        }

        public void WaitTaskCompleted()
        {
            Thread.Sleep(50);
            // Pumps this thread until the main worker is idle.
            while (this.backWorker.IsBusy)
            {
                Application.DoEvents();
            }
            // The message worker's DoWork does not read CancellationPending, so this loop in
            // effect waits for the current message to finish.
            if (messageBackgroundWorker.IsBusy)
                messageBackgroundWorker.CancelAsync();

            while (messageBackgroundWorker.IsBusy)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Resets the shared singleton for a new user. It drops every subscriber and leftover
        /// delegate and re-enables work after CanWork was set to false.
        /// </summary>
        public void InitWorker()
        {
            this.backAction = null;
            this.backFunction = null;
            this.runWorkerCompleted = null;
            this.runWorderStarted = null;
            this.messageReportedHandler = null;
            this.progressChanged = null;
            this.canWork = true;
        }

        private delegate void ReportMessageDelegate(object reporter, string message);

        private event Action<string> messageReported
        {
            add
            {
                messageReportedHandler += value;
            }
            remove
            {
                messageReportedHandler -= value;
            }
        }

        #region ReportProgress 委托与方法

        private delegate void ReportProgressHandler(int progress, int max);

        /// <summary>
        /// Runs on a thread-pool thread through BeginInvoke. Any failure while touching the form is
        /// logged and dropped, so nothing escapes the asynchronous call.
        /// </summary>
        private void ReportProgressInternal(int progress, int max)
        {
            try
            {
                // A real progress value stops the simulated timer, so later ticks do not overwrite
                // it.
                this.StopVirtualTimer();
                if (this.enableProgressTask && this.isShowDialog)
                {
                    if (this.proFrm == null)
                    {
                        lock (this)
                        {
                            if (this.proFrm == null)
                            {
                                this.proFrm = new ProgressForm();
                                this.proFrm.Cancel += this.CancelTask;
                            }
                        }
                    }

                    this.proFrm.SetMaxProgress(max);
                    this.proFrm.RefreshProgress(null, progress);
                }
            }
            catch (Exception e)
            {
                LogUtil.Debug("ignore this info, " + e);
            }
        }

        #endregion ReportProgress 委托与方法

        #region ReportMessage 委托与方法

        /// <summary>
        /// ReportMessage 委托
        /// </summary>
        private delegate void ReportMessageHandler(object reporter, string message);

        /// <summary>
        /// Blocks the caller until the previous message has been delivered, so messages keep their
        /// order; a thread that runs a message loop (it holds the Windows Forms synchronization
        /// context; Mono's Application.MessageLoop turns false on it once a modal dialog has
        /// closed) pumps it meanwhile, any other thread waits.
        /// </summary>
        public void ReportMessage(object reporter, string message)
        {
            while (messageBackgroundWorker.IsBusy)
            {
                if (SynchronizationContext.Current is WindowsFormsSynchronizationContext)
                    Application.DoEvents();
                else
                    Thread.Sleep(10);
            }
            // Starts delivery of this message once the loop above has seen the previous one
            // finish.
            if (!messageBackgroundWorker.IsBusy)
                messageBackgroundWorker.RunWorkerAsync(message);
        }

        /// <summary>
        /// 报告进度信息
        /// </summary>
        /// <param name="reporter">报告者</param>
        /// <param name="message">报告内容</param>
        private void ReportMessageInternal(object reporter, string message)
        {
            // Runs on the message worker's thread, so MessageReported subscribers are also called
            // off the UI thread.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CultureChanger.CurrentCultureInfo;
            if (this.enableProgressTask && this.isShowDialog)
            {
                if (this.proFrm == null)
                {
                    lock (this)
                    {
                        if (this.proFrm == null)
                        {
                            this.proFrm = new ProgressForm();
                            this.proFrm.Cancel += this.CancelTask;
                        }
                    }
                }

                this.proFrm.ReportWrite(reporter, null, MessageType.Information, message, null);
            }
            // Subscribers get the text even when no dialog is shown.
            this.OnMessageReported(message);
        }

        #endregion ReportMessage 委托与方法

        public void ReportProgress(object reporter, int progress, int max)
        {
            // Queues the update on a thread-pool thread and returns at once. Updates from several
            // calls can therefore be applied in any order.
            this.reportProgressHandler.BeginInvoke(progress, max, null, null);
        }

        public void ReportProgress(int progress, int max)
        {
            this.reportProgressHandler.BeginInvoke(progress, max, null, null);
        }

        /// <summary>
        /// 报告进度信息
        /// </summary>
        /// <param name="reporter">报告者</param>
        /// <param name="progress">当前进度</param>
        /// <param name="max">最大进度</param>
        private void ReportProgressInternal(object reporter, int progress, int max)
        {
            // Stops simulated progress first, so the reported value is not overwritten by the next
            // timer tick.
            this.StopVirtualTimer();
            if (this.enableProgressTask && this.isShowDialog)
            {
                if (this.proFrm == null)
                {
                    lock (this)
                    {
                        if (this.proFrm == null)
                        {
                            this.proFrm = new ProgressForm();
                            this.proFrm.Cancel += this.CancelTask;
                        }
                    }
                }

                this.proFrm.SetMaxProgress(max);
                this.proFrm.RefreshProgress(null, progress);
            }
        }

        /// <summary>
        /// virtullayly report the progress of a task
        /// </summary>
        /// <param name="reporter"></param>
        /// <param name="virtulSeconds">the virutually seconds that a task needs </param>
        public void ReportProgress(object reporter, int virtulSeconds)
        {
            // Stopping first keeps two timers from advancing the same bar.
            this.StopVirtualTimer();
            // The interval is one hundredth of the given seconds, giving one tick per percent. For
            // example, 20 seconds gives 200 ms.
            virtualTimer = new System.Timers.Timer(virtulSeconds * 1000 / 100);
            virtualTimer.Elapsed += new ElapsedEventHandler(virtualTimer_Elapsed);
            virtualTimer.AutoReset = true;
            virtualTimer.Start();
        }

        protected virtual void OnWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            if (runWorkerCompleted != null)
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CultureChanger.CurrentCultureInfo;
                // Before subscribers run, any message still being delivered is waited for, pumping
                // this thread and sleeping 100 ms each pass. The last status text therefore lands
                // before completion handlers run.
                if (messageBackgroundWorker.IsBusy)
                    messageBackgroundWorker.CancelAsync();
                while (messageBackgroundWorker.IsBusy)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                // canWork is checked again, because it can change while the loop above pumps
                // messages.
                if (this.canWork)
                {
                    runWorkerCompleted(this, e);
                }
            }
        }

        protected virtual void OnWorkerStarted(DoWorkEventArgs e)
        {
            if (runWorderStarted != null)
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CultureChanger.CurrentCultureInfo;
                // Runs on the worker thread, with the same DoWorkEventArgs that DoWork received.
                runWorderStarted(this, e);
            }
        }

        protected virtual void OnMessageReported(string e)
        {
            if (messageReportedHandler != null)
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CultureChanger.CurrentCultureInfo;
                messageReportedHandler(e);
            }
        }

        protected virtual void OnWorkerProgressChanged(ProgressChangedEventArgs e)
        {
            if (this.progressChanged != null)
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CultureChanger.CurrentCultureInfo;
                this.progressChanged(this, e);
            }
        }

        public event EventHandler<RunWorkerCompletedEventArgs> RunWorkerCompleted
        {
            add
            {
                this.runWorkerCompleted += value;
            }
            remove
            {
                this.runWorkerCompleted -= value;
            }
        }

        public event EventHandler<DoWorkEventArgs> RunWorderStarted
        {
            add
            {
                this.runWorderStarted += value;
            }
            remove
            {
                this.runWorderStarted -= value;
            }
        }

        public event Action<string> MessageReported
        {
            add
            {
                messageReportedHandler += value;
            }
            remove
            {
                messageReportedHandler -= value;
            }
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged
        {
            add
            {
                this.progressChanged += value;
            }
            remove
            {
                this.progressChanged -= value;
            }
        }

        /// <summary>
        /// Runs on a timer thread. While the dialog is visible, each tick advances the bar by one
        /// out of 100, and at 99 it drops back to 1 so the bar keeps moving past the estimate. Once
        /// the dialog is hidden or not used, the first tick stops the timer.
        /// </summary>
        private void virtualTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (isShowDialog && proFrm.Visible)
            {
                if (proFrm.Progress < 99)
                {
                    proFrm.SetMaxProgress(100);
                    proFrm.RefreshProgress(null, proFrm.Progress + 1);
                }
                else
                {
                    proFrm.SetMaxProgress(100);
                    proFrm.RefreshProgress(null, 1);
                }
            }
            else
            {
                this.StopVirtualTimer();
            }
        }

        private void StopVirtualTimer()
        {
            if (this.virtualTimer != null)
            {
                // Locks on the timer object itself and checks again inside, so stops coming from
                // the worker, the message thread and the timer thread take turns for that timer.
                lock (this.virtualTimer)
                {
                    if (this.virtualTimer != null)
                        this.virtualTimer.Stop();
                }//end of lock
            }
        }

        public void BeginAllProgressTasks()
        {
            // Each ProgressTaskManager call in this group is skipped while progress tasks are
            // disabled, so code inside a ProgressTaskDisabler scope reports nothing.
            if (this.enableProgressTask)
                ProgressTaskManager.Instance.BeginAllTasks();
        }

        public void EndAllProgressTasks()
        {
            if (this.enableProgressTask)
            {
                ProgressTaskManager.Instance.EndAllTasks();
                // Fills the bar with 100 of 100 when the dialog is in use.
                if (this.isShowDialog)
                    this.ReportProgress(this, 100, 100);
            }
        }

        public void BeginNewLevelProgressTask()
        {
            if (this.enableProgressTask)
                ProgressTaskManager.Instance.BeginNewTaskLevel();
        }

        public void EndNewLevelProgressTask()
        {
            if (this.enableProgressTask)
                ProgressTaskManager.Instance.EndNewTaskLevel();
        }

        /// <summary>
        /// Returns null while progress tasks are disabled, so callers must accept a null task.
        /// </summary>
        public ProgressTask.ProgressTask AddProgressTask(double progressTaskWeight)
        {
            if (this.enableProgressTask)
            {
                ProgressTask.ProgressTask task = new ProgressTask.ProgressTask(progressTaskWeight);
                ProgressTaskManager.Instance.AddProgressTask(task);
                int currentProgress, maxProgress;
                if (this.isShowDialog)
                {
                    // A TryGetProgress result of 0 means the totals were available, and only then
                    // is the dialog updated, asynchronously.
                    if (ProgressTaskManager.Instance.TryGetProgress(out currentProgress, out maxProgress) == 0)
                    {
                        this.reportProgressHandler.BeginInvoke(currentProgress, maxProgress, null, null);
                    }
                }
                return task;
            }
            return null;
        }

        public void EndProgressTask(ProgressTask.ProgressTask task)
        {
            if (this.enableProgressTask)
            {
                ProgressTaskManager.Instance.EndProgressTask(task);
                int currentProgress, maxProgress;
                if (this.isShowDialog)
                {
                    if (ProgressTaskManager.Instance.TryGetProgress(out currentProgress, out maxProgress) == 0)
                    {
                        this.reportProgressHandler.BeginInvoke(currentProgress, maxProgress, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// The task's own pair goes to the manager, which combines it with the other tasks. The
        /// dialog shows the combined total, not this task's values.
        /// </summary>
        public void ReportProgress(int progress, int maxProgress, ProgressTask.ProgressTask task)
        {
            if (this.enableProgressTask)
            {
                ProgressTaskManager.Instance.ReportProgress(task, progress, maxProgress);
                int currentProgress, overallMaxProgress;
                if (this.isShowDialog)
                {
                    if (ProgressTaskManager.Instance.TryGetProgress(out currentProgress, out overallMaxProgress) == 0)
                    {
                        this.reportProgressHandler.BeginInvoke(currentProgress, overallMaxProgress, null, null);
                    }
                }
            }
        }

        public bool TryGetTaskProgress(out int curProgress, out int maxProgress)
        {
            if (this.enableProgressTask)
                return 0 == ProgressTaskManager.Instance.TryGetProgress(out curProgress, out maxProgress);
            else
            {
                // With tasks disabled it reports 0 of 1, so curProgress / maxProgress gives 0
                // instead of dividing by zero.
                curProgress = 0;
                maxProgress = 1;
                return false;
            }
        }
    }

    /// <summary>
    /// Meant for a using scope: it turns progress tasks off and restores them on Dispose only if
    /// this instance was the one that turned them off. With nested scopes the inner one finds them
    /// already off, so only the outer Dispose turns them back on.
    /// </summary>
    public class ProgressTaskDisabler : IDisposable
    {
        public ProgressTaskDisabler()
        {
            // The lock object is static, so all instances serialize their check-and-set of
            // EnableProgressTask.
            lock (syncRoot)
            {
                if (TaskRunner.TaskRunnerInstance.EnableProgressTask)
                {
                    TaskRunner.TaskRunnerInstance.EnableProgressTask = false;
                    isSet = true;
                }
                else
                    isSet = false;
            }
        }

        bool isSet;

        public void Dispose()
        {
            lock (syncRoot)
            {
                if (isSet)
                {
                    TaskRunner.TaskRunnerInstance.EnableProgressTask = true;
                }
            }
        }

        static object syncRoot = new object();
    }
}
