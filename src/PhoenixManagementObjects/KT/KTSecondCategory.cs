/*
 * A second-level category in the keyword library that sits under a KTCategory and holds keywords
 * as its children. GetKeywords returns whichever children are keywords, which is how the
 * first-level category builds its own list.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.KT
{
    /// <summary>
    /// A second-level category of the keyword library, under a KTCategory. Its children are its
    /// keywords (KTLocalKeyword).
    /// </summary>
    public class KTSecondCategory : SEMCategoryBase
    {
        /// <summary>
        /// Starts empty instead of null. The setter accepts any value.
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
            // Returns null when the parent is not an SEMCategoryBase.
            get { return this.Parent as SEMCategoryBase; }
            set { this.Parent = value; }
        }

        public override GarveRel.SEMObjects.SEMObjectType ObjectType
        {
            get { return SEMObjectType.SecondCategory; }
        }

        public override GarveRel.SEMObjects.SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.KTSecondCategory; }
        }

        public override GarveRel.SEMObjects.SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.KTLocalKeyword; }
        }

        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.KTCategory; }
        }

        /// <summary>
        /// The keywords among the children.
        /// </summary>
        public override SEMKTObjectCollection<SEMLocalKeywordBase> GetKeywords()
        {
            SEMKTObjectCollection<SEMLocalKeywordBase> kwList =
                new SEMKTObjectCollection<SEMLocalKeywordBase>();
            // Children that are not SEMLocalKeywordBase are left out. A category with no keyword
            // children returns an empty collection, never null.
            foreach (SEMObjectBase child in this.Children)
            {
                SEMLocalKeywordBase keyword = child as SEMLocalKeywordBase;
                if (keyword != null)
                {
                    // Adds the same keyword objects that the children list holds, in child order.
                    kwList.Add(keyword);
                }
            }
            return kwList;
        }
    }
}
