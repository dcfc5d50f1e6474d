/*
 * Models one display site, a URL with an optional estimated price, that sits under a Beidou ad
 * group as a leaf object. Name and SiteURL both read and write the url field, and SitePrice
 * forwards to Price, so each pair is one value under two names. URL and Price changes run inside
 * GetPropertyChanger scopes. TradeId is a plain property: Initialize sets it to -1, and that value
 * tells Trade to return null. Trade, AdGroupName and CampaignName are worked out from the Parent
 * chain on every read. CopyTo and CopyValue copy Price and URL onto a matching target before
 * handing on to the base class.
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
    /// 搜索营销对象模型--BeidouDisplaySite
    /// </summary>
	public class BeidouDisplaySite : BeidouObjectBase
    {
        #region Constructors
        public BeidouDisplaySite()
            : base()
        {
            // Every constructor calls Initialize, so TradeId starts at the -1 sentinel rather than
            // at 0.
            Initialize();
        }

        /// <summary>
        /// The id goes to the base constructor and is then assigned again through this class's ID
        /// override, which here is a plain auto-property.
        /// </summary>
        public BeidouDisplaySite(long id)
            : base(id)
        {
            ID = id;
            Initialize();
        }

        /// <summary>
        /// There is no explicit base call, so the base parameterless constructor runs first.
        /// Initialize runs before the group is stored as Parent through ParentAdGroup.
        /// </summary>
        public BeidouDisplaySite(BeidouAdGroup adGroup)
        {
            Initialize();
            ParentAdGroup = adGroup;
        }

        #endregion //Constructors

        #region NonclinicalPublicMembers

        public void Initialize()
        {
            // -1 means no trade is chosen; the Trade getter checks for exactly this value.
            TradeId = -1;
        }
        #endregion //NonclinicalPublicMembers

        #region ClinicalPublicMembers
        /// <summary>
        /// Display sites have no children, which matches the Unknown ChildObjectDetailType below.
        /// </summary>
        public override bool IsLeafObject
        {
            get { return true; }
        }
        /// <summary>
        /// 用于待上传的搜索营销Parent对象的创意类型
        /// </summary>
        /// <remarks>BeidouDisplaySite define ParentObjectDetailType, its default return value is SEMObjectDetailType.BeidouAdGroup.</remarks>
        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouAdGroup; }
        }

        /// <summary>
        /// 用于获取搜索营销对象模型的创意类型
        /// </summary>
        /// <remarks>BeidouDisplaySite define ObjectDetailType, its default return value is SEMObjectDetailType.BeidouDisplaySite.</remarks>
        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouDisplaySite; }
        }

        /// <summary>
        /// 用于获取搜索营销对象Child对象的创意类型
        /// </summary>
        /// <remarks>BeidouDisplaySite define ChildObjectDetailType, its default return value is 0.</remarks>
        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.Unknown; }
        }

        /// <summary>
        /// 搜索营销对象类型ID
        /// </summary>
        /// <remarks>BeidouDisplaySite define ObjectType, its default return value is SEMObjectType.DisplaySite.</remarks>
        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.DisplaySite; }
        }

        /// <summary>
        /// 行业
        /// </summary>
        public long TradeId
        {
            get;
            set;
        }

        /// <summary>
        /// Resolved on every read, not cached. When TradeId is not -1 and a parent exists, it scans
        /// the parent ad group's AdgroupTrade for the first entry whose TradeID equals TradeId.
        /// Example: TradeId 5 with trades 3 and 5 yields the trade-5 entry; TradeId 7 yields null,
        /// and so does TradeId -1 or a missing parent.
        /// </summary>
        public BeidouTrade Trade
        {
            get
            {
                if (TradeId != -1 && Parent!=null)
                {
                    return (Parent as BeidouAdGroup).AdgroupTrade.Where<BeidouTrade>(j => j.TradeID == TradeId).FirstOrDefault<BeidouTrade>();
                }
                return null;
            }
        }                

        #endregion //ClinicalPublicMembers



        #region Overrides
        /// <summary>
        /// ID
        /// </summary>
        [XmlIgnore()]
        [Browsable(false)]
        public override long ID { get; set; }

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

                // The stored parent ID lives in a local field. The assignment and the owner check
                // run inside the scope that GetPropertyChanger returns for the old and new values.
                using (this.GetPropertyChanger("ParentId", parentId, value))
                {

                    parentId = value;

                    // When the object is owned and the new ID no longer matches the attached
                    // Parent's ID, the owner link is dropped. Example: with Parent.ID 100, setting
                    // ParentID to 200 makes Owner null, while setting it to 100 keeps Owner.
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
        /// 推广单元名称
        /// </summary>
        [XmlIgnore()]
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
        [XmlIgnore()]
        public string CampaignName
        {
            get
            {
                // Walks two levels up, to the ad group and then its parent, and returns null if
                // either level is missing.
                return Parent == null || Parent.Parent == null ? null : Parent.Parent.Name;
            }
        }

        /// <summary>
        /// 名称（即网址URL）
        /// </summary>
        public override string Name
        {
            get
            {
                // A site's name is its URL, so renaming a site changes its URL.
                return URL;
            } 
            set
            {
                URL = value;
            }
        }


        /// <summary>
        /// 网址URL
        /// </summary>
        [XmlIgnore()]
        public string SiteURL
        {
            get
            {
                // Same url field as Name and URL; this alias is marked XmlIgnore.
                return URL;
            }
            set
            {
                URL = value;
            }
        }
        
        /// <summary>
        /// 网址URL
        /// </summary>
        public string URL
        {
            get
            {
                return url;
            }
            set
            {

                // URL is the only writer of the url field. The Name and SiteURL setters both end
                // here, so every URL change passes through this changer scope.
                using (this.GetPropertyChanger("URL", url, value))
                {

                    url = value;

                }

            }

        }

        /// <summary>
        /// 预估网址价格，北斗V2.0该属性只读
        /// </summary>        
        public double? Price
        {
            get
            {
                return price;
            }

            set
            {

                // Price changes run inside their own changer scope; null means there is no
                // estimate.
                using (this.GetPropertyChanger("Price", price, value))
                {

                    price = value;

                }

            }
        }

        /// <summary>
        /// An alias of Price. Only this alias carries XmlIgnore; Price itself does not.
        /// </summary>
        [XmlIgnore()]
        public double? SitePrice
        {
            get
            {
                return Price;
            }
            set
            {
                Price = value;
            }
        }

        public override void RemoveFromParent()
        {

        }

        /// <summary>
        /// Builds a new empty list on each call instead of returning a parent collection, so a
        /// search of the owning collection finds no siblings for a display site.
        /// </summary>
        public override IEnumerable<SEMObjectBase> GetOwningCollection()
        {
            return new List<SEMObjectBase>();
        }

        /// <summary>
        /// 复制本搜索对象所有属性到目标搜索对象
        /// </summary>
        /// <remarks>Copy all property of this object to specified object. You can override this method to supplement product object's property.</remarks>
        /// <param name="toObject">要复制到的搜索对象，必须与本搜索对象的类型一致，如果不一致，那么该方法将自动忽略.</param>
        /// <param name="deepCopy">是否要深度复制，如果深度复制，子对象完全复制，如果不是，子对象复制引用</param>
        /// <returns>从SEMObjectBase对象中复制属性的Product对象，默认值就是toObject.</returns>
        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            // Copying onto itself returns at once, before any setter runs.
            if (ReferenceEquals(this, toObject))
            {
                return this;
            }
            // Only a BeidouDisplaySite target receives Price and URL, and it gets them through its
            // property setters, so its changer scopes run. Any other target goes straight to the
            // base copy.
            BeidouDisplaySite product = toObject as BeidouDisplaySite;
            if (product != null)
            {
                product.Price = this.Price;
                product.URL = this.URL;
            }

            // The base class copies its own state and supplies the return value.
            return base.CopyTo(toObject, deepCopy);
        }

        /// <summary>
        /// 复制本搜索对象所有属性到目标搜索对象的属性
        /// </summary>
        /// <param name="toObject">toObject对象，必须与本搜索对象的类型一致，如果不一致，那么该方法将自动忽略.</param>
        /// <returns>从SEMObjectBase对象中复制属性的Product对象，默认值就是toObject.</returns>
        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            // Same steps as CopyTo, without the deepCopy flag.
            if (ReferenceEquals(this, toObject))
            {
                return this;
            }
            BeidouDisplaySite product = toObject as BeidouDisplaySite;
            if (product != null)
            {
                product.Price = this.Price;
                product.URL = this.URL;
            }

            return base.CopyValue(toObject);
        }


        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            BeidouDisplaySite item = semObject as BeidouDisplaySite;

            // Duplicates are judged by Name, which is the URL, compared without regard to case
            // under the current culture. 'ABC' and 'abc' match; an argument that is not a
            // BeidouDisplaySite never matches.
            return item == null || string.Compare(item.Name, Name, StringComparison.CurrentCultureIgnoreCase) != 0 ? false : true;

        }

        public override string GetPropertyName(string property)
        {
            // Matching uses the lower-cased property name, so 'Name', 'NAME' and 'Text' all get
            // the ad group name label from SR. Any other name is resolved by the base class.
            switch (property.ToLower())
            {
                case "text":
                case "name":
                    return SR.Property_AdGroup_Name;
            }
            return base.GetPropertyName(property);
        }

        public override string ToString()
        {
            // Example: ID 42 gives 'BeidouDisplaySite ID =42', with no space after '='.
            return "BeidouDisplaySite ID =" + ID.ToString();
        }
        #endregion //Overrides 
        #region Private Members
        /// <summary>
        /// Backing fields for ParentID, URL and Price; TradeId uses an auto-property instead.
        /// </summary>
        private long parentId;
        private string url;
        private double? price;
        #endregion
    }
}
