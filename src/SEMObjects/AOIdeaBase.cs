/*
 * Forms the abstract base for optimization suggestions. Each suggestion carries an ID, type tags,
 * a string property bag, data items that point at target objects, and optional child suggestions.
 * Subclasses supply the object type, the display text and the display test IsSatisfiedForDisplay,
 * and may narrow IsAOIdeaItemForShow. Display and optimization logic are plugged in as strategy
 * objects, and PerformOptimization hands the idea to its optimization strategy, which must be set
 * first. CopyTo moves the scalar state between two instances of the same concrete type.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.SEMObjects
{
    [Serializable]
    /// <summary>
    /// 所有效果的基类
    /// </summary>
    public abstract class AOIdeaBase : IOptimize
    {
        /// <summary> 
        /// 种类ID， 如：推广计划有ID，则以2开头表示是过去ID~~
        /// </summary>
        public int ID
        {
            get;
            set;
        }

        /// <summary>
        /// Starts as an empty list, but the DataItems setter accepts any list, including null.
        /// </summary>
        private List<AOIdeaItemBase> dataItems = new List<AOIdeaItemBase>();

        /// <summary>
        /// 状态信息
        /// </summary>
        public List<AOIdeaItemBase> DataItems
        {
            get { return dataItems; }
            set { dataItems = value; }
        }

        #region 子建议类型及IDs

        /// <summary> 子建议列表 </summary>
        public List<AOIdeaBase> SubIdeaList
        {
            get;
            set;
        }
        #endregion


        /// <summary> 包含种类 </summary>
        public AOPackageType PackageType
        {
            get;
            set;
        }

        /// <summary> 建议类型 </summary>
        public SuggestType SuggestType
        {
            get;
            set;
        }

        /// <summary> 优化类型 </summary>
        public OptimizeType OptimizeType
        {
            get;
            set;
        }

        /// <summary> 是否新出来的</summary>
        public bool IsNew
        {
            get;
            set;
        }

        //由于流量包分析时候，原始方法执行时间太长，把客户端拖死。只能将计算流量包部分放在后台
        //主要解决了：1. 计算总耗时长  2. 界面为非响应
        public bool HasGetMoreWordsCompleted
        {
            get;
            set;
        }

        #region 对象类型
        /// <summary> 对象具体信息类型</summary>
        public abstract SEMObjectDetailType ObjectDetailType
        {
            get;
        }
        /// <summary> 对象类型</summary>
        public abstract SEMObjectType ObjectType
        {
            get;
        }
        /// <summary> 显示文本</summary>
        public abstract string DisplayText
        {
            get;
        }
        #endregion


        #region 属性和方法
        /// <summary>
        /// Returns this unchanged when both references are the same object. Otherwise it copies
        /// only when the runtime types match exactly, so a subclass does not match its base.
        /// DataItems and SubIdeaList are not copied. Properties are merged through AddProperty, so
        /// keys already in the target stay unless this idea has the same key.
        /// </summary>
        public virtual AOIdeaBase CopyTo(AOIdeaBase toIdea)
        {
            //判断是否能够Copy(同一实现类)
            if (object.ReferenceEquals(this, toIdea)){
                return this;
            }

            if (toIdea.GetType() == this.GetType()){
                //基本属性
                toIdea.ID = ID;
                toIdea.OptimizeType = this.OptimizeType;
                toIdea.SuggestType = this.SuggestType;
                toIdea.PackageType = this.PackageType;

                //实现属性
                toIdea.OptimizeStrategy = this.OptimizeStrategy;
                toIdea.IdeaShowStrategy = this.IdeaShowStrategy;

                toIdea.IsNew = IsNew;
                toIdea.HasGetMoreWordsCompleted = HasGetMoreWordsCompleted;

                foreach (KeyValuePair<string, string> kvp in Properties){
                    toIdea.AddProperty(kvp.Key, kvp.Value);
                }

                return toIdea;
            }
            else
            {
                // Any type mismatch raises ApplicationException instead of making a partial copy.
                throw new ApplicationException(SR.CopyNotSupportedError(this.GetType().Name, toIdea.GetType().Name));
            }
        }
        /// <summary> 返回在AOFilter下是否满足一定数量(AOIdeaBase.IsSatisfiedForDisplay)，如果满足，outIdea即返回，
        /// 如果不满足，则返回null加一些条件使满足</summary>
        /// <param name="filter">AOFilter</param>
        /// <param name="idea">满足条件的outIdea</param>
        /// <returns></returns>
        public abstract bool IsSatisfiedForDisplay(AOFilter filter, out AOIdeaBase idea);

        /// <summary> 用于该AOIdea的AOIdeaItem是否符合显示
        ///     1. 使用过滤后的相关显示的SEMObject(与filter有关)；
        ///     2. 子类会重载增加限制条件(比如AOKeyword是否显示也跟显示状态有关)</summary>
        /// <param name="filter">AOFilter</param>
        /// <param name="item">AOIdeaItem</param>
        /// <returns></returns>
        protected virtual bool IsAOIdeaItemForShow(AOFilter filter, AOIdeaItemBase item)
        {
            // An item with no target, or whose target is locally marked Deleted, is not shown.
            if (item.Target == null || item.Target.LocalStatus == SEMObjectStatus.Deleted){
                return false;
            }

            return true;
        }

        /// 显示相关的算法
        [NonSerialized]
        private IIdeaShow _ideaShow;
        /// <summary>
        /// The backing field is NonSerialized, so after deserialization this strategy is null until
        /// it is assigned again.
        /// </summary>
        public IIdeaShow IdeaShowStrategy
        {
            get { return _ideaShow; }
            set { _ideaShow = value; }
        }

        /// <summary>优化相关的算法</summary>
        [NonSerialized]
        private IOptimizeStrategy _optStrategy;
        public IOptimizeStrategy OptimizeStrategy
        {
            get { return _optStrategy; }
            set { _optStrategy = value; }
        }
       
        /// <summary>是否有子建议</summary>
        public bool ExistingSubAOIdeas()
        {
            // Null and an empty list both count as having no sub-ideas, since SubIdeaList has no
            // initializer.
            return (this.SubIdeaList != null && this.SubIdeaList.Count > 0);
        }

        #endregion



        #region 其他属性
        private Dictionary<string, string> properties = new Dictionary<string, string>();

        public Dictionary<string, string> Properties
        {
            get { return this.properties; }
        }

        public void AddProperty(string key, string value)
        {
            // Inserts a new key or overwrites an existing one, so a duplicate key is not an error.
            if (!properties.ContainsKey(key)){
                properties.Add(key, value);
            }
            else{
                properties[key] = value;
            }
        }

        public string GetProperty(string key)
        {
            // Throws KeyNotFoundException for an absent key; check Properties.ContainsKey first
            // when unsure.
            return properties[key];
        }
        #endregion



        #region IOptimize 成员

        public void PerformOptimization()
        {
            // OptimizeStrategy is NonSerialized, so an idea restored by deserialization reaches
            // this throw until a strategy is set again.
            if (this.OptimizeStrategy == null)
            {
                throw new System.NullReferenceException("未设置IOptimizeStrategy");
            }

            this.OptimizeStrategy.Optimize(this);
        }
        #endregion
    }
}
