using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.AdManagement.Controls.ObjectTree;
using GarveRel.Search.Presentation;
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
        /// The theme's 16x16 image of each state image (the same files as the object tree's node
        /// images, EditorObjectTree.InitTreeViewNodeImageData).
        /// </summary>
        private static readonly Dictionary<SEMObjectImageStatus, string> StatusImageNames = new Dictionary<SEMObjectImageStatus, string>
        {
            { SEMObjectImageStatus.AdGroupError, "AdGroup_Error_16.png" },
            { SEMObjectImageStatus.CampaignWarning, "BeidouCampWarn.gif" },
            { SEMObjectImageStatus.AdGroupWarning, "BeidouGroupWarn.gif" },
            { SEMObjectImageStatus.AccountError, "Account_Error_16.png" },
            { SEMObjectImageStatus.CampaignError, "Campaign_Error_16.png" },
            { SEMObjectImageStatus.Locked, "Lock_16.png" },
            { SEMObjectImageStatus.Download, "Download_16.png" },
            { SEMObjectImageStatus.DownloadError, "Download_Error_16.png" },
            { SEMObjectImageStatus.Upload, "Upload_16.png" },
            { SEMObjectImageStatus.UploadError, "Upload_Error_16.png" },
            { SEMObjectImageStatus.FolderError, "Folder_Error_16" },
            { SEMObjectImageStatus.FolderWarning, "Folder_Warning_16.png" },
            { SEMObjectImageStatus.AccountNew, "AddNewAccount_16.png" },
        };

        /// <summary>
        /// Image and tool tip of the account button for semObj (the account shown; null when
        /// none is open). With no account: the plain account image and the no-account text.
        /// Else the state image and tooltip of the account's node in the Beidou object tree
        /// (BeidouObjectTree.ImageStatusOf / ToolTipTextOf); an account with no state image gets the
        /// open-account image, and one with no status or state text its name as tooltip.
        /// </summary>
        protected static void GetAccountButtonImageAndToolTip(SEMObjectBase semObj, out Image image, out string toolTip)
        {
            if (semObj == null)
            {
                image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Account];
                toolTip = SR.NavigateNoAccount;
                return;
            }

            SEMObjectImageStatus? status = BeidouObjectTree.ImageStatusOf(semObj);
            image = null;
            if (status.HasValue)
            {
                ThemeService themeService = PresentationServiceContainer.GetService<ThemeService>();
                Theme theme = themeService == null ? null : themeService.RuntimeTheme;
                image = theme == null ? null : theme.GetPixel16Image(StatusImageNames[status.Value]);
            }
            if (image == null)
            {
                image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AccountOpen];
            }
            toolTip = BeidouObjectTree.ToolTipTextOf(semObj);
            if (string.IsNullOrEmpty(toolTip))
            {
                toolTip = semObj.Name;
            }
        }
    }
}
