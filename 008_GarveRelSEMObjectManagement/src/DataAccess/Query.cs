using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// Finds objects of the account: those loaded already, else from the store (and keeps them
    /// as loaded, so that one row gives one object).
    /// </summary>
    public class Query
    {
        private readonly DataService dataService;

        public Query(DataService dataService)
        {
            this.dataService = dataService;
        }

        /// <summary>
        /// The object of the id and type, or null when the store has none.
        /// </summary>
        public SEMObjectBase GetObject(long id, SEMObjectDetailType detailType)
        {
            SEMObjectBase semObject = this.dataService.GetLoaded(detailType, id);
            if (semObject != null || this.dataService.Store == null)
            {
                return semObject;
            }
            semObject = this.dataService.Store.LoadById(detailType, id);
            return semObject == null ? null : this.dataService.Track(new[] { semObject })[0];
        }

        /// <summary>
        /// The children of the type under the parent that match the predicate (all of them
        /// without one).
        /// </summary>
        public List<SEMObjectBase> GetChildObjects(SEMObjectBase parent, SEMObjectDetailType childType, Expression<Func<SEMObjectBase, bool>> searchPredicate)
        {
            if (parent == null || this.dataService.Store == null)
            {
                return new List<SEMObjectBase>();
            }
            List<SEMObjectBase> children = this.dataService.Track(this.dataService.Store.LoadByParent(childType, parent.ID));
            foreach (SEMObjectBase child in children)
            {
                child.Parent = parent;
            }
            return searchPredicate == null ? children : children.Where(searchPredicate.Compile()).ToList();
        }

        public SEMObjectCommandResult<SEMObjectBase> GetObjectsByParentFromDB(SEMObjectBase parent, SEMObjectDetailType childType)
        {
            List<SEMObjectBase> children = GetChildObjects(parent, childType, null);
            return new SEMObjectCommandResult<SEMObjectBase>(children.Count, children);
        }

        public SEMObjectCommandResult<SEMObjectBase> GetObjectsByObjectDetailTypeFromDB(SEMObjectDetailType objDetailType)
        {
            if (this.dataService.Store == null)
            {
                return new SEMObjectCommandResult<SEMObjectBase>(0, new List<SEMObjectBase>());
            }
            List<SEMObjectBase> list = this.dataService.Track(this.dataService.Store.Load(objDetailType, null, null));
            return new SEMObjectCommandResult<SEMObjectBase>(list.Count, list);
        }

        /// <summary>
        /// The parents of the objects, each once, in the order of their first child.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetObjectsParent(IEnumerable<SEMObjectBase> semObjs)
        {
            var parents = new List<SEMObjectBase>();
            if (semObjs == null)
            {
                return parents;
            }
            var seen = new HashSet<SEMObjectKey>();
            foreach (SEMObjectBase semObj in semObjs.Where(o => o != null))
            {
                SEMObjectBase parent = GetObject(semObj.ParentID, semObj.ParentObjectDetailType) ?? semObj.Parent;
                if (parent != null && seen.Add(new SEMObjectKey(parent)))
                {
                    parents.Add(parent);
                }
            }
            return parents;
        }

        /// <summary>
        /// The validation errors last set on the object, or null when it has none.
        /// </summary>
        public IEnumerable<SEMObjectValidationResult> GetObjectValidationErrors(SEMObjectBase semObject)
        {
            if (semObject == null)
            {
                return null;
            }
            lock (this.dataService.ValidationErrors)
            {
                IEnumerable<SEMObjectValidationResult> errors;
                return this.dataService.ValidationErrors.TryGetValue(new SEMObjectKey(semObject), out errors) ? errors : null;
            }
        }
    }
}
