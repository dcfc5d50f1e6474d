/*
 * Represents an interest category excluded from a Beidou ad group, a leaf object kept in the
 * group's AdgroupExcludeInterest collection. The interest is held either as an attached
 * BeidouStaticInterest or as a stored InterestID. When one is attached, its ID wins, and for
 * Single-type entries its name wins too; setting a different InterestID detaches it. Parent links
 * go through ParentAdGroup and the ParentID setter, which clears Owner when the new ID disagrees
 * with the Parent. Duplicate checks use ID only. The copy methods move the stored name and type,
 * and CopyTo also moves the interest ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// 搜索营销对象模型--BeidouExcludeInterest
    /// </summary>
    /// <remarks>BeidouExcludeInterest의 정보를 정의함.</remarks>
    public class BeidouExcludeInterest : BeidouObjectBase
    {
        #region Constructors

        public BeidouExcludeInterest()
            : base()
        {
            Initialize();
        }

        /// <summary>
        /// The id goes to the base constructor and is assigned again through the ID auto-property
        /// declared here, replacing its default of -1.
        /// </summary>
        public BeidouExcludeInterest(long id)
            : base(id)
        {
            ID = id;
            Initialize();
        }

        /// <summary>
        /// There is no explicit base call, so the base parameterless constructor runs. The group
        /// then becomes Parent through ParentAdGroup.
        /// </summary>
        public BeidouExcludeInterest(BeidouAdGroup adGroup)
        {
            Initialize();
            ParentAdGroup = adGroup;
        }

        #endregion //Constructors

        #region NonclinicalPublicMembers
        public void Initialize()
        {


        }
        #endregion //NonclinicalPublicMembers

        #region Overrides
        /// <summary>
        /// ID
        /// </summary>
        [XmlIgnore()]
        [Browsable(false)]
        public override long ID { get; set; } = -1;

        public override string Name
        {
            get
            {
                // For a Single interest with an attached Interest, the attached interest's name is
                // returned and the stored name is ignored. In every other case, including a Single
                // type with no Interest yet, the stored name is returned. The setter always writes
                // the stored name, so a value set while a Single interest is attached only shows
                // once the Interest is detached or the type changes.
                if (InterestType == BeidouInterestType.Single && Interest != null)
                {
                    return Interest.Name;
                }
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// 用于获取搜索营销对象模型的对象类型
        /// </summary>
        /// <remarks>BeidouExcludeInterest define ObjectType, its default return value is BeidouExcludeInterest.</remarks>
        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.ExcludeInterest; }
        }

        /// <summary>
        /// 用于获取搜索营销对象模型的创意类型
        /// </summary>
        /// <remarks>BeidouExcludeInterest define ObjectDetailType, its default return value is BeidouExcludeInterest.</remarks>
        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouExcludeInterest; }
        }

        /// <summary>
        /// 用于获取搜索营销对象子项的创意类型
        /// </summary>
        /// <remarks>BeidouExcludeInterest define ChildObjectDetailType, its default return value is 0.</remarks>
        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.Unknown; }
        }

        /// <summary>
        /// 用于待上传的搜索营销单元推广目标项Parent对象的创意类型
        /// </summary>
        /// <remarks>BeidouExcludeInterest define ParentObjectDetailType, its default return value is BeidouAdGroup.</remarks>
        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouAdGroup; }
        }



        /// <summary>
        /// 二个对象相同的判定依据
        /// </summary>
        /// <remarks>BeidouExcludeInterest define when two object is equal. Override this method if you want restructure IsDuplicateWithObject method.</remarks>
        /// <param name="semObject">SEMObjectBase object to be compare.</param>
        /// <returns>True means equal,false means not.</returns>
        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            // Equality is by ID alone, not by interest or name. Two objects still at the default
            // ID of -1 therefore count as duplicates, and an argument of any other type never
            // does.
            BeidouExcludeInterest inter = semObject as BeidouExcludeInterest;
            if (inter == null
                || inter.ID != ID
                )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 从父对象中移除本对象
        /// </summary>
        public override void RemoveFromParent()
        {
            // Does nothing when there is no parent or the parent has no exclude-interest
            // collection.
            BeidouAdGroup adgroup = this.ParentAdGroup;
            if (adgroup != null && adgroup.AdgroupExcludeInterest != null)
            {
                adgroup.AdgroupExcludeInterest.Remove(this);
            }
        }

        public override IEnumerable<SEMObjectBase> GetOwningCollection()
        {
            // Returns the parent's collection as SEMObjectBase items. It returns null, not an
            // empty sequence, when there is no parent or collection, so callers must check for
            // null.
            BeidouAdGroup adgroup = this.ParentAdGroup;
            if (adgroup != null && adgroup.AdgroupExcludeInterest != null)
            {
                return adgroup.AdgroupExcludeInterest.Cast<SEMObjectBase>();
            }
            return null;
        }

        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            // Copying onto itself returns at once.
            if (ReferenceEquals(this, toObject))
            {
                return this;
            }
            BeidouExcludeInterest sem = toObject as BeidouExcludeInterest;
            if (sem != null)
            {
                // Copies the private name field, not the Name getter, so a name that only comes
                // from an attached interest is not written into the target.
                sem.Name = this.name;
                sem.InterestType = this.InterestType;
                // Reads this object's InterestID, which is the attached Interest's ID when one is
                // present. The target's setter then detaches its own Interest if that ID differs.
                // The Interest object itself is not passed across.
                sem.InterestID = this.InterestID;
            }
            return base.CopyTo(toObject, deepCopy);
        }

        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            if (ReferenceEquals(this, toObject))
            {
                return this;
            }
            BeidouExcludeInterest sem = toObject as BeidouExcludeInterest;
            if (sem != null)
            {
                // Unlike CopyTo, only the name and type are moved; the target's InterestID and
                // Interest stay as they were.
                sem.Name = this.name;
                sem.InterestType = this.InterestType;
            }
            return base.CopyValue(toObject);
        }
        #endregion //Overrides 

        #region Private Members

        /// <summary>
        /// interestID is only read while no Interest is attached. The stored name starts as an
        /// empty string rather than null.
        /// </summary>
        private long parentId;
        private long interestID;
        private BeidouInterestType interestType;
        private string name = string.Empty;
        #endregion //Private Members	
        /// <summary>
        /// 是否是叶子结点
        /// </summary>
        /// <remarks>(Default value is true) Override this method if the object has child. </remarks>
        /// <returns>True means the object is leaf,false means not.</returns>
        public override bool IsLeafObject
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// When set, this object supplies InterestID, and for Single-type entries Name. Nothing
        /// here checks it against the stored interestID.
        /// </summary>
        public BeidouStaticInterest Interest { get; set; }
        /// <summary>
        /// 所属推广单元
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public BeidouAdGroup ParentAdGroup
        {
            get
            {
                // A direct cast, so Parent must hold either a BeidouAdGroup or null.
                return (BeidouAdGroup)Parent;
            }
            set
            {
                Parent = value;
            }
        }

        /// <summary>
        /// 父对象ID
        /// </summary>        
        [Browsable(false)]
        public override long ParentID
        {
            get
            {
                return parentId;
            }
            set
            {

                // Stores the new value inside the changer scope. If the object is owned and the
                // attached Parent's ID differs from the new value, the owner link is cleared.
                // Example: with Parent.ID 100, a new ParentID of 100 keeps Owner, while 101 clears
                // it.
                using (this.GetPropertyChanger("ParentID", parentId, value))
                {

                    parentId = value;

                    if (this.Owner != null)
                    {

                        if (this.Parent.ID != this.parentId)
                        {

                            this.Owner = null;

                        }

                    }

                }

            }
        }

        /// <summary>
        /// 推广单元ID
        /// </summary>
        [XmlIgnore()]
        [ReadOnly(true)]
        public long AdGroupId
        {
            get
            {
                // Reads the stored parentId, not Parent.ID.
                return ParentID;
            }
        }

        /// <summary>
        /// 兴趣点名称
        /// </summary>
        [XmlIgnore]
        public string InterestName
        {
            get
            {
                // Returns the same value as Name, so it follows the Single-interest rule above.
                return Name;
            }
        }

        /// <summary>
        /// 推广单元名称
        /// </summary>
        [XmlIgnore]
        public string AdGroupName
        {
            get
            {
                // Null when no ad group is attached.
                return Parent == null ? null : Parent.Name;
            }
        }

        /// <summary>
        /// 推广计划名称
        /// </summary>
        [XmlIgnore]
        public string CampaignName
        {
            get
            {
                // Null if either the ad group or its parent is missing.
                return Parent == null || Parent.Parent == null ? null : Parent.Parent.Name;
            }
        }



        /// <summary>
        /// 兴趣点ID
        /// </summary>
        public long InterestID
        {
            get
            {
                // An attached Interest wins: its ID is returned even if a different value was
                // stored earlier.
                if (Interest != null)
                {
                    return Interest.ID;
                }
                return interestID;
            }
            set
            {
                // Stores the value, then detaches an attached Interest whose ID differs. Example:
                // with Interest.ID 10, setting 20 makes Interest null and the getter returns 20;
                // setting 10 keeps the Interest attached.
                interestID = value;
                if (Interest != null && Interest.ID != interestID)
                {
                    Interest = null;
                }
            }
        }

        public Nullable<long> ParentInterestID
        {
            get
            {
                // Null when no interest is attached; otherwise the attached interest's ParentID.
                return Interest != null ? (long?)Interest.ParentID : null;
            }
        }

        public string ParentInterestName
        {
            get
            {
                // Returns an empty string, not null, when either the interest or its parent
                // interest is missing.
                if (Interest != null)
                {
                    if (Interest.ParentInterest == null)
                        return "";
                    return Interest.ParentInterest.Name;
                }
                return "";
            }
        }


        /// <summary>
        /// 兴趣类型
        /// </summary>
        public BeidouInterestType InterestType
        {
            get { return interestType; }
            set { interestType = value; }
        }
    }
}
