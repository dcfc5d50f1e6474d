using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// 搜索营销对象模型--BeidouExcludePeople
    /// </summary>
    /// <remarks>BeidouExcludePeople의 정보를 정의함.</remarks>
    public class BeidouExcludePeople : BeidouGroupTargetBase
    {
        #region Constructors

        /// <summary>
        /// BeidouExcludePeople构造函数
        /// </summary>
        /// <remarks>BeidouExcludePeople's constructor.</remarks>
        public BeidouExcludePeople()
            : base()
        {
        }

        /// <summary>
        /// BeidouExcludePeople构造函数
        /// </summary>
        /// <remarks>BeidouExcludePeople's constructor.</remarks>
        public BeidouExcludePeople(long id)
        {
            // This constructor does not call base(id), so the base class never sees the id; only
            // this class's ID property is set.
            ID = id;
        }

        #endregion //Constructors

        #region NonclinicalPublicMembers
        /// <summary>
        /// Builds the request object that links this audience to its ad group; only the group ID
        /// and the audience ID are sent.
        /// </summary>
        public GroupExcludePeopleType ToAPIObject()
        {
            GroupExcludePeopleType ret = new GroupExcludePeopleType();
            ret.groupId = ParentID;
            ret.excludePeopleId = PeopleID;
            return ret;
        }

        public PeopleType ToAPIObjectForSet()
        {
            PeopleType ret = new PeopleType();
            ret.pid = this.PeopleID;
            ret.name = this.Name;
            // An unset AliveDays is sent as 120 days, so the service always receives a value.
            if (this.AliveDays != null)
            {
                ret.aliveDays = this.AliveDays.Value;
            }
            else
            {
                ret.aliveDays = 120;
            }
            // A missing CookieNum is sent as 0.
            ret.cookieNum = (CookieNum.HasValue ? CookieNum.Value : 0);
            return ret;
        }

        #endregion //NonclinicalPublicMembers

        #region NonclinicalProtectedOrPrivateMembers
        #endregion

        #region ClinicalPublicMembers

        /// <summary>
        /// 用于获取搜索营销对象模型的创意类型
        /// </summary>
        /// <remarks>BeidouExcludePeople define ObjectDetailType, its default return value is BeidouExcludePeople.</remarks>
        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouExcludePeople; }
        }

        /// <summary>
        /// 用于获取搜索营销对象子项的创意类型
        /// </summary>
        /// <remarks>BeidouExcludePeople define ChildObjectDetailType, its default return value is 0.</remarks>
        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.Unknown; }
        }

        /// <summary>
        /// 用于待上传的搜索营销单元推广目标项Parent对象的创意类型
        /// </summary>
        /// <remarks>BeidouExcludePeople define ParentObjectDetailType, its default return value is BeidouAdGroup.</remarks>
        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouAdGroup; }
        }

        /// <summary>
        /// 对象类型
        /// </summary>
        /// <returns>
        /// Get object's type, like SemKeyword 、SemCommonCreative, etc. Common object type please see GarveRel.SEMObjects.SEMObjectType.
        /// </returns>
        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.ExcludePeople; }
        }

        #endregion //ClinicalPublicMembers

        #region Overrides
        /// <summary>
        /// ID
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public override long ID { get; set; } = -1;

        /// <summary>
        /// 人群ID
        /// </summary>
        public long PeopleID { get; set; }


        /// <summary>
        /// 人群名称
        /// </summary>
        public override string Name { get; set; }

        /// <summary>
        /// 过期天数
        /// </summary>
        public int? AliveDays { get; set; }

        /// <summary>
        /// 流量覆盖范围
        /// </summary>
        public long? CookieNum { get; set; }

        /// <summary>
        /// 二个对象相同的判定依据
        /// </summary>
        /// <remarks>BeidouExcludePeople define when two object is equal. Override this method if you want restructure IsDuplicateWithObject method.</remarks>
        /// <param name="semObject">SEMObjectBase object to be compare.</param>
        /// <returns>True means equal,false means not.</returns>
        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            // This always returns false, so no two excluded audiences are ever treated as
            // duplicates, even when their PeopleID values are equal.
            return false;
        }

        /// <summary>
        /// 从父对象中移除本对象
        /// </summary>
        public override void RemoveFromParent()
        {
            BeidouAdGroup adgroup = this.ParentAdGroup;
            if (adgroup != null && adgroup.AdgroupExcludePeople != null)
            {
                adgroup.AdgroupExcludePeople.Remove(this);
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when there is no parent or the parent's list is null,
        /// so callers must check for null.
        /// </summary>
        public override IEnumerable<SEMObjectBase> GetOwningCollection()
        {
            BeidouAdGroup adgroup = this.ParentAdGroup;
            if (adgroup != null && adgroup.AdgroupExcludePeople != null)
            {
                return adgroup.AdgroupExcludePeople.Cast<SEMObjectBase>();
            }
            return null;
        }

        #endregion //Overrides 
    }
}
