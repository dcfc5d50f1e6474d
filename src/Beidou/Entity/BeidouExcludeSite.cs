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
    /// 排除网站
    /// </summary>
    [Serializable]
    public class BeidouExcludeSite : BeidouObjectBase
    {
        /// <summary>
        /// The exclude site keeps only a URL, and has no price or trade.
        /// </summary>
        private long parentId;
        private string url;

        /// <summary>
        /// Initializes a new instance of the <see cref="BeidouExcludeSite"/> class.
        /// </summary>
        public BeidouExcludeSite()
        {
            // Initialize is empty here. It keeps the same construction pattern as the other
            // targeting entities.
            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BeidouExcludeSite"/> class.
        /// </summary>
        /// <param name="id">The ID.</param>
        public BeidouExcludeSite(long id)
            : base(id)
        {
            // The base constructor gets the id too, but the overridden ID property must be set
            // here to hold it.
            this.ID = id;
            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BeidouExcludeSite"/> class.
        /// </summary>
        /// <param name="adGroup">The ad group.</param>
        public BeidouExcludeSite(BeidouAdGroup adGroup)
        {
            this.Initialize();
            // Setting Parent also sets ParentID to the ad group's id.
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
            // Exclusions use their own detail and object types, so they are kept apart from site
            // targets in the tree.
            get { return SEMObjectDetailType.BeidouExcludeSite; }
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
            get { return SEMObjectType.SiteDel; }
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
        /// Gets or sets the Id of the object, unique with same type of object.
        /// </summary>
        /// <value>The id.</value>
        [XmlIgnore, Browsable(false)]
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
                // This is a hard cast and throws if the parent is not an ad group.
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
                // The change is reported as "ParentId", in this casing.
                using (this.GetPropertyChanger("ParentId", this.parentId, value))
                {
                    this.parentId = value;
                    // When the stored id no longer matches the attached parent, the owner is
                    // dropped.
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
        [XmlIgnore, ReadOnly(true)]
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
                // A detached exclusion returns a null group name.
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
                // If either the group or the campaign level is missing, the result is null.
                if (this.Parent == null || this.Parent.Parent == null)
                {
                    return null;
                }

                return this.Parent.Parent.Name;
            }
        }

        /// <summary>
        /// This is an alias of URL used by ToAPIObject. It is left out of XML, so only URL is
        /// serialized.
        /// </summary>
        [XmlIgnore]
        public string ExcludeSiteURL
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
        /// Gets or sets the name of the object.
        /// </summary>
        /// <value>The name of the object.</value>
        public override string Name
        {
            get
            {
                // The URL is the display name, so renaming edits the excluded URL.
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
                // All writes pass through here so that change tracking records them.
                using (this.GetPropertyChanger("URL", this.url, value))
                {
                    this.url = value;
                }
            }
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="toObject">To object.</param>
        /// <param name="deepCopy">if set to <c>true</c> [deep copy].</param>
        /// <returns></returns>
        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            // Copying onto itself returns without doing anything.
            if (object.ReferenceEquals(this, toObject))
            {
                return this;
            }

            BeidouExcludeSite site = toObject as BeidouExcludeSite;
            if (site != null)
            {
                // Only the URL is type-specific. The base call copies the rest.
                site.URL = this.URL;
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

            // This copies the same fields as CopyTo, without the deep-copy choice.
            BeidouExcludeSite site = toObject as BeidouExcludeSite;
            if (site != null)
            {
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
            BeidouExcludeSite site = semObject as BeidouExcludeSite;
            if (site != null)
            {
                // URLs are compared ignoring case, so the same host in different case is a
                // duplicate exclusion.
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
        /// Removes from parent.
        /// </summary>
        public override void RemoveFromParent()
        {
            // This does nothing when the exclusion is detached or its group has no exclusion list.
            if (this.ParentAdGroup != null && this.ParentAdGroup.AdgroupExcludeSite != null)
            {
                this.ParentAdGroup.AdgroupExcludeSite.Remove(this);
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
            // It returns null, not an empty sequence, when there is no owning list.
            if (this.ParentAdGroup != null && this.ParentAdGroup.AdgroupExcludeSite != null)
            {
                return from SEMObjectBase source in this.ParentAdGroup.AdgroupExcludeSite
                       select source;
            }

            return null;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // The prefix reads "BeidouSiteConfig", not the class name, so search logs for that
            // text.
            return "BeidouSiteConfig ID =" + this.ID.ToString();
        }

        /// <summary>
        /// Converts to API object.
        /// </summary>
        /// <returns></returns>
        public OnlineService.Proxy.GroupExcludeSiteType ToAPIObject()
        {
            // The API object carries the group id and the excluded URL only.
            return new OnlineService.Proxy.GroupExcludeSiteType
            {
                groupId = ParentID,
                excludeSite = ExcludeSiteURL
            };
        }
    }

    /// <summary>
    /// 排除网站的语法校验类
    /// </summary>
    public class BeidouExcludeSiteSyntaxValidator : SEMObjectBaseValidator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BeidouExcludeSiteSyntaxValidator"/> class.
        /// </summary>
        public BeidouExcludeSiteSyntaxValidator()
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
            // There is no null check, so a component of another type throws at the status check.
            BeidouExcludeSite adSite = semComponent as BeidouExcludeSite;
            System.Collections.Generic.List<SEMObjectValidationResult> list = new System.Collections.Generic.List<SEMObjectValidationResult>(10);
            IEnumerable<SEMObjectValidationResult> innerResult;

            // Deleted exclusions always pass validation.
            if (adSite.LocalStatus == SEMObjectStatus.Deleted)
            {
                return true;
            }

            // Unlike site targets, exclusions check the URL regardless of the ad group's target
            // range type. There is no price to check.
            if (!this.TryValidate(adSite, "URL", adSite.URL, out innerResult))
            {
                list.AddRange(innerResult);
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
            BeidouExcludeSite adSite = semComponent as BeidouExcludeSite;
            if (adSite == null)
            {
                throw new System.ArgumentException();
            }

            switch (propertyName)
            {
                case "URL":
                    // Only null counts as missing here. An empty string falls through to the
                    // length check, which requires at least one character.
                    if (propertyValue == null)
                    {
                        // This error is created without the component or property name, so it is
                        // not tied to a field.
                        result = new SEMObjectValidationResult[] { new SEMObjectValidationError("请输入网址") };
                    }
                    else if ("fenlei.baidu.com".Equals(propertyValue.ToString().ToLower()))
                    {
                        result = new SEMObjectValidationResult[] { new SEMObjectValidationError("该网站不是联盟网站", semComponent, propertyName) };
                    }
                    else
                    {
                        // The text check allows 1 to 1024, and the utility is named for text that
                        // may contain Chinese characters.
                        result = SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(semComponent, propertyName, propertyValue, 1, 1024);
                    }

                    break;
                default:
                    break;
            }

            // The result is valid only when no branch set a result.
            if (result == null)
            {
                return true;
            }

            return false;
        }
    }
}
