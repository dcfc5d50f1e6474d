/*
 * Keeps one process-wide record of changed SEM objects, keyed by ID. ChangedMapManager fills it,
 * and callers read it through Values or empty it through Clear. Dictionary writes and reads go
 * through the SynRoot lock.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.SEMObjects
{
    public class ChangedMap
    {

        public static ChangedMap Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// ChangedMapManager checks this switch before recording; it does not stop direct calls to
        /// Add.
        /// </summary>
        public bool Enable = true;


        private ChangedMap()
        {

        }
        static ChangedMap instance = new ChangedMap();
        /// <summary>
        /// Keyed by ID alone, so the first entry recorded for an ID stays until Clear, and later
        /// changes with that ID are ignored whatever their action or detail type.
        /// </summary>
        Dictionary<long, SEMObjectCacheChanged> changesById = new Dictionary<long, SEMObjectCacheChanged>();

        public object SynRoot = new object();

        SEMObjectBase lastObject = null;

        public void Add(SEMObjectCacheChanged obj)
        {
            // Fast path that skips a repeat of the most recently added object, compared by ID and
            // detail type.
            if (lastObject != null && obj.ChangeObject.ID == lastObject.ID && obj.ChangeObject.ObjectDetailType == lastObject.ObjectDetailType)
            {
                return;
            }
            lock (SynRoot)
            {
                if (changesById.ContainsKey(obj.ChangeObject.ID))
                {
                    return;
                }
                changesById.Add(obj.ChangeObject.ID, obj);
                lastObject = obj.ChangeObject;
            }
        }

        public void Add(SEMObjectBase obj)
        {
            // This overload compares by ID only and always records the action as Update.
            if (lastObject != null && obj.ID == lastObject.ID)
            {
                return;
            }
            lock (SynRoot)
            {
                if (changesById.ContainsKey(obj.ID))
                {
                    return;
                }
                changesById.Add(obj.ID, new SEMObjectCacheChanged(SEMObjectChangedAction.Update, obj));
                lastObject = obj;
            }
        }

        public void Clear()
        {
            // When nothing is recorded, no lock is taken.
            if (changesById.Count > 0)
            {
                lock (SynRoot)
                {
                    changesById.Clear();
                    lastObject = null;
                }
            }
        }

        /// <summary>
        /// 获取全部索引
        /// </summary>
        public SEMObjectCacheChanged[] Values
        {
            get
            {
                lock (SynRoot)
                {
                    if (changesById.Count > 0)
                    {
                        return changesById.Values.ToArray();
                    }
                }
                // Returns null, not an empty array, when nothing is recorded.
                return null;
            }
        }

    }

    public class SEMObjectCacheChanged
    {
        public SEMObjectCacheChanged(SEMObjectChangedAction action, SEMObjectBase obj)
        {
            ChangeAction = action;
            ChangeObject = obj;

        }

        public SEMObjectChangedAction ChangeAction;
        public SEMObjectBase ChangeObject;
        public SEMObjectBase[] ChangeObjectArray;
    }
}
