/*
 * Forms the abstract base for one data row inside a suggestion. A row has an ID, an optimization
 * status, an object-valued property bag and a link to the SEM object it concerns. Subclasses give
 * the object and detail types and fill properties through AddEntry.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace GarveRel.SEMObjects
{
    [Serializable()]
    /// <summary>
    /// 优化效果子项的基类
    /// </summary>
    public abstract class AOIdeaItemBase
    {
        private OptimizeStatus status;
        /// <summary>
        /// NonSerialized, so the target link is lost when the item is serialized;
        /// AOIdeaBase.IsAOIdeaItemForShow hides items whose Target is null.
        /// </summary>
        [NonSerialized]
        private SEMObjectBase target;


        protected AOIdeaItemBase(long id)
        {
            this.ID = id;
        }


        //1. ID = 1 为默认值，用途如AOPlanNewPlan等无ID情况时
        public long ID {get; set;}

        /// <summary>状态信息</summary>
        public OptimizeStatus Status
        {
            get { return status; }
            set { status = value; }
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
        #endregion




        private Dictionary<string, object> properties = new Dictionary<string, object>();
        public Dictionary<string, object> Properties
        {
            get { return this.properties; }
        }

        /// <summary>
        /// Like GetProperty, this throws KeyNotFoundException for a name never added through
        /// AddEntry.
        /// </summary>
        public object this[string key]
        {
            get { return properties[key]; }
        }

        ///<summary> 增加属性及其值
        ///      2个地方添加属性：
        ///         1. 子类构造函数；
        ///         2. AddEntry增加条目的时候</summary>
        public void AddEntry(string propertyName, object value)
        {
            // Adds the key or replaces its value, so repeated calls with one name keep only the
            // last value.
            if (properties.ContainsKey(propertyName)){
                this.properties[propertyName] = value;
            }
            else{
                this.properties.Add(propertyName, value);
            }
        }

        public object GetProperty(string propertyName)
        {
            return this.properties[propertyName];
        }



        /// <summary>
        /// 对应的SEMObject
        /// </summary>
        public SEMObjectBase Target
        {
            get
            {
                return this.target;
            }
            set
            {
                this.target = value;
            }
        }
    }
}
