/*
 * A first-level category in the keyword library, placed between KTAllCategory above and
 * KTSecondCategory below, as its detail-type properties declare. It owns no keywords directly.
 * GetKeywords collects them by asking each second-level child for its own keywords.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.KT
{
    /// <summary>
    /// A first-level category of the keyword library. Its children are KTSecondCategory, whose
    /// keywords are its keywords.
    /// </summary>
    public class KTCategory : SEMCategoryBase
    {
        /// <summary>
        /// Starts empty instead of null. The setter does not check its input, so a null can still
        /// be stored.
        /// </summary>
        private string name = string.Empty;

        public override string DisplayText
        {
            get { return this.Name; }
        }

        public override string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public override SEMCategoryBase ParentCategory
        {
            // Returns null when the parent is not an SEMCategoryBase. The setter writes straight
            // to Parent.
            get { return this.Parent as SEMCategoryBase; }
            set { this.Parent = value; }
        }

        public override GarveRel.SEMObjects.SEMObjectType ObjectType
        {
            get { return SEMObjectType.Category; }
        }

        public override GarveRel.SEMObjects.SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.KTCategory; }
        }

        public override GarveRel.SEMObjects.SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.KTSecondCategory; }
        }

        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.KTAllCategory; }
        }

        /// <summary>
        /// Gathers the keywords of each second-level category under this one.
        /// </summary>
        public override SEMKTObjectCollection<SEMLocalKeywordBase> GetKeywords()
        {
            SEMKTObjectCollection<SEMLocalKeywordBase> kwList =
                new SEMKTObjectCollection<SEMLocalKeywordBase>();
            // Only direct children that are categories are asked for keywords, and any other child
            // is skipped. With no such children the result is an empty collection.
            foreach (SEMObjectBase category in this.Children)
            {
                SEMCategoryBase secondCategory = category as SEMCategoryBase;
                if (secondCategory != null)
                {
                    // Each second-level category builds a new collection, and this method appends
                    // its contents in child order.
                    kwList.AddRange(secondCategory.GetKeywords());
                }
            }
            return kwList;
        }
    }
}
