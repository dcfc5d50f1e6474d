using System.ComponentModel;
using System.Xml.Serialization;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// 搜索营销对象模型——SemGroupTargetBase。该类为所有百度营销搜索推广单元中推广目标项的基类。
    /// </summary>
    /// <remarks>BeidouGroupTargetBase define something about SemGroupTargetBase class.</remarks>
    public abstract class BeidouGroupTargetBase : BeidouObjectBase
    {
        #region Constructors

        /// <summary>
        /// BeidouGroupTargetBase构造函数
        /// </summary>
        /// <remarks>BeidouGroupTargetBase's constructor.</remarks>
        protected BeidouGroupTargetBase()
            : base() 
        {
            Initialize();
        }

        /// <summary>
        /// ID is assigned again after the base constructor so that the value is set through this
        /// class's override of ID as well.
        /// </summary>
        protected BeidouGroupTargetBase(long id)
            : base(id)
        {
            ID = id;
            Initialize();
        }
        #endregion //Constructors

        #region Public Methods

        /// <summary>
        /// 用于待上传的搜索营销单元推广目标项的创意类型
        /// </summary>
        /// <remarks>BeidouGroupTargetBase define ParentObjectDetailType, its default return value is BeidouAdGroup.</remarks>
        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouAdGroup; }
        }

        protected void Initialize()
        {
        }

        /// <summary>
        /// This is a typed view of Parent; the getter throws an invalid cast if Parent holds
        /// anything other than a BeidouAdGroup.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public BeidouAdGroup ParentAdGroup
        {
            get
            {
                return (BeidouAdGroup)Parent;
            }
            set
            {
                Parent = value;
            }
        }

        /// <summary>
        /// 推广单元ID
        /// </summary>
        [ReadOnly(true),XmlIgnore]
        public long AdGroupId
        {
            get
            {
                return ParentID;
            }
        }

        /// <summary>
        /// 单元名称
        /// </summary>
        [XmlIgnore]
        public string AdgroupName
        {
            get
            {
                return Parent == null ? null : Parent.Name;
            }
        }

        /// <summary>
        /// 计划名称
        /// </summary>
        [XmlIgnore]
        public string CampaignName
        {
            get
            {
                // The campaign is the ad group's parent; both levels are null-checked, so a
                // detached item gives null instead of throwing.
                return Parent == null || Parent.Parent==null? null : Parent.Parent.Name;
            }
        }

        public override bool IsServerDeleted
        {
            get { return SEMObjectServerStatus.Deleted == ServerStatus; }
        }
                
        /// <summary>
        /// 是否是叶子结点
        /// </summary>
        /// <remarks>(Default value is true) Override this method if the object has child. </remarks>
        /// <returns>True means the object is leaf,false means not.</returns>
        public override bool IsLeafObject
        {
            // Target items never have children, so the tree treats them as leaves.
            get
            {
                return true;
            }
        }
        #endregion //Public Methods
    }
}
