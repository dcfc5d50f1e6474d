using System.Collections.Generic;

namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// Steps of the fast add-campaign flow as (seconds since midnight, step) pairs. Each step is
    /// handed to the trace thread through TraceEvent at once; clicks made while steps wait to be
    /// sent are recorded with them (TraceFromClick).
    /// </summary>
    public class FastAddCampaign
    {
        public event TraceEventHandler TraceEvent = null;
        public delegate void TraceEventHandler(object obj);

        private static FastAddCampaign instance;
        private static readonly object syncObj = new object();

        private readonly Queue<KeyValuePair<int, int>> pendingQueue = new Queue<KeyValuePair<int, int>>();

        private FastAddCampaign()
        {
        }

        public static FastAddCampaign CreateInstance()
        {
            if (instance == null)
            {
                lock (syncObj)
                {
                    if (instance == null)
                        instance = new FastAddCampaign();
                }
            }
            return instance;
        }

        public Queue<KeyValuePair<int, int>> PendingQueue
        {
            get { return pendingQueue; }
        }

        public void PushOpt(KeyValuePair<int, int> opt)
        {
            lock (pendingQueue)
            {
                pendingQueue.Enqueue(opt);
            }
            TraceEventHandler handler = this.TraceEvent;
            if (handler != null)
            {
                handler(this);
            }
        }

        /// <summary>
        /// Handler of ClickManagement.ClickEvent: while flow steps wait to be sent, the click's key
        /// is recorded beside them.
        /// </summary>
        public void TraceFromClick(int key)
        {
            lock (pendingQueue)
            {
                if (pendingQueue.Count > 0)
                {
                    pendingQueue.Enqueue(new KeyValuePair<int, int>((int)System.DateTime.Now.TimeOfDay.TotalSeconds, key));
                }
            }
        }
    }
}
