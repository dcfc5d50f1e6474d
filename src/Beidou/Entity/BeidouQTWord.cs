/*
 * Holds a QT keyword target of a Beidou ad group, backed by a QtKeywordType stored as the base
 * NativeObject. Name, and ID for saved keywords, read and write that native object directly, while
 * DisplayStatus and the matching model are kept in fields on this class. CopyTo and CopyValue copy
 * DisplayStatus themselves before handing off to the base class. ToAPIObject turns the keyword
 * into a GroupKeywordItemType for the service. The keyword sits in its ad group's AdGroupQTTarget
 * collection.
 */
namespace GarveRel.Beidou.Entity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Linq;
    using GarveRel.Beidou.OnlineService.Proxy;
    using GarveRel.SEMObjects;
    using SR = GarveRel.Beidou.SR;

    public class BeidouQTWord : BeidouGroupTargetBase
    {
        private MatchingModel matchModel;
        private int? displayStatus;

        public BeidouQTWord()
        {
            this.NativeKeyword = new QtKeywordType();
        }

        /// <summary>
        /// The id goes to the base constructor and also through the ID setter, which copies a
        /// positive id into the native keyword.
        /// </summary>
        public BeidouQTWord(long id)
            : base(id)
        {
            this.NativeKeyword = new QtKeywordType();
            this.ID = id;
        }

        /// <summary>
        /// Keeps a reference to the given native item, so later property changes write straight
        /// into that QtKeywordType.
        /// </summary>
        public BeidouQTWord(QtKeywordType orderItem)
        {
            this.NativeKeyword = orderItem;
        }

        public BeidouQTWord(QtKeywordType orderItem, BeidouAdGroup adGroup)
        {
            this.NativeKeyword = orderItem;
            this.ParentAdGroup = adGroup;
        }

        #region Overrides of SEMObjectBase

        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouQTWord; }
        }

        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.Unknown; }
        }

        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.QTWord; }
        }

        [Browsable(false)]
        public QtKeywordType NativeKeyword
        {
            // NativeObject must hold a QtKeywordType. Every constructor stores one, and the cast
            // throws if something of another type is assigned later.
            get { return (QtKeywordType)this.NativeObject; }
            set { this.NativeObject = value; }
        }

        /// <summary>获取或设置关键词id，如果是新建的物料则为临时负数id，否则为正式id</summary>
        [XmlIgnore]
        [Browsable(false)]
        public override long ID
        {
            get
            {
                // A qtKeywordId of 0 or less marks a keyword that has not been saved, so the local
                // id is returned, e.g. a temporary -3. Once the native id becomes 1001, that value
                // is returned instead.
                if (this.NativeKeyword.qtKeywordId <= 0)
                {
                    return this.id;
                }

                return this.NativeKeyword.qtKeywordId;
            }

            set
            {
                using (this.GetPropertyChanger("ID", this.id, value))
                {
                    this.id = value;
                    // Only positive ids reach the native keyword. Assigning a temporary negative
                    // id leaves qtKeywordId at 0, so the getter keeps returning the local value.
                    if (this.id > 0)
                    {
                        this.NativeKeyword.qtKeywordId = value;
                    }
                }
            }
        }

        [XmlIgnore]
        public string QTWordName
        {
            get { return this.Name; }
            set { this.Name = value; }
        }

        public override string Name
        {
            get { return this.NativeKeyword.word; }
            set
            {
                using (this.GetPropertyChanger("Name", this.NativeKeyword.word, value))
                {
                    this.NativeKeyword.word = value;
                }
            }
        }

        public MatchingModel MatchModel
        {
            get
            {
                return matchModel;
            }
            set
            {
                matchModel = MatchingModel.Standard;
            }
        }

        /// <summary>
        /// 返回 实际MatchModel
        /// </summary>
        /// <remarks>
        /// 添加该属性用于：1：避免修改MatchModel客户端设置时导致物料决策及客户端颜色错误
        /// 2：当前QT Adv为400异常，一次性暂时转换为普通匹配方式
        /// 3：需确保后台不会将MatchModel修改为非standard值
        /// </remarks>
        public MatchingModel RealMatchModel
        {
            get
            {
                return matchModel;
            }
        }

        public int? DisplayStatus
        {
            get { return this.displayStatus; }
            set
            {
                using (this.GetPropertyChanger("DisplayStatus", this.displayStatus, value))
                {
                    this.displayStatus = value;
                }
            }
        }

        /// <summary>
        /// Copying onto itself does nothing. A target of another type gets nothing copied, and null
        /// is returned without calling the base copy.
        /// </summary>
        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            if (ReferenceEquals(this, toObject))
            {
                return this;
            }

            BeidouQTWord qtWord = toObject as BeidouQTWord;
            if (qtWord == null)
            {
                return null;
            }

            qtWord.DisplayStatus = DisplayStatus;

            return base.CopyTo(toObject, deepCopy);
        }

        /// <summary>
        /// Follows the same rules as CopyTo: the same reference returns this, another type returns
        /// null, and only then is DisplayStatus copied before the base copy.
        /// </summary>
        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            if (ReferenceEquals(this, toObject))
            {
                return this;
            }

            BeidouQTWord qtWord = toObject as BeidouQTWord;
            if (qtWord == null)
            {
                return null;
            }

            qtWord.DisplayStatus = DisplayStatus;
            return base.CopyValue(toObject);
        }

        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            var groupKeyword = semObject as BeidouQTWord;
            // Two QT words are duplicates when their names match ignoring case, e.g. "Phone" and
            // "phone"; IDs and match models are not compared.
            if (groupKeyword != null && string.Compare(groupKeyword.Name, this.Name, true) == 0)
            {
                return true;
            }

            return false;
        }

        public override string GetPropertyName(string property)
        {
            // Lower-casing makes the lookup case-insensitive, so "Name", "name" and "Text" all map
            // to the localized keyword-name label.
            switch (property.ToLower())
            {
                case "text":
                case "name":
                    return SR.Property_QTWord_Name;
                default:
                    return base.GetPropertyName(property);
            }
        }

        #endregion

        public override void RemoveFromParent()
        {
            BeidouAdGroup group = this.ParentAdGroup;
            if (group != null && group.AdGroupQTTarget != null)
            {
                group.AdGroupQTTarget.Remove(this);
            }
        }

        public override IEnumerable<SEMObjectBase> GetOwningCollection()
        {
            BeidouAdGroup group = this.ParentAdGroup;
            if (group != null && group.AdGroupQTTarget != null)
            {
                return group.AdGroupQTTarget.Cast<SEMObjectBase>();
            }

            return null;
        }

        public override string ToString()
        {
            // Uses ID, so an unsaved keyword shows its temporary local id.
            return "BeidouQTWord ID =" + ID.ToString();
        }

        public GroupKeywordItemType ToAPIObject()
        {
            GroupKeywordItemType returnKeywordType = new GroupKeywordItemType();
            // groupId comes from ParentID, and the keyword text comes from the native word through
            // QTWordName.
            returnKeywordType.groupId = ParentID;
            returnKeywordType.keyword = QTWordName;
            // The pattern is marked as specified only when a matching model is set. Advanced is
            // sent as 1 and any other non-None model as 0.
            if (MatchModel == MatchingModel.None)
            {
                returnKeywordType.patternSpecified = false;
            }
            else if (MatchModel == MatchingModel.Advanced)
            {
                returnKeywordType.patternSpecified = true;
                returnKeywordType.pattern = 1;
            }
            else
            {
                returnKeywordType.patternSpecified = true;
                returnKeywordType.pattern = 0;
            }

            return returnKeywordType;
        }
    }
}
