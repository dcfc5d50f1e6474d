/*
 * Defines the serializable data behind Beidou filter templates: single conditions, template names
 * with creation times, and FilterStorage. FilterStorage holds any number of named condition lists,
 * one unnamed list, one estimate list, the duplicate-keyword settings and a version.
 * FilterNameObject does not override equality, so dictionary keys compare by reference. Every
 * lookup by name therefore scans the keys with an ordinal, case-insensitive comparison, and
 * updates work by removing and re-adding entries.
 */
namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    using GarveRel.Search.Presentation.Controls;
    using GarveRel.SEMObjects;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Collections;
    using System.Runtime.Serialization.Formatters.Binary;
    using GarveRel.Shared;


    /// <summary>
    /// 重复关键字的匹配条件
    /// </summary>
    [Serializable]
    public sealed class DuplicateKeywordCondition
    {
        /// <summary>
        /// The helpers set this and ObjectType to configure duplicate-keyword matching.
        /// </summary>
        public bool IsMatchType { get; set; }

        public SEMObjectType ObjectType { get; set; }

        public bool isMatchDeleted { get; set; }

        public bool isMatchPaused { get; set; }
    }



    /// <summary>
    /// 过滤条件
    /// </summary>
    [Serializable]
    public sealed class ConditionObject
    {
        /// <summary>
        /// 值对象类型
        /// </summary>
        public GarveRel.Beidou.Design.FilterObjects.ValueObjectType ValueObjectType { get; set; }

        /// <summary>
        /// 属性名/域名
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// 比较运算符
        /// </summary>
        public FilterComparer Operator { get; set; }

        /// <summary>
        /// 输入值
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// 是否精确匹配
        /// </summary>
        public bool PreciseMatch { get; set; }

        /// <summary>
        /// 逻辑运算符，默认为与(AND)
        /// </summary>
        FilterLogicalOperator logicOperator = FilterLogicalOperator.And;

        /// <summary>
        /// 与|或操作
        /// </summary>
        public FilterLogicalOperator LogicOperator
        {
            set { logicOperator = value; }
            get { return logicOperator; }
        }
    }

    /// <summary>
    /// 表征过滤器的名称和创建时间
    /// </summary>
    [Serializable]
    public sealed class FilterNameObject
    {
        /// <summary>
        /// The name users see and the one every name lookup compares, ignoring case.
        /// </summary>
        public string FilterName { get; set; }

        public DateTime CreateTime { get; set; }

        public FilterNameObject(string filterName, DateTime createTime)
        {
            this.FilterName = filterName;
            this.CreateTime = createTime;
        }
    }

    /// <summary>
    /// 存储过滤器
    /// </summary>
    [Serializable]
    public sealed class FilterStorage
    {

        //字典存储保存的带名称的过滤器
        Dictionary<FilterNameObject, IEnumerable<ConditionObject>> namedCollection;

        //临时搜索模板
        IEnumerable<ConditionObject> unnamedCollection;

        //判断是否点击链接实时估算的过滤器
        IEnumerable<ConditionObject> estimateKeywordUnNameCollection;

        /// <summary>
        /// Assigned only in the constructor and read-only from outside, so a deserialized storage
        /// keeps the version it was saved with.
        /// </summary>
        int _version;
        public int Version
        {
            get { return _version; }
        }

        //重复关键字的条件
        public DuplicateKeywordCondition DuplicateCondition { get; set; }

        /// <summary>
        /// Starts with no named templates and no unnamed or estimate list, which are null until
        /// set.
        /// </summary>
        public FilterStorage()
        {
            this.namedCollection = new Dictionary<FilterNameObject, IEnumerable<ConditionObject>>();
            this.DuplicateCondition = new DuplicateKeywordCondition();
            this._version = BeidouFilterHelper.NewFilterVersion;
        }

        /// <summary>
        /// 添加具有特定名称过滤器
        /// </summary>
        /// <param name="name">过滤器名称惟一</param>
        /// <param name="conditions">存储条件</param>
        public void AddNamedFilter(string name, IEnumerable<ConditionObject> conditions)
        {
            // Every call creates a new key object, so Add never rejects a repeated name. Two
            // templates can share a name, and callers use ContainsFilter to avoid that.
            this.namedCollection.Add(new FilterNameObject(name, DateTime.Now), conditions);
        }

        /// <summary>
        /// 修改具有特定名称过滤器
        /// </summary>
        /// <param name="name">过滤器名称惟一</param>
        /// <param name="conditions">存储条件</param>
        public void UpdateNamedFilter(string name, IEnumerable<ConditionObject> conditions)
        {
            // Removal and re-adding reset CreateTime to now. The name must already exist, or
            // RemoveNamedFilter throws.
            this.RemoveNamedFilter(name);
            this.AddNamedFilter(name, conditions);
        }

        /// <summary>
        /// 修改过滤器，可修改过滤器名称
        /// </summary>
        /// <param name="oldName">旧名称</param>
        /// <param name="newName">新名称</param>
        /// <param name="conditions">过滤器条件</param>
        public void UpdateNamedFilter(string oldName, string newName, IEnumerable<ConditionObject> conditions)
        {
            // Renames by removing the entry for oldName and adding one for newName with a fresh
            // CreateTime; oldName must exist.
            this.RemoveNamedFilter(oldName);
            this.AddNamedFilter(newName, conditions);
        }

        /// <summary>
        /// 呼叫字典类型namedCollection的remove()方法
        /// </summary>
        /// <param name="name">过滤器名称</param>
        public void RemoveNamedFilter(string name)
        {
            // Removes the first key whose name matches ignoring case; First throws
            // InvalidOperationException when no key matches.
            this.namedCollection.Remove(this.namedCollection.Keys.First(key => (key.FilterName.Equals(name, StringComparison.OrdinalIgnoreCase))));
        }

        /// <summary>
        /// 添加临时搜索记录记录
        /// </summary>
        /// <param name="conditions"></param>
        public void AddUnNamedFilter(IEnumerable<ConditionObject> conditions)
        {
            // Replaces the whole unnamed list; passing null clears it.
            this.unnamedCollection = conditions;
        }

        /// <summary>
        /// 添加实时估算+上一次保存临时搜索模板
        /// </summary>
        /// <param name="conditions"></param>
        public void AddEstimateKeywordUnNamedFilter(IEnumerable<ConditionObject> conditions)
        {
            // Replaces the whole estimate list, in the same way as the unnamed list.
            this.estimateKeywordUnNameCollection = conditions;
        }

        /// <summary>
        /// 删除操作之前判断集合中是否包含了该过滤器
        /// </summary>
        /// <param name="name">过滤器名称</param>
        /// <returns></returns>
        public bool ContainsFilter(string name)
        {
            // Ignores case, so "Foo" matches a stored "foo".
            return this.namedCollection.Keys.Any(key => (key.FilterName.Equals(name, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// 获取名称-条件字典集合
        /// </summary>
        /// <returns></returns>
        public Dictionary<FilterNameObject, IEnumerable<ConditionObject>> GetNamedFilter()
        {
            // Returns the live dictionary, not a copy; the dialog uses its Count for the
            // 8-template limit.
            return this.namedCollection;
        }

        /// <summary>
        /// 通过名称获取指定过滤器
        /// </summary>
        /// <param name="name">过滤器名称</param>
        /// <returns></returns>
        public IEnumerable<ConditionObject> GetNamedFilterByName(string name)
        {
            try
            {
                // A missing name makes First throw; the error is logged and null is returned.
                return this.namedCollection[this.namedCollection.Keys.First(key => (key.FilterName.Equals(name, StringComparison.OrdinalIgnoreCase)))];
            }
            catch (Exception e)
            {
                GarveRel.Shared.LogUtil.Error(e.Message);
                return null;   
            }
        }

        /// <summary>
        /// 获取临时搜索集合
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ConditionObject> GetUnNamedFilter()
        {
            // Null until AddUnNamedFilter is given a list.
            return this.unnamedCollection;
        }

        /// <summary>
        /// 获取重复的临时搜索集合
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ConditionObject> GetEstimateKeywordUnNamedFilter()
        {
            // Null until AddEstimateKeywordUnNamedFilter is given a list.
            return this.estimateKeywordUnNameCollection;
        }
    }
}
