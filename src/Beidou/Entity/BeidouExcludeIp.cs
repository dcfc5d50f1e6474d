/*
 * Models one IP address excluded from a Beidou ad group, a leaf target kept in the group's
 * AdGroupExcludeIp collection. The address is the object's Name, and IpAddress reads and writes
 * the same name field. Duplicates are matched by that address without regard to case, and
 * GetPropertyName labels the name field as an IP address for the editor. ToAPIObject packs the
 * parent ID and the address into the online service's GroupExcludeIpType. ParentAdGroup comes from
 * BeidouGroupTargetBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// 搜索营销对象模型--BeidouExcludeIp
    /// </summary>
    /// <remarks>BeidouExcludeIp의 정보를 정의함.</remarks>
    public class BeidouExcludeIp : BeidouGroupTargetBase
    {
        #region Constructors

        /// <summary>
        /// BeidouExcludeIp构造函数
        /// </summary>
        /// <remarks>BeidouExcludeIp's constructor.</remarks>
        public BeidouExcludeIp()
            : base()
        {
        }

        /// <summary>
        /// BeidouExcludeIp构造函数
        /// </summary>
        /// <remarks>BeidouExcludeIp's constructor.</remarks>
        public BeidouExcludeIp(long id)
            : base(id)
        {
            // After the base constructor receives the id, it is assigned again through this
            // class's ID override, so the assignment passes through the ID changer scope.
            ID = id;
        }

        #endregion //Constructors

        #region ClinicalPublicMembers

        /// <summary>
        /// 用于获取搜索营销对象模型的创意类型
        /// </summary>
        /// <remarks>BeidouExcludeIp define ObjectDetailType, its default return value is BeidouExcludeIp.</remarks>
        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouExcludeIp; }
        }

        /// <summary>
        /// 用于获取搜索营销对象子项的创意类型
        /// </summary>
        /// <remarks>BeidouExcludeIp define ChildObjectDetailType, its default return value is 0.</remarks>
        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.Unknown; }
        }

        /// <summary>
        /// 对象类型
        /// </summary>
        /// <returns>
        /// Get object's type, like SemKeyword 、SemCommonCreative, etc. Common object type please see GarveRel.SEMObjects.SEMObjectType.
        /// </returns>
        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.ExcludeIp; }
        }

        #endregion //ClinicalPublicMembers

        #region Overrides
        /// <summary>
        /// ID
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public override long ID
        {
            get
            {
                return id;
            }
            set
            {


                // ID changes run inside a GetPropertyChanger scope with the old and new values;
                // the Name setter below has no such scope.
                using (this.GetPropertyChanger("ID", id, value))
                {

                    this.id = value;

                }

            }

        }

        /// <summary>
        /// IP地址
        /// </summary>
        [XmlIgnore]
        public string IpAddress
        {
            get
            {
                // IpAddress is only another name for Name; both use the name field.
                return Name;
            }
            set
            {
                Name = value;
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        /// <returns>
        /// Object's name.
        /// </returns>
        public override string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// 复制本搜索对象所有属性到目标搜索对象
        /// </summary>
        /// <remarks>Copy all property of this object to specified object. You can override this method to supplement product object's property.</remarks>
        /// <param name="toObject">要复制到的搜索对象，必须与本搜索对象的类型一致，如果不一致，那么该方法将自动忽略.</param>
        /// <param name="deepCopy">是否要深度复制，如果深度复制，子对象完全复制，如果不是，子对象复制引用</param>
        /// <returns>从SEMObjectBase对象中复制属性的BeidouExcludeIp对象，默认值就是toObject.</returns>
        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            // Only the self-copy check is added here; this override copies no fields of its own
            // before the base call.
            if (ReferenceEquals(this, toObject))
            {
                return this;
            }
            return base.CopyTo(toObject, deepCopy);
        }

        /// <summary>
        /// 复制本搜索对象所有属性到目标搜索对象的属性
        /// </summary>
        /// <param name="toObject">toObject对象，必须与本搜索对象的类型一致，如果不一致，那么该方法将自动忽略.</param>
        /// <returns>从SEMObjectBase对象中复制属性的BeidouExcludeIp对象，默认值就是toObject.</returns>
        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            // Same as CopyTo: a self-copy check, then the base class does the work.
            if (ReferenceEquals(this, toObject))
            {
                return this;
            }
            return base.CopyValue(toObject);
        }

        /// <summary>
        /// 该方法由SEMObjectBaseCollection的Indexof（semObject）使用，如果找到返回对象的索引，没有找到返回-1
        /// </summary>
        /// <param name="semObject">待比较的搜索营销对象.</param>
        /// <returns>二个对象相同返回true，不同返回false</returns>
        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            BeidouExcludeIp sem = semObject as BeidouExcludeIp;

            // Two addresses match when they are equal without regard to case under the current
            // culture. A null argument, or one of another type, never matches.
            return sem == null || string.Compare(sem.Name, Name, StringComparison.CurrentCultureIgnoreCase) != 0 ? false : true;

        }


        /// <summary>
        /// 用于获取编辑器中属性显示名称
        /// </summary>
        /// <returns>属性在UI窗体显示的名称.</returns>
        public override string GetPropertyName(string property)
        {
            // The property name is lower-cased, so 'Name' and 'NAME' both get the IP address
            // label; every other name goes to the base class.
            switch (property.ToLower())
            {
                case "name":
                    return "IP地址";
                default: break;
            }
            return base.GetPropertyName(property);
        }

        /// <summary>
        /// 从父对象中移除本对象
        /// </summary>
        public override void RemoveFromParent()
        {
            // Does nothing if there is no parent or the parent has no exclude-IP collection.
            BeidouAdGroup adgroup = this.ParentAdGroup;
            if (adgroup != null && adgroup.AdGroupExcludeIp != null)
            {
                adgroup.AdGroupExcludeIp.Remove(this);
            }
        }

        public override IEnumerable<SEMObjectBase> GetOwningCollection()
        {
            // Returns null, not an empty sequence, when there is no parent or collection.
            BeidouAdGroup adgroup = this.ParentAdGroup;
            if (adgroup != null && adgroup.AdGroupExcludeIp != null)
            {
                return adgroup.AdGroupExcludeIp.Cast<SEMObjectBase>();
            }
            return null;
        }

        public override string ToString()
        {
            // Example: ID 7 gives 'BeidouExcludeIp ID =7'.
            return "BeidouExcludeIp ID =" + ID.ToString();
        }
        #endregion //Overrides 
        #region NonclinicalPublicMembers

        /// <summary>
        /// Builds a new service object on each call, with groupId taken from ParentID and excludeIp
        /// from Name; no other fields are set.
        /// </summary>
        public GroupExcludeIpType ToAPIObject()
        {
            GroupExcludeIpType ret = new GroupExcludeIpType();
            ret.groupId = ParentID;
            ret.excludeIp = Name;
            return ret;
        }

        #endregion
        #region private fields
        /// <summary>
        /// Starts as an empty string rather than null, so Name, IpAddress and ToAPIObject yield an
        /// empty string before any set.
        /// </summary>
        private string name = "";
        #endregion
    }
}
