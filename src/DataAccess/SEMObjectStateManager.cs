using System.Collections.Generic;
using System.Linq;

using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// The two forms of a state flag (SEMObjectStates): the one an object holds for itself and the
    /// one its ancestors hold for it (Descendent...).
    /// </summary>
    public static class SEMObjectStateManager
    {
        private static readonly KeyValuePair<SEMObjectStates, SEMObjectStates>[] pairs =
        {
            new KeyValuePair<SEMObjectStates, SEMObjectStates>(SEMObjectStates.Error | SEMObjectStates.ValidationError, SEMObjectStates.DescendentError),
            new KeyValuePair<SEMObjectStates, SEMObjectStates>(SEMObjectStates.ValidationWarning, SEMObjectStates.DescendentWarning),
            new KeyValuePair<SEMObjectStates, SEMObjectStates>(SEMObjectStates.DownloadError, SEMObjectStates.DescendentDownloadError),
            new KeyValuePair<SEMObjectStates, SEMObjectStates>(SEMObjectStates.UploadError, SEMObjectStates.DescendentUploadError)
        };

        /// <summary>
        /// The flags an ancestor holds for a descendant with the state (a Descendent... flag
        /// stays as it is).
        /// </summary>
        public static SEMObjectStates MapState2DescendentState(SEMObjectStates state)
        {
            SEMObjectStates result = SEMObjectStates.Normal;
            foreach (var pair in pairs)
            {
                if ((state & (pair.Key | pair.Value)) != 0)
                {
                    result |= pair.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// The flags an object holds for itself that the state stands for (the own form of a
        /// Descendent... flag).
        /// </summary>
        public static SEMObjectStates MapState2SelfState(SEMObjectStates state)
        {
            SEMObjectStates result = SEMObjectStates.Normal;
            foreach (var pair in pairs)
            {
                if ((state & (pair.Key | pair.Value)) != 0)
                {
                    result |= pair.Key;
                }
            }
            return result;
        }

        /// <summary>
        /// For each parent, whether one of its children holds a flag of the state. Children are
        /// those of the parent's account store.
        /// </summary>
        public static bool[] HasSuchDescendantsBatch(IList<SEMObjectBase> parents, SEMObjectStates state)
        {
            var result = new bool[parents.Count];
            for (int i = 0; i < parents.Count; i++)
            {
                SEMObjectBase parent = parents[i];
                var account = (parent as SEMAccountBase) ?? parent.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
                if (account == null || state == SEMObjectStates.Normal)
                {
                    continue;
                }
                Query query = DataServiceFactroy.CreateDataService(account, null).Query;
                result[i] = SEMObjectTable.GetChildTables(parent.ObjectDetailType).Any(
                    table => query.GetChildObjects(parent, table.DetailType, null).Any(child => (child.LocalState & state) != 0));
            }
            return result;
        }
    }
}
