/*
 * Downloads optimization suggestion packages for one account from the online service and turns
 * them into ideas that the account's idea manager receives. DownloadAOPackages starts a package
 * request and polls it, creates an Initial package for each returned item, then queues one pool
 * worker per package. Each worker polls summaries and queues detail workers, and BuildAOIdea turns
 * every detail response into an idea on the shared package list. Counters changed through
 * Interlocked, together with sleep loops, make each level wait for the one below it. The shared
 * status and HasException fields let workers report failure or stop, and a second path rebuilds
 * packages from a stored XML file.
 */
using System;
using System.Collections.Generic;
using GarveRel.PhoenixManagementObjects.AO.Online;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using System.Xml;
using JSONUtil = GarveRel.PhoenixManagementObjects.OnlineService.JSONUtil;

namespace GarveRel.SEMObjectManagement.AO
{
    /// <summary>
    /// One instance holds the state of a download run in fields that the calling thread and every
    /// pool worker share: packages, count and status. DownloadAOPackages rebuilds packages and
    /// resets count at the start of each run, and LoadPackageFile replaces packages too. Any
    /// GetPackage lookup therefore sees only the packages of the most recent run or file.
    /// </summary>
    public class AODownloadTask
    {
        /// <summary>
        /// HasFinished is set once, at the very end of DownloadAOPackages, whatever the outcome.
        /// </summary>
        bool hasFinished = false;
        /// <summary>
        /// Other threads set this flag to abandon the work. Workers check it between remote calls
        /// and return without adding anything further.
        /// </summary>
        protected bool hasException = false;
        /// <summary>
        /// The account whose idea manager receives the finished packages. Its ParentID is sent as
        /// optid in every request, and its own ID keys account-level idea items.
        /// </summary>
        SEMAccountBase account;
        /// <summary>
        /// The overall outcome of the run. Workers on any thread write Failed into it, and
        /// DownloadAOPackages writes Finished only when Failed has not been set, so Failed outlasts
        /// Finished. It is never reset to another value when a new run starts.
        /// </summary>
        DownloadStatus status;
        /// <summary>
        /// Packages built in the current run, one per package item in the response. Workers find
        /// their package by type through GetPackage, BuildAOIdea adds ideas into it, and the same
        /// AOPackage objects are then handed to the idea manager by AddPackage.
        /// </summary>
        List<AOPackage> packages;
        /// <summary>
        /// This counts outstanding pool work items. It is changed only through Interlocked and is
        /// polled until it reaches zero.
        /// </summary>
        int count;

        /// <summary>
        /// This becomes true once DownloadAOPackages has run its finally block. That happens after
        /// success, after failure, after an early return caused by HasException, and after an
        /// exception on the calling thread.
        /// </summary>
        public bool HasFinished
        {
            get { return hasFinished; }
            set { hasFinished = value; }
        }

        /// <summary>
        /// Setting this to true from another thread makes each loop and worker that checks it
        /// return at its next check. Service calls that have already started still run to
        /// completion, and their results are thrown away at the following check.
        /// </summary>
        public bool HasException
        {
            get { return hasException; }
            set { hasException = value; }
        }

        /// <summary>
        /// Every request builder and every idea manager lookup reads this property when it runs.
        /// Changing it while a run is in progress therefore changes the account used by the
        /// requests and lookups that come after the change.
        /// </summary>
        public SEMAccountBase CurrentAccount
        {
            get { return account; }
            set { account = value; }
        }

        /// <summary>
        /// Once HasFinished is true, this holds either Finished or Failed for the run. Before that
        /// point workers can still write Failed into it.
        /// </summary>
        public DownloadStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Only the account is set here. packages stays null until DownloadAOPackages or
        /// LoadPackageFile creates the list, so GetPackage and BuildAOIdea depend on one of those
        /// two having run first.
        /// </summary>
        public AODownloadTask(SEMAccountBase account)
        {
            this.account = account;
        }

        #region Public Methods

        /// <summary>
        /// This runs synchronously on the calling thread. It queues one pool work item per package
        /// and returns only after every worker and the chart-data fetch are done.
        /// </summary>
        public void DownloadAOPackages(int[] pkgids)
        {
            // An exception thrown on this thread, whether from request building or from a service
            // call, reaches the catch below and marks the run Failed. Exceptions inside pool
            // workers are caught by the workers themselves and never reach this block.
            try
            {
                // -- package request
                AoPackageRequest packageReq = GetAoPackageRequest(pkgids);
                // This call blocks on the online service. The response reports the preparation
                // state in aostatus and returns a reqid, and every later poll has to send that
                // reqid back.
                AoPackageResponse packageRes = PhoenixOnlineService.OnlineService.GetAoPackageStatus(CurrentAccount, packageReq);
                // aostatus 1 means the service is still preparing the packages. Later polls send
                // "query" with the reqid the service returned, wait 1.5 s between calls, and stop
                // early once HasException is set.
                while (packageRes.aostatus == 1)
                {
                    packageReq.command = "query";
                    packageReq.reqid = packageRes.reqid;
                    // The flag is checked after the 1.5 s sleep, so a cancellation made during the
                    // wait stops the loop before another service call goes out.
                    Thread.Sleep(1500);

                    // An early return here skips building the packages and fetching chart data and
                    // leaves status as it was. HasFinished is still set to true by the finally
                    // block.
                    if (HasException)
                        return;

                    // The same request object is sent again in each round, so command and reqid
                    // keep the query values set at the top of the loop.
                    packageRes = PhoenixOnlineService.OnlineService.GetAoPackageStatus(CurrentAccount, packageReq);
                }

                // Any final aostatus other than 0 marks the whole download Failed, and no package
                // is built.
                if (packageRes.aostatus == 0)
                {
                    // count must be zero before any worker is queued. Any value left over from
                    // earlier would keep the wait loop below from ever ending.
                    count = 0;
                    // Every package is created here as Initial before any worker starts, because
                    // workers look up their package through GetPackage in this list.
                    packages = new List<AOPackage>();
                    // With a null item list no package is created and no worker is queued. The
                    // wait below then ends at once, and the run reports Finished unless the chart
                    // data fetch later sets Failed.
                    if (packageRes.aoPackageItems != null)
                        packageRes.aoPackageItems.ForEach(x =>
                        {
                            // Two items that share a pkgid produce two packages of the same type.
                            // GetPackage then returns only the first one, so every idea for that
                            // type lands in that first package.
                            packages.Add(CreateAOPackage(x));
                        });

                    #region 多线程进入进程刷新页面，层级：账户级，变更日志，推广组

                    if (packageRes.aoPackageItems != null)
                    {
                        // Packages are queued in the order of the response and then run in
                        // parallel on the thread pool. Nothing in the code fixes the order in
                        // which they finish.
                        foreach (var packageItem in packageRes.aoPackageItems)
                        {
                            // A return at this point leaves already queued workers running, and
                            // this thread no longer waits for them. Those workers stop at their
                            // own HasException checks, and HasFinished is still set by finally.
                            if (HasException)
                                return;
                            // count is raised before each package is queued and lowered in the
                            // worker's finally block, so the wait below ends only after every
                            // queued package has finished, whether it succeeded or failed.
                            Interlocked.Increment(ref count);
                            // DownloadPackage only queues the work and returns at once, so this
                            // loop finishes long before any package download does.
                            DownloadPackage(packageItem);
                        }
                    }

                    // This blocks the calling thread with 100 ms sleeps until all package workers
                    // are done. The status check after the wait keeps a Failed status that any
                    // worker has set.
                    while (count > 0)
                    {
                        // The 100 ms sleep limits how quickly this thread notices that the last
                        // package worker has lowered count to zero. The loop does not check
                        // HasException.
                        Thread.Sleep(100);
                    }

                    if (status != DownloadStatus.Failed)
                        status = DownloadStatus.Finished;

                    #endregion
                }
                else
                    status = DownloadStatus.Failed;

                // Chart data is requested whatever the package result was, including after a
                // failed status.
                DownloadAllFlashData(pkgids);
            }
            catch
            {
                // The exception is swallowed without being logged. The Failed status is the only
                // record of it on this path.
                status = DownloadStatus.Failed;
            }
            finally
            {
                // Because this runs in finally, every way out of the try block marks the run as
                // finished, including the early returns taken when HasException is set.
                HasFinished = true;
            }
        }

