using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Search.AdManagement.Beidou
{
    /// <summary>
    /// The strip between the Beidou tool bar and the editor: the navigation path of the current
    /// object, the account button and the quick search. The editor panels talk to it through
    /// these members; the material and the exclusion panels each have their own kind.
    /// </summary>
    public abstract class BeidouMiddlePanelBase : UserControl
    {
        /// <summary>
        /// A level of the navigation path was clicked.
        /// </summary>
        public Action<SEMObjectBase> NavigateLinkClicked;

        /// <summary>
        /// The object to select in the object tree (e.g. the account, from the account button).
        /// </summary>
        public Action<SEMObjectBase> setSEMObjectNode;

        /// <summary>
        /// Opens an account (when none is open yet).
        /// </summary>
        public Action openAccount;

        /// <summary>
        /// Downloads all data of the current account.
        /// </summary>
        public Action DownloadAllData;

        /// <summary>
        /// Shows the path of semObj again (its names may have changed).
        /// </summary>
        public abstract void RefreshNavigateLink(SEMObjectBase semObj);

        /// <summary>
        /// Runs the quick search again for the objects now shown.
        /// </summary>
        public abstract void RefreshQuickSearch();

        /// <summary>
        /// Shows the path down to semObj.
        /// </summary>
        public abstract void SetNavigateLink(SEMObjectBase semObj);

        public abstract void setEnable(bool enable);

        /// <summary>
        /// Shows the current account (or that none is open).
        /// </summary>
        public abstract void setAccount();

        public abstract void ResetQuickSearchText();

        public abstract void UpdateAccountButton(SEMObjectBase semObj);

        /// <summary>
        /// Image and tool tip of the account button for semObj (the account shown; null when
        /// none is open): the open-account image and the account's name, or the plain account
        /// image and the no-account text.
        /// </summary>
        protected static void GetAccountButtonImageAndToolTip(SEMObjectBase semObj, out Image image, out string toolTip)
        {
            if (semObj == null)
            {
                image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Account];
                toolTip = SR.NavigateNoAccount;
            }
            else
            {
                image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AccountOpen];
                toolTip = semObj.Name;
            }
        }
    }
}
