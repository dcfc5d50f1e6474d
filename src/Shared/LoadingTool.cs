/*
 * Shows a form of type T on its own thread with its own message loop, so the caller's thread can
 * keep working while the form stays responsive. The constructor starts that thread at once. The
 * factory builds the form on the worker thread, so the form belongs to that thread's message loop.
 * The LoadingForm getter and Dispose both block until the form's Load event fires. Dispose then
 * posts a close to the form's thread and joins it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Shared
{
    public class LoadingTool<T> : IDisposable where T:Form
    {
        private Func<T> _funcCreateLoadingForm;
        private T _loadingForm;
        private Thread _loadingThread;
        /// <summary>
        /// Set once by the Load handler and never reset, so after the first Load every later wait
        /// returns at once; if Load never fires, LoadingForm and Dispose block indefinitely.
        /// </summary>
        private ManualResetEvent eventLoadingFormLoaded = new ManualResetEvent(false);
 
        public LoadingTool(Func<T> funcCreateLoadingForm)
        {
            _funcCreateLoadingForm = funcCreateLoadingForm;
            Start();
        }
        public void Dispose()
        {
            Stop();
        }
        public T LoadingForm
        {
            get
            {
                eventLoadingFormLoaded.WaitOne();
                return _loadingForm;
            }
        }
        private void Start()
        {
            ThreadStart ts = new ThreadStart(OpenLoadingForm);
            _loadingThread = new Thread(ts);
            _loadingThread.Start();
        }
        private void Stop()
        {
            // Waits for Load so the form has a handle that the close request can be posted to.
            eventLoadingFormLoaded.WaitOne();
            if (IsLoadingFormAvailable())
            {
                _loadingForm.BeginInvoke(new Action(CloseLoadingForm));
            }
            // Join returns only after Application.Run ends, that is, once the form has closed and
            // its message loop has exited.
            _loadingThread.Join();
        }
        private void OpenLoadingForm()
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CultureChanger.CurrentCultureInfo;//change culture
            _loadingForm = _funcCreateLoadingForm();
            _loadingForm.Load += new EventHandler(_loadingForm_Load);
            Application.Run(_loadingForm);
        }
        private void _loadingForm_Load(object sender, EventArgs e)
        {
            eventLoadingFormLoaded.Set();
        }
        private bool IsLoadingFormAvailable()
        {
            return (_loadingForm != null)
                && _loadingForm.IsHandleCreated;
        }
        private void CloseLoadingForm()
        {
            if (IsLoadingFormAvailable())
            {
                _loadingForm.Close();
                _loadingForm = null;
            }
        }
    }
}
