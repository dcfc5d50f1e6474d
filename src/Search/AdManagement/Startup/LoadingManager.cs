using System;
using GarveRel.Shared;

namespace GarveRel.Search.AdManagement.Startup
{
    /// <summary>
    /// Owns the loading screen shown while the program starts (or switches platform): BeginLoading
    /// opens it on its own UI thread, EndLoading closes it. Steps that must wait until the main
    /// window is up (opening an account, reporting a failed database update) are handed to it
    /// during loading and run later by DoOpenAccount and ProcessDBUpdateFail.
    /// </summary>
    public class LoadingManager
    {
        private static readonly LoadingManager manager = new LoadingManager();
        private readonly object syncObj = new object();
        private LoadingTool<LoadingUiForm> tool;
        private Action openAccountAction;
        private Action dbUpdateFailAction;

        private LoadingManager()
        {
        }

        public static LoadingManager Manager
        {
            get { return manager; }
        }

        /// <summary>
        /// True from BeginLoading until EndLoading.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                lock (this.syncObj)
                {
                    return this.tool != null;
                }
            }
        }

        /// <summary>
        /// The running loading screen; null while nothing loads.
        /// </summary>
        public LoadingTool<LoadingUiForm> Tool
        {
            get
            {
                lock (this.syncObj)
                {
                    return this.tool;
                }
            }
        }

        public void BeginLoading()
        {
            lock (this.syncObj)
            {
                if (this.tool == null)
                {
                    this.tool = new LoadingTool<LoadingUiForm>(() => new LoadingUiForm());
                    // Waits until the loading screen has loaded on its own thread.
                    LoadingUiForm form = this.tool.LoadingForm;
                }
            }
        }

        /// <summary>
        /// Closes the loading screen; calling it again does nothing.
        /// </summary>
        public void EndLoading()
        {
            LoadingTool<LoadingUiForm> running;
            lock (this.syncObj)
            {
                running = this.tool;
                this.tool = null;
            }
            if (running != null)
            {
                running.Dispose();
            }
        }

        /// <summary>
        /// Keeps the action that opens an account, to run once the main window is shown.
        /// </summary>
        public void SetOpenAccountAction(Action action)
        {
            this.openAccountAction = action;
        }

        /// <summary>
        /// Runs (once) the action given to SetOpenAccountAction, if any.
        /// </summary>
        public void DoOpenAccount()
        {
            Action action = this.openAccountAction;
            this.openAccountAction = null;
            if (action != null)
            {
                action();
            }
        }

        /// <summary>
        /// Keeps the action that reports a failed database update, to run once the main window is
        /// shown.
        /// </summary>
        public void SetDBUpdateFail(Action action)
        {
            this.dbUpdateFailAction = action;
        }

        /// <summary>
        /// Runs (once) the action given to SetDBUpdateFail, if any.
        /// </summary>
        public void ProcessDBUpdateFail()
        {
            Action action = this.dbUpdateFailAction;
            this.dbUpdateFailAction = null;
            if (action != null)
            {
                action();
            }
        }
    }
}
