/*
 * Represents the top "all" category of a keyword tree. It has no name and no parent, ignores
 * writes to either, and reports KTAllCategory as its own type with KTCategory children. Its
 * keyword list, unloaded keyword count and category list are not stored. They are recomputed from
 * Children on every call by casting each child to KTCategory.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.KT
{
    public class ALLKTCategory : SEMCategoryBase
    {
        public override string DisplayText
        {
            get { return SR.KT_Display_All; }
        }

        public override string Name
        {
            get
            {
                return String.Empty; //全部分类没有分类名
            }
            set
            {
                // do nothing
            }
        }

        public override GarveRel.SEMObjects.SEMObjectBase Parent
        {
            get
            {
                return null; //全部分类没有父节点
            }
            set
            {
                // do nothing
            }
        }

        public override GarveRel.SEMObjects.SEMCategoryBase ParentCategory
        {
            get
            {
                return null;
            }
            set
            {
                //do nothing
            }
        }

        /// <summary>
        /// Unlike Name and Parent, ParentID keeps whatever value is assigned.
        /// </summary>
        public override long ParentID
        {
            get
            {
                return this.parentID;
            }
            set
            {
                this.parentID = value;
            }
        }

        public override GarveRel.SEMObjects.SEMObjectType ObjectType
        {
            get
            {
                return (SEMObjectType.Category);
            }
        }

        public override GarveRel.SEMObjects.SEMObjectDetailType ObjectDetailType
        {
            get
            {
                return (SEMObjectDetailType.KTAllCategory);
            }
        }

        public override GarveRel.SEMObjects.SEMObjectDetailType ChildObjectDetailType
        {
            get
            {
                return (SEMObjectDetailType.KTCategory);
            }
        }

        public override SEMObjectDetailType ParentObjectDetailType
        {
            get
            {
                return SEMObjectDetailType.Unknown;
            }
        }

        /// <summary>
        /// Concatenates the keywords of each child, in child order, into a new collection. Every
        /// child must be a KTCategory; any other type yields null from the as cast, and the loop
        /// then throws NullReferenceException.
        /// </summary>
        public override SEMKTObjectCollection<GarveRel.SEMObjects.SEMLocalKeywordBase> GetKeywords()
        {
            SEMKTObjectCollection<SEMLocalKeywordBase> kwList =
                new SEMKTObjectCollection<SEMLocalKeywordBase>();
            foreach (SEMObjectBase category in this.Children)
            {
                KTCategory ktCategory = category as KTCategory;
                kwList.AddRange(ktCategory.GetKeywords());
            }
            return kwList;
        }

        /// <summary>
        /// Sums NotLoadKwTotCount only over children for which HasLoaded() is false. For example, a
        /// child with 40 pending keywords and a loaded child with 25 give 40. The setter passes the
        /// value to the base implementation, which this getter does not read.
        /// </summary>
        public override long NotLoadKwTotCount
        {
            get
            {
                long iCount = 0;
                foreach (SEMObjectBase category in this.Children)
                {
                    KTCategory ktCategory = category as KTCategory;
                    if (!ktCategory.HasLoaded())
                    {
                        iCount += ktCategory.NotLoadKwTotCount;
                    }
                }
                return iCount;
            }
            set
            {
                base.NotLoadKwTotCount = value;
            }
        }

        /// <summary>
        /// Each read builds a new collection, so adding to it does not change Children. A child of
        /// any other type appears as a null entry.
        /// </summary>
        public SEMKTObjectCollection<KTCategory> Categories
        {
            get
            {
                SEMKTObjectCollection<KTCategory> list = new SEMKTObjectCollection<KTCategory>();

                foreach (SEMObjectBase category in this.Children)
                {
                    list.Add(category as KTCategory);
                }
                return list;
            }
        }
    }
}
