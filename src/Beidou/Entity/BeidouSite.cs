#pragma warning disable 1591

namespace GarveRel.Beidou.Entity
{
    using System;
    using System.Xml.Serialization;
    using GarveRel.SEMObjects;
    using SR = GarveRel.Beidou.SR;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 网站定向
    /// </summary>
    [Serializable]
    public class BeidouSite : BeidouObjectBase
    {
        /// <summary>
        /// Backing fields raise change notifications through GetPropertyChanger in the property
        /// setters; writing them directly skips that notification.
        /// </summary>
        private long parentId;
        private string url;
        private double? price;

        /// <summary>
        /// Initializes a new instance of the <see cref="BeidouSite"/> class.
        /// </summary>
        public BeidouSite()
        {
            // Every constructor runs Initialize, so TradeId starts at -1 ("no trade") however the
            // site is built.
            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BeidouSite"/> class.
        /// </summary>
        /// <param name="id">The ID.</param>
        public BeidouSite(long id)
            : base(id)
        {
            // The base constructor also receives the id. Setting ID here as well makes the
            // overridden auto-property hold it.
            this.ID = id;
            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BeidouSite"/> class.
        /// </summary>
        /// <param name="adGroup">The ad group.</param>
        public BeidouSite(BeidouAdGroup adGroup)
        {
            this.Initialize();
            // Initialize runs before the parent is assigned, so TradeId is reset to -1 even when
            // the site is created under an ad group.
            this.ParentAdGroup = adGroup;
        }

        /// <summary>
        /// 构造函数实质，统一起来，构造对象时用到
        /// </summary>
        public void Initialize()
        {
            // -1 is the sentinel the Trade getter checks to mean that no trade is linked.
            this.TradeId = -1;
        }

        /// <summary>
        /// Gets the parent object data.
        /// </summary>
        /// <value>The parent object data.</value>
        public override SEMObjectDetailType ParentObjectDetailType
        {
            // A site target always hangs under an ad group, and nothing hangs under it.
            get { return SEMObjectDetailType.BeidouAdGroup; }
        }

        /// <summary>
        /// Gets the object data.
        /// </summary>
        /// <value>The object data.</value>
        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouSiteAdd; }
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
            get { return SEMObjectType.SiteAdd; }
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
        /// Gets or sets the trade id.
        /// </summary>
        /// <value>The trade id.</value>
        public long TradeId { get; set; }

        /// <summary>
        /// Gets the trade.
        /// </summary>
        /// <value>The trade.</value>
        public BeidouTrade Trade
        {
            get
            {
                // Both the -1 sentinel and a missing parent yield null instead of searching.
                if (this.TradeId != -1 && this.Parent != null)
                {
                    // Trades marked Deleted locally are skipped, so a site whose trade was deleted
                    // in the editor reports no trade. The parent is cast with "as", so this lookup
                    // assumes the parent is a BeidouAdGroup.
                    return (this.Parent as BeidouAdGroup).AdgroupTrade.Where(j => j.TradeID == this.TradeId && j.LocalStatus != SEMObjectStatus.Deleted).FirstOrDefault();
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the Id of the object, unique with same type of object.
        /// </summary>
        /// <value>The id.</value>
        [Browsable(false), XmlIgnore]
        public override long ID { get; set; } = -1;

        /// <summary>
        /// Gets or sets the parent ad group.
        /// </summary>
        /// <value>The parent ad group.</value>
        [Browsable(false), XmlIgnore]
        public BeidouAdGroup ParentAdGroup
        {
            get
            {
                // This is a hard cast, so it throws if Parent is some other type. AdGroupName and
                // CampaignName read Parent directly instead and only need it to be non-null.
                return (BeidouAdGroup)this.Parent;
            }

            set
            {
                // The ad group link lives in the base Parent property. ParentID is a separate
                // stored field and is not updated by this setter.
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
                // The change is reported under the name "ParentId", which differs in casing from
                // the property name ParentID. Listeners must match that exact string.
                using (this.GetPropertyChanger("ParentId", this.parentId, value))
                {
                    this.parentId = value;
                    // When the new id no longer matches the attached parent's ID, the owner is
                    // cleared. The site then stops claiming an owner it no longer belongs to.
                    if (this.Owner != null && this.Parent.ID != this.parentId)
                    {
                        this.Owner = null;
                    }
                }
            }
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
                    // Detached sites have no ad group name and return null rather than throwing.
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
                // The campaign is the parent's parent. Either level may be missing, and then the
                // result is null.
                if (this.Parent == null || this.Parent.Parent == null)
                {
                    return null;
                }

                return this.Parent.Parent.Name;
            }
        }

        /// <summary>
        /// Gets or sets the name of the object.
        /// </summary>
        /// <value>The name of the object.</value>
        public override string Name
        {
            get
            {
                // The URL doubles as the display name. Renaming a site therefore changes its URL,
                // and the change raises the "URL" notification.
                return this.URL;
            }

            set
            {
                this.URL = value;
            }
        }

        /// <summary>
        /// This is an alias of URL for binding and the API mapping. It is excluded from XML so the
        /// value is serialized only once, under URL.
        /// </summary>
        [XmlIgnore]
        public string SiteURL
        {
            get
            {
                return this.URL;
            }

            set
            {
                this.URL = value;
            }
        }

        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>The URL.</value>
        public string URL
        {
            get
            {
                return this.url;
            }

            set
            {
                // Notification uses the old and new values. Assign only through this setter, so
                // that dirty tracking sees the change.
                using (this.GetPropertyChanger("URL", this.url, value))
                {
                    this.url = value;
                }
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
                // null means no site-specific bid. The validator skips range checks for null.
                using (this.GetPropertyChanger("Price", this.price, value))
                {
                    this.price = value;
                }
            }
        }

        /// <summary>
        /// This is an alias of Price that is kept out of XML for the same reason as SiteURL.
        /// </summary>
        [XmlIgnore]
        public double? SitePrice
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
        /// Removes from parent.
        /// </summary>
        public override void RemoveFromParent()
        {
            var adGroup = this.ParentAdGroup;
            // Removing a site that was never attached, or whose group has no site collection, does
            // nothing.
            if (adGroup != null && adGroup.AdgroupSite != null)
            {
                adGroup.AdgroupSite.Remove(this);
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
            if (adGroup != null && adGroup.AdgroupSite != null)
            {
                // The site collection is re-yielded as base objects, so callers can scan siblings,
                // for example when checking duplicates. It returns null, not empty, when detached.
                return from SEMObjectBase source in adGroup.AdgroupSite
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
            // Copying onto itself returns early, which avoids re-raising change notifications for
            // identical values.
            if (object.ReferenceEquals(this, toObject))
            {
                return this;
            }

            BeidouSite site = toObject as BeidouSite;
            if (site != null)
            {
                // Only site-specific values are copied here. TradeId is not copied. Shared state
                // is handled by the base call, which runs after these assignments.
                site.Price = this.Price;
                site.URL = this.URL;
            }

            return base.CopyTo(toObject, deepCopy);
        }

        /// <summary>Copies to.</summary>
        /// <param name="toObject">To object.</param>
        /// <returns></returns>
        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            if (object.ReferenceEquals(this, toObject))
            {
                return this;
            }

            BeidouSite site = toObject as BeidouSite;
            if (site != null)
            {
                // This mirrors CopyTo without the deep-copy flag, and uses the same field set and
                // order.
                site.Price = this.Price;
                site.URL = this.URL;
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
            BeidouSite site = semObject as BeidouSite;
            if (site != null)
            {
                // Sites are duplicates when their URLs match, ignoring case. For example,
                // "Example.com" and "example.com" collide. Price is ignored.
                if (string.Compare(site.Name, this.Name, true) == 0)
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
            // The lookup is case-insensitive. Both "text" and "name" show the ad group name label,
            // because Name is the URL here.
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
            // Only the ID is shown. Two unsaved sites with the same ID look identical in logs.
            return "BeidouSite ID =" + this.ID.ToString();
        }

        /// <summary>
        /// Converts to API object.
        /// </summary>
        /// <returns></returns>
        public OnlineService.Proxy.GroupSiteType ToAPIObject()
        {
            // Price and TradeId are not sent. The API object carries only the group id and the
            // site URL.
            return new OnlineService.Proxy.GroupSiteType
            {
                groupId = this.ParentID,
                site = this.SiteURL
            };
        }
    }

    /// <summary>
    /// 网站定向的语法校验类
    /// </summary>
    public class BeidouSiteSyntaxValidator : SEMObjectBaseValidator
    {
        /// <summary>
        /// The bid range is inclusive. For example, 0.05 and 999.99 pass, while 0.04 and 1000 fail.
        /// </summary>
        public const double MaxPrice = 999.99;

        public const double MinPrice = 0.05;

        /// <summary>
        /// Initializes a new instance of the <see cref="BeidouSiteSyntaxValidator"/> class.
        /// </summary>
        public BeidouSiteSyntaxValidator()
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
            // This cast uses "as" with no null check, so a non-site component throws a
            // NullReferenceException at the status check.
            BeidouSite adSite = semComponent as BeidouSite;
            System.Collections.Generic.List<SEMObjectValidationResult> list = new System.Collections.Generic.List<SEMObjectValidationResult>(10);
            IEnumerable<SEMObjectValidationResult> innerResult;

            // Sites marked deleted are treated as valid, so removing an invalid row never blocks a
            // save.
            if (adSite.LocalStatus == SEMObjectStatus.Deleted)
            {
                return true;
            }

            BeidouAdGroup adGroup = adSite.Parent as BeidouAdGroup;
            // Only when the ad group's target range type is Custom are URL and Price checked. Under any
            // other range type, or with no ad group, every site passes.
            if (adGroup != null && adGroup.TargetRangeType == AdgroupTargetRangeType.Custom)
            {
                if (!this.TryValidate(adSite, "URL", adSite.URL, out innerResult))
                {
                    list.AddRange(innerResult);
                }

                if (!this.TryValidate(adSite, "Price", adSite.Price, out innerResult))
                {
                    list.AddRange(innerResult);
                }
            }

            // Errors from both fields are gathered before returning, so the user sees the URL and
            // price problems together.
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
            BeidouSite adSite = semComponent as BeidouSite;
            // The per-property overload throws rather than returning false when it gets the wrong
            // type.
            if (adSite == null)
            {
                throw new System.ArgumentException();
            }

            switch (propertyName)
            {
                case "URL":
                    // Both null and empty strings count as missing.
                    if (propertyValue == null || string.IsNullOrEmpty(propertyValue.ToString()))
                    {
                        result = new[]
                        {
                            new SEMObjectValidationError("请输入网址", semComponent, propertyName)
                        };
                    }
                    else if ("fenlei.baidu.com".Equals(propertyValue.ToString().ToLower()))
                    {
                        result = new[]
                        {
                            new SEMObjectValidationError("该网站不是联盟网站", semComponent, propertyName)
                        };
                    }
                    else
                    {
                        // The length is measured in GB2312 bytes, not characters. Chinese
                        // characters take two bytes, so 600 Chinese characters give 1200 bytes and
                        // fail, while 1024 ASCII characters pass.
                        int length = System.Text.Encoding.GetEncoding("GB2312").GetByteCount(propertyValue as string);
                        if (length > 1024)
                        {
                            result = new[]
                            {
                                new SEMObjectValidationError("网站’长度不能超过1024个字符", semComponent, propertyName)
                            };
                        }
                    }

                    break;
                case "Price":
                    // An empty price is allowed, meaning no bid. Only a present value is
                    // range-checked.
                    if (propertyValue != null && !string.IsNullOrEmpty(propertyValue.ToString()))
                    {
                        // The unboxing cast needs a boxed double. A double? that holds a value
                        // boxes as double, so Price works here.
                        if ((double)propertyValue > BeidouSiteSyntaxValidator.MaxPrice ||
                           (double)propertyValue < BeidouSiteSyntaxValidator.MinPrice)
                        {
                            result = new[]
                            {
                                new SEMObjectValidationError(SR.KeywordPriceError3(BeidouSiteSyntaxValidator.MinPrice.ToString(), BeidouSiteSyntaxValidator.MaxPrice.ToString()), adSite, propertyName)
                            };
                        }
                    }

                    break;

                default:
                    break;
            }

            // Success means that no branch set a result. Any new case must set result only on
            // failure.
            if (result == null)
            {
                return true;
            }

            return false;
        }
    }
}
