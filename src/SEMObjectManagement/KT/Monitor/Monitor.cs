using System;
using System.Threading;
using System.Windows.Forms;

namespace GarveRel.SEMObjectManagement.KT.Monitor
{
    /// <summary>
    /// Shows the progress of a keyword tool job in a modal dialog. The UI thread calls Start,
    /// which shows the dialog and blocks until the worker calls Stop; once the dialog is shown
    /// the started handle is set, so a worker parked on it starts then. The worker reports
    /// progress and messages from its own thread; Cancel is raised when the user cancels.
    /// </summary>
    public sealed class Monitor
    {
        private static readonly Monitor instance = new Monitor();

        private readonly object syncRoot = new object();
        private MonitorForm form;
        private bool stopRequested;

        private Monitor()
        {
        }

        public static Monitor MonitorInstance
        {
            get { return instance; }
        }

        /// <summary>
        /// Raised on the UI thread when the user cancels the job.
        /// </summary>
        public event Action Cancel;

        /// <summary>
        /// Shows the dialog with the message and title and returns when Stop is called. started is
        /// set once the dialog is shown.
        /// </summary>
        public void Start(string message, string title, EventWaitHandle started)
        {
            MonitorForm current;
            lock (syncRoot)
            {
                current = new MonitorForm(title, message);
                form = current;
                stopRequested = false;
            }
            current.Shown += (sender, e) =>
            {
                if (started != null)
                {
                    started.Set();
                }
                // A Stop that came before the dialog could be closed ends it now.
                lock (syncRoot)
                {
                    if (stopRequested)
                    {
                        current.Close();
                    }
                }
            };
            current.CancelRequested += OnCancel;
            try
            {
                current.ShowDialog();
            }
            finally
            {
                lock (syncRoot)
                {
                    if (ReferenceEquals(form, current))
                    {
                        form = null;
                    }
                }
                current.Dispose();
            }
        }

        /// <summary>
        /// Closes the dialog, so that Start returns. Can be called from any thread.
        /// </summary>
        public void Stop()
        {
            lock (syncRoot)
            {
                stopRequested = true;
                if (form != null && form.IsHandleCreated)
                {
                    MonitorForm current = form;
                    current.BeginInvoke(new Action(current.Close));
                }
            }
        }

        public void ReportProgress(int progress)
        {
            Update(f => f.SetProgress(progress, 100));
        }

        public void ReportProgress(int progress, int maximum)
        {
            Update(f => f.SetProgress(progress, maximum));
        }

        public void ReportProgress(int progress, string message, string detail)
        {
            Update(f =>
            {
                f.SetProgress(progress, 100);
                f.SetMessage(message, detail);
            });
        }

        public void ReportMessage(string message, string detail)
        {
            Update(f => f.SetMessage(message, detail));
        }

        private void Update(Action<MonitorForm> update)
        {
            lock (syncRoot)
            {
                MonitorForm current = form;
                if (current == null || !current.IsHandleCreated)
                {
                    return;
                }
                current.BeginInvoke(new Action(() => update(current)));
            }
        }

        private void OnCancel()
        {
            Action handler = Cancel;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
