/*
 * Base for managers that run online work for an account through an ISEMOnlineService, keeping the
 * state subclasses share during a run: campaign and ad group work lists, campaigns chosen in the
 * UI, and the set of objects that failed. The Status setter acts as the state machine. It applies
 * each change under a lock and raises StatusChanged. On completion or cancellation it drops back
 * to Idle and calls Reset, which rebuilds the collections and calls the service's ResetCancel.
 * Failures go through HandleError, which logs the error, records the failing object and raises
 * ErrorOccurred; progress and ignored-object events are raised through the On* methods.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.SEMObjectManagement
{
    public abstract class SEMOnlineManagerBase : SEMManagementManagerBase
    {
        /// <summary>
        /// Backing field for Status. Only the setter writes it, inside its lock, but the getter
        /// reads it without locking.
        /// </summary>
        private OnlineManagerStatus status;

        /// <summary>
        /// These lists are assigned only by Reset, not by the constructor. HandleError removes
        /// failed campaigns from campaignWorkItems.
        /// </summary>
        internal List<SEMCampaignBase> campaignWorkItems;
        internal List<SEMAdGroupBase> adgroupWorkItems;
        
        internal List<SEMCampaignBase> campaignSelectedFromUI;

        /// <summary>
        /// Objects that failed in the current run. Being a set, an object that errors twice is
        /// stored once. IsErroredObject tests membership against it.
        /// </summary>
        internal HashSet<SEMObjectBase> erroredItems;
        

        /// <summary>
        /// Delegate fields behind the explicit event accessors below. Each On* method checks its
        /// field for null and invokes it directly.
        /// </summary>
        private EventHandler statusChanged;
        private EventHandler<SEMManagementErrorEventArgs> errorOccurred;
        private EventHandler<SEMManagementProgressEventArgs> objectsIgnored;
        private EventHandler<SEMManagementProgressEventArgs> progressChanging;
        private EventHandler<SEMManagementProgressEventArgs> progressChanged;

        public event EventHandler StatusChanged
        {
            add { statusChanged += value; }
            remove { statusChanged -= value; }
        }

        public event EventHandler<SEMManagementErrorEventArgs> ErrorOccurred
        {
            add { errorOccurred += value; }
            remove { errorOccurred -= value; }
        }

        public event EventHandler<SEMManagementProgressEventArgs> ProgressChanging
        {
            add { progressChanging += value; }
            remove { progressChanging -= value; }
        }

        public event EventHandler<SEMManagementProgressEventArgs> ProgressChanged
        {
            add { progressChanged += value; }
            remove { progressChanged -= value; }
        }

        public event EventHandler<SEMManagementProgressEventArgs> ObjectsIgnored
        {
            add { objectsIgnored += value; }
            remove { objectsIgnored -= value; }
        }

        public int MaximumErrors { get; set; }

        public int MaximumWorkerThreads { get; set; }

        public OnlineManagerStatus Status
        {
            get { return status; }
            // Example: status is CancelPending and work then sets WorkCompleted. The stored value
            // becomes Canceled and listeners see Canceled. Status then becomes Idle, Reset runs,
            // and listeners are raised again, now seeing Idle.
            protected set
            {
                // The whole transition, including the handler calls and Reset, happens while this
                // lock is held, so concurrent setter calls apply one transition at a time.
                lock (this)
                {
                    if (status != value)
                    {
                        // A cancel that arrives after work has completed is dropped, so a finished
                        // run is not reported as canceled.
                        if ((value == OnlineManagerStatus.CancelPending || value == OnlineManagerStatus.Canceled)
                            && status == OnlineManagerStatus.WorkCompleted)
                        {
                            return;
                        }

                        if (value == OnlineManagerStatus.WorkCompleted && status == OnlineManagerStatus.CancelPending)
                        {
                            status = OnlineManagerStatus.Canceled;
                        }
                        else
                        {
                            status = value;
                        }

                        OnStatusChanged();

                        // This test uses value, not the stored status. A WorkCompleted that was
                        // turned into Canceled therefore also ends in Idle with fresh collections.
                        if (value == OnlineManagerStatus.WorkCompleted || value == OnlineManagerStatus.Canceled)
                        {
                            status = OnlineManagerStatus.Idle;
                            Reset();
                            OnStatusChanged();
                        }
                    }
                }
            }
        }

        protected SEMObjectStates ErrorState { get; set; }

        protected SEMAccountBase CurrentAccount { get; set; }
        protected ISEMOnlineService OnlineService { get; set; }
        

        protected bool IsDownload { get; set; }

        protected bool IsIncludedFolders { get; set; }

        protected SEMOnlineManagerBase(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
            this.MaximumErrors = 5;
            this.MaximumWorkerThreads = 20;
        }

        /// <summary>
        /// Does nothing once work has completed. Otherwise it sets CancelPending before telling the
        /// service to stop, so IsCancelPending is already true for any work that checks it.
        /// OnlineService must be assigned by then.
        /// </summary>
        public virtual void Cancel()
        {
            if (this.Status == OnlineManagerStatus.WorkCompleted)
            {
                return;
            }

            this.Status = OnlineManagerStatus.CancelPending;
            this.OnlineService.Cancel();
        }

        /// <summary>
        /// Reset calls this on every return to Idle, so it tolerates OnlineService not yet being
        /// assigned.
        /// </summary>
        public virtual void ResetCancel()
        {
            if (OnlineService != null)
            {
                this.OnlineService.ResetCancel();
            }
        }

        /// <summary>
        /// Runs inside the Status setter's lock. An override that skips the base call leaves the
        /// previous run's collections in place and skips ResetCancel.
        /// </summary>
        protected virtual void Reset()
        {
            campaignWorkItems = new List<SEMCampaignBase>();
            adgroupWorkItems = new List<SEMAdGroupBase>();            
            erroredItems = new HashSet<SEMObjectBase>();
            campaignSelectedFromUI = new List<SEMCampaignBase>();
            ResetCancel();
        }

        /// <summary>
        /// True for every status except Idle, including CancelPending.
        /// </summary>
        protected bool IsWorkPending()
        {
            return this.Status != OnlineManagerStatus.Idle;
        }

        protected bool IsCancelPending()
        {
            return this.Status == OnlineManagerStatus.CancelPending;
        }

        protected bool IsErroredObject(SEMObjectBase erroredObject)
        {
            if (erroredItems.Contains(erroredObject))
                return true;

            return false;
        }

        /// <summary>
        /// Handlers run synchronously on the thread that raises the event. Setting both cultures
        /// first makes any text they produce follow CultureChanger's culture instead of that
        /// thread's own.
        /// </summary>
        protected virtual void OnStatusChanged()
        {
            if (statusChanged != null)
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                statusChanged(this, EventArgs.Empty);
            }
        }

        protected virtual void OnErrorOccurred(SEMManagementErrorEventArgs args)
        {    
            if (errorOccurred != null)
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                errorOccurred(this, args);
            }
        }

        protected virtual void OnObjectsIgnored(SEMManagementProgressEventArgs args)
        {
            if (objectsIgnored != null)
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                objectsIgnored(this, args);
            }
        }

        protected virtual void OnProgressChanging(SEMManagementProgressEventArgs args)
        {
            if (progressChanging != null)
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                progressChanging(this, args);
            }
        }

        protected virtual void OnProgressChanged(SEMManagementProgressEventArgs args)
        {
            if (progressChanged != null)
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                progressChanged(this, args);
            }
        }

        /// <summary>
        /// Reads erroredItems and, for account upload errors, campaignWorkItems, so Reset must have
        /// run first. Any matching password message marks the account, and the object is always
        /// recorded as errored before ErrorOccurred is raised.
        /// </summary>
        protected virtual void HandleError(SEMObjectBase objectBeingProcessed, Exception error)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;            
            ExceptionHandler.LogError(error);

            // A failure whose message contains either of these two phrases adds the current
            // account's ID to SEMOnlineManager.InvalidatePassword.
            if (error.Message.Contains("用户名或者密码有误") || error.Message.Contains("wrong password"))
            {
                SEMOnlineManager.InvalidatePassword.Add(CurrentAccount.ID);
            }

            erroredItems.Add(objectBeingProcessed);

            // The event args take one of three forms. An UploadErrorException reports its failing
            // objects and its inner exception. A SEMObjectOnlineServiceException with
            // FailedObjectMessages reports the keys of those messages. Any other error is passed
            // through as it is.
            SEMManagementErrorEventArgs args = null;
                UploadErrorException uploadError = error as UploadErrorException;
                if (uploadError == null)
                {
                    SEMObjectOnlineServiceException soe = error as SEMObjectOnlineServiceException;
                if (soe != null && soe.FailedObjectMessages != null)
                    {
                        args = new SEMManagementErrorEventArgs(objectBeingProcessed, soe.FailedObjectMessages.Keys, null, soe);
                    }
                    else
                    {
                        args = new SEMManagementErrorEventArgs(objectBeingProcessed, null, error);
                    }
                    
                }
                else
                {
                    List<SEMObjectBase> errorObjects = new List<SEMObjectBase>(uploadError.ErrorObjects);
                    args = new SEMManagementErrorEventArgs(objectBeingProcessed, errorObjects, null, uploadError.InnerException);

                    // When the failed object is an account, campaigns among the failing objects
                    // are taken out of campaignWorkItems. Objects of other kinds stay where they
                    // are.
                    if (objectBeingProcessed is SEMAccountBase)
                    {
                        if (uploadError.ErrorObjects != null && objectBeingProcessed is SEMAccountBase && uploadError.ErrorObjects != null)
                        {
                        // Iterates a copy of ErrorObjects rather than the sequence itself.
                        List<SEMObjectBase> cwi = new List<SEMObjectBase>(uploadError.ErrorObjects);
                        foreach (SEMObjectBase item in cwi)
                        {
                            if (item is SEMCampaignBase)
                            {
                                campaignWorkItems.Remove(item as SEMCampaignBase);
                            }
                        }
                    }
                }
            }

                // Raised for every error, after the failing object has been added to erroredItems.
                OnErrorOccurred(args);
            }

        /// <summary>
        /// Returns true only if TestConnection does not throw. Any exception is logged, reported
        /// through ErrorOccurred against CurrentAccount with the OnlineServiceNotAvailable text,
        /// and swallowed, and the method then returns false.
        /// </summary>
        protected virtual bool TestOnlineService()
        {
            try
            {
                OnlineService.TestConnection();
                return true;
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);
                OnErrorOccurred(new SEMManagementErrorEventArgs(CurrentAccount, SR.OnlineServiceNotAvailable, e));
            }

            return false;
        }

        /// <summary>
        /// Carries the parent object and the child objects that failed with it. HandleError reads
        /// ErrorObjects and reports the inner exception rather than this wrapper.
        /// </summary>
        [Serializable]
        internal class UploadErrorException : Exception
        {
            public UploadErrorException(SEMObjectBase parentObject, IEnumerable<SEMObjectBase> errorObjects, string message, Exception innerException)
                : base(message, innerException)
            {
                this.ParentObject = parentObject;
                this.ErrorObjects = errorObjects;
            }

            public SEMObjectBase ParentObject { get; private set; }

            public IEnumerable<SEMObjectBase> ErrorObjects { get; private set; } 
        }
    }
}
