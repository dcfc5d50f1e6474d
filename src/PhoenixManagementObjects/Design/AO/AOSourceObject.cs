using System;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// One shared instance holds what the account optimization view shows: the filter (package,
    /// parent), the suggestion in the editor and the view mode, plus the hooks the main panels set
    /// so the AO controls can select the AO tab, refresh it, set the ribbon's package and leave
    /// the edit page.
    /// </summary>
    public class AOSourceObject
    {
        private static AOSourceObject instance;
        public static AOSourceObject Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AOSourceObject();
                }
                return instance;
            }
        }

        private AOViewMode currentViewMode = AOViewMode.Normal;

        /// <summary>
        /// Raised when CurrentViewMode changes to another mode.
        /// </summary>
        public event EventHandler<AOViewModeArgs> ViewModeSwitched;

        /// <summary>
        /// Filter of the suggestions listed (package type, parent object, detail type).
        /// </summary>
        public AOFilter CurrentAOFilter { get; set; }

        /// <summary>
        /// Suggestion shown in the edit page.
        /// </summary>
        public AOIdeaBase CurrentAOIdea { get; set; }

        /// <summary>
        /// Mode of the AO view; a change raises ViewModeSwitched.
        /// </summary>
        public AOViewMode CurrentViewMode
        {
            get { return currentViewMode; }
            set
            {
                if (currentViewMode == value)
                {
                    return;
                }
                currentViewMode = value;
                EventHandler<AOViewModeArgs> handler = ViewModeSwitched;
                if (handler != null)
                {
                    handler(this, new AOViewModeArgs(value));
                }
            }
        }

        /// <summary>
        /// Set by the main tab panel: selects the AO tab.
        /// </summary>
        public Action SetAOTab { get; set; }

        /// <summary>
        /// Set by the main tab panel: activates the control of the current tab again.
        /// </summary>
        public Action Refresh { get; set; }

        /// <summary>
        /// Set by the AO panel: shows the package in the ribbon.
        /// </summary>
        public Action<AOPackageType> SetAOPackage { get; set; }

        /// <summary>
        /// Set by the AO panel: the edit page ends its work before it is left.
        /// </summary>
        public Action LeaveEditPage { get; set; }

        public void SetAOCurrentTab()
        {
            Action hook = SetAOTab;
            if (hook != null)
            {
                hook();
            }
        }

        public void OnRefresh()
        {
            Action hook = Refresh;
            if (hook != null)
            {
                hook();
            }
        }

        public void SetCurrentPackage(AOPackageType packageType)
        {
            Action<AOPackageType> hook = SetAOPackage;
            if (hook != null)
            {
                hook(packageType);
            }
        }

        public void OnLeaveEditPage()
        {
            Action hook = LeaveEditPage;
            if (hook != null)
            {
                hook();
            }
        }

        /// <summary>
        /// The suggestion is no longer new: the one shown and the one it was copied from in the
        /// current account's packages.
        /// </summary>
        public void SetAOIdeaViewed(AOIdeaBase idea)
        {
            if (idea == null)
            {
                return;
            }
            idea.IsNew = false;
            AOIdeaManager manager = AOIdeaEngine.Instance.CurrentAOIdeaManager;
            if (manager != null)
            {
                AOIdeaBase original = manager.GetOriginalIdea(idea);
                if (original != null)
                {
                    original.IsNew = false;
                }
            }
        }

        /// <summary>
        /// Forgets the filter, the suggestion and the mode (e.g. when the account changes); the
        /// panels' hooks stay.
        /// </summary>
        public void Reset()
        {
            CurrentAOFilter = null;
            CurrentAOIdea = null;
            currentViewMode = AOViewMode.Normal;
        }
    }
}
