/*
 * Manages the plugin lifecycle for the editor. It installs plugins from folders or zip archives,
 * checks and enables them at startup, hosts them in a local loader and in a restricted AppDomain,
 * and answers their data requests against EditorManager. The single instance is built lazily: the
 * constructor installs any zips left in the temporary plugin folder, then Initialize reconciles
 * the shared PluginConfig, applies pending states and creates both loaders. Every state change
 * saves the config and calls Reload, which unloads the plugin domain and runs Initialize again.
 * Plugin requests enter through MessageProc, one at a time under a lock, and go to Get, Update,
 * Create or Delete. Updating takes two steps: CheckUpdatePlugin scans the temporary folder and
 * sets canUpdate, then UpdatePlugin installs the zips and reloads once.
 */
using System.IO;
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using System.Net.Sockets;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using GarveRel.PluginInterface;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.LocationManagement;
using GarveRel.Shared;
using System.Deployment.Application;
using GarveRel.Shared.TraceManage;
using Microsoft.Win32;

namespace GarveRel.PluginManagement
{
    /// <summary>
    /// 插件管理器提供插件的安装、卸载、使用插件支持等功能。                                                                            
    /// </summary>
    public class PluginManager : PluginManagerBase
    {
        #region define constants
        /// <summary>
        /// 插档file的后辍
        /// </summary>
        private const string CONFIG_POSTFIX = "xml";
        #endregion

        #region define private fields
        /// <summary>
        /// 当前对象实例
        /// </summary>
        private static PluginManager instance = null;
        /// <summary>
        /// Guards only the creation of the singleton in Instance. It is a separate object from
        /// interfaceSyncObj, which serializes plugin requests.
        /// </summary>
        private static object syncObj = new object();

        /// <summary>
        /// 插件消息处理同步对象
        /// </summary>
        private static object interfaceSyncObj = new object();

        /// <summary>
        /// Holds plugin infos read from the xml configs in the temporary plugin folder. It starts
        /// as an empty list, so the first Initialize reads those files and deletes them.
        /// UpdateIntial sets it to null, and CheckUpdatePlugin replaces it with newly read entries.
        /// </summary>
        private List<PluginInfo> updatePluginInfos = new List<PluginInfo>();

        /// <summary>
        /// 可否更新插件
        /// </summary>
        private bool canUpdate;

        /// <summary>
        /// 可更新插件zip包地址
        /// </summary>
        private string[] updatePluginZips;

        /// <summary>
        /// 可用于RemoteLoader处理的消息码
        /// </summary>
        private readonly List<PluginMessageCode> RemoteLoaderValidMsgCodes;

        /// <summary>
        /// 插件完全信任Assembly
        /// </summary>
        private readonly List<string> FullTrustAssemblyNames = new List<string>()
        {
            "GarveRel.exe",
        };

        /// <summary>
        /// 本地插件加载对象
        /// </summary>
        private LocalLoader localLoader;

        /// <summary>
        /// 远程插件加载对象
        /// </summary>
        private RemoteLoader remoteLoader;

        /// <summary>
        /// 远程插件domain
        /// </summary>
        private AppDomain remotePluginDomain;

        /// <summary>
        /// sponsor对象
        /// </summary>
        private SponsorshipManager sponsor;
        #endregion
        #region define events
        /// <summary>
        /// 当插件有更新操作后，触发此事件
        /// </summary>
        public event EventHandler PluginChanged;

        /// <summary>
        /// 远程AppDomain发生未处理的异常后，触发的事件
        /// </summary>
        public event EventHandler RemoteAppDomainUnhandledException;
        #endregion

        #region define delegate
        /// <summary>
        /// 插件更新检查委托
        /// </summary>
        public Func<bool> CheckUpdate;

        /// <summary>
        /// 插件是否在更新
        /// </summary>
        public Action<bool> Updating;

        /// <summary>
        /// 当插件更新后
        /// </summary>
        public Action Updated;
        #endregion

        #region .ctor
        private PluginManager()
        {
            // Every PluginMessageCode value is allowed for the remote loader.
            // InitializeRemoteLoader hands this list over.
            this.RemoteLoaderValidMsgCodes = new List<PluginMessageCode>();
            // The foreach unboxes each enum value as int, which requires int as the enum's
            // underlying type. Each value is cast back to PluginMessageCode before it is stored.
            foreach (int code in Enum.GetValues(typeof(PluginMessageCode)))
            {
                this.RemoteLoaderValidMsgCodes.Add((PluginMessageCode)code);
            }

            // Created once per manager and kept for its lifetime. Reload and Initialize do not
            // replace it.
            this.sponsor = new SponsorshipManager();

            // Both folders must exist before the zip scan below, because Directory.GetFiles throws
            // on a missing directory.
            LocationUtils.EnsureDirectory(LocationInstance.PathPluginPlugins);
            LocationUtils.EnsureDirectory(LocationInstance.PathPluginTempPlugins);

            //<插件plugin main process>前一个版本的插件安装至临时插件plugins目录下,需要转移至正式路径,并删掉该文件夹
            string[] tempPluginZips = Directory.GetFiles(LocationInstance.PathPluginTempPlugins, "*.zip",
                    SearchOption.TopDirectoryOnly);
            // Zips left in the temporary folder by an earlier run are installed here, before the
            // first Initialize.
            if (tempPluginZips != null && tempPluginZips.Length > 0)
            {
                foreach (var tempPluginZipPath in tempPluginZips)
                {
                    // isReload is false because Reload calls instance.Initialize, and the static
                    // instance is still null while the constructor runs. The Instance getter calls
                    // Initialize afterwards. A zip that fails to install stays in the folder and
                    // is tried again on the next construction.
                    bool success = this.InstallPluginFromZip(tempPluginZipPath, false);
                    if (success)
                    {
                        System.IO.File.Delete(tempPluginZipPath);
                    }
                }
            }

            // CheckUpdatePlugin reads this flag to decide whether a single update may install at
            // once.
            this.PluginRunning = false;
        }
        #endregion

