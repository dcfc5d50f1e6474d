/*
 * Counts per-user event keys in two nested dictionaries, dictMaster and dictSlave, and passes the
 * totals to an upload step in batches. Adoption adds each count to whichever dictionary it can
 * lock without waiting. PrepareAOCount moves one of them into pendingAOStatistic, alternating by
 * uploadSwitch, and Rollback merges an unsent batch back. CopyDictionary is the one merge routine:
 * it adds source counts into the destination and then clears the source, so every transfer moves
 * data rather than copying it. A daily timer starts the submit, and TraceAODetail raises
 * TraceEvent for detail records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;



namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// Only one instance exists, obtained through CreateInstance, because the constructor is
    /// private.
    /// </summary>
    public class AccountOptimization
    {
        //1-将该事件类型定义为枚举常量，2-在管理器里建立这个对象实例，3-在listener里增加这行代码来监听该事件



        //该事件把采样时间发给控制器
        public event TraceEventHandler TraceEvent = null;
        public delegate void TraceEventHandler(object obj);

        public enum AOKey
        {
            KEYWORD_RANK	= 401,
            ADD_WORD_HOTSEARCH	= 501,
        }

        /// <summary>
        /// 86,400,000 ms is 24 hours, and workTimer uses it both as the first delay and as the
        /// period.
        /// </summary>
        public const int UPLOAD_THREAD_SLEEP_TIME = 86400000;//一天统计一次
        public const int FIRST_STATISTIC_KEY = 2000;
        /// <summary>
        /// Milliseconds CopyDictionary waits for each lock when SaveDictionary gathers the counts.
        /// </summary>
        public const int TIMEOUT_WAIT_FOR_LOCK_SAVE = 500;
        /// <summary>
        /// Milliseconds CopyDictionary waits for each lock during PrepareAOCount and Rollback.
        /// </summary>
        public const int TIMEOUT_WAIT_FOR_LOCK_UPLOAD = 5000;

        //是创建类实例的唯一入口,可确保该类的实例是唯一的
        private static AccountOptimization phoenixInstance;
        private static readonly object syncObj = new object();   //防止线程同时锁定同一个对象
        /// <summary>
        /// Serialises PrepareAOCount and the PendingAOStatistic accessors, so the uploadSwitch flip
        /// and the drain happen as one step.
        /// </summary>
        private static readonly object mutexObj = new object();

        //该字典用于保存待输出的字母数统计数据
        private Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> pendingAOStatistic;

        /// <summary>
        /// Keyed by user snapshot, then by event key, to a count. Adoption writes here first and
        /// uses dictSlave only while this monitor is held elsewhere.
        /// </summary>
        private Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> dictMaster = new Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>>();
        private Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> dictSlave = new Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>>();
        /// <summary>
        /// True means the next PrepareAOCount drains dictMaster. Each call flips it.
        /// </summary>
        private Boolean uploadSwitch = true;

        //用于定时瓶颈的计时器
        private Timer workTimer;

        //上次统计字母数统计的时间，比如今天9点统计的话，那么上次统计的时间就是昨天的9点了
        private DateTime lastUpdateTime;

        private AccountOptimization()
        {
            pendingAOStatistic = new Dictionary<TraceUtils.UserInfo,Dictionary<int,uint>>();
            //启动一个timer，此时间为后台静默上传时间间隔，时间精确为1ms,为了以后方便扩展和修改配置，所以写成常量的形式
            //当timer被触发的时候，直接调用上传一次数据
            workTimer = new Timer(
                    new TimerCallback((o) =>
                    {
                        // The Timer callback runs on a thread-pool thread, so this submit can
                        // overlap with Adoption calls on other threads.
                        TraceUtils.GetInstance().TraceAOManualSubmit();
                    }),  /// 计时器的回调函数
                    null, /// 回调函数所需要的对象参数
                    UPLOAD_THREAD_SLEEP_TIME, /// 执行计时器回调函数前等待的时间，以ms 为单位,ms--millisecond
                    UPLOAD_THREAD_SLEEP_TIME ///计时器回调函数的执行间隔不是直接设置执行的时间，
                    //而是以执行间隔开始的时间进行计算，以ms为单位。
                );
        }

        #region propertyAccess 属性集

        public Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> Dict
        {
            // The timeout is 0, so the saved counts are merged only if both monitors are free at
            // once. Otherwise value is neither merged nor cleared. When it is merged, the caller's
            // dictionary is left empty.
            set
            {
                //注意排除value为空的情况，value的数据由保存上次统计数据过来
                if(value != null && value.Count != 0)
                {
                     CopyDictionary(dictMaster, value, 0);
                }
            }
        }


        public Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> PendingAOStatistic
        {
            get
            {
                lock (mutexObj)
                {
                    // The lock covers only reading the reference. Callers get the live dictionary,
                    // not a copy.
                    return pendingAOStatistic;
                }
            }
            set
            {
                lock (mutexObj)
                {
                    pendingAOStatistic = value;
                }
            }
        }

        public DateTime LastUpdateTime
        {
            set
            {
                lastUpdateTime = value;
            }
        }
        #endregion

        /// <summary>
        /// 详细信息
        /// </summary>
        public string DetailInfo
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // The result is eight date digits from the last LastUpdateTime set, a hyphen, then
                // the type from the latest TraceAODetail call.
                sb.Append(lastUpdateTime.ToString("yyyyMMdd"));
                sb.Append("-");
                sb.Append(aoDetailType);
                return sb.ToString();
            }
        }

        private int aoDetailType;
        private Boolean isDetail;
        public Boolean IsDetail
        {
            get
            {
                return isDetail;
            }
        }
        /// <summary>
        /// Counts one use of key for the current user. isDetail is cleared so TraceEvent handlers
        /// can tell this apart from TraceAODetail. If both dictionaries are locked, this call
        /// records nothing.
        /// </summary>
        public void Adoption(int key)
        {
            isDetail = false;
            //获取准确的用户信息标记
            TraceUtils.UserInfo userHash = TraceUtils.GetInstance().CreateCurrentUserInfoSnap();
            // TryEnter without a timeout returns false at once instead of blocking while a drain
            // holds dictMaster.
            if (Monitor.TryEnter(dictMaster))
            {
                try
                {

                    if (dictMaster.ContainsKey(userHash))
                    {
                        if (dictMaster[userHash].ContainsKey(key))
                        {
                            // A repeated key adds 1 to its count, so three calls with key 401
                            // leave 3.
                            dictMaster[userHash][key] += 1;
                        }
                        else
                        {
                            dictMaster[userHash].Add(key, 1);
                        }
                    }
                    else
                    {
                        // A user's first key creates that user's inner dictionary with a count of
                        // 1.
                        Dictionary<int, uint> funcCounts = new Dictionary<int, uint>();

                        funcCounts.Add(key, 1);
                        dictMaster.Add(userHash, funcCounts);
                    }
                }
                catch (Exception e) { ExceptionHandler.LogError(e); }
                finally
                {
                    Monitor.Exit(dictMaster);
                }
            }
            else if (Monitor.TryEnter(dictSlave))
            {
                try
                {

                    if (dictSlave.ContainsKey(userHash))
                    {
                        if (dictSlave[userHash].ContainsKey(key))
                        {
                            dictSlave[userHash][key] += 1;
                        }
                        else
                        {
                            dictSlave[userHash].Add(key, 1);
                        }
                    }
                    else
                    {
                        Dictionary<int, uint> funcCounts = new Dictionary<int, uint>();

                        funcCounts.Add(key, 1);
                        dictSlave.Add(userHash, funcCounts);
                    }
                }
                catch (Exception e) { ExceptionHandler.LogError(e); }
                finally
                {
                    Monitor.Exit(dictSlave);
                }
            }
        }

        /// <summary>
        /// Worked sequence: the first call moves dictMaster into pending and sets the switch false.
        /// The next call moves dictSlave if it has entries, otherwise dictMaster again, and sets it
        /// true.
        /// </summary>
        public void PrepareAOCount()
        {
            lock (mutexObj)
            {
                if (uploadSwitch)
                {
                    CopyDictionary(pendingAOStatistic, dictMaster, TIMEOUT_WAIT_FOR_LOCK_UPLOAD);
                    uploadSwitch = false;
                }
                else
                {
                    // Master切换到SlaveXX
                    if (dictSlave.Count == 0)
                    {
                        // An empty slave would add nothing, so master is drained instead of making
                        // an empty round.
                        CopyDictionary(pendingAOStatistic, dictMaster, TIMEOUT_WAIT_FOR_LOCK_UPLOAD);
                        uploadSwitch = true;
                    }
                    else
                    {
                        CopyDictionary(pendingAOStatistic, dictSlave, TIMEOUT_WAIT_FOR_LOCK_UPLOAD);
                        uploadSwitch = true;
                    }

                }
            }
        }

        /*
        * 将 pendigCount 重新合并到相应dict中
        * 原因:
        *   1. 上传上次后台发送的pendingCount，没有发送成功
        */
        public void Rollback()
        {
            // uploadSwitch as PrepareAOCount left it chooses the target. Because CopyDictionary
            // adds counts, increments made since the drain are kept alongside the returned ones.
            if (this.uploadSwitch)
            {
                CopyDictionary(dictMaster, pendingAOStatistic, TIMEOUT_WAIT_FOR_LOCK_UPLOAD);
            }
            else
            {
                CopyDictionary(dictSlave, pendingAOStatistic, TIMEOUT_WAIT_FOR_LOCK_UPLOAD);
            }
        }

        /// <summary>
        /// Adds every src count into dest and then clears src. It returns dest, or null if dest is
        /// null. If either lock is not taken within millisecondsTimeout, nothing is merged and src
        /// is left as it was. Example: dest {u:{401:2}} and src {u:{401:3, 501:1}} give dest
        /// {u:{401:5, 501:1}} and an empty src.
        /// </summary>
        public Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> CopyDictionary(Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> dest, Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> src, int millisecondsTimeout)
        {
            if (dest == null)
            {
                return null;
            }

            if(src == null || src.Count == 0)
            {
                return dest;
            }
            if (Monitor.TryEnter(dest, millisecondsTimeout))
            {
                if (Monitor.TryEnter(src, millisecondsTimeout))
                {
                    foreach (KeyValuePair<TraceUtils.UserInfo, Dictionary<int, uint>> userItemData in src)
                    {
                        foreach (KeyValuePair<int, uint> itemData in userItemData.Value)
                        {
                            if (dest.ContainsKey(userItemData.Key))
                            {
                                if (dest[userItemData.Key].ContainsKey(itemData.Key))
                                {
                                    dest[userItemData.Key][itemData.Key] += itemData.Value;
                                }
                                else
                                {
                                    dest[userItemData.Key].Add(itemData.Key, itemData.Value);
                                }
                            }
                            else
                            {
                                // A clone is stored as the new key. The next line looks up the
                                // entry with the source key, so it depends on the clone comparing
                                // equal to it.
                                dest.Add(userItemData.Key.Clone() as TraceUtils.UserInfo, new Dictionary<int, uint>());
                                dest[userItemData.Key].Add(itemData.Key, itemData.Value);

                            }
                        }
                    }

                    //清空已经保存复制的统计数据
                    src.Clear();
                    Monitor.Exit(src);
                }
                Monitor.Exit(dest);
            }
            return dest;
        }

        /// <summary>
        /// Drains dictMaster and then dictSlave into a new dictionary, summing counts for shared
        /// user and key pairs. Both sources are empty afterwards unless a lock timed out.
        /// </summary>
        public Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> SaveDictionary()
        {
            Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>> pendingAOCount = new Dictionary<TraceUtils.UserInfo, Dictionary<int, uint>>();
            CopyDictionary(pendingAOCount, dictMaster, TIMEOUT_WAIT_FOR_LOCK_SAVE);
            CopyDictionary(pendingAOCount, dictSlave, TIMEOUT_WAIT_FOR_LOCK_SAVE);
            return pendingAOCount;
        }

        public static AccountOptimization CreateInstance()
        {
            // Double-checked: the unlocked test skips the lock once the instance exists, and the
            // second test stops two threads that passed the first from both constructing one.
            if (phoenixInstance == null)
            {
                lock (syncObj)
                {
                    if (phoenixInstance == null)
                        phoenixInstance = new AccountOptimization();
                }
            }
            return phoenixInstance;
        }

        /// <summary>
        /// 创作明细
        /// </summary>
        /// <param name="opttypeid"></param>
        public void TraceAODetail(int opttypeid)
        {
            // The flag and the type are set before the event so handlers see them through IsDetail
            // and DetailInfo.
            isDetail = true;
            aoDetailType = opttypeid;
            this.TraceEvent?.Invoke(this);
        }
    }
}
