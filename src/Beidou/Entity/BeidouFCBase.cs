/*
 * Abstract node for Beidou bid report hierarchies. Each node has an ID, a name, an optional parent
 * whose ID is mirrored into ParentID, and a child list created on first use. Subclasses only
 * supply their level through ObjectDetailType.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// 北斗FC报表基类
    /// </summary>
    public abstract class BeidouFCBase
    {
        #region Constructors
        protected BeidouFCBase()
        {
        }

        protected BeidouFCBase(long id, string name)
        {
            ID = id;
            Name = name;
        }
        #endregion //Constructors

        #region Public Properties
        /// <summary>
        /// ID
        /// </summary>        
        public long ID { get; set; }

        /// <summary>
        /// 名称
        /// </summary>        
        public string Name { get; set; }

        private BeidouFCBase parent;
        public virtual BeidouFCBase Parent
        {
            get
            {
                return parent;
            }
            set
            {
                // Expects a non-null value, since it reads the parent's ID. ParentID can also be
                // set on its own, and nothing here adds this node to the parent's Children.
                parent = value;
                ParentID = parent.ID;
            }
        }
        public long ParentID { get; set; }
        private List<BeidouFCBase> children;
        public virtual List<BeidouFCBase> Children
        {
            get
            {
                // Created on first read, so Children is never null.
                if (children == null)
                {
                    children = new List<BeidouFCBase>();
                }
                return children;
            }
        }

        #endregion //Public Properties
        /// <summary>
        /// 报表层次结构类型
        /// </summary>
        public abstract BeidouFCObjectDetailType ObjectDetailType
        { get; }
    }
}
