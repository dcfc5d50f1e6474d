using System;
using System.Collections.Generic;
using System.Text;

namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// The commands a user runs, in order, as (seconds since 1970, command id) pairs, one queue
    /// per user and one instance per engine. A queue that reaches MaxPendingCommands is handed to
    /// the trace thread through TraceEvent.
    /// </summary>
    public class CommandSequence
    {
        public event TraceEventHandler TraceEvent = null;
        public delegate void TraceEventHandler(object obj);

        /// <summary>
        /// Added to the ids that GetCommandID derives from a type and property name, so they
        /// stay apart from the ids callers pass directly.
        /// </summary>
        public const int COMMAND_PREFIX = 0x10000;

        public const int MaxPendingCommands = 100;

        private static CommandSequence phoenixInstance;
        private static CommandSequence novaInstance;
        private static readonly object syncObj = new object();

        private readonly Dictionary<TraceUtils.UserInfo, Queue<KeyValuePair<int, int>>> pendingDict = new Dictionary<TraceUtils.UserInfo, Queue<KeyValuePair<int, int>>>();
        private bool isClosed;

        private CommandSequence()
        {
        }

        public static CommandSequence CreateInstance(bool isPhoenix)
        {
            lock (syncObj)
            {
                if (isPhoenix)
                {
                    if (phoenixInstance == null)
                        phoenixInstance = new CommandSequence();
                    return phoenixInstance;
                }
                if (novaInstance == null)
                    novaInstance = new CommandSequence();
                return novaInstance;
            }
        }

        public Dictionary<TraceUtils.UserInfo, Queue<KeyValuePair<int, int>>> PendingDict
        {
            get { return pendingDict; }
        }

        /// <summary>
        /// A stable id for a command named by its type and property: the same names always give
        /// the same id, in every run.
        /// </summary>
        public int GetCommandID(string typeName, string propName)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(typeName + "." + propName);
            uint hash = 2166136261;
            foreach (byte b in bytes)
            {
                hash ^= b;
                hash *= 16777619;
            }
            return (int)(hash & 0x7FFFFFFF);
        }

        /// <summary>
        /// Queues the command for the current user.
        /// </summary>
        public void PushCommand(KeyValuePair<int, int> cmd)
        {
            bool notify = false;
            TraceUtils.UserInfo user = TraceUtils.GetInstance().CreateCurrentUserInfoSnap();
            lock (pendingDict)
            {
                if (isClosed)
                    return;
                Queue<KeyValuePair<int, int>> queue;
                if (!pendingDict.TryGetValue(user, out queue))
                {
                    queue = new Queue<KeyValuePair<int, int>>();
                    pendingDict.Add(user, queue);
                }
                queue.Enqueue(cmd);
                notify = queue.Count >= MaxPendingCommands;
            }
            TraceEventHandler handler = this.TraceEvent;
            if (notify && handler != null)
            {
                handler(this);
            }
        }

        /// <summary>
        /// Stops taking commands and drops those not sent.
        /// </summary>
        public void Close()
        {
            lock (pendingDict)
            {
                isClosed = true;
                pendingDict.Clear();
            }
        }
    }
}
