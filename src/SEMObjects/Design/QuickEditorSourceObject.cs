using System;
using GarveRel.SEMObjectManagement;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// One shared instance holds what the quick editor shows: the parent object whose children
    /// are listed, the view mode, the active filter, and whether the performance data is complete.
    /// </summary>
    public class QuickEditorSourceObject
    {
        private static QuickEditorSourceObject instance;
        public static QuickEditorSourceObject Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new QuickEditorSourceObject();
                }
                return instance;
            }
        }

        private SEMObjectBase currentParent;
        private SEMObjectType leastCreateSEMObjectType = SEMObjectType.Account;

        /// <summary>
        /// Raised by OnObjectSelected when an object is to be shown in its page.
        /// </summary>
        public event EventHandler<SelectObjectEventArgs> ObjectSelected;

        /// <summary>
        /// Object whose children the editor lists.
        /// </summary>
        public SEMObjectBase CurrentParent
        {
            get { return currentParent; }
            set { currentParent = value; }
        }

        /// <summary>
        /// Type of the current parent; Account when there is none.
        /// </summary>
        public SEMObjectType CurrentParentType
        {
            get { return currentParent != null ? currentParent.ObjectType : SEMObjectType.Account; }
        }

        public SEMObjectDetailType CurrentParentDetailType
        {
            get { return currentParent != null ? currentParent.ObjectDetailType : SEMObjectDetailType.Unknown; }
        }

        /// <summary>
        /// True when the current parent is locked, so nothing under it may be edited.
        /// </summary>
        public bool LockedParent
        {
            get { return currentParent != null && SEMObjectDesignUtils.IsLocked(currentParent); }
        }

        private SEMViewMode currentViewMode;

        /// <summary>
        /// Raised when CurrentViewMode changes to another mode.
        /// </summary>
        public event EventHandler<ViewModeArgs> ViewModeSwitched;

        /// <summary>
        /// View the editor shows the objects in; a change raises ViewModeSwitched.
        /// </summary>
        public SEMViewMode CurrentViewMode
        {
            get { return currentViewMode; }
            set
            {
                if (currentViewMode == value)
                {
                    return;
                }
                currentViewMode = value;
                EventHandler<ViewModeArgs> handler = ViewModeSwitched;
                if (handler != null)
                {
                    handler(this, new ViewModeArgs(value));
                }
            }
        }

        /// <summary>
        /// Filter applied to the listed objects (null: none).
        /// </summary>
        public FilterExpression Filter { get; set; }

        /// <summary>
        /// Whether the performance data of the chosen date range has all been downloaded.
        /// </summary>
        public bool PerformanceIsComplete { get; set; }

        /// <summary>
        /// Whether the keyword page shows the duplicate keywords (the duplicate-keyword filter).
        /// </summary>
        public bool IsShowDuplicateKeyword { get; set; }

        /// <summary>
        /// True while the editor applies a column filter.
        /// </summary>
        public bool IsColumnFilter { get; set; }

        /// <summary>
        /// The first container level that is missing below the current parent and has to be
        /// created before a lower object can be added; Account when the chain down to an ad
        /// group exists. Refreshed by UpdateLeastParentType.
        /// </summary>
        public SEMObjectType LeastCreateSEMObjectType
        {
            get { return leastCreateSEMObjectType; }
        }

        /// <summary>
        /// Walks down from the current parent through the first child of each container level
        /// (account, campaign, ad group) and records the first level that has no object.
        /// </summary>
        public void UpdateLeastParentType()
        {
            SEMObjectBase parent = currentParent;
            // Below an ad group every object can be created directly.
            while (parent != null && parent.ObjectType != SEMObjectType.AdGroup)
            {
                SEMObjectType childType;
                if (parent.ObjectType == SEMObjectType.Account)
                {
                    childType = SEMObjectType.Campaign;
                }
                else if (parent.ObjectType == SEMObjectType.Campaign)
                {
                    childType = SEMObjectType.AdGroup;
                }
                else
                {
                    break;
                }

                SEMObjectBase child = null;
                if (parent.Children != null)
                {
                    foreach (SEMObjectBase item in parent.Children)
                    {
                        if (item.ObjectType == childType)
                        {
                            child = item;
                            break;
                        }
                    }
                }
                if (child == null)
                {
                    leastCreateSEMObjectType = childType;
                    return;
                }
                parent = child;
            }
            leastCreateSEMObjectType = SEMObjectType.Account;
        }

        /// <summary>
        /// Asks the editor to show the object in the page of the given type.
        /// </summary>
        public void OnObjectSelected(SEMObjectBase selectObject, SEMObjectType targetPage)
        {
            EventHandler<SelectObjectEventArgs> handler = ObjectSelected;
            if (handler != null)
            {
                handler(this, new SelectObjectEventArgs(selectObject, targetPage));
            }
        }

        /// <summary>
        /// Forgets the parent, the filter and the derived state (e.g. when the account closes).
        /// </summary>
        public void ClearSourceObject()
        {
            currentParent = null;
            Filter = null;
            PerformanceIsComplete = false;
            leastCreateSEMObjectType = SEMObjectType.Account;
        }
    }
}
