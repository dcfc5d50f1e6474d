/*
 * Keeps one shared manager that tracks the current user and current account and routes object
 * queries, loads and monitor refreshes to a data service built for the account that owns each
 * object. Changing the current account clears the report cache, records the account with the login
 * manager and reloads the account's descendants, either inline or on the task runner while the
 * caller waits. Object queries first resolve the owning account from the parent node; the
 * date-range overload also fetches a report once and hands the data service a callback that looks
 * up each object's performance. The per-account Beidou tip flag and the performance lists are read
 * through this same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;
using System.Linq.Expressions;
using GarveRel.PhoenixManagementObjects;
using System.Threading;
using GarveRel.Shared;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Report;
using System.Windows.Forms;
using System.Collections;
using GarveRel.OptionConfig;
using GarveRel.DataAccess;
using GarveRel.SEMObjectManagement.Beidou;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 对 SEMObject 的管理器主类
    /// </summary>
    public sealed partial class SEMObjectManagementManager : SEMManagementManagerBase, ISEMObjectManagementExt, ISEMObjectManagement
    {
        //-------------------------------------
        #region member field
        private Dictionary<long, bool> beidouNeedTip = new Dictionary<long, bool>();
        /// <summary>
        /// Per-account flag kept in beidouNeedTip and keyed by the current account's ID; with no
        /// current account the getter returns true and the setter does nothing.
        /// </summary>
        public bool BeidouNeedTip
        {
            get
            {
                if (this.currentAccount == null)
                {
                    return true;
                }

                bool ret = true;
                
                // If the account already has an entry, its stored value is returned as is.
                if (this.beidouNeedTip.TryGetValue(this.currentAccount.ID, out ret))
                {
                    return ret;
                }
                else
                {
                    // On the first read for an account, true is stored, so later reads return the
                    // same default until the setter changes it.
                    this.beidouNeedTip.Add(this.currentAccount.ID, true);
                    return true;
                }
            }
            set
            {
                if (this.currentAccount == null)
                {
                    return;
                }

                if (this.beidouNeedTip.ContainsKey(this.currentAccount.ID))
                {
                    this.beidouNeedTip[this.currentAccount.ID] = value;
                }
                else
                {
                    this.beidouNeedTip.Add(this.currentAccount.ID, value);
                }
            }
        }

        /// <summary>
        /// Passes straight through to ServiceDataManager's list; the manager keeps no copy of its
        /// own.
        /// </summary>
        public List<SEMObjectPerfBase> PerformanceAdData
        {
            get
            {
                return ServiceDataManager.PerformanceAdData;
            }
        }

        public List<SEMObjectPerfBase> PerformanceKwData
        {
            get
            {
                return ServiceDataManager.PerformanceKwData;
            }
        }
        public List<SEMObjectPerfBase> DateAccountPerformance
        {
            get
            {
                return ServiceDataManager.PerformanceDateAccount;
            }
        }

        /// <summary>
        /// The single shared instance, created lazily by GetUniqueInstance and cleared by
        /// SetManagerNull.
        /// </summary>
        private static SEMObjectManagementManager _uniqueInstance = null;
        #endregion

        //-------------------------------------
        #region public properties/event
        public EventHandler<CurrentAccountEventArg> currentAccountChanged;
        #endregion

        //-------------------------------------
        #region constructor
        private SEMObjectManagementManager(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {

        }

        /// <summary>
        /// Shortcut that always asks for the instance with the general service container; if the
        /// instance already exists, that container is not used.
        /// </summary>
        public static SEMObjectManagementManager Manager
        {
            get
            {
                return GetUniqueInstance(SEMObjectServicesContainer.GeneralServiceContainer);
            }
        }

        /// <summary>
        /// Double-checked locking on syncObject means only one instance is built even if threads
        /// race, and the provider argument only matters on the call that creates it.
        /// </summary>
        public static SEMObjectManagementManager GetUniqueInstance(IServiceProvider serviceProvider)
        {
            if (_uniqueInstance == null)
            {
                lock (syncObject)
                {
                    if (_uniqueInstance == null)
                    {
                        _uniqueInstance = new SEMObjectManagementManager(serviceProvider);
                    }
                }
            }
            return _uniqueInstance;
        }


        /// <summary>
        /// 清空服务容器，重设provider，文件夹导入使用
        /// </summary>
        /// <param name="provider"></param>
        public void SetManagerProvider(IServiceProvider provider)
        {
            // Replaces the provider for later data service creation and clears changeService, so
            // nothing from the previous provider is left in that field.
            serviceProvider = provider;
            changeService = null;
        }

        public static void SetManagerNull()
        {
            // After this, the next Manager or GetUniqueInstance call builds a new instance with
            // whatever provider it is given.
            _uniqueInstance = null;
        }
        #endregion

        //-------------------------------------
        #region ISEMObjectManagement Members
        //对象库设置当前用户

        public bool isPhoenixEditor { get; private set; }

        private SEMUserBase currentUser = null;

        public SEMUserBase CurrentUser
        {
            get
            {
                return currentUser;
            }
            set
            {
                currentUser = value;
            }
        }
        private SEMAccountBase currentAccount = null;

        //被CommandService调用,for对话框 层次
        public event EventHandler<CurrentAccountEventArg> CurrentAccountChanged
        {
            add { this.currentAccountChanged += value; }
            remove { this.currentAccountChanged -= value; }
        }

        /// <summary>
        /// With no current account there is nothing to ask ServiceDataManager about, so NoData is
        /// reported.
        /// </summary>
        public SEMObjectTreeState CurrentState
        {
            get
            {
                if (this.currentAccount != null)
                    return ServiceDataManager.GetCurrentAccountState(this.currentAccount);
                else
                    return SEMObjectTreeState.NoData;
            }
        }

        /// <summary>
        /// When true, a Beidou account switch reloads on the calling thread instead of through the
        /// task runner.
        /// </summary>
        public bool IsNowLoading { get; set; }

        /// <summary>
        /// 设置当前管理的客户、加载该客户的Account
        /// </summary>
        public SEMAccountBase CurrentAccount
        {
            get
            {
                return this.currentAccount;
            }
            set
            {
                // Assigning the account that is already current does nothing: no cache clear, no
                // reload and no CurrentAccountChanged event.
                if (this.currentAccount != value)
                {
                    // Cached report data belongs to the old account, so it is dropped before
                    // switching.
                    PhoenixReportService.Manager.RemoveAllCache();

                    // The login manager keeps separate Beidou and Phoenix current accounts; only
                    // the one that matches the editor mode is set.
                    if (!SEMObjectServicesContainer.IsPhoenixEditor)
                        LoginManager.Manager.CurrentBeidouAccount = value;
                    else
                        LoginManager.Manager.CurrentPhoenixAccount = value;

                    // The field is updated before any reload step runs, and it is reset to null
                    // below if the background load fails.
                    this.currentAccount = value;
                    
                   // 后台加载SEMAccount,如果加载完统一通知外部更新界面(form)
                    Exception exc = null;

                    if (!SEMObjectServicesContainer.IsPhoenixEditor)
                    {
                        if (value != null)
                        {
                            // Runs only in Beidou mode for a non-null account, before the
                            // descendants are loaded.
                            BeidouMobileWhiteListService.Instance.UpdateAccountIsMobileList(value);
                            if (this.IsNowLoading)//用户指定了激活，不应该异步加载，否则逻辑会失败
                            {
                                this.ReloadAccountDescendants();
                            }
                            else
                            {
                                //加载Account详细数据
                                AutoResetEvent autoEventLoadUsers = new AutoResetEvent(false);
                                // The load runs on the task runner with a progress message, but
                                // the setter still blocks on autoEventLoadUsers until it finishes,
                                // so callers see a synchronous switch.
                                TaskRunner.TaskRunnerInstance.RunAction(() =>
                                {
                                    try
                                    {
                                        TaskRunner.TaskRunnerInstance.ReportMessage(null, "正在加载数据...");
                                        TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                                        try
                                        {
                                            this.ReloadAccountDescendants();
                                        }
                                        catch (Exception ex)
                                        {
                                            // The exception is held instead of escaping the task,
                                            // so it can be rethrown on the thread that set the
                                            // property.
                                            exc = ex;
                                        }
                                        TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                                    }
                                    finally
                                    {
                                        // Setting the event in finally releases WaitOne even if
                                        // the progress calls throw; without it the setter would
                                        // wait forever.
                                        autoEventLoadUsers.Set();
                                    }
                                }, false, true, true);

                                autoEventLoadUsers.WaitOne();
                            }

                            // On a failed load the current account is set back to null and the
                            // error is rethrown, so CurrentAccountChanged is not fired.
                            if (exc != null)
                            {
                                this.currentAccount = null;
                                throw exc;
                            }
                        }
                        else
                        {
                            // A null Beidou account skips the whitelist update and the background
                            // task but still reloads.
                            this.ReloadAccountDescendants();
                        }
                    }
                    else
                    {
                        // In Phoenix editor mode the reload always runs inline, whatever
                        // IsNowLoading says.
                        this.ReloadAccountDescendants();
                    }

                    //引发CurrentAccountChanged事件 
                    EventUtils.Fire(currentAccountChanged, null, new CurrentAccountEventArg(value));


                }

                

            }
        }

        /// <summary>
        /// Changes the account and notifies listeners but, unlike the CurrentAccount setter, skips
        /// the cache clear, the login manager update and the reload.
        /// </summary>
        public void SetCurrentAccountWithoutReload(SEMAccountBase account)
        {
            if (this.currentAccount != account)
            {
                this.currentAccount = account;
                EventUtils.Fire(currentAccountChanged, null, new CurrentAccountEventArg(account));
            }
        }

        /// <summary>
        /// Only changes the field; no event, cache clear or reload takes place.
        /// </summary>
        public void SetCurrentAccountWithoutEventFire(SEMAccountBase account)
        {
            if (this.currentAccount != account)
            {
                this.currentAccount = account;
            }
        }

        /// <summary>
        /// Builds a data service for the given Phoenix account and loads its business data in full.
        /// </summary>
        public void LoadAccountDescendants(PhoenixAccount account)
        {
            DataService serv = DataServiceFactroy.CreateDataService(account, serviceProvider);

            serv.Business.Load();

            LogUtil.Info("End of LoadAccountDescendants");
        }

        /// <summary>
        /// 报表页卡。为解决账户源数据丢失问题，去报表改为独立进行数据加载
        /// </summary>
        /// <param name="account"></param>
        public void EnsureDataLoaded(SEMAccountBase account)
        {
            // A null account is logged and ignored rather than passed to the factory.
            if (account == null)
            {
                LogUtil.Error("EnsureDataLoaded: Account is null!!");
                return;
            }

            DataService serv = DataServiceFactroy.CreateDataService(account, serviceProvider);
            serv.Business.EnsureDataLoaded();
        }

        /// <summary>
        /// Returns an empty list for a null or leaf parent, and also when no owning account can be
        /// found.
        /// </summary>
        public List<SEMObjectBase> GetChildObjects(SEMObjectBase parent, SEMObjectDetailType childtype, Expression<Func<SEMObjectBase, bool>> searchPredicate)
        {
            List<SEMObjectBase> objectsToRet = new List<SEMObjectBase>();
            if(parent == null || parent.IsLeafObject)
                return objectsToRet;
            SEMAccountBase account = null;
            // A Phoenix user node has no account above it, so its first child is taken as the
            // account.
            if (parent.ObjectDetailType == SEMObjectDetailType.PhoenixUser)
            {
                account = parent.Children.First() as SEMAccountBase;
            }
            else
            {
                account = parent.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
            }
            if (account == null)
            {
                return objectsToRet;
            }
            // The search predicate and child type go to the data service query unchanged.
            objectsToRet = DataServiceFactroy.CreateDataService(account, serviceProvider).Query.GetChildObjects(parent, childtype, searchPredicate);
            return objectsToRet;
        }


        /// <summary>
        /// The parent must not be null, because its ObjectType is read right away.
        /// </summary>
        public SEMObjectResultChunk<SEMObjectBase> GetObjects(SEMObjectBase parent, int start, int count, SEMObjectFilter filter)
        {
            SEMAccountBase account = null;
            // For a user node that has children, the current account is used when set, else the
            // first child cast to an account; any other node walks up to its Account ancestor.
            if (parent.ObjectType == SEMObjectType.User && parent.Children != null && parent.Children.Count > 0)
            {
                //这是备选手段。在客户视图进行客户搜索的时候，父节点上areaId等外键条件为空，无法定位其账户，改为
                //使用当前账户
                account = currentAccount ?? parent.Children.FirstOrDefault() as SEMAccountBase;
            }
            else
            {
                account = parent.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
            }
            
            // With no account the chunk is empty: zero totals, a null list and a null wrapper.
            if (account == null)
            {
                return new SEMObjectResultChunk<SEMObjectBase>(0, 0, null, null);
            }
            // Display sites are not served by this overload, so it returns an empty list without
            // querying.
            if (filter != null && filter.ObjectDetailType == SEMObjectDetailType.BeidouDisplaySite)
            {
                return new SEMObjectResultChunk<SEMObjectBase>(0, 0, new List<BeidouDisplaySite>(), null);
            }
            SEMObjectCommandResult<SEMObjectBase> result = DataServiceFactroy.CreateDataService(account, serviceProvider).Query.GetObjects(parent, start, count, filter);
            //以上两行代码不应该一块调用在一个方法里，封装的太死板了，不利于SEMObjectManagementManager内部的继续的多功能调用。

            CommandResultWrapper<SEMObjectBase> resultWrapper = new CommandResultWrapper<SEMObjectBase>(result, SEMObjectServicesContainer.GeneralServiceContainer);
            // The chunk carries the total count, the returned count, the wrapped list and the
            // wrapper itself, which is built on the general service container.
            return new SEMObjectResultChunk<SEMObjectBase>(result.TotalCount, result.ResultCount, resultWrapper.Result, resultWrapper);
        } 

        /// <summary>
        /// Does nothing for a null or empty sequence; otherwise the account is taken from the first
        /// object, so all objects are expected to share it.
        /// </summary>
        public void BuildMonitorForObjects(IEnumerable<SEMObjectBase> result) 
        {
            if (result == null || result.Count() <= 0)
            {
                return;
            }
            SEMAccountBase account = result.First().GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
            if (account == null)
            {
                // Falls back to the current account when the first object has no Account ancestor.
                account = this.currentAccount;
            }
            DataServiceFactroy.CreateDataService(account, serviceProvider).Update.RefreshMonitorObjects(result);
        }

        /// <summary>
        /// 获取客户组下面的子对象集合
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="start">默认值为0</param>
        /// <param name="count">默认值为-1，即返回所有的满足条件的记录</param>
        /// <returns></returns>
        public SEMObjectResultChunk<SEMObjectBase> GetObjects(
            SEMObjectBase parent, int start, int count, SEMObjectFilter filter,
            DistributionTypes type, DateTime startDate, DateTime endDate)
        {
            // Account resolution matches the four-argument overload: the current account or the
            // first child for user nodes, the Account ancestor otherwise.
            SEMAccountBase account = null;
            if (parent.ObjectType == SEMObjectType.User && parent.Children != null && parent.Children.Count > 0)
            {
                //这是备选手段。在客户视图进行客户搜索的时候，父节点上areaId等外键条件为空，无法定位其账户，改为
                //使用当前账户
                account = currentAccount ?? parent.Children.FirstOrDefault() as SEMAccountBase;
            }
            else
            {
                account = parent.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
            }

            if (account == null)
            {
                return new SEMObjectResultChunk<SEMObjectBase>(0, 0, null, null);
            }


            
            SEMObjectCommandResult<SEMObjectBase> result = null;

            //对象库的查询结果添加推广信息的方法回调
            Func<SEMObjectBase, SEMObjectSimplePerfBase> semObjectReportCallback = null;

            //计算调用方法的参数(数据范围)
            if (SEMObjectServicesContainer.IsPhoenixEditor)
            {
                Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase> reportDict;
                PhoenixReportService reportService = PhoenixReportService.Manager;
                // With no filter, the default child type for the parent's detail type decides
                // which report to fetch.
                SEMObjectDetailType childType = filter == null
                    ? ObjectTypeToViewMappingUtility.GetDefaultChildType(parent.ObjectDetailType)
                    : filter.ObjectDetailType;
                // The child type is mapped to a performance type, and the Phoenix report for that
                // type and date range is fetched once into reportDict.
                SEMObjectPerformanceType performanceType = SEMObjectPerformanceTypeUtils.GetCorrespondingPerformanceType(childType);
                reportService.QueryDateRangeReport(performanceType, startDate, endDate, out reportDict);
                // The callback runs per returned object and yields null when no report dictionary
                // was produced.
                semObjectReportCallback = obj =>
                    {
                        if (reportDict == null)
                        {
                            return null;
                        }
                        return PhoenixReportService.GetSEMObjectReport(obj, reportDict);
                    };
            }
            else
            {
                Dictionary<ReportObjectKey, SEMObjectSimplePerfBase> reportDict;
                SEMObjectDetailType childType = filter == null
                    ? ObjectTypeToViewMappingUtility.GetDefaultChildType(parent.ObjectDetailType)
                    : filter.ObjectDetailType;
                // Unlike the Phoenix branch, the Beidou query also takes the parent node along
                // with the child type and date range.
                ReportFacade.Facade.QueryDateRangeReport(startDate, endDate, parent, childType, out reportDict);
                semObjectReportCallback = obj =>
                    {
                        if (reportDict == null)
                        {
                            return null;
                        }
                        return ReportFacade.Facade.GetSEMObjectReport(obj, reportDict);
                    }; 
                // Display sites are checked after the report query so that its reportDict can go
                // to BeidouDisplayMaterialManager, which answers in place of the data service.
                if (childType == SEMObjectDetailType.BeidouDisplaySite)
                {
                    return BeidouDisplayMaterialManager.GetDisplayMaterial(filter, parent, startDate, endDate, reportDict);
                }
            }

            // The data service attaches each object's performance through the callback while
            // paging with start and count.
            result = DataServiceFactroy.CreateDataService(account, serviceProvider).Query
                .GetObjectWithReport(parent, start, count, filter,semObjectReportCallback );
            //以上两行代码不应该一块调用在一个方法里，封装的太死板了，不利于SEMObjectManagementManager内部的继续的多功能调用。

            CommandResultWrapper<SEMObjectBase> resultWrapper = new CommandResultWrapper<SEMObjectBase>(result, SEMObjectServicesContainer.GeneralServiceContainer);
            return new SEMObjectResultChunk<SEMObjectBase>(result.TotalCount, result.ResultCount, resultWrapper.Result, resultWrapper);
        }

        /// <summary>
        /// 获取客户/组/词组下的指定对象类型的分页对象列表
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <param name="objectType"></param>
        /// <returns></returns>
        public SEMObjectResultChunk<SEMObjectBase> GetObjects(SEMObjectBase parent, SEMObjectDetailType objectType, int start, int count)
        {
            // Builds a filter from an empty string and the given type and uses the four-argument
            // overload, so no report data is attached.
            return GetObjects(parent, start, count, new SEMObjectFilter("", objectType));
        }
        #endregion // end of ISEMObjectManagement Members
        //-------------------------------------
    }
}
