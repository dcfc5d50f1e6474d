/*
 * Base class for download tasks that report progress through four events: started, changed, ended
 * and failed. Each On method first sets the calling thread's culture and UI culture to
 * CultureChanger.CurrentCultureInfo, then raises its event through EventUtility.OnEvent with this
 * object as sender. Handlers therefore run on whichever thread reports progress, with that culture
 * applied.
 */
namespace GarveRel.SEMObjectManagement
{
    using GarveRel.Beidou.OnlineService.Manager;
    using GarveRel.DataAccess;
    using GarveRel.OptionConfig;
    using GarveRel.SEMObjects;
    using GarveRel.Shared;
    using GarveRel.Shared.CultureChanger;
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;

    public abstract class DownloadBase
    {
        public event EventHandler<ProgressStartedArgs> ProcessStarted;
        public event EventHandler<ProgressChangedArgs> ProcessChanged;
        public event EventHandler<ProgressEndedArgs> ProcessEnded;
        public event EventHandler<ProgressFailedArgs> ProcessFailed;

        /// <summary>
        /// StatusChanged and DownloadChildObjects are public delegate fields rather than events, so
        /// any holder can replace or invoke them. Nothing in this class invokes them.
        /// </summary>
        public Action<OnlineManagerStatus> StatusChanged;
        public Action<SEMObjectBase, SEMObjectDetailType, bool> DownloadChildObjects;

        protected DownloadBase()
        {
        }

        public void OnProcessStarted(ProgressStartedArgs e)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
            EventUtility.OnEvent<ProgressStartedArgs>(this.ProcessStarted, this, e);
        }

        public void OnProcessChanged(ProgressChangedArgs e)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
            EventUtility.OnEvent<ProgressChangedArgs>(this.ProcessChanged, this, e);
        }

        public void OnProcessEnded(ProgressEndedArgs e)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
            EventUtility.OnEvent<ProgressEndedArgs>(this.ProcessEnded, this, e);
        }

        public void OnProcessFailed(ProgressFailedArgs e)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
            EventUtility.OnEvent<ProgressFailedArgs>(this.ProcessFailed, this, e);
        }
    }
}
