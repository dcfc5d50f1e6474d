using System;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Beidou.OnlineService.Proxy;
using System.Xml.Serialization;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// represent search engine ad
    /// </summary>
    public class BeidouWordCreative : BeidouCreative
    {
        /// <summary>
        /// constructor
        /// </summary>
        public BeidouWordCreative()
            : base()
        {
        }

        /// <summary>
        /// parameter constuctor
        /// </summary>
        public BeidouWordCreative(long id)
            : base(id)
        {
        }

        /// <summary>
        /// contructor by object type
        /// </summary>
        public BeidouWordCreative(AdType ad)
            : base(ad)
        {
        }

        /// <summary>
        /// Detail type of this SEM object.
        /// </summary>
        public override SEMObjectDetailType ObjectDetailType
        {
            // Both detail type and object type identify this as a text creative, distinct from the
            // base creative.
            get { return SEMObjectDetailType.BeidouWordAd; }
        }

        /// <summary>
        /// Type of this SEM object.
        /// </summary>
        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.WordAd; }
        }

        #region IBeidouWrapper

        /// <summary>
        /// 文字创意名称
        /// </summary>
        [XmlIgnore]
        public string WordCreativeName
        {
            // Alias for Title; excluded from XML so the value is serialized only once, under
            // Title.
            get
            {
                return Title;
            }
            set { Title = value; }
        }

        /// <summary>
        /// Create new search engine object of this nature.
        /// </summary>
        /// <returns></returns>
        public override SEMObjectBase CreateNew()
        {
            // Returns an empty creative; no values are copied from this one.
            return new BeidouWordCreative();
        }


        #endregion

        /// <summary>
        /// Get string repesentation of  object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows only the ID, not the title, so it stays short in logs and lists.
            return "WordAd ID =" + ID.ToString();
        }
    }
}