        /// <summary>
        /// count is reused as the counter here. This runs only after the package wait has brought
        /// it back to zero.
        /// </summary>
        private void DownloadAllFlashData(int[] pkgids)
        {
            // A null or empty id array queues nothing, so there is nothing to wait for, and count
            // stays at the zero the package wait left it at.
            if (pkgids == null || pkgids.Length == 0)
                return;

            // count starts a fresh tally here, this time for chart workers. Package workers have
            // all finished by now, so none of them lowers it again.
            count = 0;
            // Example: ids {1, 3, 5} raise count to 1, 2 and then 3. Ids 1 and 5 lower it again
            // straight away inside DownloadFlashData, and id 3 lowers it when its worker finishes,
            // so the wait lasts only as long as id 3's fetch.
            foreach (int pkgId in pkgids)
            {
                // The increment comes before the call because DownloadFlashData lowers count
                // synchronously for every id other than 3. Doing it in the other order would drop
                // count below the true number of pending workers.
                Interlocked.Increment(ref count);
                DownloadFlashData(pkgId);
            }

            // Unlike the polling loops, this wait does not check HasException. It ends only after
            // each chart worker has run its finally block.
            while (count > 0)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Fetches chart data for one package id on a pool worker. The data is stored on the
        /// package that the idea manager holds for that type, not on this run's package list.
        /// </summary>
        private void DownloadFlashData(int pkgId)
        {
            // Only package id 3 has chart data. Other ids undo their increment at once, so the
            // wait loop in DownloadAllFlashData does not stall on them.
            if (pkgId != 3)
            {
                Interlocked.Decrement(ref count);
                return;
            }

            // pkgId travels as the work item state and is unboxed inside the worker, so each
            // worker reads its own id.
            ThreadPool.QueueUserWorkItem(obj =>
            {
                int pkgid = (int)obj;

                // The early returns inside this try still pass through finally, so count is
                // lowered on every path out of the worker.
                try
                {
                    AoDataReigonRequest request = GetFlashDataRequest(pkgid);
                    // With the flag checked both after building the request and after the service
                    // call, a cancellation during either step stops the chart data from being
                    // stored.
                    if (HasException)
                        return;
                    AoDataReigonResponse response = PhoenixOnlineService.OnlineService.GetFlashData(CurrentAccount, request);
                    if (HasException)
                        return;

                    // If the idea manager has no package of this type yet, an Initial one is
                    // registered here so the chart data has somewhere to live.
                    AOIdeaManager aoIdeaMgr = AOIdeaEngine.Instance.GetAOIdeaManager(CurrentAccount);
                    // The package is looked up by type on the idea manager. Chart data therefore
                    // attaches to whatever package the manager holds for that type when this line
                    // runs.
                    AOPackage package = aoIdeaMgr.GetAOPackage((AOPackageType)pkgid);
                    if (package == null)
                    {
                        package = new AOPackage();
                        package.PackageType = (AOPackageType)pkgid;
                        package.Status = AOPackageStatus.Initial;
                        aoIdeaMgr.AddPackage(package);
                    }

                    // BuildFlashData replaces any chart data already on that package and flags it
                    // as needing a refresh.
                    BuildFlashData(package, response);
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged. A chart data failure marks the whole
                    // run Failed, even when every package downloaded successfully.
                    LogUtil.Error(ex.Message);
                    status = DownloadStatus.Failed;
                }
                finally
                {
                    Interlocked.Decrement(ref count);
                }
            }
            , pkgId);
        }

        /// <summary>
        /// The package worker lowers count in finally whether the download succeeded or threw.
        /// </summary>
        private void DownloadPackage(AoPackageItem packageItem)
        {
            // The package item travels as the work item state and is cast back with as inside the
            // worker.
            ThreadPool.QueueUserWorkItem(obj =>
            {
                AoPackageItem pkgItem = obj as AoPackageItem;
                // Exceptions from either download path end up in the catch below, so one failed
                // package does not stop the other package workers.
                try
                {
                    // Core words use their own detail request with no summary step. Every other
                    // package type goes through the summary polling in DownloadCommonPackage.
                    if (pkgItem.pkgid == (int)AOPackageType.CoreWords)
                    {
                        DownloadCoreWordsPackage(pkgItem);
                    }
                    else
                    {
                        DownloadCommonPackage(pkgItem);
                    }
                }
                catch (Exception ex)
                {
                    LogUtil.Error(ex.Message);
                    // The lookup reads the shared package list, which was filled before any worker
                    // started. Workers only read that list and never add to it.
                    AOPackage package = GetPackage(pkgItem.pkgid);
                    package.Status = AOPackageStatus.DownLoadFailed;
                    // A single failed package is enough to mark the whole run Failed. The other
                    // packages still download and are registered as usual.
                    status = DownloadStatus.Failed;

                    // A package that failed but already holds some ideas is still registered, so
                    // partial results reach the idea manager.
                    if (package != null && !package.IsEmpty())
                    {
                        AOIdeaManager aoIdeaMgr = AOIdeaEngine.Instance.GetAOIdeaManager(CurrentAccount);

                        // The cancellation check comes after the manager lookup and before
                        // AddPackage, so a cancelled run registers no partial package.
                        if (HasException)
                            return;
                        aoIdeaMgr.AddPackage(package);
                    }
                }
                finally
                {
                    // Lowering count here is what lets DownloadAOPackages' wait end once the last
                    // package worker has finished.
                    Interlocked.Decrement(ref count);
                }
            }
            , packageItem);
        }

        /// <summary>
        /// Downloads any package other than core words. It polls the package summary, waits for all
        /// detail workers that fill the package with ideas, then marks the package completed, adds
        /// a timer counter entry and hands the package to the idea manager.
        /// </summary>
        private void DownloadCommonPackage(AoPackageItem pkgItem)
        {
            // The summary request names only this package's id, at account level, with command
            // "start" and the three common condition keys.
            AoAbsRequest absRequest = GetAoAbsRequest(pkgItem);

            // A run cancelled at this point returns before any service call, and the package stays
            // Initial and is never registered.
            if (HasException)
                return;

            // This blocks until the summary polling and all of its detail workers are done, so the
            // status and count set below describe a complete package.
            HandleAbsRequest(pkgItem, absRequest);

            // This is the same object that BuildAOIdea filled with ideas during HandleAbsRequest,
            // found again through the same type lookup.
            AOPackage package = GetPackage(pkgItem.pkgid);
            // UpdatedCount comes from the newoptnum that the package response reported, not from
            // counting the ideas built in this run.
            if (package != null)
            {
                package.Status = AOPackageStatus.DownLoadCompleted;
                package.LastUpdateTime = DateTime.Now;
                package.UpdatedCount = pkgItem.newoptnum;
            }

            AOIdeaManager aoIdeaMgr = AOIdeaEngine.Instance.GetAOIdeaManager(CurrentAccount);
            // When the run is cancelled here, the package stays marked completed but is neither
            // registered nor given a timer counter entry.
            if (HasException)
                return;

            // Only finished packages get a timer counter entry.
            if (package.Status == AOPackageStatus.DownLoadCompleted)
            {
                // The counter entry is keyed by account and package type, so each completed
                // download of a type records one entry.
                AOTimerController.Instance.AddCounterEntry(CurrentAccount, (AOPackageType)pkgItem.pkgid);
            }

            // Registration is the last step, taken after status, time and count are set, so the
            // manager receives the package already marked complete.
            aoIdeaMgr.AddPackage(package);
        }

        /// <summary>
        /// Downloads the core words package with a single detail request of opttypeid 401 in place
        /// of summary polling. Before that it makes sure core word generation has been requested
        /// for the idea manager.
        /// </summary>
        private void DownloadCoreWordsPackage(AoPackageItem pkgItem)
        {
            AOIdeaManager aoIdeaMgr = AOIdeaEngine.Instance.GetAOIdeaManager(CurrentAccount);
            // Core word generation is requested once per idea manager. After a successful call the
            // flag skips the request on later downloads, and a failed call leaves it false so the
            // next download tries again.
            if (!aoIdeaMgr.HasCallGeneratedCWSuccessful)
            {
                aoIdeaMgr.HasCallGeneratedCWSuccessful = MakeSureGeneratedCorewords();
            }
            // The request carries the idea manager's current region and the local IPv4 address
            // whenever they are available.
            AoDetailRequest detailReq = GetCoreWordsAoDetailRequest();
            // resItem and planDataDict are both null here. BuildAOIdea picks the core words branch
            // from exactly that combination together with detailReq.opttypeid 401.
            HandleDetailRequest(pkgItem, null, detailReq, null);

            AOPackage package = GetPackage(pkgItem.pkgid);
            if (package != null)
            {
                package.Status = AOPackageStatus.DownLoadCompleted;
                package.LastUpdateTime = DateTime.Now;
                // The core words package holds at most one idea, so its item count is the number
                // of suggested words. With no idea the count is 0.
                if (package.AOIdeaList == null || package.AOIdeaList.Count == 0)
                {
                    package.UpdatedCount = 0;
                }
                else
                {
                    package.UpdatedCount = package.AOIdeaList[0].DataItems.Count;
                }
            }

            // A cancellation here skips registration and the timer entry, but the package keeps
            // the completed status and count set above.
            if (HasException)
                return;

            if (package.Status == AOPackageStatus.DownLoadCompleted)
            {
                AOTimerController.Instance.AddCounterEntry(CurrentAccount, AOPackageType.CoreWords);
            }

            // AddPackage receives the package whether or not it holds an idea, because BuildAOIdea
            // adds nothing when the response has no usable rows.
            aoIdeaMgr.AddPackage(package);
        }

        /// <summary>
        /// Asks the service to generate core words and returns true only when it answers with
        /// aostatus 0.
        /// </summary>
        private bool MakeSureGeneratedCorewords()
        {
            try
            {
                // GetAORequest carries only the three common condition keys and no package id.
                AoResponse coreWordGenRes = AOOnlineDataManager.Instance.GenerateCoreWord(CurrentAccount, GetAORequest());
                // Only aostatus 0 counts as successful generation. Exceptions are logged and
                // reported as false, so the detail download still goes ahead.
                return coreWordGenRes.aostatus == 0;
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message);
                return false;
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// The first call sends "start", and after it the service is polled every 1.5 s until no
        /// summary item is pending.
        /// </summary>
        private void HandleAbsRequest(AoPackageItem pkgItem, AoAbsRequest absRequest)
        {
            // HandleAbsResponse receives absRequest by ref and rewrites its item list and command,
            // so the loop test below reads the state that the latest response left behind.
            AoAbsResponse absRes = PhoenixOnlineService.OnlineService.GetAoAbstract(CurrentAccount, absRequest);
            // A cancellation right after the first response means no ideas at all are built for
            // this package.
            if (HasException)
                return;
            HandleAbsResponse(pkgItem, absRes, ref absRequest);
            // Each round ends only after HandleAbsResponse has waited for its detail workers, so
            // the detail fetches of one round finish before the next poll is sent. Example: items
            // still pending in three successive responses give three rounds of waiting plus a
            // final round with an empty list.
            while (absRequest.absreqitems.Count > 0)
            {
                if (HasException)
                    return;
                // The flag is checked both before and after the sleep, so a cancellation during
                // the wait skips the next poll.
                Thread.Sleep(1500);
                if (HasException)
                    return;
                // The poll sends the items still pending from the previous response, together with
                // any decrtype already stored in condition.
                absRes = PhoenixOnlineService.OnlineService.GetAoAbstract(CurrentAccount, absRequest);
                HandleAbsResponse(pkgItem, absRes, ref absRequest);
            }
        }

        /// <summary>
        /// Handles one summary response. It queues the items that are still pending for the next
        /// poll and starts one detail worker for each finished item that reports a problem.
        /// </summary>
        private void HandleAbsResponse(AoPackageItem pkgItem, AoAbsResponse absResponse, ref AoAbsRequest absRequest)
        {
            // The request is reused from round to round through ref. The item list is rebuilt each
            // time, so it holds only the items the service still reports as pending (status 1).
            // When no item is pending, the list is empty and HandleAbsRequest's polling loop ends.
            absRequest.absreqitems = new List<AbsReqItem>();
            // Only the first call sends "start"; every later poll of the same summary has to send
            // "query".
            absRequest.command = "query";

            // threadCount is local to this call and captured by the worker lambdas, so each round
            // waits only for the workers it queued itself.
            int threadCount = 0;
            // Example: a response with one item in status 1, one in status 0 with hasproblem 1 and
            // one in status 0 with hasproblem 0 keeps the first for the next poll, queues a detail
            // worker for the second and ignores the third.
            foreach (AbsResItem absResItem in absResponse.absresitems)
            {
                // Returning here skips the wait at the end of the method. Workers that are already
                // queued keep running and stop at their own cancellation checks.
                if (HasException)
                    return;

                if (absResItem.status == 1)
                {
                    absRequest.absreqitems.Add(new AbsReqItem()
                    {
                        opttypeid = absResItem.opttypeid,
                        optmd5 = absResItem.optmd5,
                        opttime = absResItem.opttime
                    });

                    // condition lives on the same request object across all polling rounds. The
                    // ContainsKey guard keeps Dictionary.Add from throwing on a duplicate
                    // "decrtype" key when several pending 101–116 items appear in one round or in
                    // later rounds. The first pending item's value is the one that is kept.
                    if ((absResItem.opttypeid >= 101 && absResItem.opttypeid <= 116) && !absRequest.condition.ContainsKey("decrtype"))
                    {
                        // For these types the item's data must contain "decrtype". A missing key
                        // throws out of this method, and the package worker's catch then marks the
                        // package and the run failed.
                        absRequest.condition.Add("decrtype", absResItem.data["decrtype"]);
                    }
                }
                else if (absResItem.status == 0 && absResItem.hasproblem == 1)
                {
                    // AOItem bundles the package item and the summary item into the single state
                    // object that QueueUserWorkItem passes to the worker.
                    AOItem aoItem = new AOItem();
                    aoItem.PackageItem = pkgItem;
                    aoItem.AbsResItem = absResItem;
                    // The counter goes up before the work is queued, so the wait loop below cannot
                    // see zero while a worker is still pending. Each worker lowers it again in its
                    // finally block.
                    Interlocked.Increment(ref threadCount);

                    #region 多线程进入进程刷新页面，层级：推广计划，推广组，关键词

                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            // A cancelled run skips the detail fetch, and the finally block below
                            // still lowers threadCount.
                            if (HasException)
                                return;
                            // The summary item is read from the state object rather than from the
                            // loop variable, so each worker gets the item it was queued for.
                            AOItem queuedItem = obj as AOItem;
                            AbsResItem ari = queuedItem.AbsResItem;
                            // opttypeid 101 only contributes its decrtype to the polling request
                            // and produces no detail fetch.
                            if (ari.opttypeid == 101)
                                return;
                            // Types 202, 103 and 104 need one detail request per plan entry in
                            // compData. Each request carries that plan's planid and optmd5, and
                            // the same dictionary goes on to BuildAOIdea for plan-level fields.
                            if (ari.opttypeid == 202)
                            {
                                // One detail request per plan entry means that a summary with N
                                // plans sends N service calls one after another on this worker and
                                // can add up to N ideas.
                                foreach (Dictionary<string, string> planData in ari.compData)
                                {
                                    // A fresh request is built for each plan, so adding planid and
                                    // optmd5 never collides with keys left over from the previous
                                    // plan.
                                    AoDetailRequest detailReq = GetAoDetailCommonRequest(ari);
                                    // planData must hold planid and optmd5. A missing key throws,
                                    // which ends this worker with the run marked Failed and skips
                                    // the plans after it.
                                    detailReq.condition.Add("planid", planData["planid"]);
                                    detailReq.condition.Add("optmd5", planData["optmd5"]);
                                    if (HasException)
                                        return;
                                    HandleDetailRequest(pkgItem, ari, detailReq, planData);
                                }
                            }
                            else if (ari.opttypeid == 103 || ari.opttypeid == 104)
                            {
                                // Plan entries for 103 and 104 go through the same per-plan loop.
                                // BuildAOIdea then reads planname and the other plan fields from
                                // the dictionary passed alongside.
                                foreach (Dictionary<string, string> planData in ari.compData)
                                {
                                    AoDetailRequest detailReq = GetAoDetailCommonRequest(ari);
                                    detailReq.condition.Add("planid", planData["planid"]);
                                    detailReq.condition.Add("optmd5", planData["optmd5"]);
                                    if (HasException)
                                        return;
                                    HandleDetailRequest(pkgItem, ari, detailReq, planData);
                                }
                            }
                            else if (ari.opttypeid == 303)
                            {
                                // Example: one compData entry with startype 1, word_cnt_11 of 2
                                // and word_cnt_13 of 5 yields "11_word" and "13_word", so two
                                // detail requests are sent.
                                List<string> qualityData = ParseQualityAbsResItem(ari.compData);
                                foreach (string quality in qualityData)
                                {
                                    AoDetailRequest detailReq = GetAoDetailCommonRequest(ari);
                                    // GetQuality later reads the extra value back from this
                                    // request to choose the quality of the idea.
                                    detailReq.condition.Add("extra", quality);
                                    if (HasException)
                                        return;
                                    HandleDetailRequest(pkgItem, ari, detailReq, null);
                                }
                            }
                            else
                            {
                                // Every other type gets one detail request built from the summary
                                // item alone.
                                AoDetailRequest detailReq = GetAoDetailCommonRequest(ari);
                                HandleDetailRequest(pkgItem, ari, detailReq, null);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogUtil.Error(ex.Message);
                            // A failure in one detail worker marks the run Failed, while the other
                            // workers and later polling rounds carry on.
                            status = DownloadStatus.Failed;
                        }
                        finally
                        {
                            Interlocked.Decrement(ref threadCount);
                        }
                    }
                    , aoItem);

                    #endregion
                }
            }

            // The method returns only after every detail worker for this round has finished. That
            // keeps the next poll, and the caller's marking of the package as Finished, behind the
            // ideas built in this round.
            while (threadCount > 0)
            {
                // The wait checks every 50 ms, has no cancellation check of its own, and ends only
                // once each worker's finally block has run.
                Thread.Sleep(50);
            }

        }

