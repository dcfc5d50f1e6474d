using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// Gives the parents of a batch of objects a duplicate helper (SEMObjectBase.ChildrenDuplicateHelper) for the
    /// length of a using block: the names of each parent's children are indexed once, so the duplicate rule
    /// (SEMObjectDuplicateValidate) looks a name up instead of going through the siblings for every object.
    /// Dispose takes the helpers off again; a parent that had a helper already keeps its own.
    /// </summary>
    public sealed class SEMObjectDuplicateHelperManager : IDisposable
    {
        private readonly List<SEMObjectBase> parents = new List<SEMObjectBase>();

        public SEMObjectDuplicateHelperManager(IEnumerable<SEMObjectBase> semObjs)
        {
            if (semObjs == null)
            {
                return;
            }
            foreach (SEMObjectBase parent in semObjs.Where(o => o != null && o.Parent != null).Select(o => o.Parent).Distinct())
            {
                if (parent.ChildrenDuplicateHelper == null)
                {
                    parent.ChildrenDuplicateHelper = new ChildrenNameIndex(parent);
                    this.parents.Add(parent);
                }
            }
        }

        public void Dispose()
        {
            foreach (SEMObjectBase parent in this.parents)
            {
                ISEMObjectDuplicateHelper helper = parent.ChildrenDuplicateHelper;
                parent.ChildrenDuplicateHelper = null;
                if (helper != null)
                {
                    helper.Dispose();
                }
            }
            this.parents.Clear();
        }

        /// <summary>
        /// The names of a parent's children by object type, read on first use. Two objects are duplicates as
        /// the sibling comparison of SEMObjectDuplicateValidate has it: same type, other id, neither removed nor
        /// deleted on the server, names equal regardless of case under the current culture.
        /// </summary>
        private sealed class ChildrenNameIndex : ISEMObjectDuplicateHelper
        {
            private readonly SEMObjectBase parent;
            private Dictionary<SEMObjectType, ILookup<string, long>> index = new Dictionary<SEMObjectType, ILookup<string, long>>();

            public ChildrenNameIndex(SEMObjectBase parent)
            {
                this.parent = parent;
            }

            public bool HasDuplicate(SEMObjectBase semObj)
            {
                if (semObj == null || semObj.Name == null || this.index == null)
                {
                    return false;
                }
                ILookup<string, long> names;
                if (!this.index.TryGetValue(semObj.ObjectType, out names))
                {
                    names = (this.parent.Children ?? Enumerable.Empty<SEMObjectBase>())
                        .Where(o => o != null && o.ObjectType == semObj.ObjectType && o.Name != null
                            && o.LocalStatus != SEMObjectStatus.RemoveComplete && o.ServerStatus != SEMObjectServerStatus.Deleted)
                        .ToLookup(o => o.Name.ToUpper(), o => o.ID);
                    this.index.Add(semObj.ObjectType, names);
                }
                return names[semObj.Name.ToUpper()].Any(id => id != semObj.ID);
            }

            public void Dispose()
            {
                this.index = null;
            }
        }
    }
}