        #region define public properties
        /// <summary>
        /// 获取PluginManager 类的唯一实例
        /// </summary>
        public static PluginManager Instance
        {
            get
            {
                // Double-checked locking. The outer test skips the lock once the instance exists.
                // The inner test stops two threads that both passed the outer test from building
                // two managers.
                if (instance == null)
                {
                    lock (syncObj)
                    {
                        if (instance == null)
                        {
                            // instance is assigned before Initialize runs. This lets Initialize,
                            // and any Reload it triggers, reach the manager through the static
                            // field.
                            instance = new PluginManager();
                            instance.Initialize();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// 获取当前所有local plugins，此属性在调用Initialize方法后才有值
        /// </summary>
        public List<PluginDecorator> LocalPlugins
        {
            get
            {
                // Returns null, not an empty list, while Initialize has not created the local
                // loader.
                if (this.localLoader == null)
                {
                    return null;
                }
                else
                {
                    return this.localLoader.Plugins;
                }
            }
        }

        /// <summary>
        /// 获取当前所有remote plugins，此属性在调用Initialize方法后才有值
        /// </summary>
        public List<PluginDecorator> RemotePlugins
        {
            get
            {
                // Also stays null when Initialize failed before InitializeRemoteLoader, because
                // Initialize catches and only logs its errors.
                if (this.remoteLoader == null)
                {
                    return null;
                }
                else
                {
                    return this.remoteLoader.Plugins;
                }
            }
        }

        /// <summary>
        /// 插件信息
        /// </summary>
        public List<PluginInfo> PluginInfos
        {
            get
            {
                // This is the live list owned by PluginConfig. The manager's own methods change
                // this same list and then call PluginConfig.Instance.Save.
                return PluginConfig.Instance.PluginInfos;
            }
        }

        /// <summary>
        /// 标识插件是否在后台工作
        /// </summary>
        public bool PluginRunning
        {
            get;
            set;
        }
        #endregion

        #region define public method
        /// <summary>
        /// 主界面通知插件事件
        /// </summary>
        /// <param name="notification"></param>
        public void NotifyPlugins(PluginNotification notification)
        {
            // Requires Initialize to have created both loaders. The local loader is notified
            // before the remote one.
            this.localLoader.NotifyPlugin(notification);
            this.remoteLoader.NotifyPlugin(notification);
        }

        /// <summary>
        /// 插件消息从插件数据传过来后的处理函数，插件数据据此函数向主程序请求相应的数据
        /// </summary>
        /// <returns></returns>
        public override PluginResult MessageProc(PluginMessage message)
        {
            PluginResult pluginResult = null;
            // All plugin requests from both loaders pass through this one static lock. As a
            // result, the editor reads and writes that plugins request run one at a time.
            lock (interfaceSyncObj)
            {
                try
                {
                    // Every request needs a selected account. Without one, the result carries no
                    // data and a single NoAccountSelected error with object id 0.
                    if (EditorManager.Instance.CurrentAccount == null)
                    {
                        List<PluginError> pluginErrs = new List<PluginError>();
                        pluginErrs.Add(new PluginError(0, PluginErrorType.NoAccountSelected, null));
                        PluginResult result = new PluginResult(null, false, null, pluginErrs);
                        return result;
                    }

                    // Codes outside these four groups throw NotImplementedException. The catch
                    // below turns that into a failed result holding the exception.
                    switch (message.MessageCode)
                    {
                        case PluginMessageCode.Request_GetMaterialSelected:
                        case PluginMessageCode.Request_GetPhoenixUser:
                        case PluginMessageCode.Request_GetAccountData:
                        case PluginMessageCode.Request_GetCampaignData:
                        case PluginMessageCode.Request_GetAdgroupData:
                        case PluginMessageCode.Request_GetKeywordData:
                        case PluginMessageCode.Request_GetAdData:
                            pluginResult = this.Get(message);
                            break;
                        case PluginMessageCode.Response_SetCampaignData:
                        case PluginMessageCode.Response_SetAdgroupData:
                        case PluginMessageCode.Response_SetKeywordData:
                        case PluginMessageCode.Response_SetAddata:
                            pluginResult = this.Update(message);
                            break;
                        case PluginMessageCode.Request_CreateCampaign:
                        case PluginMessageCode.Request_CreateAdgroup:
                        case PluginMessageCode.Request_CreateAd:
                        case PluginMessageCode.Request_CreateKeyword:
                            pluginResult = this.Create(message);
                            break;
                        case PluginMessageCode.Request_DeleteCampaign:
                        case PluginMessageCode.Request_DeleteAdgroup:
                        case PluginMessageCode.Request_DeleteAd:
                        case PluginMessageCode.Request_DeleteKeyword:
                            pluginResult = this.Delete(message);
                            break;
                        default:
                            throw new NotImplementedException();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the handlers becomes a failed result carrying the
                    // exception instead of reaching the plugin. This includes null parameters,
                    // wrong casts and editor errors.
                    pluginResult = new PluginResult(null, false, ex);
                }
            }

            return pluginResult;
        }

        /// <summary>
        /// 从本地编辑器获取相关素材数据
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private PluginResult Get(PluginMessage message)
        {
            // The as-cast gives null for any other parameter type. The next line then throws, and
            // MessageProc reports the failure.
            PluginGetParameter param = message.Parameter as PluginGetParameter;
            long id = 0;
            bool includePerf = param.IncludePerf;
            DateTime startDate = param.StartDate;
            DateTime endDate = param.EndDate;

            PluginResult pluginResult = null;
            switch (message.MessageCode)
            {
                case PluginMessageCode.Request_GetAdgroupData:
                case PluginMessageCode.Request_GetKeywordData:
                case PluginMessageCode.Request_GetAdData:
                    // Only the three child-level requests take a parent id. The unboxing cast
                    // accepts only a boxed long, so a boxed int or a list ends with
                    // ParentObjectIdIsNotCorrect.
                    try
                    {
                        id = (long)param.Objects;
                    }
                    catch
                    {
                        List<PluginError> pluginErrs = new List<PluginError>();
                        pluginErrs.Add(new PluginError(0, PluginErrorType.ParentObjectIdIsNotCorrect, null));
                        return new PluginResult(0, false, null, pluginErrs);
                    }
                    break;
            }

            // Each branch asks EditorManager for data, passing the performance flag and date range
            // where used, and converts the editor objects into plugin entities.
            switch (message.MessageCode)
            {
                case PluginMessageCode.Request_GetPhoenixUser:
                    PhoenixUser user = EditorManager.Instance.GetCurrentLoginUser();
                    pluginResult = new PluginResult(PluginUtil.ConvertToPluginEntity(user), true);
                    break;
                case PluginMessageCode.Request_GetAccountData:
                    PhoenixAccount pa = EditorManager.Instance.GetCurAccount(includePerf, startDate, endDate);
                    pluginResult = new PluginResult(PluginUtil.ConvertToPluginEntity(pa, param.IncludePerf), true);
                    break;
                case PluginMessageCode.Request_GetCampaignData:
                    List<PhoenixCampaign> lstCamp = EditorManager.Instance.GetCampaigns(includePerf, startDate, endDate);
                    pluginResult = new PluginResult(PluginUtil.ConvertToPluginEntities(lstCamp, param.IncludePerf), true);
                    break;
                case PluginMessageCode.Request_GetAdgroupData:
                    List<PhoenixAdGroup> lstAdGroup = EditorManager.Instance.GetAdGroups(id, includePerf, startDate, endDate);
                    pluginResult = new PluginResult(PluginUtil.ConvertToPluginEntities(lstAdGroup, param.IncludePerf), true);
                    break;
                case PluginMessageCode.Request_GetKeywordData:
                    List<PhoenixOrderItem> lstKeyword = EditorManager.Instance.GetKeywords(id, includePerf, startDate, endDate);
                    pluginResult = new PluginResult(PluginUtil.ConvertToPluginEntities(lstKeyword, param.IncludePerf), true);
                    break;
                case PluginMessageCode.Request_GetAdData:
                    List<PhoenixAd> lstAd = EditorManager.Instance.GetAds(id, includePerf, startDate, endDate);
                    pluginResult = new PluginResult(PluginUtil.ConvertToPluginEntities(lstAd, param.IncludePerf), true);
                    break;
                // Returns the editor's current selection. The detail type of the first selected
                // object is applied to the whole list. A missing or empty selection is converted
                // with type Unknown.
                case PluginMessageCode.Request_GetMaterialSelected:
                    List<SEMObjectBase> lstSelObjs = null;
                    if (EditorManager.Instance.SelectedObjects != null)
                    {
                        lstSelObjs = EditorManager.Instance.SelectedObjects.SEMObjects;
                    }
                    SEMObjectDetailType type = SEMObjectDetailType.Unknown;
                    if (lstSelObjs != null && lstSelObjs.Count > 0)
                    {
                        type = lstSelObjs[0].ObjectDetailType;
                    }
                    pluginResult = new PluginResult(PluginUtil.ConvertToPluginEntities(lstSelObjs, type), true);
                    break;
                default:
                    throw new NotImplementedException();
            }

            return pluginResult;
        }

        /// <summary>
        /// 将素材数据更新到本地编辑器中
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private PluginResult Update(PluginMessage message)
        {
            PluginUpdateParameter param = message.Parameter as PluginUpdateParameter;
            // Objects must be a List<PluginMaterialBase> itself. Any other type gives null, and
            // the method returns a saved result with null ids and null errors.
            List<PluginMaterialBase> lstPmb = param.Objects as List<PluginMaterialBase>;
            List<string> propertyNames = null;
            PluginResult pluginResult = null;
            List<long> results = null;
            bool isSaved = false;
            List<PluginError> pluginErrs = null;

            // The message code selects the editor object type. A code with no mapping throws, and
            // MessageProc reports it.
            SEMObjectDetailType objType = PluginUtil.ConvertToEditorObjType(message.MessageCode);
            if (objType == SEMObjectDetailType.Unknown)
            {
                throw new NotImplementedException();
            }

            if (lstPmb != null)
            {
                // Null entries are removed first. This way index 0 below is a real item, and every
                // entry can be converted or read for its ID.
                lstPmb.RemoveAll(item => item == null);
            }

            // Requested names are filtered to the ones the first item allows for update, keeping
            // the request's order. For example, a request of Name and X against Name and Status
            // leaves only Name. With no request, all updatable names are used. With no items,
            // propertyNames stays null.
            if (lstPmb != null && lstPmb.Count > 0 && param.PropertyNames != null)
            {
                //剔除无效的PropertyName
                List<string> validPropertyNames = lstPmb[0].GetUpdatePropertyNames();
                propertyNames = param.PropertyNames.FindAll(item => validPropertyNames.Contains(item));
            }
            else if (lstPmb != null && lstPmb.Count > 0)
            {
                propertyNames = lstPmb[0].GetUpdatePropertyNames();
            }

            switch (objType)
            {
                // Campaigns go through full entity conversion, which carries only the chosen
                // properties. An item that cannot be converted yields null in the list, plus a
                // NotFound error keyed by its ID.
                case SEMObjectDetailType.PhoenixCampaign:
                    if (lstPmb != null && lstPmb.Count > 0)
                    {
                        List<PluginError> conErrors = new List<PluginError>();
                        results = EditorManager.Instance.Update(
                            lstPmb.ConvertAll<SEMObjectBase>(item =>
                            {
                                SEMObjectBase campaign = PluginUtil.ConvertToPhoenixEntity(item, SEMObjectDetailType.PhoenixCampaign, propertyNames);
                                if (campaign == null)
                                {
                                    conErrors.Add(new PluginError(item.ID, PluginErrorType.NotFound, item.ID.ToString()));
                                }
                                return campaign;
                            })
                            , SEMObjectDetailType.PhoenixCampaign, propertyNames, out pluginErrs);
                        // Conversion errors are appended to the list returned by
                        // EditorManager.Update. AddRange needs that list to be non-null.
                        if (conErrors.Count > 0)
                        {
                            pluginErrs.AddRange(conErrors);
                        }
                    }
                    break;
                // Ad groups, keywords and ads are updated by ID, together with a property/value
                // dictionary built from the items, rather than as converted entities.
                case SEMObjectDetailType.PhoenixAdGroup:
                case SEMObjectDetailType.PhoenixKeyword:
                case SEMObjectDetailType.PhoenixAd:
                    if (lstPmb != null && lstPmb.Count > 0)
                    {
                        results = EditorManager.Instance.Update(
                            lstPmb.ConvertAll<long>(item => item.ID)
                            , objType, propertyNames, PluginUtil.GenerateObjectNameValueDic(lstPmb, propertyNames), out pluginErrs);
                    }
                    break;
            }
            // isSaved is true whenever this point is reached, even with no items. Failures appear
            // only in pluginErrs.
            isSaved = true;
            pluginResult = new PluginResult(results, isSaved, null, pluginErrs);
            return pluginResult;
        }

        /// <summary>
        /// 创建素材到本地编辑器
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private PluginResult Create(PluginMessage message)
        {
            // A parameter of another type gives null, and the first use below throws. MessageProc
            // reports that failure.
            PluginCreateParameter param = message.Parameter as PluginCreateParameter;

            List<SEMObjectBase> results = null;
            List<long> resultIds = null;
            List<PluginError> pluginErrs = null;
            bool isSaved = false;
            PluginResult pluginResult = null;

            List<PluginMaterialBase> lstPmb = param.Objects as List<PluginMaterialBase>;

            SEMObjectDetailType editorObjType;
            SEMObjectDetailType editorObjParentType;
            // Each create code maps to an object type and its parent type in the chain account,
            // campaign, ad group, then ad or keyword.
            switch (message.MessageCode)
            {
                case PluginMessageCode.Request_CreateCampaign:
                    editorObjType = SEMObjectDetailType.PhoenixCampaign;
                    editorObjParentType = SEMObjectDetailType.PhoenixAccount;

                    // New campaigns always go under the current account, overriding any ParentId
                    // the plugin sent. The other types use the ParentId as given.
                    param.ParentId = EditorManager.Instance.CurrentAccount.ID;

                    break;
                case PluginMessageCode.Request_CreateAdgroup:
                    editorObjType = SEMObjectDetailType.PhoenixAdGroup;
                    editorObjParentType = SEMObjectDetailType.PhoenixCampaign;

                    break;
                case PluginMessageCode.Request_CreateAd:
                    editorObjType = SEMObjectDetailType.PhoenixAd;
                    editorObjParentType = SEMObjectDetailType.PhoenixAdGroup;

                    break;
                case PluginMessageCode.Request_CreateKeyword:
                    editorObjType = SEMObjectDetailType.PhoenixKeyword;
                    editorObjParentType = SEMObjectDetailType.PhoenixAdGroup;

                    break;
                default:
                    throw new NotImplementedException();
            }

            if (lstPmb != null && lstPmb.Count > 0)
            {
                // Incoming IDs are overwritten by list position before the property/value
                // dictionary is built. For example, three items get 0, 1 and 2.
                for (int i = 0; i < lstPmb.Count; i++)
                {
                    lstPmb[i].ID = i;
                }
                // Property names are filtered against the first item's create names. A null
                // request stays null. The same filter runs twice, once for EditorManager and once
                // for the dictionary, and both give the same list.
                results = EditorManager.Instance.Create(param.ParentId, editorObjType, editorObjParentType,
                    this.GetValidPropertyNames(param.PropertyNames, lstPmb[0].GetCreatePropertyNames())
                    , PluginUtil.GenerateObjectNameValueDic(lstPmb, this.GetValidPropertyNames(param.PropertyNames, lstPmb[0].GetCreatePropertyNames())),
                     out pluginErrs);
                // The returned IDs are read from the created editor objects, in the order
                // EditorManager returns them.
                resultIds = results.ConvertAll<long>(item => item.ID);
            }

            isSaved = true;

            // An empty error list is normalised to null, as Delete does.
            if (pluginErrs == null || pluginErrs.Count == 0)
            {
                pluginErrs = null;
            }

            pluginResult = new PluginResult(resultIds, isSaved, pluginErrs);

            //记录使用跟踪日志
            TraceUtils.GetInstance().TraceClickActionPlugIn(2081, 1);
            // Usage is recorded after the result is built. There is one fixed record, then a
            // second one carrying the created count for campaigns, ad groups or keywords. Ads get
            // no second record.
            switch (editorObjType)
            {
                case SEMObjectDetailType.PhoenixCampaign:
                    // resultIds is null when no items were given, and is counted as 0.
                    TraceUtils.GetInstance().TraceClickActionPlugIn(2082, Convert.ToUInt32(resultIds == null ? 0 : resultIds.Count));                    
                    break;
                case SEMObjectDetailType.PhoenixAdGroup:
                    TraceUtils.GetInstance().TraceClickActionPlugIn(2083, Convert.ToUInt32(resultIds == null ? 0 : resultIds.Count));
                    break;
                case SEMObjectDetailType.PhoenixKeyword:
                    TraceUtils.GetInstance().TraceClickActionPlugIn(2084, Convert.ToUInt32(resultIds == null ? 0 : resultIds.Count));                    
                    break;
            } 
            
            return pluginResult;
        }

        /// <summary>
        /// 从本地编辑器中删除相关素材（包括：account、campaign、adgroup、ads、keyword等）
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private PluginResult Delete(PluginMessage message)
        {
            PluginDeleteParameter param = message.Parameter as PluginDeleteParameter;
            Dictionary<long, SEMObjectDetailType> objSource = new Dictionary<long, SEMObjectDetailType>();
            List<long> results = new List<long>();
            List<PluginError> pluginErrs = null;
            // An unmapped code leaves the map empty. The empty map is still passed to
            // EditorManager.Delete.
            SEMObjectDetailType editorObjType = PluginUtil.ConvertToEditorObjType(message.MessageCode);

            if (editorObjType != SEMObjectDetailType.Unknown)
            {
                // Only a List<long> is accepted. Any other object leaves the map empty.
                List<long> objIds = param.Objects as List<long>;
                if (objIds != null && objIds.Count > 0)
                {
                    foreach (long objId in objIds)
                    {
                        // Duplicate IDs collapse into one key, so each object is requested for
                        // deletion once. For example, 5, 5, 7 become two entries.
                        objSource[objId] = editorObjType;
                    }
                }
            }

            results = EditorManager.Instance.Delete(objSource, out pluginErrs);
            // pluginErrs must come back non-null from EditorManager.Delete. An empty list is
            // reported as null.
            if (pluginErrs.Count == 0)
            {
                pluginErrs = null;
            }
            return new PluginResult(results, true, pluginErrs);
        }

        /// <summary>
        /// 获取合法PropertyName集合
        /// </summary>
        /// <param name="propertyNames"></param>
        /// <param name="validPropertyNames"></param>
        /// <returns></returns>
        private List<string> GetValidPropertyNames(List<string> propertyNames, List<string> validPropertyNames)
        {
            // Null means no filter was requested and is passed through as null. Otherwise the
            // request's order is kept and names outside validPropertyNames are dropped.
            if (propertyNames == null)
            {
                return null;
            }
            List<string> retPropertyNames = new List<string>();
            foreach (var item in propertyNames)
            {
                if (validPropertyNames.Contains(item))
                {
                    retPropertyNames.Add(item);
                }
            }
            return retPropertyNames;
        }

        /// <summary>
        /// 将文件内容写入到指定的文件中
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileContent"></param>
        /// <returns></returns>
        private bool WriteFile(string filePath, byte[] fileContent)
        {
            // Stream the file to disk
            using (FileStream output = new FileStream(filePath,
                FileMode.CreateNew, FileAccess.Write))
            {
                // FileMode.CreateNew makes the open throw if the file already exists, so an
                // existing file is never overwritten. Null or empty content still leaves a new,
                // empty file.
                if (fileContent != null && fileContent.Length > 0)
                {
                    output.Write(fileContent, 0, fileContent.Length);
                }
            }

            // Returns true whenever no exception occurred. Exceptions from the open or the write
            // reach the caller.
            return true;
        }

        /// <summary>
        /// 放置一个新的WorkItem到执行队列
        /// </summary>
        public void QueueWorItem()
        {
        }
        #endregion

        #region define private method
        /// <summary>
        /// 初始化插件管理器
        /// </summary>
        private void Initialize()
        {
            //检查PluginInfo的正确性，删除不正确的文件，重置需要状态（ToBeInstalled或ToBeUninstalled）
            try
            {
                // Initialize also runs from Reload, so it repeats the constructor's directory
                // check.
                LocationUtils.EnsureDirectory(LocationInstance.PathPluginPlugins);

                // The count is read again on each pass, and i is decremented after each RemoveAt,
                // so the entry that shifts into slot i is not skipped. For example, removing index
                // 2 of 5 leaves i at 1. The loop then moves to index 2, which now holds the former
                // index 3.
                for (int i = 0; i < PluginConfig.Instance.PluginInfos.Count; i++)
                {
                    PluginInfo pluginInfo = PluginConfig.Instance.PluginInfos[i];
                    try
                    {
                        // Uninstalling happens only here. UninstallPlugin just marks the state,
                        // and this pass removes the entry and deletes its folder with all
                        // contents.
                        if (pluginInfo.State == PluginState.ToBeUninstalled)
                        {
                            //删除config中信息
                            PluginConfig.Instance.PluginInfos.RemoveAt(i);

                            //删除插件文件
                            if (Directory.Exists(pluginInfo.Directory))
                            {
                                Directory.Delete(pluginInfo.Directory, true);
                            }

                            i--;
                        }
                        else
                        {
                            //md5校验
                            if (!this.ValidAssembly(pluginInfo))
                            {
                                //删除config中信息
                                PluginConfig.Instance.PluginInfos.RemoveAt(i);

                                //删除插件文件
                                if (Directory.Exists(pluginInfo.Directory))
                                {
                                    Directory.Delete(pluginInfo.Directory, true);
                                }

                                i--;

                                continue;
                            }

                            Version miniVersion = new Version(pluginInfo.MinClientVersion.Substring(0, pluginInfo.MinClientVersion.LastIndexOf('.')));
                            Version maxVersion = new Version(pluginInfo.MaxClientVersion.Substring(0, pluginInfo.MaxClientVersion.LastIndexOf('.')));
                            Version curVersion = new Version(Versions.Build.Substring(0,Versions.Build.LastIndexOf('.')));

                            //将ToBeInstalled-》Enabled,Enabled保持
                            if (pluginInfo.State == PluginState.ToBeInstalled)
                            {
                                // Newly installed plugins become enabled here. Enabled and
                                // Disabled entries keep their state.
                                pluginInfo.State = PluginState.Enabled;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An error on one entry is logged, and the loop continues with the next
                        // one.
                        ExceptionHandler.LogError(ex);
                    }
                }

                // Update configs are the xml files directly in the temporary plugin folder.
                string[] tempPluginConfigPaths = Directory.GetFiles(LocationInstance.PathPluginTempPlugins, "*." + CONFIG_POSTFIX,
                        SearchOption.TopDirectoryOnly);

                //<插件plugin main process>插件自动升级不能依赖于用户手动去进行升级操作，即使编辑器未激活，但用户在使用编辑器，应该能对插件进行升级
                if (this.updatePluginInfos == null || this.updatePluginInfos.Count == 0)
                {
                    try
                    {
                        // ReadConfig returns null when there are no files. The check below treats
                        // null as no update.
                        this.updatePluginInfos = this.ReadConfig(tempPluginConfigPaths, true);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.LogError(ex);
                    }
                }
                else
                {
                    if (tempPluginConfigPaths != null && tempPluginConfigPaths.Length > 0)
                    {
                        foreach (var tempPluginConfigPath in tempPluginConfigPaths)
                        {
                            if (System.IO.File.Exists(tempPluginConfigPath))
                            {
                                System.IO.File.Delete(tempPluginConfigPath);
                            }
                        }
                    }
                }
                int iUpdatePluginCount = 0;

                if (updatePluginInfos != null && updatePluginInfos.Count > 0)
                {
                    foreach (var info in this.updatePluginInfos)
                    {
                        // A match needs the same id, name, version and assembly name. A config
                        // whose version differs from the stored one therefore matches nothing
                        // here.
                        PluginInfo curMemInfo = PluginConfig.Instance.PluginInfos.Find(x => x.Id == info.Id
                            && x.Name.Equals(info.Name)
                            && x.Version.Equals(info.Version) && x.AssemblyName.Equals(info.AssemblyName));

                        // Equals decides whether the stored entry differs from the update config.
                        // Only entries that differ are counted and changed.
                        if (curMemInfo != null && !curMemInfo.Equals(info))
                        {
                            iUpdatePluginCount++;

                            //说明该插件已经升级
                            Version miniClientVersion = new Version(info.MinClientVersion.Substring(0, info.MinClientVersion.LastIndexOf('.')));
                            Version maxClientVersion = new Version(info.MaxClientVersion.Substring(0, info.MaxClientVersion.LastIndexOf('.')));
                            Version curClientVersion = new Version(Versions.DisplayVersionNumber);

                            // Outside the range the plugin is disabled. Inside the range it keeps
                            // its state, so this step never re-enables a plugin.
                            if (curClientVersion.CompareTo(miniClientVersion) < 0 || curClientVersion.CompareTo(maxClientVersion) > 0)
                            {
                                //插件版本不对
                                curMemInfo.State = PluginState.Disabled;
                            }

                            //<插件plugin main process> 除插件状态外，需要更新config中其他信息
                            curMemInfo.Description = info.Description;
                            // Description, category and version bounds are copied from the update
                            // config. State is left as set above.
                            curMemInfo.Category = info.Category;
                            curMemInfo.MinClientVersion = info.MinClientVersion;
                            curMemInfo.MaxClientVersion = info.MaxClientVersion;
                        }
                    }
                }

                // Logs how many stored entries differed from their update configs.
                LogUtil.Info("插件config更新：" + iUpdatePluginCount);
                // All removals, state changes and metadata copies made by this pass are saved
                // together, before the loaders are created.
                PluginConfig.Instance.Save();

                // The local loader is built before the remote one. Each gets this manager and the
                // shared config before Load.
                this.InitializeLocalLoader();

                // Under network (ClickOnce) deployment the deployment data directory is used,
                // otherwise the application base directory, with trailing backslashes trimmed. The
                // plugin domain may read only this folder and the customer settings folder.
                string appDataPath = ApplicationDeployment.IsNetworkDeployed ? ApplicationDeployment.CurrentDeployment.DataDirectory.TrimEnd(new char[] { '\\' })
                    : AppDomain.CurrentDomain.BaseDirectory.TrimEnd(new char[] { '\\' });
                //以后需要插件调用编辑器dll,需要发布目录和AppData（用户数据文件夹,那里有config）
                this.InitializeRemoteLoader(new List<string> { LocationInstance.PathCustomerSetting, appDataPath });
            }
            catch (Exception ex)
            {
                // Any failure outside the per-entry loop is only logged. The loaders created so
                // far stay, and the missing ones leave LocalPlugins or RemotePlugins returning
                // null.
                ExceptionHandler.LogError(ex);
            }
        }

        /// <summary>
        /// 初始化插件管理器中的Local插件齐
        /// </summary>
        private void InitializeLocalLoader()
        {
            // A new local loader is created on every Initialize, replacing the previous one.
            this.localLoader = new LocalLoader();
            this.localLoader.SetManager(this);
            this.localLoader.SetPluginConfig(PluginConfig.Instance);
            this.localLoader.Load();
        }

        /// <summary>
        /// 初始化插件管理器中的Remote插件集
        /// </summary>
        private void InitializeRemoteLoader(List<string> validFolderPaths)
        {
            List<string> fullTrustAssemblyPaths = this.FullTrustAssemblyNames.ConvertAll<string>(
                        item => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, item));
            this.remotePluginDomain = this.CreatePluginAppDomain(validFolderPaths, fullTrustAssemblyPaths);
            // The remote loader is created inside the plugin domain and used through a proxy, so
            // the calls below cross the domain boundary. The type name string must match
            // RemoteLoader's full name.
            this.remoteLoader = this.remotePluginDomain.CreateInstanceAndUnwrap(typeof(RemoteLoader).Assembly.FullName,
                "GarveRel.PluginManagement.RemoteLoader") as RemoteLoader;
            // The remote loader gets the manager, then the allowed message codes, then the config,
            // and only then loads.
            this.remoteLoader.SetManager(this);
            this.remoteLoader.SetValidMessageCodes(this.RemoteLoaderValidMsgCodes);
            this.remoteLoader.SetPluginConfig(PluginConfig.Instance);
            this.remoteLoader.Load();
        }

        /// <summary>
        /// 创建插件的AppDomain，如果validFolderPaths为null，则认为是可信的
        /// </summary>
        /// <param name="validFolderPaths">可信文件物理路径</param>
        /// <param name="fullTrustAssemblyNames">完全信任Assembly集合</param>
        public AppDomain CreatePluginAppDomain(List<string> validFolderPaths, List<string> fullTrustAssemblyNames)
        {
            PermissionSet permissionSet;
            // A null folder list gives unrestricted permissions. Otherwise the domain gets only
            // execution, plus read and path discovery on each listed folder.
            if (validFolderPaths == null)
            {
                permissionSet = new PermissionSet(PermissionState.Unrestricted);
            }
            else
            {
                permissionSet = new PermissionSet(PermissionState.None);
                permissionSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.Execution));
                foreach (string validFolderPath in validFolderPaths)
                {
                    permissionSet.AddPermission(new FileIOPermission(FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery, validFolderPath));
                }
            }

            // ApplicationBase is the host's base directory, so the domain resolves assemblies from
            // the same place. DisallowCodeDownload stops the domain from downloading assemblies.
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            setup.DisallowCodeDownload = true;

            // The listed assemblies are granted full trust by strong name inside the partial-trust
            // domain. CreateStrongName throws for an assembly that is not strongly named, which
            // aborts domain creation.
            AppDomain appDomain = AppDomain.CreateDomain("PluginAppDomain",
                AppDomain.CurrentDomain.Evidence,
                setup,
                permissionSet, fullTrustAssemblyNames != null ? fullTrustAssemblyNames.ConvertAll<StrongName>(item => this.CreateStrongName(item)).ToArray() : null);
            // Unhandled exceptions in this domain are logged, reported and followed by a Reload.
            appDomain.UnhandledException += this.RemoteAppDomain_UnhandledException;

            return appDomain;
        }

        /// <summary>
        /// 创建强命名
        /// </summary>
        /// <param name="assemblyFileName">该参数指定程序集的完整路径</param>
        /// <returns></returns>
        public StrongName CreateStrongName(string assemblyFileName)
        {
            // A null or empty name throws ArgumentNullException with the parameter name
            // "assembly".
            if (string.IsNullOrEmpty(assemblyFileName))
            {
                throw new System.ArgumentNullException("assembly");
            }
            Assembly hostAssembly;
            // A name ending in .dll or .exe is loaded reflection-only from that path, so none of
            // its code can run. Anything else is treated as an assembly display name and loaded
            // normally. The suffix test is case-sensitive, so a path ending in .EXE goes to
            // Assembly.Load.
            if (assemblyFileName.EndsWith(".dll") || assemblyFileName.EndsWith(".exe"))
            {
                hostAssembly = Assembly.ReflectionOnlyLoadFrom(assemblyFileName);
            }
            else
            {
                hostAssembly = Assembly.Load(assemblyFileName);
            }

            System.Reflection.AssemblyName assemName = hostAssembly.GetName();
            byte[] publicKeyBlob = assemName.GetPublicKey();
            // A strong name needs a public key, so an assembly without one throws.
            if (publicKeyBlob == null || publicKeyBlob.Length == 0)
            {
                throw new System.InvalidOperationException("Assembly is not strongly named");
            }
            StrongNamePublicKeyBlob keyBlob = new StrongNamePublicKeyBlob(publicKeyBlob);
            // The strong name ties the public key to the assembly's simple name and exact version.
            return new StrongName(keyBlob, assemName.Name, assemName.Version);
        }

        /// <summary>
        /// 远程AppDomain出现未处理的异常后，做的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoteAppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The cast requires the exception object to be an Exception.
            Exception ex = (Exception)e.ExceptionObject;
            ExceptionHandler.LogError(ex);

            //通知发生未处理异常
            if (this.RemoteAppDomainUnhandledException != null)
            {
                // Handlers receive the original sender and event args. After they run, Reload
                // unloads this domain and rebuilds both loaders.
                this.RemoteAppDomainUnhandledException(sender, e);
            }

            //重新加载插件集
            this.Reload();
        }

        /// <summary>
        /// 加载前校验插件文件是否被篡改
        /// </summary>
        /// <param name="pluginInfo"></param>
        /// <returns></returns>
        private bool ValidAssembly(PluginInfo pluginInfo)
        {
            // With the sandbox switch on, every plugin passes without hashing.
            if (!PhoenixSandBoxSwitcher.UseSandBox)
            {
                try
                {
                    string md5 = string.Empty;

                    // Only the main assembly file is hashed and compared with the Md5 recorded at
                    // install.
                    md5 = PluginUtil.GetFileMd5Hash(Path.Combine(pluginInfo.Directory, pluginInfo.AssemblyName));

                    if (md5 == pluginInfo.Md5)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // If the hash cannot be computed, for example because the file is missing, the
                    // error is logged and the plugin is treated as valid.
                    ExceptionHandler.LogError(ex);
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 从文件夹中安装插件
        /// </summary>
        /// <param name="pluginFolderPath">插件文件夹物理路径</param>
        /// <returns>成功与否的状态</returns>
        public bool InstallPluginFromFolder(string pluginFolderPath)
        {
            // This overload reloads and raises PluginChanged after a successful install.
            return this.InstallPluginFromFolder(pluginFolderPath, true);
        }

        /// <summary>
        /// 从文件夹安装插件
        /// </summary>
        /// <param name="pluginFolderPath"></param>
        /// <param name="isReload"></param>
        /// <returns></returns>
        public bool InstallPluginFromFolder(string pluginFolderPath, bool isReload)
        {
            // A missing folder returns false without logging.
            if (!Directory.Exists(pluginFolderPath))
            {
                return false;
            }

            bool result = true;
            try
            {
                #region Check the config plugin info
                PluginInfo newPluginInfo = null;
                // The folder must contain config.xml, and only the first Plugin element found
                // anywhere in it is read. A missing or malformed file throws, is logged, and gives
                // false.
                XElement rootXml = XElement.Load(Path.Combine(pluginFolderPath, "config.xml"));
                var plugins = rootXml.Descendants("Plugin");
                if (plugins != null && plugins.Count() > 0)
                {
                    var pluginXml = plugins.ElementAt(0);
                    newPluginInfo = PluginInfo.CreateFromXml(pluginXml.ToString());
                }

                if (newPluginInfo == null)
                {
                    // A config without a usable Plugin element fails the installation.
                    throw new Exception("plugin.config is not correct.");
                }
                #endregion

                #region uninstall old plugin
                // When an installed entry has the same id and an older version, it is marked
                // ToBeUninstalled and removed at the next Initialize. When the installed version
                // is equal or newer, the method returns true without copying; for example,
                // installed 1.2 against a package 1.2 changes nothing. Version parsing needs two
                // to four numeric parts.
                foreach (var oldPluginInfo in PluginConfig.Instance.PluginInfos)
                {
                    if (oldPluginInfo.Id == newPluginInfo.Id)
                    {
                        Version oldVer = new Version(oldPluginInfo.Version);
                        Version newVer = new Version(newPluginInfo.Version);

                        if (newVer > oldVer)
                        {
                            oldPluginInfo.State = PluginState.ToBeUninstalled;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
                #endregion

                #region install new plugin
                string pluginFolderName = string.Empty;
                string newPluginDir = string.Empty;

                // A fresh GUID folder name is drawn until no directory of that name exists.
                do
                {
                    pluginFolderName = Guid.NewGuid().ToString();
                    newPluginDir = Path.Combine(LocationInstance.PathPluginPlugins, pluginFolderName);
                }
                while (Directory.Exists(newPluginDir));

                Directory.CreateDirectory(newPluginDir);

                // The package folder is copied into the new plugin directory.
                PluginUtil.CopyDirectory(pluginFolderPath, newPluginDir, true);

                // The entry stays ToBeInstalled until the next Initialize enables it. The Md5
                // recorded here is what ValidAssembly later compares against.
                newPluginInfo.State = PluginState.ToBeInstalled;
                newPluginInfo.Directory = newPluginDir;
                newPluginInfo.Md5 = PluginUtil.GetFileMd5Hash(Path.Combine(newPluginInfo.Directory, newPluginInfo.AssemblyName));
                PluginConfig.Instance.PluginInfos.Add(newPluginInfo);
                // The new entry is saved before any Reload, so the Initialize that Reload runs
                // sees it.
                PluginConfig.Instance.Save();
                #endregion

                //重新加载插件
                if (isReload)
                {
                    // With isReload false, the caller must reload later, as the constructor and
                    // UpdatePlugin do.
                    this.Reload();

                    if (this.PluginChanged != null)
                    {
                        this.PluginChanged(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception makes the result false and is logged.
                result = false;
                ExceptionHandler.LogError(ex);
            }

            return result;
        }

        /// <summary>
        /// 从zip文件包中安装插件
        /// </summary>
        /// <param name="pluginZipFilePath">插件zip存档文件物理路径</param>
        /// <returns>成功与否的状态</returns>
        public bool InstallPluginFromZip(string pluginZipFilePath, bool isReload)
        {
            // The path must be non-empty, end in .zip (case-sensitive) and exist. Otherwise the
            // method returns false.
            if (string.IsNullOrEmpty(pluginZipFilePath))
            {
                return false;
            }

            if (!pluginZipFilePath.EndsWith(".zip"))
            {
                return false;
            }

            if (!System.IO.File.Exists(pluginZipFilePath))
            {
                return false;
            }

            bool result = true;
            string extractDir = string.Empty;
            try
            {
                string pluginZipDestinationPath = Path.GetDirectoryName(pluginZipFilePath);
                // For C:\tmp\Foo.zip, luindex points at the last backslash and pluginZipFileName
                // becomes Foo.
                int luindex = pluginZipFilePath.LastIndexOf(Path.DirectorySeparatorChar);
                string pluginZipFileName = pluginZipFilePath.Substring(luindex + 1, pluginZipFilePath.Length - (luindex + 1) - ".zip".Length);
                string zipRandomPath = string.Empty;

                // Extraction goes into a new GUID-named folder next to the zip.
                do
                {
                    zipRandomPath = Guid.NewGuid().ToString();
                    extractDir = Path.Combine(pluginZipDestinationPath, zipRandomPath);
                }
                while (Directory.Exists(extractDir));

                using (ZipStorer zip = ZipStorer.Open(pluginZipFilePath, FileAccess.Read))
                {
                    // 读取存储库目录信息
                    List<ZipStorer.ZipFileEntry> dir = zip.ReadCentralDir();

                    if (dir != null && dir.Count > 0)
                    {
                        // The root ends with exactly one separator, so a sibling folder whose name
                        // merely starts with the same GUID fails the prefix test.
                        string extractRoot = Path.GetFullPath(extractDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        foreach (ZipStorer.ZipFileEntry entry in dir)
                        {
                            // Each entry path is resolved to a full path. An entry that resolves
                            // outside the extraction root, such as ..\a.dll, or that fails to
                            // extract, stops extraction and the install.
                            string entryPath = Path.GetFullPath(Path.Combine(extractDir, entry.FilenameInZip));
                            if (!entryPath.StartsWith(extractRoot, StringComparison.OrdinalIgnoreCase)
                                || !zip.ExtractFile(entry, entryPath))
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                }

                if (result)
                {
                    string directoryPath = extractDir;
                    // If the archive holds a top folder named after the zip, such as Foo.zip
                    // containing Foo\config.xml, that folder is installed. Otherwise the
                    // extraction root is installed.
                    if (Directory.Exists(Path.Combine(extractDir, pluginZipFileName)))
                    {
                        directoryPath = Path.Combine(extractDir, pluginZipFileName);
                    }

                    result = this.InstallPluginFromFolder(directoryPath, isReload);
                }
            }
            catch (Exception ex)
            {
                result = false;
                ExceptionHandler.LogError(ex);
            }

            try
            {
                // The extraction folder is always removed afterwards, whether or not the install
                // succeeded, because the installed copy lives under the plugin folder.
                Directory.Delete(extractDir, true);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }

            return result;
        }

        /// <summary>
        /// 卸载插件
        /// </summary>
        /// <param name="pluginId"></param>
        public void UninstallPlugin(string pluginId)
        {
            // This only marks the entry. The folder and the config entry are removed when Reload
            // runs Initialize.
            this.ChangePluginState(pluginId, PluginState.ToBeUninstalled);
        }

        /// <summary>
        /// 更新初始化
        /// </summary>
        public void UpdateIntial()
        {
            // Clears the pending update state that CheckUpdatePlugin sets.
            this.canUpdate = false;
            this.updatePluginInfos = null;
            this.updatePluginZips = null;
        }

        /// <summary>
        /// 更新插件(插件集合不正确时也会认为是更新成功，该插件会被忽略掉)
        /// </summary>
        /// <returns>成功更新个数</returns>
        public int UpdatePlugin()
        {
            if (!this.canUpdate)
            {
                // Nothing happens unless CheckUpdatePlugin has set canUpdate.
                return 0;
            }

            bool hasUpdate = false;

            //<由于多个hit会导致重复浏览容量页面，导致检查更新在运行，备份库已经检查更新>一次该进行同步操作
            lock (instance)
            {
                // Locking on the singleton makes concurrent callers run CheckUpdate one at a time.
                // Without a CheckUpdate delegate, hasUpdate stays false and the pending state is
                // reset.
                if (this.CheckUpdate != null)
                {
                    hasUpdate = this.CheckUpdate();
                }
            }

            if (!hasUpdate)
            {
                UpdateIntial();
                return 0;
            }

            //对每一个更新包zip进行InstallPluginFromZip操作，其中不作reload操作
            int successCount = 0;
            // Each zip is installed without reloading. Successful zips are deleted. Failed ones
            // stay in the temporary folder for the next check or the next construction.
            if (this.updatePluginZips != null && this.updatePluginZips.Length > 0)
            {
                foreach (var zipPath in this.updatePluginZips)
                {
                    bool result = this.InstallPluginFromZip(zipPath, false);

                    //删除插件包和更新xml
                    if (result)
                    {
                        System.IO.File.Delete(zipPath);
                        successCount++;
                    }
                }
            }

            //reload()
            this.Reload();

            //PluginChanged()
            if (this.PluginChanged != null)
            {
                // After one Reload for all packages, PluginChanged fires with null sender and
                // args, the state is reset, and Updated is called. The return value counts only
                // zips installed.
                this.PluginChanged(null, null);
            }

            this.UpdateIntial();

            if (this.Updated != null)
            {
                this.Updated();
            }
            return successCount;
        }

        /// <summary>
        /// 检查插件更新
        /// 替换zip插件的新方式
        /// </summary>
        /// <returns>成功个数</returns>
        public int CheckUpdatePlugin(bool singleUpdate)
        {
            // A single check while an update is already pending does nothing and returns 0.
            if (this.canUpdate && singleUpdate)
            {
                return 0;
            }

            if (this.Updating != null)
            {
                // Updating is called with false before the scan and with true after it.
                this.Updating(false);
            }

            //获取可升级zip插件
            this.updatePluginZips = Directory.GetFiles(LocationInstance.PathPluginTempPlugins, "*.zip", SearchOption.TopDirectoryOnly);

            //获取可升级insider临时插件
            string[] tempPluginConfigPaths = Directory.GetFiles(LocationInstance.PathPluginTempPlugins, "*." + CONFIG_POSTFIX,
                        SearchOption.TopDirectoryOnly);

            //进行config文件的读取
            try
            {
                // Configs are read but not deleted here. A read error is logged and the method
                // returns 0.
                this.updatePluginInfos = this.ReadConfig(tempPluginConfigPaths, false);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                return 0;
            }

            //<插件plugin main process> 更新标准与config内容关系不强匹配，但当前内存中插件不能该被卸载
            if (this.updatePluginInfos != null && this.updatePluginInfos.Count > 0)
            {
                foreach (var info in this.updatePluginInfos)
                {
                    // Matches by id only, unlike Initialize, so any change to an installed
                    // plugin's config makes an update available.
                    PluginInfo curMemInfo = PluginConfig.Instance.PluginInfos.Find(x => x.Id == info.Id);

                    if (curMemInfo != null && !curMemInfo.Equals(info))
                    {
                        this.canUpdate = true;
                        break;
                    }
                }
            }

            //如果zip文件存在，可升级
            int zipCount = 0;
            // Any zip in the temporary folder makes an update available. zipCount is what the
            // single-update path returns.
            if (this.updatePluginZips != null && this.updatePluginZips.Length > 0)
            {
                zipCount = this.updatePluginZips.Length;
                this.canUpdate = true;
            }

            if (this.Updating != null)
            {
                this.Updating(true);
            }

            //如果正在运行中，不进行升级，由主程序进行升级提示。单更新插件，什么也不做
            if (this.PluginRunning)
            {
                // While plugins are running, a single check reports the zip count without
                // installing anything. All other cases go on to UpdatePlugin.
                if (singleUpdate)
                {
                    return zipCount;
                }
            }

            //不是多个更新并单个更新，则进行更新操作
            return this.UpdatePlugin();
        }

        /// <summary>
        /// 读取插件配置
        /// </summary>
        /// <param name="tempPluginConfigPaths">新更新插件集</param>
        /// <param name="deleteFile">读取后是否需要删除文件</param>
        /// <returns></returns>
        private List<PluginInfo> ReadConfig(string[] tempPluginConfigPaths, bool deleteFile)
        {
            // Returns null, not an empty list, when there are no paths.
            if (tempPluginConfigPaths == null || tempPluginConfigPaths.Length == 0)
            {
                return null;
            }

            List<PluginInfo> retList = new List<PluginInfo>();
            foreach (string tempPluginConfigPath in tempPluginConfigPaths)
            {
                PluginInfo pi = null;
                if (!System.IO.File.Exists(tempPluginConfigPath))
                {
                    LogUtil.Error(tempPluginConfigPath + " does not exist.");
                    continue;
                }

                // Malformed XML throws, which aborts the whole read. Both callers catch and log
                // it.
                XElement rootXml = XElement.Load(tempPluginConfigPath);
                var plugins = rootXml.Descendants("Plugin");
                if (plugins != null && plugins.Count() > 0)
                {
                    var pluginXml = plugins.ElementAt(0);
                    pi = PluginInfo.CreateFromXml(pluginXml.ToString());
                }

                if (pi == null)
                {
                    LogUtil.Error(tempPluginConfigPath + " is not correct.");
                }
                else
                {
                    retList.Add(pi);

                    if (System.IO.File.Exists(tempPluginConfigPath))
                    {
                        // Only files that parsed into a PluginInfo are deleted. Files that failed
                        // to parse are left in place.
                        if (deleteFile)
                        {
                            System.IO.File.Delete(tempPluginConfigPath);
                        }
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// 启用插件
        /// </summary>
        /// <param name="pluginId"></param>
        public void EnablePlugin(string pluginId)
        {
            this.ChangePluginState(pluginId, PluginState.Enabled);
        }

        /// <summary>
        /// 禁用插件
        /// </summary>
        /// <param name="pluginId"></param>
        public void DisablePlugin(string pluginId)
        {
            this.ChangePluginState(pluginId, PluginState.Disabled);
        }

        /// <summary>
        /// 改变插件状态
        /// </summary>
        /// <param name="newState"></param>
        private void ChangePluginState(string pluginId, PluginState newState)
        {
            // The first entry with the id is changed. A missing id or an unchanged state means no
            // save, no reload and no event.
            PluginInfo pluginInfo = PluginConfig.Instance.PluginInfos.Find(item => item.Id == pluginId);
            if (pluginInfo != null && pluginInfo.State != newState)
            {
                pluginInfo.State = newState;
                PluginConfig.Instance.Save();
                this.Reload();

                //通知相关插件发生更改
                if (this.PluginChanged != null)
                {
                    this.PluginChanged(null, null);
                }
            }
        }

        /// <summary>
        /// 重启插件
        /// </summary>
        public void Reload()
        {
            try
            {
                // Unloading the domain tears down all remote plugins. A failure here is handled,
                // and Initialize still runs.
                if (this.remotePluginDomain != null)
                {
                    AppDomain.Unload(this.remotePluginDomain);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleError(ex);
            }

            // Initialize runs on the static instance. It reconciles the config again, then builds
            // a new local loader, a new plugin domain and a new remote loader.
            instance.Initialize();
        }
        #endregion
    }
}
