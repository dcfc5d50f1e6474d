using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Search.AdManagement.Filter.Beidou;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// The user's saved Phoenix filters: the named templates, the temporary (unnamed) search
    /// and the settings of the duplicate-keyword search. Saved whole by FilterHelper.
    /// </summary>
    [Serializable]
    public sealed class FilterStorage
    {
        private readonly Dictionary<FilterNameObject, IEnumerable<ConditionObject>> namedCollection;
        private IEnumerable<ConditionObject> unnamedCollection;

        public FilterStorage()
        {
            this.namedCollection = new Dictionary<FilterNameObject, IEnumerable<ConditionObject>>();
            this.DuplicateCondition = new DuplicateKeywordCondition();
        }

        public DuplicateKeywordCondition DuplicateCondition { get; set; }

        /// <summary>
        /// Adds a template; callers check ContainsFilter first, names are not checked here.
        /// </summary>
        public void AddNamedFilter(string name, IEnumerable<ConditionObject> conditions)
        {
            this.namedCollection.Add(new FilterNameObject(name, DateTime.Now), conditions);
        }

        /// <summary>
        /// Replaces the conditions of a template; it is saved anew, with a new time.
        /// </summary>
        public void UpdateNamedFilter(string name, IEnumerable<ConditionObject> conditions)
        {
            this.RemoveNamedFilter(name);
            this.AddNamedFilter(name, conditions);
        }

        /// <summary>
        /// Renames a template and replaces its conditions.
        /// </summary>
        public void UpdateNamedFilter(string oldName, string newName, IEnumerable<ConditionObject> conditions)
        {
            this.RemoveNamedFilter(oldName);
            this.AddNamedFilter(newName, conditions);
        }

        /// <summary>
        /// Names match ignoring case; a name that is not there throws.
        /// </summary>
        public void RemoveNamedFilter(string name)
        {
            this.namedCollection.Remove(this.namedCollection.Keys.First(key => key.FilterName.Equals(name, StringComparison.OrdinalIgnoreCase)));
        }

        public void AddUnNamedFilter(IEnumerable<ConditionObject> conditions)
        {
            this.unnamedCollection = conditions;
        }

        public bool ContainsFilter(string name)
        {
            return this.namedCollection.Keys.Any(key => key.FilterName.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The stored templates themselves, not a copy.
        /// </summary>
        public Dictionary<FilterNameObject, IEnumerable<ConditionObject>> GetNamedFilter()
        {
            return this.namedCollection;
        }

        /// <summary>
        /// The conditions of the template of that name (ignoring case), or null when there is
        /// none.
        /// </summary>
        public IEnumerable<ConditionObject> GetNamedFilterByName(string name)
        {
            FilterNameObject key = this.namedCollection.Keys.FirstOrDefault(k => k.FilterName.Equals(name, StringComparison.OrdinalIgnoreCase));
            return key == null ? null : this.namedCollection[key];
        }

        /// <summary>
        /// Null until a temporary search has been kept.
        /// </summary>
        public IEnumerable<ConditionObject> GetUnNamedFilter()
        {
            return this.unnamedCollection;
        }
    }
}
