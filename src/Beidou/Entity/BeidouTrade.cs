#pragma warning disable 1591

namespace GarveRel.Beidou.Entity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Serialization;
    using GarveRel.SEMObjects;
    using SR = GarveRel.Beidou.SR;

    /// <summary>
    /// 行业
    /// </summary>
    [Serializable]
    public class BeidouTrade : BeidouObjectBase
    {
        /// <summary>
        /// The stored tradeID is used only when no Trade object is linked. See the TradeID getter.
        /// </summary>
        private long parentId;
        private long tradeID;
        /// <summary>
        /// The raw flag. The PriceChanged getter may report false even when this is true.
        /// </summary>
        private bool priceChanged;
        private double? price;

        /// <summary>
        /// Initializes a new instance of the <see cref="BeidouTrade"/> class.
        /// </summary>
        public BeidouTrade()
        {
            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BeidouTrade"/> class.
        /// </summary>
        /// <param name="id">The ID.</param>
        public BeidouTrade(long id)
            : base(id)
        {
            // The base constructor gets the id, and the overridden ID property is set here too.
            this.ID = id;
            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BeidouTrade"/> class.
        /// </summary>
        /// <param name="orderItem">The order item.</param>
        /// <param name="adGroup">The ad group.</param>
        public BeidouTrade(OnlineService.Proxy.SiteUrlItemType orderItem, BeidouAdGroup adGroup)
        {
            // orderItem is not read. Only the parent ad group is taken from the arguments.
            this.Initialize();
            this.ParentAdGroup = adGroup;
        }

        /// <summary>
        /// 构造函数实质，统一起来，构造对象时用到
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Gets the parent object data.
        /// </summary>
        /// <value>The parent object data.</value>
        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouAdGroup; }
        }

        /// <summary>
        /// Gets the object data.
        /// </summary>
        /// <value>The object data.</value>
        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouTrade; }
        }

        /// <summary>
        /// Gets the child object data.
        /// </summary>
        /// <value>The child object data.</value>
        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.Unknown; }
        }

        /// <summary>
        /// Gets the type of the object.
        /// </summary>
        /// <value>The type of the object.</value>
        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.Trade; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [has choosed all sub trades].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [has choosed all sub trades]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValue(false)]
        public bool HasChoosedAllSubTrades { get; set; }

        /// <summary>
        /// Gets or sets the Id of the object, unique with same type of object. A new trade starts
        /// at -1, as other new objects do, so that the store gives each one an id of its own.
        /// </summary>
        /// <value>The id.</value>
        [XmlIgnore, Browsable(false)]
        public override long ID { get; set; } = -1;

        /// <summary>
        /// Gets or sets the trade.
        /// </summary>
        /// <value>The trade.</value>
        public BeidouStaticTrade Trade { get; set; }

        /// <summary>
        /// Gets or sets the parent ad group.
        /// </summary>
        /// <value>The parent ad group.</value>
        [XmlIgnore, Browsable(false)]
        public BeidouAdGroup ParentAdGroup
        {
            get
            {
                return (BeidouAdGroup)this.Parent;
            }

            set
            {
                this.Parent = value;
            }
        }

        /// <summary>
        /// Gets or sets the ad group id.
        /// </summary>
        /// <value>
        /// The ad group id.
        /// </value>
        [Browsable(false)]
        public override long ParentID
        {
            get
            {
                return this.parentId;
            }

            set
            {
                // The change is reported as "ParentId".
                using (this.GetPropertyChanger("ParentId", this.parentId, value))
                {
                    this.parentId = value;
                    // When the id no longer matches the attached parent, the owner is cleared.
                    if (this.Owner != null && this.Parent.ID != this.parentId)
                    {
                        this.Owner = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is leaf object.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is leaf object; otherwise, <c>false</c>.
        /// </value>
        public override bool IsLeafObject
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the ad group id.
        /// </summary>
        /// <value>The ad group id.</value>
        [ReadOnly(true), XmlIgnore]
        public long AdGroupId
        {
            get
            {
                return this.ParentID;
            }
        }

        /// <summary>
        /// 标的名称
        /// </summary>
        /// <value>The name of the trade.</value>
        [XmlIgnore]
        public string TradeName
        {
            get
            {
                // This is the same as Name, which is empty when no catalog trade is linked.
                return this.Name;
            }
        }

        /// <summary>
        /// Gets the name of the ad group.
        /// </summary>
        /// <value>The name of the ad group.</value>
        [XmlIgnore]
        public string AdGroupName
        {
            get
            {
                if (this.Parent == null)
                {
                    return null;
                }

                return this.Parent.Name;
            }
        }

        /// <summary>
        /// Gets the name of the campaign.
        /// </summary>
        /// <value>The name of the campaign.</value>
        [XmlIgnore]
        public string CampaignName
        {
            get
            {
                if (this.Parent == null || this.Parent.Parent == null)
                {
                    return null;
                }

                return this.Parent.Parent.Name;
            }
        }

        /// <summary>
        /// Gets or sets the trade ID.
        /// </summary>
        /// <value>The trade ID.</value>
        public long TradeID
        {
            get
            {
                // A linked catalog trade overrides the stored id. Setting TradeID while Trade is
                // linked therefore only takes effect if Trade is dropped.
                if (this.Trade != null)
                {
                    return this.Trade.ID;
                }

                return this.tradeID;
            }

            set
            {
                using (this.GetPropertyChanger("TradeID", this.tradeID, value))
                {
                    this.tradeID = value;
                    // When the new id differs from the linked trade, the link is dropped so that
                    // the stored id wins. Setting the same id keeps the link.
                    if (this.Trade != null && this.Trade.ID != this.tradeID)
                    {
                        this.Trade = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [price changed].
        /// </summary>
        /// <value><c>true</c> if [price changed]; otherwise, <c>false</c>.</value>
        public bool PriceChanged
        {
            get
            {
                uint staticChildrenCount;
                uint adgroupTradeChildrenCount;
                // Only top-level trades, which have no parent category, get the extra check. Child
                // trades report the raw flag.
                if (this.Trade != null && this.Trade.ParentTrade == null && this.Parent is BeidouAdGroup)
                {
                    // This counts catalog children of this trade.
                    staticChildrenCount = (uint)GarveRel.Beidou.Manager.BeidouTradeEngine.Instance.StaticTradeList.Where(j => j.ParentID == this.TradeID).Count();
                    // This counts the group's non-deleted trades whose category is this trade.
                    adgroupTradeChildrenCount = (uint)(this.Parent as BeidouAdGroup).AdgroupTrade.Where(j =>
                    {
                        return j.LocalStatus != SEMObjectStatus.Deleted && j.ParentCategoryID == TradeID;
                    }).Count();
                    // A top-level trade reports a change only if it has no children, or if every
                    // child is also chosen. For example, if 3 of 5 children are chosen, the result
                    // is false even though the flag is set.
                    return (staticChildrenCount == 0 || staticChildrenCount == adgroupTradeChildrenCount) && this.priceChanged;
                }

                return this.priceChanged;
            }

            set
            {
                this.priceChanged = value;
            }
        }

        /// <summary>
        /// 标的名称
        /// </summary>
        /// <value>The name of the object.</value>
        public override string Name
        {
            get
            {
                if (this.Trade != null)
                {
                    return this.Trade.Name;
                }

                // Unlinked trades have an empty name, so any two unlinked trades count as
                // duplicates.
                return "";
            }

            // The name always comes from the catalog trade, so assignments are ignored.
            set
            {
            }
        }

        /// <summary>
        /// 所属行业类别ID
        /// </summary>
        public long? ParentCategoryID
        {
            get
            {
                if (this.Trade != null)
                {
                    // This is the catalog parent's id, or null for a top-level or unlinked trade.
                    // PriceChanged matches children on this value.
                    return this.Trade.ParentID;
                }

                return null;
            }
        }

        /// <summary>
        /// 所属行业类别
        /// </summary>
        public string ParentCategoryName
        {
            get
            {
                if (this.Trade != null)
                {
                    if (this.Trade.ParentTrade != null)
                    {
                        return this.Trade.ParentTrade.Name;
                    }

                    // A top-level trade and an unlinked trade both return "", never null.
                    return "";
                }

                return "";
            }
        }

        /// <summary>
        /// Gets or sets the price.
        /// </summary>
        /// <value>The price.</value>
        public double? Price
        {
            get
            {
                return this.price;
            }

            set
            {
                // null means no industry-specific bid.
                using (this.GetPropertyChanger("Price", this.price, value))
                {
                    this.price = value;
                }
            }
        }

        /// <summary>
        /// This is an alias of Price that is kept out of XML.
        /// </summary>
        [XmlIgnore]
        public double? TradePrice
        {
            get
            {
                return this.Price;
            }

            set
            {
                this.Price = value;
            }
        }

        /// <summary>
        /// Removes the object from the parent container.
        /// </summary>
        public override void RemoveFromParent()
        {
            var adGroup = this.ParentAdGroup;
            // This does nothing when the trade is detached or its group has no trade list.
            if (adGroup != null && adGroup.AdgroupTrade != null)
            {
                adGroup.AdgroupTrade.Remove(this);
            }
        }

        /// <summary>
        /// Gets the owning collection.
        /// </summary>
        /// <returns>
        ///  owning collection if the object has been added to a collection; otherwise, null
        /// </returns>
        public override IEnumerable<SEMObjectBase> GetOwningCollection()
        {
            var adGroup = this.ParentAdGroup;
            if (adGroup != null && adGroup.AdgroupTrade != null)
            {
                // It returns null when detached, and the group's trades as base objects otherwise.
                return from SEMObjectBase source in adGroup.AdgroupTrade
                       select source;
            }

            return null;
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="toObject">To object.</param>
        /// <param name="deepCopy">if set to <c>true</c> [deep copy].</param>
        /// <returns></returns>
        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            if (object.ReferenceEquals(this, toObject))
            {
                return this;
            }

            // Only Price is copied here. TradeID and Trade are not, so they rely on the base copy,
            // if it copies them at all.
            BeidouTrade trade = toObject as BeidouTrade;
            if (trade != null)
            {
                trade.Price = this.Price;
            }

            return base.CopyTo(toObject, deepCopy);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="toObject">To object.</param>
        /// <returns></returns>
        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            if (object.ReferenceEquals(this, toObject))
            {
                return this;
            }

            BeidouTrade trade = toObject as BeidouTrade;
            if (trade != null)
            {
                trade.Price = this.Price;
            }

            return base.CopyValue(toObject);
        }

        /// <summary>
        /// Determines whether [is duplicate with object] [the specified sem object].
        /// </summary>
        /// <param name="semObject">The sem object.</param>
        /// <returns>
        /// 	<c>true</c> if [is duplicate with object] [the specified sem object]; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            BeidouTrade trade = semObject as BeidouTrade;
            if (trade != null)
            {
                // Trades are compared by catalog name, ignoring case. Unlinked trades all have ""
                // and collide with one another.
                if (string.Compare(trade.Name, this.Name, true) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the property display name.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns></returns>
        public override string GetPropertyName(string property)
        {
            // "text" and "name" map to the ad group name label.
            switch (property.ToLower())
            {
                case "text":
                case "name":
                    return SR.Property_AdGroup_Name;
                default:
                    return base.GetPropertyName(property);
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return "BeidouTrade ID =" + this.ID.ToString();
        }

        /// <summary>
        /// Converts to API object.
        /// </summary>
        /// <returns></returns>
        public OnlineService.Proxy.GroupTradeType ToAPIObject()
        {
            // The trade id is narrowed to int for the API. Values beyond the int range would wrap.
            return new OnlineService.Proxy.GroupTradeType
            {
                groupId = this.ParentID,
                trade = (int)this.TradeID
            };
        }
    }

    /// <summary>
    /// 行业定向的语法校验类
    /// </summary>
    public class BeidouTradeSyntaxValidator : SEMObjectBaseValidator
    {
        /// <summary>
        /// The bid range is inclusive, 0.05 to 999.99, the same as for sites.
        /// </summary>
        public const double MaxPrice = 999.99;

        public const double MinPrice = 0.05;

        /// <summary>
        /// Initializes a new instance of the <see cref="BeidouTradeSyntaxValidator"/> class.
        /// </summary>
        public BeidouTradeSyntaxValidator()
        {
        }

        /// <summary>
        /// Tries the validate.
        /// </summary>
        /// <param name="semComponent">The semComponent.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            // There is no null check, so a non-trade component throws at the status check.
            BeidouTrade adtrade = semComponent as BeidouTrade;
            System.Collections.Generic.List<SEMObjectValidationResult> list = new System.Collections.Generic.List<SEMObjectValidationResult>(10);
            IEnumerable<SEMObjectValidationResult> innerResult;

            // Deleted trades always pass.
            if (adtrade.LocalStatus == SEMObjectStatus.Deleted)
            {
                return true;
            }

            BeidouAdGroup adGroup = adtrade.Parent as BeidouAdGroup;
            if (adGroup != null)
            {
                // Price is checked only when the ad group's target range type is Custom. Otherwise
                // every trade passes.
                if (adGroup.TargetRangeType == AdgroupTargetRangeType.Custom)
                {
                    if (!this.TryValidate(adtrade, "Price", adtrade.Price, out innerResult))
                    {
                        list.AddRange(innerResult);
                    }
                }
            }

            if (list.Count > 0)
            {
                result = list;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tries the validate.
        /// </summary>
        /// <param name="semComponent">The semComponent.</param>
        /// <param name="propertyName">The property name.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            BeidouTrade adtrade = semComponent as BeidouTrade;
            if (adtrade == null)
            {
                throw new System.ArgumentException();
            }

            switch (propertyName)
            {
                case "Price":
                    // A null price passes. A present value must unbox as double, which a double?
                    // with a value does.
                    if (propertyValue != null)
                    {
                        if ((double)propertyValue > BeidouTradeSyntaxValidator.MaxPrice || (double)propertyValue < BeidouTradeSyntaxValidator.MinPrice)
                        {
                            result = new[]
                            {
                                new SEMObjectValidationError(SR.KeywordPriceError3(BeidouTradeSyntaxValidator.MinPrice.ToString(), BeidouTradeSyntaxValidator.MaxPrice.ToString()), adtrade, propertyName)
                            };
                        }
                    }

                    break;
                default:
                    break;
            }

            // The result is valid when no error was produced.
            if (result == null)
            {
                return true;
            }

            return false;
        }
    }
}
