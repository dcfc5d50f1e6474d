using System.Windows.Forms;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    /// <summary>
    /// Messages the advanced edit dialogs show before and instead of an edit, and the key under
    /// which they remember their choices per object type.
    /// </summary>
    public static class EditToolUtils
    {
        /// <summary>
        /// Key of the remembered property choice of the text dialogs (FormMemoryStorageManager)
        /// for objects of a type: campaigns, ad groups, keywords, ads and sublink ads each keep
        /// their own.
        /// </summary>
        public static string GetMemoryKey(SEMObjectDetailType objectType)
        {
            switch (objectType)
            {
                case SEMObjectDetailType.PhoenixCampaign:
                    return "PhoenixCampaignName";
                case SEMObjectDetailType.PhoenixAdGroup:
                    return "PhoenixAdGroupName";
                case SEMObjectDetailType.PhoenixKeyword:
                    return "PhoenixOrderItemName";
                case SEMObjectDetailType.PhoenixAd:
                    return "PhoenixAdTitle";
                default:
                    return "PhoenixAdDescription1";
            }
        }

        /// <summary>
        /// Tells the user that no selected object matches, so nothing is edited.
        /// </summary>
        public static void ShowInvalidAdvancedEditMessage()
        {
            MessageBox.Show(SR.EditTool_NoMatchedObjects, SR.EditTool_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Asks the user to confirm an edit of count objects; true when confirmed.
        /// </summary>
        public static bool ConfirmAdvancedEdit(int count)
        {
            return MessageBox.Show(SR.EditTool_ConfirmEdit(count), SR.EditTool_Caption, MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) == DialogResult.OK;
        }
    }
}
