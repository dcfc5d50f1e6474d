/*
 * Collects usage statistics and exception reports inside the process and uploads them over HTTP
 * from a single background thread. Collector objects raise events into TraceNotify, which queues
 * each collector together with the handler registered for it in traceHandlers. TraceThreadProc
 * takes items off that queue and runs the handlers; each handler builds a parameter dictionary and
 * calls HttpUtils. The singleton reads an optional local config file when it is built. Start must
 * run before any trace call reaches a collector, SwitchTraceUtils swaps the engine-specific
 * collectors, and Stop wakes and joins the worker. Most public trace methods swallow exceptions,
 * so tracing failures do not reach callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using GarveRel.LocationManagement;
using System.Text.RegularExpressions;
using GarveRel.Shared.CultureChanger;
using System.Xml;

namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// 跟踪功能用户数据结构
    /// </summary>
    public class TraceUtils
    {
        /// <summary>
        /// 用户统计信息
        /// </summary>
        [Serializable]
        public class UserInfo : ICloneable
        {
            public long AccountId { get; set; }
            public string UserName { get; set; }
            public int UserRole { get; set; }
            /// <summary>
            /// Equality and hashing use AccountId alone. Two snapshots with the same account but a
            /// different UserName or UserRole therefore count as one key in the per-user statistic
            /// dictionaries: {AccountId=7, UserName="a"} equals {AccountId=7, UserName="b"}. A null
            /// argument, or an object that is not a UserInfo, returns false.
            /// </summary>
            public override bool Equals(object obj)
            {
                if ((object.ReferenceEquals(this, obj)))
                {
                    return true;
                }
                UserInfo targetObj = obj as UserInfo;
                if (targetObj == null)
                {
                    return false;
                }
                return this.AccountId.Equals(targetObj.AccountId);
            }
            public override int GetHashCode()
            {
                return this.AccountId.GetHashCode();
            }
            /// <summary>
            /// MemberwiseClone makes a shallow copy. The three members are a long, an int and an
            /// immutable string, so the clone shares nothing mutable with its source.
            /// </summary>
            public object Clone()
            {
                return this.MemberwiseClone();
            }
        }

        /// <summary>
        /// 跟踪信息的类型
        /// </summary>
        private enum TraceType : int
        {
            /// <summary>
            /// What goes out is each member's name, not its number: the handlers send
            /// TraceType.X.ToString() as the TraceType parameter. Renaming a member therefore
            /// changes the value the server receives.
            /// </summary>
            Command = 0,
            Feedback = 1,
            Exception = 2,
            Duration = 3,
            Click = 4,
            Filter = 5,
            APIError = 6,       // 消枝统计数据
            Workaround = 7,     // 对异常的回复
            SAD = 8,            // 小量数据
            AO = 9,             // 账户优化
            AODetail = 10,      // 账户优化详细使用统计
            FastAddCampaign = 11, // 批量建计划
            Assembly = 12,      // 方案组合关键词数量统计
        }

        /// <summary>
        /// Guards both the creation of the singleton in GetInstance and the whole body of Stop, so
        /// Stop cannot run while the instance is still being constructed.
        /// </summary>
        private static readonly object syncObj = new object();

        /// <summary>
        /// The SerialNumber getter returns this value whenever no editor ID has been stored. Its 32
        /// characters satisfy the single-segment rule in isValidProductId.
        /// </summary>
        private const string EternalEditorID = "61803398874989484820458683436564";

        private const int BeidouEditorType = 5;

        /// <summary>
        /// The constructor combines UserAgentID with the two engine names below into two User-Agent
        /// strings that differ only in their final token.
        /// </summary>
        private const string UserAgentID = "GarveRelTrace";
        private const string NovaEngine = "NovA";
        private const string PhoenixEngine = "PhoeniX";

        //.NET 1-1-1970 过程从.NET开始已经过的时间
        private const long EPOCH = 621355968000000000;    //自1970年1月1日0时0分0秒的公历纪元到现在时刻的时间ticks值

        //跟踪信息队列大小
        private const int WorkQueueSize = 8;

        //等待线程结束时间(毫秒)
        private const int ThreadJoinTime = 1000;

        //全局唯一句柄
        private static TraceUtils instance;

        //编辑器ID
        private string serialNum;

        //当前账户ID
        private long accountId;

        //当前用户
        private string userName;

        //当前版本
        private string version;

        //不同用户使用次数
        private int usrCnt;

        //当前登录用户角色
        private int userRole;

        //操作系统版本
        private string osVerison;

        //.NET Framework版本
        private string dotNetVersion;

        //语言版本
        private string cultureInfo;

        //指令跟踪管理类
        private CommandSequence _commandSequence;

        //异常报告管理类
        private ExceptionDump exceptionDump;

        //工作时长管理类
        private DurationInfo _durationInfo;

        //点击次数管理类
        private ClickManagement _clickMangement;

        //关键词拼装统计管理
        private KeywordAssembly keywordAssembly;

        //账户级优化统计管理
        private AccountOptimization accountOptm;

        //批量建计划统计管理
        private FastAddCampaign fastAddCampaign;

        //跟踪信息使能标志
        private volatile bool isTrace;

        //Nova User-Agent头字段
        private string UserAgentNova;

        //Phoenix User-Agent头字段
        private string UserAgentPhoenix;

        /*
         * 以下内容一开始从外面继承过来作为正常工作的一部分
         * ,但是一旦外面的环境有问题或者临时故障,可能导致整个控
         * 件不能正常工作。所以把需要跟踪的数据放在跟踪代码中
         * ,独立于其它代码之外，这样即时跟踪失败也不影响其它代
         * 码的正常工作
         *
         *
         *
         *
         * ------------------------------------------------------
         */

        //后台数据处理线程
        private Thread traceThread;

        //线程工作标志
        private volatile bool isThreadWork;

        //后台数据处理队列，跟踪信息和执行动作的回调函数
        private Queue<KeyValuePair<Object, Action<Object>>> workQueue;

        //类型和对应的数据处理管道对
        private Dictionary<Object, Action<Object>> traceHandlers;

        /*
         * ------------------------------------------------------
         *
         *
         *
         *
         * 以上内容一开始从外面继承过来作为正常工作的一部分
         * ,但是一旦外面的环境有问题或者临时故障,可能导致整个控
         * 件不能正常工作。所以把需要跟踪的数据放在跟踪代码中
         * ,独立于其它代码之外，这样即时跟踪失败也不影响其它代
         * 码的正常工作
         */

        private string krServiceCallSource = "";    // 关键词服务调用来源，用于统计跟踪
        //异常信息对应的回复
        private string exWorkaround;

        //异常回复到达事件
        private AutoResetEvent exWorkaroundEvent = new AutoResetEvent(false);

        /// <summary>
        /// Upper bound, in milliseconds, on how long WaitExceptionWorkaround blocks for the reply
        /// that ExceptionDumpHandler produces.
        /// </summary>
        private int WorkaroundWaitInterval = 1500;  // 异常反馈最长等待时间

        /// <summary>
        /// When false, InitSmallAmountDataConfig does nothing, and TacticConfig keeps returning
        /// null because tacCfg is assigned only there.
        /// </summary>
        private bool SmallAmountDataEnabled = true; // 小量数据集开关   

        // PhoenixEngine
        private bool isPhoenix;

        //是否包含错误的详细信息
        private bool dumpExDetail;

        //小量数据,可配置的SAD获取
        private string xmlSADConfig;

        //策略配置对象
        private TacticConfig tacCfg;

        /// <summary>
        /// 构造函数
        /// </summary>
        private TraceUtils()
        {
            //初始化所有的值
            this.serialNum = string.Empty;
            // These defaults stay in effect until the host assigns the matching properties. An
            // accountId of 0 is also what the AccountId setter stores for any non-positive input.
            this.usrCnt = 0;
            this.accountId = 0;
            this.userName = "MhxzKhl";
            this.userRole = 404;
            // Culture, OS version and framework version are captured once, here. Later changes are
            // not reflected in the values that DurationInfoHandler, InitSmallAmountDataConfig and
            // the User-Agent strings send.
            this.cultureInfo = CultureChanger.CultureChanger.CurrentCultureInfo.Name;
            this.osVerison = Environment.OSVersion.ToString();
            this.dotNetVersion = this.GetDotNetVersion();

            //获取配置文件, 是否含有URL开关
            string path = Path.Combine(LocationUtils.GetGenaralUserFolder(String.Empty), "Pandora.config");
            // The optional config file is read as two lines: the first is a report URL and the
            // second a setting such as "TraceType: 3". If the file is absent, both settings are
            // skipped.
            if(File.Exists(path))
            {
                string url = string.Empty;
                string cfg = string.Empty;
                try{
                // FileShare.None makes the open fail while any other handle holds the file. The
                // empty catch then leaves url and cfg empty, so both settings are skipped instead
                // of construction failing.
                using( FileStream oStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None) )
                {
                    StreamReader reader = new StreamReader(oStream);
                    url = reader.ReadLine();
                    cfg = reader.ReadLine();
                }
                }catch{}

                // Only a plain http URL is accepted, and its host must end in one fixed domain
                // with a port from 8300 to 8399. The pattern has no end anchor, so anything may
                // follow the optional path. A match both redirects HttpUtils to that URL and turns
                // on local exception dumps in ExceptionDumpHandler.
                if(!string.IsNullOrEmpty(url)
                    && Regex.IsMatch(url, @"^http://[a-z0-9A-Z\\.\\-]+baidu.com:83[0-9][0-9](/[a-zA-Z0-9\\.\\-~!@#$%^&*+?:_/=<>]*)?"))
                {
                    this.dumpExDetail = true;
                    HttpUtils.URL = url;
                }
                if(!string.IsNullOrEmpty(cfg))
                {
                    try
                    {
                        cfg = cfg.Trim();
                        // Splitting on ':' and ' ' with a limit of 2 cuts at the first separator.
                        // "TraceType: 3" gives ["TraceType", " 3"], and int.Parse accepts the
                        // leading space, yielding 3. A non-numeric value throws, and the catch
                        // below swallows it.
                        string[] configs = cfg.Split(": ".ToCharArray(), 2);
                        if(configs.Length == 2 && configs[0]=="TraceType")
                        {
                            int traceType = int.Parse(configs[1]);
                            // Any value up to 7 is forwarded, including negative ones; 8 and above
                            // are ignored.
                            if(traceType <= 7)
                            {
                                TraceAutoTester.Instance().FuncConfig = traceType;
                            }
                        }
                    }catch{}
                }
            }

                // Tracing stays off until Start. Every public Trace method checks isTrace first,
                // so calls made before Start do no work (TraceFeedback returns false).
                this.isTrace = false;
                this.isThreadWork = false;

                //初始化
                this.workQueue = new Queue<KeyValuePair<Object, Action<Object>>>(WorkQueueSize);
                this.traceHandlers = new Dictionary<object, Action<object>>();

                //自动生成关键词
                this.keywordAssembly = null;

                //异常消枝统计

                this.exceptionDump = ExceptionDump.CreateInstance();
                // The exception collector is hooked up here, but its handler entry is added to
                // traceHandlers only in Start. TraceNotify needs that entry for its lookup.
                this.exceptionDump.TraceEvent += this.TraceNotify;

                // Builds "Mozilla/5.0 (compatible;GarveRelTrace;<OS version>;<framework
                // version>;PhoeniX)". The Phoenix string must be taken first, because Replace then
                // rewrites the same builder in place to produce the Nova variant.
                StringBuilder strbld = new StringBuilder("Mozilla/5.0 ");
                strbld.Append("(compatible;");
                strbld.Append(UserAgentID);
                strbld.Append(";");
                strbld.Append(this.osVerison);
                strbld.Append(";");
                strbld.Append(this.dotNetVersion);
                strbld.Append(";");
                strbld.Append(PhoenixEngine);
                strbld.Append(")");
                this.UserAgentPhoenix = strbld.ToString();
                this.UserAgentNova = strbld.Replace(PhoenixEngine, NovaEngine).ToString();

                this.isPhoenix = false;
        }

        public static int searchEngineType = 0;

        public static volatile bool IsInitialized = false;

        /// <summary>
        /// 得到全局唯一句柄
        /// </summary>
        /// <returns></returns>
        public static TraceUtils GetInstance()
        {
            // Double-checked locking. The outer test avoids taking syncObj on every call once the
            // instance exists. The inner test stops two threads that both saw null from each
            // constructing an instance.
            if (instance == null)
            {
                lock (syncObj)
                {
                    if (instance == null)
                    {
                        instance = new TraceUtils();
                    }
                }
            }

            return instance;
        }

        /// <summary>
        /// 账户级优化统计单件实例
        /// </summary>
        public AccountOptimization GetAOInstance
        {
            get
            {
                return this.accountOptm;
            }
        }

        public bool IsPhoenix
        {
            get
            {
                return this.isPhoenix;
            }

            set
            {
                this.isPhoenix = value;
            }
        }

        public string userAgentNova
        {
            get
            {
                return this.UserAgentNova;
            }
        }

        public string userAgentPhoenix
        {
            get
            {
                return this.UserAgentPhoenix;
            }
        }

        /// <summary>
        /// 切换跟踪存储类
        /// </summary>
        /// <param name="isPhoenix"></param>
        public void SwitchTraceUtils(bool isPhoenix)
        {
            // Requires Start to have run, since it pauses the existing _durationInfo and unhooks
            // from fastAddCampaign, both of which Start creates. The old duration collector is
            // paused before the new one resumes, so elapsed time is not counted by both.
            this._durationInfo.Pause();
            this._durationInfo = DurationInfo.CreateInstance(isPhoenix);
            this._durationInfo.Resume();
            this._clickMangement = ClickManagement.CreateInstance(isPhoenix);
            this._commandSequence = CommandSequence.CreateInstance(isPhoenix);
            // Removing the handler before adding it leaves exactly one subscription, even when
            // CreateInstance returns an object this class already subscribed to. Without this,
            // each event would be queued twice.
            this._commandSequence.TraceEvent -= this.TraceNotify;
            this._commandSequence.TraceEvent += this.TraceNotify;
            this._clickMangement.ClickEvent -= fastAddCampaign.TraceFromClick;
            this._clickMangement.ClickEvent += fastAddCampaign.TraceFromClick;

            // Handlers are keyed by the collector object itself. Entries for earlier collectors
            // are kept, so events those collectors raise later still find a handler.
            if (!this.traceHandlers.Keys.Contains(_commandSequence))
            {
                this.traceHandlers.Add(_commandSequence, this.CommandSequenceHandler);
            }

            if (!this.traceHandlers.Keys.Contains(_durationInfo))
            {
                this.traceHandlers.Add(_durationInfo, this.DurationInfoHandler);
            }

            if (!this.traceHandlers.Keys.Contains(_clickMangement))
            {
                this.traceHandlers.Add(_clickMangement, this.ClickManagementHandler);
            }

            // Pending clicks and duration are pushed right after the switch, once the new
            // instances are registered above, because TraceNotify looks them up in traceHandlers.
            TraceClickManualSubmit();
            TraceDuration();
        }

        /// <summary>
        /// The collectors are created and hooked up on every call. Only a call made while tracing
        /// is off gets past the guard below to register handlers and start the worker thread.
        /// </summary>
        public void Start()
        {
            this._durationInfo = DurationInfo.CreateInstance(isPhoenix);

            this._clickMangement = ClickManagement.CreateInstance(isPhoenix);

            this._commandSequence = CommandSequence.CreateInstance(isPhoenix);
            this._commandSequence.TraceEvent += this.TraceNotify;

            this.accountOptm = AccountOptimization.CreateInstance();
            this.accountOptm.TraceEvent += this.TraceNotify;

            this.fastAddCampaign = FastAddCampaign.CreateInstance();
            this.fastAddCampaign.TraceEvent += this.TraceNotify;

            this.keywordAssembly = KeywordAssembly.CreateInstance();
            this.keywordAssembly.TraceEvent += this.TraceNotify;

            // Routes click events to the batch-campaign collector. SwitchTraceUtils rebuilds this
            // link whenever it replaces the click collector.
            this._clickMangement.ClickEvent += this.fastAddCampaign.TraceFromClick;

            if (true == this.isTrace && true == this.isThreadWork)
            {
                return;
            }

            this.isTrace = true;
            this.isThreadWork = true;
            // Dictionary.Add throws on a duplicate key, so these registrations can only run on the
            // path past the guard above.
            this.traceHandlers.Add(this._commandSequence, this.CommandSequenceHandler);
            this.traceHandlers.Add(this.exceptionDump, this.ExceptionDumpHandler);
            this.traceHandlers.Add(this._durationInfo, this.DurationInfoHandler);
            this.traceHandlers.Add(this._clickMangement, this.ClickManagementHandler);
            this.traceHandlers.Add(this.keywordAssembly, this.KeywordAssemblyHandler);
            this.traceHandlers.Add(this.accountOptm, this.AccountOptimizationHandler);
            this.traceHandlers.Add(this.fastAddCampaign, this.FastAddCampaignHandler);
            // A background thread does not keep the process alive at exit. BelowNormal priority
            // keeps the uploads from competing with foreground work.
            this.traceThread = new Thread(this.TraceThreadProc);
            this.traceThread.IsBackground = true;
            this.traceThread.Priority = ThreadPriority.BelowNormal;
            this.traceThread.Start();
        }

        /// <summary>
        /// Loads a TacticConfig for the user and account in three tiers. First it tries the local
        /// file with LoadLocalConifg(false). If that fails, it POSTs to the trace server and parses
        /// the response body as XML. If the POST fails, returns an empty body, or yields malformed
        /// XML, it calls LoadLocalConifg(true). AccountId, SerialNumber and Version should be set
        /// beforehand, because this request sends them.
        /// </summary>
        public void InitSmallAmountDataConfig(string userName, string accountName)
        {
            if (this.SmallAmountDataEnabled)
            {
                this.tacCfg = new TacticConfig(userName, accountName);
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("TransactionId", System.Guid.NewGuid().ToString());
                parameters.Add("TraceType", TraceType.SAD.ToString());
                parameters.Add("UserName", tacCfg.UserName);
                parameters.Add("AccountName", tacCfg.AccountName);
                parameters.Add("AccountId", this.accountId.ToString());
                parameters.Add("EditorId", this.serialNum);
                parameters.Add("Ver", this.version);
                parameters.Add("Cul", this.cultureInfo);//语言版本
                // Type is USER when the login name equals the account name ignoring case, for
                // example "Shop" and "shop"; any other difference makes it ADMIN.
                parameters.Add("Type", userName.Equals(accountName, StringComparison.InvariantCultureIgnoreCase) ? "USER" : "ADMIN");

                // 先尝试从本地加载配置
                if (!tacCfg.LoadLocalConifg(false))
                {
                    // The User-Agent follows the current engine flag, as in every sender here
                    // except FastAddCampaignHandler.
                    if (HttpUtils.GetInstance().DoWork(this.isPhoenix ? UserAgentPhoenix : UserAgentNova, parameters, HttpUtils.HttpMethod.POST, null, false))
                    {
                        xmlSADConfig = HttpUtils.GetInstance().HttpResponseContent;
                        try
                        {
                            if (!string.IsNullOrEmpty(xmlSADConfig))
                            {
                                tacCfg.LoadRemoteConfig(xmlSADConfig);
                            }
                            else
                            {
                                // 加载本地配置
                                tacCfg.LoadLocalConifg(true);
                            }
                        }
                        catch (XmlException e)
                        {
                            LogUtil.Error(e.Message);
                            // 加载本地配置
                            tacCfg.LoadLocalConifg(true);
                        }
                    }
                    else
                    {
                        // 加载本地配置
                        tacCfg.LoadLocalConifg(true);
                    }
                }
            }
        }

        public TacticConfig TacticConfig
        {
            get
            {
                return tacCfg;
            }
        }

        /// <summary>
        /// 停止跟踪功能
        /// </summary>
        public void Stop()
        {
            // The order of steps matters. The flags are cleared first, then the queue is pulsed so
            // that a worker blocked in Monitor.Wait wakes, sees isThreadWork false and exits. Join
            // waits at most ThreadJoinTime (1000 ms). If a handler is still uploading when that
            // time runs out, Join returns false and the collectors below are not closed.
            lock (syncObj)
            {
                this.isTrace = false;
                TraceAutoTester.Instance().Close();
                this.isThreadWork = false;
                if (this.workQueue != null)
                {
                    lock (this.workQueue)
                    {
                        Monitor.Pulse(this.workQueue);
                    }
                }

                if (this.traceThread != null && this.traceThread.Join(ThreadJoinTime))
                {
                    foreach (KeyValuePair<Object, Action<Object>> pair in this.traceHandlers)
                    {
                        // Only DurationInfo and CommandSequence collectors are closed, matched by
                        // runtime type name. This includes older ones still registered from
                        // SwitchTraceUtils; every other entry is skipped.
                        switch (pair.Key.GetType().Name)
                        {
                            case "DurationInfo":
                                (pair.Key as DurationInfo).Close();
                                break;
                            case "CommandSequence":
                                (pair.Key as CommandSequence).Close();
                                break;
                            default:
                                continue;
                        }
                    }
                }
            }
        }

        #region 变量的get和set函数

        /// <summary>
        /// When no ID is stored, reading this property substitutes EternalEditorID and keeps it.
        /// The handlers read serialNum directly, so they send an empty ID until either this getter
        /// or the setter has run.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                if (string.IsNullOrEmpty(this.serialNum))
                {
                    this.serialNum = EternalEditorID;
                }

                return this.serialNum;
            }

            set
            {
                //Editor ID不允许为空
                if (!string.IsNullOrEmpty(value))
                {
                    this.serialNum = value;
                    return;
                }

                LogUtil.Error("Editor ID为空!");
            }
        }

        /// <summary>
        /// 不同用户使用次数
        /// </summary>
        public int UserCount
        {
            // Non-positive counts are stored as 0. DurationInfoHandler is the only sender of this
            // value, as usrcnt.
            set
            {
                if (value > 0)
                {
                    this.usrCnt = value;
                    return;
                }

                this.usrCnt = 0;
            }
        }

        public long AccountId
        {
            get
            {
                return this.accountId;
            }

            // Zero or negative IDs collapse to 0 (for example, -5 becomes 0), so 0 stands for "no
            // account" in every request that sends accountId.
            set
            {
                if (value > 0)
                {
                    this.accountId = value;
                    return;
                }

                this.accountId = 0;
            }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        public string Version
        {
            // The value is trimmed when stored. Null or empty input keeps the previous version,
            // which is null until the first valid assignment, and the handlers send whatever is
            // stored.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this.version = value.Trim();
                }
            }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get
            {
                return this.userName;
            }

            set
            {
                // Null becomes string.Empty and replaces the constructor default. The name goes
                // into the id that DurationInfoHandler sends and into CreateCurrentUserInfoSnap.
                if (!string.IsNullOrEmpty(value))
                {
                    this.userName = value;
                    return;
                }

                this.userName = string.Empty;
            }
        }

        public string KRServiceCallSource
        {
            get
            {
                return krServiceCallSource;
            }
            set
            {
                // Null is normalized to string.Empty, so readers of this property do not see null.
                if (!string.IsNullOrEmpty(value))
                {
                    this.krServiceCallSource = value;
                    return;
                }

                this.krServiceCallSource = string.Empty;
            }
        }

        /// <summary>
        /// 当前用户角色
        /// </summary>
        public int UserRole
        {
            set
            {
                // Any int is accepted without a range check and is sent as UserRole by most
                // handlers.
                this.userRole = value;
            }
        }

        #endregion

        /// <summary>
        /// 校验编辑器ID的格式是否有效
        /// </summary>
        ///<param name="serialNumber"></param>
        public bool isValidProductId(string serialNumber)
        {
            // Accepts two shapes. One is exactly one '-' with non-empty text on both sides, such
            // as "1A2B-0A0B". The other is no '-' and exactly 32 characters. "-0A0B", "A-B-C" and
            // a 31-character string all fail. serialNumber must not be null, because Split is
            // called on it.
            string[] temp = serialNumber.Split(new char[] { '-' });

            //兼容3.8.0.0以后的版本产生的数据
            if (temp.Length == 2 && !string.IsNullOrEmpty(temp[0]) && !string.IsNullOrEmpty(temp[1]))
            {
                return true;
            }
            else if (temp.Length == 1 && serialNumber.Length == 32)
            {
                return true;
            }

            return false;
        }

        public string NewProductId()
        {
            StringBuilder strBuilder = new StringBuilder();
            // The ID is the hex tick count plus the C: volume serial, then '-', then the MAC
            // without separators. TickCount 255, serial "1234ABCD" and MAC "0A:0B" give
            // "FF1234ABCD-0A0B". If the MAC lookup returns empty, the right side is blank and the
            // check fails. A GUID in "N" form (32 hex characters) is used instead, which passes
            // the length rule.
            strBuilder.Append(Environment.TickCount.ToString("X"));
            strBuilder.Append(this.GetDiskID());
            strBuilder.Append("-");
            strBuilder.Append(this.GetMacAddress());
            string serialNumber = strBuilder.ToString();
            if (!this.isValidProductId(serialNumber))
            {
                serialNumber = Guid.NewGuid().ToString("N");
            }

            return serialNumber;
        }

        #region 产生ProdcutId

        /// <summary>
        /// 取得设备序列号
        /// </summary>
        /// <returns></returns>
        private string GetDiskID()
        {
            string HDid = null;
            try
            {
                // Queries WMI Win32_LogicalDisk and takes the VolumeSerialNumber of the first disk
                // whose DeviceID is exactly "C:". With no C: drive, HDid stays null and an empty
                // string is returned. Any WMI failure is logged and also yields an empty string.
                ManagementClass mc = new ManagementClass("win32_logicaldisk");
                ManagementObjectCollection moc = mc.GetInstances();

                // 使用C盘
                foreach (ManagementObject mo in moc)
                {
                    if (mo["DeviceID"].ToString() == "C:")
                    {
                        HDid = mo["VolumeSerialNumber"].ToString();
                        break;
                    }
                }

                mc = null;
                moc = null;
                if (!string.IsNullOrEmpty(HDid))
                {
                    return HDid;
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// 取得网卡MAC地址
        /// </summary>
        /// <returns></returns>
        private string GetMacAddress()
        {
            try
            {
                StringBuilder macAddress = new StringBuilder();
                string[] address;

                // Only the first IP-enabled adapter is used, and its colon-separated MAC parts are
                // joined: "0A:0B:0C" becomes "0A0B0C". A WMI error, or no IP-enabled adapter,
                // yields an empty string, which makes NewProductId fall back to a GUID.
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    if ((bool)mo["IPEnabled"] == true)
                    {
                        address = mo["MacAddress"].ToString().Split(':');
                        foreach (string str in address)
                        {
                            macAddress.Append(str);
                        }

                        break;
                    }
                }

                moc = null;
                mc = null;

                if (!string.IsNullOrEmpty(macAddress.ToString()))
                {
                    return macAddress.ToString();
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                return string.Empty;
            }
        }
        #endregion

        #region .NET Framework版本

        /// <summary>
        /// 获取.Net框架版本
        /// </summary>
        /// <returns></returns>
        public string GetDotNetVersion()
        {
            // Outside Windows (Mono) there is no system directory and no framework folder under
            // it; the running runtime's version is reported instead.
            if (string.IsNullOrEmpty(Environment.SystemDirectory))
            {
                return Environment.Version.ToString();
            }
            // The framework folder is taken as the parent of the system directory plus
            // \Microsoft.NET\Framework. Folder names matching v?.?.* lose their leading 'v', are
            // sorted as strings, and the last one is returned: v2.0.50727 and v4.0.30319 give
            // "4.0.30319". If no folder matches, Last() throws, and the constructor calls this
            // method.
            DirectoryInfo winDir = new DirectoryInfo(Environment.SystemDirectory).Parent;
            string path = winDir.FullName + @"\Microsoft.NET\Framework";
            DirectoryInfo dotNetFxDir = new DirectoryInfo(path);

            DirectoryInfo[] versionDirs = dotNetFxDir.GetDirectories("v?.?.*");
            List<string> versionList = new List<string>();
            foreach (DirectoryInfo versionDir in versionDirs)
            {
                versionList.Add(versionDir.Name.Substring(1));
            }

            versionList.Sort();
            return versionList.Last();
        }

        #endregion

        #region 对外接口

        /// <summary>
        /// 调用此函数，向统计端更新用户编辑器使用时长。需要同原有数据进行加法运算
        /// </summary>
        /// <param name="workDuration"></param>
        public void LoadWorkDuration(TimeSpan workDuration, bool isPhoenix)
        {
            // Zero or negative spans are ignored. Otherwise the value is assigned to the Duration
            // of whatever DurationInfo.CreateInstance returns for the isPhoenix argument, not for
            // this.isPhoenix.
            if (workDuration.TotalMinutes > 0)
            {
                DurationInfo.CreateInstance(isPhoenix).Duration = workDuration;
            }
        }

        /// <summary>
        /// 获取目前统计出来的时长值
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetWorkDuration(bool isPhoenix)
        {
            return DurationInfo.CreateInstance(isPhoenix).Duration;
        }

        /// <summary>
        /// 将点击统计信息存储到本地数组中，与未推送数据相加，已备下次推送时使用
        /// </summary>
        /// <param name="clickStatisticDictionary"></param>
        public void LoadClickStatisticDictionary(Dictionary<UserInfo, Dictionary<Int32, UInt32>> clickStatisticDictionary, bool isPhoenix)
        {
            // A null or empty dictionary is ignored, so restoring when nothing was saved leaves
            // the current counts alone. The AO variant below follows the same rule.
            if (clickStatisticDictionary != null && clickStatisticDictionary.Count > 0)
            {
                ClickManagement.CreateInstance(isPhoenix).Dict = clickStatisticDictionary;
            }
        }

        /// <summary>
        /// 将账户优化优化模块的点击统计信息存储到本地数组中，与未推送数据相加，已备下次推送时使用
        /// </summary>
        /// <param name="aoStatisticDictionary"></param>
        public void LoadAOStatisticDictionary(Dictionary<UserInfo, Dictionary<Int32, UInt32>> aoStatisticDictionary)
        {
            if (aoStatisticDictionary != null && aoStatisticDictionary.Count > 0)
            {
                AccountOptimization.CreateInstance().Dict = aoStatisticDictionary;
            }
        }
        /// <summary>
        /// 获取目前已统计出的点击次数
        /// </summary>
        /// <returns></returns>
        public Dictionary<UserInfo, Dictionary<Int32, UInt32>> GetClickStatisticDictionary(bool isPhoenix)
        {
            // Returns SaveDictionary's result unchanged. LoadClickStatisticDictionary with the
            // same flag is the matching restore call.
            return ClickManagement.CreateInstance(isPhoenix).SaveDictionary();
        }

        /// <summary>
        /// 获取账户优化模块使用的点击量统计信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<UserInfo, Dictionary<Int32, UInt32>> GetAOStatisticDictionary()
        {
            return AccountOptimization.CreateInstance().SaveDictionary();
        }

        /// <summary>
        /// 调用此函数向远程端推送用户反馈<br/>
        /// The method that post the user feedback zip file to the server.
        /// </summary>
        /// <param name="outputFileFullName">用户反馈的Zip文件全路径. e.g. c:\xx.zip</param>
        /// <returns></returns>
        public bool TraceFeedback(string outputFileFullName)
        {
            // Reads the whole zip file into memory and POSTs it as the request body, together with
            // the user and editor identifiers. Returns false when tracing is off, when the path is
            // null or empty, or when the file cannot be opened or read (that error is logged).
            // Otherwise it returns the HTTP result.
            bool success = false;
            if (this.isTrace && !string.IsNullOrEmpty(outputFileFullName))
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                byte[] buffer = null;

                parameters.Add("TransactionId", System.Guid.NewGuid().ToString());
                parameters.Add("TraceType", TraceType.Feedback.ToString());
                parameters.Add("AccountId", this.accountId.ToString());
                parameters.Add("EditorId", this.serialNum);
                parameters.Add("UserName", this.userName);
                parameters.Add("UserRole", this.userRole.ToString());

                FileStream fs = null;
                try
                {
                    fs = new FileStream(outputFileFullName, FileMode.Open, FileAccess.Read, FileShare.None);
                    buffer = new byte[(int)fs.Length];
                    fs.Read(buffer, 0, (int)fs.Length);
                    fs.Close();
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    return false;
                }

                HttpUtils httpInstance = HttpUtils.GetInstance();
                if (buffer != null)
                    success = httpInstance.DoWork(this.isPhoenix ? UserAgentPhoenix : UserAgentNova, parameters, HttpUtils.HttpMethod.POST, buffer, false);
                else
                    return false;
            }

            return success;
        }

        /// <summary>
        /// 消枝统计接口,对于捕捉到的异常调用此函数<br/>
        /// The method which is used to dump the exceptions,one should call this when an exception occurred.
        /// </summary>
        /// <param name="ex">异常类型共享同一个异常接口 Exception type exception</param>
        public void TraceException(Exception ex)
        {
            try
            {
                if (this.isTrace && null != ex)
                {
                    // The reply event is reset before the exception is handed over. A
                    // WaitExceptionWorkaround call that follows then waits for this exception's
                    // reply, not a leftover signal from an earlier one.
                    this.exWorkaroundEvent.Reset();
                    this.exceptionDump.ExceptionInfo = ex;
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// 跟踪账户优化的详细使用统计
        /// </summary>
        /// <param name="opttypeid"></param>
        public void TraceAODetail(Int32 opttypeid)
        {
            try
            {
                if (true == this.isTrace)
                {
                    this.accountOptm.TraceAODetail(opttypeid);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// 消枝统计接口,既是接口调用结果不为0时<br/>
        /// </summary>
        /// <param name="exCode">当前错误码</param>
        public void TraceException(Int32 exCode)
        {
            try
            {
                if (true == this.isTrace)
                {
                    // Behaves like the overload below with an empty user name.
                    this.exceptionDump.ThrowAPIError(exCode, string.Empty);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// userName is passed to ThrowAPIError. ExceptionDumpHandler sends exceptionDump.ExUserName
        /// in place of accountId only for codes 8202 and -2.
        /// </summary>
        public void TraceException(Int32 exCode, string userName)
        {
            try
            {
                if (true == this.isTrace)
                {
                    this.exceptionDump.ThrowAPIError(exCode, userName);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 统计批量建计划的使用,入口
        /// </summary>
        /// <param name="optType"></param>
        public void TraceFastAddCampaign(Int32 optType)
        {
            try
            {
                if (this.isTrace)
                {
                    // The timestamp is whole seconds since local midnight: 13:30:05 gives 46800 +
                    // 1800 + 5 = 48605. TraceCommand instead uses UTC seconds since 1970. The pair
                    // is later sent as "48605-<optType>".
                    KeyValuePair<Int32, Int32> cmd = new KeyValuePair<int, int>((int)System.DateTime.Now.TimeOfDay.TotalSeconds, optType);
                    this.fastAddCampaign.PushOpt(cmd);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 指令序列统计,在cmd.Execute(editSurface)后调用<br/>
        /// The method which is used to dump the command sequence, one should call this function
        /// after calling cmd.Execute(editSurface) where cmd is editing command,
        /// and editsurface is target edit surface.
        /// </summary>
        /// <param name="cmdId">指令管理ID  编辑器组件初始化读取的Dictionary值</param>
        public void TraceCommand(Int32 cmdId)
        {
            try
            {
                // A cmdId of 0 is skipped. The timestamp is Unix seconds: ticks since EPOCH
                // divided by 10,000,000 ticks per second, truncated, so EPOCH + 25,000,000 ticks
                // gives 2.
                if (this.isTrace && cmdId != 0)
                {
                    //新序列（时间戳 + 指令管理ID 后续可以合并）
                    KeyValuePair<Int32, Int32> cmd = new KeyValuePair<Int32, Int32>((Int32)((DateTime.UtcNow.Ticks - EPOCH) / 10000000), cmdId);
                    this._commandSequence.PushCommand(cmd);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 自己决定指令统计ID的接口 指令统计函数之二<br/>
        /// The method to dump the command sequence, one should call this function
        /// after calling cmd.Execute(editSurface) where cmd is editting command,
        /// and editsurface is target edit surface.
        /// </summary>
        /// <param name="typeName">命令的类型名</param>
        /// <param name="propName">属性名</param>
        public void TraceCommand(string typeName, string propName)
        {
            try
            {
                Int32 commandId = 0;
                if (this.isTrace && !string.IsNullOrEmpty(typeName) && !string.IsNullOrEmpty(propName))
                {
                    // GetCommandID is masked to its low 7 bits (0 to 127) and then offset by
                    // COMMAND_PREFIX. An ID of 300 becomes 300 & 0x7F = 44, then 44 +
                    // COMMAND_PREFIX. Distinct IDs such as 44 and 172 produce the same value after
                    // masking.
                    commandId = this._commandSequence.GetCommandID(typeName, propName) & 0x7F;
                    KeyValuePair<Int32, Int32> cmd = new KeyValuePair<Int32, Int32>((Int32)((DateTime.UtcNow.Ticks - EPOCH) / 10000000), commandId + CommandSequence.COMMAND_PREFIX);
                    this._commandSequence.PushCommand(cmd);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 工作时间统计接口<br/>
        /// The method which is used to record the duration information of the whole application running.
        /// </summary>
        public void TraceDuration()
        {
            try
            {
                // The collector is queued only when TryLock succeeds. The matching Release is in
                // DurationInfoHandler, which calls it after the upload whether or not the upload
                // succeeded.
                if (this.isTrace && null != this._durationInfo && this._durationInfo.TryLock() == true)
                {
                    this.TraceNotify(this._durationInfo);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 关键词拼凑方案统计
        /// </summary>
        /// <param name="type">方案类型值：1).Template 2).Keywords 3).Scheme 4).Candidates</param>
        /// <param name="num">自动生成的关键词组或方案数目</param>
        public void TraceAssembly(Int32 type, Int32 num)
        {
            try
            {
                if (true == this.isTrace && null != this.keywordAssembly)
                {
                    this.keywordAssembly.PostAssemblyInfo(type, num);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 主论坛界面点击统计接口<br/>
        /// The method which is used to record the number of clicking,please make sure
        /// the click event key equals btn.CmdKeyId where btn is your clicking button.
        /// </summary>
        /// <param name="key">主论坛编辑器界面点击事件的Dictionary中的key值 Dictionary key value</param>
        public void TraceClickActionMain(Int32 key)
        {
            try
            {
                if (this.isTrace && key > 0)
                {
                    // Keys that the click collector marks as statistic items are shifted down by
                    // 2000 before recording, so 2005 is counted as 5. The same shifted key goes to
                    // the test recorder that matches the current engine.
                    if (this._clickMangement.IsStatisticItem(key))
                    {
                        key -= 2000;
                    }

                    if (this.isPhoenix)
                    {
                        TraceAutoTester.Instance().RecordFCClick(key);//自动化测试操作记录
                    }
                    else
                    {
                        TraceAutoTester.Instance().RecordWMClick(key);//自动化测试操作记录
                    }

                    this._clickMangement.AddCount(key);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 账户级优化统计接口
        /// </summary>
        /// <param name="key">账户级优化事件的Dictionary中的key值</param>
        public void TraceAccountOptimization(Int32 key)
        {
            try
            {
                if (true == this.isTrace && key > 0)
                {
                    TraceAutoTester.Instance().RecordAOClick(key);//自动化测试操作记录
                    this.accountOptm.Adoption(key);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 插件点击统计接口<br/>
        /// The method which is used to record the number of clicking,please make sure
        /// the click event key equals plugIn.CmdType where plugIn is your plugIn control.
        /// </summary>
        /// <param name="key">插件界面点击事件的Dictionary中的key值 Dictionary key value</param>
        public void TraceClickActionPlugIn(Int32 key, UInt32 count)
        {
            try
            {
                // Both key and count must be positive. count lets a plug-in add several clicks in
                // a single call.
                if (this.isTrace && key > 0 && count > 0)
                {
                    this._clickMangement.AddCount(key, count);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 点击统计系统缓冲区数据提交函数,约定在登录界面关闭时调用
        /// </summary>
        public void TraceClickManualSubmit()
        {
            try
            {
                if (this.isTrace)
                {
                    // PrepareClickCount runs on the caller's thread before the collector is
                    // queued, so ClickManagementHandler finds the data in PendingClickStatistic
                    // when the worker reaches it. TraceAOManualSubmit below follows the same order
                    // for the AO collector.
                    this._clickMangement.PrepareClickCount();
                    this.TraceNotify(this._clickMangement);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 账户级优化统计系统缓冲区数据提交函数, 由界面的退出实现，由AutomationBase.CloseAutomation()调用
        /// </summary>
        public void TraceAOManualSubmit()
        {
            try
            {
                if (this.isTrace)
                {
                    this.accountOptm.PrepareAOCount();
                    this.TraceNotify(this.accountOptm);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 关键词拼凑方案统计处理 被TraceUitilts内部用于自动推送方案统计信息
        /// </summary>
        /// <param name="obj">关键词组统计信息</param>
        private void KeywordAssemblyHandler(Object obj)
        {
            // Sends the collector's KrAssemblyInfo along with the current identity fields. The
            // HTTP result is ignored, so a failed send is not retried.
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("TransactionId", System.Guid.NewGuid().ToString());
            parameters.Add("TraceType", TraceType.Assembly.ToString());
            parameters.Add("AccountId", this.accountId.ToString());
            parameters.Add("EditorId", this.serialNum);
            parameters.Add("AssemblyInfo", this.keywordAssembly.KrAssemblyInfo);
            parameters.Add("Version", this.version);
            parameters.Add("UserName", this.userName);
            parameters.Add("UserRole", this.userRole.ToString());

            HttpUtils httpInstance = HttpUtils.GetInstance();

            //无关紧要,失败也没必要做额外处理
            httpInstance.DoWork(this.isPhoenix ? UserAgentPhoenix : UserAgentNova, parameters, HttpUtils.HttpMethod.GET, null, true);
        }

        /// <summary>
        /// 账户级优化统计
        /// </summary>
        /// <param name="obj">账户级优化统计信息</param>
        private void AccountOptimizationHandler(Object obj)
        {
            //当前使用的是账户优化详细统计
            if (this.accountOptm.IsDetail)
            {
                // Detail mode sends DetailInfo in a single GET and returns, leaving
                // PendingAOStatistic untouched.
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("TraceType", TraceType.AODetail.ToString());
                parameters.Add("AccountId", this.accountId.ToString());
                parameters.Add("EditorId", this.serialNum);
                parameters.Add("Version", this.version);
                parameters.Add("OptType", this.accountOptm.DetailInfo);
                parameters.Add("UserName", this.userName);
                parameters.Add("UserRole", this.userRole.ToString());

                HttpUtils httpInstance = HttpUtils.GetInstance();

                //无关紧要,失败也没必要做额外处理
                httpInstance.DoWork(this.isPhoenix ? UserAgentPhoenix : UserAgentNova, parameters, HttpUtils.HttpMethod.GET, null, true);
                return;
            }

            // With nothing pending, no request is made.
            if ((obj as AccountOptimization).PendingAOStatistic == null || (obj as AccountOptimization).PendingAOStatistic.Count == 0)
            {
                return;
            }

            //统计总次数与详细次数在两个表中
            foreach (KeyValuePair<UserInfo, Dictionary<Int32, UInt32>> item in (obj as AccountOptimization).PendingAOStatistic)
            {
                UserInfo key = item.Key;

                 // Each user gets their own id, "<editorId>-<UserName>-<AccountId>". usrcnt is the
                 // number of users in this batch, and dur is always "0" because
                 // TimeSpan.Zero.TotalMinutes is 0.
                 StringBuilder Idbuilder = new StringBuilder();
                    Idbuilder.Append(this.serialNum);
                    Idbuilder.Append("-");
                    Idbuilder.Append(key.UserName);
                    Idbuilder.Append("-");
                    Idbuilder.Append(key.AccountId);

                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    parameters.Add("TraceType", TraceType.AO.ToString());
                    parameters.Add("id", Idbuilder.ToString());
                    parameters.Add("ver", Versions.VersionNumber);
                    parameters.Add("dur", Convert.ToInt16(TimeSpan.Zero.TotalMinutes).ToString());
                    parameters.Add("usrcnt", (obj as AccountOptimization).PendingAOStatistic.Count.ToString());
                    parameters.Add("UserRole", key.UserRole.ToString());

                    StringBuilder keyValBuilder = new StringBuilder();
                    // Non-zero counts are appended as decimal "key-count" with '-' between pairs,
                    // so {3:2, 5:0, 9:1} gives "3-2-9-1". When the text passes MAX_QUERYSTRING_LEN
                    // it is sent at once and the buffer restarts, so one user may take several
                    // requests.
                    foreach (KeyValuePair<Int32, UInt32> click in item.Value)
                    {
                        if (click.Value != 0)
                        {
                            keyValBuilder.Append(click.Key);
                            keyValBuilder.Append("-");
                            keyValBuilder.Append(click.Value);

                            if (keyValBuilder.Length > HttpUtils.MAX_QUERYSTRING_LEN)
                            {
                                parameters.Add("kv", keyValBuilder.ToString());
                                // A failed send calls Rollback and returns without clearing
                                // PendingAOStatistic. This method does not take back chunks
                                // already accepted before the failure.
                                bool result = HttpUtils.GetInstance().DoWork(this.isPhoenix ? UserAgentPhoenix : UserAgentNova, parameters, HttpUtils.HttpMethod.GET, null, true);
                                //成功则继续执行否则返回
                                if (!result)
                                {
                                    (obj as AccountOptimization).Rollback();
                                    return;
                                }
                                keyValBuilder.Remove(0, keyValBuilder.Length);
                                parameters.Remove("kv");
                            }
                            else
                            {
                                keyValBuilder.Append("-");
                            }
                        }
                    }

                    if (keyValBuilder.Length > 0)
                    {
                        // Removes the trailing '-' left after the last pair.
                        keyValBuilder.Remove(keyValBuilder.Length - 1, 1);
                        parameters.Add("kv", keyValBuilder.ToString());
                        bool result = HttpUtils.GetInstance().DoWork(this.isPhoenix ? UserAgentPhoenix : UserAgentNova, parameters, HttpUtils.HttpMethod.GET, null, true);
                        if (!result)
                        {
                            (obj as AccountOptimization).Rollback();
                            return;
                        }
                    }
                    parameters.Clear();
            }
            (obj as AccountOptimization).PendingAOStatistic.Clear();
        }

        /// <summary>
        /// 点击次数统计
        /// </summary>
        /// <param name="obj">点击次数统计信息</param>
        private void ClickManagementHandler(Object obj)
        {
            // Uses the same batching as AccountOptimizationHandler, except that keys are written
            // in hexadecimal: {26:3, 27:7} gives "1A-3-1B-7". PendingClickStatistic is cleared
            // only after every user's data has gone out.
            if ((obj as ClickManagement).PendingClickStatistic == null || (obj as ClickManagement).PendingClickStatistic.Count == 0)
            {
                return;
            }

            //统计总次数与详细次数在两个表中
            foreach (KeyValuePair<UserInfo, Dictionary<Int32, UInt32>> item in (obj as ClickManagement).PendingClickStatistic)
            {
                UserInfo key = item.Key;

                //Detail Click
                    StringBuilder Idbuilder = new StringBuilder();
                    Idbuilder.Append(this.serialNum);
                    Idbuilder.Append("-");
                    Idbuilder.Append(key.UserName);
                    Idbuilder.Append("-");
                    Idbuilder.Append(key.AccountId);

                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    parameters.Add("TraceType", TraceType.Click.ToString());
                    parameters.Add("id", Idbuilder.ToString());
                    parameters.Add("ver", Versions.VersionNumber);
                    parameters.Add("dur", Convert.ToInt16(TimeSpan.Zero.TotalMinutes).ToString());
                    parameters.Add("usrcnt", (obj as ClickManagement).PendingClickStatistic.Count.ToString());
                    parameters.Add("UserRole", key.UserRole.ToString());

                    StringBuilder keyValBuilder = new StringBuilder();
                    foreach (KeyValuePair<Int32, UInt32> click in item.Value)
                    {
                        if (click.Value != 0)
                        {
                            keyValBuilder.Append(click.Key.ToString("X"));
                            keyValBuilder.Append("-");
                            keyValBuilder.Append(click.Value);

                            if (keyValBuilder.Length > HttpUtils.MAX_QUERYSTRING_LEN)
                            {
                                parameters.Add("kv", keyValBuilder.ToString());
                                // On the first failed chunk, Rollback runs and the method returns.
                                // The pending dictionary keeps every user, including those already
                                // sent in this pass.
                                bool result = HttpUtils.GetInstance().DoWork(this.isPhoenix ? UserAgentPhoenix : UserAgentNova, parameters, HttpUtils.HttpMethod.GET, null, true);
                                //成功则继续执行否则返回
                                if (!result)
                                {
                                    (obj as ClickManagement).Rollback();
                                    return;
                                }
                                keyValBuilder.Remove(0, keyValBuilder.Length);
                                parameters.Remove("kv");
                            }
                            else
                            {
                                keyValBuilder.Append("-");
                            }
                        }
                    }

                    if (keyValBuilder.Length > 0)
                    {
                        keyValBuilder.Remove(keyValBuilder.Length - 1, 1);
                        parameters.Add("kv", keyValBuilder.ToString());
                        bool result = HttpUtils.GetInstance().DoWork(this.isPhoenix ? UserAgentPhoenix : UserAgentNova, parameters, HttpUtils.HttpMethod.GET, null, true);
                        if (!result)
                        {
                            (obj as ClickManagement).Rollback();
                            return;
                        }
                    }
                    parameters.Clear();
            }

            (obj as ClickManagement).PendingClickStatistic.Clear();
        }

        /// <summary>
        /// 工作时长统计处理 被TraceUitilts内部用于自动推送工作时长信息
        /// </summary>
        /// <param name="obj">工作时长统计信息</param>
        private void DurationInfoHandler(Object obj)
        {
            // Uses the current identity fields rather than a per-user snapshot, so the id reflects
            // whoever is logged in when the worker runs.
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("TraceType", TraceType.Duration.ToString());
            parameters.Add("id", this.serialNum + "-" + this.userName + "-" + this.accountId);
            parameters.Add("ver", this.version);
            parameters.Add("dur", (obj as DurationInfo).DurationMinutes.ToString());
            parameters.Add("usrcnt", this.usrCnt.ToString());
            parameters.Add("cul", this.cultureInfo);//语言版本
            parameters.Add("UserRole", this.userRole.ToString());

            // The duration is reset only on success. Release runs either way, so TraceDuration can
            // queue the collector again.
            bool result = HttpUtils.GetInstance().DoWork(this.isPhoenix ? UserAgentPhoenix : UserAgentNova, parameters, HttpUtils.HttpMethod.GET, null, true);

            //不成功则在下次推送时需要将本次的时长带上继续累加
            if (result)
            {
                (obj as DurationInfo).Reset();
            }

            (obj as DurationInfo).Release();
        }

        /// <summary>
        /// 异常消枝统计处理 被TraceUitilts内部用于自动推送异常消枝数据
        /// </summary>
        /// <param name="obj">异常消枝统计信息</param>
        private void ExceptionDumpHandler(Object obj)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            // Two kinds of report share this handler. API error codes go out as a GET carrying the
            // code. Captured exceptions are serialized and POSTed, and the server's reply becomes
            // the workaround text.
            if (this.exceptionDump.ExceptionType == ExceptionDump.ErrorType.APIError)
            {
                parameters.Add("TraceType", TraceType.APIError.ToString());
                // For codes 8202 and -2, the AccountId parameter carries exceptionDump.ExUserName;
                // all other codes send the numeric accountId.
                if (exceptionDump.CurrentErrorCode == 8202 || exceptionDump.CurrentErrorCode == -2)
                {
                    parameters.Add("AccountId", exceptionDump.ExUserName);
                }
                else
                {
                    parameters.Add("AccountId", this.accountId.ToString());
                }
                parameters.Add("EditorId", this.serialNum);
                parameters.Add("APIError", this.exceptionDump.CurrentErrorCode.ToString());

                HttpUtils.GetInstance().DoWork(this.isPhoenix ? UserAgentPhoenix : UserAgentNova, parameters, HttpUtils.HttpMethod.GET, null, true);
            }
            else
            {
                Exception eCat = this.exceptionDump.ExceptionInfo;
                if (eCat == null)
                {
                    //没有设置异常信息则直接返回
                    return;
                }

                //由于外部网络的不可靠性，需要在通讯不成功的情况下清空反馈
                this.exWorkaround = string.Empty;

                ExceptionDetail ex = new ExceptionDetail();
                ex.ExceptionType = eCat.GetType().FullName;
                ex.ExceptionSource = eCat.Source;
                ex.ExceptionMessage = eCat.Message;
                // When there is an inner exception, its stack replaces the outer one, while type,
                // source and message still come from the outer exception.
                if (eCat.InnerException != null)
                {
                    ex.ExceptionStack = eCat.InnerException.StackTrace.Trim();
                }
                else
                {
                    ex.ExceptionStack = eCat.StackTrace.Trim();
                }

                parameters.Add("TransactionId", System.Guid.NewGuid().ToString());
                parameters.Add("TraceType", TraceType.Workaround.ToString());
                parameters.Add("AccountId", this.accountId.ToString());
                parameters.Add("EditorId", this.serialNum);
                parameters.Add("Version", this.version);
                parameters.Add("UserName", this.userName);
                parameters.Add("UserRole", this.userRole.ToString());

                byte[] buffer = ex.SeralizeToBytes();

                //将异常栈输出到本地日志中
                if (this.dumpExDetail)
                {
                    try
                    {
                        // The time part uses '-' instead of ':' because ':' is not allowed in
                        // Windows file names. Two dumps in the same second get the same name, and
                        // File.CreateText overwrites the first. Any I/O error is swallowed.
                        string filename = "ExDump_" + DateTime.Now.ToLocalTime().ToString("yyyy-MM-dd HH-mm-ss") + ".txt";
                        string filepath = Path.Combine(LocationUtils.GetGenaralUserFolder("Temp"), filename);
                        StreamWriter sw = File.CreateText(filepath);
                        sw.Write(ex.SerializeToString());
                        sw.Close();
                    }catch{}
                }

                //发送此类异常记录 成功则可以收到异常反馈
                if (HttpUtils.GetInstance().DoWork(this.isPhoenix ? UserAgentPhoenix : UserAgentNova, parameters, HttpUtils.HttpMethod.POST, buffer, true))
                {
                    this.exWorkaround = HttpUtils.GetInstance().HttpResponseContent;
                }

                // Set runs whether or not the POST succeeded, so a waiter is released as soon as
                // the attempt ends.
                this.exWorkaroundEvent.Set();
            }
        }

        /// <summary>
        /// Blocks for up to WorkaroundWaitInterval (1500 ms) while the handler finishes. The server
        /// reply is returned only if the event fired and the reply is non-empty; otherwise the call
        /// returns SR.Workaround_Default_Feedback. A successful wait consumes the AutoResetEvent's
        /// signal, so a second call for the same exception times out and gets the default text.
        /// </summary>
        public string WaitExceptionWorkaround()
        {
            if (this.exWorkaroundEvent.WaitOne(this.WorkaroundWaitInterval, false) && !string.IsNullOrEmpty(this.exWorkaround))
            {
                return this.exWorkaround;
            }

            return SR.Workaround_Default_Feedback;
        }

        /// <summary>
        /// 指令顺序统计处理 被TraceUitilts内部用于自动推送指令时序统计信息
        /// </summary>
        /// <param name="obj">指令时序统计信息</param>
        private void CommandSequenceHandler(Object obj)
        {
            // Each user's queued pairs are packed as raw bytes: a 4-byte timestamp, then a 4-byte
            // command ID, in BitConverter's machine byte order. Three queued commands give a
            // 24-byte body. The queue is cleared before the POST, so the POST's outcome does not
            // restore any entries.
            Dictionary<TraceUtils.UserInfo, Queue<KeyValuePair<int, int>>> pendings = (obj as CommandSequence).PendingDict;
            foreach (KeyValuePair<TraceUtils.UserInfo, Queue<KeyValuePair<int, int>>> pending in pendings)
            {
                Queue<KeyValuePair<int, int>> pendingQueue = pending.Value;
                UserInfo userInfo = pending.Key as UserInfo;
                if (pendingQueue.Count == 0)
                {
                    continue;
                }
                //直接写入二进制，避免不必要的字符转换
                MemoryStream ms = new MemoryStream();
                foreach (KeyValuePair<int, int> item in pendingQueue)
                {
                    byte[] timestamp = BitConverter.GetBytes(item.Key);
                    byte[] command = BitConverter.GetBytes(item.Value);
                    ms.Write(timestamp, 0, timestamp.Length);
                    ms.Write(command, 0, command.Length);
                }
                ms.Flush();
                pendingQueue.Clear();
                byte[] buffer = ms.ToArray();
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("TransactionId", System.Guid.NewGuid().ToString());
                parameters.Add("TraceType", TraceType.Command.ToString());
                parameters.Add("AccountId", userInfo.AccountId.ToString());
                parameters.Add("EditorId", this.serialNum);
                parameters.Add("UserName", userInfo.UserName);
                parameters.Add("UserRole", userInfo.UserRole.ToString());
                bool So = HttpUtils.GetInstance().DoWork(this.isPhoenix ? UserAgentPhoenix : UserAgentNova, parameters, HttpUtils.HttpMethod.POST, buffer, true);
                parameters = null;
                ms.Close();
            }

        }

        /// <summary>
        /// 批量建计划统计;
        /// </summary>
        /// <param name="obj"></param>
        private void FastAddCampaignHandler(Object obj)
        {
            // All pending operations go out as "seconds-optType" pairs joined by '-':
            // (48605,2),(48610,5) gives "48605-2-48610-5". Chunking by MAX_QUERYSTRING_LEN works
            // as in the click handler. The Phoenix User-Agent is used regardless of isPhoenix, and
            // the queue is cleared only when the final chunk succeeds.
            Queue<KeyValuePair<Int32, Int32>> pendingDict = (obj as FastAddCampaign).PendingQueue;

                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("TransactionId", System.Guid.NewGuid().ToString());
                parameters.Add("TraceType", TraceType.FastAddCampaign.ToString());
                parameters.Add("AccountId", this.accountId.ToString());
                parameters.Add("EditorId", this.serialNum);
                parameters.Add("UserName", this.userName);
                parameters.Add("UserRole", this.userRole.ToString());

                StringBuilder optTypeBuilder = new StringBuilder();
                foreach (KeyValuePair<Int32, Int32> opt in pendingDict)
                {
                    optTypeBuilder.Append(opt.Key);
                    optTypeBuilder.Append("-");
                    optTypeBuilder.Append(opt.Value);

                    if (optTypeBuilder.Length > HttpUtils.MAX_QUERYSTRING_LEN)
                    {
                        parameters.Add("OptType", optTypeBuilder.ToString());
                        bool isOk = HttpUtils.GetInstance().DoWork(UserAgentPhoenix, parameters, HttpUtils.HttpMethod.GET, null, true);

                        //成功则继续执行否则返回
                        if (!isOk)
                        {
                            (obj as ClickManagement).Rollback();
                            return;
                        }

                        optTypeBuilder.Remove(0, optTypeBuilder.Length);
                        parameters.Remove("OptType");
                    }
                    else
                    {
                        optTypeBuilder.Append("-");
                    }
                }

                if (optTypeBuilder.Length > 0)
                {
                    optTypeBuilder.Remove(optTypeBuilder.Length - 1, 1);

                    parameters.Add("OptType", optTypeBuilder.ToString());

                    bool isOk = HttpUtils.GetInstance().DoWork(UserAgentPhoenix, parameters, HttpUtils.HttpMethod.GET, null, true);

                    //成功则继续执行否则返回
                    if (!isOk)
                    {
                        return;
                    }
                }

                parameters.Clear();

                //复位工作队列
                (obj as FastAddCampaign).PendingQueue.Clear();
                parameters = null;
        }

        #endregion

        #region 后台数据处理相关线程过程函数

        /// <summary>
        /// 将数据信息放置在跟踪线程队列中<br/>
        /// </summary>
        /// <param name="obj">后台需要处理的数据，可以是跟踪信息也可以是统计数据清理信息</param>
        ///
        private void TraceNotify(Object obj)
        {
            // The handler for obj is looked up at enqueue time, so obj must be a registered
            // collector; otherwise the indexer throws KeyNotFoundException to the caller. Pulse is
            // called under the same lock, which wakes the worker if it is waiting.
            lock (this.workQueue)
            {
                this.workQueue.Enqueue(new KeyValuePair<Object, Action<Object>>(obj, this.traceHandlers[obj]));

                System.Threading.Monitor.Pulse(this.workQueue);
            }
        }

        /// <summary>
        /// 后台数据推送线程过程
        /// </summary>
        ///
        private void TraceThreadProc()
        {
            // After Wait returns, the loop restarts instead of dequeuing. A wake-up from Stop's
            // Pulse then rechecks isThreadWork and exits, while a wake-up from TraceNotify finds
            // the new item. Count is checked before waiting, so an item queued while the worker
            // was busy is still processed.
            while (true == this.isThreadWork)
            {
                KeyValuePair<Object, Action<Object>> target;
                //尝试获得一个数据
                lock (this.workQueue)
                {
                    //没有信息则等待
                    if (this.workQueue.Count == 0)
                    {
                        System.Threading.Monitor.Wait(this.workQueue);
                        continue;
                    }

                    target = this.workQueue.Dequeue();
                }

                try
                {
                    // The handler runs outside the lock, so producers can keep enqueuing during
                    // slow HTTP calls. Any exception is logged and the loop moves on to the next
                    // item.
                    target.Value.Invoke(target.Key);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                }
            }
        }

        #endregion
        /// <summary>
        /// Copies the current account, name and role into a new UserInfo, which later property
        /// changes do not alter. Its equality follows AccountId only.
        /// </summary>
        public UserInfo CreateCurrentUserInfoSnap()
        {
            return new UserInfo()
            {
                AccountId = this.accountId,
                UserName = this.userName,
                UserRole = this.userRole
            };
        }
    }
}
