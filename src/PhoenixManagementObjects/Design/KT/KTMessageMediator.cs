/*
 * Static relay: code that changes a category's children calls OnCategoryChildrenChanged, which
 * passes that category to whatever handler CategoryChildrenChanged holds.
 */
using System;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.KT
{
    public class KTMessageMediator
    {
        public static Action<SEMCategoryBase> CategoryChildrenChanged;
        public static void OnCategoryChildrenChanged(SEMCategoryBase category)
        {
            if (CategoryChildrenChanged != null)
            {
                CategoryChildrenChanged(category);
            }
        }
    }
}
