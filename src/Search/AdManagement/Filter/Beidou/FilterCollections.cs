/*
 * Holds the filter list behind the filter services and answers lookups by filter ID and SEM object
 * type. Add replaces every filter with the same ID whatever its type. AddColumnFilter replaces
 * only the one with the same ID and type, so column filters of different types can coexist. The
 * GetConditions overloads flatten the conditions of all matching filters into one new list.
 * GetAllFilters and GetFilters return copies, so callers can change the results without touching
 * the stored list.
 */
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    public class FilterCollections
    {
        /// <summary>
        /// Keeps insertion order; every add appends after removing the entries it replaces.
        /// </summary>
        protected List<Filter> _filters;

        /// <summary>
        /// 获取筛选器总数
        /// </summary>
        public int Count
        {
            get { return _filters.Count; }
        }

        public FilterCollections()
        {
            _filters = new List<Filter>();
        }
        /// <summary>
        /// 添加筛选器
        /// </summary>
        /// <param name="filter">筛选器</param>
        public virtual void Add(Filter filter)
        {
            // Removing first means each Add leaves a single filter with this ID.
            Remove(filter.ID);
            _filters.Add(filter);
        }

        /// <summary>
        /// 移除筛选项（高级筛选器，列筛选器统一移除）
        /// </summary>
        /// <param name="id">筛选项ID</param>
        public virtual void Remove(int id)
        {
            // Matches on ID alone, across all object types.
            _filters.RemoveAll(x => x.ID == id);
        }

        public virtual void RemoveColumnFilter(Filter filter)
        {
            // Matches both the ID and the ObjectType of the given filter.
            _filters.RemoveAll(x => x.ID == filter.ID && x.ObjectType == filter.ObjectType);
        }

        public virtual void Remove(int id, SEMObjectType? type)
        {
            // A null type matches only filters whose ObjectType is null.
            _filters.RemoveAll(x => x.ID == id && x.ObjectType == type);
        }

        public virtual void AddColumnFilter(Filter filter)
        {
            RemoveColumnFilter(filter);
            _filters.Add(filter);
        }

        /// <summary>
        /// 清除某个类型下的筛选
        /// </summary>
        public virtual void Remove(SEMObjectType objectType)
        {
            _filters.RemoveAll(x => x.ObjectType == objectType);
        }

        /// <summary>
        /// 获取所有可用的筛选器
        /// </summary>
        /// <returns>所有可用的筛选器</returns>
        public virtual List<Filter> GetAllFilters()
        {
            // A copy, so the caller can enumerate it while filters are added or removed.
            return _filters.ToList();
        }

        /// <summary>
        /// 清除所有筛选器
        /// </summary>
        public virtual void Clear()
        {
            _filters.Clear();
        }

        /// <summary>
        /// 指定类型下的筛选器
        /// </summary>
        public virtual List<Filter> GetFilters(SEMObjectType? objectType)
        {
            // A null argument selects the filters with no object type.
            return _filters.Where(x => x.ObjectType == objectType).ToList();
        }

        /// <summary>
        /// 获取ID对应的条件
        /// </summary>
        /// <param name="id">筛选项ID</param>
        /// <returns>条件</returns>
        public virtual List<ConditionObject> GetConditions(int id)
        {
            IEnumerable<IEnumerable<ConditionObject>> conditionCollection =
                from f in _filters
                where f.ID == id
                select f.Conditions;

            List<ConditionObject> conditions = new List<ConditionObject>();
            foreach (IEnumerable<ConditionObject> conditionSet in conditionCollection)
            {
                // Each matching filter's conditions are appended in list order. AddRange throws if
                // a matching filter's Conditions is null.
                conditions.AddRange(conditionSet);
            }

            return conditions;
        }

        /// <summary>
        /// 获取某类别下的条件
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <returns>条件</returns>
        public virtual List<ConditionObject> GetConditions(SEMObjectType objectType)
        {
            var conditionSets =
                from f in _filters
                where f.ObjectType == objectType
                select f.Conditions;

            List<ConditionObject> conditions = new List<ConditionObject>();
            foreach (IEnumerable<ConditionObject> conditionSet in conditionSets)
            {
                conditions.AddRange(conditionSet);
            }
            return conditions;
        }

        /// <summary>
        /// 获取某类别下某个条件
        /// </summary>
        /// <param name="objectType">SEM对象类型</param>
        /// <param name="id">条件ID</param>
        /// <returns>条件</returns>
        public virtual List<ConditionObject> GetConditions(SEMObjectType objectType, int id)
        {
            var conditionSets =
                from f in _filters
                where f.ObjectType == objectType && f.ID == id
                select f.Conditions;

            List<ConditionObject> conditions = new List<ConditionObject>();
            foreach (IEnumerable<ConditionObject> conditionSet in conditionSets)
            {
                conditions.AddRange(conditionSet);
            }
            return conditions;
        }
    }
}
