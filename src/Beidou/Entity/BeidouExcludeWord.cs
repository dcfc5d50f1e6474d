/*
 * Models an exclude keyword attached to a Beidou ad group and converts it to the API's
 * GroupExcludeKeywordType. The keyword text lives in a private field that Name and ExcludeWordName
 * both read and write, and ToAPIObject pairs it with ParentID. Removal and owning-collection
 * lookups go through ParentAdGroup.AdGroupExWordTarget, so a word with no parent group is skipped
 * by removal and has no owning collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;


using GarveRel.SEMObjects;

using GarveRel.Beidou.OnlineService.Proxy;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// 排除关键词
    /// </summary>
    public class BeidouExcludeWord : BeidouGroupTargetBase
    {
        /// <summary>
        /// Starts empty rather than null, so Name reads as "" until something assigns it; a later
        /// null assignment is stored as is.
        /// </summary>
        private string name = "";

        /// <summary>
        /// constructor
        /// </summary>
        public BeidouExcludeWord()
            : base()
        {
        }

        /// <summary>
        /// parameter constructor
        /// </summary>
        /// <param name="id"></param>
        public BeidouExcludeWord(long id)
            : base(id)
        {
            // ID is assigned again after the base constructor, so the value also passes through
            // this class's ID setter and its GetPropertyChanger scope.
            this.ID = id;
        }

        /// <summary>
        /// 业务逻辑转换
        /// </summary>
        /// <param name="orderItem"></param>
        public BeidouExcludeWord(QtKeywordType orderItem)
            : base()
        {
        }

        /// <summary>
        /// 业务逻辑转换
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="adGroup"></param>
        public BeidouExcludeWord(QtKeywordType orderItem, BeidouAdGroup adGroup)
            : base()
        {
            // Links the word to its group, which RemoveFromParent and GetOwningCollection depend
            // on.
            this.ParentAdGroup = adGroup;
        }

        /// <summary>
        /// 排除关键词对象类型
        /// </summary>
        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouExcludeWord; }
        }

        /// <summary>
        /// child 类型
        /// </summary>
        public override SEMObjectDetailType ChildObjectDetailType
        {
            // Unknown marks that an exclude word has no child objects.
            get { return SEMObjectDetailType.Unknown; }
        }

        /// <summary>
        /// 排除关键词类型
        /// </summary>
        public override SEMObjectType ObjectType
        {
            get
            {
                return SEMObjectType.QtWordDel;
            }
        }

        /// <summary>
        /// key
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public override long ID
        {
            get
            {
                return this.id;
            }

            set
            {
                using (this.GetPropertyChanger("ID", this.id, value))
                {
                    this.id = value;
                }
            }
        }

        /// <summary>
        /// 排除关键词
        /// </summary>
        [XmlIgnore]
        public string ExcludeWordName
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }
        /// <summary>
        /// 排除关键词
        /// </summary>
        public override string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// copy
        /// </summary>
        /// <param name="toObject"></param>
        /// <param name="deepCopy"></param>
        /// <returns></returns>
        public override GarveRel.SEMObjects.SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            // Copying onto itself returns early without reaching the base copy.
            if (object.ReferenceEquals(this, toObject))
            {
                return this;
            }

            return base.CopyTo(toObject, deepCopy);
        }

        /// <summary>
        /// copy
        /// </summary>
        /// <param name="toObject"></param>
        /// <returns></returns>
        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            // Same self-copy guard as CopyTo.
            if (object.ReferenceEquals(this, toObject))
            {
                return this;
            }
            return base.CopyValue(toObject);
        }

        /// <summary>
        /// 同一推广组下是否存在重复的关键词
        /// </summary>
        /// <param name="semObject"></param>
        /// <returns></returns>
        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            // Compares only the keyword text, ignoring case: "Shoes" and "shoes" count as
            // duplicates, while an object that is not a BeidouExcludeWord never does. The parent
            // group is not compared, and two null names also compare equal under string.Compare.
            BeidouExcludeWord otherWord = semObject as BeidouExcludeWord;
            if ((otherWord != null) &&//必须是同一级的对象
                (string.Compare(otherWord.Name, this.Name, true) == 0))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 属性显示名称
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        public override string GetPropertyName(string property)
        {
            // Lower-casing makes the match case-insensitive, so "Name" and "NAME" both get the
            // exclude-keyword label; other properties fall back to the base names.
            switch (property.ToLower())
            {
                case "name":
                    return @"排除关键词";
                default:
                    return base.GetPropertyName(property);
            }
        }

        /// <summary>
        /// 从父节点移除
        /// </summary>
        public override void RemoveFromParent()
        {
            BeidouAdGroup adgroup = this.ParentAdGroup;
            // A word without a parent group, or a group whose exclude-word collection is null, is
            // left as it is with no error.
            if ((adgroup != null) && (adgroup.AdGroupExWordTarget != null))
            {
                adgroup.AdGroupExWordTarget.Remove(this);
            }
        }

        /// <summary>
        /// 根据当前类型返回集合类型
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<SEMObjectBase> GetOwningCollection()
        {
            BeidouAdGroup adgroup = ParentAdGroup;
            if ((adgroup != null) && (adgroup.AdGroupExWordTarget != null))
            {
                return adgroup.AdGroupExWordTarget.Cast<SEMObjectBase>();
            }
            // Callers get null, not an empty sequence, when there is no parent collection.
            return null;
        }

        /// <summary>
        /// Get string repesentation of  object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "BeidouExcludeWord ID =" + ID.ToString();
        }


        /// <summary>
        /// 转换成对应的api对象
        /// </summary>
        /// <returns></returns>
        public GroupExcludeKeywordType ToAPIObject()
        {
            GroupExcludeKeywordType exType = new GroupExcludeKeywordType();

            // The API object carries the group ID and the keyword text only; type is fixed at 0
            // for every exclude word.
            exType.groupId = this.ParentID;
            exType.type = 0;

            KeywordType keyWord = new KeywordType();
            keyWord.keyword = this.Name;

            exType.excludeKeyword = keyWord;

            return exType;
        }
    }
}
