/*
 * Specializes BeidouCreative for image ads. It reports the image ad type codes, creates new blank
 * instances of itself, and ties each creative to its ad group's ImageCreatives collection for
 * removal and for listing its siblings. The constructors pass through to the base ones and call an
 * empty initializer. ImageCreativeSize formats the inherited Width and Height as one string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using GarveRel.SEMObjects;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Shared;

namespace GarveRel.Beidou.Entity
{
    public class BeidouImageCreative : BeidouCreative
    {
        #region Constructors
        public BeidouImageCreative()
        {
            this.InitializeImageAd();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="BeidouImageCreative"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public BeidouImageCreative(long id)
            : base(id)
        {
            this.InitializeImageAd();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="BeidouImageCreative"/> class.
        /// </summary>
        /// <param name="ad">The ad.</param>
        public BeidouImageCreative(AdType ad)
            : base(ad)
        {
            this.InitializeImageAd();
        }
        #endregion

        private void InitializeImageAd()
        {
        }

        public override SEMObjectDetailType ObjectDetailType
        {
            get
            {
                return SEMObjectDetailType.BeidouImageAd;
            }
        }

        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.ImageAd; }
        }

        #region override methods

        /// <summary>
        /// Returns a new image creative with default values. None of this instance's fields are
        /// copied.
        /// </summary>
        public override SEMObjectBase CreateNew()
        {
            return new BeidouImageCreative();
        }

        #endregion

        [XmlIgnore]
        public string ImageCreativeSize
        {
            // Width comes first, joined to Height by '*'. Example: Width 300 and Height 250 give
            // "300*250".
            get { return this.Width.ToString() + "*" + this.Height.ToString(); }
        }

		public override string ToString()
		{
			return "ImageAd ID =" + this.ID.ToString();
		}

        /// <summary>
        /// Does nothing when ParentAdGroup is not a BeidouAdGroup or its ImageCreatives is null.
        /// Otherwise it removes this instance from that collection.
        /// </summary>
        public override void RemoveFromParent()
        {
            BeidouAdGroup group = this.ParentAdGroup as BeidouAdGroup;
            if (group != null && group.ImageCreatives != null)
            {
                group.ImageCreatives.Remove(this);
            }
        }

        /// <summary>
        /// Returns null when there is no BeidouAdGroup parent or no collection. The LINQ query is
        /// deferred, so later changes to ImageCreatives show up when the result is enumerated.
        /// </summary>
        public override IEnumerable<SEMObjectBase> GetOwningCollection()
        {
            BeidouAdGroup group = this.ParentAdGroup as BeidouAdGroup;
            if (group != null && group.ImageCreatives != null)
            {
                return from c in @group.ImageCreatives
                       select (SEMObjectBase)c;
            }
            return null;
        }
    }
}