        #region Build Request

        /// <summary>
        /// Every request carries the same three condition keys (client, optid from the account's
        /// ParentID, and ucType). Requests built below repeat that set.
        /// </summary>
        private AoPackageRequest GetAoPackageRequest(int[] pkgids)
        {
            // pkgids is copied into a new list. A null array makes AddRange throw, and
            // DownloadAOPackages catches that as a Failed run.
            AoPackageRequest req = new AoPackageRequest();
            req.command = "start";
            req.pkgids = new List<int>();
            req.pkgids.AddRange(pkgids);
            req.condition = new Dictionary<string, string>();
            req.condition.Add("client", "editor");
            // optid is the account's parent id, not the account's own id.
            req.condition.Add("optid", CurrentAccount.ParentID.ToString());
            // GetUCType looks up the user role on each call, so each request reflects the role at
            // the moment it is built.
            req.condition.Add("ucType", GetUCType().ToString());

            return req;
        }

        private AoAbsRequest GetAoAbsRequest(AoPackageItem pkgItem)
        {
            // condition starts as a new dictionary here, and HandleAbsResponse may add a decrtype
            // to it across the polling rounds.
            AoAbsRequest absReq = new AoAbsRequest();
            absReq.command = "start";
            absReq.pkgids = new List<int>();
            absReq.pkgids.Add(pkgItem.pkgid);
            absReq.level = "useracct";
            absReq.condition = new Dictionary<string, string>();
            absReq.condition.Add("client", "editor");
            absReq.condition.Add("optid", CurrentAccount.ParentID.ToString());
            absReq.condition.Add("ucType", GetUCType().ToString());
            return absReq;
        }

        /// <summary>
        /// Builds a detail request from a summary item by copying its opttypeid, optmd5 and opttime
        /// and adding the common condition keys.
        /// </summary>
        private AoDetailRequest GetAoDetailCommonRequest(AbsResItem resItem)
        {
            AoDetailRequest detailReq = new AoDetailRequest();
            detailReq.opttypeid = resItem.opttypeid;
            detailReq.optmd5 = resItem.optmd5;
            detailReq.opttime = resItem.opttime;
            detailReq.level = "useracct";
            // Each call creates its own condition dictionary, so callers can add planid, optmd5 or
            // extra without affecting other requests.
            detailReq.condition = new Dictionary<string, string>();
            detailReq.condition.Add("client", "editor");
            detailReq.condition.Add("optid", CurrentAccount.ParentID.ToString());
            detailReq.condition.Add("ucType", GetUCType().ToString());

            // Types 101 to 116 carry decrtype taken from the summary item's data. A missing key
            // throws, and the detail worker marks the download Failed.
            if (resItem.opttypeid >= 101 && resItem.opttypeid <= 116)
            {
                detailReq.condition.Add("decrtype", resItem.data["decrtype"]);
            }

            return detailReq;
        }

        /// <summary>
        /// Builds the single detail request used for core words: opttypeid 401 with no optmd5 or
        /// opttime, plus an optional region and local address.
        /// </summary>
        private AoDetailRequest GetCoreWordsAoDetailRequest()
        {
            AoDetailRequest detailReq = new AoDetailRequest();
            detailReq.opttypeid = 401;
            detailReq.level = "useracct";
            detailReq.condition = new Dictionary<string, string>();
            detailReq.condition.Add("client", "editor");
            detailReq.condition.Add("optid", CurrentAccount.ParentID.ToString());
            detailReq.condition.Add("ucType", GetUCType().ToString());
            // The region is read from the idea manager when the request is built, so a region
            // chosen later affects only the next download.
            AOIdeaManager aoIdeaMgr = AOIdeaEngine.Instance.GetAOIdeaManager(CurrentAccount);
            // -1 means no region has been chosen, and the wregion key is left out.
            if (aoIdeaMgr.CurrentRegionId != -1)
            {
                detailReq.condition.Add("wregion", aoIdeaMgr.CurrentRegionId.ToString());
            }

            #region 取本机Ip

            // The first IPv4 address in the local host's DNS entry is sent as optip. If the host
            // has no IPv4 address, the key is left out.
            IPHostEntry ipHost = Dns.GetHostEntry(Environment.MachineName);
            if (ipHost.AddressList != null)
            {
                foreach (IPAddress address in ipHost.AddressList)
                {
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        detailReq.condition.Add("optip", address.ToString());
                        // break keeps only the first IPv4 address, so optip is added at most once.
                        break;
                    }
                }
            }

            #endregion

            return detailReq;
        }

        /// <summary>
        /// Builds the chart data request from the package id, the common condition keys and a fixed
        /// biztype of "0".
        /// </summary>
        private AoDataReigonRequest GetFlashDataRequest(int pkgId)
        {
            AoDataReigonRequest req = new AoDataReigonRequest();
            req.pkgid = pkgId;
            req.condition = new Dictionary<string, string>();
            req.condition.Add("client", "editor");
            req.condition.Add("optid", CurrentAccount.ParentID.ToString());
            req.condition.Add("ucType", GetUCType().ToString());
            req.condition.Add("biztype", "0");
            return req;
        }

        /// <summary>
        /// This plain request is what MakeSureGeneratedCorewords sends to ask for core word
        /// generation.
        /// </summary>
        private AoRequest GetAORequest()
        {
            AoRequest req = new AoRequest();
            req.condition = new Dictionary<string, string>();
            req.condition.Add("client", "editor");
            req.condition.Add("optid", CurrentAccount.ParentID.ToString());
            req.condition.Add("ucType", GetUCType().ToString());
            return req;
        }
        #endregion

        /// <summary>
        /// The user's role maps to the ucType code: sale is 1, agent is 2 and master is 3. Any
        /// other role is sent as 2, the same as agent.
        /// </summary>
        private int GetUCType()
        {
            // Parent is cast with as, so a parent that is not a SEMUserBase reaches GetUserType as
            // null.
            RoleType role = SEMObjectManagementManager.Manager.GetUserType(CurrentAccount.Parent as SEMUserBase);
            switch (role)
            {
                case RoleType.SEM_SALE:
                    return 1;
                case RoleType.SEM_AGENT:
                    return 2;
                case RoleType.SEM_MASTER:
                    return 3;
                default:
                    return 2;
            }
        }

        /// <summary>
        /// The cast maps the service's pkgid directly onto AOPackageType. An id without a named
        /// enum member still yields a package whose type is that number.
        /// </summary>
        private AOPackage CreateAOPackage(AoPackageItem pkgItem)
        {
            return new AOPackage()
            {
                Status = AOPackageStatus.Initial,
                PackageType = (AOPackageType)pkgItem.pkgid
            };
        }

        /// <summary>
        /// Fetches one detail response and turns it into an idea on the calling worker thread.
        /// </summary>
        private void HandleDetailRequest(AoPackageItem pkgItem, AbsResItem resItem, AoDetailRequest detailReq, Dictionary<string, string> planDataDict)
        {
            AoDetailResponse detailRes = PhoenixOnlineService.OnlineService.GetAoDetail(CurrentAccount, detailReq);
            // A cancellation while the fetch runs discards the response without building an idea.
            if (HasException)
                return;
            BuildAOIdea(pkgItem, resItem, detailRes, detailReq, planDataDict);
        }

