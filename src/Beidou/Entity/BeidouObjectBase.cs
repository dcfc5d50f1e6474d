/*
 * Common base for Beidou search-marketing objects. It forwards both constructors to SEMObjectBase,
 * reports SearchEngineType.Beidou as the search engine, and treats an object as deleted on the
 * server exactly when its ServerStatus is SEMObjectServerStatus.Deleted.
 */
using System.Xml.Serialization;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// 搜索营销对象模型——BeidouObjectBase。该类为所有百度营销搜索对象的基类。
    /// </summary>
    /// <remarks>BeidouObjectBase define something about BeidouObjectBase class.</remarks>
    public abstract class BeidouObjectBase : SEMObjectBase
    {
        #region Constructors

        /// <summary>
        /// BeidouObjectBase构造函数
        /// </summary>
        /// <remarks>BeidouObjectBase's constructor.</remarks>
        protected BeidouObjectBase()
            : base() 
        {
        }

        protected BeidouObjectBase(long id)
            : base(id) 
        {
        }

        #endregion //Constructors

        #region Public Methods

        public override SearchEngineType SearchEngineID
        {
            get
            {
                return SearchEngineType.Beidou;
            }
        }

        public override bool IsServerDeleted
        {
            // Only ServerStatus is consulted; the local status has no bearing on this value.
            get { return SEMObjectServerStatus.Deleted == ServerStatus; }
        }

        #endregion //Public Methods
    }
}
