/*
 * Keeps a process-wide cache that maps an int to a list of objects, shared by all callers and
 * guarded by one static lock. DuplicateKey pairs a child type with a parent object and hashes the
 * pair into a single int. Only clearing the cache is shown here.
 */
using System.Collections.Generic;

using GarveRel.SEMObjects;
using System.Collections;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 查重队列的缓存，用于开点时
    /// </summary>
    public sealed class DuplicateObjectsCache
    {

        public class DuplicateKey
        {
            public GarveRel.SEMObjects.SEMObjectDetailType ChildType { get; set; }
            public GarveRel.SEMObjects.SEMObjectBase ParentObject { get; set; }

            public DuplicateKey(GarveRel.SEMObjects.SEMObjectDetailType childType, GarveRel.SEMObjects.SEMObjectBase parentObject)
            {
                ChildType = childType;
                ParentObject = parentObject;
            }

            /// <summary>
            /// The hash is the enum value plus the parent's hash, so child type 3 under a parent
            /// hashing to 100 gives 103. ParentObject must be non-null here, or this throws.
            /// </summary>
            public override int GetHashCode()
            {
                return (int)ChildType + ParentObject.GetHashCode();
            }
        }


        /// <summary>
        /// Static lock shared by every caller, so clearing cannot interleave with other locked
        /// access to the dictionary.
        /// </summary>
        private static object syncObj = new object();
        private static Dictionary<int, IEnumerable<GarveRel.SEMObjects.SEMObjectBase>> duplicateObjectsCache = new Dictionary<int, IEnumerable<SEMObjectBase>>();

        public static void ResetDuplicateCache()
        {
            lock (syncObj)
            {
                duplicateObjectsCache.Clear();
            }
        }
    }
}