        /// <summary>
        /// The package's chart data is replaced as a whole. A key that appears twice in desc makes
        /// Dictionary.Add throw, and the worker then marks the download Failed.
        /// NeedFlashDataUpdated tells consumers that fresh chart data is present.
        /// </summary>
        private void BuildFlashData(AOPackage pkg, AoDataReigonResponse flashDataRes)
        {
            // A null package means the response is not used.
            if (pkg == null)
                return;
            // A fresh object replaces any earlier chart data instead of merging into it.
            pkg.FlashData = new AOFlashData();
            pkg.FlashData.Summary = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> kvp in flashDataRes.desc)
            {
                pkg.FlashData.Summary.Add(kvp.Key, kvp.Value);
            }
            pkg.FlashData.Details = new List<Dictionary<string, string>>();
            // The row dictionaries are added as they arrive, without copying, so the package
            // shares them with the response object.
            foreach (Dictionary<string, string> listData in flashDataRes.listData)
            {
                pkg.FlashData.Details.Add(listData);
            }
            pkg.NeedFlashDataUpdated = true;
        }

        /// <summary>
        /// This converts one detail response into one idea, chosen by the summary's opttypeid. Core
        /// words are the exception: they have no summary item, so resItem is null and
        /// detailReq.opttypeid is 401. Ideas with no data items are dropped at the end.
        /// </summary>
        private void BuildAOIdea(AoPackageItem pkgItem, AbsResItem resItem, AoDetailResponse detailRes, AoDetailRequest detailReq, Dictionary<string, string> planDataDict)
        {
            #region 一些变量

            // The package is found by type in the run's list, so ideas from every detail worker of
            // one package land in the same object, and several workers can call AddIdea on it at
            // once.
            AOPackage package = GetPackage(pkgItem.pkgid);
            if (package == null)
                return;
            // idea stays null when no branch matches, such as for opttypeid 101 or an unknown
            // type, and then nothing is added.
            AOIdeaBase idea = null;
            // ideaItem is reused across rows, but each row assigns a new object before filling it,
            // so items never share entries.
            AOIdeaItemBase ideaItem = null;

            #endregion

            #region parse data

            if (package != null)
            {
                // Each branch tests resItem for null first, because only the 401 branch runs
                // without a summary item.
                if (resItem != null && resItem.opttypeid == 201)
                {
                    if (HasException)
                        return;
                    // A budget suggestion whose detail reports bgttype "2" is skipped entirely and
                    // no idea is added.
                    if (detailRes.detailresitems[0].data.ContainsKey("bgttype") && detailRes.detailresitems[0].data["bgttype"].Trim() == "2")
                    {
                        return;
                    }

                    // idea.ID takes the summary's opttypeid, 201 here, and the IsNew step at the
                    // end compares it against 401.
                    idea = new AOAccountIdea();
                    idea.ID = resItem.opttypeid;
                    idea.PackageType = AOPackageType.ExpandBusiness;
                    idea.SuggestType = SuggestType.AccountSuppliment;
                    idea.OptimizeType = OptimizeType.OptimizeShowTime;

                    // The account-level item is keyed by the account's own ID, not by the ParentID
                    // that the requests send.
                    ideaItem = new AOAccountIdeaItem(CurrentAccount.ID);
                    // suggestbudget is required and parsed as a double using the current culture.
                    // A missing key or bad text throws out of BuildAOIdea, so no idea is added for
                    // this summary.
                    ideaItem.AddEntry("suggestbudget", double.Parse(detailRes.detailresitems[0].data["suggestbudget"]));
                    // modelcount and clklost default to 0 when absent. Types 102 and 103 below
                    // leave them out instead of writing 0.
                    if (detailRes.detailresitems[0].data.ContainsKey("modelcount"))
                    {
                        ideaItem.AddEntry("modelcount", int.Parse(detailRes.detailresitems[0].data["modelcount"]));
                    }
                    else
                    {
                        ideaItem.AddEntry("modelcount", 0);
                    }

                    if (detailRes.detailresitems[0].data.ContainsKey("clklost"))
                    {
                        ideaItem.AddEntry("clklost", int.Parse(detailRes.detailresitems[0].data["clklost"]));
                    }
                    else
                    {
                        ideaItem.AddEntry("clklost", 0);
                    }

                    // For the account case bgttype comes from the summary item, while type 202
                    // reads it from the plan entry.
                    ideaItem.AddEntry("bgttype", int.Parse(resItem.data["bgttype"]));
                    idea.DataItems.Add(ideaItem);
                }
                else if (resItem != null && resItem.opttypeid == 202)
                {
                    if (HasException)
                        return;
                    // planDataDict is the compData entry that the worker used to build this
                    // request, so planid here matches the planid that request sent.
                    long planid = long.Parse(planDataDict["planid"]);
                    idea = new AOPlanIdea();
                    idea.SuggestType = SuggestType.AccountSuppliment;
                    idea.PackageType = AOPackageType.ExpandBusiness;
                    idea.OptimizeType = OptimizeType.OptimizeShowTime;
                    idea.ID = 202;
                    // The plan item is keyed by planid, so each plan produces its own idea holding
                    // a single item.
                    ideaItem = new AOPlanIdeaItem(planid);
                    ideaItem.AddEntry("suggestbudget", double.Parse(detailRes.detailresitems[0].data["suggestbudget"]));
                    if (detailRes.detailresitems[0].data.ContainsKey("modelcount"))
                    {
                        ideaItem.AddEntry("modelcount", int.Parse(detailRes.detailresitems[0].data["modelcount"]));
                    }
                    else
                    {
                        ideaItem.AddEntry("modelcount", 0);
                    }

                    if (detailRes.detailresitems[0].data.ContainsKey("clklost"))
                    {
                        ideaItem.AddEntry("clklost", int.Parse(detailRes.detailresitems[0].data["clklost"]));
                    }
                    else
                    {
                        ideaItem.AddEntry("clklost", 0);
                    }

                    ideaItem.AddEntry("bgttype", int.Parse(planDataDict["bgttype"]));
                    idea.DataItems.Add(ideaItem);
                }
                else if (resItem != null && resItem.opttypeid == 203)
                {
                    // Keyword types build one item per detail row, so an idea can hold many items,
                    // and a row that fails to parse is skipped on its own.
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.KeywordSuppliment;
                    idea.PackageType = AOPackageType.ExpandBusiness;
                    idea.OptimizeType = OptimizeType.OptimizeKeywords;
                    idea.ID = 203;
                    // Each detail row has its own try block. A row with a missing key or an
                    // unparseable number is skipped and marks the download Failed, while the
                    // remaining rows still become items.
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            // winfoid names an existing keyword and becomes the item's key.
                            ideaItem = new AOKeywordIdeaItem(long.Parse(drItem.data["winfoid"]));
                            ideaItem.AddEntry("recmbid", double.Parse(drItem.data["recmbid"]));
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("planid", long.Parse(drItem.data["planid"]));
                            ideaItem.AddEntry("planname", drItem.data["planname"]);
                            ideaItem.AddEntry("unitid", long.Parse(drItem.data["unitid"]));
                            ideaItem.AddEntry("unitname", drItem.data["unitname"]);
                            ideaItem.AddEntry("reason", int.Parse(drItem.data["reason"]));

                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            // The row error is not logged, and only the status records it. The
                            // next row is still processed.
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 204)
                {
                    if (HasException)
                        return;
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.RecommendKeyword;
                    idea.PackageType = AOPackageType.ExpandBusiness;
                    idea.OptimizeType = OptimizeType.IdeaNeedUpdate;
                    idea.ID = 204;
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            ideaItem = new AOKeywordIdeaItem(long.Parse(drItem.data["winfoid"]));
                            // recmwmatch arrives as a number and is stored as the result of
                            // ConvertToKeywordMatchType.
                            ideaItem.AddEntry("recmwmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["recmwmatch"])));
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("planid", long.Parse(drItem.data["planid"]));
                            ideaItem.AddEntry("planname", drItem.data["planname"]);
                            ideaItem.AddEntry("unitid", long.Parse(drItem.data["unitid"]));
                            ideaItem.AddEntry("unitname", drItem.data["unitname"]);
                            ideaItem.AddEntry("reason", int.Parse(drItem.data["reason"]));

                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 205)
                {
                    if (HasException)
                        return;
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.ExchangeKeyword;
                    idea.PackageType = AOPackageType.ExpandBusiness;
                    idea.OptimizeType = OptimizeType.IdeaNeedUpdate;
                    idea.ID = 205;
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            // Items for recommended new words have no existing keyword, so they
                            // use id 0.
                            ideaItem = new AOKeywordIdeaItem(0L);
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("recmunitid", long.Parse(drItem.data["recmunitid"]));
                            ideaItem.AddEntry("recmunitname", drItem.data["recmunitname"]);
                            ideaItem.AddEntry("recmplanid", long.Parse(drItem.data["recmplanid"]));
                            ideaItem.AddEntry("recmplanname", drItem.data["recmplanname"]);
                            ideaItem.AddEntry("recmbid", double.Parse(drItem.data["recmbid"]));
                            ideaItem.AddEntry("recmwmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["recmwmatch"])));

                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }

                #endregion

                #region opttypeid 102-116

                else if (resItem != null && resItem.opttypeid == 102)
                {
                    if (HasException)
                        return;
                    // Unlike 201, this account idea carries offtime from the summary item and
                    // records modelcount and clklost only when they are present.
                    idea = new AOAccountIdea();
                    idea.ID = resItem.opttypeid;
                    idea.PackageType = AOPackageType.EffectDump;
                    idea.SuggestType = SuggestType.AccountSuppliment;
                    idea.OptimizeType = OptimizeType.OptimizeShowTime;
                    ideaItem = new AOAccountIdeaItem(CurrentAccount.ID);
                    // offtime is a Unix timestamp string in the summary item's data and is stored
                    // after conversion to a DateTime.
                    ideaItem.AddEntry("offtime", AODownloadUtil.ConvertUnixTimeStampToDateTime(resItem.data["offtime"]));
                    ideaItem.AddEntry("suggestbudget", double.Parse(detailRes.detailresitems[0].data["suggestbudget"]));
                    ideaItem.AddEntry("bgttype", int.Parse(resItem.data["bgttype"]));
                    if (detailRes.detailresitems[0].data.ContainsKey("modelcount"))
                    {
                        ideaItem.AddEntry("modelcount", int.Parse(detailRes.detailresitems[0].data["modelcount"]));
                    }
                    if (detailRes.detailresitems[0].data.ContainsKey("clklost"))
                    {
                        ideaItem.AddEntry("clklost", int.Parse(detailRes.detailresitems[0].data["clklost"]));
                    }
                    idea.DataItems.Add(ideaItem);
                }
                else if (resItem != null && resItem.opttypeid == 103)
                {
                    if (HasException)
                        return;
                    // planid, planname, offtime and bgttype all come from the plan entry, while
                    // only suggestbudget, modelcount and clklost come from the first detail row.
                    long planid = long.Parse(planDataDict["planid"]);
                    idea = new AOPlanIdea();
                    idea.SuggestType = SuggestType.AccountSuppliment;
                    idea.PackageType = AOPackageType.EffectDump;
                    idea.OptimizeType = OptimizeType.OptimizeShowTime;
                    idea.ID = 103;
                    ideaItem = new AOPlanIdeaItem(planid);

                    ideaItem.AddEntry("planname", planDataDict["planname"]);
                    ideaItem.AddEntry("offtime", AODownloadUtil.ConvertUnixTimeStampToDateTime(planDataDict["offtime"]));
                    ideaItem.AddEntry("suggestbudget", double.Parse(detailRes.detailresitems[0].data["suggestbudget"]));
                    ideaItem.AddEntry("bgttype", int.Parse(planDataDict["bgttype"]));
                    if (detailRes.detailresitems[0].data.ContainsKey("modelcount"))
                    {
                        ideaItem.AddEntry("modelcount", int.Parse(detailRes.detailresitems[0].data["modelcount"]));
                    }
                    if (detailRes.detailresitems[0].data.ContainsKey("clklost"))
                    {
                        ideaItem.AddEntry("clklost", int.Parse(detailRes.detailresitems[0].data["clklost"]));
                    }
                    idea.DataItems.Add(ideaItem);
                }
                else if (resItem != null && resItem.opttypeid == 104)  // 全网最低价
                {
                    if (HasException)
                        return;
                    long planid = long.Parse(planDataDict["planid"]);
                    idea = new AOPlanIdea();
                    idea.SuggestType = SuggestType.PlanShareLowest;
                    idea.PackageType = AOPackageType.EffectDump;
                    idea.OptimizeType = OptimizeType.OptimizeShowTime;
                    idea.ID = 104;
                    ideaItem = new AOPlanIdeaItem(planid);

                    ideaItem.AddEntry("planname", planDataDict["planname"]);
                    // suggestcyc from the first detail row is turned into a schedule by
                    // ParseSuggestSchedule, and it is the only value this type reads from the
                    // detail.
                    ideaItem.AddEntry("suggestcyc", AODownloadUtil.ParseSuggestSchedule(detailRes.detailresitems[0].data["suggestcyc"]));

                    idea.DataItems.Add(ideaItem);
                }
                else if (resItem != null && resItem.opttypeid == 105)
                {
                    if (HasException)
                        return;
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.RecommendKeyword;
                    idea.PackageType = AOPackageType.EffectDump;
                    idea.OptimizeType = OptimizeType.IdeaNeedUpdate;
                    // Types 105 to 116 store the begin and end dates from the response's common
                    // data and the summary item's decrtype as idea properties. A missing commData
                    // key throws before any row is read, so no idea is built.
                    idea.AddProperty("begindate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["begindate"]).ToString());
                    idea.AddProperty("enddate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["enddate"]).ToString());
                    // This decrtype belongs to this summary item, and it can differ from the first
                    // value kept in the polling request's condition.
                    idea.AddProperty("decrtype", resItem.data["decrtype"]);
                    idea.ID = 105;
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            ideaItem = new AOKeywordIdeaItem(long.Parse(drItem.data["winfoid"]));
                            ideaItem.AddEntry("recmwmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["recmwmatch"])));
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("planid", long.Parse(drItem.data["planid"]));
                            ideaItem.AddEntry("planname", drItem.data["planname"]);
                            ideaItem.AddEntry("unitid", long.Parse(drItem.data["unitid"]));
                            ideaItem.AddEntry("unitname", drItem.data["unitname"]);
                            // beginwmatch and endwmatch are numeric match codes converted in the
                            // same way as recmwmatch.
                            ideaItem.AddEntry("beginwmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["beginwmatch"])));
                            ideaItem.AddEntry("endwmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["endwmatch"])));
                            ideaItem.AddEntry("beginvalue", int.Parse(drItem.data["beginvalue"]));
                            ideaItem.AddEntry("endvalue", int.Parse(drItem.data["endvalue"]));
                            ideaItem.AddEntry("decr", int.Parse(drItem.data["decr"]));
                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 106)
                {
                    if (HasException)
                        return;
                    // Rows for 106 are plans keyed by planid, each with its begin and end values
                    // and decr.
                    idea = new AOPlanIdea();
                    idea.SuggestType = SuggestType.PlanSuppliment;
                    idea.PackageType = AOPackageType.EffectDump;
                    idea.OptimizeType = OptimizeType.OptimizeShowTime;
                    idea.AddProperty("begindate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["begindate"]).ToString());
                    idea.AddProperty("enddate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["enddate"]).ToString());
                    idea.AddProperty("decrtype", resItem.data["decrtype"]);
                    idea.ID = 106;
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            ideaItem = new AOPlanIdeaItem(long.Parse(drItem.data["planid"]));
                            ideaItem.AddEntry("planname", drItem.data["planname"]);
                            ideaItem.AddEntry("beginvalue", int.Parse(drItem.data["beginvalue"]));
                            ideaItem.AddEntry("endvalue", int.Parse(drItem.data["endvalue"]));
                            ideaItem.AddEntry("decr", int.Parse(drItem.data["decr"]));
                            // Each plan item starts with suggeststate set to false when it is
                            // downloaded.
                            ideaItem.AddEntry("suggeststate", false);
                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 107)
                {
                    if (HasException)
                        return;
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.ExchangeKeyword;
                    idea.PackageType = AOPackageType.EffectDump;
                    idea.OptimizeType = OptimizeType.IdeaNeedUpdate;
                    idea.ID = resItem.opttypeid;
                    idea.AddProperty("begindate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["begindate"]).ToString());
                    idea.AddProperty("enddate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["enddate"]).ToString());
                    idea.AddProperty("decrtype", resItem.data["decrtype"]);
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            // Recommended keywords have no existing keyword id and are keyed 0, so
                            // the items in one idea share that key.
                            ideaItem = new AOKeywordIdeaItem(0L);
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("planname", drItem.data["planname"]);
                            ideaItem.AddEntry("recmplanid", long.Parse(drItem.data["recmplanid"]));
                            ideaItem.AddEntry("recmplanname", drItem.data["recmplanname"]);
                            ideaItem.AddEntry("recmunitid", long.Parse(drItem.data["recmunitid"]));
                            ideaItem.AddEntry("recmunitname", drItem.data["recmunitname"]);
                            ideaItem.AddEntry("recmbid", double.Parse(drItem.data["recmbid"]));
                            ideaItem.AddEntry("recmwmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["recmwmatch"])));
                            ideaItem.AddEntry("beginvalue", int.Parse(drItem.data["beginvalue"]));
                            ideaItem.AddEntry("endvalue", int.Parse(drItem.data["endvalue"]));
                            ideaItem.AddEntry("decr", int.Parse(drItem.data["decr"]));
                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 108)
                {
                    if (HasException)
                        return;
                    // Unit ideas key each row by unitid and also keep the row's plan id and name.
                    idea = new AOUnitIdea();
                    idea.SuggestType = SuggestType.PlanSuppliment;
                    idea.PackageType = AOPackageType.EffectDump;
                    idea.OptimizeType = OptimizeType.OptimizeShowTime;
                    idea.AddProperty("begindate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["begindate"]).ToString());
                    idea.AddProperty("enddate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["enddate"]).ToString());
                    idea.AddProperty("decrtype", resItem.data["decrtype"]);
                    idea.ID = resItem.opttypeid;
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            // This loop has no cancellation check, so a cancelled run still parses
                            // every row already returned.
                            ideaItem = new AOUnitIdeaItem(long.Parse(drItem.data["unitid"]));
                            ideaItem.AddEntry("unitname", drItem.data["unitname"]);
                            ideaItem.AddEntry("planid", long.Parse(drItem.data["planid"]));
                            ideaItem.AddEntry("planname", drItem.data["planname"]);
                            ideaItem.AddEntry("beginvalue", int.Parse(drItem.data["beginvalue"]));
                            ideaItem.AddEntry("endvalue", int.Parse(drItem.data["endvalue"]));
                            ideaItem.AddEntry("decr", int.Parse(drItem.data["decr"]));
                            ideaItem.AddEntry("suggeststate", false);
                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 109)
                {
                    if (HasException)
                        return;
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.ExchangeKeyword;
                    idea.PackageType = AOPackageType.EffectDump;
                    idea.OptimizeType = OptimizeType.IdeaNeedUpdate;
                    idea.AddProperty("begindate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["begindate"]).ToString());
                    idea.AddProperty("enddate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["enddate"]).ToString());
                    idea.AddProperty("decrtype", resItem.data["decrtype"]);
                    idea.ID = resItem.opttypeid;
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            ideaItem = new AOKeywordIdeaItem(0L);
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("unitid", long.Parse(drItem.data["unitid"]));
                            ideaItem.AddEntry("unitname", drItem.data["unitname"]);
                            ideaItem.AddEntry("beginvalue", int.Parse(drItem.data["beginvalue"]));
                            ideaItem.AddEntry("endvalue", int.Parse(drItem.data["endvalue"]));
                            ideaItem.AddEntry("decr", int.Parse(drItem.data["decr"]));
                            ideaItem.AddEntry("recmplanid", long.Parse(drItem.data["recmplanid"]));
                            ideaItem.AddEntry("recmplanname", drItem.data["recmplanname"]);
                            ideaItem.AddEntry("recmunitid", long.Parse(drItem.data["recmunitid"]));
                            ideaItem.AddEntry("recmunitname", drItem.data["recmunitname"]);
                            ideaItem.AddEntry("recmbid", double.Parse(drItem.data["recmbid"]));
                            ideaItem.AddEntry("recmwmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["recmwmatch"])));
                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 110)
                {
                    if (HasException)
                        return;
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.ExchangeKeyword;
                    idea.PackageType = AOPackageType.EffectDump;
                    idea.OptimizeType = OptimizeType.IdeaNeedUpdate;
                    idea.AddProperty("begindate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["begindate"]).ToString());
                    idea.AddProperty("enddate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["enddate"]).ToString());
                    idea.AddProperty("decrtype", resItem.data["decrtype"]);
                    idea.ID = resItem.opttypeid;
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            ideaItem = new AOKeywordIdeaItem(0L);
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("beginvalue", int.Parse(drItem.data["beginvalue"]));
                            ideaItem.AddEntry("endvalue", int.Parse(drItem.data["endvalue"]));
                            ideaItem.AddEntry("decr", int.Parse(drItem.data["decr"]));
                            ideaItem.AddEntry("recmplanid", long.Parse(drItem.data["recmplanid"]));
                            ideaItem.AddEntry("recmplanname", drItem.data["recmplanname"]);
                            ideaItem.AddEntry("recmunitid", long.Parse(drItem.data["recmunitid"]));
                            ideaItem.AddEntry("recmunitname", drItem.data["recmunitname"]);
                            ideaItem.AddEntry("recmbid", double.Parse(drItem.data["recmbid"]));
                            ideaItem.AddEntry("recmwmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["recmwmatch"])));
                            ideaItem.AddEntry("origshowword", drItem.data["origshowword"]);
                            // showdownratio is stored as text with a percent sign added, so "35"
                            // becomes "35%".
                            ideaItem.AddEntry("showdownratio", drItem.data["showdownratio"] + "%");
                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 111)
                {
                    if (HasException)
                        return;
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.KeywordSuppliment;
                    idea.PackageType = AOPackageType.EffectDump;
                    idea.OptimizeType = OptimizeType.OptimizeShowTime;
                    idea.AddProperty("begindate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["begindate"]).ToString());
                    idea.AddProperty("enddate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["enddate"]).ToString());
                    idea.AddProperty("decrtype", resItem.data["decrtype"]);
                    idea.ID = resItem.opttypeid;
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            ideaItem = new AOKeywordIdeaItem(long.Parse(drItem.data["winfoid"]));
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("unitid", long.Parse(drItem.data["unitid"]));
                            ideaItem.AddEntry("unitname", drItem.data["unitname"]);
                            ideaItem.AddEntry("planid", long.Parse(drItem.data["planid"]));
                            ideaItem.AddEntry("planname", drItem.data["planname"]);
                            ideaItem.AddEntry("beginvalue", int.Parse(drItem.data["beginvalue"]));
                            ideaItem.AddEntry("endvalue", int.Parse(drItem.data["endvalue"]));
                            ideaItem.AddEntry("decr", int.Parse(drItem.data["decr"]));
                            ideaItem.AddEntry("recmbid", double.Parse(drItem.data["recmbid"]));
                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 112)
                {
                    if (HasException)
                        return;
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.ExchangeKeyword;
                    idea.PackageType = AOPackageType.EffectDump;
                    idea.OptimizeType = OptimizeType.IdeaNeedUpdate;
                    idea.AddProperty("begindate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["begindate"]).ToString());
                    idea.AddProperty("enddate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["enddate"]).ToString());
                    idea.AddProperty("decrtype", resItem.data["decrtype"]);
                    idea.ID = resItem.opttypeid;
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            ideaItem = new AOKeywordIdeaItem(0L);
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("beginvalue", int.Parse(drItem.data["beginvalue"]));
                            ideaItem.AddEntry("endvalue", int.Parse(drItem.data["endvalue"]));
                            ideaItem.AddEntry("decr", int.Parse(drItem.data["decr"]));
                            ideaItem.AddEntry("recmplanid", long.Parse(drItem.data["recmplanid"]));
                            ideaItem.AddEntry("recmplanname", drItem.data["recmplanname"]);
                            ideaItem.AddEntry("recmunitid", long.Parse(drItem.data["recmunitid"]));
                            ideaItem.AddEntry("recmunitname", drItem.data["recmunitname"]);
                            ideaItem.AddEntry("recmbid", double.Parse(drItem.data["recmbid"]));
                            ideaItem.AddEntry("recmwmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["recmwmatch"])));
                            ideaItem.AddEntry("origshowword", drItem.data["origshowword"]);
                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 113)
                {
                    if (HasException)
                        return;
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.ExchangeKeyword;
                    idea.PackageType = AOPackageType.EffectDump;
                    idea.OptimizeType = OptimizeType.IdeaNeedUpdate;
                    idea.AddProperty("begindate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["begindate"]).ToString());
                    idea.AddProperty("enddate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["enddate"]).ToString());
                    idea.AddProperty("decrtype", resItem.data["decrtype"]);
                    idea.ID = resItem.opttypeid;
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            ideaItem = new AOKeywordIdeaItem(0L);
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("beginvalue", int.Parse(drItem.data["beginvalue"]));
                            ideaItem.AddEntry("endvalue", int.Parse(drItem.data["endvalue"]));
                            ideaItem.AddEntry("decr", int.Parse(drItem.data["decr"]));
                            ideaItem.AddEntry("recmplanid", long.Parse(drItem.data["recmplanid"]));
                            ideaItem.AddEntry("recmplanname", drItem.data["recmplanname"]);
                            ideaItem.AddEntry("recmunitid", long.Parse(drItem.data["recmunitid"]));
                            ideaItem.AddEntry("recmunitname", drItem.data["recmunitname"]);
                            ideaItem.AddEntry("recmbid", double.Parse(drItem.data["recmbid"]));
                            ideaItem.AddEntry("recmwmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["recmwmatch"])));
                            ideaItem.AddEntry("origshowword", drItem.data["origshowword"]);
                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 114)
                {
                    if (HasException)
                        return;
                    // A keyword idea typed PlanSuppliment. Its items carry suggeststate false,
                    // like those of 106 and 108.
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.PlanSuppliment;
                    idea.PackageType = AOPackageType.EffectDump;
                    idea.OptimizeType = OptimizeType.OptimizeShowTime;
                    idea.AddProperty("begindate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["begindate"]).ToString());
                    idea.AddProperty("enddate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["enddate"]).ToString());
                    idea.AddProperty("decrtype", resItem.data["decrtype"]);
                    idea.ID = resItem.opttypeid;
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            ideaItem = new AOKeywordIdeaItem(long.Parse(drItem.data["winfoid"]));
                            ideaItem.AddEntry("showword", drItem.data["showword"].ToString());
                            ideaItem.AddEntry("unitid", long.Parse(drItem.data["unitid"]));
                            ideaItem.AddEntry("unitname", drItem.data["unitname"].ToString());
                            ideaItem.AddEntry("planid", long.Parse(drItem.data["planid"]));
                            ideaItem.AddEntry("planname", drItem.data["planname"].ToString());
                            ideaItem.AddEntry("beginvalue", int.Parse(drItem.data["beginvalue"]));
                            ideaItem.AddEntry("endvalue", int.Parse(drItem.data["endvalue"]));
                            ideaItem.AddEntry("decr", int.Parse(drItem.data["decr"]));
                            ideaItem.AddEntry("suggeststate", false);
                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 115)
                {
                    if (HasException)
                        return;
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.ExchangeKeyword;
                    idea.PackageType = AOPackageType.EffectDump;
                    idea.OptimizeType = OptimizeType.IdeaNeedUpdate;
                    idea.AddProperty("begindate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["begindate"]).ToString());
                    idea.AddProperty("enddate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["enddate"]).ToString());
                    idea.AddProperty("decrtype", resItem.data["decrtype"]);
                    idea.ID = resItem.opttypeid;
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            ideaItem = new AOKeywordIdeaItem(0L);
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("beginvalue", int.Parse(drItem.data["beginvalue"]));
                            ideaItem.AddEntry("endvalue", int.Parse(drItem.data["endvalue"]));
                            ideaItem.AddEntry("decr", int.Parse(drItem.data["decr"]));
                            ideaItem.AddEntry("recmplanid", long.Parse(drItem.data["recmplanid"]));
                            ideaItem.AddEntry("recmplanname", drItem.data["recmplanname"]);
                            ideaItem.AddEntry("recmunitid", long.Parse(drItem.data["recmunitid"]));
                            ideaItem.AddEntry("recmunitname", drItem.data["recmunitname"]);
                            ideaItem.AddEntry("recmbid", double.Parse(drItem.data["recmbid"]));
                            ideaItem.AddEntry("recmwmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["recmwmatch"])));
                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 116)
                {
                    if (HasException)
                        return;
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.KeywordSuppliment;
                    idea.PackageType = AOPackageType.EffectDump;
                    idea.OptimizeType = OptimizeType.OptimizeKeywords;
                    idea.AddProperty("begindate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["begindate"]).ToString());
                    idea.AddProperty("enddate", AODownloadUtil.ConvertUnixTimeStampToDateTime(detailRes.commData["enddate"]).ToString());
                    idea.AddProperty("decrtype", resItem.data["decrtype"]);
                    idea.ID = resItem.opttypeid;
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            ideaItem = new AOKeywordIdeaItem(long.Parse(drItem.data["winfoid"]));
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("unitid", long.Parse(drItem.data["unitid"]));
                            ideaItem.AddEntry("unitname", drItem.data["unitname"]);
                            ideaItem.AddEntry("planid", long.Parse(drItem.data["planid"]));
                            ideaItem.AddEntry("planname", drItem.data["planname"]);
                            ideaItem.AddEntry("beginvalue", int.Parse(drItem.data["beginvalue"]));
                            ideaItem.AddEntry("endvalue", int.Parse(drItem.data["endvalue"]));
                            ideaItem.AddEntry("decr", int.Parse(drItem.data["decr"]));
                            ideaItem.AddEntry("recmbid", double.Parse(drItem.data["recmbid"]));
                            // reason is required here as in 203, and a row without it is skipped.
                            ideaItem.AddEntry("reason", int.Parse(drItem.data["reason"]));
                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }

                #endregion

                #region opttypeid 301-303, 401

                else if (resItem != null && resItem.opttypeid == 301) // 四大痛点
                {
                    if (HasException)
                        return;
                    idea = new AOKeywordIdea();
                    idea.ID = resItem.opttypeid;
                    idea.SuggestType = SuggestType.ExchangeKeyword;
                    idea.PackageType = AOPackageType.QualityOptimization;
                    idea.OptimizeType = OptimizeType.NewIdeaType_PainPoint;
                    // The summary's count value is kept on the idea as text, exactly as received.
                    idea.AddProperty("count", resItem.data["count"]);
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            // This loop has no cancellation check, so all returned rows are parsed
                            // even after a cancellation.
                            ideaItem = new AOKeywordIdeaItem(0L);
                            ideaItem.AddEntry("origshowword", drItem.data["origshowword"]);
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("recmplanid", long.Parse(drItem.data["recmplanid"]));
                            ideaItem.AddEntry("recmplanname", drItem.data["recmplanname"]);
                            ideaItem.AddEntry("recmunitid", long.Parse(drItem.data["recmunitid"]));
                            ideaItem.AddEntry("recmunitname", drItem.data["recmunitname"]);
                            ideaItem.AddEntry("recmwmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["recmwmatch"])));
                            ideaItem.AddEntry("recmbid", double.Parse(drItem.data["recmbid"]));
                            ideaItem.AddEntry("kwc", int.Parse(drItem.data["kwc"]));
                            ideaItem.AddEntry("dailypv", int.Parse(drItem.data["dailypv"]));
                            ideaItem.AddEntry("isfstscreen", int.Parse(drItem.data["isfstscreen"]));

                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 302) //添加创意
                {
                    if (HasException)
                        return;
                    idea = new AOUnitIdea();
                    idea.ID = resItem.opttypeid;
                    idea.SuggestType = SuggestType.NewUnitType;
                    idea.PackageType = AOPackageType.QualityOptimization;
                    idea.OptimizeType = OptimizeType.OptimizeCreative;
                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            // Rows are keyed by unitid and carry their plan and an ideaid that may
                            // be absent.
                            ideaItem = new AOUnitIdeaItem(long.Parse(drItem.data["unitid"]));
                            ideaItem.AddEntry("planid", long.Parse(drItem.data["planid"]));
                            ideaItem.AddEntry("planname", drItem.data["planname"]);
                            ideaItem.AddEntry("unitname", drItem.data["unitname"]);
                            long ideaid = -1L;
                            // An ideaid that cannot be parsed, such as an empty value, is stored
                            // as -1 rather than dropping the row.
                            if (!(long.TryParse(drItem.data["ideaid"], out ideaid)))
                            {
                                ideaid = -1L;
                            }
                            ideaItem.AddEntry("ideaid", ideaid);
                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 303) //提升质量度
                {
                    if (HasException)
                        return;
                    // An extra value whose quality converts to 0 produces no idea.
                    int quality = GetQuality(detailReq);
                    if (quality == 0)
                        return;
                    idea = new AOKeywordIdea();
                    idea.ID = resItem.opttypeid;
                    idea.SuggestType = SuggestType.NewUnitType;
                    idea.PackageType = AOPackageType.QualityOptimization;
                    idea.OptimizeType = OptimizeType.OptimizeQuality;
                    // Example: "11_word" converts to 13, which falls in [10,20), so startype is 1.
                    // "21_word" converts to 22, which falls outside that range, so startype is 2.
                    int startype = (quality >= 10 && quality < 20) ? 1 : 2;
                    // startype is stored on the idea as text, while each item stores the numeric
                    // quality as showqstat.
                    idea.AddProperty("startype", startype.ToString());

                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            ideaItem = new AOKeywordIdeaItem(long.Parse(drItem.data["winfoid"]));
                            ideaItem.AddEntry("showqstat", quality);
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("planid", long.Parse(drItem.data["planid"]));
                            ideaItem.AddEntry("planname", drItem.data["planname"]);
                            ideaItem.AddEntry("unitid", long.Parse(drItem.data["unitid"]));
                            ideaItem.AddEntry("unitname", drItem.data["unitname"]);

                            long ideaid = -1L;
                            if (!(long.TryParse(drItem.data["ideaid"], out ideaid)))
                            {
                                ideaid = -1L;
                            }
                            ideaItem.AddEntry("ideaid", ideaid);

                            // isopted is required, and the value keys that follow are optional and
                            // added only when present.
                            ideaItem.AddEntry("isopted", int.Parse(drItem.data["isopted"]));

                            if (drItem.data.ContainsKey("isdecr"))
                            {
                                ideaItem.AddEntry("isdecr", int.Parse(drItem.data["isdecr"]));
                            }
                            if (drItem.data.ContainsKey("beginvalue"))
                            {
                                ideaItem.AddEntry("beginvalue", int.Parse(drItem.data["beginvalue"]));
                            }
                            if (drItem.data.ContainsKey("endvalue"))
                            {
                                ideaItem.AddEntry("endvalue", int.Parse(drItem.data["endvalue"]));
                            }
                            if (drItem.data.ContainsKey("decr"))
                            {
                                ideaItem.AddEntry("decr", int.Parse(drItem.data["decr"]));
                            }
                            if (drItem.data.ContainsKey("beginshowq"))
                            {
                                ideaItem.AddEntry("beginshowq", int.Parse(drItem.data["beginshowq"]));
                            }
                            if (drItem.data.ContainsKey("endshowq"))
                            {
                                ideaItem.AddEntry("endshowq", int.Parse(drItem.data["endshowq"]));
                            }
                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem == null && detailReq.opttypeid == 401)
                {
                    if (HasException)
                        return;
                    // The idea ID comes from the request, because core words have no summary item.
                    idea = new AOCoreWordsIdea();
                    idea.ID = detailReq.opttypeid;
                    idea.SuggestType = SuggestType.KeywordOfCoreWords;
                    idea.PackageType = AOPackageType.CoreWords;
                    idea.OptimizeType = OptimizeType.Unknown;
                    AOIdeaManager aoIdeaMgr = AOIdeaEngine.Instance.GetAOIdeaManager(CurrentAccount);
                    // The region comes first from the response, then from the manager's current
                    // region, and otherwise defaults to "1".
                    if (detailRes.commData.ContainsKey("currentwregion"))
                    {
                        idea.AddProperty("currentwregion", detailRes.commData["currentwregion"]);
                    }
                    else if (aoIdeaMgr.CurrentRegionId != -1)
                    {
                        idea.AddProperty("currentwregion", aoIdeaMgr.CurrentRegionId.ToString());
                    }
                    else
                    {
                        idea.AddProperty("currentwregion", "1");
                    }

                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            ideaItem = new AOKeywordIdeaItem(long.Parse(drItem.data["winfoid"]));
                            ideaItem.AddEntry("showword", drItem.data["showword"]); //词
                            ideaItem.AddEntry("planid", long.Parse(drItem.data["planid"])); //计划ID
                            ideaItem.AddEntry("planname", drItem.data["planname"]); //计划名称
                            ideaItem.AddEntry("unitid", long.Parse(drItem.data["unitid"])); //推广组ID
                            ideaItem.AddEntry("unitname", drItem.data["unitname"]); //推广组名称
                            int showqstat = 0;
                            // showqstat is added only when it parses. All the keys that follow are
                            // required, and a missing one skips the row.
                            if (int.TryParse(drItem.data["showqstat"], out showqstat))
                            {
                                // Example: a raw showqstat of 11 is stored as 13, and 30 as 3. A
                                // code ConvertQuality does not list is stored as 0.
                                ideaItem.AddEntry("showqstat", ConvertQuality(showqstat)); //反哺值
                            }
                            ideaItem.AddEntry("reason", int.Parse(drItem.data["reason"])); //系统推荐原因
                            ideaItem.AddEntry("wmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["wmatch"]))); //匹配模式
                            ideaItem.AddEntry("noshowreason", int.Parse(drItem.data["noshowreason"])); //词状态
                            ideaItem.AddEntry("pausestat", int.Parse(drItem.data["pausestat"])); //暂停状态
                            ideaItem.AddEntry("wordid", long.Parse(drItem.data["wordid"])); //关键词ID
                            ideaItem.AddEntry("qdump", int.Parse(drItem.data["qdump"])); //关键词推广状态
                            long ideaid = -1L;
                            // A prefideaid that cannot be parsed is stored as -1, as ideaid is for
                            // 302 and 303.
                            if (!(long.TryParse(drItem.data["prefideaid"], out ideaid)))
                            {
                                ideaid = -1L;
                            }
                            ideaItem.AddEntry("prefideaid", ideaid); //推荐创意
                            ideaItem.AddEntry("provavgrank", int.Parse(drItem.data["provavgrank"])); //日均排名
                            ideaItem.AddEntry("paysum", double.Parse(drItem.data["paysum"])); //预计花费
                            ideaItem.AddEntry("clks", int.Parse(drItem.data["clks"])); //点击量
                            // bid, leftscreenbid, lefttopbid and invalidsearchbid are optional,
                            // while unitbid is required.
                            if (drItem.data.ContainsKey("bid"))
                            {
                                ideaItem.AddEntry("bid", double.Parse(drItem.data["bid"])); //关键词出价
                            }
                            ideaItem.AddEntry("unitbid", double.Parse(drItem.data["unitbid"])); //推广组出价
                            if (drItem.data.ContainsKey("leftscreenbid"))
                            {
                                ideaItem.AddEntry("leftscreenbid", double.Parse(drItem.data["leftscreenbid"])); //首屏左侧竞价
                            }
                            if (drItem.data.ContainsKey("lefttopbid"))
                            {
                                ideaItem.AddEntry("lefttopbid", double.Parse(drItem.data["lefttopbid"])); //首位置竞价
                            }
                            if (drItem.data.ContainsKey("invalidsearchbid"))
                            {
                                ideaItem.AddEntry("invalidsearchbid", double.Parse(drItem.data["invalidsearchbid"])); //无效检索竞价
                            }
                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }

                #endregion

                #region 添加新词

                else if (resItem != null && resItem.opttypeid == 501)
                {
                    if (HasException)
                        return;
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.ExchangeKeyword;
                    idea.PackageType = AOPackageType.AddWords;
                    idea.OptimizeType = OptimizeType.Unknown;
                    // Word-adding ideas keep the summary's optmd5, opttime and totals as text
                    // properties.
                    idea.AddProperty("optmd5", resItem.optmd5.ToString());
                    idea.AddProperty("opttime", resItem.opttime.ToString());
                    // totalnum and totalrecmnum are required in the summary data. A missing key
                    // throws before any row is read.
                    idea.AddProperty("totalnum", resItem.data["totalnum"]);
                    idea.AddProperty("totalrecmnum", resItem.data["totalrecmnum"]);
                    idea.ID = 501;

                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            ideaItem = new AOKeywordIdeaItem(0L);
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("recmunitid", long.Parse(drItem.data["recmunitid"]));
                            ideaItem.AddEntry("recmunitname", drItem.data["recmunitname"]);
                            ideaItem.AddEntry("recmplanid", long.Parse(drItem.data["recmplanid"]));
                            ideaItem.AddEntry("recmplanname", drItem.data["recmplanname"]);
                            ideaItem.AddEntry("recmbid", double.Parse(drItem.data["recmbid"]));
                            ideaItem.AddEntry("recmwmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["recmwmatch"])));
                            ideaItem.AddEntry("kwc", int.Parse(drItem.data["kwc"]));
                            ideaItem.AddEntry("dailypv", int.Parse(drItem.data["dailypv"]));
                            ideaItem.AddEntry("isfstscreen", int.Parse(drItem.data["isfstscreen"]));

                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 502)
                {
                    if (HasException)
                        return;
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.ExchangeKeyword;
                    idea.PackageType = AOPackageType.AddWords;
                    idea.OptimizeType = OptimizeType.Unknown;
                    idea.AddProperty("optmd5", resItem.optmd5.ToString());
                    idea.AddProperty("opttime", resItem.opttime.ToString());
                    idea.AddProperty("totalnum", resItem.data["totalnum"]);
                    idea.AddProperty("totalrecmnum", resItem.data["totalrecmnum"]);
                    idea.ID = 502;

                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            ideaItem = new AOKeywordIdeaItem(0L);
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("recmunitid", long.Parse(drItem.data["recmunitid"]));
                            ideaItem.AddEntry("recmunitname", drItem.data["recmunitname"]);
                            ideaItem.AddEntry("recmplanid", long.Parse(drItem.data["recmplanid"]));
                            ideaItem.AddEntry("recmplanname", drItem.data["recmplanname"]);
                            ideaItem.AddEntry("recmbid", double.Parse(drItem.data["recmbid"]));
                            ideaItem.AddEntry("recmwmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["recmwmatch"])));
                            ideaItem.AddEntry("kwc", int.Parse(drItem.data["kwc"]));
                            ideaItem.AddEntry("dailypv", int.Parse(drItem.data["dailypv"]));
                            ideaItem.AddEntry("isfstscreen", int.Parse(drItem.data["isfstscreen"]));

                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 503)
                {
                    if (HasException)
                        return;
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.ExchangeKeyword;
                    idea.PackageType = AOPackageType.AddWords;
                    idea.OptimizeType = OptimizeType.Unknown;
                    idea.AddProperty("optmd5", resItem.optmd5.ToString());
                    idea.AddProperty("opttime", resItem.opttime.ToString());
                    idea.AddProperty("totalnum", resItem.data["totalnum"]);
                    idea.AddProperty("totalrecmnum", resItem.data["totalrecmnum"]);
                    idea.ID = 503;

                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            ideaItem = new AOKeywordIdeaItem(0L);
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("recmunitid", long.Parse(drItem.data["recmunitid"]));
                            ideaItem.AddEntry("recmunitname", drItem.data["recmunitname"]);
                            ideaItem.AddEntry("recmplanid", long.Parse(drItem.data["recmplanid"]));
                            ideaItem.AddEntry("recmplanname", drItem.data["recmplanname"]);
                            ideaItem.AddEntry("recmbid", double.Parse(drItem.data["recmbid"]));
                            ideaItem.AddEntry("recmwmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["recmwmatch"])));
                            ideaItem.AddEntry("kwc", int.Parse(drItem.data["kwc"]));
                            ideaItem.AddEntry("dailypv", int.Parse(drItem.data["dailypv"]));
                            ideaItem.AddEntry("isfstscreen", int.Parse(drItem.data["isfstscreen"]));
                            // Type 503 is the only one of 501 to 504 that also requires
                            // origshowword.
                            ideaItem.AddEntry("origshowword", drItem.data["origshowword"]);

                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }
                else if (resItem != null && resItem.opttypeid == 504)
                {
                    if (HasException)
                        return;
                    idea = new AOKeywordIdea();
                    idea.SuggestType = SuggestType.ExchangeKeyword;
                    idea.PackageType = AOPackageType.AddWords;
                    idea.OptimizeType = OptimizeType.Unknown;
                    idea.AddProperty("optmd5", resItem.optmd5.ToString());
                    idea.AddProperty("opttime", resItem.opttime.ToString());
                    idea.AddProperty("totalnum", resItem.data["totalnum"]);
                    idea.AddProperty("totalrecmnum", resItem.data["totalrecmnum"]);
                    idea.ID = 504;

                    foreach (DetailResItem drItem in detailRes.detailresitems)
                    {
                        try
                        {
                            if (HasException)
                                return;
                            ideaItem = new AOKeywordIdeaItem(0L);
                            ideaItem.AddEntry("showword", drItem.data["showword"]);
                            ideaItem.AddEntry("recmunitid", long.Parse(drItem.data["recmunitid"]));
                            ideaItem.AddEntry("recmunitname", drItem.data["recmunitname"]);
                            ideaItem.AddEntry("recmplanid", long.Parse(drItem.data["recmplanid"]));
                            ideaItem.AddEntry("recmplanname", drItem.data["recmplanname"]);
                            ideaItem.AddEntry("recmbid", double.Parse(drItem.data["recmbid"]));
                            ideaItem.AddEntry("recmwmatch", AODownloadUtil.ConvertToKeywordMatchType(int.Parse(drItem.data["recmwmatch"])));
                            ideaItem.AddEntry("kwc", int.Parse(drItem.data["kwc"]));
                            ideaItem.AddEntry("dailypv", int.Parse(drItem.data["dailypv"]));
                            ideaItem.AddEntry("isfstscreen", int.Parse(drItem.data["isfstscreen"]));

                            idea.DataItems.Add(ideaItem);
                        }
                        catch
                        {
                            status = DownloadStatus.Failed;
                        }
                    }
                }

                #endregion

                // Core words ideas are always marked new. For the other types, IsNew is set only
                // when the summary's "isnew" value parses with bool.TryParse, which accepts "true"
                // or "false" in any case but not "1". Otherwise IsNew keeps its default.
                if (idea != null && idea.DataItems.Count > 0)
                {
                    // 401 is the core words id that BuildAOIdea assigns, and it is the only id
                    // checked here.
                    if (idea.ID == 401)
                    {
                        idea.IsNew = true;
                    }
                    else
                    {
                        bool isNew = false;
                        if (resItem != null && resItem.data.ContainsKey("isnew") && bool.TryParse(resItem.data["isnew"], out isNew))
                        {
                            idea.IsNew = isNew;
                        }
                    }

                    package.AddIdea(idea);
                }
            }
        }

        /// <summary>
        /// This returns the first package in the list whose type matches pkgid, or null if none
        /// matches.
        /// </summary>
        private AOPackage GetPackage(int pkgid)
        {
            // Any int can be cast to AOPackageType, so an unknown id simply finds no match and
            // returns null.
            AOPackageType pkgType = (AOPackageType)pkgid;
            // The list was filled before the workers started, and the workers only read it.
            foreach (AOPackage package in packages)
            {
                if (package.PackageType == pkgType)
                {
                    return package;
                }
            }
            return null;
        }

        /// <summary>
        /// This turns each compData entry of an opttypeid 303 summary into "extra" values, one
        /// detail request per value. Example: an entry with startype=1, word_cnt_11=4 and
        /// word_cnt_12=0 yields only "11_word". startype 1 looks at the 11, 12 and 13 counts, and
        /// startype 2 looks at the 21 and 23 counts. A non-numeric startype or count makes
        /// int.Parse throw, and the calling worker catches that and marks the download Failed.
        /// </summary>
        private List<string> ParseQualityAbsResItem(List<Dictionary<string, string>> absResItemData)
        {
            List<string> qualityData = new List<string>();

            foreach (Dictionary<string, string> singleData in absResItemData)
            {
                // An entry without startype, or with any value other than 1 or 2, adds nothing.
                if (singleData.ContainsKey("startype") && int.Parse(singleData["startype"]) == 1)
                {
                    if (singleData.ContainsKey("word_cnt_11") && int.Parse(singleData["word_cnt_11"]) > 0)
                    {
                        qualityData.Add("11_word");
                    }
                    if (singleData.ContainsKey("word_cnt_12") && int.Parse(singleData["word_cnt_12"]) > 0)
                    {
                        qualityData.Add("12_word");
                    }
                    if (singleData.ContainsKey("word_cnt_13") && int.Parse(singleData["word_cnt_13"]) > 0)
                    {
                        qualityData.Add("13_word");
                    }
                }
                // Only the 21 and 23 counts are checked, so a word_cnt_22 value adds nothing.
                if (singleData.ContainsKey("startype") && int.Parse(singleData["startype"]) == 2)
                {
                    if (singleData.ContainsKey("word_cnt_21") && int.Parse(singleData["word_cnt_21"]) > 0)
                    {
                        qualityData.Add("21_word");
                    }
                    if (singleData.ContainsKey("word_cnt_23") && int.Parse(singleData["word_cnt_23"]) > 0)
                    {
                        qualityData.Add("23_word");
                    }
                }
            }

            // The values follow compData order and can repeat when several entries report counts
            // for the same quality.
            return qualityData;
        }

        private int GetQuality(AoDetailRequest detailReq)
        {
            // The request must carry an extra value. A missing key throws, and the detail worker
            // marks the download Failed.
            string quality = detailReq.condition["extra"];
            int showq = 0;
            // Example: the extra value "13_word" has "_word" removed to leave 13, and
            // ConvertQuality then maps 13 to 11. Text that is not numeric after removing "_word"
            // returns 0, and BuildAOIdea treats 0 as no quality and builds no idea.
            if (int.TryParse(quality.Replace("_word", ""), out showq))
            {
                return showq = ConvertQuality(showq);
            }
            return showq;
        }

        private int ConvertQuality(int showq)
        {
            int quality = showq;

            // This maps between two quality code sets: 11↔13, 12 stays 12, 21→22, 23→21, 30→3. 22
            // and every unlisted code give 0, which callers treat as no usable quality.
            switch (quality)
            {
                case 11: return 13;
                case 12: return 12;
                case 13: return 11;
                case 21: return 22;
                // 22 gives 0, the same as an unlisted code, so a "22_word" extra would produce no
                // idea.
                case 22: return 0;
                case 23: return 21;
                // In the 401 path a raw showqstat of 30 is stored as 3. In the 303 branch, 3
                // counts as a usable quality and, being outside 10 to 19, gives startype 2.
                case 30: return 3;
                default: return 0;
            }
        }

        /// <summary>
        /// Rebuilds packages from a stored XML file instead of the service and hands each rebuilt
        /// package to the idea manager.
        /// </summary>
        private void LoadPackageFile(string filename)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, the document does not fetch external DTDs or entities while
            // loading.
            doc.XmlResolver = null;
            doc.Load(filename);
            // The run's package list is replaced, so later GetPackage and BuildAOIdea calls see
            // only the packages from this file.
            packages = new List<AOPackage>();
            // Selected from the document node, "package" matches only a root element with that
            // name, so a file yields at most one package.
            XmlNodeList nodes = doc.SelectNodes("package");
            foreach (XmlNode node in nodes)
            {
                LoadPackage(node);
            }
        }

        /// <summary>
        /// This rebuilds one package from a stored node. The package response, summary and details
        /// are kept as JSON text in content elements.
        /// </summary>
        private void LoadPackage(XmlNode node)
        {
            AoPackageResponse packageRes = null;
            // SelectSingleNode returns null when the content element is missing, and reading
            // InnerText then throws. Nothing in this method catches that.
            string packageContent = node.SelectSingleNode("content").InnerText;
            // The as cast yields null when deserialization does not produce an AoPackageResponse.
            packageRes = JSONUtil.DeSerialize(packageContent, typeof(AoPackageResponse)) as AoPackageResponse;
            // Only the first package item in the stored response is used.
            AOPackage package = CreateAOPackage(packageRes.aoPackageItems[0]);
            // The package goes into the list before any idea is built, because BuildAOIdea finds
            // it there by type.
            packages.Add(package);

            AoAbsResponse absRes = null;
            string absContent = node.SelectSingleNode("abstract/content").InnerText;
            absRes = JSONUtil.DeSerialize(absContent, typeof(AoAbsResponse)) as AoAbsResponse;
            foreach (AbsResItem absResItem in absRes.absresitems)
            {
                // Every stored summary item is replayed, whatever its status or problem flag,
                // while the online path fetches details only for finished items with a problem.
                BuildAOIdea(node, packageRes.aoPackageItems[0], absResItem);
            }

            package.LastUpdateTime = DateTime.Now;
            package.Status = AOPackageStatus.DownLoadCompleted;
            AOIdeaManager aoIdeaMgr = AOIdeaEngine.Instance.GetAOIdeaManager(CurrentAccount);
            // Registration here has no cancellation check and adds no timer counter entry.
            aoIdeaMgr.AddPackage(package);
        }

        /// <summary>
        /// Finds the stored detail responses for one summary item by XPath and passes each one to
        /// the online BuildAOIdea with a null detail request.
        /// </summary>
        private void BuildAOIdea(XmlNode pkgnode, AoPackageItem pkgItem, AbsResItem resItem)
        {
            int opttypeid = resItem.opttypeid;
            string content = string.Empty;
            AoDetailResponse detailRes = null;
            // Stored details for plan-based types are matched by opttypeid and planid. A plan with
            // no stored detail is skipped.
            if (opttypeid == 103 || opttypeid == 104 || opttypeid == 202)
            {
                foreach (Dictionary<string, string> planData in resItem.compData)
                {
                    string planId = planData["planid"];
                    // XPath: detail[@opttypeid=resItem.opttypeid and @planid=planid]/content
                    string xpath = string.Format("detail[@opttypeid={0} and @planid={1}]/content", opttypeid, planId);
                    // Example: opttypeid 103 and planid 42 select detail[@opttypeid=103 and
                    // @planid=42]/content. The values are inserted without quotes, so the
                    // attributes are compared as numbers.
                    if (pkgnode.SelectSingleNode(xpath) != null)
                    {
                        content = pkgnode.SelectSingleNode(xpath).InnerText;
                        detailRes = JSONUtil.DeSerialize(content, typeof(AoDetailResponse)) as AoDetailResponse;
                        // planData supplies the plan fields exactly as it does on the online path,
                        // so plan-based ideas are rebuilt one plan at a time.
                        BuildAOIdea(pkgItem, resItem, detailRes, null, planData);
                    }
                }
            }
            else
            {
                // XPath: detail[@opttypeid=resItem.opttypeid]/content
                string xpath = string.Format("detail[@opttypeid={0}]/content", opttypeid);
                // A summary item with no stored detail produces no idea.
                if (pkgnode.SelectSingleNode(xpath) == null)
                    return;

                content = pkgnode.SelectSingleNode(xpath).InnerText;
                detailRes = JSONUtil.DeSerialize(content, typeof(AoDetailResponse)) as AoDetailResponse;
                // Non-plan types use only the first matching detail node, so each summary item
                // yields at most one idea.
                BuildAOIdea(pkgItem, resItem, detailRes, null, null);
            }
        }
        #endregion
    }
}
