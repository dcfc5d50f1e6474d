/*
 * Singleton that holds the most recent keyword-assembly operation type and keyword count and
 * raises TraceEvent so listeners can read them as one string.
 */
using System.Linq;
using System.Text;

namespace GarveRel.Shared.TraceManage
{
    public class KeywordAssembly
    {
        //该事件把采样时间发给控制器
        public event TraceEventHandler TraceEvent = null;
        public delegate void TraceEventHandler(object obj);

        /// <summary>
        /// Operation codes with fixed values. PostAssemblyInfo takes an int, so any of these values
        /// or others can be passed.
        /// </summary>
        public enum OptType
        {
            ImportSimply = 0,
            ImportPriceWords = 1,
            AssembleSimply = 2,
            AssemblePriceWords = 3,
            Save = 4
        }

        /// <summary>
        /// Overwritten by every PostAssemblyInfo call, so only the most recent post can be read.
        /// </summary>
        private int optType;
        private int keywordsNum;

        // 该对象的唯一实例对象
        private static KeywordAssembly instance;
        // 用于实现生成对象的线程安全
        private static readonly object syncObj = new object();

        private KeywordAssembly()
        { }

        /// <summary>
        /// Double-checked locking means at most one instance is created even when threads call this
        /// at the same time.
        /// </summary>
        public static KeywordAssembly CreateInstance()
        {
            if (instance == null)
            {
                lock (syncObj)
                {
                    if (instance == null)
                        instance = new KeywordAssembly();
                }
            }
            return instance;
        }

        /// <summary>
        /// Stores the values and then raises the event, so handlers read KrAssemblyInfo as
        /// "type-num". Nothing is raised when no handler is attached.
        /// </summary>
        public void PostAssemblyInfo(int type, int num)
        {
            optType = type;
            keywordsNum = num;
            TraceEvent?.Invoke(this);
        }

        public string KrAssemblyInfo
        {
            get
            {
                // For example, type 3 and num 120 give "3-120". Before any post, both values are
                // 0, which gives "0-0".
                StringBuilder sb = new StringBuilder();
                sb.Append(optType);
                sb.Append("-");
                sb.Append(keywordsNum);
                return sb.ToString();
            }
        }
    }
}
